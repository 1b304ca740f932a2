/// <summary>
/// A fish of the handbook (Config/FishBookVo): shown in the rooms whose config ids are in Room, on the
/// normal (Type 1) or special (Type 2) tab. Name is a StringTable key.
/// </summary>
public class FishBookVo
{
    public int ID;
    public string Name;
    public string Icon;
    public int Multiple;
    public uint[] Room;
    public int Type;
}
