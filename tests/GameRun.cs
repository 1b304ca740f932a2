using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host does, with frames stepped without waiting, and runs host commands.
/// </summary>
public class GameRun
{
    readonly FrameRunner mFrames = new FrameRunner() { RealTime = false };

    public GameRun()
    {
        EngineLoop.Reset();
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "prefs_" + Guid.NewGuid().ToString("N") + ".json");
        new GameObject("MainEntrace").AddComponent<MainEntrace>();
        mFrames.Run(2);
    }

    /// <summary>
    /// Runs one command and a frame, and returns what it printed.
    /// </summary>
    public string Do(string command)
    {
        var output = new StringWriter();
        HostCommands.Execute(command, mFrames, output);
        mFrames.Run(1);
        return output.ToString();
    }

    public string Show()
    {
        return Do("show");
    }
}
