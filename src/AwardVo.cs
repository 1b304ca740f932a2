/// <summary>
/// A reward set (Config/AwardVo): ItemCount[i] of item ItemID[i].
/// </summary>
public class AwardVo
{
    public uint ID;
    public uint[] ItemID;
    public uint[] ItemCount;
}
