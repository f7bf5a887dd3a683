using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the host at the main menu from fresh PlayerPrefs, kept in a file of the test run's own.
public abstract class Play
{
    /// <summary>
    /// Runs once before any test, so each run keeps its PlayerPrefs in a new temp file and never
    /// reads another run's.
    /// </summary>
    static Play()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"));
    }

    protected Play()
    {
        // Prefs are cleared before the host starts, so nothing from an earlier test reaches the
        // menu.
        PlayerPrefs.DeleteAll();
        Host.Start();
    }

    protected static void Do(params string[] commands)
    {
        foreach (string c in commands) Host.Execute(c);
    }

    protected static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
    protected static bool Shown(string name) { return GameObject.Find(name) != null; }
    protected static RCC_CarControllerV3 Car { get { return Get<RCC_CarControllerV3>("Truck"); } }

    // Opens a stage from the level select, as the player does.
    protected static void Open(int level, int stage)
    {
        // Max never lowers progress: if Level1 holds 3, Open(1, 2) keeps 3.
        PlayerPrefs.SetInt("Level" + level, Math.Max(stage, PlayerPrefs.GetInt("Level" + level)));
        Do("call Canvas NewGame");
        if (level == 2) Do("call Canvas NexStage 1");
        Do("click " + stage, "wait 0.5");
        // Scene index is level plus one: level 1 loads scene 2.
        Assert.Equal(level + 1, Application.loadedLevel);
    }
}
