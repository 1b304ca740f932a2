/// <summary>
/// A gift pack (Config/GiftVo): gold, vouchers, VIP points, a membership card item, a cannon item and
/// ItemNum[i] of Items[i].
/// </summary>
public class GiftVo
{
    public int ID;
    public int GoldNum;
    public int PhonefareNum;
    public int VIPNum;
    public int MemberItem;
    public int Launcher;
    public int[] Items;
    public int[] ItemNum;
}
