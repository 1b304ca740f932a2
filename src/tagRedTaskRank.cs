/// <summary>
/// A player who finished a rebate task.
/// </summary>
public class tagRedTaskRank
{
    [TypeInfo(0, 32)]
    public string NickName;

    [TypeInfo(1)]
    public uint RecordTime;
}
