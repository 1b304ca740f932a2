/*
 * Loads every config table from Resources into one shared object the first time the singleton is
 * read. Each table is a JSON array parsed by LitJson and kept as a single row, a list in file
 * order, or a dictionary keyed by a row field. The constructor loads the tables one after another,
 * so a missing or malformed file fails that first access. The static helpers then query the loaded
 * tables: whether a fish id exists, and which title a value earns.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The config tables, loaded once when SingleTon&lt;FishConfig&gt;.Instance is first used. Each table is
/// Resources/Config/&lt;row class&gt;.json, a JSON array of rows.
/// </summary>
public class FishConfig
{
    public static FishConfig Instance
    {
        // Every static helper here reads the tables through this property.
        get { return SingleTon<FishConfig>.Instance; }
    }

    public AudioVo AudioConf;
    public GameSettingVo GameSettingConf;
    public Dictionary<uint, ItemsVo> Itemconf;
    public Dictionary<uint, AwardVo> AwardConf;
    public Dictionary<int, GiftVo> mGift;
    public Dictionary<uint, LevelGiftVo> mPlayer;
    public Dictionary<uint, LootVo> mLoot;
    public Dictionary<int, GoodsVo> mGoods;
    public List<VIPVo> mVIPVos;
    public Dictionary<int, TimeRoomVo> TimeRoomConf;
    public Dictionary<int, TaskVo> mTasks;
    public Dictionary<int, TaskAwardVo> mTaskAwards;
    public Dictionary<int, NoviceTaskVo> mNoviceTask;
    public Dictionary<int, HeroTaskVo> mHeroTasks;
    public Dictionary<int, RedTaskVo> mRedTasks;
    public List<RedWarVo> mRedWars;
    public Dictionary<int, HeroWarVo> mHeroWars;
    public Dictionary<uint, HeroVo> HeroConf;
    public Dictionary<uint, HeroRoomVo> mHeroRooms;
    public Dictionary<int, HeroRankVo> mHeroRanks;
    public Dictionary<int, InviteVo> mInvites;
    public Dictionary<int, ExchangeGoodsVo> mExchangeGoods;
    public Dictionary<int, ExchangeItemsVo> mExchangeItems;
    public Dictionary<int, FishBookVo> mFishBookConf;
    public Dictionary<int, LauncherBookVo> mLauncherBookConf;
    public Dictionary<uint, EffectVo> EffectConf;
    public Dictionary<uint, FishVo> FishConf;
    public List<TitleVo> mTitles;

    public FishConfig()
    {
        // Only the first row is kept, and an empty array throws ArgumentOutOfRangeException here.
        AudioConf = LoadTable<AudioVo>("AudioVo")[0];
        GameSettingConf = LoadTable<GameSettingVo>("GameSettingVo")[0];
        // Items and hero rooms are keyed by CfgID, and the other dictionaries by ID.
        Itemconf = LoadDic<uint, ItemsVo>(vo => vo.CfgID);
        AwardConf = LoadDic<uint, AwardVo>(vo => vo.ID);
        mGift = LoadDic<int, GiftVo>(vo => vo.ID);
        mPlayer = LoadDic<uint, LevelGiftVo>(vo => vo.ID);
        mLoot = LoadDic<uint, LootVo>(vo => vo.ID);
        mGoods = LoadDic<int, GoodsVo>(vo => vo.ID);
        // VIP, red-war and title tables stay lists in file order; GetTitle depends on that order
        // for mTitles.
        mVIPVos = LoadTable<VIPVo>("VIPVo");
        TimeRoomConf = LoadDic<int, TimeRoomVo>(vo => vo.ID);
        mTasks = LoadDic<int, TaskVo>(vo => vo.ID);
        mTaskAwards = LoadDic<int, TaskAwardVo>(vo => vo.ID);
        mNoviceTask = LoadDic<int, NoviceTaskVo>(vo => vo.ID);
        mHeroTasks = LoadDic<int, HeroTaskVo>(vo => vo.ID);
        mRedTasks = LoadDic<int, RedTaskVo>(vo => vo.ID);
        mRedWars = LoadTable<RedWarVo>("RedWarVo");
        mHeroWars = LoadDic<int, HeroWarVo>(vo => vo.ID);
        HeroConf = LoadDic<uint, HeroVo>(vo => vo.ID);
        mHeroRooms = LoadDic<uint, HeroRoomVo>(vo => vo.CfgID);
        mHeroRanks = LoadDic<int, HeroRankVo>(vo => vo.ID);
        mInvites = LoadDic<int, InviteVo>(vo => vo.ID);
        mExchangeGoods = LoadDic<int, ExchangeGoodsVo>(vo => vo.ID);
        mExchangeItems = LoadDic<int, ExchangeItemsVo>(vo => vo.ID);
        mFishBookConf = LoadDic<int, FishBookVo>(vo => vo.ID);
        mLauncherBookConf = LoadDic<int, LauncherBookVo>(vo => vo.ID);
        EffectConf = LoadDic<uint, EffectVo>(vo => vo.ID);
        FishConf = LoadDic<uint, FishVo>(vo => vo.ID);
        mTitles = LoadTable<TitleVo>("TitleVo");
    }

    /// <summary>
    /// The rows of Resources/Config/&lt;name&gt;.json, in file order.
    /// </summary>
    public static List<T> LoadTable<T>(string name)
    {
        // The name has no extension, so "FishVo" loads Resources/Config/FishVo.json, and LitJson
        // fills each T by matching JSON keys to member names.
        return LitJson.JsonMapper.ToObject<List<T>>(Resources.Load<TextAsset>("Config/" + name).text);
    }

    /// <summary>
    /// The rows of the table named after T, keyed by key; Values keep file order.
    /// </summary>
    static Dictionary<TKey, T> LoadDic<TKey, T>(Func<T, TKey> key)
    {
        Dictionary<TKey, T> dic = new Dictionary<TKey, T>();
        // The file is named after the row class, so renaming a Vo class changes the file it reads.
        foreach (T vo in LoadTable<T>(typeof(T).Name))
        {
            // Add throws on a duplicate key, so two rows with the same id stop the whole load.
            dic.Add(key(vo), vo);
        }
        return dic;
    }

    public static bool IsVaildFishCfgID(uint cfg_id)
    {
        // The first call also triggers loading of all tables.
        return Instance.FishConf.ContainsKey(cfg_id);
    }

    /// <summary>
    /// The title of the highest TitleVo row whose Value the player's value reaches; rows are in
    /// ascending Value order. Below the first row there is no title.
    /// </summary>
    public static string GetTitle(long value)
    {
        string title = string.Empty;
        foreach (TitleVo vo in Instance.mTitles)
        {
            // The loop does not stop at the first row that is too high, so the last row reached
            // wins. With Values 100, 1000 and 5000, a value of 3000 gets the 1000 row's name, and
            // 50 gets an empty string.
            if (value >= vo.Value)
            {
                title = StringTable.GetString(vo.Name);
            }
        }
        return title;
    }
}
