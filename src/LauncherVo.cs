/// <summary>
/// A cannon level (Config/LauncherVo). Active cannons unlock at member level VIPLevel; the others are
/// owned for a time.
/// </summary>
public class LauncherVo
{
    public uint LrCfgID;
    public byte Level;
    public int VIPLevel;
    public bool IsActive;
    public string Icon;
}
