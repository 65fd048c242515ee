// Starts each test on a new device: empty PlayerPrefs, a fresh cloud store and the Play scene as
// the example builds it. The engine stand-in is static, so tests run one at a time.
using System;
using System.IO;
using System.Linq;
using CloudOnce.Internal.Utils;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
    protected readonly StringWriter log = new StringWriter();

    protected Play()
    {
        Console.SetOut(log);
        PlayerPrefs.DeleteAll();
        Environment.SetEnvironmentVariable("CLOUDONCE_STORE", Path.Combine(Path.GetTempPath(), "cloud-" + Guid.NewGuid() + ".json"));
        InternetConnectionUtils.Offline = false;
        Advertisement.Outcome = ShowResult.Finished;
        Engine.Errors.Clear();
    }

    /// <summary>Loads the Play scene, as on launch.</summary>
    protected static void Launch(bool tutorialDone = true)
    {
        if (tutorialDone) PlayerPrefs.SetInt("PrimeraPartida", 1);
        Host.Start();
    }

    protected static string Run(params string[] lines) => string.Concat(lines.Select(Host.Run));

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static T Get<T>(string name) => Find(name).GetComponent<T>();

    protected static int Active(string name) => Engine.Objects.Count(g => g.name == name && g.activeInHierarchy);

    /// <summary>Launches and starts a new game in slot 1 with that ship: the main menu shows.</summary>
    protected static void InMenu(int ship = 0)
    {
        Launch();
        NewGame(1, ship);
    }

    /// <summary>A new game in that slot with that ship, from the slot menu.</summary>
    protected static void NewGame(int slot, int ship) =>
        Run("wait 1.1", "Gestor.GraboSlot " + slot, "PanelNaves.Elige " + ship, "wait 0.1");
}
