/*
 * Routes every hall reply to the code that owns its data. Handle switches on the command type,
 * decodes the pack with ToObj into that command's type, and hands it to a manager such as
 * UserManager, BagManager or MissionManager, or to a private handler below. Init must run before
 * replies arrive, because it installs Handle as NetEventManager's global handler. Replies that end
 * a wait call Tools.HideLoad, and failures show their description text. The only state kept here
 * is the room list, which each SUB_GP_LIST_SERVER reply replaces whole and the two lookups read.
 */
using System.Collections.Generic;

/// <summary>
/// 大厅消息的总处理：每条大厅服务器的回复先经过这里，写好管理类的数据，界面自己的处理随后才执行。
/// 还保存服务器列表
/// </summary>
public static class HallHandle
{
    /// <summary>
    /// Rooms in the order of the last SUB_GP_LIST_SERVER reply. The list stays empty until one
    /// arrives.
    /// </summary>
    static List<tagGameServer> mServerList = new List<tagGameServer>();

    /// <summary>
    /// 启动时调用，挂到 NetEventManager 上
    /// </summary>
    public static void Init()
    {
        // Assigning here replaces any handler installed earlier.
        NetEventManager.GlobalHandler = Handle;
    }

    /// <summary>
    /// 某一类游戏（KindID）中 SortID 不小于 sort_start 的房间，保持服务器下发的顺序
    /// </summary>
    public static List<tagGameServer> GetServerList(int kind_id, int sort_start)
    {
        // FindAll returns a new list, so callers may change it freely. Example: kind 2 with
        // sort_start 100 keeps the kind 2 rooms with SortID 100, 101 and so on, and skips lower
        // sort ids.
        return mServerList.FindAll(server => server.KindID == kind_id && server.SortID >= sort_start);
    }

    /// <summary>
    /// KindID 和 SortID 都相符的房间，没有时为 null
    /// </summary>
    public static tagGameServer GetServerBySortID(int kind_id, int sort_id)
    {
        // Find returns the first matching room in list order.
        return mServerList.Find(server => server.KindID == kind_id && server.SortID == sort_id);
    }

    /// <summary>
    /// 查询玩家的个人资料，回复是 SUB_GP_USER_INDIVIDUAL
    /// </summary>
    public static void QueryIndividualInfo()
    {
        // UserID and LogonCode come from OnLogonSuccess, so this query belongs after a successful
        // login.
        SingleTon<HttpServer>.Instance.Send(NetCmdType.SUB_GP_QUERY_INDIVIDUAL, new CMD_GP_QueryIndividual()
        {
            UserID = UserManager.UserID,
            szMachineID = GameUtils.GetMachineID(),
            LogonCode = UserManager.LogonCode,
        });
    }

    /// <summary>
    /// Types not listed fall through the switch untouched.
    /// </summary>
    public static void Handle(NetCmdType type, NetCmdPack pack)
    {
        switch (type)
        {
            case NetCmdType.SUB_GP_LOGON_SUCCESS:
                OnLogonSuccess(pack.ToObj<CMD_GP_LogonSuccess>());
                break;
            case NetCmdType.SUB_GP_LOGON_FAILURE:
                {
                    // 100 asks for the SMS check, which the login screen opens; any other code is
                    // told to the player here.
                    var cmd = pack.ToObj<CMD_GP_LogonFailure>();
                    Tools.HideLoad();
                    if (cmd.ResultCode != 100)
                    {
                        Tools.MessageBox(string.IsNullOrEmpty(cmd.DescribeString) ? "登录失败" : cmd.DescribeString);
                    }
                    break;
                }
            // Clearing first means rooms missing from a newer list disappear instead of lingering.
            case NetCmdType.SUB_GP_LIST_SERVER:
                mServerList.Clear();
                mServerList.AddRange(pack.ToObj<CMD_GP_ServerList>().ServerList);
                break;
            // Only these three contact fields are stored; the rest of the reply is ignored.
            case NetCmdType.SUB_GP_USER_INDIVIDUAL:
                {
                    var cmd = pack.ToObj<CMD_GP_UserIndividual>();
                    UserManager.MobilePhone = cmd.MobilePhone;
                    UserManager.PassPortID = cmd.PassPortID;
                    UserManager.Compellation = cmd.Compellation;
                    break;
                }
            case NetCmdType.SUB_GP_SHUTDOWN:
                Tools.HideLoad();
                // UserManager.GoLogin is passed to the box as its callback.
                Tools.MessageBox("服务器维护中，请稍后重新登录", UserManager.GoLogin);
                break;

            case NetCmdType.SUB_GP_WEEKSIGNINFO:
                SignManager.SetSignInfo(pack.ToObj<CMD_GP_SignInfo>());
                // __init_tick lets only the first sign-info reply queue the sign window; later
                // replies just refresh SignManager. The window opens on a MainEntrace tick, not
                // here.
                if (!SignManager.__init_tick)
                {
                    SignManager.__init_tick = true;
                    if (SignManager.IsSign)
                    {
                        MainEntrace.Instance.AddTick(ShowSign);
                    }
                }
                break;
            case NetCmdType.SUB_GP_WEEKSIGN_RET:
                SignManager.SetSignResult(pack.ToObj<CMD_GP_Sign_Ret>());
                break;
            case NetCmdType.SUB_GP_SHARE_RET:
                {
                    var cmd = pack.ToObj<CMD_GP_Share_Ret>();
                    // The score is synced only on success, but Hall_Share fires for every result
                    // code.
                    if (cmd.ResultInfo.ResultCode == 0)
                    {
                        UserManager.AsynScore(cmd.UserScore, -1);
                    }
                    EventManager.Notifiy(GameEvent.Hall_Share);
                    break;
                }

            case NetCmdType.SUB_GP_PAY_INFO:
                ShopManager.SetPayInfo(pack.ToObj<CMD_GP_PayInfo>());
                break;
            case NetCmdType.SUB_GP_QUERY_NOVICE_PAY:
                ShopManager.SetNovicePay(pack.ToObj<CMD_GP_NovicePayRet>());
                // This is the same first-reply guard as for the sign info, here queueing the
                // novice pay offer.
                if (!ShopManager.__init_tick)
                {
                    ShopManager.__init_tick = true;
                    if (ShopManager.IsShowNovicePay)
                    {
                        MainEntrace.Instance.AddTick(MainEntrace.Instance.ShowNovicePay);
                    }
                }
                break;
            case NetCmdType.SUB_GP_PAY_NOTIFY:
                OnAwardNotify(pack.ToObj<CMD_GP_AwardNotify>());
                break;
            case NetCmdType.SUB_GP_DELETE_ORDER:
                // Drops the pending order whose TransactionID the server names.
                PayManager.RemoveOrder(pack.ToObj<CMD_GP_DeleteOrder>().TransactionID);
                break;
            case NetCmdType.SUB_GP_PAY_EX:
                {
                    var cmd = pack.ToObj<CMD_GP_PayExMessage>();
                    // When isOpen is false, the text in the reply is not shown.
                    if (cmd.isOpen)
                    {
                        Tools.MessageBox(cmd.ExceptionPayMessage);
                    }
                    break;
                }

            case NetCmdType.SUB_GP_QUERY_TASK:
                MissionManager.InitData(pack.ToObj<CMD_GP_TaskProcessRet>());
                break;
            case NetCmdType.SUB_GP_TASK_ENERGY_GET:
                MissionManager.RefershTask(pack.ToObj<CMD_GP_TaskEnergyGetRet>());
                break;
            case NetCmdType.SUB_GP_QUERY_NOVICE_TASK:
                MissionManager.InitDataNovice(pack.ToObj<CMD_GP_NoviceTaskRet>());
                break;
            case NetCmdType.SUB_GP_NOVICE_TASK_AWARD:
                MissionManager.RefershNoviceTask(pack.ToObj<CMD_GP_NoviceTaskAwardRet>());
                break;
            case NetCmdType.SUB_GP_QUERY_MAIL:
                MailManager.InitData(pack.ToObj<CMD_GP_MailInfo>());
                break;
            case NetCmdType.SUB_GP_OPERATE_MAIL:
                OnOperateMail(pack.ToObj<CMD_GP_OperateMailRet>());
                break;
            case NetCmdType.SUB_GP_QUERY_REBATE:
                OnRebate(pack.ToObj<CMD_GP_RebateRet>());
                break;
            case NetCmdType.SUB_GP_QUERY_INVITE_RECORD:
                TGMatchManager.InitInviteRecord(pack.ToObj<CMD_GP_QueryInviteRecordRet>());
                break;
            case NetCmdType.SUB_GP_QUERY_INVITE_AWARD_RECORD:
                TGMatchManager.InitTGMatchAward(pack.ToObj<CMD_GP_QueryInviteAwardRecordRet>());
                break;
            case NetCmdType.SUB_GP_QUERY_SPREADER_INFO:
                // Hall_ActivityRefersh fires after the data is stored, so listeners read the new
                // spreader info.
                ActivityManager.SetSpreaderInfo(pack.ToObj<CMD_GP_SpreaderInfo>());
                EventManager.Notifiy(GameEvent.Hall_ActivityRefersh);
                break;

            case NetCmdType.SUB_GP_CHANGE_NICKNAME_RLT:
                BagManager.SetChangeNickNameResult(pack.ToObj<CMD_GP_ChangeNickNameRet>());
                break;
            case NetCmdType.SUB_GP_BAG_INFO:
                BagManager.SetItemList(pack.ToObj<CMD_UserBagInfo>());
                break;
            case NetCmdType.SUB_GP_QUERY_LAUNCHER:
                // 限时拥有的炮台：炮台 ID → 到期时间
                BagManager.mDicLauncher.Clear();
                // The dictionary was cleared first, so launchers absent from the reply are
                // dropped. A repeated LrCfgID keeps the last end time.
                foreach (tagLauncherItem item in pack.ToObj<CMD_GP_LauncherRet>().LauncherList)
                {
                    BagManager.mDicLauncher[item.LrCfgID] = item.EndTime;
                }
                break;
            case NetCmdType.SUB_GP_ITEM_NOTIFY:
                // 出售、合成、购买和赠送等候的就是这两条回复
                Tools.HideLoad();
                BagManager.OnItemNotify(pack.ToObj<CMD_GP_Item_Notify>());
                break;
            case NetCmdType.SUB_GP_GAME_ITEM_USE:
                Tools.HideLoad();
                // Item-use replies share the item-notify path after closing the wait.
                BagManager.OnItemNotify(pack.ToObj<CMD_GP_GameItemUseRet>());
                break;
            case NetCmdType.SUB_GP_GOODS_GET_LIST_RET:
                BagManager.SetExChangeItemList(pack.ToObj<CMD_GP_GetGoodsList_Ret>());
                break;
            case NetCmdType.SUB_GR_ITEM_DATA:
                ItemManager.InitData(pack.ToObj<CMD_GR_ItemData>().ItemList);
                break;
            case NetCmdType.SUB_GR_ITEM_CHANGE:
                // Each entry goes to ItemManager.AddItem with its Number narrowed to int.
                foreach (tagGameItem item in pack.ToObj<CMD_GR_ItemChange>().ItemList)
                {
                    ItemManager.AddItem(item.ItemID, (int)item.Number);
                }
                break;

            case NetCmdType.SUB_GP_USER_INSURE_SUCCESS:
                {
                    var cmd = pack.ToObj<CMD_GP_UserInsureSuccess>();
                    Tools.HideLoad();
                    // Both carried and banked gold are taken from the reply rather than computed
                    // here.
                    UserManager.AsynScore(cmd.UserScore, cmd.UserInsure);
                    break;
                }
            case NetCmdType.SUB_GP_USER_INSURE_FAILURE:
                Tools.HideLoad();
                Tools.MessageBox(pack.ToObj<CMD_GP_UserInsureFailure>().DescribeString);
                break;

            case NetCmdType.SUB_GP_EXCHANGE:
                {
                    var cmd = pack.ToObj<CMD_GP_ExchangeRet>();
                    ExchangeItemsVo ex = StaticMn.TryGet(SingleTon<FishConfig>.Instance.mExchangeItems, (int)cmd.ConfigID);
                    // The unit price comes from mExchangeItems by ConfigID. An unknown config
                    // yields 0, so a success deducts nothing and the item lookup below is skipped.
                    OnTicketSpent(cmd.ResultCode, ex?.Score ?? 0, cmd.Number, cmd.DescribeString);
                    // 现金红包（道具类型 27）兑换成功后弹出兑换凭证，截图发给客服领取
                    ItemsVo item = ex == null ? null : StaticMn.TryGet(SingleTon<FishConfig>.Instance.Itemconf, (uint)ex.Item);
                    // Only a successful exchange opens the voucher, and it opens after the ticket
                    // deduction above.
                    if (cmd.ResultCode == 0 && item != null && item.ItemType == 27)
                    {
                        UI.EnterUI<UI_Ex_History_27>(GameEnum.All).InitData(item, cmd.Number, cmd.RecordTime, cmd.Status);
                    }
                    break;
                }
            case NetCmdType.SUB_GP_ITEM_GIVE:
                {
                    var cmd = pack.ToObj<CMD_GP_ItemGiveRet>();
                    // Item gifts are priced from mExchangeItems like SUB_GP_EXCHANGE, while the
                    // two cases below are priced from mExchangeGoods.
                    OnTicketSpent(cmd.ResultCode, StaticMn.TryGet(SingleTon<FishConfig>.Instance.mExchangeItems, (int)cmd.ConfID)?.Score ?? 0, cmd.Number, cmd.DescribeString);
                    break;
                }
            case NetCmdType.SUB_GP_EXCHANGE_EX:
                {
                    var cmd = pack.ToObj<CMD_GP_ExchangeExRet>();
                    OnTicketSpent(cmd.ResultCode, StaticMn.TryGet(SingleTon<FishConfig>.Instance.mExchangeGoods, (int)cmd.ConfigID)?.Score ?? 0, cmd.Number, cmd.DescribeString);
                    break;
                }
            case NetCmdType.SUB_GP_TICKET_GIVE:
                {
                    var cmd = pack.ToObj<CMD_GP_TicketGiveRet>();
                    OnTicketSpent(cmd.ResultCode, StaticMn.TryGet(SingleTon<FishConfig>.Instance.mExchangeGoods, (int)cmd.ConfID)?.Score ?? 0, cmd.Number, cmd.DescribeString);
                    break;
                }
            case NetCmdType.SUB_GP_HERO_WAR:
                OnHeroWar(pack.ToObj<CMD_GP_HeroWarRet>());
                break;
            case NetCmdType.SUB_GP_KEY_EXCHANGE:
                // A key exchange only shows its description, whatever the outcome.
                ShowDescribe(pack.ToObj<CMD_GP_KeyExchangeRet>().DescribeString);
                break;
            case NetCmdType.SUB_GP_OPERATE_SUCCESS:
                {
                    var cmd = pack.ToObj<CMD_GP_OperateSuccess>();
                    Tools.HideLoad();
                    // An empty description closes the wait silently.
                    if (!string.IsNullOrEmpty(cmd.DescribeString))
                    {
                        Tools.MessageHint(cmd.DescribeString);
                    }
                    break;
                }
            case NetCmdType.SUB_GP_OPERATE_FAILURE:
                Tools.HideLoad();
                // Failures go through ShowDescribe and so reach a MessageBox, while successes go
                // through MessageHint.
                ShowDescribe(pack.ToObj<CMD_GP_OperateFailure>().DescribeString);
                break;

            case NetCmdType.SUB_GR_TRUMPET_MSG:
                {
                    var cmd = pack.ToObj<CMD_GR_S_TrumpetMsg>();
                    // A player trumpet line shows as nickname, full-width colon, then text, and
                    // passes true as the second argument; system messages below pass false.
                    UI_SysMsg.ShowMessage(string.Format("{0}：{1}", cmd.NickName, cmd.Context), true);
                    break;
                }
            case NetCmdType.SUB_CM_SYSTEM_MESSAGE:
                UI_SysMsg.ShowMessage(pack.ToObj<SC_GR_CM_SystemMessage>().Message, false);
                break;
        }
    }

    /// <summary>
    /// 登录成功：把玩家数据写进 UserManager。登录界面自己的处理随后读这些数据
    /// </summary>
    static void OnLogonSuccess(CMD_GP_LogonSuccess cmd)
    {
        // Every field is copied before IsLogin turns true, so code that checks IsLogin sees
        // complete data.
        UserManager.UserID = cmd.UserID;
        UserManager.GameID = cmd.GameID;
        UserManager.Accounts = cmd.Accounts;
        UserManager.NickName = cmd.NickName;
        UserManager.FaceID = cmd.FaceID;
        UserManager.Gender = cmd.Gender;
        UserManager.UserGold = cmd.UserGold;
        UserManager.UserInsure = cmd.UserInsure;
        UserManager.UserTicket = cmd.UserTicket;
        UserManager.MemberOrder = cmd.MemberOrder;
        UserManager.MemberEndDay = cmd.MemberEndDay;
        UserManager.VIP = cmd.VIP;
        UserManager.VIPExp = cmd.VIPExp;
        UserManager.UserLv = cmd.UserLv;
        UserManager.UserExp = cmd.UserExp;
        UserManager.UserSign = cmd.UserSign;
        UserManager.LogonCode = cmd.LogonCode;
        UserManager.IsLogin = true;
    }

    /// <summary>
    /// 充值到账：加金币、红包券、道具和 VIP 经验。VIP 升级时先显示升级窗口，关闭后再显示到账提示
    /// </summary>
    static void OnAwardNotify(CMD_GP_AwardNotify cmd)
    {
        Tools.HideLoad();
        // Gold and tickets are added to the client's current values, not replaced by server
        // totals.
        UserManager.UserGold += cmd.Score;
        UserManager.UserTicket += cmd.Ticket;
        foreach (tagGameItem item in cmd.ItemList)
        {
            ItemManager.AddItem(item.ItemID, (int)item.Number);
        }
        // Example: Score 1000 and Ticket 0 build 充值成功，获得1000金币. A zero amount adds no clause.
        string tip = "充值成功";
        if (cmd.Score > 0)
        {
            tip += string.Format("，获得{0}金币", cmd.Score);
        }
        if (cmd.Ticket > 0)
        {
            tip += string.Format("，获得{0}红包券", UserManager.ToTicketStr(cmd.Ticket));
        }
        // The tip is stored instead of shown, so whichever branch below runs decides when it
        // appears.
        PayManager.mPayTip = tip;
        bool is_up = UserManager.AddVipExp(cmd.VipExp);
        // Hall_UserInfoChange fires before either window opens, with the new gold, tickets and VIP
        // already set.
        EventManager.Notifiy(GameEvent.Hall_UserInfoChange);
        if (is_up)
        {
            UI.EnterUI<UI_VIPLvUp>(GameEnum.All).InitData(UserManager.VIP, true);
        }
        else
        {
            PayManager.ShowPayTip();
        }
    }

    /// <summary>
    /// 返利活动：开始到结束之间显示入口。大厅打开时会先把入口标志清掉再查询，
    /// 所以收到回复时标志已经是 true，说明这次是点入口发的查询，要打开活动界面
    /// </summary>
    static void OnRebate(CMD_GP_RebateRet cmd)
    {
        // This must be read before the next line overwrites the flag.
        bool is_click = OtherManager.IsShowCZFL;
        uint now = TimeManager.LocalTime;
        // The end time is exclusive: with start 100 and end 200, a time of 150 shows the entry and
        // a time of 200 hides it.
        OtherManager.IsShowCZFL = cmd.StartTime <= now && now < cmd.EndTime;
        HBZBManager.RefershState(cmd);
        if (is_click)
        {
            Tools.HideLoad();
            UI.EnterUI<UI_Czfl>(GameEnum.All).InitData(cmd);
        }
    }

    /// <summary>
    /// 兑换或赠送用掉红包券：成功时扣掉 单价 x 数量，失败时显示原因
    /// </summary>
    static void OnTicketSpent(int result, int score, uint number, string describe)
    {
        Tools.HideLoad();
        if (result == 0)
        {
            // Example: a unit score of 500 times a number of 3 deducts 1500. The product is taken
            // as long.
            UserManager.UserTicket -= (long)score * number;
            EventManager.Notifiy(GameEvent.Hall_UserInfoChange);
        }
        else
        {
            // On failure the balance is untouched and no event fires.
            ShowDescribe(describe);
        }
    }

    /// <summary>
    /// 邮件已读（Type 0）或已领取（Type 1）：改掉 MailManager 里这封邮件的标志，邮件界面的处理随后读它，大厅红点跟着刷新
    /// </summary>
    static void OnOperateMail(CMD_GP_OperateMailRet cmd)
    {
        Tools.HideLoad();
        if (cmd.ResultCode != 0)
        {
            ShowDescribe(cmd.DescribeString);
            return;
        }
        // A missing mail list or an unknown MailID leaves every flag unchanged and sends no
        // refresh.
        tagMailInfo mail = MailManager.msg_MailInfo == null ? null : System.Array.Find(MailManager.msg_MailInfo.MailNumList, m => m.MailID == cmd.MailID);
        if (mail == null)
        {
            return;
        }
        // Other Type values change no flag but still send the refresh.
        if (cmd.Type == 0)
        {
            mail.ReadFlag = 1;
        }
        else if (cmd.Type == 1)
        {
            mail.GetFlag = 1;
        }
        EventManager.Notifiy(GameEvent.Hall_MailRefersh);
    }

    /// <summary>
    /// 英雄夺宝：成功时扣掉这一档的价格（ID 个位 1 付金币，否则付红包券），加上服务器抽中的第 Index 个奖励。
    /// 不发刷新通知：夺宝界面转完才通知，余额那时才显示
    /// </summary>
    static void OnHeroWar(CMD_GP_HeroWarRet cmd)
    {
        Tools.HideLoad();
        HeroWarVo vo = StaticMn.TryGet(SingleTon<FishConfig>.Instance.mHeroWars, (int)cmd.ConfID);
        // A failed result or an unknown ConfID only shows the description, and no balance changes.
        if (cmd.ResultCode != 0 || vo == null)
        {
            ShowDescribe(cmd.DescribeString);
            return;
        }
        // Example: ID 21 charges Consume in gold, while ID 22 or 30 charges it in tickets.
        if (vo.ID % 10 == 1)
        {
            UserManager.UserGold -= vo.Consume;
        }
        else
        {
            UserManager.UserTicket -= vo.Consume;
        }
        // Index picks the same position in the parallel Item and ItemNum arrays.
        ItemsVo item = StaticMn.TryGet(SingleTon<FishConfig>.Instance.Itemconf, (uint)vo.Item[cmd.Index]);
        long count = vo.ItemNum[cmd.Index];
        // Type 1 and type 9 items are paid out as Value0 times count, in gold or in tickets. For
        // example, Value0 100 with count 5 adds 500. Any other type goes to the bag.
        if (item.ItemType == 1)
        {
            UserManager.UserGold += item.Value0 * count;
        }
        else if (item.ItemType == 9)
        {
            UserManager.UserTicket += item.Value0 * count;
        }
        else
        {
            ItemManager.AddItem(item.CfgID, (int)count);
        }
    }

    static void ShowDescribe(string describe)
    {
        // Null or empty text shows nothing, so callers may pass server descriptions unchecked.
        if (!string.IsNullOrEmpty(describe))
        {
            Tools.MessageBox(describe);
        }
    }

    /// <summary>
    /// 进入大厅后的签到弹窗
    /// </summary>
    static void ShowSign()
    {
        // is_show_sign is cleared each time this queued call opens the window.
        MainEntrace.Instance.is_show_sign = false;
        UI.EnterUI<UI_Qiandao>(GameEnum.All);
    }
}
