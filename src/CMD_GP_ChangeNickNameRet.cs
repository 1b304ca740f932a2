/// <summary>
/// Reply to CMD_GP_ChangeNickName: the new name when ResultCode is 0. Registered on
/// SUB_GP_CHANGE_NICKNAME_RLT.
/// </summary>
public class CMD_GP_ChangeNickNameRet : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    [TypeInfo(1, 32)]
    public string NickName;

    [TypeInfo(2, 128)]
    public string DescribeString;
}
