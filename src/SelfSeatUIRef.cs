/*
 * Groups inspector-assigned widgets for one seat: add and subtract buttons, gold and rate labels,
 * level list controls, skill icon and cooldown sprite, and two UsrinfoUIRef panels.
 */
using UnityEngine;

public class SelfSeatUIRef : MonoBehaviour
{
    public GameObject btnAdd;
    public GameObject btnSub;
    public Transform goldIconTrans;
    public UILabel goldLabel;
    public UILabel mLbLuckTime;
    public UILabel mLbLv;
    public UILabel mLbMiaoKa;
    public GameObject mBtnShowLvList;
    public GameObject mBtnZCM;
    public Transform mTfLvList;
    public GameObject mItemLv;
    public GameObject mObjZCMTip;
    /// <summary>
    /// UsrinfoUIRef is a serializable plain class, so each panel is edited inline here rather than
    /// as a component.
    /// </summary>
    public UsrinfoUIRef left_user_info;
    public Transform launcherCon;
    public UILabel rateLabel;
    public UsrinfoUIRef right_user_info;
    public UISprite skillIcon;
    public UISprite mSprSkillCD;
}
