/*
 * One lobby entry for a fish room, built from a game server (null when none is open) and the
 * room's TimeRoomVo. InitData shows the entry gold and multiple range and greys the icon when
 * there is no server. A click on the entry itself checks the server and then the player's gold
 * before calling GameManager.EnterFish3D.
 */
using UnityEngine;

/// <summary>
/// 大厅里的一个捕鱼房间入口；没有服务器时置灰
/// </summary>
public class Item_Mainmenu_Fish3D : UIItem
{
    public UISprite mSprIcon;
    public UILabel mLbGold;
    public UILabel mLbMul;

    tagGameServer server;
    TimeRoomVo vo_room;

    public void InitData(tagGameServer server, TimeRoomVo vo)
    {
        this.server = server;
        vo_room = vo;
        mLbGold.text = string.Format("{0}金币入场", Tools.ToStr(vo_room.MinGold));
        mLbMul.text = string.Format("{0}-{1}倍", vo_room.MinMultiple, vo_room.MaxMultiple);
        // Only the icon greys; the entry still takes clicks and explains why it can't be entered.
        mSprIcon.IsGray = server == null;
    }

    public override void OnButtonClick(GameObject obj)
    {
        // Clicks on any other object are ignored; only the entry's own GameObject enters.
        if (obj != gameObject)
        {
            return;
        }
        if (server == null)
        {
            Tools.MessageHint("房间暂未开放");
        }
        else if (UserManager.UserGold < vo_room.MinGold)
        {
            // Reached when gold is below MinGold; exactly MinGold is enough to enter.
            Tools.MessageHint(string.Format("需要{0}金币才能进入", Tools.ToStr(vo_room.MinGold)));
        }
        else
        {
            GameManager.EnterFish3D(server);
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "item_spr_icon":
                mSprIcon = tf.GetComponent<UISprite>();
                break;
            case "item_lb_gold":
                mLbGold = tf.GetComponent<UILabel>();
                break;
            case "item_lb_mul":
                mLbMul = tf.GetComponent<UILabel>();
                break;
        }
    }
}
