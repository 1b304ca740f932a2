/*
 * Decides from a rebate reply whether the hall shows the red-task tip. The tip turns on for the
 * first configured red task whose threshold is met and whose ID is not in the reply's TaskList.
 * SetIsShowTip raises the refresh event only when the flag actually changes.
 */
using UnityEngine;
using System.Collections.Generic;

public class HBZBManager
{
    public static bool mIsShowTip = false;

    public static void RefershState(CMD_GP_RebateRet cmd)
    {
        Dictionary<int, bool> dic_gettask = new Dictionary<int, bool>();
        Dictionary<int, tagRedTaskRank[]> dic_onesrank = new Dictionary<int, tagRedTaskRank[]>();

        foreach (var tm in cmd.TaskList)
        {
            // Dictionary.Add throws if the reply lists the same task ID twice.
            dic_gettask.Add(tm, true);
        }

        foreach (var tm in cmd.RankList)
        {
            dic_onesrank.Add(tm.TaskID, tm.RankList);
        }

        foreach (var tm in SingleTon<FishConfig>.Instance.mRedTasks.Values)
        {
            // Type 2 compares Recharge with Value0, while type 1 and every other type compare
            // Ticket. The first qualifying task returns at once, and the false case is reached
            // only after all tasks are checked.
            if (tm.Type == 1)
            {
                if (cmd.Ticket >= tm.Value0 && !dic_gettask.ContainsKey(tm.ID))
                {
                    SetIsShowTip(true);
                    return;
                }
            }
            else if (tm.Type == 2)
            {
                if (cmd.Recharge >= tm.Value0 && !dic_gettask.ContainsKey(tm.ID))
                {
                    SetIsShowTip(true);
                    return;
                }
            }
            else
            {
                if (cmd.Ticket >= tm.Value0 && !dic_gettask.ContainsKey(tm.ID))
                {
                    SetIsShowTip(true);
                    return;
                }
            }
        }

        SetIsShowTip(false);
    }

    public static void SetIsShowTip(bool is_show)
    {
        if (mIsShowTip != is_show)
        {
            mIsShowTip = is_show;
            EventManager.Notifiy(GameEvent.Hall_HZBTipRefersh);
        }
    }
}
