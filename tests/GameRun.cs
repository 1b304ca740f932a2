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

    public GameRun(bool with_server = true)
    {
        if (with_server)
        {
            TestServer.Start();
        }
        if (MainEntrace.Instance != null)
        {
            // Ends the previous run: rooms left, replies already received handled, then its windows
            // closed, which unregisters their net handlers as the game does.
            SingleTon<FishNetAPI>.Instance.Disconnect();
            NetClient.CloseConnect();
            NetEventManager.Dispatch();
            MainEntrace.Instance.ClearTick();
            UI.ExitAllUI();
        }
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

    /// <summary>
    /// Runs frames, giving the network threads real time, until the screen shows text (at most 10 s);
    /// returns the screen.
    /// </summary>
    public string WaitFor(string text)
    {
        var clock = System.Diagnostics.Stopwatch.StartNew();
        string screen = Show();
        while (!screen.Contains(text) && clock.Elapsed.TotalSeconds < 10)
        {
            System.Threading.Thread.Sleep(20);
            screen = Show();
        }
        return screen;
    }
}
