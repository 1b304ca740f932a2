/*
 * Shows the hero fish tasks for the current calendar month. InitData builds one row per configured
 * task, pairs it with the server progress or a blank one, and then orders and places the rows with
 * RefershPos. Progress messages update matching rows by TaskID and re-sort. A successful award
 * reply sets that row's state to 1 before re-sorting.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Heromission : UILayer
{
    public UILabel mLbTime;
    public UIScrollView mScrollView;
    public Item_HeroMission item_mission;

    private int ItemHeight = 100;
    private List<Item_HeroMission> mItemList = new List<Item_HeroMission>();

    public void InitData(CMD_GR_HeroFishTaskListRet cmd)
    {
        DateTime now = TimeManager.Now.Date;

        // First day of the month: on the 17th, AddDays(1 - 17) moves back 16 days to the 1st; t2
        // is the first of the next month minus one day, the month's last day.
        DateTime t1 = now.AddDays(1d - now.Day);
        DateTime t2 = t1.AddMonths(1).AddDays(-1);

        mLbTime.text = string.Format("任务时间：{0}年{1}月{2}日 - {3}年{4}月{5}日", t1.Year, t1.Month, t1.Day, t2.Year, t2.Month, t2.Day);

        // Dictionary.Add throws if the server sends the same TaskID twice.
        Dictionary<int, tagHeroFishTaskProgress> dic = new Dictionary<int, tagHeroFishTaskProgress>();
        foreach (var item in cmd.TaskList)
        {
            dic.Add((int)item.TaskID, item);
        }
        Item_HeroMission item2;
        tagHeroFishTaskProgress msg;
        foreach (var vo in SingleTon<FishConfig>.Instance.mHeroTasks.Values)
        {
            item2 = this.AddItem<Item_HeroMission>(item_mission, mScrollView.transform);
            // A task with no server entry gets progress holding only its TaskID.
            if (!dic.TryGetValue(vo.ID, out msg))
            {
                msg = new tagHeroFishTaskProgress() { TaskID = (uint)vo.ID };
            }
            item2.InitData(vo, msg);
            mItemList.Add(item2);
        }

        RefershPos();
        mScrollView.SetDragAmount(0.5f, 0, false);
    }

    /// <summary>
    /// Exchange sort in ascending SortVal. After each outer pass, slot i already holds its final
    /// row, so it is placed at once at y = 180 - 100 * i, e.g. the third row at -20.
    /// </summary>
    private void RefershPos()
    {
        Item_HeroMission temp;
        int count = mItemList.Count;
        for (int i = 0; i < count; i++)
        {
            for (int j = i + 1; j < count; j++)
            {
                if (mItemList[i].SortVal > mItemList[j].SortVal)
                {
                    temp = mItemList[i];
                    mItemList[i] = mItemList[j];
                    mItemList[j] = temp;
                }
            }
            mItemList[i].transform.localPosition = new Vector3(0, 180 - ItemHeight * i);
        }
    }
    /// <summary>
    /// Only the first row with a matching TaskID is redrawn; unknown task ids are ignored.
    /// </summary>
    private void RefershTaskInfo(tagHeroFishTaskProgress msg)
    {
        foreach (var item in mItemList)
        {
            if (item.msg.TaskID == msg.TaskID)
            {
                item.InitData(item.vo_task, msg);
                break;
            }
        }
    }
    private void OnNetHandle(NetCmdType type, NetCmdPack pack)
    {
        switch (type)
        {
            case NetCmdType.SUB_GR_HERO_FISH_TASK:
                CMD_GR_HeroFishTaskListRet cmd = pack.ToObj<CMD_GR_HeroFishTaskListRet>();
                foreach (var item in cmd.TaskList)
                {
                    RefershTaskInfo(item);
                }
                RefershPos();
                break;
            case NetCmdType.SUB_GR_HERO_FISH_TASK_AWARD:
                CMD_GR_HeroFishTaskAwardRet cmd2 = pack.ToObj<CMD_GR_HeroFishTaskAwardRet>();
                // Only a zero RetCode marks the task as taken; any other code leaves the rows
                // untouched.
                if (cmd2.RetCode == 0)
                {
                    foreach (var item in mItemList)
                    {
                        if (item.msg.TaskID == cmd2.TaskID)
                        {
                            item.msg.State = 1;
                            item.RefershState();
                            break;
                        }
                    }
                    RefershPos();
                }
                break;
        }
    }
    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            mTf.localScale = Vector3.one * 1.5f;
        }
        NetEventManager.RegisterEvent(NetCmdType.SUB_GR_HERO_FISH_TASK, OnNetHandle);
        NetEventManager.RegisterEvent(NetCmdType.SUB_GR_HERO_FISH_TASK_AWARD, OnNetHandle);
    }
    public override void OnEnter()
    {

    }
    public override void OnExit()
    {
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GR_HERO_FISH_TASK, OnNetHandle);
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GR_HERO_FISH_TASK_AWARD, OnNetHandle);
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
            case "lb_time":
                mLbTime = tf.GetComponent<UILabel>();
                break;
            case "scrollview":
                mScrollView = tf.GetComponent<UIScrollView>();
                break;
            case "item_mission":
                item_mission = BindItem<Item_HeroMission>(tf);
                item_mission.mObj.SetActive(false);
                break;
        }
    }
}
