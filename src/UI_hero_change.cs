/*
 *勇士赛切换机器
 **/
using UnityEngine;

#region  谱子
public partial class UI_hero_change : UILayer
{
}
#endregion
public partial class UI_hero_change : UILayer
{
    /// <summary>
    /// Callback supplied through InitData and run when the player confirms.
    /// </summary>
    public VoidCall mCall;
    public void InitData(VoidCall call)
    {
        mCall = call;
    }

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

    /// <summary>
    /// OK closes the layer and then invokes mCall, so InitData must have been called first; Cancel
    /// only closes.
    /// </summary>
    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_ok":
                Close();
                mCall.Invoke();
                break;
            case "btn_cancel":
                Close();
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {

    }
}
