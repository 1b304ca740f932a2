/// <summary>
/// A result code and its text.
/// </summary>
public class tagResult
{
    [TypeInfo(0)]
    public int ResultCode;

    [TypeInfo(1, 128)]
    public string DescribeString;
}
