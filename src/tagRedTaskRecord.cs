/// <summary>
/// The players who finished one rebate task.
/// </summary>
public class tagRedTaskRecord
{
    [TypeInfo(0)]
    public int TaskID;

    [TypeInfo(1, 65535)]
    public tagRedTaskRank[] RankList;
}
