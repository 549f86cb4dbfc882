/*
 * Drives the player in a top-down 2D level and moves it between level scenes. Each frame the raw
 * horizontal and vertical input, scaled by 15, becomes the rigidbody velocity, sets the "IsMoved"
 * animator flag and flips the sprite. Trigger contacts either reset the player to its respawn
 * point and raise the death count, move the respawn point to a save point, or schedule the next
 * scene. The static deathcount and level survive scene loads, and their labels are written through
 * Deathcount.death and Level.lev, which must already be assigned.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerMove : MonoBehaviour
{
    public static int deathcount = 0;
    public static int level = 1;
    public float start_x;
    public float start_y;
    public float speed_x;
    public float speed_y;
    Rigidbody2D rigid;
    public AudioClip hit;
    public AudioClip savepoint;
    public AudioClip gameclear;
    AudioSource sound;
    Collider2D col;
    Animator ani;
    // Start is called before the first frame update
    void Start()
    {
        rigid = GetComponent<Rigidbody2D>();
        col = GetComponent<Collider2D>();
        // The spawn position is the first respawn point until a save point replaces it.
        start_x = transform.position.x;
        start_y = transform.position.y;
        ani = GetComponent<Animator>();
        sound = GetComponent<AudioSource>();

    }

    // Update is called once per frame
    void Update()
    {
        speed_x = Input.GetAxisRaw("Horizontal") * 15;
        speed_y = Input.GetAxisRaw("Vertical") * 15;

        if (speed_x == 0 && speed_y == 0)
        {
            ani.SetBool("IsMoved", false);

        }
        else
        {
            ani.SetBool("IsMoved", true);
        }



        // The scale only changes on non-zero input, so the last facing is kept at rest.
        if (Input.GetAxisRaw("Horizontal") < 0)
        {
            transform.localScale = new Vector3(-1, 1, 1);

        }
        else if (Input.GetAxisRaw("Horizontal") > 0)
        {

            transform.localScale = new Vector3(1, 1, 1);

        }
        rigid.velocity = new Vector2(speed_x, speed_y);
    }
    private void OnTriggerEnter2D(Collider2D other)//감지를 위한 코드.
    {
        if (other.transform.tag.Equals("Obstacle"))
        {
            sound.clip = hit;
            sound.Play();
            transform.position = new Vector3(start_x, start_y, transform.position.z);//Save Point
            // The pre-increment shows the new total, so the first hit turns 0 into "Deaths : 1".
            Deathcount.death.text = "Deaths : " + ++deathcount;

        }
        if (other.transform.tag.Equals("SavePoint"))
        {
            sound.clip = savepoint;
            sound.Play();
            start_x = other.transform.position.x;
            start_y = other.transform.position.y;
            // Removing the save point stops it from firing again.
            Destroy(other.gameObject);
        }

        if (other.transform.tag.Equals("Clear"))
        {
            sound.clip = gameclear;
            sound.Play();
            Invoke("NextScene", 1f);

        }
    }
    void NextScene()
    {
        // For example, level 2 becomes 3 and loads "Level_3", while at level 3 the Ending scene
        // loads and level is not incremented.
        if (level == 3)
        {
            SceneManager.LoadScene("Ending");
        }
        else
        {
            Level.lev.text = "Level : " + ++level;
            SceneManager.LoadScene("Level_" + level);
        }
    }


}
