/*
 * Holds the mail list and a new-mail flag. InitData replaces the list and clears the flag,
 * SetNewTip sets the flag, and both raise the mail refresh event read through IsTip.
 */
using UnityEngine;

public class MailManager
{
    public static CMD_GP_MailInfo msg_MailInfo = null;

    public static bool mIsNew = false;

    public static void InitData(CMD_GP_MailInfo msg)
    {
        msg_MailInfo = msg;
        mIsNew = false;
        EventManager.Notifiy(GameEvent.Hall_MailRefersh);
    }

    public static void SetNewTip()
    {
        mIsNew = true;
        EventManager.Notifiy(GameEvent.Hall_MailRefersh);
    }

    public static bool IsTip
    {
        get
        {
            if (mIsNew) return true;
            if (msg_MailInfo == null)
                return false;

            // Any unread mail, or any unclaimed mail that carries items, turns the tip on; an
            // empty list gives false.
            foreach (var tm in msg_MailInfo.MailNumList)
            {
                if (tm.ReadFlag == 0)
                    return true;

                if (tm.GetFlag == 0 && tm.ItemList.Length > 0)
                    return true;
            }
            return false;
        }
    }
}
