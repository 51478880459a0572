// Stand-in for the in-game log viewer that ReporterGUI draws: it collects what Debug logs and, on
// each GUI pass, draws the lines it has not drawn yet. This host's screen is standard output.
using System.Collections.Generic;
using UnityEngine;

public class Reporter : MonoBehaviour
{
    private List<string> lines = new List<string>();
    private int drawn;

    void OnEnable()
    {
        Application.logMessageReceived += collect;
    }

    void OnDisable()
    {
        Application.logMessageReceived -= collect;
    }

    void collect(string condition, string stackTrace, LogType type)
    {
        lines.Add(type + ": " + condition);
    }

    public void OnGUIDraw()
    {
        for (; drawn < lines.Count; drawn++)
            System.Console.WriteLine("[log] " + lines[drawn]);
    }
}
