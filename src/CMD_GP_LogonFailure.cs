/// <summary>
/// Lobby logon refused. ResultCode 100 asks for the SMS check. Registered on SUB_GP_LOGON_FAILURE.
/// </summary>
public class CMD_GP_LogonFailure : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    [TypeInfo(1, 128)]
    public string DescribeString;
}
