/// <summary>
/// A physical prize (Config/GoodsVo); exchanging it needs InviteNum invited players.
/// </summary>
public class GoodsVo
{
    public int ID;
    public int InviteNum;
}
