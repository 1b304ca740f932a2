/// <summary>
/// How often an invite award was claimed.
/// </summary>
public class tagInviteAward
{
    [TypeInfo(0)]
    public uint ConfID;

    [TypeInfo(1)]
    public ushort Times;
}
