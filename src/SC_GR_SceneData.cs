/// <summary>
/// The puffer game as the player left it. Registered on SUB_C_MONTH_CARD_AWARD.
/// </summary>
public class SC_GR_SceneData : NetCmdBase
{
    [TypeInfo(0)]
    public byte PufferType;

    [TypeInfo(1)]
    public long CurScore;
}
