/// <summary>
/// A new guest account; the client logs on with it. Registered on SUB_GP_TOURIST_REG_RES.
/// </summary>
public class CMD_GP_TouristRegRes : NetCmdBase
{
    [TypeInfo(0, 32)]
    public string Accounts;

    [TypeInfo(1, 33)]
    public string Password;
}
