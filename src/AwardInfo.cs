/*
 * One reward entry: item config record, count and vip value.
 */
using RenbeRa.Mime;
using UnityEngine;
using CyveTor.Json;

public class AwardInfo
{
	public ItemsVo vo_item;

	public int count;

	public int vip;
}
