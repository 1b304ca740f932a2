/// <summary>
/// A connection to a room server (NetClient is the TCP one).
/// </summary>
public interface INetClient
{
    bool Connected { get; }

    void SendCmd(NetCmdType type, NetCmdBase msg);

    /// <summary>
    /// Closes the connection; nothing more is delivered from it.
    /// </summary>
    void Disconnect();
}
