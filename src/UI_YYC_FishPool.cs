/*
 * Shows the fish pool's level, experience against the next level, stocked fry against capacity,
 * and the fry level allowed, all read from YYCGameManager. The labels are filled again whenever
 * the level or the fry change, through listeners added when the node loads and removed on exit.
 */
using UnityEngine;

/// <summary>
/// 鱼池信息：等级、经验、放养数量和可放养的鱼苗等级
/// </summary>
public class UI_YYC_FishPool : UILayer
{
    public UILabel mLbLv;
    public UILabel mLbExp;
    public UILabel mLbFryNum;
    public UILabel mLbFryLv;

    public void InitData()
    {
        // Capacity, experience target and fry level come from the current level's config.
        FishPoolLvVo vo = YYCGameManager.FishPoolLvVo;
        mLbLv.text = string.Format("{0}级", YYCGameManager.FishPoolLv);
        // Experience reads as current/target, for example 120/500.
        mLbExp.text = string.Format("{0}/{1}", YYCGameManager.FishPoolExp, vo.ExpLevel);
        // Stocked fry read as working count over the level's capacity, for example 3/5.
        mLbFryNum.text = string.Format("{0}/{1}", YYCGameManager.WorkCount, vo.FryNum);
        mLbFryLv.text = string.Format("{0}级", vo.FryLevel);
    }

    void OnEventHandle(GameEvent type, object obj)
    {
        InitData();
    }

    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            mTf.localScale = Vector3.one * 1.5f;
        }
        // Both events share one handler that rebuilds all four labels.
        EventManager.RegisterEvent(GameEvent.YYC_LvChange, OnEventHandle);
        EventManager.RegisterEvent(GameEvent.YYC_FryChange, OnEventHandle);
    }

    public override void OnExit()
    {
        EventManager.UnRegisterEvent(GameEvent.YYC_LvChange, OnEventHandle);
        EventManager.UnRegisterEvent(GameEvent.YYC_FryChange, OnEventHandle);
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_close":
                Close();
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "lb_lv":
                mLbLv = tf.GetComponent<UILabel>();
                break;
            case "lb_exp":
                mLbExp = tf.GetComponent<UILabel>();
                break;
            case "lb_fry_num":
                mLbFryNum = tf.GetComponent<UILabel>();
                break;
            case "lb_fry_lv":
                mLbFryLv = tf.GetComponent<UILabel>();
                break;
        }
    }
}
