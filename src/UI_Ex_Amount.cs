/*
 * Lets the player pick how many units of one exchange entry to buy with tickets, then either
 * exchanges them or opens a gift window. One InitData overload takes an ExchangeItemsVo with its
 * ItemsVo, the other an ExchangeGoodsVo; which of these fields is set decides the path that
 * Exchange and the send button take. SetTotalCount derives the upper limit from daily times and
 * stock, and SetNum clamps every change of the count against that limit and the player's tickets.
 * Successful exchange replies close the window and lower the stock shown by the list entry that
 * opened it.
 */
using UnityEngine;
/// <summary>
/// 兑换数量窗口
/// </summary>
public class UI_Ex_Amount : UILayer
{
    /// <summary>
    /// 物品图标
    /// </summary>
    public UISprite mSprIcon;
    /// <summary>
    /// 物品名
    /// </summary>
    public UILabel mLbName;
    /// <summary>
    /// 物品总量
    /// </summary>
    public UILabel mLbTotalCount;
    /// <summary>
    /// 今天剩余次数
    /// </summary>
    public UILabel mLbTimes;
    /// <summary>
    /// 数量
    /// </summary>
    public UILabel mLbCount;
    /// <summary>
    /// 消耗
    /// </summary>
    public UILabel mLbCost;
    /// <summary>
    /// 兑换按钮
    /// </summary>
    public GameObject mBtnExchange;
    /// <summary>
    /// 兑换并赠送按钮
    /// </summary>
    public GameObject mBtnSend;
    //最大数量
    private int mTotalCount;
    //最新的价格
    private int mCost;

    //UI_Ex_Item点击窗口
    private Item_Ex_Change item_info;
    //传入的话费数据
    private ExchangeItemsVo vo_ex_item;
    //传入的实物数据
    private ExchangeGoodsVo vo_ex_goold;
    //用于赠送
    private ItemsVo vo_item;

    /// <summary>
    /// 兑换数量
    /// </summary>
    private int mNum;

    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="item">公告栏列表实例</param>
    /// <param name="ex">商品配置</param>
    /// <param name="times">剩余次数（-1则是无限）</param>
    /// <param name="stock">库存（-1则是无限）</param>
    public void InitData(Item_Ex_Change item, ExchangeItemsVo ex, ItemsVo vo, int times,int totalTimes, int stock)
    {
        // item may be null; the reply handler checks it before updating stock.
        item_info = item;
        vo_item = vo;
        vo_ex_item = ex;
        // Ticket cost of a single unit; SetNum multiplies it by the chosen count.
        mCost = ex.Score;
        // Runs before SetNum(1) below, which needs mTotalCount to be set.
        SetTotalCount(times, stock, totalTimes);
        mSprIcon.spriteName = vo.ItemIcon;
        mSprIcon.MakePixelPerfect();
        int width = mSprIcon.width;
        int height = mSprIcon.height;
        // Fits the icon inside an 82 by 82 box keeping its aspect ratio, starting from the native
        // size that MakePixelPerfect sets. For example, 164x100 becomes 82x50, and the height test
        // then passes. Integer division truncates.
        if (width > 82)
        {
            height = height * 82 / width;
            width = 82;
        }
        // This second pass catches tall icons; for example, 60x120 becomes 41x82.
        if (height > 82)
        {
            width = width * 82 / height;
            height = 82;
        }
        mSprIcon.SetDimensions(width, height);
        mLbName.text = StringTable.GetString(vo.ItemName);
        SetNum(1);
        mBtnExchange.SetActive(true);
        if (ex.IsSend)
        {
            mBtnSend.SetActive(true);
        }
        else
        {
            // When the entry cannot be gifted, the send button is hidden and the exchange button
            // is moved to x = 0 so it sits alone in the center.
            mBtnSend.SetActive(false);
            Vector3 vec = mBtnExchange.transform.localPosition;
            vec.x = 0;
            mBtnExchange.transform.localPosition = vec;
        }
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="item">公告栏列表实例</param>
    /// <param name="vo">商品表配置</param>
    /// <param name="times">剩余次数（-1则是无限）</param>
    /// <param name="stock">库存（-1则是无限）</param>
    public void InitData(Item_Ex_Change item, ExchangeGoodsVo vo, int times,int totalTimes, int stock)
    {
        item_info = item;
        // With vo_ex_item unset, this makes Exchange open the card-number window instead of
        // sending a direct request.
        vo_ex_goold = vo;
        mCost = vo.Score;
        SetTotalCount(times, stock, totalTimes);
        mSprIcon.spriteName = vo.Icon;
        mSprIcon.MakePixelPerfect();
        int width = mSprIcon.width;
        int height = mSprIcon.height;
        // Same fit as in the other overload, but within an 88 by 88 box.
        if (width > 88)
        {
            height = height * 88 / width;
            width = 88;
        }
        if (height > 88)
        {
            width = width * 88 / height;
            height = 88;
        }
        mSprIcon.SetDimensions(width, height);
        mLbName.text = vo.Name;
        SetNum(1);
        mBtnExchange.SetActive(true);
        // The send button is always shown for goods; the VIP check happens only when it is
        // clicked.
        mBtnSend.SetActive(true);
    }

    void SetTotalCount(int times, int stock,int totalStock)
    {
        // A negative stock means unlimited, so the stock label is hidden by setting alpha to 0
        // rather than by deactivating it.
        if (stock >= 0)
        {
            //显示库存
            mLbTotalCount.alpha = 1;
            mLbTotalCount.text = string.Format("库存：{0}", stock);
        }
        else
        {
            mLbTotalCount.alpha = 0;
        }
        if (times > 0)
        {
            // With a daily limit, the cap is the smaller of remaining times and known stock; for
            // example, 3 times and 10 in stock gives 3. The stock label is then placed 29 units
            // above the times label.
            mTotalCount = stock >= 0 ? Mathf.Min(times, stock) : times;
            //今日剩余
            mLbTimes.alpha = 1;
            mLbTimes.text = string.Format("今日可兑：{0}/{1}次", times,totalStock);
            mLbTotalCount.transform.localPosition = mLbTimes.transform.localPosition + new Vector3(0, 29);
        }
        else
        {
            // Without a daily limit, known stock is the cap, and with neither limit the cap is 99.
            // The stock label moves to 15 units above the hidden times label's position.
            if (stock >= 0)
            {
                mTotalCount = stock;
            }
            else
            {
                mTotalCount = 99;
            }
            mLbTimes.alpha = 0;
            mLbTotalCount.transform.localPosition = mLbTimes.transform.localPosition + new Vector3(0, 15);
        }
    }

    /// <summary>
    /// 设置数量
    /// </summary>
    /// <param name="num"></param>
    public void SetNum(int num)
    {
        // Units the player can afford, capped at 99; for example, 550 tickets at a cost of 100
        // gives 5.
        int shengyu = Mathf.Min((int)(UserManager.UserTicket / mCost), 99);
        // The count stays between 1 and the smaller of affordable units and mTotalCount; the add,
        // subtract and max buttons all pass through here. With 5 affordable and a cap of 3, asking
        // for 99 gives 3.
        mNum = Mathf.Clamp(num, 1, Mathf.Min(shengyu, mTotalCount));
        mLbCount.text = mNum.ToString();

        // The cost label shows the total for the chosen count, formatted by
        // UserManager.ToTicketStr.
        mLbCost.text = UserManager.ToTicketStr(mNum * mCost);
    }


    void OnNetHandle(NetCmdType type, NetCmdPack pack)
    {
        switch (type)
        {
            case NetCmdType.SUB_GP_EXCHANGE:
                CMD_GP_ExchangeRet netCmdPack_GP_ExchangeRet = pack.ToObj<CMD_GP_ExchangeRet>();
                if (netCmdPack_GP_ExchangeRet.ResultCode == 0)
                {
                    Close();
                    if (item_info != null)
                    {
                        // On success, the list entry's stock drops by the Number the server
                        // reports back, not by mNum.
                        item_info.SetStock((int)(item_info.mStock - netCmdPack_GP_ExchangeRet.Number));
                    }
                }
                break;
            case NetCmdType.SUB_GP_EXCHANGE_EX:
                CMD_GP_ExchangeExRet netCmdPack_GP_ExchangeExRet = pack.ToObj<CMD_GP_ExchangeExRet>();
                if (netCmdPack_GP_ExchangeExRet.ResultCode == 0)
                {
                    Close();
                    if (item_info != null)
                    {
                        item_info.SetStock((int)(item_info.mStock - netCmdPack_GP_ExchangeExRet.Number));
                    }
                }
                break;
            case NetCmdType.SUB_GP_TICKET_GIVE:
                CMD_GP_TicketGiveRet netCmdPack_GP_TicketGiveRet = pack.ToObj<CMD_GP_TicketGiveRet>();
                // Give replies only close the window; no stock is changed.
                if (netCmdPack_GP_TicketGiveRet.ResultCode == 0)
                {
                    Close();
                }
                break;
            case NetCmdType.SUB_GP_ITEM_GIVE:
                CMD_GP_ItemGiveRet netCmdPack_GP_ItemGiveRet = pack.ToObj<CMD_GP_ItemGiveRet>();
                if (netCmdPack_GP_ItemGiveRet.ResultCode == 0)
                {
                    Close();
                }
                break;
        }
    }

    #region MonoBehaviour API
    
    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
            mTf.localScale = Vector3.one * 1.5f;
        // All four reply types go to the same handler, and OnExit removes each of them.
        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_EXCHANGE, OnNetHandle);
        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_EXCHANGE_EX, OnNetHandle);
        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_TICKET_GIVE, OnNetHandle);
        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_ITEM_GIVE, OnNetHandle);
    }

    public override void OnEnter()
    {
       
    }

    /// <summary>
    /// 销毁
    /// </summary>
    public override void OnExit()
    {
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_EXCHANGE, OnNetHandle);
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_EXCHANGE_EX, OnNetHandle);
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_TICKET_GIVE, OnNetHandle);
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_ITEM_GIVE, OnNetHandle);
    }

    /// <summary>
    /// 发送兑换
    /// </summary>
    void Exchange()
    {
        // Items are exchanged straight away with ID, count, machine ID and logon code. Goods first
        // need an account entered in UI_Ex_CardNumber, which sends the request itself.
        if (vo_ex_item != null)
        {
            string machine = GameUtils.GetMachineID();
            SingleTon<HttpServer>.Instance.Send<CMD_GP_Exchange>(NetCmdType.SUB_GP_EXCHANGE, new CMD_GP_Exchange()
            {
                UserID = UserManager.UserID,
                ConfigID = (uint)vo_ex_item.ID,
                Number = (uint)mNum,
                szMachineID = machine,
                LogonCode = UserManager.LogonCode
            });
        }
        else if (vo_ex_goold != null)
        {
            UI_Ex_CardNumber win=UI.EnterUI<UI_Ex_CardNumber>();
            win.InitData(vo_ex_goold, mNum);
        }
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_close":
                Close();
                break;
            case "btn_sub":
                SetNum(mNum - 1);
                break;
            case "btn_add":
                SetNum(mNum + 1);
                break;
            case "btn_max":
                // Asks for the cap; SetNum may still lower it to what the player can afford.
                SetNum(mTotalCount);
                break;
            case "btn_exchange":
                Exchange();
                break;
            case "btn_send":
                // Items open the gift window with both configs. Goods need a VIP level whose
                // PacketGive is above zero; a VIP level past the end of mVIPVos is treated as not
                // allowed and shows the Tip_79 hint.
                if (vo_ex_item != null)
                {
                    UI_Ex_present win = UI.EnterUI<UI_Ex_present>();
                    win.InitData(vo_ex_item, vo_item, mNum);
                }
                else if (vo_ex_goold != null)
                {
                    if (SingleTon<FishConfig>.Instance.mVIPVos.Count <= UserManager.VIP ||
                        SingleTon<FishConfig>.Instance.mVIPVos[UserManager.VIP].PacketGive <= 0)
                    {
                        Tools.MessageHint(StringTable.GetString("Tip_79"));
                    }
                    else
                    {
                        UI_Ex_present win = UI.EnterUI<UI_Ex_present>();
                        win.InitData(vo_ex_goold, mNum);
                    }
                }
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "spr_item_icon":
                mSprIcon = tf.GetComponent<UISprite>();
                break;
            case "lb_item_name":
                mLbName = tf.GetComponent<UILabel>();
                break;
            case "lb_item_count":
                mLbTotalCount = tf.GetComponent<UILabel>();
                break;
            case "lb_item_left":
                mLbTimes = tf.GetComponent<UILabel>();
                break;
            case "lb_count":
                mLbCount = tf.GetComponent<UILabel>();
                break;
            case "lb_cost":
                mLbCost = tf.GetComponent<UILabel>();
                break;
            case "btn_exchange":
                mBtnExchange = tf.gameObject;
                break;
            case "btn_send":
                mBtnSend = tf.gameObject;
                break;
        }
    }
    #endregion
}
