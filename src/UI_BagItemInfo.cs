/*
 * Shows an item's details through the base info layer and adds two buttons whose labels and action
 * codes the caller chooses. InitData stores the item, the callback and the two codes, then labels
 * each button from the fixed name table. A click on either button hands its code, the item and
 * this layer back to the callback, which decides what to do and whether to close. Every other
 * click falls through to the base, so clicking the background still closes.
 */
using System;
using UnityEngine;

/// <summary>
/// 带两个操作按钮的道具信息；按钮的操作号交回调用方（0 关闭 1 使用 2 出售 3 确定 4 合成 5 兑换 6 赠送 7 装备）
/// </summary>
public class UI_BagItemInfo : UI_BagItemInfo_2
{
    static readonly string[] ActionNames = { "关闭", "使用", "出售", "确定", "合成", "兑换", "赠送", "装备" };

    public UILabel[] mLbBtns = new UILabel[2];
    /// <summary>
    /// Slot 0 belongs to btn_1 and slot 1 to btn_2; each holds an index into ActionNames.
    /// </summary>
    byte[] mActions = new byte[2];
    BagItemInfo mItemInfo;
    Action<byte, BagItemInfo, UILayer> mCall;

    public void InitData(Vector3 pos, BagItemInfo info, int count, byte action_1, byte action_2, Action<byte, BagItemInfo, UILayer> call)
    {
        InitData(pos, info.item, count);
        mItemInfo = info;
        mCall = call;
        mActions[0] = action_1;
        mActions[1] = action_2;
        for (int i = 0; i < mLbBtns.Length; i++)
        {
            // Each code must be 0 to 7, or the lookup goes past the end of ActionNames; the labels
            // must already be bound by OnNodeAsset.
            mLbBtns[i].text = ActionNames[mActions[i]];
        }
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_1":
                mCall(mActions[0], mItemInfo, this);
                break;
            case "btn_2":
                mCall(mActions[1], mItemInfo, this);
                break;
            default:
                base.OnButtonClick(obj);
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "lb_btn_1":
                mLbBtns[0] = tf.GetComponent<UILabel>();
                break;
            case "lb_btn_2":
                mLbBtns[1] = tf.GetComponent<UILabel>();
                break;
            default:
                base.OnNodeAsset(name, tf);
                break;
        }
    }
}
