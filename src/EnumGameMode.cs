/// <summary>
/// The arena match mode the player is in: solo or head-to-head.
/// </summary>
public enum EnumGameMode
{
    Mode_PK_Single = 1,
    Mode_PK_Double = 2,
}
