/// <summary>
/// A game-frame system message; Type 1 is a broadcast. The text runs to the end of the message.
/// Registered on SUB_GF_SYSTEM_MESSAGE.
/// </summary>
public class SC_GR_GF_SystemMessage : NetCmdBase
{
    [TypeInfo(0)]
    public ushort Type;

    [TypeInfo(1)]
    public ushort Length;

    [TypeInfo(2, true)]
    public string Message;
}
