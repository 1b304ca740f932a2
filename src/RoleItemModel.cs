using System.Collections.Generic;

/// <summary>
/// The local player's items in the fishing room, by config id, as the room sends them: the whole
/// list when the player enters (SC_GR_LoadItemList) and each change of a count
/// (SC_GR_ItemCountChange).
/// </summary>
public class RoleItemModel
{
    public Dictionary<uint, ItemCachInfo> ItemMap = new Dictionary<uint, ItemCachInfo>();

    /// <summary>
    /// Listens to the room's item packs; called once at start (GameModels.Init).
    /// </summary>
    public void Init()
    {
        NetEventManager.RegisterEvent(NetCmdType.SUB_S_LOADITEMLIST, OnNetHandle);
        NetEventManager.RegisterEvent(NetCmdType.SUB_S_ITEM_COUNT_CHANGE, OnNetHandle);
    }

    private void OnNetHandle(NetCmdType type, NetCmdPack pack)
    {
        switch (type)
        {
            case NetCmdType.SUB_S_LOADITEMLIST:
                {
                    SC_GR_LoadItemList cmd = pack.ToObj<SC_GR_LoadItemList>();
                    ItemMap.Clear();
                    if (cmd.ItemList != null)
                    {
                        foreach (tagItemData item in cmd.ItemList)
                        {
                            ItemMap[item.ItemCfgID] = new ItemCachInfo() { itemCfgID = item.ItemCfgID, Count = item.ItemCount };
                        }
                    }
                }
                break;
            case NetCmdType.SUB_S_ITEM_COUNT_CHANGE:
                {
                    SC_GR_ItemCountChange cmd = pack.ToObj<SC_GR_ItemCountChange>();
                    // Other players' item counts are not kept.
                    if (cmd.ChairID != RoleInfoModel.Self.ChairSeat)
                    {
                        break;
                    }
                    ItemCachInfo info;
                    if (!ItemMap.TryGetValue(cmd.ItemCfgID, out info))
                    {
                        info = new ItemCachInfo() { itemCfgID = cmd.ItemCfgID };
                        ItemMap.Add(cmd.ItemCfgID, info);
                    }
                    info.Count += cmd.ChangeCount;
                }
                break;
        }
    }
}
