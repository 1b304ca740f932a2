/// <summary>
/// A hero-battle room (Config/HeroRoomVo): CfgID is the hero-card item that opens it, Worth its sort key,
/// MultipleList the cannon multiples and DropList the item ids it drops.
/// </summary>
public class HeroRoomVo
{
    public uint CfgID;
    public int Worth;
    public int[] MultipleList;
    public int[] DropList;
}
