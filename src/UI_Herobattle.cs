/*
 * Lobby window with three room entries and two game shortcut buttons. InitData refreshes the user
 * info row and has each Item_Herobattle look up its server. Unless IsIgnoreEnter is set, it also
 * re-enters GameManager.PreServer when that server's KindID is 5003. EnterRoom logs in through
 * HeroBossManager; its callback either enters directly or opens UI_Herobattle_ch. Leaving through
 * btn_back or OnClose clears PreServer.
 */
using UnityEngine;

/// <summary>
/// 女王大厅
/// </summary>
[UIWindow(UIResPath.UI_Herobattle, GameEnum.Fish_3D)]
public class UI_Herobattle : UILayer
{
    /// <summary>
    /// When true, InitData skips the automatic re-entry into GameManager.PreServer.
    /// </summary>
    public static bool IsIgnoreEnter;

    #region 内部类
    public class Item_Herobattle : UIItem
    {
        public UISprite mSprIcon;
        public UILabel mLbName;
        public UILabel mLbTime;
        public BoxCollider mBoxIcon;

        private int mIndex;

        private UI_Herobattle ui;
        private tagGameServer server;

        public Item_Herobattle()
        {

        }

        public void InitData(UI_Herobattle ui,int index)
        {
            this.ui = ui;
            mIndex = index;

            // The sort ID is 101 plus the index, so items 0, 1 and 2 ask for 101, 102 and 103, all
            // under the same 5003 value that InitData compares with KindID.
            server = HallHandle.GetServerBySortID(5003, 101 + mIndex);

            // A missing server greys out the icon and the name and disables the icon's
            // BoxCollider, so the item cannot be clicked.
            if (server != null)
            {
                mSprIcon.IsGray = false;
                mLbName.IsGray = false;
                mBoxIcon.enabled = true;
            }
            else
            {
                mSprIcon.IsGray = true;
                mLbName.IsGray = true;
                mBoxIcon.enabled = false;
            }

            mLbTime.alpha = 0;
        }

        public override void OnButtonClick(GameObject obj)
        {
            if (server != null)
            {
                ui.EnterRoom(server);
            }
        }

        public override void OnNodeAsset(string name, Transform tf)
        {
            switch (name)
            {
                case "item_spr_icon":
                    mSprIcon = tf.GetComponent<UISprite>();
                    mBoxIcon = tf.GetComponent<BoxCollider>();
                    break;
                case "item_lb_name":
                    mLbName = tf.GetComponent<UILabel>();
                    break;
                case "item_lb_time":
                    mLbTime = tf.GetComponent<UILabel>();
                    break;
            }
        }
    }
    #endregion

    #region 数据
    public Item_UserInfo item_userinfo;
    public Item_Herobattle[] mItems = new Item_Herobattle[4];
    #endregion

    public UI_Herobattle()
    {

    }

    public void InitData()
    {
        item_userinfo.UpdateUserInfo();
        // Only the first three slots are initialised, matching the three items bound in
        // OnNodeAsset.
        for (int i = 0; i < 3; i++)
        {
            mItems[i].InitData(this, i);
        }

        // Example: a PreServer with KindID 5003 and IsIgnoreEnter false calls EnterRoom at once.
        // Any other KindID, or a null PreServer, leaves the window open.
        if(!IsIgnoreEnter && GameManager.PreServer != null && GameManager.PreServer.KindID == 5003)
        {
            EnterRoom(GameManager.PreServer);
        }
    }

    public void EnterRoom(tagGameServer server)
    {
        HeroBossManager.LoginHeroBoss(server, () =>
        {
            // If the player is already at a table after login, the window enters directly.
            // Otherwise it hides the loading indicator and shows the room-choice window.
            if (RoleInfoModel.Self.IsTable)
            {
                HeroBossManager.EnterHeroBoss();
            }
            else
            {
                Tools.HideLoad();
                UI.EnterUI<UI_Herobattle_ch>(GameEnum.Fish_3D).InitData();
            }
        });
    }

    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            mTf.localScale = Vector3.one * 1.5f;
        }
    }

    public override void OnEnter()
    {

    }

    public override void OnExit()
    {

    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            // 返回
            case "btn_back":
                Close();
                GameManager.PreServer = null;
                // The main menu is opened in Main mode only when none is present, so an existing
                // one is not opened twice.
                if (UI.GetUI<UI_Mainmenu>() == null)
                {
                    UI.EnterUI<UI_Mainmenu>(GameEnum.All).InitData(UI_Mainmenu.Enum_Mode.Main);
                }
                break;
        }
    }

    /// <summary>
    /// Callback handed to the shortcut buttons' EnterMenuGame. It closes this window and clears
    /// PreServer like btn_back, but does not reopen the main menu.
    /// </summary>
    void OnClose(bool isShow)
    {
        Close();
        GameManager.PreServer = null;
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "item_userinfo":
                item_userinfo = this.BindItem<Item_UserInfo>(tf);
                break;
            case "item_01":
                mItems[0] = this.BindItem<Item_Herobattle>(tf);
                break;
            case "item_02":
                mItems[1] = this.BindItem<Item_Herobattle>(tf);
                break;
            case "item_03":
                mItems[2] = this.BindItem<Item_Herobattle>(tf);
                break;
            case "btn_sh":
                {
                    // Each shortcut button is bound from its GameObject and given this window, a
                    // GameEnum and a numeric value before EnterMenuGame receives OnClose.
                    var item = this.BindItem<Item_Mainmenu_Game>(tf.gameObject);
                    item.InitDataHero(this, GameEnum.SH, 124);
                    item.EnterMenuGame(OnClose);
                    break;
                }
            case "btn_jsys":
                {
                    var item = this.BindItem<Item_Mainmenu_Game>(tf.gameObject);
                    item.InitDataHero(this, GameEnum.FQZS, 601);
                    item.EnterMenuGame(OnClose);
                    break;
                }
        }
    }
}
