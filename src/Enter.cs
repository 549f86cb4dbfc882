using UnityEngine;

/// <summary>
/// Only plays a sound on Enter. Scene changes are handled by other scripts.
/// </summary>
public class Enter : MonoBehaviour
{
    AudioSource sound;
    // Start is called before the first frame update
    void Start()
    {
        sound = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            sound.Play();
        }
    }
}
