/// <summary>
/// A boss hero (Config/HeroVo). Name is a StringTable key, IconID its sprite.
/// </summary>
public class HeroVo
{
    public uint ID;
    public string Name;
    public int IconID;
}
