//赠送
using UnityEngine;

/// <summary>
/// Gives either an item or tickets to another player; which one depends on the InitData overload
/// used. FindUser checks the typed game ID and queries the server. A successful reply stores the
/// recipient and shows the player card, while a failure shows the server message. StartSend needs
/// that confirmed recipient, asks for confirmation, then sends the give request. A successful give
/// reply closes the layer.
/// </summary>
public class UI_Ex_present : UILayer
{
    public UILabel mLbInfo1;
    public UILabel mLbInfo2;
    public GameObject mObjTipSearch;
    public GameObject mObjTipPlayer;
    public GameObject mObjTipNon;
    public UITexture mTexturePlayer;
    public UISprite mSprFrame;
    public UILabel mLbVIP;
    public UILabel mLbLv;
    public UISprite mSprMember;
    public UILabel mLbNickname;
    public UILabel mLbGameID;
    public UILabel mLbSearchTip;
    public UIInput mInputGameID;

    /// <summary>
    /// When set, StartSend takes the item-give branch. It is checked before vo_ex_goods, so it wins
    /// if both are set.
    /// </summary>
    public ExchangeItemsVo vo_ex_item;
    public ExchangeGoodsVo vo_ex_goods;
    public ItemsVo vo_item;

    /// <summary>
    /// Amount to give. It is sent as ushort, so values above 65535 keep only their low 16 bits; for
    /// example, 65536 is sent as 0.
    /// </summary>
    public int mCount;
    /// <summary>
    /// Game ID of the recipient confirmed by the last successful query; 0 means none, and StartSend
    /// refuses to send.
    /// </summary>
    public uint mSendGameID;
    public string mSendNickname;

    public UI_Ex_present()
    {
    }
    /// <summary>
    /// 活跃道具
    /// </summary>
    public void InitData(ExchangeItemsVo vo_items, ItemsVo vo,int count)
    {
        vo_ex_item = vo_items;
        vo_item = vo;
        mCount = count;

        // The first info line is the item name times the count. For example, a count of 3 shows
        // the name followed by x3.
        mLbInfo1.text = string.Format("{0}x{1}", StringTable.GetString(vo.ItemName),mCount);
        mLbInfo2.text = "对方可通过邮件领取";
        SetState(0);
    }

    public void InitData(ExchangeGoodsVo vo, int count)
    {
        vo_ex_goods = vo;
        mCount = count;

        mLbInfo1.text = string.Format("{0}x{1}",vo_ex_goods.Name,mCount);
        // The shown ticket total is Score times the count. For example, a Score of 10 and 3 units
        // show 30.
        mLbInfo2.text = string.Format("将自动转换为 [c][FF2200]{0}红包券[-][/c] 赠送给对方",vo_ex_goods.Score*mCount);
        SetState(0);
    }

    /// <summary>
    /// 0 shows the search prompt, 1 the found player, and 2 the not-found message; any other value
    /// hides all three.
    /// </summary>
    public void SetState(int state)
    {
        mObjTipSearch.SetActive(state == 0);
        mObjTipPlayer.SetActive(state == 1);
        mObjTipNon.SetActive(state == 2);
    }

    private void OnNetHandle(NetCmdType type, NetCmdPack pack)
    {
        switch (type)
        {
            case NetCmdType.SUB_GP_QUERY_USER_INFO://查询玩家信息
                Tools.HideLoad();
                CMD_GP_UserRet cmd = pack.ToObj<CMD_GP_UserRet>();
                if (cmd.ResultCode == 0)
                {
                    mSendGameID = cmd.GameID;
                    mSendNickname = cmd.NickName;
                    SetState(1);
                    UserManager.SetPlayerIcon(mTexturePlayer, cmd.FaceID);
                    UserManager.SetIconFrame(mSprFrame, (int)cmd.VipLevel);
                    UserManager.SetVIP(mLbVIP, (int)cmd.VipLevel);
                    mLbLv.text = string.Format("{0}级",cmd.UserLevel);
                    UserManager.SetMember(mSprMember, null, cmd.MemberOrder);
                    mLbNickname.text = cmd.NickName;
                    mLbGameID.text = string.Format("ID:{0}",cmd.GameID);
                }
                else
                {
                    // A failed query clears the previous recipient, so StartSend cannot send to an
                    // earlier player after a bad search.
                    mSendGameID = 0;
                    mSendNickname = null;
                    SetState(2);
                    mLbSearchTip.text = cmd.DescribeString;
                }
                break;
            case NetCmdType.SUB_GP_TICKET_GIVE://红包券赠送
                CMD_GP_TicketGiveRet cmd1 = pack.ToObj<CMD_GP_TicketGiveRet>();
                if (cmd1.ResultCode == 0)
                {
                    Close();
                }
                break;
            case NetCmdType.SUB_GP_ITEM_GIVE://道具赠送
                CMD_GP_ItemGiveRet cmd2 = pack.ToObj<CMD_GP_ItemGiveRet>();
                if (cmd2.ResultCode == 0)
                {
                    Close();
                }
                break;
        }
    }

    #region 重写

    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            mTf.localScale = Vector3.one*1.5f;
        }

        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_QUERY_USER_INFO, OnNetHandle);//请求玩家信息
        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_TICKET_GIVE, OnNetHandle);    //请求红包券赠送
        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_ITEM_GIVE, OnNetHandle);      //请求道具赠送
    }

    public override void OnEnter()
    {
    }

    public override void OnExit()
    {
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_QUERY_USER_INFO, OnNetHandle);//请求玩家信息
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_TICKET_GIVE, OnNetHandle);//请求红包券赠送
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_ITEM_GIVE, OnNetHandle);//请求道具赠送
       
    }

    /// <summary>
    /// An empty entry, non-digits, or a value outside the uint range all fail TryParse and get the
    /// same hint. The user's own game ID is also rejected before any request goes out.
    /// </summary>
    private void FindUser()
    {
        string str = mInputGameID.value;
        uint id = 0;
        if (string.IsNullOrEmpty(str) || !uint.TryParse(str, out id))
        {
            Tools.MessageHint("请输入正确的游戏ID");
            return;
        }
        if (id == UserManager.GameID)
        {
            Tools.MessageHint("不能赠送给自己");
            return;
        }

        Tools.ShowLoad("查询中...", 5);
        SingleTon<HttpServer>.Instance.Send<CMD_GP_QueryUser>(NetCmdType.SUB_GP_QUERY_USER_INFO, new CMD_GP_QueryUser()
        {
            UserID = UserManager.UserID,
            GameID = id,
            szMachineID = GameUtils.GetMachineID(),
            LogonCode = UserManager.LogonCode,
        });
    }

    private void StartSend()
    {
        if (mSendGameID == 0)
        {
            Tools.MessageHint("请先查询确认该玩家信息后再赠送");
            return;
        }

        // The confirm text shows the deduction as Score times count. The request goes out only if
        // the user accepts the message box.
        if (vo_ex_item != null) //活跃道具
        {
            Tools.MessageBox(string.Format("确定要将 [c][ff0000]{0}x{1}[-][/c] 赠送给玩家 [c][00ff00]{2}[-][/c]（ 游戏ID：[c][00ff00]{3}[-][/c]），\n赠送后将扣除您 [c][ff0000]{4}红包券[-][/c]。",
                StringTable.GetString(vo_item.ItemName), mCount, mSendNickname, mSendGameID, vo_ex_item.Score*mCount),
            delegate { 
                Tools.ShowLoad("赠送中...", 5);
                // The recipient is sent as mSendGameID as it was at confirmation, with the
                // configured ID as ConfID.
                SingleTon<HttpServer>.Instance.Send<CMD_GP_ItemGive>(NetCmdType.SUB_GP_ITEM_GIVE, new CMD_GP_ItemGive()
                {
                    UserID = UserManager.UserID,
                    GameID = mSendGameID,
                    ConfID = (uint)vo_ex_item.ID,
                    Number = (ushort)mCount,
                    szMachineID = GameUtils.GetMachineID(),
                    LogonCode = UserManager.LogonCode,
                });
            }, null);
        }
        else if (vo_ex_goods != null)//数量
        {
            VIPVo vo = SingleTon<FishConfig>.Instance.mVIPVos[UserManager.VIP];

            Tools.MessageBox(string.Format("确定要将 [c][ff0000]{0}x{1}[-][/c] 赠送给玩家 [c][00ff00]{2}[-][/c]（ 游戏ID：[c][00ff00]{3}[-][/c]），\n赠送后将扣除您 [c][ff0000]{4}红包券[-][/c]。",
                vo_ex_goods.Name, mCount, mSendNickname, mSendGameID, vo_ex_goods.Score * mCount),
                delegate
                {
                    Tools.ShowLoad("赠送中...", 5);
                    // Goods use the ticket-give command instead of the item-give command; the
                    // reply to either one closes this layer on success.
                    SingleTon<HttpServer>.Instance.Send<CMD_GP_TicketGive>(NetCmdType.SUB_GP_TICKET_GIVE, new CMD_GP_TicketGive()
                    {
                        UserID = UserManager.UserID,
                        GameID = mSendGameID,
                        ConfID = (uint)vo_ex_goods.ID,
                        Number = (ushort)mCount,
                        szMachineID = GameUtils.GetMachineID(),
                        LogonCode = UserManager.LogonCode,
                    });
                }, null);
        }
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_close":
                Close();
                break;
            case "btn_cheak":
                FindUser();
                break;
            case "btn_ok":
                StartSend();
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "lb_info_1":
                mLbInfo1 = tf.GetComponent<UILabel>();
                break;
            case "lb_info_2":
                mLbInfo2 = tf.GetComponent<UILabel>();
                break;
            case "search_tip_search":
                mObjTipSearch = tf.gameObject;
                break;
            case "search_tip_player":
                mObjTipPlayer = tf.gameObject;
                break;
            case "search_tip_non":
                mObjTipNon = tf.gameObject;
                // The not-found node supplies both the toggled object and the label that shows the
                // server's message.
                mLbSearchTip = tf.GetComponent<UILabel>();
                break;

            case "texture_player":
                mTexturePlayer = tf.GetComponent<UITexture>();
                break;
            case "spr_frame":
                mSprFrame = tf.GetComponent<UISprite>();
                break;
            case "lb_vip":
                mLbVIP = tf.GetComponent<UILabel>();
                break;
            case "lb_lv":
                mLbLv = tf.GetComponent<UILabel>();
                break;
            case "spr_member":
                mSprMember = tf.GetComponent<UISprite>();
                break;
            case "lb_name":
                mLbNickname = tf.GetComponent<UILabel>();
                break;
            case "lb_game_id":
                mLbGameID = tf.GetComponent<UILabel>();
                break;
            case "input_gameid":
                mInputGameID = tf.GetComponent<UIInput>();
                break;
        }
    }
    #endregion
}
