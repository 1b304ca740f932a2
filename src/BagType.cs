/// <summary>
/// The tab UI_Bag opens on.
/// </summary>
public enum BagType
{
    Cannon,
    Item,
}
