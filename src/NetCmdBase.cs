/// <summary>
/// Base of every network message. It has no wire fields of its own: a message is its [TypeInfo]
/// fields in index order (see NetCmdMapping).
/// </summary>
public class NetCmdBase
{
}
