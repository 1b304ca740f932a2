/*
 * Declares the client-to-server command payloads as plain classes derived from NetCmdBase, each
 * holding only public fields and no methods. Every field carries a TypeInfo attribute whose first
 * argument counts up from 0 in declaration order within its class, and strings and arrays add a
 * second argument. By content the classes fall into in-room firing, collision, launcher, skill,
 * item, hero, lottery and fry requests; betting and banker requests; a second set of fire, catch,
 * heartbeat and config commands; and account, logon, mail, task, invite and exchange requests.
 * Nothing here builds or sends a command, so each class defines only its field order, field types
 * and attribute arguments.
 */
using System;

/// <summary>
/// Carries three UInt32 timing values: a server tick count, a client tick count and a delay, in
/// that index order.
/// </summary>
public class CS_GR_CLOCK : NetCmdBase
{
	[TypeInfo(0)] public UInt32 ServerTickCount;
	[TypeInfo(1)] public UInt32 ClientTickCount;
	[TypeInfo(2)] public UInt32 Delay;
}

/// <summary>
/// Keeps LrCfgID and LrLevel at the same indices and types as CS_GR_SetLauncherType and appends
/// LrMulti at index 2, whose UInt32 type matches Multi in CS_GR_SetLauncherMulti.
/// </summary>
public class CS_GR_InitSetting : NetCmdBase
{
	[TypeInfo(0)] public UInt32 LrCfgID;
	[TypeInfo(1)] public Byte LrLevel;
	[TypeInfo(2)] public UInt32 LrMulti;
}

/// <summary>
/// Degree is a signed Int16, whereas the later fire command sends its angle as a float; ArrBuffID
/// is the only array, with Tick and TickDelay after it.
/// </summary>
public class CS_GR_Bullet : NetCmdBase
{
	[TypeInfo(0)] public UInt16 BulletID;
	[TypeInfo(1)] public Int16 Degree;
	[TypeInfo(2)] public UInt16 LockFishID;
	[TypeInfo(3)] public Byte FishPartID;
	/// <summary>
	/// Every array in the CS_GR_ classes uses 65535 as its second TypeInfo argument, which is also
	/// the largest UInt16 value.
	/// </summary>
	[TypeInfo(4, 65535)] public UInt32[] ArrBuffID;
	[TypeInfo(5)] public UInt32 Tick;
	[TypeInfo(6)] public UInt32 TickDelay;
}

/// <summary>
/// Collision reports here share one shape: a chair ID, the ID of what hit, an ArrFishID array and a
/// trailing UInt16 CheckCode; the skill and item versions use CacheID in place of BulletID, and the
/// item version inserts ItemCfgID before the array.
/// </summary>
public class CS_GR_BulletCollide : NetCmdBase
{
	[TypeInfo(0)] public UInt16 ChairID;
	[TypeInfo(1)] public UInt16 BulletID;
	[TypeInfo(2, 65535)] public UInt16[] ArrFishID;
	[TypeInfo(3)] public UInt16 CheckCode;
}

public class CS_GR_SetLauncherType : NetCmdBase
{
	[TypeInfo(0)] public UInt32 LrCfgID;
	[TypeInfo(1)] public Byte LrLevel;
}

public class CS_GR_SetLauncherMulti : NetCmdBase
{
	[TypeInfo(0)] public UInt32 Multi;
}

/// <summary>
/// Position goes as two floats and direction as an Int16 Angle, the same three types
/// CS_GR_UseItemSkill uses for its xPos, yPos and Angle.
/// </summary>
public class CS_GR_LauncherSkill : NetCmdBase
{
	[TypeInfo(0)] public float xPos;
	[TypeInfo(1)] public float yPos;
	[TypeInfo(2)] public Int16 Angle;
}

public class CS_GR_LrSkillCollide : NetCmdBase
{
	[TypeInfo(0)] public UInt16 ChairID;
	[TypeInfo(1)] public UInt16 CacheID;
	[TypeInfo(2, 65535)] public UInt16[] ArrFishID;
	[TypeInfo(3)] public UInt16 CheckCode;
}

/// <summary>
/// Carries both a fish target, the same UInt16 FishID and Byte FishPartID pair that CS_GR_Bullet
/// uses, and a position with angle; AutoUse is the only bool field in the file.
/// </summary>
public class CS_GR_UseItemSkill : NetCmdBase
{
	[TypeInfo(0)] public UInt32 ItemCfgID;
	[TypeInfo(1)] public UInt16 FishID;
	[TypeInfo(2)] public Byte FishPartID;
	[TypeInfo(3)] public float xPos;
	[TypeInfo(4)] public float yPos;
	[TypeInfo(5)] public Int16 Angle;
	[TypeInfo(6)] public bool AutoUse;
}

public class CS_GR_ItemSkillCollide : NetCmdBase
{
	[TypeInfo(0)] public UInt16 ChairID;
	[TypeInfo(1)] public UInt16 CacheID;
	[TypeInfo(2)] public UInt32 ItemCfgID;
	[TypeInfo(3, 65535)] public UInt16[] ArrFishID;
	[TypeInfo(4)] public UInt16 CheckCode;
}

/// <summary>
/// Count is a UInt16, so it cannot exceed 65535, while Price is a signed Int32.
/// </summary>
public class CS_GR_ItemBuy : NetCmdBase
{
	[TypeInfo(0)] public UInt32 CfgID;
	[TypeInfo(1)] public UInt16 Count;
	[TypeInfo(2)] public Int32 Price;
}

/// <summary>
/// Unlike the other collision reports it puts its own ID before ChairID and has no CheckCode;
/// CS_GR_SpecFishCollide likewise ends at the array.
/// </summary>
public class CS_GR_PBoxCollide : NetCmdBase
{
	[TypeInfo(0)] public UInt16 PBoxID;
	[TypeInfo(1)] public UInt16 ChairID;
	[TypeInfo(2, 65535)] public UInt16[] ArrFishID;
}

public class CS_GR_ItemHero : NetCmdBase
{
	[TypeInfo(0)] public UInt32 ItemCfgID;
}

/// <summary>
/// Packs eleven fields: Speed as UInt16, six floats (D1 to D3 then X, Y, Z) at indices 2 to 7, Anim
/// and FishID as UInt16 and TickCount as UInt32.
/// </summary>
public class CS_GR_HeroSync : NetCmdBase
{
	[TypeInfo(0)] public UInt32 HeroCfgID;
	[TypeInfo(1)] public UInt16 Speed;
	[TypeInfo(2)] public float D1;
	[TypeInfo(3)] public float D2;
	[TypeInfo(4)] public float D3;
	[TypeInfo(5)] public float X;
	[TypeInfo(6)] public float Y;
	[TypeInfo(7)] public float Z;
	[TypeInfo(8)] public UInt16 Anim;
	[TypeInfo(9)] public UInt16 FishID;
	[TypeInfo(10)] public UInt32 TickCount;
}

/// <summary>
/// CS_GR_HeroCollideEx repeats these five fields in the same order, each one index higher behind a
/// leading Multi.
/// </summary>
public class CS_GR_HeroCollide : NetCmdBase
{
	[TypeInfo(0)] public UInt16 BulletID;
	[TypeInfo(1)] public UInt32 HeroCfgID;
	[TypeInfo(2)] public UInt32 ActionID;
	[TypeInfo(3, 65535)] public UInt16[] ArrFishID;
	[TypeInfo(4)] public UInt16 CheckCode;
}

/// <summary>
/// CS_GR_HeroBulletEx repeats these seven fields at indices 1 to 7 after its Multi field.
/// </summary>
public class CS_GR_HeroBullet : NetCmdBase
{
	[TypeInfo(0)] public UInt32 HeroCfgID;
	[TypeInfo(1)] public UInt32 ActionID;
	[TypeInfo(2)] public UInt16 BulletID;
	[TypeInfo(3)] public UInt16 LockFishID;
	[TypeInfo(4)] public float X;
	[TypeInfo(5)] public float Y;
	[TypeInfo(6)] public float Z;
}

/// <summary>
/// In place of the single BulletID and Degree of CS_GR_Bullet it holds ArrBulletID and ArrDegree
/// arrays at indices 0 and 1, while LockFishID, FishPartID, ArrBuffID, Tick and TickDelay keep
/// CS_GR_Bullet's indices and types.
/// </summary>
public class CS_GR_BranchBullet : NetCmdBase
{
	[TypeInfo(0, 65535)] public UInt16[] ArrBulletID;
	[TypeInfo(1, 65535)] public Int16[] ArrDegree;
	[TypeInfo(2)] public UInt16 LockFishID;
	[TypeInfo(3)] public Byte FishPartID;
	[TypeInfo(4, 65535)] public UInt32[] ArrBuffID;
	[TypeInfo(5)] public UInt32 Tick;
	[TypeInfo(6)] public UInt32 TickDelay;
}

public class CS_GR_SpecFishCollide : NetCmdBase
{
	[TypeInfo(0)] public UInt16 ChairID;
	[TypeInfo(1)] public UInt16 SpecFishID;
	[TypeInfo(2, 65535)] public UInt16[] ArrFishID;
}

/// <summary>
/// This and the other field-less classes below declare nothing of their own, so whatever they carry
/// comes only from NetCmdBase.
/// </summary>
public class CS_GR_QuickSell : NetCmdBase
{
}

public class CS_GR_WorldBossRank : NetCmdBase
{
}

public class CS_GR_LotteryTicket : NetCmdBase
{
}

public class CS_GR_LotteryAward : NetCmdBase
{
}

/// <summary>
/// The only lottery class with fields, holding two UInt32 values, TicketTime and LotteryTick.
/// </summary>
public class CS_GR_Lottery : NetCmdBase
{
	[TypeInfo(0)] public UInt32 TicketTime;
	[TypeInfo(1)] public UInt32 LotteryTick;
}

public class CS_GR_Safe : NetCmdBase
{
}

public class CS_GR_DayLotteryTicket : NetCmdBase
{
}

public class CS_GR_DayLotteryAward : NetCmdBase
{
}

public class CS_GR_ActiveLuckyCard : NetCmdBase
{
}

public class CS_GR_QueryLuckyCardItemStat : NetCmdBase
{
}

public class CS_GR_BossAwardOver : NetCmdBase
{
}

public class CS_GR_HeroCallEx: NetCmdBase
{
	
}
public class CS_GR_HeroCollideEx : NetCmdBase
{
	/// <summary>
	/// Multi takes index 0, so every field shared with CS_GR_HeroCollide sits one index higher
	/// here.
	/// </summary>
	[TypeInfo(0)] public UInt32 Multi;
	[TypeInfo(1)] public UInt16 BulletID;
	[TypeInfo(2)] public UInt32 HeroCfgID;
	[TypeInfo(3)] public UInt32 ActionID;
	[TypeInfo(4, 65535)] public UInt16[] ArrFishID;
	[TypeInfo(5)] public UInt16 CheckCode;
}
public class CS_GR_HeroBulletEx : NetCmdBase
{
	[TypeInfo(0)] public UInt32 Multi;
	[TypeInfo(1)] public UInt32 HeroCfgID;
	[TypeInfo(2)] public UInt32 ActionID;
	[TypeInfo(3)] public UInt16 BulletID;
	[TypeInfo(4)] public UInt16 LockFishID;
	[TypeInfo(5)] public float X;
	[TypeInfo(6)] public float Y;
	[TypeInfo(7)] public float Z;
}
/// <summary>
/// ID is a signed Int32 and Type a Byte, whereas CS_GR_OperateFry and CS_GR_ComposeFry refer to fry
/// by Int64 values.
/// </summary>
public class CS_GR_ProductFry : NetCmdBase
{
	[TypeInfo(0)] public Int32 ID;
	[TypeInfo(1)] public Byte Type;
}
public class CS_GR_OperateFry : NetCmdBase
{
	[TypeInfo(0)] public Int64 UniqueCode;
	[TypeInfo(1)] public Int32 OperType;
}
/// <summary>
/// Takes exactly five Int64 values as separate fields rather than an array, so the count is fixed
/// by the class shape.
/// </summary>
public class CS_GR_ComposeFry : NetCmdBase
{
	[TypeInfo(0)] public Int64 Fry1;
	[TypeInfo(1)] public Int64 Fry2;
	[TypeInfo(2)] public Int64 Fry3;
	[TypeInfo(3)] public Int64 Fry4;
	[TypeInfo(4)] public Int64 Fry5;
}
public class CS_GR_MonthCardAward : NetCmdBase
{
}

public class CS_GR_GoldPig : NetCmdBase
{
}
public class CS_GR_IncomeReport : NetCmdBase
{
}
// 发送下注
public class CMD_C_PlaceJetton_fqzs:NetCmdBase
{
	//下注类型
	[TypeInfo(0)] public Byte JettonArea;
	//下注数目
	[TypeInfo(1)] public Int64 JettonScore;
}
// 清除下注
public class CMD_C_ClearJetton_fqzs:NetCmdBase
{
}
//续押
public class CMD_C_AgainJetton_fqzs:NetCmdBase
{
	/// <summary>
	/// The second TypeInfo argument here is 11, and each element is an Int64 like JettonScore in
	/// CMD_C_PlaceJetton_fqzs.
	/// </summary>
	[TypeInfo(0,11)] public Int64[] AreaJetton;
}
//申请上庄
public class CMD_C_ApplyBanker_fqzs:NetCmdBase
{
}
//取消上庄
public class CMD_C_CancelBanker_fqzs:NetCmdBase
{
}

/// <summary>
/// Both fields are single Bytes rather than bool, even though the comment on all_score describes a
/// yes-or-no choice.
/// </summary>
public class CMD_C_ExchangeFishScore_lkpy : NetCmdBase
{
	//换分类型
	[TypeInfo(0)]
	public Byte increase;
	//是否全部
	[TypeInfo(1)]
	public Byte all_score;
}

/// <summary>
/// Uses snake_case names and a float angle, unlike the CS_GR_ firing commands, and sends the locked
/// fish as a string with second TypeInfo argument 12 rather than as a numeric ID.
/// </summary>
public class CMD_C_UserFire_lkpy : NetCmdBase
{
	//防止多开辅助
	[TypeInfo(0)]
	public UInt32 key;
	//子弹类型
	[TypeInfo(1)]
	public Int32 bullet_kind;
	//发炮角度
	[TypeInfo(2)]
	public float angle;
	//炮倍数
	[TypeInfo(3)]
	public Int32 bullet_mulriple;
	//锁定鱼
	[TypeInfo(4,12)]
	public string szlock_fish_id;
	//子弹客户端ID
	[TypeInfo(5)]
	public Int32 chair_bullet_id;
}

/// <summary>
/// bullet_kind and bullet_mulriple match CMD_C_UserFire_lkpy in name and type, while para here is a
/// UInt64 where that command's key is a UInt32.
/// </summary>
public class CMD_C_CatchFish_lkpy : NetCmdBase
{
	//防止多开辅助
	[TypeInfo(0)]
	public UInt64 para;
	//桌子位置
	[TypeInfo(1)]
	public UInt16 chair_id;
	//子弹类型
	[TypeInfo(2)]
	public Int32 bullet_kind;
	//碰撞子弹ID
	[TypeInfo(3)]
	public Int32 bullet_id;
	//炮倍数
	[TypeInfo(4)]
	public Int32 bullet_mulriple;
	//fish id
	[TypeInfo(5)]
	public Int32 fish_count;
	/// <summary>
	/// fish_id is declared with 2 as its second TypeInfo argument, independent of fish_count, so
	/// nothing in this class ties the two values together.
	/// </summary>
	[TypeInfo(6,2)]
	public Int32[] fish_id;
}
/// <summary>
/// Reports a sweep with the sweeping fish's ID, a fire level, a count and then the caught fish IDs.
/// </summary>
public class CMD_C_CatchSweepFish_lkpy:NetCmdBase
{
	//桌子位置
	[TypeInfo(0)]
	public UInt16 chair_id;
	//扫射鱼
	[TypeInfo(1)]
	public Int32 fish_id;
	[TypeInfo(2)]
	public Int32 fire_level;
	[TypeInfo(3)]
	public Int32 catch_fish_count;
	/// <summary>
	/// This is the only TypeInfo in the file whose second argument is a bool instead of a number;
	/// catch_fish_count directly precedes it.
	/// </summary>
	[TypeInfo(4, true)]
	public Int32[] catch_fish_id;
}


/// <summary>
/// Holds the same three UInt32 values as CS_GR_CLOCK but with the client tick at index 0 and the
/// server tick at index 1, the reverse of CS_GR_CLOCK.
/// </summary>
public class CMD_C_HeartBeat_lkpy : NetCmdBase
{
	//客户端时间
	[TypeInfo(0)]
	public UInt32 client_tick_count;
	//服务器时间
	[TypeInfo(1)]
	public UInt32 server_tick_count;
	//网络延时 毫秒
	[TypeInfo(2)]
	public UInt32 delay;
}

/// <summary>
/// cfg_type and cfg use C# int, the same 32-bit type as the Int32 used elsewhere.
/// </summary>
public class CMD_C_ClientCfg_lkpy : NetCmdBase
{
	//游戏设置类型
	[TypeInfo(0)]
	public int cfg_type;
	//游戏设置
	[TypeInfo(1)]
	public int cfg;
}
//购买炮弹
public class CS_GR_BuyPuffer:NetCmdBase
{
	//炮弹分类
	[TypeInfo(0)]
	public Byte PufferType;
}
//攻击
public class CS_GR_Attack:NetCmdBase
{
	//炮弹分类
	[TypeInfo(0)]
	public Byte PufferType;
	//多开防护码
	[TypeInfo(1)]
	public UInt32 AttackType;
}
//出售炮弹
public class CS_GR_SellPuffer:NetCmdBase
{
	//炮弹分类
	[TypeInfo(0)]
	public Byte PufferType;
}

public class CMD_GP_GetList : NetCmdBase
{
}

public class CMD_GP_Heart : NetCmdBase
{
}

public class CMD_GP_Validate : NetCmdBase
{
}

/// <summary>
/// Strings carry fixed second arguments: 13 for MacID, 33 for MachineID, Password and CheckParam,
/// 128 for MachineIDEx and 32 for Accounts; the register and mobile commands reuse these numbers
/// for same-named fields.
/// </summary>
public class CMD_GP_LogonAccounts : NetCmdBase
{
	[TypeInfo(0)] public UInt32 PlazaVersion;
	[TypeInfo(1)] public UInt32 ClientAddress;
	[TypeInfo(2, 13)] public string MacID;
	[TypeInfo(3, 33)] public string MachineID;
	[TypeInfo(4, 128)] public string MachineIDEx;
	[TypeInfo(5, 33)] public string Password;
	[TypeInfo(6, 32)] public string Accounts;
	[TypeInfo(7)] public Byte ValidateFlags;
	[TypeInfo(8, 33)] public string CheckParam;
	[TypeInfo(9)] public UInt32 GameID;
	[TypeInfo(10)] public Int32 PlatformID;
}

/// <summary>
/// The largest command in the file at 22 fields, with LoginPassword and InsurePassword as separate
/// 33-argument strings and ClientFrom as a UInt16.
/// </summary>
public class CMD_GP_RegisterAccounts : NetCmdBase
{
	[TypeInfo(0)] public UInt32 PlazaVersion;
	[TypeInfo(1)] public UInt32 ClientAddress;
	[TypeInfo(2)] public UInt32 SpreaderID;
	[TypeInfo(3, 33)] public string MachineID;
	[TypeInfo(4, 128)] public string MachineIDEx;
	[TypeInfo(5, 33)] public string LoginPassword;
	[TypeInfo(6, 33)] public string InsurePassword;
	[TypeInfo(7)] public UInt16 FaceID;
	[TypeInfo(8)] public Byte Gender;
	[TypeInfo(9, 32)] public string Accounts;
	[TypeInfo(10, 32)] public string Nickname;
	[TypeInfo(11, 19)] public string PassportID;
	[TypeInfo(12, 16)] public string Compellation;
	[TypeInfo(13, 32)] public string Question;
	[TypeInfo(14, 17)] public string QuestionAnser;
	[TypeInfo(15, 12)] public string MobilePhone;
	[TypeInfo(16, 16)] public string QQ;
	[TypeInfo(17)] public Byte ValidateFlags;
	[TypeInfo(18)] public UInt16 ClientFrom;
	[TypeInfo(19, 33)] public string CheckParam;
	[TypeInfo(20)] public UInt32 GameID;
	[TypeInfo(21)] public Int32 PlatformID;
}

public class CMD_GP_VerifyAccounts : NetCmdBase
{
	[TypeInfo(0, 32)] public string Accounts;
}

public class CMD_GP_VerifyNickName : NetCmdBase
{
	[TypeInfo(0, 32)] public string NickName;
}

public class CMD_GP_ChangeNickName : NetCmdBase
{
	[TypeInfo(0, 32)] public string NickName;
	[TypeInfo(1)] public UInt32 UserID;
	[TypeInfo(2, 32)] public string ItemCode;
	[TypeInfo(3)] public UInt32 ItemID;
	[TypeInfo(4, 33)] public string MachineID;
	[TypeInfo(5, 33)] public string LogonCode;
}

/// <summary>
/// Indices 0 to 5 have the same types as in CMD_GP_MobileRegister, though the address field is
/// named ClientAddr here.
/// </summary>
public class CMD_GP_TouristReg : NetCmdBase
{
	[TypeInfo(0)] public UInt32 PlazaVersion;
	[TypeInfo(1)] public UInt16 DeviceType;
	[TypeInfo(2)] public UInt16 From;
	[TypeInfo(3)] public UInt32 SpreaderID;
	[TypeInfo(4)] public UInt32 CurTime;
	[TypeInfo(5)] public UInt32 ClientAddr;
	[TypeInfo(6, 33)] public string MachineID;
	[TypeInfo(7, 33)] public string CheckParam;
}

/// <summary>
/// Uses prefixed names like dwUserID and szLogonPass; its string arguments match the equivalents in
/// CMD_GP_RegisterAccounts, for example 19 for the passport ID and 12 for the phone.
/// </summary>
public class CMD_GP_PerfectInfo : NetCmdBase
{
	[TypeInfo(0)] public UInt32 dwUserID;
	[TypeInfo(1)] public Byte cbGender;
	[TypeInfo(2, 32)] public string szAccounts;
	[TypeInfo(3, 32)] public string szNickName;
	[TypeInfo(4, 19)] public string szPassPortID;
	[TypeInfo(5, 16)] public string szCompellation;
	[TypeInfo(6, 12)] public string szPhone;
	[TypeInfo(7, 33)] public string szMachineID;
	[TypeInfo(8, 33)] public string szLogonPass;
	[TypeInfo(9, 33)] public string szCheckParam;
}

public class CMD_GP_MobileRegister : NetCmdBase
{
	[TypeInfo(0)] public UInt32 PlazaVersion;
	[TypeInfo(1)] public UInt16 DeviceType;
	[TypeInfo(2)] public UInt16 From;
	[TypeInfo(3)] public UInt32 SpreaderID;
	[TypeInfo(4)] public UInt32 CurTime;
	[TypeInfo(5)] public UInt32 ClientAddress;
	[TypeInfo(6, 32)] public string Accounts;
	[TypeInfo(7, 33)] public string szMachineID;
	[TypeInfo(8, 33)] public string Password;
	/// <summary>
	/// Every VerifyCode string in the file uses 7 as its second TypeInfo argument.
	/// </summary>
	[TypeInfo(9, 7)] public string VerifyCode;
	[TypeInfo(10, 33)] public string CheckParam;
	[TypeInfo(11)] public UInt32 ClientGameID;
	[TypeInfo(12)] public Int32 PlatformID;
}

public class CMD_GP_MobileModifyPassword : NetCmdBase
{
	[TypeInfo(0)] public UInt32 CurTime;
	[TypeInfo(1)] public UInt32 ClientAddress;
	[TypeInfo(2, 32)] public string Accounts;
	[TypeInfo(3, 33)] public string szMachineID;
	[TypeInfo(4, 33)] public string Password;
	[TypeInfo(5, 7)] public string VerifyCode;
	[TypeInfo(6, 33)] public string CheckParam;
}

/// <summary>
/// Matches CMD_GP_MobileModifyPassword field for field through index 6, then appends GameID and
/// PlatformID, the same two trailing fields as CMD_GP_LogonAccounts.
/// </summary>
public class CMD_GP_MobileVerifyLogon : NetCmdBase
{
	[TypeInfo(0)] public UInt32 CurTime;
	[TypeInfo(1)] public UInt32 ClientAddress;
	[TypeInfo(2, 32)] public string Accounts;
	[TypeInfo(3, 33)] public string szMachineID;
	[TypeInfo(4, 33)] public string Password;
	[TypeInfo(5, 7)] public string VerifyCode;
	[TypeInfo(6, 33)] public string CheckParam;
	[TypeInfo(7)] public UInt32 GameID;
	[TypeInfo(8)] public Int32 PlatformID;
}

public class CMD_GP_LogonFinish : NetCmdBase
{
}

public class CMD_GP_ModifyUnderWrite : NetCmdBase
{
	[TypeInfo(0)] public UInt32 UserID;
	[TypeInfo(1, 32)] public string UnderWrite;
	[TypeInfo(2, 33)] public string szMachineID;
	[TypeInfo(3, 33)] public string LogonCode;
}

/// <summary>
/// Unlike its neighbours it ends with LogonCode but has no szMachineID field.
/// </summary>
public class CMD_GP_TouristUpgrade : NetCmdBase
{
	[TypeInfo(0)] public UInt32 UserID;
	[TypeInfo(1, 32)] public string Accounts;
	[TypeInfo(2, 33)] public string Password;
	[TypeInfo(3, 7)] public string VerifyCode;
	[TypeInfo(4, 33)] public string LogonCode;
}

/// <summary>
/// Like most requests from here on it starts with a UInt32 UserID and ends with szMachineID and
/// LogonCode, both 33-argument strings.
/// </summary>
public class CMD_GP_QueryMemberInfo : NetCmdBase
{
	[TypeInfo(0)] public UInt32 UserID;
	[TypeInfo(1, 33)] public string szMachineID;
	[TypeInfo(2, 33)] public string LogonCode;
}

public class CMD_GP_QuerySpreaderInfo : NetCmdBase
{
	[TypeInfo(0)] public UInt32 UserID;
	[TypeInfo(1, 33)] public string szMachineID;
	[TypeInfo(2, 33)] public string LogonCode;
}

public class CMD_GP_AddSpreader : NetCmdBase
{
	[TypeInfo(0)] public UInt32 UserID;
	[TypeInfo(1)] public UInt32 GameID;
	[TypeInfo(2, 33)] public string szMachineID;
	[TypeInfo(3, 33)] public string LogonCode;
}

public class CMD_GP_GetSpreaderGift : NetCmdBase
{
	[TypeInfo(0)] public UInt32 UserID;
	[TypeInfo(1)] public UInt32 ConfigID;
	[TypeInfo(2, 33)] public string szMachineID;
	[TypeInfo(3, 33)] public string LogonCode;
}

public class CMD_GP_GetBindSpreaderGift : NetCmdBase
{
	[TypeInfo(0)] public UInt32 UserID;
	[TypeInfo(1, 33)] public string szMachineID;
	[TypeInfo(2, 33)] public string LogonCode;
}

public class CMD_GP_Exchange : NetCmdBase
{
	[TypeInfo(0)] public UInt32 UserID;
	[TypeInfo(1)] public UInt32 ConfigID;
	[TypeInfo(2)] public UInt32 Number;
	[TypeInfo(3, 33)] public string szMachineID;
	[TypeInfo(4, 33)] public string LogonCode;
}

/// <summary>
/// Same as CMD_GP_Exchange with an szAccounts string inserted at index 3, pushing szMachineID and
/// LogonCode to indices 4 and 5.
/// </summary>
public class CMD_GP_ExchangeEx : NetCmdBase
{
	[TypeInfo(0)] public UInt32 UserID;
	[TypeInfo(1)] public UInt32 ConfigID;
	[TypeInfo(2)] public UInt32 Number;
	[TypeInfo(3, 33)] public string szAccounts;
	[TypeInfo(4, 33)] public string szMachineID;
	[TypeInfo(5, 33)] public string LogonCode;
}

public class CMD_GP_ExchangeList : NetCmdBase
{
	[TypeInfo(0)] public UInt32 UserID;
	[TypeInfo(1, 33)] public string szMachineID;
	[TypeInfo(2, 33)] public string LogonCode;
}

public class CMD_GP_QueryExchangeGoodsNum : NetCmdBase
{
	[TypeInfo(0)] public UInt32 UserID;
	[TypeInfo(1, 33)] public string szMachineID;
	[TypeInfo(2, 33)] public string LogonCode;
}

public class CMD_GP_QueryMail : NetCmdBase
{
	[TypeInfo(0)] public UInt32 UserID;
	[TypeInfo(1, 33)] public string szMachineID;
	[TypeInfo(2, 33)] public string LogonCode;
}

public class CMD_GP_OperateMail : NetCmdBase
{
	[TypeInfo(0)] public UInt32 UserID;
	[TypeInfo(1)] public UInt32 MailID;
	[TypeInfo(2)] public Byte Type;
	[TypeInfo(3, 33)] public string szMachineID;
	[TypeInfo(4, 33)] public string LogonCode;
}

/// <summary>
/// Sends only the machine ID, with no UserID or LogonCode.
/// </summary>
public class CMD_GP_QueryRankList : NetCmdBase
{
	[TypeInfo(0, 33)] public string szMachineID;
}

public class CMD_GP_QueryTask : NetCmdBase
{
	[TypeInfo(0)] public UInt32 UserID;
	[TypeInfo(1, 33)] public string szMachineID;
	[TypeInfo(2, 33)] public string LogonCode;
}

public class CMD_GP_TaskEnergyGet : NetCmdBase
{
	[TypeInfo(0)] public UInt32 UserID;
	[TypeInfo(1)] public UInt32 TaskID;
	[TypeInfo(2, 33)] public string szMachineID;
	[TypeInfo(3, 33)] public string LogonCode;
}

public class CMD_GP_TaskAward : NetCmdBase
{
	[TypeInfo(0)] public UInt32 UserID;
	[TypeInfo(1)] public UInt32 ConfID;
	[TypeInfo(2, 33)] public string szMachineID;
	[TypeInfo(3, 33)] public string LogonCode;
}

public class CMD_GP_QueryDayWin : NetCmdBase
{
	[TypeInfo(0)] public UInt32 UserID;
	[TypeInfo(1, 33)] public string szMachineID;
	[TypeInfo(2, 33)] public string LogonCode;
}

public class CMD_GP_QueryInviteRecord : NetCmdBase
{
	[TypeInfo(0)] public UInt32 UserID;
	[TypeInfo(1, 33)] public string szMachineID;
	[TypeInfo(2, 33)] public string LogonCode;
}

public class CMD_GP_QueryInviteAwardRecord : NetCmdBase
{
	[TypeInfo(0)] public UInt32 UserID;
	[TypeInfo(1, 33)] public string szMachineID;
	[TypeInfo(2, 33)] public string LogonCode;
}

/// <summary>
/// Has the shape of CMD_GP_TaskAward with a UInt16 Times added after ConfID.
/// </summary>
public class CMD_GP_InviteAwardGet : NetCmdBase
{
	[TypeInfo(0)] public UInt32 UserID;
	[TypeInfo(1)] public UInt32 ConfID;
	[TypeInfo(2)] public UInt16 Times;
	[TypeInfo(3, 33)] public string szMachineID;
	[TypeInfo(4, 33)] public string LogonCode;
}

public class CMD_GP_QueryInviteRank : NetCmdBase
{
	[TypeInfo(0)] public UInt32 UserID;
	[TypeInfo(1, 33)] public string szMachineID;
	[TypeInfo(2, 33)] public string LogonCode;
}

public class CMD_GP_QueryNovicePay : NetCmdBase
{
	[TypeInfo(0)] public UInt32 UserID;
	[TypeInfo(1, 33)] public string szMachineID;
	[TypeInfo(2, 33)] public string LogonCode;
}

/// <summary>
/// Takes both UserID and GameID as UInt32 values ahead of the usual machine ID and logon code.
/// </summary>
public class CMD_GP_QueryUser : NetCmdBase
{
	[TypeInfo(0)] public UInt32 UserID;
	[TypeInfo(1)] public UInt32 GameID;
	[TypeInfo(2, 33)] public string szMachineID;
	[TypeInfo(3, 33)] public string LogonCode;
}
