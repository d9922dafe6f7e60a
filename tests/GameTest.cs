using System;
using System.Globalization;
using System.Linq;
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

    protected static T Find<T>() => EngineHost.ActiveComponents().OfType<T>().FirstOrDefault();

    protected static T[] FindAll<T>() => EngineHost.ActiveComponents().OfType<T>().ToArray();
}
