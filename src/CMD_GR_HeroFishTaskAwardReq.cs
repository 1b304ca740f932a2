/// <summary>
/// Claims a hero-battle task award. Registered on SUB_GR_HERO_FISH_TASK_AWARD.
/// </summary>
public class CMD_GR_HeroFishTaskAwardReq : NetCmdBase
{
    [TypeInfo(0)]
    public uint TaskID;
}
