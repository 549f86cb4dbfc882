using UnityEngine;
using UnityEngine.UI;


public class Deathcount : MonoBehaviour
{
    /// <summary>
    /// Static so PlayerMove can update the label on a death without holding a reference to it.
    /// </summary>
    public static Text death;
    void Start()
    {
        death = GetComponent<Text>();
        death.text = "Deaths : " + PlayerMove.deathcount;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
