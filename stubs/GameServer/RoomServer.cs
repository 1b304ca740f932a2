// Stand-in for a room (game) server: TCP on 127.0.0.1:room_port. On connect it pushes the data
// file's "on_connect" messages; each request frame is printed and answered with the frames the
// data file lists for it (a reply's "when" may test fields of earlier requests on the connection).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public class RoomServer
{
    ServerData mData;
    TcpListener mListener;

    public RoomServer(ServerData data)
    {
        mData = data;
        mListener = new TcpListener(IPAddress.Loopback, data.RoomPort);
    }

    public void Start()
    {
        mListener.Start();
        Thread thread = new Thread(() =>
        {
            while (true)
            {
                TcpClient client = mListener.AcceptTcpClient();
                Thread reader = new Thread(() => Serve(client));
                reader.IsBackground = true;
                reader.Start();
            }
        });
        thread.IsBackground = true;
        thread.Start();
    }

    void Serve(TcpClient client)
    {
        client.NoDelay = true;
        NetworkStream stream = client.GetStream();
        ServerData.Print("CONNECT");
        byte[] push = mData.GetOnConnect();
        byte[] buffer = new byte[64 * 1024];
        int count = 0;
        List<NetCmdPack> packs = new List<NetCmdPack>();
        Dictionary<string, string> known = new Dictionary<string, string>();
        try
        {
            stream.Write(push, 0, push.Length);
            while (true)
            {
                if (count == buffer.Length)
                {
                    Array.Resize(ref buffer, buffer.Length * 2);
                }
                int n = stream.Read(buffer, count, buffer.Length - count);
                if (n <= 0)
                {
                    break;
                }
                count += n;
                int used = NetCmdPack.ReadFrames(buffer, 0, count, packs);
                Buffer.BlockCopy(buffer, used, buffer, 0, count - used);
                count -= used;
                foreach (NetCmdPack pack in packs)
                {
                    ServerData.Print(mData.Describe(pack, false));
                    ServerData.AddFields(pack, known);
                    byte[] frames = mData.GetReplies(pack.cmdTypeId, known);
                    stream.Write(frames, 0, frames.Length);
                }
                packs.Clear();
            }
        }
        catch (Exception)
        {
        }
        ServerData.Print("DISCONNECT");
        client.Close();
    }
}
