/// <summary>
/// Registered on SUB_S_LOTTERY. The client reads no field of it.
/// </summary>
public class SC_GR_Lottery : NetCmdBase
{
}
