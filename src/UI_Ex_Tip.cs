//兑券红包券引导界面
using UnityEngine;

/// <summary>
/// A guide layer with two buttons. btn_close only closes it, while btn_get closes it and opens
/// UI_Ex_Phonefee with its balance filled in.
/// </summary>
public class UI_Ex_Tip : UILayer
{
    #region 重写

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
        switch (obj.name)
        {
            case "btn_close":
                Close();
                break;
            case "btn_get":
                Close();
                UI.EnterUI<UI_Ex_Phonefee>(GameEnum.All).InitData(); //话费卡
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
    }
    #endregion
}
