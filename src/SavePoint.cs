using UnityEngine;

/// <summary>
/// Caches its spawn position. PlayerMove reads the save point's transform directly, not these
/// fields.
/// </summary>
public class SavePoint : MonoBehaviour
{
    Rigidbody2D rigid;
    Collider2D col;
    public float pos_x;
    public float pos_y;
    // Start is called before the first frame update
    void Start()
    {
        rigid = GetComponent<Rigidbody2D>();
        col = GetComponent<Collider2D>();
        pos_x = transform.position.x;
        pos_y = transform.position.y;

    }

    // Update is called once per frame
    void Update()
    {

    }
}
