/// <summary>
/// A daily task (Config/TaskVo): reach Value0 to claim Energy. Text is a StringTable key; Type and Room
/// go to MissionManager.QuickGo.
/// </summary>
public class TaskVo
{
    public int ID;
    public int Type;
    public int Room;
    public int Value0;
    public int Energy;
    public string Text;
}
