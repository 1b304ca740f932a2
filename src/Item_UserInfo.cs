/*
 * Shows the current player's profile from UserManager's static fields and keeps it current through
 * EventManager. Awake registers for the user-info and level events, and OnDestroy removes the same
 * handlers. The copy button copies the game ID, and the other buttons open the shop or the
 * phone-fee screen.
 */
using UnityEngine;

public class Item_UserInfo : UIItem
{
    public UITexture mTexturePlayer;
    public UISprite mSprFrame;
    public UILabel mLbVip;

    public UISprite mSprMember;

    public UILabel mLbLv;
    public UISprite mSprExp;

    public UILabel mLbNickName;
    public UILabel mLbGameID;
    public UILabel mLbGold;
    public UILabel mLbTicket;

    public void UpdateUserInfo()
    {
        mLbNickName.text = UserManager.NickName;
        mLbGameID.text = string.Format("ID:{0}", UserManager.GameID);
        mLbGold.text = UserManager.UserGold.ToString();
        mLbTicket.text = UserManager.ToTicketStr(UserManager.UserTicket);
        UserManager.SetPlayerIcon(mTexturePlayer, UserManager.FaceID);
        UserManager.SetIconFrame(mSprFrame, UserManager.VIP);
        // The level and experience part is split out so the level-change event can redraw only
        // that part.
        UpdateUserLvInfo();
        UserManager.SetVIP(mLbVip, UserManager.VIP);
        UserManager.SetMember(mSprMember, mLbNickName, UserManager.MemberOrder);
    }

    public void UpdateUserLvInfo()
    {
        mLbLv.text = string.Format("{0}级", UserManager.UserLv);
        // With no level config, the experience bar is shown full and no division is made.
        if (UserManager.PlayerVo == null)
        {
            mSprExp.fillAmount = 1;
        }
        else
        {
            // Fill is experience over the level's required experience. For example, 300 / 1200
            // gives 0.25.
            mSprExp.fillAmount = (float)UserManager.UserExp * 1f/ (float)UserManager.PlayerVo.ExpLevel;
        }
    }


    /// <summary>
    /// The same handler serves both events and picks the redraw by event type. Other event types do
    /// nothing.
    /// </summary>
    void OnEventHandle(GameEvent type, object obj)
    {
        switch (type)
        {
            case GameEvent.Hall_UserInfoChange:
                UpdateUserInfo();
                break;
            case GameEvent.UserLvInfoChange:
                UpdateUserLvInfo();
                break;
        }
    }
    /// <summary>
    /// Registration in Awake is paired with removal in OnDestroy. Without the removal, the handlers
    /// would stay registered after this object is destroyed.
    /// </summary>
    protected void Awake()
    {
        EventManager.RegisterEvent(GameEvent.Hall_UserInfoChange, OnEventHandle);
        EventManager.RegisterEvent(GameEvent.UserLvInfoChange, OnEventHandle);
    }
    protected void OnDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.Hall_UserInfoChange, OnEventHandle);
        EventManager.UnRegisterEvent(GameEvent.UserLvInfoChange, OnEventHandle);
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_copy":
                // Copies the bare numeric ID, without the "ID:" prefix shown on the label.
                SingleTon<SDKMgr>.Instance.copyTextToClipBoard(UserManager.GameID.ToString());
                MonoSingleTon<SystemMessageMgr>.Instance.ShowMessageBox("复制成功", 1f);
                break;
            case "btn_plus":
                UI.EnterUI<UI_shop_new>(GameEnum.All).InitData(true);
                break;
            case "btn_ticket_info":
                UI.EnterUI<UI_Ex_Phonefee>(GameEnum.All).InitData();
                break;
        }
    }
    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "texture_player":
                mTexturePlayer = tf.GetComponent<UITexture>();
                break;
            case "spr_frame":
                mSprFrame = tf.GetComponent<UISprite>();
                break;
            case "lb_vip":
                mLbVip = tf.GetComponent<UILabel>();
                break;
            case "spr_member":
                mSprMember = tf.GetComponent<UISprite>();
                break;
            case "lb_lv":
                mLbLv = tf.GetComponent<UILabel>();
                break;
            case "spr_exp":
                mSprExp = tf.GetComponent<UISprite>();
                break;
            case "lb_name":
                mLbNickName = tf.GetComponent<UILabel>();
                break;
            case "lb_game_id":
                mLbGameID = tf.GetComponent<UILabel>();
                break;
            case "lb_gold":
                mLbGold = tf.GetComponent<UILabel>();
                break;
            case "lb_ticket":
                mLbTicket = tf.GetComponent<UILabel>();
                break;
        }
    }
    
}
