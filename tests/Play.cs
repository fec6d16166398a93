using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a new player at a scene, as example/ builds it, and runs the host's commands.</summary>
static class Play
{
    public static void NewPlayer(int scene)
    {
        PlayerPrefs.DeleteAll();
        LorroFenAdManager.Instance.SwitchesOff.Clear();
        LorroFenAdManager.Instance.VideoReady = false;
        LorroFenAdManager.Instance.SetBillingPaidForTest(false);
        Host.Start(scene);
    }

    /// <summary>Car select first, which picks the car, then level n.</summary>
    public static void Level(int n)
    {
        NewPlayer(5);
        PlayerPrefs.SetInt("ToLevel", n);
        EngineLoop.LoadScene(4);
        Run("wait 0.5");
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    public static string Run(params string[] commands)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands) Host.Run(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static GameObject Find(string path) { return EngineLoop.Find(path, true); }
    public static T Get<T>(string path) { return Find(path).GetComponent<T>(); }
    public static string Text(string path) { return Get<UnityEngine.UI.Text>(path).text; }
}
