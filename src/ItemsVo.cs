/// <summary>
/// One item of the item table (Config/ItemsVo). ItemName, ItemDec and GainWay are StringTable keys.
/// ItemType: 1 gold, 9 voucher, 12 membership card, 15 gift pack, ... (see BagManager.GetItemType).
/// DoType lists the bag actions (Item_BagItem.DoEventByType) offered for the item.
/// </summary>
public class ItemsVo
{
    public uint CfgID;
    public string ItemName;
    public string ItemDec;
    public string GainWay;
    public string ItemIcon;
    public int ItemType;
    public int Value0;
    public int Value1;
    public int SalePrice;
    public int SaleNum;
    public byte[] DoType;
    public bool IsBatchUse;
    public bool IsBagItem;
}
