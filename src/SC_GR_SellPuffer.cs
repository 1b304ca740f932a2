/// <summary>
/// Registered on SUB_C_COMPOSE_FRY. The client reads no field of it.
/// </summary>
public class SC_GR_SellPuffer : NetCmdBase
{
}
