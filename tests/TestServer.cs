using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

/// <summary>
/// The server stand-in, started once in the test process with stubs/GameServer/sample.json on free ports,
/// with GameConfig's URLs pointed at it. Log holds what it printed.
/// </summary>
public static class TestServer
{
    static StringWriter mLog;
    static TextWriter mOut;

    public static string Log
    {
        // The synchronized writer locks itself on each write, so reading under the same lock
        // never meets a write half done.
        get { lock (mOut) { return mLog.ToString(); } }
    }

    public static void Start()
    {
        if (mLog != null)
        {
            return;
        }
        int plaza = FreePort();
        int room = FreePort();
        string text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "sample.json"));
        text = text.Replace("8600", plaza.ToString()).Replace("8601", room.ToString());
        string path = Path.Combine(Path.GetTempPath(), "sample_" + plaza + ".json");
        File.WriteAllText(path, text);
        mLog = new StringWriter();
        mOut = TextWriter.Synchronized(mLog);
        Console.SetOut(mOut);
        NetCmdRegister.RegisterCmd();
        ServerData data = ServerData.Load(path);
        new PlazaServer(data).Start();
        new RoomServer(data).Start();
        string url = "http://127.0.0.1:" + plaza + "/";
        GameConfig.PlazaURL = url;
        GameConfig.SmsURL = url + "sms";
        GameConfig.StatURL = url + "stat";
        GameConfig.ServerConfURL = url + "Fish3DConfig.xml";
    }

    static int FreePort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}
