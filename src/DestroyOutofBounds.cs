using UnityEngine;

public class DestroyOutofBounds : MonoBehaviour
{
    GameObject cam;
    // Start is called before the first frame update
    void Start()
    {
        cam = GameObject.Find("Main Camera");
    }

    // Update is called once per frame
    void Update()
    {
        // Removed 13 units below the camera, beyond the player's 11-unit game-over margin.
        if (transform.position.y < cam.transform.position.y - 13)
        {
            
            Destroy(gameObject);
        }
    }
}
