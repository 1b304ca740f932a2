/*
 * Carries one tap or shot input for hit testing: screen position, angle, item and skill IDs, seat
 * and target fish.
 */
using UnityEngine;

public class ColliderTestInputData
{
	// 点击或开炮位置
	public Vector3 inputScreenPos;

	// 角度
	public short angle;
	public uint itemCfgID;
	public ushort skillId;
	public uint skillCfgID;
	public byte Handle;
	public ushort serverSeat;
	//打中的鱼id
	public ushort tarFishID = 0xFFFF;
	//打中的分体索引
	public byte tarFishPart = 0xFF;
}
