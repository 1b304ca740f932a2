/// <summary>
/// A player level (Config/LevelGiftVo): the exp that fills the level and the loot given on reaching it.
/// </summary>
public class LevelGiftVo
{
    public uint ID;
    public uint ExpLevel;
    public int LevelLoot;
}
