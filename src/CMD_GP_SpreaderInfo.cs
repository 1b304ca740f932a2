/// <summary>
/// The player's spread (invite) count and the spreader awards already claimed. Registered on
/// SUB_GP_QUERY_SPREADER_INFO.
/// </summary>
public class CMD_GP_SpreaderInfo : NetCmdBase
{
    [TypeInfo(0)]
    public uint SpreaderNum;

    [TypeInfo(1, 65535)]
    public int[] AwardList;
}
