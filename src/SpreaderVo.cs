/// <summary>
/// A spreader (invite) award: ID is the award, GoldNum the number of spread players it needs.
/// </summary>
public class SpreaderVo
{
    public int ID;
    public int GoldNum;
}
