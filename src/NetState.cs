/// <summary>
/// Network connection states; NET_DISCONNECT is zero, so it is the default value.
/// </summary>
public enum NetState
{
    NET_DISCONNECT = 0,
    NET_CONNECTED,
    NET_ERROR,
    NET_SERVER_KITOUT,
}
