using UnityEngine;

public class Moving_Obstacle_side : MonoBehaviour
{
    Rigidbody2D rigid;
    Collider2D col;
    /// <summary>
    /// Units moved per frame, not per second, so the speed depends on the frame rate.
    /// </summary>
    public float side = -0.15f;
    // Start is called before the first frame update
    void Start()
    {
        rigid = GetComponent<Rigidbody2D>();
        col = GetComponent<Collider2D>();

    }

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector3(transform.position.x + side, transform.position.y, transform.position.z);
    }
    private void OnTriggerEnter2D(Collider2D other)//감지를 위한 코드.
    {
        // Hitting a "Map" trigger reverses the direction, so the obstacle bounces between walls.
        if (other.transform.tag.Equals("Map"))
        {
            side *= -1;
        }
    }
}
