/// <summary>
/// Static PK rule page: it only scales itself up outside the 720 layout and closes when its close
/// button is pressed.
/// </summary>
public class UI_3D_MatchRulePK : UILayer
{
    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            mTf.localScale = UnityEngine.Vector3.one * 1.5f;
        }
    }

    public override void OnEnter()
    {

    }

    public override void OnExit()
    {

    }

    public override void OnButtonClick(UnityEngine.GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_close":
                Close();
                break;
        }
    }

    public override void OnNodeAsset(string name, UnityEngine.Transform tf)
    {

    }
}
