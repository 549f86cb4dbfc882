using UnityEngine;

/// <summary>
/// Collects the child bodies and colliders. Nothing here moves them.
/// </summary>
public class Spike_Down : MonoBehaviour
{
    Rigidbody2D[] rigid;
    Collider2D[] col;
    // Start is called before the first frame update
    void Start()
    {
        rigid = GetComponentsInChildren<Rigidbody2D>();
        col = GetComponentsInChildren<Collider2D>();

    }

    // Update is called once per frame
    void Update()
    {
    }
}
