/// <summary>
/// Asks for the week sign-in state. Registered on SUB_GP_QUERYWEEKSIGN.
/// </summary>
public class CMD_GP_QueryWeekSign : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;
}
