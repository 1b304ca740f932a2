/*
 * Agreement text panel whose only action is to hide itself when its close button is clicked.
 */
using UnityEngine;

/// <summary>
/// 游戏使用许可及服务协议
/// </summary>
public class Item_Login_XieYi : UIItem
{
    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "item_btn_close":
                Hide();
                break;
        }
    }
}
