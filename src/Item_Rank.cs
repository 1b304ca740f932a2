/// <summary>
/// 排行榜的一行（UI_Rank），与比赛排行的行完全相同
/// </summary>
public class Item_Rank : Item_3D_Match_Rank
{
}
