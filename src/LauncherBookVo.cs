/// <summary>
/// A cannon of the handbook (Config/LauncherBookVo). Name and Desc are StringTable keys.
/// </summary>
public class LauncherBookVo
{
    public int ID;
    public string Name;
    public string Icon;
    public string Desc;
}
