using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the scripts in the scenes that examples/Play builds, through its typed commands.</summary>
public abstract class GameTest
{
    [ModuleInitializer]
    internal static void OwnPlayerPrefs() =>
        Environment.SetEnvironmentVariable("STANDIN_PLAYERPREFS", Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".txt"));

    /// <summary>Saved data cleared, a fixed seed, then the scene as the start loads it.</summary>
    protected static void Begin(int scene, JoystickType stick = JoystickType.Fixed)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetString("nowMap", "Map1");
        Restart(scene, stick);
    }

    /// <summary>A new start of the game that keeps what was saved.</summary>
    protected static void Restart(int scene, JoystickType stick = JoystickType.Fixed)
    {
        Random.InitState(7);
        Time.timeScale = 1;
        Game.Start(stick, scene);
        StandIn.Run(0.1f);
    }

    /// <summary>Runs typed commands and returns what they wrote to standard output.</summary>
    protected static string Do(params string[] commands)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands) Commands.Run(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected static void ToMapSelect() => Do("click StartController GoInGame", "wait 0.4");

    /// <summary>Walks the player with the on-screen stick until it reaches x.</summary>
    protected static void WalkTo(float x)
    {
        int direction = Math.Sign(x - Player.transform.position.x);
        Do("stick " + direction + " 0");
        for (int frame = 0; frame < 3000 && (x - Player.transform.position.x) * direction > 0.05f; frame++) StandIn.Run(StandIn.FrameTime);
        Do("stick off");
    }

    /// <summary>Walks to the fire pickup left of the start, and back.</summary>
    protected static void TakeFireForm()
    {
        WalkTo(-4);
        StandIn.Run(0.1f);
        Assert.True(Player.isChangeToFire);
    }

    /// <summary>Runs the game; true when the camera left its height (4) on the way.</summary>
    protected static bool ShakesWithin(float seconds)
    {
        bool shaken = false;
        for (int frame = 0; frame < seconds / StandIn.FrameTime; frame++)
        {
            StandIn.Run(StandIn.FrameTime);
            shaken |= Math.Abs(Camera.main.transform.position.y - 4) > 1e-3;
        }
        return shaken;
    }

    protected static OldPlayer Player => OldPlayer.instance;
    protected static int Scene => SceneManager.GetActiveScene().buildIndex;
    protected static bool Shown(string name) => GameObject.Find(name) != null;
    protected static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;
    protected static string Bar(string name) => GameObject.Find(name).GetComponent<Slider>() is Slider s ? s.value + "/" + s.maxValue : null;
    protected static int Count(string name) => Object.FindObjectsOfType<Transform>().Count(t => t.name == name);
    protected static Vector3 PositionOf(string name) => GameObject.Find(name).transform.position;
}
