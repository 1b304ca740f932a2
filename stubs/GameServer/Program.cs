// Stand-in for the game's servers: no game rules. It reads a data file that says which messages
// answer which request, serves the plaza (HTTP) and a room (TCP) on 127.0.0.1, and prints one line
// per request: the command name and its fields.
using System;
using System.IO;
using System.Threading;

public static class Program
{
    public static int Main(string[] args)
    {
        string path = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "sample.json");
        NetCmdRegister.RegisterCmd();
        ServerData data = ServerData.Load(path);
        new PlazaServer(data).Start();
        new RoomServer(data).Start();
        ServerData.Print(string.Format("READY plaza=http://127.0.0.1:{0}/ room=127.0.0.1:{1}", data.PlazaPort, data.RoomPort));
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }
}
