/// <summary>
/// Describes one caught fish, whose type is valid when FishConfig accepts FishCfgID.
/// </summary>
public struct CatchFishData
{
	public uint FishCfgID;
	public Fish FishObj;
	public FishVo Vo;

	public bool IsValidFishType()
	{
		return FishConfig.IsVaildFishCfgID(FishCfgID);
	}
}
