/*
 * Finds which entry in a fish's list of box colliders holds a given collider, returning its list
 * position.
 */
using UnityEngine;
using System.Collections.Generic;

public class FishRootRef : MonoBehaviour
{
	public ushort fishID;

	public class BoxInfo
	{
		public BoxCollider mBoxCollider;
		public GameObject mObj;
		public Transform mTf;
	}

	public List<BoxInfo> mBoxList = new List<BoxInfo>();

	public byte GetBoxIndex (Collider box)
	{
		for (byte i = 0; i < mBoxList.Count; i++) {
			if (mBoxList[i].mBoxCollider == box)
				return i;
		}
		// 0xFF means no entry holds the collider.
		return 0xFF;
	}
}
