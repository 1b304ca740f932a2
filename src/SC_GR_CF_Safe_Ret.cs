/// <summary>
/// Registered on SUB_GF_SAFE_RET. The client reads no field of it.
/// </summary>
public class SC_GR_CF_Safe_Ret : NetCmdBase
{
}
