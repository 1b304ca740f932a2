/// <summary>
/// The game-frame name for CS_GR_Safe. Registered on SUB_GF_SAFE; it has the same layout.
/// </summary>
public class CS_GF_Safe : CS_GR_Safe
{
}
