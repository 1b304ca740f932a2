/*
 * Room entry in the room list. InitData fills the price label and picks the puffer and room-name
 * sprites for the room type. A click sends a sit-down request and stores the room's prices and
 * item multiplier in BDHTManager for the screens that follow.
 */
using UnityEngine;

public class Item_BRIBEVIK_BdhtRoom : UIItem
{
    public UISprite mSprHt;
    public UISprite mSprRoomName;
    public UILabel mLbPrice;
     
    BDHTManager.RoomType mRoomType;
    long mCurBasePrice=0;
    long mCurMaxPrice = 0;
    ushort mItemMulti = 0;
    public void InitData(BDHTManager.RoomType roomtype,long price,long maxPrice,ushort ItemMulti)
    {
        mLbPrice.text = price.ToString();
        mRoomType = roomtype;
        mCurBasePrice = price;
        mCurMaxPrice =maxPrice;
        mItemMulti = ItemMulti;
        // Middle and High use the same sprites; any other type leaves the sprites unchanged.
        if (roomtype == BDHTManager.RoomType.Entry)
        {
            mSprHt.spriteName = "hetun_01";
            mSprRoomName.spriteName = "text_cjf";
        }
        else if (roomtype == BDHTManager.RoomType.Junior)
        {
            mSprHt.spriteName = "hetun_02";
            mSprRoomName.spriteName = "text_zjf";
        }
        else if (roomtype == BDHTManager.RoomType.Middle)
        {
            mSprHt.spriteName = "hetun_03";
            mSprRoomName.spriteName = "text_gjf";
        }
        else if (roomtype == BDHTManager.RoomType.High)
        {
            mSprHt.spriteName = "hetun_03";
            mSprRoomName.spriteName = "text_gjf";
        }
    }

    public override void OnButtonClick(GameObject obj)
    {
        if (obj == gameObject)
        {
           // The room type's numeric value is used as the table id, with ChairID 0xffff and an
           // empty password passed as fixed values.
           NetClient.Send(NetCmdType.SUB_GR_USER_SITDOWN, new CS_UserSitDown {
              TableID=(ushort)mRoomType,
              ChairID=0xffff,
              Password=string.Empty
            });
            // Item_Bdht_Item.InitData reads CurItemMulti from here when it prices items.
            BDHTManager.EnterRoomType = mRoomType;
            BDHTManager.CurBasePrice = mCurBasePrice;
            BDHTManager.CurMaxPrice = mCurMaxPrice;
            BDHTManager.CurItemMulti = mItemMulti;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        // Binds child nodes by name; unknown names are ignored.
        switch (name)
        {
            case "spr_ht":
                mSprHt = tf.GetComponent<UISprite>();
                break;
            case "spr_room_name":
                mSprRoomName = tf.GetComponent<UISprite>();
                break;
            case "lb_price":
                mLbPrice = tf.GetComponent<UILabel>();
                break;
        }
    }
}
