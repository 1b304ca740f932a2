/// <summary>
/// Registered on SUB_GR_AGREE_FRIEND. The client reads no field of it.
/// </summary>
public class CMD_GR_AgreeFriend : NetCmdBase
{
}
