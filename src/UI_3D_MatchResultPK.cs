/// <summary>
/// Shows the PK match result for two players. OnNodeAsset binds and hides the two result rows, and
/// InitData fills them, in order, from the first two entries that have a positive user ID. The back
/// button returns to the hall.
/// </summary>
public class UI_3D_MatchResultPK : UILayer
{
    public Item_3D_MatchResultPK item_result_1;
    public Item_3D_MatchResultPK item_result_2;

    public void InitData(SC_GR_MulMatchResult cmd)
    {
        int index = 0;
        // Null entries and user IDs of 0 or below are skipped. The loop stops once the second row
        // is filled. With fewer than two valid entries, the unfilled row is not touched here and
        // stays as it was bound.
        foreach (var item in cmd.MatchResult)
        {
            if (item != null && item.UserID > 0)
            {
                if (index == 0)
                {
                    item_result_1.InitData(item);
                    index = 1;
                }
                else
                {
                    item_result_2.InitData(item);
                    break;
                }
            }
        }
    }

    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            // Outside the 720 layout, the panel is drawn 1.5 times larger.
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
            case "btn_back":
                SceneLogic.Instance.BackToHall();
                break;
        }
    }

    public override void OnNodeAsset(string name, UnityEngine.Transform tf)
    {
        switch (name)
        {
            case "item_user_1":
                item_result_1 = BindItem<Item_3D_MatchResultPK>(tf.gameObject);
                item_result_1.Hide();
                break;
            case "item_user_2":
                item_result_2 = BindItem<Item_3D_MatchResultPK>(tf.gameObject);
                item_result_2.Hide();
                break;
        }
    }
}
