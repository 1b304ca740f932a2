/// <summary>
/// Registered on SUB_S_INCOME_REPORT. The client reads no field of it.
/// </summary>
public class CMD_C_PlaceJetton_sszp : NetCmdBase
{
}
