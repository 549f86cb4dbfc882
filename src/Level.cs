using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Static so PlayerMove can write the new level number before the scene changes.
/// </summary>
public class Level : MonoBehaviour
{
    public static Text lev;


    // Start is called before the first frame update
    void Start()
    {
        lev = GetComponent<Text>();
        // Reads the static level, so the label stays correct after a scene reload.
        lev.text = "Level : " + PlayerMove.level;

    }

    // Update is called once per frame
    void Update()
    {

    }
}
