using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// The fish-pond config tables (Config/YYC_FryVo, Config/FishPoolLvVo), each loaded on first use,
/// and the pond's sound names.
/// </summary>
public static class YYCDataManager
{
    /// <summary>
    /// Sound names of the fish pond.
    /// </summary>
    public class AudioInfo
    {
        public string[] MainBgm;
        public string Feed;
        public string PickGold;
        public string OpenChest;
        public string Breed;
    }

    public static AudioInfo mAudio = new AudioInfo()
    {
        MainBgm = new string[] { "yyc_bg_1", "yyc_bg_2" },
        Feed = "yyc_feed",
        PickGold = "yyc_pickgold",
        OpenChest = "yyc_openchest",
        Breed = "yyc_breed",
    };

    /// <summary>
    /// The field each table is looked up by in FindData.
    /// </summary>
    private static readonly Dictionary<Type, string> mKeys = new Dictionary<Type, string>()
    {
        { typeof(YYC_FryVo), "ID" },
        { typeof(FishPoolLvVo), "Level" },
    };

    private static Dictionary<Type, object> mTables = new Dictionary<Type, object>();

    /// <summary>
    /// All rows of T's table in file order. The list is shared: a caller that reorders it reorders
    /// it for everybody.
    /// </summary>
    public static List<T> GetData<T>()
    {
        object table;
        if (!mTables.TryGetValue(typeof(T), out table))
        {
            table = FishConfig.LoadTable<T>(typeof(T).Name);
            mTables.Add(typeof(T), table);
        }
        return (List<T>)table;
    }

    /// <summary>
    /// The row whose key (ID for fry, Level for pond levels) is id, or null.
    /// </summary>
    public static T FindData<T>(int id) where T : class
    {
        FieldInfo key = typeof(T).GetField(mKeys[typeof(T)]);
        foreach (T vo in GetData<T>())
        {
            if (Convert.ToInt32(key.GetValue(vo)) == id)
            {
                return vo;
            }
        }
        return null;
    }
}
