//兑换记录界面
using UnityEngine;

/// <summary>
/// Shows one exchange record with its item, count, time, account and state, then saves a screenshot
/// of itself. OnEnter starts a 1-second window and schedules SaveImg after 0.5 seconds; ShareImg
/// reuses the saved path once it exists, or captures a new image itself if the window has passed.
/// </summary>
public class UI_Ex_History_27 : UILayer
{




    public UILabel mLbTip;
    public UISprite mSprIcon;
    public UILabel mLbItemName;
    public UILabel mLbExTime;
    public UILabel mLbAccount;
    public UILabel mLbExTip;
    public UILabel mLbState;

    /// <summary>
    /// realtimeSinceStartup value after which ShareImg may take its own capture if no saved image
    /// exists yet.
    /// </summary>
    private float mTime;
    /// <summary>
    /// File path of the saved JPG, or null until a capture's callback has stored one.
    /// </summary>
    public string mImgPath;

    public UI_Ex_History_27()
    {
    }

    /// <summary>
    /// The state byte decides the status text: 0 shows pending, 1 shows success, and any other
    /// value shows failure.
    /// </summary>
    public void InitData(ItemsVo vo,uint count, uint time, byte state)
    {
        mLbTip.text = string.Format("您已成功兑换[ffea00]{0}x{1}[-],请将本记录截图保存后私聊发给客服微信：[ff0000]service_wx01[-] ，领取现金红包！",StringTable.GetString( vo.ItemName),count);
        mSprIcon.spriteName = vo.ItemIcon;
        mLbItemName.text = StringTable.GetString(vo.ItemName);
        mLbExTime.text = TimeManager.ToDateStr(time, "yyyy/MM/dd HH:mm:ss");
        mLbExTip.text = StringTable.GetString("Tip_70");
        mLbAccount.text = UserManager.GameID.ToString();
        //0: 待处理 1：成功 2：失败
        if (state == 0)
        {
            mLbState.text = "兑换中";
        }
        else if (state == 1)
        {
            mLbState.text = "兑换成功";
        }
        else
        {
            mLbState.text = "兑换失败，请联系客服";
        }
    }

    #region 重写

    public override void OnNodeLoad()
    {
        GameConfig.UpdateScale(mTf);
    }

    public override void OnEnter()
    {
        mTime = Time.realtimeSinceStartup + 1f;

        // Runs the capture half a second after entering, presumably so the filled labels appear in
        // the image.
        TimeManager.DelayExec(this, 0.5f, SaveImg);
    }

    public override void OnExit()
    {
        
    }

    void SaveImg()
    {
        SDKMgr.CreateImg((Texture2D img) =>
        {
            byte[] bytes = img.EncodeToJPG();
            // The file name carries a local timestamp down to the second, so captures made in
            // different seconds get separate files.
            mImgPath = SDKMgr.SaveImg(string.Format("ex_{0}.jpg", System.DateTime.Now.ToString("yyyyMMddHHmmss")), bytes);
        });
    }

    /// <summary>
    /// Shares the saved image when a path exists. If none exists yet and more than a second has
    /// passed since entering, it captures, saves, then shares. Inside the first second, the click
    /// does nothing.
    /// </summary>
    void ShareImg()
    {
        if (mImgPath == null)
        {
            if (Time.realtimeSinceStartup > mTime)
            {
                SDKMgr.CreateImg((Texture2D img) =>
                {
                    byte[] bytes = img.EncodeToJPG();
                    mImgPath = SDKMgr.SaveImg(string.Format("ex_{0}.jpg", System.DateTime.Now.ToString("yyyyMMddHHmmss")), bytes);

                    SingleTon<SDKMgr>.Instance.WXWebShare(false, mImgPath, false);
                });
            }
        }
        else
        {
            SingleTon<SDKMgr>.Instance.WXWebShare(false, mImgPath, false);
        }
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_close":
                Close();
                break;
            case "btn_copy":
                // Copies the same fixed contact string that the tip text shows, then flashes a
                // confirmation for one second.
                SingleTon<SDKMgr>.Instance.copyTextToClipBoard("service_wx01");
                MonoSingleTon<SystemMessageMgr>.Instance.ShowMessageBox("复制成功", 1f);
                break;
            case "btn_wxfx":
                ShareImg();
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "lb_tip":
                mLbTip = tf.GetComponent<UILabel>();
                break;
            case "item_spr_icon":
                mSprIcon = tf.GetComponent<UISprite>();
                break;
            case "item_lb_name":
                mLbItemName = tf.GetComponent<UILabel>();
                break;
            case "item_lb_time":
                mLbExTime = tf.GetComponent<UILabel>();
                break;
            case "item_lb_tbname ":
                mLbAccount = tf.GetComponent<UILabel>();
                break;
            case "item_lb_tip":
                mLbExTip = tf.GetComponent<UILabel>();
                break;
            case "item_lb_state":
                mLbState = tf.GetComponent<UILabel>();
                break;
        }
    }
    #endregion
}
