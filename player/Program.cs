using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The start: loads the saved prefs, starts at the Intro scene and runs the commands typed on its
/// input until `quit` or the end of input, then writes the prefs back.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Console.OutputEncoding = Encoding.UTF8;
        string prefs = "player.prefs.json";
        for (int i = 0; i + 1 < args.Length; i++)
            if (args[i] == "--prefs") prefs = args[i + 1];

        PlayerPrefs.LoadFile(prefs);
        Start();
        string line;
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null) Commands.Run(line);
        Application.Quit();
        PlayerPrefs.SaveFile(prefs);
        return 0;
    }

    /// <summary>Registers the scenes, loads build index 0 and runs its first frame.</summary>
    public static void Start()
    {
        Scenes.Register();
        EngineHost.LoadScene(0);
        EngineHost.Frame();
    }
}
