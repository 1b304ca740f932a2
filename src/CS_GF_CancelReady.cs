/// <summary>
/// Registered on SUB_GF_Cancel_READY. The client reads no field of it.
/// </summary>
public class CS_GF_CancelReady : NetCmdBase
{
}
