/// <summary>
/// Draws a hero-treasure prize of the given config. Registered on SUB_GP_HERO_WAR.
/// </summary>
public class CMD_GP_HeroWar : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1)]
    public uint ConfID;

    [TypeInfo(2, 33)]
    public string MachineID;

    [TypeInfo(3, 33)]
    public string LogonCode;
}
