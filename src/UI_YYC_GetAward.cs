/*
 * Queues award popups so only one shows at a time, and runs deferred callbacks once the queue
 * empties. Each ShowData adds a list to a static queue and opens it at once if no popup is open;
 * otherwise the open popup's exit opens the next. AddCall adds to a second static list that runs
 * only when the queue is empty at ShowAward time. Each popup clones one cell per award, plays a
 * cheer on entering and closes itself after a countdown or a click.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 鱼乐场的获得奖励弹窗：每次 ShowData 排一个弹窗，一次显示一个，
/// 全部关完后执行 AddCall 加入的回调
/// </summary>
public class UI_YYC_GetAward : UILayer
{
    /// <summary>
    /// Shared by all popups and kept across openings: lists are shown first in, first out.
    /// </summary>
    static List<List<YYC_AwardInfo>> award_list = new List<List<YYC_AwardInfo>>();
    static List<VoidCall> call_list = new List<VoidCall>();

    public UIGrid mGridItem;
    public Item_GetAward mItemAward;
    public UILabel mLbBtnOK;

    int mDownCount = 5;
    float __time;

    public static void ShowData(List<YYC_AwardInfo> list)
    {
        // A list added while a popup is open waits until that popup exits.
        award_list.Add(list);
        if (UI.GetUI<UI_YYC_GetAward>() == null)
        {
            ShowAward();
        }
    }

    /// <summary>
    /// 没有弹窗在显示时立即执行
    /// </summary>
    public static void AddCall(VoidCall call)
    {
        call_list.Add(call);
        if (UI.GetUI<UI_YYC_GetAward>() == null)
        {
            ShowAward();
        }
    }

    static void ShowAward()
    {
        if (award_list.Count > 0)
        {
            List<YYC_AwardInfo> list = award_list[0];
            // Taken off the queue before the popup opens, so each list shows once.
            award_list.RemoveAt(0);
            UI.EnterUI<UI_YYC_GetAward>(GameEnum.YYC).InitData(list);
        }
        else
        {
            // The callbacks are copied and the list cleared first, so a callback that calls
            // AddCall lands in a fresh list and runs at once instead of changing the list being
            // looped over.
            VoidCall[] calls = call_list.ToArray();
            call_list.Clear();
            foreach (VoidCall call in calls)
            {
                call();
            }
        }
    }

    public void InitData(List<YYC_AwardInfo> list)
    {
        foreach (YYC_AwardInfo info in list)
        {
            // Fry awards use the fry overload; anything else uses the item overload with the extra
            // true flag.
            Item_GetAward item = Instantiate(mItemAward, mGridItem.transform);
            item.gameObject.SetActive(true);
            if (info.vo_fry != null)
            {
                item.InitData(info.vo_fry, info.count);
            }
            else
            {
                item.InitData(info.vo_item, info.count, true);
            }
        }
        // The template is hidden only after cloning, so the clones are not affected.
        mItemAward.gameObject.SetActive(false);
        mGridItem.Reposition();
        RefershBtnText();
    }

    void RefershBtnText()
    {
        mLbBtnOK.text = string.Format("确定({0}s)", mDownCount);
    }

    /// <summary>
    /// 5 秒倒数到 0 后自动关闭
    /// </summary>
    void Update()
    {
        __time += Time.deltaTime;
        if (__time >= 1f)
        {
            __time = 0f;
            // Starting at 5 the label goes 5, 4, 3, 2, 1, 0 once a second, and the tick after
            // showing 0 closes, about six seconds in all.
            if (mDownCount > 0)
            {
                mDownCount--;
                RefershBtnText();
            }
            else
            {
                Close();
            }
        }
    }

    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            mTf.localScale = Vector3.one * 1.5f;
        }
    }

    public override void OnEnter()
    {
        AudioManager.PlayAudio(GameEnum.All, SingleTon<FishConfig>.Instance.AudioConf.GetCheer, false, 1f);
    }

    /// <summary>
    /// UI.ExitUI 先把本窗口移出再调这里，所以能接着打开下一个
    /// </summary>
    public override void OnExit()
    {
        ShowAward();
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "spr_bg":
            case "btn_ok":
                Close();
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "grid_item":
                mGridItem = tf.GetComponent<UIGrid>();
                break;
            case "item_info":
                mItemAward = tf.GetComponent<Item_GetAward>();
                break;
            case "lb_btn_ok":
                mLbBtnOK = tf.GetComponent<UILabel>();
                break;
        }
    }
}
