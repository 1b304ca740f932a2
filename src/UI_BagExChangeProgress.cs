/*
 * Shows the shipping details of one goods order. InitData writes the icon sprite, item name,
 * courier and tracking number into widgets that OnNodeAsset found by node name during BindNode, so
 * it must be called after EnterUI returns. Off the 720 layout, the window is scaled 1.5 times, and
 * btn_close closes it.
 */
using UnityEngine;

/// <summary>
/// 实物兑换的发货进度：道具、快递公司和单号
/// </summary>
public class UI_BagExChangeProgress : UILayer
{
    public UISprite mSprIcon;
    public UILabel mLbName;
    public UILabel mLbCompany;
    public UILabel mLbOrder;

    public void InitData(string name, string company, string order, string icon)
    {
        mLbName.text = name;
        mLbCompany.text = company;
        mLbOrder.text = order;
        mSprIcon.spriteName = icon;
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
            case "btn_close":
                Close();
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "spr_icon":
                mSprIcon = tf.GetComponent<UISprite>();
                break;
            case "lb_name":
                mLbName = tf.GetComponent<UILabel>();
                break;
            case "lb_company":
                mLbCompany = tf.GetComponent<UILabel>();
                break;
            case "lb_order":
                mLbOrder = tf.GetComponent<UILabel>();
                break;
        }
    }
}
