/// <summary>
/// A hero-treasure raid (Config/HeroWarVo). ID is room*10 + 1 (paid in gold) or + 2 (paid in vouchers);
/// Consume is the amount the player must carry, and the prize is one of ItemNum[i] of Item[i].
/// </summary>
public class HeroWarVo
{
    public int ID;
    public long Consume;
    public int[] Item;
    public int[] ItemNum;
}
