/// <summary>
/// A player's scores.
/// </summary>
public class tagUserScore
{
    [TypeInfo(0)]
    public long Score;

    [TypeInfo(1)]
    public long Insure;
}
