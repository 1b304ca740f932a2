using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// A TCP connection to a room server. The static members drive the one connection the mini-game
/// and match screens share (instance); NetServices opens its own. A reader thread splits the
/// stream into frames and queues each pack on NetEventManager with the connection's handler;
/// the connect, fail and lost callbacks are queued too, so all of them run on the main thread.
/// </summary>
public class NetClient : INetClient
{
    public static NetClient instance;

    public static bool IsConnected
    {
        get { return instance != null && instance.Connected; }
    }

    /// <summary>
    /// Opens the shared connection (closing the previous one); every pack it receives goes to
    /// onPack and then to the NetEventManager handlers.
    /// </summary>
    public static void Connect(string addr, int port, VoidCall<NetCmdPack> onPack, Action onConnected, Action onFail = null)
    {
        CloseConnect();
        instance = new NetClient();
        instance.Open(addr, port, onPack, onConnected, onFail, null);
    }

    public static void Send<T>(NetCmdType type, T msg) where T : NetCmdBase
    {
        if (instance != null)
        {
            instance.SendCmd(type, msg);
        }
    }

    public static void CloseConnect()
    {
        if (instance != null)
        {
            instance.Disconnect();
            instance = null;
        }
    }

    TcpClient mTcp;
    NetworkStream mStream;
    VoidCall<NetCmdPack> mOnPack;
    Action<NetClient> mOnLost;
    volatile bool mConnected;
    volatile bool mClosed;

    public bool Connected
    {
        get { return mConnected; }
    }

    /// <summary>
    /// Connects in the background. onConnected or onFail runs once on the main thread; onLost
    /// runs if the server closes a working connection (not after Disconnect).
    /// </summary>
    public void Open(string addr, int port, VoidCall<NetCmdPack> onPack, Action onConnected, Action onFail, Action<NetClient> onLost)
    {
        mOnPack = onPack;
        mOnLost = onLost;
        mTcp = new TcpClient();
        mTcp.NoDelay = true;
        Task.Run(async () =>
        {
            try
            {
                await mTcp.ConnectAsync(addr, port);
            }
            catch (Exception e)
            {
                Debug.LogWarning(string.Format("room {0}:{1} connect failed: {2}", addr, port, e.Message));
                NetEventManager.PostCall(() =>
                {
                    if (!mClosed && onFail != null)
                    {
                        onFail();
                    }
                });
                return;
            }
            mStream = mTcp.GetStream();
            mConnected = true;
            Thread reader = new Thread(ReadLoop);
            reader.IsBackground = true;
            reader.Start();
            NetEventManager.PostCall(() =>
            {
                if (!mClosed && onConnected != null)
                {
                    onConnected();
                }
            });
        });
    }

    public void SendCmd(NetCmdType type, NetCmdBase msg)
    {
        if (!mConnected)
        {
            return;
        }
        byte[] frame = NetCmdPack.ToFrame(type, msg);
        try
        {
            lock (this)
            {
                mStream.Write(frame, 0, frame.Length);
            }
        }
        catch (Exception e)
        {
            Debug.LogWarning(string.Format("room send {0} failed: {1}", type, e.Message));
        }
    }

    public void Disconnect()
    {
        mClosed = true;
        mConnected = false;
        mTcp.Close();
    }

    void ReadLoop()
    {
        byte[] buffer = new byte[64 * 1024];
        int count = 0;
        List<NetCmdPack> packs = new List<NetCmdPack>();
        try
        {
            while (true)
            {
                if (count == buffer.Length)
                {
                    Array.Resize(ref buffer, buffer.Length * 2);
                }
                int n = mStream.Read(buffer, count, buffer.Length - count);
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
                    NetEventManager.PostCall(() =>
                    {
                        if (!mClosed)
                        {
                            NetEventManager.HandleRoom(pack, mOnPack);
                        }
                    });
                }
                packs.Clear();
            }
        }
        catch (Exception)
        {
        }
        mConnected = false;
        if (!mClosed)
        {
            NetEventManager.PostCall(() =>
            {
                if (!mClosed && mOnLost != null)
                {
                    mOnLost(this);
                }
            });
        }
    }
}
