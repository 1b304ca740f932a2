/// <summary>
/// A player seated at the battle table: the room user and the gold won during the current game.
/// </summary>
public class TablePlayerInfo
{
    public uint UserID;
    public PlayerInfo mPlayerInfo;
    public long ChangeGold;
}
