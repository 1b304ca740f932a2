/*
 *红包战规则
 **/
using UnityEngine;

#region  谱子
public partial class UI_Redbattle_rule : UILayer
{
}
#endregion
public partial class UI_Redbattle_rule : UILayer
{
    public override void OnNodeLoad()
    {
        // Enlarges the layer 1.5 times when the 720 layout is not in use.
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
        // The close button is the only control handled.
        switch (obj.name)
        {
            case "btn_close":
                this.Close();
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {

    }
}
