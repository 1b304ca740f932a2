/// <summary>
/// A seat title (Config/TitleVo): a player whose value reaches Value gets Name (a StringTable key).
/// </summary>
public class TitleVo
{
    public long Value;
    public string Name;
}
