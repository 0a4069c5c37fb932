using System;
using System.IO;
using AssemblyCSharpfirstpass;
using UnityEngine;
using Xunit;

// The engine stand-in and GameConfig are static, as in Unity: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh game for each test: its own save folder, the GameConfig statics the tests rely on reset,
/// and the host's scenes registered on an empty engine.
/// </summary>
public abstract class TestGame
{
    protected TestGame()
    {
        string saves = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", saves);
        GameConfig.CameraCurrentStation = 0;
        GameConfig.IsAlreadySignedIn = false;
        GameConfig.CurrentLevelXml = null;
        GameConfig.Score = null;
        GameConfig.ArtistsSceneContainer = null;
        GameConfig.IsPaused = false;
        GameConfig.DoUpdate = false;
        GameConfig.CurrentGPMode = GPModeElectric2D.Normal;
        GameConfig.ALT_THRESHOLD_MIN = 0;
        GameConfig.ALT_THRESHOLD_MAX = 0;
        Host.Setup();
    }

    /// <summary>Runs the typed commands, as the start command reads them.</summary>
    protected static void Play(params string[] commands)
    {
        foreach (string command in commands)
            Host.Execute(command);
    }

    /// <summary>What the commands print, as the start command would.</summary>
    protected static string Printed(params string[] commands)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Play(commands);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
