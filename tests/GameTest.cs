using System;
using System.Globalization;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine, empty prefs and an empty save server, with the player's
/// scenes registered, and drives the game with the player's own commands.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        EngineHost.Output = null;
        EngineHost.Reset();
        PlayerPrefs.DeleteAll();
        SaveServerStandIn.SaveServer.Clear();
        SC.DoorOpen = false;
        BoneCountLoby.BoneCount = 0;
        BoneLoby.bonelist.Clear();
        UnityEngine.Random.InitState(7);
        Scenes.Register();
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Commands.Run(command);
    }

    /// <summary>Loads the scene and runs its first frame, as the player does at start.</summary>
    protected static void Open(string scene)
    {
        EngineHost.LoadScene(scene);
        EngineHost.Frame();
    }

    /// <summary>What `show` prints now, one text a line.</summary>
    protected static string Screen()
    {
        int from = EngineHost.Printed.Count;
        Commands.Run("show");
        return string.Join("\n", EngineHost.Printed.Skip(from));
    }

    protected static string Printed => string.Join("\n", EngineHost.Printed);

    /// <summary>What the save holds before the scene loads, as the game stores it.</summary>
    protected static void Save(string key, object value) => ObscuredPrefs.SetString(key, value + "");

    protected static string Saved(string key) => ObscuredPrefs.GetString(key, null);

    /// <summary>The lobby, once its restored bones have faded in and been counted.</summary>
    protected static void EnterLoby()
    {
        Open("Loby");
        Do("wait 0.6");
    }

    /// <summary>Runs frames until the condition holds, failing after the given seconds.</summary>
    protected static void Until(Func<bool> condition, double seconds = 10)
    {
        for (int i = 0; i < seconds * EngineHost.FramesPerSecond && !condition(); i++) EngineHost.Frame();
        Assert.True(condition());
    }

    /// <summary>Drags the Nth bone (from 1) to the point and drops it, as the pointer would.</summary>
    protected static void Drag(int nth, float x, float y)
        => Do("BoneLoby#" + nth + ".beginDrag", "mouse " + x + " " + y, "BoneLoby#" + nth + ".drag", "BoneLoby#" + nth + ".drop");

    protected static T Find<T>() => EngineHost.ActiveComponents().OfType<T>().FirstOrDefault();

    protected static T[] FindAll<T>() => EngineHost.ActiveComponents().OfType<T>().ToArray();
}
