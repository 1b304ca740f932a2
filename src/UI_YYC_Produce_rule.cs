/// <summary>
/// 鱼苗培育规则
/// </summary>
public class UI_YYC_Produce_rule : UILayer
{

    /// <summary>
    /// Scales the window up by 1.5 when the 720 UI layout is not in use, as the other YYC windows
    /// here do.
    /// </summary>
    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            this.mTf.localScale = UnityEngine.Vector3.one * 1.5f;
        }
    }

    public override void OnEnter() { }

    public override void OnExit() { }

    public override void OnButtonClick(UnityEngine.GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_close":
                this.Close();
                break;
        }
    }

    /// <summary>
    /// Binds no nodes; this window only reacts to its close button.
    /// </summary>
    public override void OnNodeAsset(string name, UnityEngine.Transform tf)
    {
        
    }
}
