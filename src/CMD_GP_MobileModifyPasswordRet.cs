/// <summary>
/// Reply to CMD_GP_MobileModifyPassword. Registered on SUB_GP_MOBILE_MODIFY_PASSWORD_RET.
/// </summary>
public class CMD_GP_MobileModifyPasswordRet : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    [TypeInfo(1, 128)]
    public string DescribeString;
}
