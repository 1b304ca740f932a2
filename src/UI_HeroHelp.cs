/*
 * Static help window that scales by 1.5 when GameConfig.IsUI720 is false and closes itself when
 * btn_close is clicked. Every other click does nothing.
 */
using UnityEngine;

/// <summary>
/// 女王帮助
/// </summary>
[UIWindow(UIResPath.UI_HeroHelp, GameEnum.Fish_3D)]
public class UI_HeroHelp : UILayer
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
