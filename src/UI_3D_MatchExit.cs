/*
 * Confirms leaving a match that is still in progress. InitData picks the warning: in single mode
 * it says leaving will settle the match, and otherwise that leaving counts as conceding.
 * Confirming sets FishGameManager.mIsChangeTable, asks to leave the table and closes the dialog.
 * The close and no buttons only close it.
 */
using UnityEngine;

public class UI_3D_MatchExit : UILayer
{
    public UILabel mLbInfo;

    public void InitData()
    {
        if (RoleInfoModel.GameMode == EnumGameMode.Mode_PK_Single)
        {
            mLbInfo.text = "比赛尚未结束，强行退出将进行比赛结算，\n是否继续？";
        }
        else
        {
            mLbInfo.text = "比赛尚未结束，强行退出将视为比赛认输，\n是否继续？";
        }
    }

    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            // Outside the 720 layout, the dialog is drawn 1.5 times larger.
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
        switch (obj.name)
        {
            case "btn_close":
                Close();
                break;
            case "btn_no":
                Close();
                break;
            case "btn_yes":
                FishGameManager.mIsChangeTable = true;
                SingleTon<FishNetAPI>.Instance.LeaveTable(true);
                Close();
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "lb_info":
                mLbInfo = tf.GetComponent<UILabel>();
                break;
        }
    }
}
