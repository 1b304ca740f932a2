using UnityEngine;

/// <summary>
/// The puffer game's room list, opened when the room logon ends: one entry a room the server
/// sent (Item_BRIBEVIK_BdhtRoom sits down when clicked; the scene reply opens UI_BdhtBattle).
/// Closing it leaves the game.
/// </summary>
public class UI_BdhtRoom : UILayer
{
    UIGrid mGrid;
    Item_BRIBEVIK_BdhtRoom mItem;

    public void InitData()
    {
        foreach (BDHTManager.RoomInfo room in BDHTManager.mRoomList)
        {
            AddItem(mItem, mGrid.transform).InitData(room.Type, room.BasePrice, room.MaxPrice, room.ItemMulti);
        }
        mGrid.Reposition();
    }

    public override void OnButtonClick(GameObject obj)
    {
        if (obj.name == "btn_close")
        {
            NetClient.CloseConnect();
            GameSceneManager.BackToHall(GameEnum.BDHT, null);
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "grid_room":
                mGrid = tf.GetComponent<UIGrid>();
                break;
            case "item_room":
                mItem = BindItem<Item_BRIBEVIK_BdhtRoom>(tf);
                mItem.gameObject.SetActive(false);
                break;
        }
    }
}
