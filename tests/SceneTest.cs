using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene, no stored preferences and the mouse at the screen's corner.
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
    }

    protected static void Frames(int count, float deltaTime = Level.FrameTime)
    {
        for (int i = 0; i < count; i++) Engine.RunFrame(deltaTime);
    }

    // Holds the keys for one frame, then lets them go.
    protected static void Press(params KeyCode[] keys)
    {
        foreach (KeyCode key in keys) Input.SetKey(key, true);
        Frames(1);
        foreach (KeyCode key in keys) Input.SetKey(key, false);
    }

    // A left click at a GUI point (y down from the top): pressed in one frame, released in the next.
    protected static void ClickGUI(float x, float y)
    {
        Input.mousePosition = new Vector3(x, Screen.height - y, 0);
        Press(KeyCode.Mouse0);
        Frames(1);
    }

    // What Debug.Log printed while run ran.
    protected static string Log(System.Action run)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try { run(); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }

    protected static TextAsset Text(string name) => new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, name)));
}
