/*
 * Stores the latest spreader info from the server and rates a reward tier against it: 2 if the
 * tier is already claimed, 1 if SpreaderNum reaches its GoldNum, and 0 otherwise.
 */
using UnityEngine;

public class ActivityManager 
{
    public static CMD_GP_SpreaderInfo mSpreaderInfo;
    public static void SetSpreaderInfo(CMD_GP_SpreaderInfo cmd)
    {
        mSpreaderInfo = cmd;
    }

    public static byte CheckAlreadyGetAward(SpreaderVo item)
    {
        // SetSpreaderInfo must run first. A null AwardList gives 0 even when SpreaderNum would
        // qualify, and the claimed scan runs before the threshold check, so a claimed tier never
        // reports 1.
        if (mSpreaderInfo.AwardList != null)
        {
            for (int i = 0; i < mSpreaderInfo.AwardList.Length; i++)
            {
                if (mSpreaderInfo.AwardList[i] == item.ID)
                {
                    return 2;
                }
            }

            if (mSpreaderInfo.SpreaderNum >= item.GoldNum)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        else
        {
            return 0;
        }
    }
}
