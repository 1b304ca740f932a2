/// <summary>
/// Registered on SUB_S_BEFOREMAPEND. The client reads no field of it.
/// </summary>
public class SC_GR_BeforeMapEnd : NetCmdBase
{
}
