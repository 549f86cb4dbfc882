using UnityEngine;
using UnityEngine.SceneManagement;

public class How_To_Play : MonoBehaviour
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
            // The one-second delay lets the Enter sound finish before Level_1 loads.
            Invoke("NextScene", 1f);
        }
    }
    void NextScene()
    {
        SceneManager.LoadScene("Level_1");
    }
}
