/*
 * Drives one player's info panel. It fills the nickname, title, avatar, VIP, member, level and
 * experience widgets from player data, and slides the panel between shown and hidden positions
 * with 0.5 s tweens. Init must run first: it records the user ID that later refresh calls check,
 * takes the panel's current local position as the shown spot, shows the panel and schedules an
 * auto-hide after 5 s, keyed by the panel's instance ID. MoveUserInfo hides the panel for a while
 * and brings it back afterwards only if it was showing.
 */
using System;
using UnityEngine;

[Serializable]
public class UsrinfoUIRef
{
    public GameObject panelObj;
    public UnityEngine.Vector3 mHidePos;
    private bool mInitIsShow;
    private bool mIsMove;
    public bool mIsShow = true;
    public UISprite mSprFrame;
    public UISprite mSprMember;
    public UISprite mSprExp;
    public UILabel mLbLv;
    public UILabel mLbNick;
    public UILabel mLbTitle;
    public UILabel mLbVIP;
    private UnityEngine.Vector3 mShowOffset = UnityEngine.Vector3.zero;
    public UnityEngine.Vector3 mShowPos;
    public UITexture mTexturePlayer;
    public uint mUserID;
    private byte mClientSeat;
    private LevelGiftVo db_player;
    /// <summary>
    /// Starts at uint.MaxValue so the first real level differs and the label gets written.
    /// </summary>
    private uint _pre_lv = uint.MaxValue;

    public void Init(byte clientSeat, TablePlayerInfo playerInfo)
    {
        mClientSeat = clientSeat;
        mUserID = playerInfo.UserID;
        RefershInfoChange(playerInfo.mPlayerInfo);
        RefershLvInfo(playerInfo.mPlayerInfo);
        mShowPos = panelObj.transform.localPosition;
        // Seats above 1 hide 250 units up and the others 250 down; for example, shown at (0,-300),
        // seat 2 hides at (0,-50).
        if (clientSeat > 1)
        {
            mHidePos = mShowPos + new UnityEngine.Vector3(0f, 250f);
        }
        else
        {
            mHidePos = mShowPos - new UnityEngine.Vector3(0f, 250f);
        }
        ShowInfo(true);
        // The null check covers a panel destroyed before the delay fires; ShowInfo(false) cancels
        // this event by the same ID.
        TimeManager.AddDelayEvent(panelObj.GetInstanceID(), 5f, delegate
        {
            if (panelObj != null)
            {
                ShowInfo(false);
            }
        });
    }

    public void SetShowOffset(int y)
    {
        // Mirrored like the hide direction: with y=20 the shown spot drops 20 for seats above 1
        // and rises 20 for the others.
        if (mClientSeat > 1)
        {
            mShowOffset = new UnityEngine.Vector3(0f, -y);
        }
        else
        {
            mShowOffset = new UnityEngine.Vector3(0f, y);
        }
        // A hidden panel picks up the new offset on its next ShowInfo(true).
        if (mIsShow)
        {
            ShowInfo(mIsShow);
        }
    }

    public void RefershInfoChange(PlayerInfo player)
    {
        // Data for any other user is ignored.
        if ((player != null) && (player.UserID == mUserID))
        {
            mLbTitle.text = FishConfig.GetTitle(SingleTon<SceneLogic>.Instance.FModel.GetPlayerGlobelBySSeat(player.ChairSeat));
            mLbNick.text = GameUtils.SubStringByWidth(mLbNick, player.NickName, 110);
            UserManager.SetPlayerIcon(mTexturePlayer, (ushort) player.FaceID);
            UserManager.SetIconFrame(mSprFrame, (int) player.Vip);
            UserManager.SetVIP(mLbVIP, (int) player.Vip);
            if (mLbNick.pivot == UIWidget.Pivot.Right)
            {
                UserManager.SetMember(mSprMember, null, player.MemberOrder);
            }
            else
            {
                UserManager.SetMember(mSprMember, mLbNick, player.MemberOrder);
            }
        }
    }

    public void RefershLvInfo(PlayerInfo player)
    {
        if (player.UserID == mUserID)
        {
            if (_pre_lv != player.UserLv)
            {
                _pre_lv = player.UserLv;
                mLbLv.text = string.Format("{0}级", player.UserLv);
            }
            if (mSprExp != null)
            {
                // The level row is cached and looked up again only when the level changes, or on
                // every call while no row is found.
                if ((db_player == null) || (db_player.ID != player.UserLv))
                {
                    db_player = StaticMn.TryGet<uint, LevelGiftVo>(SingleTon<FishConfig>.Instance.mPlayer, player.UserLv);
                }
                // With no row for the level, the bar shows full.
                if (db_player == null)
                {
                    mSprExp.fillAmount = 1f;
                }
                else
                {
                    // Fill is experience over the row's ExpLevel; for example, 150 of 600 gives
                    // 0.25.
                    mSprExp.fillAmount = ((float)player.UserExp) / ((float)db_player.ExpLevel);
                }
            }
        }
    }

    public void MoveUserInfo(bool is_move)
    {
        // Repeating the same flag does nothing, so mInitIsShow keeps the state from before the
        // move began.
        if (mIsMove != is_move)
        {
            mIsMove = is_move;
            if (mIsMove)
            {
                mInitIsShow = mIsShow;
                if (mIsShow)
                {
                    ShowInfo(false);
                }
            }
            else if (mInitIsShow)
            {
                ShowInfo(true);
            }
        }
    }

    public void ShowInfo(bool is_show)
    {
        mIsShow = is_show;
        if (mIsShow)
        {
            TweenPosition.Begin(panelObj, 0.5f, mShowPos + mShowOffset);
        }
        else
        {
            // Hiding cancels the pending auto-hide from Init so it cannot fire later.
            TimeManager.RemoveDelayEvent(panelObj.GetInstanceID());
            TweenPosition.Begin(panelObj, 0.5f, mHidePos);
        }
    }
}
