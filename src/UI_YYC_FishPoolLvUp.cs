/*
 * Shows a level-up notice with the new level and that level's fry capacity and fry level, closed
 * by its OK button.
 */
using UnityEngine;

/// <summary>
/// 鱼池升级：新等级和新等级的放养数量、鱼苗等级
/// </summary>
public class UI_YYC_FishPoolLvUp : UILayer
{
    public UILabel mLbLv;
    public UILabel mLbFryNum;
    public UILabel mLbFryLv;

    public void InitData(int level)
    {
        // Capacity and fry level come from the manager's current config, not from level, so they
        // match level only once the manager already holds it.
        FishPoolLvVo vo = YYCGameManager.FishPoolLvVo;
        mLbLv.text = string.Format("{0}级", level);
        // The capacity shows as a bare number, with no level suffix.
        mLbFryNum.text = vo.FryNum.ToString();
        mLbFryLv.text = string.Format("{0}级", vo.FryLevel);
    }

    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            mTf.localScale = Vector3.one * 1.5f;
        }
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_ok":
                Close();
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "lb_lv":
                mLbLv = tf.GetComponent<UILabel>();
                break;
            case "lb_fry_num":
                mLbFryNum = tf.GetComponent<UILabel>();
                break;
            case "lb_fry_lv":
                mLbFryLv = tf.GetComponent<UILabel>();
                break;
        }
    }
}
