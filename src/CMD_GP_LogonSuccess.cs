/// <summary>
/// Lobby logon accepted: the player's record. Registered on SUB_GP_LOGON_SUCCESS.
/// </summary>
public class CMD_GP_LogonSuccess : NetCmdBase
{
    /// <summary>
    /// Lobby requests here carry this value in their UserID field. GameID below is the number that
    /// CMD_GP_ItemGive and CMD_GP_TicketGive use to find another player.
    /// </summary>
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1)]
    public uint GameID;

    [TypeInfo(2, 32)]
    public string Accounts;

    [TypeInfo(3, 32)]
    public string NickName;

    [TypeInfo(4)]
    public ushort FaceID;

    [TypeInfo(5)]
    public byte Gender;

    [TypeInfo(6)]
    public long UserGold;

    [TypeInfo(7)]
    public long UserInsure;

    [TypeInfo(8)]
    public long UserTicket;

    [TypeInfo(9)]
    public byte MemberOrder;

    [TypeInfo(10)]
    public SYSTEMTIME MemberEndDay;

    [TypeInfo(11)]
    public int VIP;

    [TypeInfo(12)]
    public int VIPExp;

    [TypeInfo(13)]
    public uint UserLv;

    [TypeInfo(14)]
    public uint UserExp;

    [TypeInfo(15, 32)]
    public string UserSign;

    /// <summary>
    /// This has the same declared size, 33, as the LogonCode field of the lobby requests in this
    /// document, such as CMD_GP_QueryBagInfo.
    /// </summary>
    [TypeInfo(16, 33)]
    public string LogonCode;
}
