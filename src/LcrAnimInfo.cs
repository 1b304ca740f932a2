/*
 * Holds inspector-assigned transforms for idle and firing poses, a fire timing value and a level
 * label.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class LcrAnimInfo : MonoBehaviour
{
    public Transform FireIdleTrans;
    public Transform FireTrans;

    [Header("子弹打出时间点")]
    public float fireTime;

    public Transform IdleTrans;
    public UILabel mLvInfo;
}
