/// <summary>
/// Registered on SUB_GR_HERO_FISH_TASK. The client reads no field of it.
/// </summary>
public class CMD_GR_HeroFishTaskListReq : NetCmdBase
{
}
