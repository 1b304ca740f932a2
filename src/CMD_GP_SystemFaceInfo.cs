/// <summary>
/// Registered on SUB_GP_SYSTEM_FACE_INFO. The client reads no field of it.
/// </summary>
public class CMD_GP_SystemFaceInfo : NetCmdBase
{
}
