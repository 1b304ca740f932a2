/// <summary>
/// Fixed texts: membership names and badge sprites by member level (0 is none), and the share page
/// (format {0} = GameID), served beside the plaza.
/// </summary>
public static class ConstValue
{
    public static readonly string[] VIPName = { "", "白银", "黄金", "铂金", "钻石" };

    public static readonly string[] VIPImg = { "", "member_1", "member_2", "member_3", "member_4" };

    public static string ShareURL
    {
        get { return GameConfig.PlazaURL + "share?gameid={0}"; }
    }
}
