/// <summary>
/// A system message; the text runs to the end of the message. Registered on SUB_CM_SYSTEM_MESSAGE.
/// </summary>
public class SC_GR_CM_SystemMessage : NetCmdBase
{
    [TypeInfo(0)]
    public ushort Type;

    [TypeInfo(1)]
    public ushort Length;

    [TypeInfo(2, true)]
    public string Message;
}
