// The host's part, Unity's in the game: builds each scene's objects in code, plays input lines and
// prints what the scene holds.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Loads the first scene, then plays stdin line by line and writes each listing. hasQuit is
    /// tested before ReadLine, so no line is read once a script quits.
    /// </summary>
    static void Main()
    {
        Start();
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            Console.Write(Play(line));
        }
    }

    // The first scene loads, as the engine loads it when the game starts.
    public static void Start()
    {
        // The builder must be set before LoadScene, which clears the objects and then calls it
        // with the scene name.
        SceneManager.builder = Build;
        SceneManager.LoadScene("StartMenu");
    }

    // Plays one input line: key names held for a frame, "wait S" or "touch A B".
    public static string Play(string line)
    {
        // Repeated spaces make no empty words; a blank line leaves none and so falls through to
        // the skipped message.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Find gives null for an unknown name, so the pattern fails and "touch Menu Ghost" drops
        // through; "touch" is no key, so it is skipped.
        if (words.Length == 3 && words[0] == "touch" && Find(words[1]) is GameObject a && Find(words[2]) is GameObject b)
        {
            Engine.Touch(a, b);
        }
        else if (words.Length == 2 && words[0] == "wait"
            && float.TryParse(words[1], CultureInfo.InvariantCulture, out float seconds))
        {
            // Seconds become 60 frames a second, rounded: "wait 0.1" plays 6 frames, "wait 1"
            // plays 60, and under about 1/120 s plays none.
            for (int frame = 0; frame < Math.Round(seconds * 60); frame++)
            {
                Engine.Frame(1f / 60, new KeyCode[0]);
            }
        }
        else if (words.Length > 0 && words.All(word => Enum.GetNames<KeyCode>().Contains(word)))
        {
            // All named keys are held for one frame; any not held the frame before also count as
            // just pressed.
            Engine.Frame(1f / 60, words.Select(Enum.Parse<KeyCode>));
        }
        else
        {
            return "Names no known key or object, skipped: " + line + "\n";
        }
        // Every object in the scene is listed, children and inactive ones too, in creation order,
        // with details only for the components it has.
        string text = SceneManager.activeScene + "\n";
        foreach (GameObject gameObject in Engine.objects)
        {
            Vector3 position = gameObject.transform.position;
            text += $"  {gameObject.name} ({position.x:0.##}, {position.y:0.##})"
                + (gameObject.activeSelf ? "" : " inactive")
                + (gameObject.GetComponent<Text>() is Text label ? $" \"{label.text}\"" : "")
                + (gameObject.GetComponent<Rigidbody2D>() is Rigidbody2D body ? $" velocity {body.velocity}" : "")
                + (gameObject.GetComponent<Animator>() is Animator animator
                    ? $" IsMoved {animator.GetBool("IsMoved")} facing {gameObject.transform.localScale.x}" : "")
                + (gameObject.GetComponent<AudioSource>() is AudioSource { isPlaying: true } sound
                    ? " plays " + sound.clip.name : "") + "\n";
        }
        return text + (Application.hasQuit ? "The game has quit.\n" : "");
    }

    /// <summary>
    /// Searches only the current scene, since each load clears the objects; with a repeated name
    /// the first created wins, and none gives null.
    /// </summary>
    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(gameObject => gameObject.name == name);

    /// <summary>
    /// Called by LoadScene after the old objects are cleared. Any name but the three screens builds
    /// the level layout.
    /// </summary>
    static void Build(string scene)
    {
        if (scene == "StartMenu")
        {
            GameObject menu = Screen<StartMenu>("Menu");
            foreach (string button in new[] { "Start", "Exit" })
            {
                // Each button gets "(On)" and "(Off)" children named from the button word, such as
                // "Start(On)", which the tests look up.
                Transform parent = Child(button + "Button", menu.transform);
                Child(button + "(On)", parent);
                Child(button + "(Off)", parent);
            }
        }
        else if (scene == "How_To_Play")
        {
            Screen<How_To_Play>(scene);
        }
        else if (scene == "Ending")
        {
            Screen<Ending>(scene);
        }
        else
        {
            // Level_1, Level_2 and Level_3 share one layout.
            GameObject player = Make("Player", 0, 0);
            PlayerMove move = player.AddComponent<PlayerMove>();
            move.hit = Clip("hit");
            move.savepoint = Clip("savepoint");
            move.gameclear = Clip("gameclear");
            player.AddComponent<Rigidbody2D>();
            player.AddComponent<Animator>();
            player.AddComponent<AudioSource>();
            Make("Deathcount", -8, 4).AddComponent<Text>().gameObject.AddComponent<Deathcount>();
            Make("Level", 8, 4).AddComponent<Text>().gameObject.AddComponent<Level>();
            GameObject spikes = Make("Spikes", 0, -4);
            spikes.AddComponent<Spike_Down>();
            // Spike is a child of Spikes and also its own object in the scene, so a touch line can
            // name it directly.
            Make("Spike", 0, -4, "Obstacle").transform.SetParent(spikes.transform);
            Make("Mover", 3, 3, "Obstacle").AddComponent<Moving_Obstacle>();
            Make("SideMover", 6, -2, "Obstacle").AddComponent<Moving_Obstacle_side>();
            Make("Wall", 10, 0, "Map");
            Make("SavePoint", 5, 0, "SavePoint").AddComponent<SavePoint>();
            Make("Goal", 9, 3, "Clear");
        }
    }

    // An object that can meet others, so it has a Collider2D.
    static GameObject Make(string name, float x, float y, string tag = "Untagged")
    {
        GameObject gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = new Vector3(x, y, 0);
        // Each object made here has a Collider2D, so a touch hands both sides a non-null collider.
        gameObject.AddComponent<Collider2D>();
        return gameObject;
    }

    // A screen that plays Enter's sound on Return.
    static GameObject Screen<T>(string name) where T : MonoBehaviour, new()
    {
        GameObject screen = new GameObject(name);
        screen.AddComponent<T>();
        screen.AddComponent<Enter>();
        screen.AddComponent<AudioSource>().clip = Clip("enter");
        return screen;
    }

    static Transform Child(string name, Transform parent)
    {
        // Constructing the GameObject puts it in the scene, so children are listed and findable;
        // SetParent only records it under the parent.
        Transform child = new GameObject(name).transform;
        child.SetParent(parent);
        return child;
    }

    // A placeholder for a missing sound.
    static AudioClip Clip(string name) => new AudioClip { name = name };
}
