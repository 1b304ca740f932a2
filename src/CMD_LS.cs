/// <summary>
/// Declares two login result holders, one with two uint rights fields and one with an error code
/// and description, plus SC_EmptyNetData, which has no fields.
/// </summary>
public class SC_LoginSuccess : NetCmdBase
{
	[TypeInfo(0)]
	public uint UserRight;

	[TypeInfo(1)]
	public uint MasterRight;
}
public class SC_LoginFail : NetCmdBase
{
	[TypeInfo(0)]
	public int ErrorCode;

	[TypeInfo(1, true)]
	public string DescribeString;
}
public class SC_EmptyNetData : NetCmdBase
{

}
