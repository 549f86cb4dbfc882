using UnityEngine;

/// <summary>
/// Quits on Enter. This has no effect in the editor, only in a built player.
/// </summary>
public class Ending : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            Application.Quit();
        }
    }
}
