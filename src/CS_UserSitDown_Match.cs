/// <summary>
/// Signs up for the match of the given rule. Registered on SUB_GR_USER_SITDOWN_MATCH.
/// </summary>
public class CS_UserSitDown_Match : NetCmdBase
{
    [TypeInfo(0)]
    public uint Rule;
}
