/*
 * Keeps a static map of item ID to count, replaced wholesale by InitData and adjusted by AddItem,
 * raising ItemUpdate after each change.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemManager
{
    public static Dictionary<uint, int> dic_item = new Dictionary<uint, int>();

    public static void InitData(tagGameItem[] items)
    {
        Debug.Log("游戏道具管理类:" + items.Length);
        foreach (var item_id in items)
        {
            Debug.Log("游戏道具管理类11:" + item_id.ItemID + "  count:" + item_id.Number);
        }
        // Dictionary.Add throws if the array repeats an ItemID.
        dic_item.Clear();
        foreach(var item in items)
        {
            dic_item.Add(item.ItemID, item.Number);
        }
        EventManager.Notifiy(GameEvent.ItemUpdate);
    }

    public static void AddItem(uint item_id, int num)
    {
        int _cur;
        // An existing item is dropped once its total reaches zero or less, e.g. 3 plus -3 removes
        // it; an unknown ID is added with num as given.
        if (dic_item.TryGetValue(item_id, out _cur))
        {
            var _new = _cur + num;
            if(_new > 0)
            {
                dic_item[item_id] = _new;
            }
            else
            {
                dic_item.Remove(item_id);
            }
        }
        else
        {
            dic_item.Add(item_id, num);
        }
        EventManager.Notifiy(GameEvent.ItemUpdate);
    }

    public static int GetItemCount(uint item_id)
    {
        int _cur;
        if (dic_item.TryGetValue(item_id, out _cur))
        {
            return _cur;
        }
        return 0;
    }
}
