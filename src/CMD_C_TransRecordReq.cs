/// <summary>
/// Registered on SUB_C_TRANS_RECORD_REQ. The client reads no field of it.
/// </summary>
public class CMD_C_TransRecordReq : NetCmdBase
{
}
