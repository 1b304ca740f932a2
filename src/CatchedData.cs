/*
 * Groups one catch outcome: its type, gold, rate, the caught and collided fish lists, and per-fish
 * gold looked up by fish ID.
 */
using System.Collections.Generic;

public class CatchedData
{
	public EnumCatchedType CatchType;
	public uint SubType;
	public int GoldNum;
	public uint RateValue;
	public List<CatchFishData> FishList;
	public List<CatchFishData> ColliderFishlist;

	public byte DeadNum;
	public byte GoldFinished;
	public float Delay;

	public Dictionary<ushort, int> FishGoldMap = new Dictionary<ushort, int>();

	public byte ClientSeat
	{
		get;
		set;
	}

	public int GetFishGoldNum(ushort fishid)
	{
		// A fish ID missing from FishGoldMap yields 0, because TryGetValue sets goldnum to its
		// default on a miss.
		int goldnum = 0;
		FishGoldMap.TryGetValue(fishid, out goldnum);
		return goldnum;
	}
}
