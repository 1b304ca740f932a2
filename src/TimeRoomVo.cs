/// <summary>
/// A fishing-room slot of the lobby (Config/TimeRoomVo), in slot order. Name is a StringTable key.
/// </summary>
public class TimeRoomVo
{
    public int ID;
    public string Name;
    public long MinGold;
    public int MinMultiple;
    public int MaxMultiple;
}
