/// <summary>
/// Registered on SUB_C_COMPOSE_FRY. The client reads no field of it.
/// </summary>
public class CMD_C_RegretAnswer : NetCmdBase
{
}
