/// <summary>
/// A novice task (Config/NoviceTaskVo): reach Value0 to claim gift Gift. Text is a StringTable key; Type
/// and Room go to MissionManager.QuickGo.
/// </summary>
public class NoviceTaskVo
{
    public int ID;
    public int Type;
    public int Room;
    public int Value0;
    public int Gift;
    public string Text;
}
