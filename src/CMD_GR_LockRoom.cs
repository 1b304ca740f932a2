/// <summary>
/// Holds an int ServerID and a DescribeString whose second TypeInfo argument is true rather than a
/// number.
/// </summary>
public class CMD_GR_LockRoom : NetCmdBase
{
    [TypeInfo(0)]
    public int ServerID;

    [TypeInfo(1, true)]
    public string DescribeString;
};
