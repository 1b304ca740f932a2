/*
 * Shows a VIP player's entrance banner with icon, frame, VIP level and name, then closes itself.
 * InitData sets the display time to the length of the current state on layer 0 of the Animator
 * when one exists, else to 3 seconds. Update counts that time down by frame time and calls Close
 * once it reaches zero.
 */
using UnityEngine;

//VIP进场
public class UI_VIPEnter : UILayer
{
    public UILabel mLbVIP;
    public UITexture mTexturePlayer;
    public UISprite mSprFrame;
    public UILabel mLbName;

    /// <summary>
    /// Seconds left before the banner closes; the 3-second default also applies if InitData never
    /// runs.
    /// </summary>
    public float mTime = 3f;

    public void InitData(PlayerInfo pInfo)
    {
        UserManager.SetPlayerIcon(mTexturePlayer, (ushort)pInfo.FaceID);
        UserManager.SetIconFrame(mSprFrame, (int)pInfo.Vip);
        mLbVIP.text = pInfo.Vip.ToString();
        mLbName.text = pInfo.NickName;
        Animator ani = GetComponent<Animator>();
        if(ani != null)
        {
            // The current state's length in seconds is used, so the banner stays open for one play
            // of that animation.
            mTime = ani.GetCurrentAnimatorStateInfo(0).length;
        }
        else
        {
            mTime = 3f;
        }
    }

    void Update()
    {
        if(mTime > 0)
        {
            mTime -= Time.deltaTime;
        }
        else
        {
            Close();
        }
    }

    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            transform.localScale = Vector3.one * 1.5f;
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
        
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch(name)
        {
            case "lb_vip":
                mLbVIP = tf.GetComponent<UILabel>();
                break;
            case "spr_frame":
                mSprFrame = tf.GetComponent<UISprite>();
                break;
            case "texture_player":
                mTexturePlayer = tf.GetComponent<UITexture>();
                break;
            case "lb_name":
                mLbName = tf.GetComponent<UILabel>();
                break;
        }
    }
}
