using UnityEngine;

/// <summary>
/// 捕鱼战斗界面上的血量提示
/// </summary>
public class UI_3D_Battle : UILayer
{
    public GameObject mObjHPTip;
    public UILabel mLbHPTip;

    /// <summary>
    /// tip 为 null 时保留原来的文字
    /// </summary>
    public void SetShowHPTip(bool is_show, string tip)
    {
        mObjHPTip.SetActive(is_show);
        if (tip != null)
        {
            mLbHPTip.text = tip;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "hp_tip":
                mObjHPTip = tf.gameObject;
                break;
            case "lb_hp_tip":
                mLbHPTip = tf.GetComponent<UILabel>();
                break;
        }
    }
}
