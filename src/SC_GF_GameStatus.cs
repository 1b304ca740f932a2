/// <summary>
/// Holds two bytes, GameStatus and AllowLookon, at positions 0 and 1, each limited to 0 to 255.
/// </summary>
public class SC_GF_GameStatus : NetCmdBase
{
	[TypeInfo(0)]
	public byte GameStatus;

	[TypeInfo(1)]
	public byte AllowLookon;
}
