/// <summary>
/// Values of ItemsVo.ItemType that the bag treats specially. 3 is the cannon type that
/// BagManager.GetItemType names; the others are types it shows as special.
/// </summary>
public enum ItemType
{
    Launcher = 3,
    ChangeName = 5,
    Speaker = 6,
    PayItem = 8,
    LevelGift = 11,
}
