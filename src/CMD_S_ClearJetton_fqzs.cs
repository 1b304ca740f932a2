/// <summary>
/// Registered on SUB_S_CLEAR_JETTON_FQZS. The client reads no field of it.
/// </summary>
public class CMD_S_ClearJetton_fqzs : NetCmdBase
{
}
