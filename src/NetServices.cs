using System;

/// <summary>
/// The fishing / match room connection (SingleTon&lt;NetServices&gt;). Its packs go to the handler
/// given to Connect and then to the NetEventManager handlers. If the server drops a working
/// connection, GameEvent.NetDisconnect is raised.
/// </summary>
public class NetServices
{
    public INetClient m_TCPClient;

    public bool IsConnected
    {
        get { return m_TCPClient != null && m_TCPClient.Connected; }
    }

    /// <summary>
    /// Opens the room connection, closing the previous one; onConnected or onFail runs on the
    /// main thread.
    /// </summary>
    public void Connect(string addr, int port, VoidCall<NetCmdPack> onPack, Action onConnected, Action onFail)
    {
        Disconnect();
        NetClient client = new NetClient();
        m_TCPClient = client;
        client.Open(addr, port, onPack, onConnected, onFail, OnLost);
    }

    public void Send<T>(NetCmdType type, T msg) where T : NetCmdBase
    {
        if (m_TCPClient != null)
        {
            m_TCPClient.SendCmd(type, msg);
        }
    }

    public void Disconnect()
    {
        if (m_TCPClient != null)
        {
            m_TCPClient.Disconnect();
            m_TCPClient = null;
        }
    }

    void OnLost(NetClient client)
    {
        if (m_TCPClient == client)
        {
            m_TCPClient = null;
            EventManager.Notifiy(GameEvent.NetDisconnect);
        }
    }
}
