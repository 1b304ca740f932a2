/*
 *勇士赛
 */
using UnityEngine;

#region  谱子
public partial class UI_herobattle_exit : UILayer
{
}
#endregion
public partial class UI_herobattle_exit : UILayer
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

    /// <summary>
    /// Change desk closes the layer, then asks for a table seat change and then the game options.
    /// Quit closes and calls SceneLogic.LevelTable, and go only closes the layer.
    /// </summary>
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
                SingleTon<SceneLogic>.Instance.LevelTable();
                break;
            case "btn_go":
                Close();
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {

    }
}
