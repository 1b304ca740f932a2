/// <summary>
/// A recharge offer. UseType 2 is a novice pack; CardTypeID names it to the pay platform.
/// </summary>
public class PayItem
{
    [TypeInfo(0)]
    public int CardTypeID;

    [TypeInfo(1)]
    public int UseType;

    [TypeInfo(2)]
    public float Price;

    [TypeInfo(3)]
    public long Score;

    [TypeInfo(4)]
    public int MemberOrder;

    [TypeInfo(5)]
    public int MemberDays;
}
