/// <summary>
/// A loot entry (Config/LootVo): the AwardVo ids it gives; 0 is an empty slot.
/// </summary>
public class LootVo
{
    public uint ID;
    public uint[] AwardID;
}
