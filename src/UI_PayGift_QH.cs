/*
 * Gift purchase popup: InitData stores a PayItem, and buying opens UI_SelectPayType with that item
 * and this layer.
 */
using UnityEngine;

public class UI_PayGift_QH : UILayer
{
    public void InitData(PayItem item)
    {
        msg_pay = item;
    }
    private PayItem msg_pay;
    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            transform.localScale = Vector3.one * 1.5f;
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
        switch (obj.name)
        {
            case "btn_close":
                Close();
                break;
            case "btn_buy":
                // msg_pay is null unless InitData ran first.
                UI.EnterUI<UI_SelectPayType>(GameEnum.All).InitData(msg_pay, this);
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {

    }
}
