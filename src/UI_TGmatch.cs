/*
 * Hosts a four-tab promotion panel whose tabs 1 to 4 map to mItems[0] to mItems[3]; tabs 1, 3 and
 * 4 have bound item components filled from network replies. The first time one of those tabs is
 * shown (its mIsInit still false), SetMenu shows a loading indicator and sends the request that
 * tab needs. OnNetHandle, registered in OnNodeLoad for four reply types, hides the indicator and
 * hands each reply to the matching item. Share buttons call SDKMgr, and a QR code panel is bound
 * separately and starts hidden.
 */
using UnityEngine;
using System.Collections.Generic;

//推广赛主UI
public class UI_TGmatch : UILayer
{
    public Item_TGmatch_EerWeiMa item_erweima;
    public Item_TGmatch_TuiGuang item_tuiguang;
    public Item_TGmatch_FenXiang item_fenxiang;
    public Item_TGmatch_HongBao item_hongbao;

    /// <summary>
    /// Tab content roots, index i for tab i + 1; only item_1, item_3 and item_4 get a bound item
    /// component.
    /// </summary>
    public GameObject[] mItems = new GameObject[4];

    public GameObject[] mMenuSelect = new GameObject[4];

    public GameObject[] mMenuNormal = new GameObject[4];

    /// <summary>
    /// Gets one label for each lb_max_award node, in the order OnNodeAsset reports them.
    /// </summary>
    public List<UILabel> mMaxAwardList = new List<UILabel>();

    /// <summary>
    /// Prepares the QR code item, then opens on tab 1, which may send the first invite-info
    /// request.
    /// </summary>
    public void InitData()
    {
        item_erweima.InitData();
        SetMenu(1);
    }

    public void SetMenu(int index)
    {
        // For example, index 3 shows mItems[2] and mMenuSelect[2] and the normal objects of the
        // other three tabs. Tab 2 has no fetch below.
        for(int i = 0; i < mItems.Length; ++i)
        {
            mItems[i].SetActive(i + 1 == index);
            mMenuSelect[i].SetActive(i + 1 == index);
            mMenuNormal[i].SetActive(i + 1 != index);
        }
        switch(index)
        {
            // Tabs 1 and 3 both call TGMatchManager.SendInviteInfo while their item is not yet
            // initialised.
            case 1:     //红包
                if(!item_hongbao.mIsInit)
                {
                    Tools.ShowLoad("拉取中...", 5f);
                    TGMatchManager.SendInviteInfo();
                }
                break;
            case 3:     //分享
                if (!item_fenxiang.mIsInit)
                {
                    Tools.ShowLoad("拉取中...", 5f);
                    TGMatchManager.SendInviteInfo();
                }
                break;
            case 4:     //推广榜
                if(!item_tuiguang.mIsInit)
                {
                    Tools.ShowLoad("拉取中...", 5f);
                    // The invite rank is requested directly over HttpServer; its reply reaches
                    // item_tuiguang through OnNetHandle.
                    SingleTon<HttpServer>.Instance.Send<CMD_GP_QueryInviteRank>(NetCmdType.SUB_GP_QUERY_INVITE_RANK, new CMD_GP_QueryInviteRank
                    {
                        UserID = UserManager.UserID,
                        szMachineID = GameUtils.GetMachineID(),
                        LogonCode = UserManager.LogonCode
                    });
                }
                // Called on every visit to tab 4, whether or not data was fetched.
                item_tuiguang.RefershTime();
                break;
        }
    }

    void OnNetHandle(NetCmdType type, NetCmdPack pack)
    {
        // The loading indicator is hidden for each of the four registered replies, including the
        // award-claim reply.
        Tools.HideLoad();
        switch(type)
        {
            case NetCmdType.SUB_GP_QUERY_INVITE_RANK:
                item_tuiguang.InitData(pack.ToObj<CMD_GP_QueryInviteRankRet>());
                break;
            case NetCmdType.SUB_GP_QUERY_INVITE_RECORD:
                item_fenxiang.InitData(pack.ToObj<CMD_GP_QueryInviteRecordRet>());
                break;
            case NetCmdType.SUB_GP_QUERY_INVITE_AWARD_RECORD:
                item_hongbao.InitData(pack.ToObj<CMD_GP_QueryInviteAwardRecordRet>());
                break;
            case NetCmdType.SUB_GP_INVITE_AWARD_GET:
                // An award-claim reply updates state on the red-packet item instead of
                // re-initialising it.
                item_hongbao.RefershState(pack.ToObj<CMD_GP_InviteAwardGetRet>());
                break;
        }
    }

    public override void OnNodeLoad()
    {
        // Passes this layer to UI.ExitOtherUIByType for the UI_TGmatch type before any other
        // setup.
        UI.ExitOtherUIByType<UI_TGmatch>(this);
        if(!GameConfig.IsUI720)
        {
            transform.localScale = Vector3.one * 1.5f;
        }
        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_QUERY_INVITE_RANK, OnNetHandle);
        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_QUERY_INVITE_RECORD, OnNetHandle);
        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_QUERY_INVITE_AWARD_RECORD, OnNetHandle);
        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_INVITE_AWARD_GET, OnNetHandle);
        // item_tuiguang must already be bound by OnNodeAsset when this runs.
        item_tuiguang.RefershTargetDate();
    }

    public override void OnEnter()
    {

    }

    public override void OnExit()
    {
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_QUERY_INVITE_RANK, OnNetHandle);
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_QUERY_INVITE_RECORD, OnNetHandle);
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_QUERY_INVITE_AWARD_RECORD, OnNetHandle);
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_INVITE_AWARD_GET, OnNetHandle);
        MainEntrace.Instance.EnterNextTick();
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch(obj.name)
        {
            case "btn_close":
                Close();
                break;
            case "menu_1":
                SetMenu(1);
                break;
            case "menu_2":
                SetMenu(2);
                break;
            case "menu_3":
                SetMenu(3);
                break;
            case "menu_4":
                SetMenu(4);
                break;
            case "btn_share_wx":
                // The last argument differs between the two share buttons: btn_share_wx passes
                // false with ShareTitleFriend, btn_share_pyq passes true with ShareTitle.
                SingleTon<SDKMgr>.Instance.WXWebShare(false, UserManager.ShareURL, UserManager.ShareTitleFriend, UserManager.ShareInfo, false);
                break;
            case "btn_share_pyq":
                SingleTon<SDKMgr>.Instance.WXWebShare(false, UserManager.ShareURL, UserManager.ShareTitle, UserManager.ShareInfo, true);
                break;
            case "btn_share_url":
                SingleTon<SDKMgr>.Instance.copyTextToClipBoard(UserManager.ShareURL);
                MonoSingleTon<SystemMessageMgr>.Instance.ShowMessageBox("复制成功", 1f);
                break;
            case "btn_share_ewm":
                item_erweima.Show();
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch(name)
        {
            case "item_1":
                mItems[0] = tf.gameObject;
                item_hongbao = BindItem<Item_TGmatch_HongBao>(mItems[0]);
                break;
            case "item_2":
                mItems[1] = tf.gameObject;
                break;
            case "item_3":
                mItems[2] = tf.gameObject;
                item_fenxiang = BindItem<Item_TGmatch_FenXiang>(mItems[2]);
                break;
            case "item_4":
                mItems[3] = tf.gameObject;
                item_tuiguang = BindItem<Item_TGmatch_TuiGuang>(mItems[3]);
                break;
            case "menu_1_select":
                mMenuSelect[0] = tf.gameObject;
                break;
            case "menu_2_select":
                mMenuSelect[1] = tf.gameObject;
                break;
            case "menu_3_select":
                mMenuSelect[2] = tf.gameObject;
                break;
            case "menu_4_select":
                mMenuSelect[3] = tf.gameObject;
                break;
            case "menu_1":
                mMenuNormal[0] = tf.gameObject;
                break;
            case "menu_2":
                mMenuNormal[1] = tf.gameObject;
                break;
            case "menu_3":
                mMenuNormal[2] = tf.gameObject;
                break;
            case "menu_4":
                mMenuNormal[3] = tf.gameObject;
                break;
            case "panel_erweima":
                // The QR panel is bound and then hidden; the btn_share_ewm button calls its Show.
                item_erweima = BindItem<Item_TGmatch_EerWeiMa>(tf.gameObject);
                tf.gameObject.SetActive(false);
                break;
            case "lb_max_award":
                mMaxAwardList.Add(tf.GetComponent<UILabel>());
                break;
        }
    }
}
