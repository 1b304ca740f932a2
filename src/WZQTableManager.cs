/// <summary>
/// The gomoku room: GameManager.EnterWZQ connects and logs on to it (the table screen is not part
/// of the client), and every pack of that connection comes through OnPack. The win/loss cap is at
/// least MinPayMoney and at most the gold the player carries.
/// </summary>
public static class WZQTableManager
{
    public static long MinPayMoney = 100000;

    public static long MaxPayMoney
    {
        get { return UserManager.UserGold; }
    }

    public static void OnPack(NetCmdPack pack)
    {
        RoleManager.Handle(pack);
        switch ((NetCmdType)pack.cmdTypeId)
        {
            case NetCmdType.SUB_GP_LOGON_FAILURE:
                GameManager.ShowLogonFail(pack);
                NetClient.CloseConnect();
                break;
            case NetCmdType.SUB_GR_LOGON_FINISH:
                Tools.HideLoad();
                break;
        }
    }
}
