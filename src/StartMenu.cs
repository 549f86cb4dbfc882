/*
 * Runs a two-item menu where Up selects Start and Down selects Exit by switching the on and off
 * child images, and the static check records the choice. Return waits one second, then opens
 * How_To_Play or quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartMenu : MonoBehaviour
{
    GameObject st_on;
    GameObject st_off;
    GameObject ex_on;
    GameObject ex_off;
    public static bool check = true;
    // Start is called before the first frame update
    void Start()
    {
        // These child names must match exactly, because Find returns null for a missing child and
        // reading gameObject then throws.
        st_on = transform.Find("StartButton").Find("Start(On)").gameObject;
        st_off = transform.Find("StartButton").Find("Start(Off)").gameObject;
        ex_on = transform.Find("ExitButton").Find("Exit(On)").gameObject;
        ex_off = transform.Find("ExitButton").Find("Exit(Off)").gameObject;
        // This is the same layout the Up arrow sets, with Start highlighted.
        st_on.SetActive(true);
        st_off.SetActive(false);
        ex_on.SetActive(false);
        ex_off.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            st_on.SetActive(true);
            st_off.SetActive(false);
            ex_on.SetActive(false);
            ex_off.SetActive(true);
            check = true;
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            st_on.SetActive(false);
            st_off.SetActive(true);
            ex_on.SetActive(true);
            ex_off.SetActive(false);
            check = false;
        }
        else if (Input.GetKeyDown(KeyCode.Return))
        {

            // NextScene reads check only when it runs, so an arrow press during the one-second
            // delay changes the result, and each Return press schedules another call.
            Invoke("NextScene", 1f);
        }
    }
    void NextScene()
    {
        if (check == true)
        {
            SceneManager.LoadScene("How_To_Play");
        }
        else if (check == false)
        {
            Application.Quit();
        }

    }
}
