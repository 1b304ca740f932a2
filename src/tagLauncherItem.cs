/// <summary>
/// A cannon the player owns.
/// </summary>
public class tagLauncherItem
{
    [TypeInfo(0)]
    public uint LrCfgID;

    [TypeInfo(1)]
    public uint EndTime;
}
