/// <summary>
/// A recent inviter, for the news feed.
/// </summary>
public class tagInviteNotify
{
    [TypeInfo(0, 32)]
    public string NickName;
}
