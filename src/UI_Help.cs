/*
 * Help window with no dynamic content. It scales by 1.5 when GameConfig.IsUI720 is false and
 * closes on btn_close.
 */
using UnityEngine;

[UIWindow(UIResPath.UI_Help, GameEnum.Fish_3D)]
public class UI_Help : UILayer
{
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
        // Clicks on any other object name are ignored.
        switch (obj.name)
        {
            case "btn_close":
                Close();
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {

    }
}
