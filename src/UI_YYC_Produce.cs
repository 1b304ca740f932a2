/*
 * Runs the fry breeding screen with two tiers, low and high. Each tier has its own cultivation
 * item and a selectable level, bounded by the highest fry level found in config for that tier. The
 * item cost of a level is 5 to the power level minus 1. SetLowLv and SetHighLv refuse raises the
 * bag cannot pay for, and StartPY checks the cost again before sending a request. A successful
 * reply plays the machine animation for the tier recorded in mPYItemID, and ItemUpdate events keep
 * the owned counts current. Both handlers are registered in OnNodeLoad and removed in OnExit.
 */
using UnityEngine;
using SGDefine;
using SGProto;
using System;

/// <summary>
/// 鱼苗生产界面
/// </summary>
public class UI_YYC_Produce : UILayer
{
    public Animator mAnimChuJi;
    public UILabel mLbPYChuJi;

    public Animator mAnimGaoJi;
    public UILabel mLbPYGaoJi;

    public UILabel mLbCJCount;
    public UILabel mLbGJCount;

    public UILabel mLbLowLv;
    public UILabel mLbHighLv;

    /// <summary>
    /// Remembers which cultivation item the last request used, so the reply handler knows which
    /// machine to animate.
    /// </summary>
    uint mPYItemID;

    /// <summary>
    /// Highest configured fry level per tier, used as the upper bound for the add buttons. Type 1
    /// fries feed mMaxLowLv and every other type feeds mMaxHighLv.
    /// </summary>
    public int mMaxLowLv;
    public int mMaxHighLv;

    /// <summary>
    /// Currently chosen level for each tier. Both start at 0 until InitData sets them to 1.
    /// </summary>
    public int mLowLv;
    public int mHightLv;

    public void InitData()
    {
        RefershCount();
        //计算两个类型鱼苗最高等级
        mMaxLowLv = mMaxHighLv = 0;
        var fry_all = YYCDataManager.GetData<YYC_FryVo>();
        foreach (var vo in fry_all)
        {
            if (vo.Type == 1)
            {
                if (mMaxLowLv < vo.Level)
                {
                    mMaxLowLv = vo.Level;
                }
            }
            else
            {
                if (mMaxHighLv < vo.Level)
                {
                    mMaxHighLv = vo.Level;
                }
            }
        }
        // Level 1 costs a single item, so these calls skip the shortage check and always set both
        // labels.
        SetLowLv(1);
        SetHighLv(1);
    }

    /// <summary>
    /// Builds the cost 5^(lv-1) by repeated multiplication: level 1 costs 1, level 2 costs 5, level
    /// 3 costs 25. A raise is refused with Tip_133 when the owned low-tier item count is below that
    /// cost. A lower or equal level is always accepted and updates both the level and cost labels.
    /// </summary>
    public void SetLowLv(int lv)
    {
        int count = 1;
        for (int i = 1; i < lv; i++)
        {
            count *= 5;
        }
        if (lv > mLowLv && count > 1 && ItemManager.GetItemCount(YYCGameConfig.Item_ChuJiPeiYangID) < count)
        {
            Tools.MessageHint(StringTable.GetString("Tip_133"));
            return;
        }
        mLowLv = lv;
        mLbLowLv.text = string.Format("{0}级", mLowLv);
        mLbCJCount.text = count.ToString();
    }

    /// <summary>
    /// Same rule as SetLowLv, applied to the high-tier item and mHightLv.
    /// </summary>
    public void SetHighLv(int lv)
    {
        int count = 1;
        for (int i = 1; i < lv; i++)
        {
            count *= 5;
        }
        if (lv > mHightLv && count > 1 && ItemManager.GetItemCount(YYCGameConfig.Item_GaoJiPeiYangID) < count)
        {
            Tools.MessageHint(StringTable.GetString("Tip_133"));
            return;
        }
        mHightLv = lv;
        mLbHighLv.text = string.Format("{0}级", mHightLv);
        mLbGJCount.text = count.ToString();
    }

    /// <summary>
    /// Called at init and on every ItemUpdate event, so the owned-count labels follow bag changes.
    /// </summary>
    void RefershCount()
    {
        mLbPYChuJi.text = ItemManager.GetItemCount(YYCGameConfig.Item_ChuJiPeiYangID).ToString();
        mLbPYGaoJi.text = ItemManager.GetItemCount(YYCGameConfig.Item_GaoJiPeiYangID).ToString();
    }
    void OnNetHandle(NetCmdType type, NetCmdPack pack)
    {
        switch (type)
        {
            case NetCmdType.SUB_C_COMPOSE_FRY:
                Tools.HideLoad();
                SC_GR_ProductFry msg_fry = pack.ToObj<SC_GR_ProductFry>();
                // On success, the low-tier machine animates only when mPYItemID is the low-tier
                // item. Any other id animates the high-tier machine, and the breed sound plays
                // either way.
                if (msg_fry.RetCode == 0)
                {
                    if (mPYItemID == YYCGameConfig.Item_ChuJiPeiYangID)
                    {
                        mAnimChuJi.SetTrigger("run");
                    }
                    else
                    {
                        mAnimGaoJi.SetTrigger("run");
                    }
                    AudioManager.PlayAudio(GameEnum.YYC, YYCDataManager.mAudio.Breed);
                }
                break;
        }
    }
    void OnEventHandle(GameEvent type, object obj)
    {
        switch (type)
        {
            case GameEvent.ItemUpdate:
                this.RefershCount();
                break;
        }
    }

    public override void OnNodeLoad()
    {
        if(!GameConfig.IsUI720)
        {
            this.mTf.localScale = Vector3.one * 1.5f;
        }
        NetEventManager.RegisterEvent(NetCmdType.SUB_C_COMPOSE_FRY, OnNetHandle);
        EventManager.RegisterEvent(GameEvent.ItemUpdate, OnEventHandle);
    }

    public override void OnEnter()
    {
        // Advances both animators by 20 seconds of animation time each time the screen is entered.
        mAnimChuJi.Update(20);
        mAnimGaoJi.Update(20);
    }

    public override void OnExit()
    {
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_C_COMPOSE_FRY, OnNetHandle);
        EventManager.UnRegisterEvent(GameEvent.ItemUpdate, OnEventHandle);
    }

    /// <summary>
    /// Recomputes the 5^(lv-1) cost and rejects the request with a plain hint when the item count
    /// is short. It rejects with Tip_130 when CheckNumLimit(1) fails. Only after both checks does
    /// it record the item id, show a loading hint and send the request.
    /// </summary>
    void StartPY( uint item_id,int lv )
    {
        int count = 1;
        for (int i = 1; i < lv; i++)
        {
            count *= 5;
        }
        if(ItemManager.GetItemCount(item_id) < count)
        {
            Tools.MessageHint("道具数量不足");
            return;
        }
        if (!YYCGameManager.CheckNumLimit(1))
        {
            Tools.MessageHint(StringTable.GetString("Tip_130"));
            return;
        }
        mPYItemID = item_id;
        Tools.ShowLoad("培育中...");
        CS_GR_ProductFry request = new CS_GR_ProductFry();
        request.ID = (int)item_id;
        // The level travels in the Type field, narrowed to a byte.
        request.Type = (byte)lv;
        NetClient.Send<CS_GR_ProductFry>(NetCmdType.SUB_C_CLOCK, request);
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_back":
                this.Close();
                break;
            case "btn_bag":
                UI.EnterUI<UI_YYC_Bag>(GameEnum.YYC).InitData();
                break;
            case "btn_tujian":
                UI.EnterUI<UI_YYC_TuJian>(GameEnum.YYC).InitData();
                break;
            case "btn_gift":
                // Opens the gift screen only when the shop returns a pay item for id 5; otherwise
                // the click does nothing.
                PayItem msg_pay = ShopManager.GetPayItem(5);
                if (msg_pay != null)
                {
                    UI.EnterUI<UI_YYC_ProduceGift>(GameEnum.YYC).InitData(msg_pay);
                }
                break;
            case "btn_chuji_one":
                this.StartPY(YYCGameConfig.Item_ChuJiPeiYangID, mLowLv);
                break;
            case "btn_gaoji_one":
                this.StartPY(YYCGameConfig.Item_GaoJiPeiYangID, mHightLv);
                break;
            case "btn_low_add":
                // Add stops at the configured max and reduce stops at 1, so levels stay within 1
                // to max. SetLowLv and SetHighLv can still refuse a raise when items are short.
                if (mLowLv < mMaxLowLv)
                {
                    SetLowLv(mLowLv + 1);
                }
                break;
            case "btn_low_reduce":
                if (mLowLv > 1)
                {
                    SetLowLv(mLowLv - 1);
                }
                break;
            case "btn_high_add":
                if (mHightLv < mMaxHighLv)
                {
                    SetHighLv(mHightLv + 1);
                }
                break;
            case "btn_high_reduce":
                if (mHightLv > 1)
                {
                    SetHighLv(mHightLv - 1);
                }
                break;
            case "btn_rule":
                UI.EnterUI<UI_YYC_Produce_rule>(GameEnum.YYC);
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "machine_chuji":
                this.mAnimChuJi = tf.GetComponent<Animator>();
                break;
            case "lb_py_chuji":
                this.mLbPYChuJi = tf.GetComponent<UILabel>();
                break;
            case "machine_gaoji":
                this.mAnimGaoJi = tf.GetComponent<Animator>();
                break;
            case "lb_py_gaoji":
                this.mLbPYGaoJi = tf.GetComponent<UILabel>();
                break;
            case "lb_cj_count":
                this.mLbCJCount = tf.GetComponent<UILabel>();
                break;
            case "lb_gj_count":
                this.mLbGJCount = tf.GetComponent<UILabel>();
                break;
            case "lb_low_lv":
                this.mLbLowLv = tf.GetComponent<UILabel>();
                break;
            case "lb_high_lv":
                this.mLbHighLv = tf.GetComponent<UILabel>();
                break;
        }
    }
}
