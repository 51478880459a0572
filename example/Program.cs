using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vuforia;

/// <summary>
/// Plays the engine's part: loads scene "main", then reads one command a line from standard input
/// and runs at least one frame of 1/60 s game time after each. End of input ends the program.
/// </summary>
public static class Host
{
    public const float FrameTime = 1f / 60f;

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Start()
    {
        SceneManager.AddScene("main", MainScene.Build);
        SceneManager.LoadScene("main");
        Player.Frame(FrameTime);
    }

    /// <summary>
    /// click NAME, marker NAME STATUS, cloth Z, wait SECONDS, pause, resume or screen.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        string argument = words.Length > 1 ? words[1] : "";
        int frames = 1;
        float number;
        TrackableBehaviour.Status status;
        Button button = command == "click" ? Find<Button>(argument) : null;
        TrackableBehaviour marker = command == "marker" ? Active<TrackableBehaviour>().FirstOrDefault(t => t.TrackableName == argument) : null;
        if (button != null)
        {
            button.Touch();
        }
        else if (marker != null && words.Length == 3 && Enum.TryParse(words[2], out status))
        {
            Player.Guard(() => marker.OnTrackerUpdate(status));
        }
        else if (command == "cloth" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
        {
            foreach (SkinnedMeshRenderer cloth in Active<Cloth>().Select(c => c.GetComponent<SkinnedMeshRenderer>()))
            {
                cloth.localBounds = new Bounds(new Vector3(0, 0, number), cloth.localBounds.size);
            }
        }
        else if (command == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
        {
            frames = Math.Max(1, (int)Math.Round(number / FrameTime));
        }
        else if (command == "pause" || command == "resume")
        {
            Player.Pause(command == "pause");
        }
        else if (command == "screen")
        {
            foreach (GameObject go in Player.Scene().Where(go => go.activeInHierarchy))
            {
                Text text = go.GetComponent<Text>();
                Button shown = go.GetComponent<Button>();
                if (text != null)
                {
                    Console.WriteLine("  " + Name(go) + ": " + text.text);
                }
                if (shown != null)
                {
                    Console.WriteLine("  [" + Name(go) + "]" + (shown.interactable ? "" : " (locked)"));
                }
            }
        }
        else
        {
            Console.WriteLine("Unknown command or name: " + line);
        }
        for (int i = 0; i < frames; i++)
        {
            Player.Frame(FrameTime);
        }
    }

    /// <summary>
    /// The first active object, in scene order, whose path ends with the given names (such as
    /// "ListItem_Coupe/ButtonExterior") and that holds a T.
    /// </summary>
    public static T Find<T>(string path)
    {
        return Active<T>().FirstOrDefault(c => ("/" + Path(((Component)(object)c).transform)).EndsWith("/" + path));
    }

    private static System.Collections.Generic.IEnumerable<T> Active<T>()
    {
        return Player.Scene().Where(go => go.activeInHierarchy).Select(go => go.GetComponent<T>()).Where(c => c != null);
    }

    private static string Path(Transform t)
    {
        return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
    }

    private static string Name(GameObject go)
    {
        return (go.transform.parent == null ? "" : go.transform.parent.name + "/") + go.name;
    }
}
