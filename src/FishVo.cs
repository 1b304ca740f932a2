/// <summary>
/// A fish kind of the battle (Config/FishVo).
/// </summary>
public class FishVo
{
    public uint ID;
    public string Name;
    /// <summary>
    /// A catch of this fish pays a big win: its gold is counted over the seat (AnimAwardCount).
    /// </summary>
    public bool BigWin;
}
