/// <summary>
/// Asks for the player's personal data. Registered on SUB_GP_QUERY_INDIVIDUAL.
/// </summary>
public class CMD_GP_QueryIndividual : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1, 33)]
    public string szMachineID;

    [TypeInfo(2, 33)]
    public string LogonCode;
}
