/// <summary>
/// A fish kind of the battle (Config/FishVo).
/// </summary>
public class FishVo
{
    public uint ID;
    public string Name;
}
