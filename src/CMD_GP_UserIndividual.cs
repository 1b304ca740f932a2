/// <summary>
/// The player's personal data. Registered on SUB_GR_PROPERTY_SUCCESS.
/// </summary>
public class CMD_GP_UserIndividual : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1, 12)]
    public string MobilePhone;

    [TypeInfo(2, 19)]
    public string PassPortID;

    [TypeInfo(3, 16)]
    public string Compellation;
}
