/// <summary>
/// View paths under Resources for the windows that name theirs in [UIWindow].
/// </summary>
public static class UIResPath
{
    public const string UI_Help = "Prefabs/UI/UI_Help";
    public const string UI_HeroHelp = "Prefabs/UI/UI_HeroHelp";
    public const string UI_HeroRank = "Prefabs/UI/UI_HeroRank";
    public const string UI_Herobattle = "Prefabs/UI/UI_Herobattle";
    public const string UI_3D_MatchTick = "Prefabs/UI/UI_3D_MatchTick";
    public const string UI_3D_MatchWaiting = "Prefabs/UI/UI_3D_MatchWaiting";
    public const string UI_ExitGame_NoItem = "Prefabs/UI/UI_ExitGame_NoItem";
}
