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
            // Ends the previous run: rooms left, plaza replies still under way dropped, replies
            // already received handled, then its windows closed, which unregisters their net
            // handlers as the game does.
            SingleTon<FishNetAPI>.Instance.Disconnect();
            NetClient.CloseConnect();
            SingleTon<HttpServer>.Instance.ReConnect();
            HttpClient.Close();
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
        return Until(screen => screen.Contains(text));
    }

    /// <summary>
    /// Runs frames, giving the network threads real time, until done holds for the screen (at most
    /// 10 s); returns the screen.
    /// </summary>
    public string Until(Func<string, bool> done)
    {
        var clock = System.Diagnostics.Stopwatch.StartNew();
        string screen = Show();
        while (!done(screen) && clock.Elapsed.TotalSeconds < 10)
        {
            System.Threading.Thread.Sleep(20);
            screen = Show();
        }
        return screen;
    }

    /// <summary>
    /// Runs frames until the server stand-in has printed text (at most 10 s), and checks that it has.
    /// </summary>
    public void WaitLog(string text)
    {
        Until(screen => TestServer.Log.Contains(text));
        Assert.Contains(text, TestServer.Log);
    }

    /// <summary>
    /// Ticks the agreement and logs in: a guest's quick start, or the phone account with password 123456.
    /// </summary>
    public void Login(string phone = null)
    {
        Do("click btn_xieyi");
        if (phone == null)
        {
            Do("click btn_quick_start");
            return;
        }
        Do("click btn_account");
        Do("type item_input_phone " + phone);
        Do("type item_input_pwd 123456");
        Do("click item_btn_ok");
    }
}
