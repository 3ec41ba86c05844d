/*
 * Moves the character sideways with horizontal input and jumps with Space, then allows another
 * jump only after touching Ground. Each Key it hits is destroyed and adds 100 to score. Once the
 * camera scrolls on its own, dropping over 11 units below it sets gameOver, shows can and hides
 * scoreMenu. SpawnManager and followPlayer also stop on that flag.
 */
using UnityEngine;

public class playercontrol : MonoBehaviour
{
    Rigidbody rb;
    float horizontalInput;
    public float speed;
    public bool onground = true;
    public bool gameOver = false;
    public bool jump = false;
    public int score = 0;
    followPlayer fp;
    public GameObject cam;
    public GameObject can;
    public GameObject scoreMenu;


    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        fp = cam.GetComponent<followPlayer>();

    }

    // Update is called once per frame
    void Update()
    {
        if (!gameOver)
        {
            horizontalInput = Input.GetAxis("Horizontal");
            transform.Translate(Vector3.right * Time.deltaTime * speed * horizontalInput);

            if (Input.GetKeyDown(KeyCode.Space) && onground)
            {
                // An upward impulse of 600. Clearing onground blocks a second jump in the air
                // until OnCollisionEnter meets a Ground object.
                rb.AddForce(Vector3.up * 600, ForceMode.Impulse);
                onground = false;
                jump = true;
            }

            // Checked only after fp.x is set, so the player cannot lose during the first 20
            // seconds.
            if (fp.x && transform.position.y < cam.transform.position.y - 11)
            {
                gameOver = true;
                can.SetActive(true);
                scoreMenu.SetActive(false);
            }

        }
       
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
        {
            onground = true;

        }
        if (collision.gameObject.CompareTag("Key"))
        {
            Destroy(collision.gameObject);
            score += 100;
        }
    }

}
