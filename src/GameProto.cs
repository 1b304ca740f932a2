/*
 * Declares message classes, each a subclass of NetCmdBase holding only public fields with initial
 * values and no behaviour of its own. Every field carries a TypeInfo attribute whose first
 * argument numbers the fields from zero, without gaps, in declaration order within their class. A
 * second argument is given to every string and array field and to no other field. Numbers start at
 * zero, booleans at false, and strings and arrays at null, so code reading an instance must allow
 * for a null array or string. Seven classes share the run ArrCollID, ArrCatchID, ArrGold,
 * ArrAwardID, and six of them follow it with a ushort CheckCode.
 */
using System;

/// <summary>
/// All three counters are signed 64-bit with indices 0 to 2; a new field appended here would take
/// index 3 to keep the gap-free numbering every class in this file follows.
/// </summary>
public class SC_GR_DayLotteryTicket : NetCmdBase
{
    [TypeInfo((short)0)]
    public long Lotterty = 0L;

    [TypeInfo((short)1)]
    public long Ticket = 0L;

    [TypeInfo((short)2)]
    public long WeekTicket = 0L;
}

/// <summary>
/// RetCode is a signed int and Index an unsigned one, so the two cannot be compared or swapped
/// without a cast.
/// </summary>
public class SC_GR_DayLotteryAward : NetCmdBase
{
    [TypeInfo((short)0)]
    public int RetCode = 0;

    [TypeInfo((short)1)]
    public int ID = 0;

    [TypeInfo((short)2)]
    public uint Index = 0u;

    /// <summary>
    /// The 128 given beside the index also appears on Desc in SC_GR_ACTIVE_LUCKY_CARD, while
    /// KillerName in SC_GR_WorldBossComing gets 32 and every array field gets 65535, the largest
    /// ushort.
    /// </summary>
    [TypeInfo((short)3, (ushort)128)]
    public string Desc = null;
}

/// <summary>
/// Uses a field named CharID, as SC_GR_ACTIVE_LUCKY_CARD does, where most classes here use ChairID;
/// code that matches fields by name has to treat these two classes separately.
/// </summary>
public class SC_GR_LotteryAdd : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort CharID = 0;

    [TypeInfo((short)1)]
    public ushort FishID = 0;

    [TypeInfo((short)2)]
    public long Lottery = 0L;
}

/// <summary>
/// Ticket here is a uint, narrower than the long Ticket of SC_GR_DayLotteryTicket, so copying that
/// value into this one needs an explicit cast, and a negative value or one above 4294967295 would
/// not survive it unchanged.
/// </summary>
public class SC_GR_LuckyCardEffect : NetCmdBase
{
    [TypeInfo((short)0)]
    public uint Ticket = 0u;
}

public class SC_GR_ACTIVE_LUCKY_CARD : NetCmdBase
{
    [TypeInfo((short)0)]
    public int RetCode = 0;

    [TypeInfo((short)1)]
    public ushort CharID = 0;

    /// <summary>
    /// LuckyCardActiveTime and LuckyCardEndTime are both uint, so in an unchecked context end minus
    /// active wraps rather than going negative when end is smaller: 100 minus 150 yields
    /// 4294967246.
    /// </summary>
    [TypeInfo((short)2)]
    public uint LuckyCardActiveTime = 0u;

    [TypeInfo((short)3)]
    public uint LuckyCardEndTime = 0u;

    [TypeInfo((short)4, (ushort)128)]
    public string Desc = null;
}

/// <summary>
/// Holds only an array of tagItemStat, which can stay null when nothing is filled in.
/// </summary>
public class SC_GR_QUERY_LUCKY_CARD_ITEM_STAT : NetCmdBase
{
    [TypeInfo((short)0, (ushort)65535)]
    public tagItemStat[] ItemList = null;
}

/// <summary>
/// Declares the same three fields, with the same types and indices, as SC_GR_FishItemAward, so only
/// the class itself tells the two apart.
/// </summary>
public class SC_GR_LUCKY_CARD_ITEM_NOTIFY : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public ushort FishID = 0;

    [TypeInfo((short)2, (ushort)65535)]
    public tagItemStat[] ItemList = null;
}

/// <summary>
/// HeroID is a signed int while the hero config fields in later classes such as SC_GR_HeroCall are
/// uint.
/// </summary>
public class SC_GR_GameHero : NetCmdBase
{
    [TypeInfo((short)0)]
    public int HeroID = 0;

    [TypeInfo((short)1)]
    public uint DeadTime = 0u;
}

public class SC_GR_FishItemAward : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public ushort FishID = 0;

    [TypeInfo((short)2, (ushort)65535)]
    public tagItemStat[] ItemList = null;
}

/// <summary>
/// Multiple is a signed int and Score a signed long, so either can hold a negative value.
/// </summary>
public class SC_GR_BossAward : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public ushort FishID = 0;

    [TypeInfo((short)2)]
    public int Multiple = 0;

    [TypeInfo((short)3)]
    public long Score = 0L;
}

/// <summary>
/// FishID is a ushort, so values run from 0 to 65535.
/// </summary>
public class SC_GR_BossExtraInfo : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort FishID = 0;

    [TypeInfo((short)1)]
    public uint AliveTime = 0u;
}

/// <summary>
/// BossCfgID is a signed int here, whereas SC_GR_LaunchBoss declares its BossCfgID as uint.
/// </summary>
public class SC_GR_BossCome : NetCmdBase
{
    [TypeInfo((short)0)]
    public int BossCfgID = 0;

    [TypeInfo((short)1)]
    public uint EndTime = 0u;
}

/// <summary>
/// Matches SC_GR_HeroCatch except that Multi is inserted at index 1, shifting every later field up
/// by one: BulletID is index 2 here but index 1 there.
/// </summary>
public class SC_GR_HeroCatchEx : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public uint Multi = 0u;

    [TypeInfo((short)2)]
    public ushort BulletID = 0;

    [TypeInfo((short)3)]
    public uint ActionID = 0u;

    /// <summary>
    /// Nothing in the declarations ties the lengths of the four arrays together, so code that walks
    /// them in step should check each length before indexing.
    /// </summary>
    [TypeInfo((short)4, (ushort)65535)]
    public ushort[] ArrCollID = null;

    [TypeInfo((short)5, (ushort)65535)]
    public ushort[] ArrCatchID = null;

    [TypeInfo((short)6, (ushort)65535)]
    public int[] ArrGold = null;

    [TypeInfo((short)7, (ushort)65535)]
    public uint[] ArrAwardID = null;

    [TypeInfo((short)8)]
    public ushort CheckCode = 0;
}

/// <summary>
/// Matches SC_GR_HeroBullet with Multi inserted at index 1, so BulletID moves from index 1 to 2 and
/// X from index 4 to 5.
/// </summary>
public class SC_GR_HeroBulletEx : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public uint Multi = 0u;

    [TypeInfo((short)2)]
    public ushort BulletID = 0;

    [TypeInfo((short)3)]
    public uint ActionID = 0u;

    [TypeInfo((short)4)]
    public ushort LockFishID = 0;

    [TypeInfo((short)5)]
    public float X = 0f;

    [TypeInfo((short)6)]
    public float Y = 0f;

    [TypeInfo((short)7)]
    public float Z = 0f;
}

/// <summary>
/// The first five fields match SC_GR_IncomeSrc in name, type and index; only index 5 differs, a
/// uint AwardID here against a long InCome there.
/// </summary>
public class SC_GR_AwardNotify : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public ushort SrcType = 0;

    [TypeInfo((short)2)]
    public uint SrcCfgID = 0u;

    [TypeInfo((short)3)]
    public ushort SrcID = 0;

    [TypeInfo((short)4)]
    public uint FishCfgID = 0u;

    [TypeInfo((short)5)]
    public uint AwardID = 0u;
}

/// <summary>
/// LrLevel is a byte (0 to 255), while TakeScore and LrEnergy are signed 64-bit.
/// </summary>
public class SC_GR_PlayerJoin : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort TableID = 0;

    [TypeInfo((short)1)]
    public ushort ChairID = 0;

    [TypeInfo((short)2)]
    public uint LrCfgID = 0u;

    [TypeInfo((short)3)]
    public byte LrLevel = 0;

    [TypeInfo((short)4)]
    public uint LrMulti = 0u;

    [TypeInfo((short)5)]
    public long TakeScore = 0L;

    [TypeInfo((short)6)]
    public long LrEnergy = 0L;
}

/// <summary>
/// Shares PathID and a tick with SC_GR_Fish2 but at different indices: PathID is 1 here and 4
/// there, so the two layouts cannot be read interchangeably.
/// </summary>
public class SC_GR_Fish : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort GroupID = 0;

    [TypeInfo((short)1)]
    public uint PathID = 0u;

    [TypeInfo((short)2)]
    public ushort StartID = 0;

    [TypeInfo((short)3)]
    public ushort NextID = 0;

    [TypeInfo((short)4)]
    public uint Tick = 0u;
}

/// <summary>
/// Degree is a signed short (-32768 to 32767) and Handler a byte, so a value computed as an int
/// must be range-checked before it is stored in either.
/// </summary>
public class SC_GR_Bullet : NetCmdBase
{
    [TypeInfo((short)0)]
    public byte SeatID = 0;

    [TypeInfo((short)1)]
    public byte Handler = 0;

    [TypeInfo((short)2)]
    public ushort BulletID = 0;

    [TypeInfo((short)3)]
    public short Degree = 0;

    [TypeInfo((short)4)]
    public ushort LockFishID = 0;

    [TypeInfo((short)5)]
    public byte FishPartID = 0;

    [TypeInfo((short)6, (ushort)65535)]
    public uint[] ArrBuffID = null;

    [TypeInfo((short)7)]
    public uint Tick = 0u;

    [TypeInfo((short)8)]
    public uint TickDelay = 0u;
}

/// <summary>
/// Matches SC_GR_Bullet except that indices 2 and 3 hold arrays in place of single BulletID and
/// Degree values; the other seven indices keep the same names and types.
/// </summary>
public class SC_GR_BranchBullet : NetCmdBase
{
    [TypeInfo((short)0)]
    public byte SeatID = 0;

    [TypeInfo((short)1)]
    public byte Handler = 0;

    [TypeInfo((short)2, (ushort)65535)]
    public ushort[] ArrBulletID = null;

    [TypeInfo((short)3, (ushort)65535)]
    public short[] ArrDegree = null;

    [TypeInfo((short)4)]
    public ushort LockFishID = 0;

    [TypeInfo((short)5)]
    public byte FishPartID = 0;

    [TypeInfo((short)6, (ushort)65535)]
    public uint[] ArrBuffID = null;

    [TypeInfo((short)7)]
    public uint Tick = 0u;

    [TypeInfo((short)8)]
    public uint TickDelay = 0u;
}

/// <summary>
/// Energy is a signed long and EffectUnite a uint, ahead of the shared catch arrays at indices 4 to
/// 7.
/// </summary>
public class SC_GR_BulletCatch : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public ushort BulletID = 0;

    [TypeInfo((short)2)]
    public long Energy = 0L;

    [TypeInfo((short)3)]
    public uint EffectUnite = 0u;

    [TypeInfo((short)4, (ushort)65535)]
    public ushort[] ArrCollID = null;

    [TypeInfo((short)5, (ushort)65535)]
    public ushort[] ArrCatchID = null;

    [TypeInfo((short)6, (ushort)65535)]
    public int[] ArrGold = null;

    [TypeInfo((short)7, (ushort)65535)]
    public uint[] ArrAwardID = null;

    [TypeInfo((short)8)]
    public ushort CheckCode = 0;
}

/// <summary>
/// The level field is named LrcLevel here but LrLevel in SC_GR_PlayerJoin, both bytes, so
/// name-based mapping must use each spelling as it stands.
/// </summary>
public class SC_GR_SetLauncher : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public uint LrCfgID = 0u;

    [TypeInfo((short)2)]
    public byte LrcLevel = 0;
}

public class SC_GR_SetLrMulti : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public uint Multi = 0u;
}

/// <summary>
/// xPos and yPos are floats while Angle is a signed short, so an angle computed as a float must be
/// converted before it is stored.
/// </summary>
public class SC_GR_LauncherSkill : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public byte Handler = 0;

    [TypeInfo((short)2)]
    public ushort CacheID = 0;

    [TypeInfo((short)3)]
    public float xPos = 0f;

    [TypeInfo((short)4)]
    public float yPos = 0f;

    [TypeInfo((short)5)]
    public short Angle = 0;

    [TypeInfo((short)6)]
    public long Energy = 0L;
}

public class SC_GR_LrSkillCatch : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public ushort CacheID = 0;

    [TypeInfo((short)2)]
    public uint EffectUnite = 0u;

    [TypeInfo((short)3, (ushort)65535)]
    public ushort[] ArrCollID = null;

    [TypeInfo((short)4, (ushort)65535)]
    public ushort[] ArrCatchID = null;

    [TypeInfo((short)5, (ushort)65535)]
    public int[] ArrGold = null;

    [TypeInfo((short)6, (ushort)65535)]
    public uint[] ArrAwardID = null;

    [TypeInfo((short)7)]
    public ushort CheckCode = 0;
}

/// <summary>
/// ChangeCount is a signed short, so it can carry decreases: a count of 5 with a ChangeCount of -2
/// gives 3 when added, and one change is limited to -32768 through 32767.
/// </summary>
public class SC_GR_ItemCountChange : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public uint ItemCfgID = 0u;

    [TypeInfo((short)2)]
    public short ChangeCount = 0;

    [TypeInfo((short)3)]
    public byte Source = 0;
}

/// <summary>
/// ErrorCode is placed last, at index 9, after all the other fields.
/// </summary>
public class SC_GR_ItemSkill : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public byte Handler = 0;

    [TypeInfo((short)2)]
    public ushort CacheID = 0;

    [TypeInfo((short)3)]
    public uint ItemCfgID = 0u;

    [TypeInfo((short)4)]
    public ushort FishID = 0;

    [TypeInfo((short)5)]
    public byte FishPartID = 0;

    [TypeInfo((short)6)]
    public float xPos = 0f;

    [TypeInfo((short)7)]
    public float yPos = 0f;

    [TypeInfo((short)8)]
    public short Angle = 0;

    [TypeInfo((short)9)]
    public byte ErrorCode = 0;
}

/// <summary>
/// Matches SC_GR_LrSkillCatch with ItemCfgID inserted at index 2, which moves EffectUnite to index
/// 3 and the arrays to indices 4 to 7.
/// </summary>
public class SC_GR_ItemSkillCatch : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public ushort CacheID = 0;

    [TypeInfo((short)2)]
    public uint ItemCfgID = 0u;

    [TypeInfo((short)3)]
    public uint EffectUnite = 0u;

    [TypeInfo((short)4, (ushort)65535)]
    public ushort[] ArrCollID = null;

    [TypeInfo((short)5, (ushort)65535)]
    public ushort[] ArrCatchID = null;

    [TypeInfo((short)6, (ushort)65535)]
    public int[] ArrGold = null;

    [TypeInfo((short)7, (ushort)65535)]
    public uint[] ArrAwardID = null;

    [TypeInfo((short)8)]
    public ushort CheckCode = 0;
}

/// <summary>
/// Both fields are uint, starting at zero.
/// </summary>
public class SC_GR_OpeningParade : NetCmdBase
{
    [TypeInfo((short)0)]
    public uint BgCfgID = 0u;

    [TypeInfo((short)1)]
    public uint TickCount = 0u;
}

/// <summary>
/// ItemMake is a byte placed last, at index 6.
/// </summary>
public class SC_GR_Fish2 : NetCmdBase
{
    [TypeInfo((short)0)]
    public uint FishCfgID = 0u;

    [TypeInfo((short)1)]
    public ushort FishStartID = 0;

    [TypeInfo((short)2)]
    public ushort FishNextID = 0;

    [TypeInfo((short)3)]
    public ushort GroupPathID = 0;

    [TypeInfo((short)4)]
    public uint PathID = 0u;

    [TypeInfo((short)5)]
    public uint TickCount = 0u;

    [TypeInfo((short)6)]
    public byte ItemMake = 0;
}

/// <summary>
/// ServerFishCfgID is a signed int, unlike the uint FishCfgID fields elsewhere in this file.
/// </summary>
public class SC_GR_CircleFish : NetCmdBase
{
    [TypeInfo((short)0)]
    public int ServerFishCfgID = 0;

    [TypeInfo((short)1)]
    public ushort FishStartID = 0;

    [TypeInfo((short)2)]
    public uint KingPathCfgID = 0u;

    [TypeInfo((short)3)]
    public uint TickCount = 0u;
}

/// <summary>
/// Index and ParadeID are bytes, so each ranges from 0 to 255.
/// </summary>
public class SC_GR_OpeningParadeFish : NetCmdBase
{
    [TypeInfo((short)0)]
    public byte Index = 0;

    [TypeInfo((short)1)]
    public byte ParadeID = 0;

    [TypeInfo((short)2)]
    public ushort StartFishID = 0;

    [TypeInfo((short)3)]
    public ushort NextFishID = 0;

    [TypeInfo((short)4)]
    public uint TickCount = 0u;
}

/// <summary>
/// RoomDeduct is a uint and both mode fields are bytes.
/// </summary>
public class SC_GR_GameConfig : NetCmdBase
{
    [TypeInfo((short)0)]
    public uint RoomCfgID = 0u;

    [TypeInfo((short)1)]
    public uint RoomDeduct = 0u;

    [TypeInfo((short)2)]
    public byte CoinMode = 0;

    [TypeInfo((short)3)]
    public byte GameMode = 0;
}

/// <summary>
/// All three ticks are uint; in an unchecked context a difference stays correct across a counter
/// rollover, for example 5 minus 4294967290 yields 11.
/// </summary>
public class SC_GR_CLOCK : NetCmdBase
{
    [TypeInfo((short)0)]
    public uint ServerTickCount = 0u;

    [TypeInfo((short)1)]
    public uint ClientTickCount = 0u;

    [TypeInfo((short)2)]
    public uint Delay = 0u;
}

/// <summary>
/// ErrorCode is a byte and Value a uint, following HeroCfgID.
/// </summary>
public class SC_GR_HeroCall : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public uint HeroCfgID = 0u;

    [TypeInfo((short)2)]
    public byte ErrorCode = 0;

    [TypeInfo((short)3)]
    public uint Value = 0u;
}

/// <summary>
/// With twelve fields numbered 0 to 11, this is the largest class in the file; Speed and Anim are
/// ushort and FishID sits at index 10.
/// </summary>
public class SC_GR_HeroSync : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public uint HeroCfgID = 0u;

    [TypeInfo((short)2)]
    public ushort Speed = 0;

    [TypeInfo((short)3)]
    public float D1 = 0f;

    [TypeInfo((short)4)]
    public float D2 = 0f;

    [TypeInfo((short)5)]
    public float D3 = 0f;

    [TypeInfo((short)6)]
    public float X = 0f;

    [TypeInfo((short)7)]
    public float Y = 0f;

    [TypeInfo((short)8)]
    public float Z = 0f;

    [TypeInfo((short)9)]
    public ushort Anim = 0;

    [TypeInfo((short)10)]
    public ushort FishID = 0;

    [TypeInfo((short)11)]
    public uint TickCount = 0u;
}

/// <summary>
/// Position is given as three floats after LockFishID, at indices 4 to 6.
/// </summary>
public class SC_GR_HeroBullet : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public ushort BulletID = 0;

    [TypeInfo((short)2)]
    public uint ActionID = 0u;

    [TypeInfo((short)3)]
    public ushort LockFishID = 0;

    [TypeInfo((short)4)]
    public float X = 0f;

    [TypeInfo((short)5)]
    public float Y = 0f;

    [TypeInfo((short)6)]
    public float Z = 0f;
}

/// <summary>
/// Carries no Multi field, so its catch arrays start at index 3, one lower than in
/// SC_GR_HeroCatchEx.
/// </summary>
public class SC_GR_HeroCatch : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public ushort BulletID = 0;

    [TypeInfo((short)2)]
    public uint ActionID = 0u;

    [TypeInfo((short)3, (ushort)65535)]
    public ushort[] ArrCollID = null;

    [TypeInfo((short)4, (ushort)65535)]
    public ushort[] ArrCatchID = null;

    [TypeInfo((short)5, (ushort)65535)]
    public int[] ArrGold = null;

    [TypeInfo((short)6, (ushort)65535)]
    public uint[] ArrAwardID = null;

    [TypeInfo((short)7)]
    public ushort CheckCode = 0;
}

/// <summary>
/// LeaveType is a byte placed after HeroCfgID.
/// </summary>
public class SC_GR_HeroLeave : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public uint HeroCfgID = 0u;

    [TypeInfo((short)2)]
    public byte LeaveType = 0;
}

/// <summary>
/// UserID is a uint and MemberOrder a byte.
/// </summary>
public class SC_GR_MemberOrder : NetCmdBase
{
    [TypeInfo((short)0)]
    public uint UserID = 0u;

    [TypeInfo((short)1)]
    public byte MemberOrder = 0;
}

/// <summary>
/// The list element type here is tagItemData, not the tagItemStat used by the item classes above.
/// </summary>
public class SC_GR_LoadItemList : NetCmdBase
{
    [TypeInfo((short)0, (ushort)65535)]
    public tagItemData[] ItemList = null;
}

/// <summary>
/// ItemCD is a float, unlike the integer fields around it.
/// </summary>
public class SC_GR_SubItemCD : NetCmdBase
{
    [TypeInfo((short)0)]
    public uint ItemCfgID = 0u;

    [TypeInfo((short)1)]
    public float ItemCD = 0f;
}

/// <summary>
/// BloodNum is a byte, so it cannot exceed 255.
/// </summary>
public class SC_GR_SyncBoss : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort BossID = 0;

    [TypeInfo((short)1)]
    public byte BloodNum = 0;

    [TypeInfo((short)2)]
    public uint BossState = 0u;
}

/// <summary>
/// Shares its first two fields, a byte at index 0 and a ushort BossID at index 1, with
/// SC_GR_BossLeave.
/// </summary>
public class SC_GR_LaunchBoss : NetCmdBase
{
    [TypeInfo((short)0)]
    public byte OP = 0;

    [TypeInfo((short)1)]
    public ushort BossID = 0;

    [TypeInfo((short)2)]
    public uint BossCfgID = 0u;

    [TypeInfo((short)3)]
    public uint PathUID = 0u;
}

public class SC_GR_BossLeave : NetCmdBase
{
    [TypeInfo((short)0)]
    public byte OP = 0;

    [TypeInfo((short)1)]
    public ushort BossID = 0;
}

/// <summary>
/// Holds only two ushort values.
/// </summary>
public class SC_GR_SpecFish : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public ushort SpecFishID = 0;
}

/// <summary>
/// SpecFishID comes first and ChairID second, the reverse of the ChairID-first order most classes
/// here use.
/// </summary>
public class SC_GR_SpecFishCatch : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort SpecFishID = 0;

    [TypeInfo((short)1)]
    public ushort ChairID = 0;

    [TypeInfo((short)2, (ushort)65535)]
    public ushort[] ArrCollID = null;

    [TypeInfo((short)3, (ushort)65535)]
    public ushort[] ArrCatchID = null;

    [TypeInfo((short)4, (ushort)65535)]
    public int[] ArrGold = null;

    [TypeInfo((short)5, (ushort)65535)]
    public uint[] ArrAwardID = null;

    [TypeInfo((short)6)]
    public ushort CheckCode = 0;
}

/// <summary>
/// Both identifiers are uint, and the byte at index 3 comes last.
/// </summary>
public class SC_GR_BuffSync : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public uint BuffID = 0u;

    [TypeInfo((short)2)]
    public uint BuffCfgID = 0u;

    [TypeInfo((short)3)]
    public byte OP = 0;
}

/// <summary>
/// ComboCount is a ushort, limited to 65535, and BuffID a uint of the same type as BuffID in
/// SC_GR_BuffSync.
/// </summary>
public class SC_GR_ComboSync : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public ushort ComboCount = 0;

    [TypeInfo((short)2)]
    public uint ComboCfgID = 0u;

    [TypeInfo((short)3)]
    public uint BuffID = 0u;
}

/// <summary>
/// Score is a signed long, following the ushort ComboCount.
/// </summary>
public class SC_GR_ComboAward : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public ushort ComboCount = 0;

    [TypeInfo((short)2)]
    public long Score = 0L;
}

/// <summary>
/// Handler is a ushort here, as in SC_GR_PBoxCatch and SC_GR_SkillRefresh, while SC_GR_Bullet,
/// SC_GR_LauncherSkill and SC_GR_ItemSkill declare it as a byte.
/// </summary>
public class SC_GR_OpenPBox : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public ushort Handler = 0;

    [TypeInfo((short)2)]
    public ushort PBoxID = 0;

    [TypeInfo((short)3)]
    public ushort PBoxTimes = 0;
}

/// <summary>
/// Carries the four catch arrays at indices 3 to 6 with no CheckCode after them.
/// </summary>
public class SC_GR_PBoxCatch : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public ushort Handler = 0;

    [TypeInfo((short)2)]
    public ushort PBoxID = 0;

    [TypeInfo((short)3, (ushort)65535)]
    public ushort[] ArrCollID = null;

    [TypeInfo((short)4, (ushort)65535)]
    public ushort[] ArrCatchID = null;

    [TypeInfo((short)5, (ushort)65535)]
    public int[] ArrGold = null;

    [TypeInfo((short)6, (ushort)65535)]
    public uint[] ArrAwardID = null;
}

/// <summary>
/// PBoxMulti is a ushort, unlike the uint Multi fields of the hero and launcher classes.
/// </summary>
public class SC_GR_PBoxMultiChange : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort PBoxID = 0;

    [TypeInfo((short)1)]
    public ushort PBoxMulti = 0;
}

public class SC_GR_IncomeSrc : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public ushort SrcType = 0;

    [TypeInfo((short)2)]
    public uint SrcCfgID = 0u;

    [TypeInfo((short)3)]
    public ushort SrcID = 0;

    [TypeInfo((short)4)]
    public uint FishCfgID = 0u;

    [TypeInfo((short)5)]
    public long InCome = 0L;
}

/// <summary>
/// Immediate is the only bool in the classes above SC_GR_WorldBossComing and starts as false.
/// </summary>
public class SC_GR_CatchPandora : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public ushort FishID = 0;

    [TypeInfo((short)2)]
    public uint RealFishCfgID = 0u;

    [TypeInfo((short)3)]
    public bool Immediate = false;
}

public class SC_GR_SkillRefresh : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public ushort Handler = 0;

    [TypeInfo((short)2)]
    public uint SkillCfgID = 0u;
}

/// <summary>
/// Param1 and Param2 are uint while Param3 and Param4 are long, so a value wider than 32 bits fits
/// only in the last two.
/// </summary>
public class SC_GR_ErrorCode : NetCmdBase
{
    [TypeInfo((short)0)]
    public uint ErrorID = 0u;

    [TypeInfo((short)1)]
    public uint Param1 = 0u;

    [TypeInfo((short)2)]
    public uint Param2 = 0u;

    [TypeInfo((short)3)]
    public long Param3 = 0L;

    [TypeInfo((short)4)]
    public long Param4 = 0L;
}

/// <summary>
/// ErrorID is a byte here but a uint in SC_GR_ErrorCode, so one cannot be stored in the other
/// without a range check.
/// </summary>
public class SC_GR_QuickSell : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public long GetScore = 0L;

    [TypeInfo((short)2)]
    public byte ErrorID = 0;
}

public class SC_GR_SyncPlayingScore : NetCmdBase
{
    [TypeInfo((short)0)]
    public ushort ChairID = 0;

    [TypeInfo((short)1)]
    public long UserScore = 0L;
}

/// <summary>
/// All three fields are uint, so level and experience cannot be negative.
/// </summary>
public class SC_GR_SyncPlayerLevelExp : NetCmdBase
{
    [TypeInfo((short)0)]
    public uint UserID = 0u;

    [TypeInfo((short)1)]
    public uint UserLevel = 0u;

    [TypeInfo((short)2)]
    public uint Experience = 0u;
}

public class SC_GR_NotifyLevelAward : NetCmdBase
{
    [TypeInfo((short)0)]
    public uint UserLevel = 0u;

    [TypeInfo((short)1)]
    public uint Award = 0u;
}

/// <summary>
/// ExtraTime starts as false and KillerName as null; KillerName is the string paired with 32 rather
/// than 128.
/// </summary>
public class SC_GR_WorldBossComing : NetCmdBase
{
    [TypeInfo((short)0)]
    public uint ActivityID = 0u;

    [TypeInfo((short)1)]
    public uint StartTime = 0u;

    [TypeInfo((short)2)]
    public uint EndTime = 0u;

    [TypeInfo((short)3)]
    public long Jackpot = 0L;

    [TypeInfo((short)4)]
    public bool ExtraTime = false;

    [TypeInfo((short)5, (ushort)32)]
    public string KillerName = null;
}

/// <summary>
/// UserCostList holds tagUserWBData entries, the element type also used by both lists in
/// SC_GR_WorldBossRank.
/// </summary>
public class SC_GR_WorldBossSync : NetCmdBase
{
    [TypeInfo((short)0)]
    public uint ActivityID = 0u;

    [TypeInfo((short)1)]
    public long PublicJackpot = 0L;

    [TypeInfo((short)2, (ushort)65535)]
    public tagUserWBData[] UserCostList = null;
}

/// <summary>
/// Both jackpot amounts are signed 64-bit.
/// </summary>
public class SC_GR_WorldBossJackpot : NetCmdBase
{
    [TypeInfo((short)0)]
    public uint ActivityID = 0u;

    [TypeInfo((short)1)]
    public long PublicJackpot = 0L;

    [TypeInfo((short)2)]
    public long TableJackpot = 0L;
}

/// <summary>
/// MyGainIndex and MyCostIndex are ushort, so they top out at 65535, whereas the gain and cost
/// amounts are long.
/// </summary>
public class SC_GR_WorldBossRank : NetCmdBase
{
    [TypeInfo((short)0, (ushort)65535)]
    public tagUserWBData[] GainList = null;

    [TypeInfo((short)1, (ushort)65535)]
    public tagUserWBData[] CostList = null;

    [TypeInfo((short)2)]
    public long MyGain = 0L;

    [TypeInfo((short)3)]
    public long MyCost = 0L;

    [TypeInfo((short)4)]
    public ushort MyGainIndex = 0;

    [TypeInfo((short)5)]
    public ushort MyCostIndex = 0;

    [TypeInfo((short)6)]
    public long Jackpot = 0L;
}
