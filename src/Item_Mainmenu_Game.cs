/*
 * Entry for a small game in the lobby or the hero lobby, shown only while HallHandle lists at
 * least one server of its kind id. A click enters WZQ or BDHT; any other game only gets a "coming
 * soon" hint.
 */
using UnityEngine;

/// <summary>
/// 大厅和英雄大厅里的小游戏入口：有这类游戏的服务器时才显示
/// </summary>
public class Item_Mainmenu_Game : UIItem
{
    GameEnum mGame;
    int mKindID;
    VoidCall<bool> mEnterCall;

    public void InitData(UI_Mainmenu ui, GameEnum game, int kind_id)
    {
        mGame = game;
        mKindID = kind_id;
        CheckShow();
    }

    public void InitDataHero(UI_Herobattle ui, GameEnum game, int kind_id)
    {
        InitData(null, game, kind_id);
    }

    /// <summary>
    /// 进入游戏后回调 true（英雄大厅用它关掉自己）
    /// </summary>
    public void EnterMenuGame(VoidCall<bool> call)
    {
        mEnterCall = call;
    }

    public void CheckShow()
    {
        // Can be called again when the server list changes; the entry hides itself while the list
        // for its kind is empty.
        mObj.SetActive(HallHandle.GetServerList(mKindID, 0).Count > 0);
    }

    public override void OnButtonClick(GameObject obj)
    {
        if (obj != gameObject)
        {
            return;
        }
        if (mGame == GameEnum.WZQ)
        {
            GameManager.EnterWZQ();
            return;
        }
        if (mGame != GameEnum.BDHT)
        {
            Tools.MessageHint("敬请期待");
            return;
        }
        // Only the BDHT path reports back through the call set by EnterMenuGame, and only if one
        // was set; WZQ returns before reaching it.
        GameManager.EnterBDHT(false);
        if (mEnterCall != null)
        {
            mEnterCall(true);
        }
    }
}
