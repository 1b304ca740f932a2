/*
 * Merges server task progress with the configured daily and novice task tables into two static
 * dictionaries keyed by task ID, and derives the hall's tip and visibility flags from them.
 * InitData and InitDataNovice rebuild each dictionary from scratch and give zero progress to tasks
 * the server did not report. The Refersh methods mark a single task as claimed, and daily claims
 * also add energy. QuickGo routes a task's jump type to the matching screen or room.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionManager
{   
    /// <summary>
    /// Pairs a task's server progress with its config row; State 1 means claimed, and Progress at
    /// or above Value0 means finished.
    /// </summary>
    public class MissionInfo
    {
        public tagTaskProgress msg_task;
        public TaskVo vo_task;

        public bool IsGet
        {
            get { return msg_task.State == 1; }
        }


        public bool IsFinish
        {
            get { return msg_task.Progress >= vo_task.Value0; }
        }

        /// <summary>
        /// Orders finished-but-unclaimed tasks first (ID), then in-progress tasks (10000 + ID),
        /// then claimed tasks (20000 + ID); task 7 gives 7, 10007 or 20007. The bands only stay
        /// apart while IDs are below 10000.
        /// </summary>
        public int SortVal
        {
            get
            {
                if (msg_task.State == 1)
                    return 20000 + vo_task.ID;
                if (msg_task.Progress >= vo_task.Value0)
                    return vo_task.ID;
                return 10000 + vo_task.ID;
            }
        }
    }

    public class MissionNoviceInfo
    {
        public tagTaskProgress msg_task;
        public NoviceTaskVo vo_task;
        public GiftVo vo_gift;

        public bool IsGet
        {
            get { return msg_task.State == 1; }
        }

        public bool IsFinish
        {
            get { return msg_task.Progress >= vo_task.Value0; }
        }

        /// <summary>
        /// Uses the same three ordering bands as MissionInfo.SortVal.
        /// </summary>
        public int SortVal
        {
            get
            {
                if (msg_task.State == 1)
                    return 20000 + vo_task.ID;
                if (msg_task.Progress >= vo_task.Value0)
                    return vo_task.ID;
                return 10000 + vo_task.ID;
            }
        }
    }

    public static Dictionary<int, MissionInfo> dic_task = new Dictionary<int, MissionInfo>(); 
    public static Dictionary<int, MissionNoviceInfo> dic_novice_task = new Dictionary<int, MissionNoviceInfo>();

    /// <summary>
    /// Increased by each claimed task's Energy and compared with each reward tier's Energy.
    /// </summary>
    public static int mCurEnery;
    public static int mTotalEnery;
    /// <summary>
    /// Bit mask of claimed reward tiers, where bit n stands for the tier with ID n.
    /// </summary>
    public static int mStatus;

    /// <summary>
    /// True while any novice task is unclaimed, finished or not; it becomes false once all are
    /// claimed or the dictionary is empty.
    /// </summary>
    public static bool mIsShowNovice
    {
        get
        {
            foreach (var tm in dic_novice_task.Values)
            {
                if (tm.IsGet == false)
                    return true;
            }
            return false;
        }
    }

    public static bool mIsTip
    {
        get
        {
            foreach (var tm in dic_task.Values)
            {
                if (tm.IsGet == false)
                {
                    if (tm.IsFinish)
                        return true;
                }
            }

            // A reward tier also triggers the tip once energy reaches it and its bit in mStatus is
            // clear; for example, mStatus 4 marks tier 2 as claimed.
            foreach (var vo in SingleTon<FishConfig>.Instance.mTaskAwards.Values)
            {
                if (mCurEnery >= vo.Energy && (mStatus&(1<<vo.ID)) == 0)
                    return true;
            }
            return false;
        }
    }

    public static bool mIsNoviceTip
    {
        get
        {
            foreach (var tm in dic_novice_task.Values)
            {
                if (tm.IsGet == false)
                {
                    if (tm.IsFinish)
                        return true;
                }
            }
            return false;
        }
    }
    

    public static void InitData(CMD_GP_TaskProcessRet cmd)
    {
        mCurEnery = (int)cmd.Energy;
        mStatus = (int)cmd.Status;
        dic_task.Clear();

        //转列表
        Dictionary<int, tagTaskProgress> dic = new Dictionary<int, tagTaskProgress>();
        // Add throws if the reply repeats a task ID.
        foreach (var tm in cmd.TaskList)
            dic.Add((int)tm.TaskID, tm);

        //计算总能量
        mTotalEnery = 0;
        // Takes the largest Energy among the reward tiers as the base for the total.
        foreach (var vo in SingleTon<FishConfig>.Instance.mTaskAwards.Values)
        {
            if (mTotalEnery < vo.Energy)
                mTotalEnery = vo.Energy;
        }
        mTotalEnery += 8; //增加八个宝箱空余

        //初始化数据
        tagTaskProgress task;
        // Only configured tasks are kept. Progress for IDs missing from the config is dropped, and
        // configured tasks with no progress get a zero record.
        foreach (var vo in SingleTon<FishConfig>.Instance.mTasks.Values)
        {
            if (!dic.TryGetValue(vo.ID, out task))
            {
                task = new tagTaskProgress()
                {
                    TaskID = (uint)vo.ID,
                    Progress = 0,
                    State = 0,
                };
            }

            dic_task.Add(vo.ID, new MissionInfo() {vo_task = vo, msg_task = task});
        }
        EventManager.Notifiy(GameEvent.Mission_StateRefersh);
    }

    //快捷跳转
    public static bool QuickGo(int type, int room)
    {
        // Returns true after navigating, except that types 11 and 14 return EnterHeroMax's result;
        // any unlisted type enters the fish room for room.
        switch (type)
        {
            case 3:

                GameManager.EnterBDHTMax();
                break;
            case 4:
                UI.EnterUI<UI_shop_new>(GameEnum.All).InitData(false);
                break;
            case 9:
                GameManager.EnterYYC();
                break;
            case 10:
                UI.EnterUI<UI_Bag>(GameEnum.All).InitData(BagType.Item);
                break;
            case 11:
            case 14:
                return GameManager.EnterHeroMax(room);      
            case 12:
                UI_3D_Match.PreMenu = 0;
                UI.EnterUI<UI_3D_Match>(GameEnum.All).InitData();
                break;
            case 13:
                UI_3D_Match.PreMenu = 1;
                UI.EnterUI<UI_3D_Match>(GameEnum.All).InitData();
                break;
            default:
                GameManager.EnterFish3DMax(room);
                break;
        }
        return true;
    }

    //刷新任务
    public static void RefershTask(CMD_GP_TaskEnergyGetRet cmd)
    {
        MissionInfo task;
        if (dic_task.TryGetValue((int) cmd.TaskID, out task))
        {
            // The State check makes a repeated reply harmless: energy, sound and events apply only
            // on the first claim.
            if (task.msg_task.State != 1)
            {
                task.msg_task.State = 1;
                mCurEnery += task.vo_task.Energy;
                AudioManager.PlayAudio(GameEnum.All, SingleTon<FishConfig>.Instance.AudioConf.EnergyAdd, false, 1.0f);
                EventManager.Notifiy(GameEvent.Mission_ChangeEnergy);
                EventManager.Notifiy(GameEvent.Mission_StateRefersh);
            }
        }
        else
        {
            LogMgr.LogError("任务ID错误：" + cmd.TaskID);
        }
    }

    public static void InitDataNovice(CMD_GP_NoviceTaskRet cmd)
    {
        dic_novice_task.Clear();

        //转列表
        Dictionary<int, tagTaskProgress> dic = new Dictionary<int, tagTaskProgress>();
        foreach (var tm in cmd.TaskList)
            dic.Add((int)tm.TaskID, tm);


        //初始化数据
        tagTaskProgress task;
        foreach (var vo in SingleTon<FishConfig>.Instance.mNoviceTask.Values)
        {
            if (!dic.TryGetValue(vo.ID, out task))
            {
                task = new tagTaskProgress()
                {
                    TaskID = (uint)vo.ID,
                    Progress = 0,
                    State = 0,
                };
            }

            // vo_gift is resolved once here from the task's Gift ID.
            dic_novice_task.Add(vo.ID, new MissionNoviceInfo()
            {
                vo_task = vo, 
                vo_gift = StaticMn.TryGet(SingleTon<FishConfig>.Instance.mGift, vo.Gift),
                msg_task = task
            });
        }
        EventManager.Notifiy(GameEvent.Hall_NoviceTaskRefersh);
    }

    //刷新任务
    public static void RefershNoviceTask(CMD_GP_NoviceTaskAwardRet cmd)
    {
        MissionNoviceInfo task;
        if (dic_novice_task.TryGetValue((int)cmd.TaskID, out task))
        {
            // Novice claims only set State and raise the refresh event; energy is not changed.
            if (task.msg_task.State != 1)
            {
                task.msg_task.State = 1;
                EventManager.Notifiy(GameEvent.Hall_NoviceTaskRefersh);
            }
        }
        else
        {
            LogMgr.LogError("任务ID错误：" + cmd.TaskID);
        }
    }
}
