/*
 * One row of the monthly hero task list, built from a task table row and the server's progress for
 * that task. IsGet and IsFinish are read from those two each time, so after msg changes
 * RefershState redraws the row and SortVal reorders it from the same state. Claiming only sends
 * the task id to the room server; the row changes only when it is refreshed.
 */
using UnityEngine;

/// <summary>
/// 英雄月任务的一行：进度、奖励和领取
/// </summary>
public class Item_HeroMission : UIItem
{
    public UILabel mLbInfo;
    public UILabel mLbPro;
    public UILabel mLbAward;
    public GameObject mBtnGet;
    public GameObject mObjGeted;

    public HeroTaskVo vo_task;
    public tagHeroFishTaskProgress msg;

    bool IsGet
    {
        // State 1 is the only value treated as already claimed.
        get { return msg.State == 1; }
    }

    bool IsFinish
    {
        get { return msg.Progress >= vo_task.Value0; }
    }

    /// <summary>
    /// 可领取的在前（ID），然后是未完成的（10000+ID），已领取的最后（20000+ID）
    /// </summary>
    public int SortVal
    {
        // For task 7: finished but unclaimed sorts as 7, unfinished as 10007 and claimed as 20007.
        // The three bands stay apart only while task IDs are below 10000.
        get
        {
            if (IsGet)
                return 20000 + vo_task.ID;
            if (IsFinish)
                return vo_task.ID;
            return 10000 + vo_task.ID;
        }
    }

    public void InitData(HeroTaskVo vo, tagHeroFishTaskProgress msg)
    {
        vo_task = vo;
        this.msg = msg;
        mLbInfo.text = string.Format(StringTable.GetString(vo_task.Text), vo_task.Value0);
        // The reward label shows only the gift's GoldNum.
        GiftVo gift = StaticMn.TryGet(SingleTon<FishConfig>.Instance.mGift, vo_task.Gift);
        mLbAward.text = string.Format("x{0}", Tools.ToStr(gift.GoldNum));
        RefershState();
    }

    public void RefershState()
    {
        // Progress is capped at the target, so 15 of 10 shows 10/10.
        mLbPro.text = string.Format("{0}/{1}", Mathf.Min((int)msg.Progress, vo_task.Value0), vo_task.Value0);
        mObjGeted.SetActive(IsGet);
        mBtnGet.SetActive(!IsGet);
        // An unfinished task keeps its button visible but grey and with the collider off, so it
        // can't be clicked.
        GameUtils.SetGray(mBtnGet, !IsFinish);
        mBtnGet.GetComponent<BoxCollider>().enabled = IsFinish;
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "item_btn_get":
                SingleTon<NetServices>.Instance.Send(NetCmdType.SUB_GR_HERO_FISH_TASK_AWARD, new CMD_GR_HeroFishTaskAwardReq() { TaskID = msg.TaskID });
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "item_lb_info":
                mLbInfo = tf.GetComponent<UILabel>();
                break;
            case "item_lb_pro":
                mLbPro = tf.GetComponent<UILabel>();
                break;
            case "item_lb_award":
                mLbAward = tf.GetComponent<UILabel>();
                break;
            case "item_btn_get":
                mBtnGet = tf.gameObject;
                break;
            case "item_spr_geted":
                mObjGeted = tf.gameObject;
                break;
        }
    }
}
