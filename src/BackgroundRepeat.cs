using UnityEngine;

public class BackgroundRepeat : MonoBehaviour
{
    public GameObject player;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Only the height follows the player, 10 units below; x and z stay fixed.
        transform.position = new Vector3 (transform.position.x, player.transform.position.y - 10, transform.position.z);
    }
}
