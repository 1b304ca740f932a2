/// <summary>
/// A daily energy chest (Config/TaskAwardVo), ids 1..5: opens at Energy and gives gift Gift.
/// </summary>
public class TaskAwardVo
{
    public int ID;
    public int Energy;
    public string Icon;
    public int Gift;
}
