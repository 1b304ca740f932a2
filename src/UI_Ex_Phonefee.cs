/*
 * Shows the user's ticket balance and links to other screens. InitData fills the balance label and
 * must be called after entering, as every caller here does. The buttons either close this layer
 * and open the match screen or the exchange screen, or switch the main menu to its DaoJu mode.
 * OnNodeLoad only scales the layer by 1.5 when GameConfig.IsUI720 is false.
 */
using UnityEngine;

public class UI_Ex_Phonefee :UILayer
{
    public UILabel mLbTicket;

    public UI_Ex_Phonefee()
    {
    }

    public void InitData()
    {
        mLbTicket.text = UserManager.ToTicketStr(UserManager.UserTicket);
    }

    #region 重写

    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            transform.localScale = Vector3.one*1.5f;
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
            case "btn_go_hero":
                Close();
                UI.EnterUI<UI_TGmatch>(GameEnum.All).InitData();
                break;

            case "btn_go_fish":
            case "btn_go_lv":
                // An open main menu is reused: other layers are closed and it switches mode.
                // Otherwise all layers are closed and a new main menu is entered in DaoJu mode.
                UI_Mainmenu mainmenu = UI.GetUI<UI_Mainmenu>();
                if (mainmenu != null)
                {
                    UI.ExitOtherUI(mainmenu);
                    mainmenu.SetMode(UI_Mainmenu.Enum_Mode.DaoJu);
                }
                else
                {
                    UI.ExitAllUI();
                    UI.EnterUI<UI_Mainmenu>(GameEnum.All).InitData(UI_Mainmenu.Enum_Mode.DaoJu);
                }
                break;
            case "btn_go":
                Close();
                // Opens the exchange screen only when none is already open, so an existing one
                // keeps its rows.
                if (UI.GetUI<UI_Ex_Change>() == null)
                {
                    UI.EnterUI<UI_Ex_Change>(GameEnum.All).InitData();
                }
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
            case "lb_ticket":
                mLbTicket = tf.GetComponent<UILabel>();
                break;
        }
    }
    #endregion
}
