/// <summary>
/// A game room of the server list.
/// </summary>
public class tagGameServer
{
    /// <summary>
    /// The first TypeInfo argument numbers this class's fields 0 to 8, in declaration order.
    /// </summary>
    [TypeInfo(0)]
    public ushort KindID;

    [TypeInfo(1)]
    public ushort NodeID;

    [TypeInfo(2)]
    public ushort SortID;

    [TypeInfo(3)]
    public ushort ServerID;

    /// <summary>
    /// As a ushort, the port ranges from 0 to 65535.
    /// </summary>
    [TypeInfo(4)]
    public ushort ServerPort;

    [TypeInfo(5)]
    public uint OnLineCount;

    [TypeInfo(6)]
    public uint FullCount;

    /// <summary>
    /// Only the two string fields carry a second TypeInfo argument, 32 in both.
    /// </summary>
    [TypeInfo(7, 32)]
    public string ServerAddr;

    [TypeInfo(8, 32)]
    public string ServerName;
}
