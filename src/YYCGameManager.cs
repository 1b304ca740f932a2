using System.Collections.Generic;

/// <summary>
/// The player's fish pond as the room server sends it: pond level and exp, the fry (bag and
/// stocked), the month card and the gold-pig savings. YYCNetHandler keeps it up to date.
/// </summary>
public static class YYCGameManager
{
    public static int FishPoolLv;
    public static uint FishPoolExp;

    /// <summary>
    /// Every fry the player owns, stocked (msg_fry.Work 1) or in the bag.
    /// </summary>
    public static List<YYCFryInfo> mFryList = new List<YYCFryInfo>();

    /// <summary>
    /// Unix seconds: end of the month card, and the last time its daily award was taken.
    /// </summary>
    public static uint MonthCardEndTime;
    public static uint MonthCardAwardTime;

    /// <summary>
    /// Gold-pig savings, and the score it holds when full (0 = it never fills).
    /// </summary>
    public static int CollectScore;
    public static int CollectTicket;
    public static int CollectExp;
    public static int CollectMax;

    /// <summary>
    /// The config row of the current pond level, or null when the table has none.
    /// </summary>
    public static FishPoolLvVo FishPoolLvVo
    {
        get { return YYCDataManager.FindData<FishPoolLvVo>(FishPoolLv); }
    }

    /// <summary>
    /// How many fry are stocked in the pond.
    /// </summary>
    public static int WorkCount
    {
        get { return mFryList.FindAll(info => info.msg_fry.Work == 1).Count; }
    }

    /// <summary>
    /// Takes the whole pond from the scene data sent when the player sits down in the pond.
    /// </summary>
    public static void InitData(SC_GR_SceneDataYYC msg)
    {
        FishPoolLv = msg.Level;
        FishPoolExp = msg.Experience;
        MonthCardEndTime = msg.MonthCardEndTime;
        MonthCardAwardTime = msg.MonthCardAwardTime;
        CollectScore = msg.CollectScore;
        CollectTicket = msg.CollectTicket;
        CollectExp = msg.CollectExp;
        CollectMax = msg.CollectMax;
        mFryList.Clear();
        if (msg.FryList != null)
        {
            foreach (tagFryInfo fry in msg.FryList)
            {
                AddFry(fry);
            }
        }
        YYCFishManager.RefershFry();
    }

    /// <summary>
    /// Adds a fry; a fry already known by its UniqueCode is replaced by the new record.
    /// </summary>
    public static void AddFry(tagFryInfo msg)
    {
        RemoveFry(msg.UniqueCode);
        mFryList.Add(new YYCFryInfo(msg));
    }

    public static void RemoveFry(long unique_code)
    {
        mFryList.RemoveAll(info => info.msg_fry.UniqueCode == unique_code);
    }

    public static YYCFryInfo FindFry(long unique_code)
    {
        return mFryList.Find(info => info.msg_fry.UniqueCode == unique_code);
    }

    /// <summary>
    /// Order for picking fry to compose: by type, then level from high to low, then age.
    /// </summary>
    public static void SortFry()
    {
        mFryList.Sort((a, b) =>
        {
            if (a.vo_fry.Type != b.vo_fry.Type)
            {
                return a.vo_fry.Type.CompareTo(b.vo_fry.Type);
            }
            if (a.vo_fry.Level != b.vo_fry.Level)
            {
                return b.vo_fry.Level.CompareTo(a.vo_fry.Level);
            }
            return a.msg_fry.UniqueCode.CompareTo(b.msg_fry.UniqueCode);
        });
    }

    /// <summary>
    /// Order of the bag: stocked fry first, then as SortFry.
    /// </summary>
    public static void SortFryBag()
    {
        SortFry();
        List<YYCFryInfo> stocked = mFryList.FindAll(info => info.msg_fry.Work == 1);
        mFryList.RemoveAll(info => info.msg_fry.Work == 1);
        mFryList.InsertRange(0, stocked);
    }

    /// <summary>
    /// True when the fry bag has room for count more fry.
    /// </summary>
    public static bool CheckNumLimit(int count)
    {
        return mFryList.Count + count <= YYCGameConfig.FryMaxCount;
    }

    /// <summary>
    /// True once the gold pig is full. Until then a stocked fish's due yield goes into the pig
    /// (the pond's markers send OFO_CollectHint); a full pig leaves it to be picked up by hand.
    /// </summary>
    public static bool CheckCollectFull()
    {
        return CollectMax > 0 && CollectScore >= CollectMax;
    }
}
