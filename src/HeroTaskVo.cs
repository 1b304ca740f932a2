/// <summary>
/// A monthly hero-battle task (Config/HeroTaskVo): reach Value0 to claim gift Gift. Text is a
/// StringTable key.
/// </summary>
public class HeroTaskVo
{
    public int ID;
    public int Value0;
    public int Gift;
    public string Text;
}
