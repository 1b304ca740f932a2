/// <summary>
/// A promotion-match invite reward (Config/InviteVo). Type 1 counts invites per Value0, 2 an invitee's
/// recharge, 3 an invitee's vouchers, 4 an invitee's VIP level. AwardText is a StringTable format key.
/// </summary>
public class InviteVo
{
    public int ID;
    public int Type;
    public int Value0;
    public int GiftID;
    public string AwardText;
}
