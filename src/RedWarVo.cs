/// <summary>
/// A red-envelope battle tier (Config/RedWarVo), listed in ID order from 1 with Consume ascending: a draw
/// needs Consume lottery points and gives one of ItemNum[i] of Item[i]. Name is a StringTable key.
/// </summary>
public class RedWarVo
{
    public int ID;
    public string Name;
    public long Consume;
    public int[] Item;
    public int[] ItemNum;
}
