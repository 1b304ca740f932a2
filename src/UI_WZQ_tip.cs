/// <summary>
/// Shows the current room's win/loss cap in gold, formatted by Tools.ToStr, once InitData is
/// called. The label comes from the item_lb_info node, and the item_btn_ok button closes the layer.
/// </summary>
public class UI_WZQ_tip : UILayer
{
    public UILabel mLbInfo;


    public void InitData(long gold)
    {
        this.mLbInfo.text = string.Format("当前房间输赢上限为[ffea00]{0}[-]金币", Tools.ToStr(gold));
    }

    public override void OnNodeLoad()
    {
    }

    public override void OnEnter()
    {
    }

    public override void OnExit()
    {
    }

    public override void OnButtonClick(UnityEngine.GameObject obj)
    {
        if (obj.name == "item_btn_ok")
        {
            this.Close();
        }
    }

    public override void OnNodeAsset(string name, UnityEngine.Transform tf)
    {
        if (name == "item_lb_info")
        {
            this.mLbInfo = tf.GetComponent<UILabel>();
        }
    }
}
