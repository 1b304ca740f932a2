/// <summary>
/// Picks the hero for the hero battle. Registered on SUB_GR_SET_GAME_HERO.
/// </summary>
public class CMD_GR_SetGameHeroReq : NetCmdBase
{
    [TypeInfo(0)]
    public int HeroID;
}
