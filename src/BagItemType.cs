/// <summary>
/// Values of ItemsVo.ItemType that the fish-pond bag shows with their own attribute line.
/// </summary>
public enum BagItemType
{
    Item_Cannon = 3,
    Item_ExChange = 19,
}
