/*
 * Shows the novice task list. OnNodeLoad subscribes to the novice task query and award replies,
 * hides the layer and sends the query. The query reply runs InitData, which builds one row per
 * task in MissionManager.dic_novice_task, sorts the rows and shows the layer. A successful award
 * reply refreshes only the matching row, and OnExit removes both subscriptions.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Mission_new : UILayer
{ 

    public GameObject mItemMission;
    public UIScrollView mScrollView;//滑动区域
    public Transform mEffParent;
    int ItemHeight = 100;
    List<Item_Mission_new> mItemList = new List<Item_Mission_new>();
    void InitData()
    {
        Item_Mission_new item;
        foreach (var item_info in MissionManager.dic_novice_task.Values)
        {
            item = AddItem<Item_Mission_new>(mItemMission, mScrollView.transform);
            item.InitData(item_info);
            mItemList.Add(item);
        }
        int count = mItemList.Count;
        // Uses the same in-place sort as the daily list. After each inner pass, slot i holds the
        // smallest remaining SortVal and is placed at y = -ItemHeight * i, so for SortVal 5, 2 the
        // row with 2 ends at 0 and the row with 5 at -100.
        for (int i = 0; i < count; i++)
        {
            for (int j = i + 1; j < count; j++)
            {
                if (mItemList[i].info.SortVal > mItemList[j].info.SortVal)
                {
                    item = mItemList[i];
                    mItemList[i] = mItemList[j];
                    mItemList[j] = item;
                }
            }
            mItemList[i].transform.localPosition = new Vector3(0, -ItemHeight * i);
        }

        Tools.HideLoad();

        // The layer stays hidden until the rows exist. The scroll view is then set with drag
        // amounts 0.5 and 0.
        gameObject.SetActive(true);
        mScrollView.SetDragAmount(0.5f, 0, false);
    }
 
    #region handle
    void OnNetHandle(NetCmdType type, NetCmdPack pack)
    {
        switch (type)
        {
            case NetCmdType.SUB_GP_QUERY_NOVICE_TASK:
                InitData();
                break;
            case NetCmdType.SUB_GP_NOVICE_TASK_AWARD:
                {
                    var result = pack.ToObj<CMD_GP_NoviceTaskAwardRet>();
                    // Failed awards are ignored here without a message. On success, only the first
                    // row whose task ID matches is refreshed.
                    if (result.ResultCode == 0)
                    {
                        foreach (var item in mItemList)
                        {
                            if (item.info.vo_task.ID == result.TaskID)
                            {
                                item.RefershState();
                                break;
                            }
                        }
                    }
                }
                break;
        }
    }
    #endregion

    #region function
    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            transform.localScale = Vector3.one * 1.5f;
        }
        //订阅网络事件
        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_QUERY_NOVICE_TASK, OnNetHandle);
        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_NOVICE_TASK_AWARD, OnNetHandle);

        // Stays hidden with a loading hint until the query reply reaches InitData.
        gameObject.SetActive(false);
        Tools.ShowLoad("拉取中...", 5);
        var cmd = new CMD_GP_QueryNoviceTask { UserID = UserManager.UserID, szMachineID = GameUtils.GetMachineID(), LogonCode = UserManager.LogonCode };
        SingleTon<HttpServer>.Instance.Send(NetCmdType.SUB_GP_QUERY_NOVICE_TASK, cmd);
    }
    public override void OnEnter()
    {

    }

    /// <summary>
    /// Must mirror the two registrations in OnNodeLoad so that replies stop reaching a closed
    /// layer.
    /// </summary>
    public override void OnExit()
    {
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_QUERY_NOVICE_TASK, OnNetHandle);
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_NOVICE_TASK_AWARD, OnNetHandle);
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
            case "item_mission":  //任务对象
                mItemMission = tf.gameObject;
                mItemMission.SetActive(false);
                break;
            case "scrollview":
                mScrollView = tf.GetComponent<UIScrollView>();
                break;
            case "eff_panel":
                mEffParent = tf;
                break;
        }
    }
    #endregion
}	
