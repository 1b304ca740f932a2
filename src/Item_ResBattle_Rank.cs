/// <summary>
/// 红包战排行的一行（UI_Redbattle_rank），与比赛排行的行完全相同
/// </summary>
public class Item_ResBattle_Rank : Item_3D_Match_Rank
{
}
