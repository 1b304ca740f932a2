/// <summary>
/// 每周签到的状态
/// </summary>
public static class SignManager
{
    /// <summary>
    /// 今天还没签到（大厅的签到红点）
    /// </summary>
    public static bool IsSign = false;

    /// <summary>
    /// 本次登录是否已把签到窗口放进进入大厅后的弹窗队列
    /// </summary>
    public static bool __init_tick = false;

    /// <summary>
    /// 服务器下发的本周签到情况：SignInfo[CurWeekDay] 是今天
    /// </summary>
    public static CMD_GP_SignInfo msg_sign_info;

    public static void SetSignInfo(CMD_GP_SignInfo cmd)
    {
        msg_sign_info = cmd;
        // A CurWeekDay past the end of SignInfo leaves IsSign false instead of reading outside the
        // array, so no red dot shows.
        IsSign = cmd.CurWeekDay < cmd.SignInfo.Length && cmd.SignInfo[cmd.CurWeekDay].SignFlag == 0;
        EventManager.Notifiy(GameEvent.Hall_Sign);
    }

    /// <summary>
    /// 签到成功后今天记为已签，金币换成服务器给的数
    /// </summary>
    public static void SetSignResult(CMD_GP_Sign_Ret cmd)
    {
        // A nonzero ResultCode leaves the sign state and gold as they were and raises no event.
        if (cmd.ResultInfo.ResultCode != 0)
        {
            return;
        }
        if (msg_sign_info != null && msg_sign_info.CurWeekDay < msg_sign_info.SignInfo.Length)
        {
            // Marks the stored week in place, so screens reading msg_sign_info see today as signed
            // without a new info pack.
            msg_sign_info.SignInfo[msg_sign_info.CurWeekDay].SignFlag = 1;
        }
        IsSign = false;
        UserManager.AsynScore(cmd.UserScore, -1);
        EventManager.Notifiy(GameEvent.Hall_Sign);
    }
}
