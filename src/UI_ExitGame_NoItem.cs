/*
 * Exit prompt that shows RoleInfoModel.Lotterty and offers four choices by button name: change
 * seat, quit to the hall, stay, or open UI_Redbattle. Each choice closes this window before it
 * acts. On load the window scales by 1.5 when IsUI720 is false and calls UI.ExitOtherUIByType for
 * its own type, passing itself.
 */
using UnityEngine;

[UIWindow(UIResPath.UI_ExitGame_NoItem, GameEnum.Fish_3D)]
public class UI_ExitGame_NoItem : UILayer
{
    public UILabel mLbCaiJin;

    /// <summary>
    /// OnNodeAsset must already have bound lb_number, otherwise mLbCaiJin is null here.
    /// </summary>
    public void InitData()
    {
        mLbCaiJin.text = RoleInfoModel.Lotterty.ToString();
    }

    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            mTf.localScale = Vector3.one * 1.5f;
        }
        UI.ExitOtherUIByType<UI_ExitGame_NoItem>(this);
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
            case "btn_change_desk":
                Close();
                SingleTon<FishNetAPI>.Instance.ChangeTableSeat();
                SingleTon<FishNetAPI>.Instance.GetGameOption();
                break;
            case "btn_quit_game":
                Close();
                SingleTon<SceneLogic>.Instance.BackToHall();
                break;
            case "btn_go":
                Close();
                break;
            case "btn_redbattle":
                Close();
                UI.EnterUI<UI_Redbattle>(GameEnum.Fish_3D);
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "lb_number":
                mLbCaiJin = tf.GetComponent<UILabel>();
                break;
        }
    }
}
