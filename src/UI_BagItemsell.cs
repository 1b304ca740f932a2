/*
 * A quantity picker that starts at 1 and sells that many of an item on confirm. InitData fixes the
 * upper bound, and SetCount keeps the chosen count between 1 and that bound for the minus, plus
 * and max buttons. Subclasses reuse the picker by overriding GetMaxCount for a different bound and
 * OnConfirm for a different action. Confirming runs the action and then closes.
 */
using UnityEngine;

/// <summary>
/// 选择出售数量（1 到持有数量）后出售
/// </summary>
public class UI_BagItemsell : UILayer
{
    public UISprite mSprIcon;
    public UILabel mLbName;
    public UILabel mLbCount;

    protected BagItemInfo mItemInfo;
    protected int mMaxCount;
    protected int mCount;

    public void InitData(BagItemInfo info)
    {
        InitData(info, GetMaxCount(info));
    }

    /// <summary>
    /// The default bound is the whole stack held.
    /// </summary>
    protected virtual int GetMaxCount(BagItemInfo info)
    {
        return (int)info.number;
    }

    protected void InitData(BagItemInfo info, int max_count)
    {
        mItemInfo = info;
        // The bound is never below 1, so a bound of 0 still lets the count show 1.
        mMaxCount = Mathf.Max(1, max_count);
        mSprIcon.spriteName = info.item.ItemIcon;
        mLbName.text = StringTable.GetString(info.item.ItemName);
        SetCount(1);
    }

    void SetCount(int count)
    {
        // With a bound of 5, pressing plus at 5 asks for 6 and clamps back to 5; minus at 1 asks
        // for 0 and stays at 1.
        mCount = Mathf.Clamp(count, 1, mMaxCount);
        mLbCount.text = mCount.ToString();
    }

    protected virtual void OnConfirm()
    {
        BagManager.ItemSell(mItemInfo, mCount);
    }

    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            mTf.localScale = Vector3.one * 1.5f;
        }
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_close":
                Close();
                break;
            case "btn_minus":
                SetCount(mCount - 1);
                break;
            case "btn_plus":
                SetCount(mCount + 1);
                break;
            case "btn_most":
                SetCount(mMaxCount);
                break;
            case "btn_confirm":
                OnConfirm();
                // The window closes right after the action is sent, without waiting for any reply.
                Close();
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "spr_icon":
                mSprIcon = tf.GetComponent<UISprite>();
                break;
            case "lb_name":
                mLbName = tf.GetComponent<UILabel>();
                break;
            case "lb_count":
                mLbCount = tf.GetComponent<UILabel>();
                break;
        }
    }
}
