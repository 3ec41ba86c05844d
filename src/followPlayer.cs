/*
 * Keeps the camera at a fixed offset from the player until the coroutine sets x after 20 seconds.
 * From then on the camera scrolls upward by itself and slides sideways with horizontal input. All
 * movement stops once the player's gameOver is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class followPlayer : MonoBehaviour
{
    public GameObject player;
    Vector3 offset = new Vector3(0, 4.5f, -10);
    playercontrol Pc;
    public bool x = false;
    float horizontalInput;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(motion());
        Pc = player.GetComponent<playercontrol>();
    }

    // Update is called once per frame
    void Update()
    {
        horizontalInput = Input.GetAxis("Horizontal");
        if (!Pc.gameOver)
        {
            if (!x)
            {
                transform.position = player.transform.position + offset;
            } else
            {
                // It climbs 2 units per second whatever the player does, so falling behind it ends
                // the game in playercontrol.
                transform.Translate(Vector3.up * Time.deltaTime * 2);
                transform.Translate(Vector3.right * Time.deltaTime * horizontalInput *10);
                
            }
        }
    }

    IEnumerator motion()
    {
        yield return new WaitForSeconds(20);
        x = true;
    }
}
