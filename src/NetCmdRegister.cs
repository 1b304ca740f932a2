/// <summary>
/// Registers a long, fixed list of message types, each paired with a NetCmdType value, by handing
/// every pair to NetCmdMapping.InitCmdTypeInfo through a private generic wrapper. RegisterCmd makes
/// all 474 registration calls one after another in the listed order and folds their bool results
/// into one flag, so it returns true only if all of them returned true. The class keeps no state of
/// its own; whatever a registration records lives in NetCmdMapping, which also decides what happens
/// when a value is registered more than once, as many values here are.
/// </summary>
public class NetCmdRegister
{
	/// <summary>
	/// Takes no input and works only through NetCmdMapping, so its result depends only on what that
	/// mapping reports for each pair. A false result means at least one call returned false, but it
	/// does not say which one, and all later lines still ran. No exception is caught here. If any
	/// registration throws, the exception leaves this method at once, the remaining lines never
	/// run, and nothing is returned.
	/// </summary>
	public static bool RegisterCmd()
	{
		// The flag starts at true because true is the identity for &. With no failures it stays
		// true through every line. Example: if the call for CS_GR_Bullet returns false, flag
		// becomes false there. Every later call still runs, because & on bool evaluates both
		// operands, unlike &&. Since false & x is false, the method then returns false whatever
		// the rest report.
		bool flag = true;
		// The generic argument picks the message type and the argument gives its NetCmdType value.
		// The constraint on InitCmdTypeInfo means any type added to this list must derive from
		// NetCmdBase and have a public parameterless constructor, or the file will not compile.
		// This first block pairs CS_GR_ types with SUB_C_ values, mostly one value per type.
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_CLOCK>(NetCmdType.SUB_C_CLOCK);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_InitSetting>(NetCmdType.SUB_C_INITSETTING);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_Bullet>(NetCmdType.SUB_C_BULLET);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_BulletCollide>(NetCmdType.SUB_C_BULLET_COLLIDE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_SetLauncherType>(NetCmdType.SUB_C_SET_LAUNCHER);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_SetLauncherMulti>(NetCmdType.SUB_C_SET_LR_MULTI);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_LauncherSkill>(NetCmdType.SUB_C_LAUNCHER_SKILL);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_LrSkillCollide>(NetCmdType.SUB_C_LR_SKILL_COLLIDE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_UseItemSkill>(NetCmdType.SUB_C_ITEM_SKILL);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_ItemSkillCollide>(NetCmdType.SUB_C_ITEM_SKILL_COLLIDE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_ItemBuy>(NetCmdType.SUB_C_ITEM_BUY);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_PBoxCollide>(NetCmdType.SUB_C_PIRATE_BOX_Collide);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_ItemHero>(NetCmdType.SUB_C_ITEM_HERO);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_HeroSync>(NetCmdType.SUB_C_HERO_SYNC);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_HeroCollide>(NetCmdType.SUB_C_HERO_COLLIDE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_HeroBullet>(NetCmdType.SUB_C_HERO_BULLET);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_BranchBullet>(NetCmdType.SUB_C_BRANCH_BULLET);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_SpecFishCollide>(NetCmdType.SUB_C_SPECFISHCOLLIDE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_QuickSell>(NetCmdType.SUB_C_QUICKSELL);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_WorldBossRank>(NetCmdType.SUB_C_WORLDBOSS_RANK);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_LotteryTicket>(NetCmdType.SUB_C_LOTTERY_TICKET);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_LotteryAward>(NetCmdType.SUB_C_LOTTERY_AWARD);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_Lottery>(NetCmdType.SUB_C_LOTTERY);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_Safe>(NetCmdType.SUB_C_SAFE);
		// SUB_C_DAY_LOTTERY_TICKET and SUB_C_DAY_LOTTERY_AWARD are passed here for CS_GR_ types.
		// They are passed again further down for the SC_GR_ types of the same names, so these two
		// values each appear twice in the list.
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_DayLotteryTicket>(NetCmdType.SUB_C_DAY_LOTTERY_TICKET);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_DayLotteryAward>(NetCmdType.SUB_C_DAY_LOTTERY_AWARD);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_ActiveLuckyCard>(NetCmdType.SUB_C_ACTIVE_LUCKY_CARD);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_QueryLuckyCardItemStat>(NetCmdType.SUB_C_QUERY_LUCKY_CARD_ITEM_STAT);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_BossAwardOver>(NetCmdType.SUB_C_BOSS_AWARD_OVER);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_HeroCallEx>(NetCmdType.SUB_C_HERO_CALL_EX);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_HeroCollideEx>(NetCmdType.SUB_C_HERO_COLLIDE_EX);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_HeroBulletEx>(NetCmdType.SUB_C_HERO_BULLET_EX);
		// This starts the SC_GR_ block. Its first entries reuse SUB_C_ values that the CS_GR_
		// block already used: the two day lottery values, the two lucky card values, and the boss
		// award over value and the three hero _EX values. That gives eight values, each registered
		// for one CS_GR_ type and one SC_GR_ type. Changing one of these values in NetCmdType
		// moves both registrations.
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_DayLotteryTicket>(NetCmdType.SUB_C_DAY_LOTTERY_TICKET);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_DayLotteryAward>(NetCmdType.SUB_C_DAY_LOTTERY_AWARD);
		// From here most SC_GR_ types get SUB_S_ values. SUB_S_LUCKY_CARD_EFECT is spelled as it
		// stands in NetCmdType, so a search for the usual spelling will not find it.
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_LotteryAdd>(NetCmdType.SUB_S_LOTTERY_ADD);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_LuckyCardEffect>(NetCmdType.SUB_S_LUCKY_CARD_EFECT);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_ACTIVE_LUCKY_CARD>(NetCmdType.SUB_C_ACTIVE_LUCKY_CARD);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_QUERY_LUCKY_CARD_ITEM_STAT>(NetCmdType.SUB_C_QUERY_LUCKY_CARD_ITEM_STAT);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_LUCKY_CARD_ITEM_NOTIFY>(NetCmdType.SUB_S_LUCKY_CARD_ITEM_NOTIFY);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_GameHero>(NetCmdType.SUB_S_GAME_HERO);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_FishItemAward>(NetCmdType.SUB_S_FISH_ITEM_AWARD);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_BossAward>(NetCmdType.SUB_S_BOSS_AWARD);
		// SC_GR_BossExtraInfo, SC_GR_BossCome, SC_GR_HeroCatchEx and SC_GR_HeroBulletEx are passed
		// the same values as CS_GR_BossAwardOver, CS_GR_HeroCallEx, CS_GR_HeroCollideEx and
		// CS_GR_HeroBulletEx above, in that order. Renaming or renumbering those SUB_C_ members
		// affects both sides.
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_BossExtraInfo>(NetCmdType.SUB_C_BOSS_AWARD_OVER);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_BossCome>(NetCmdType.SUB_C_HERO_CALL_EX);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_HeroCatchEx>(NetCmdType.SUB_C_HERO_COLLIDE_EX);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_HeroBulletEx>(NetCmdType.SUB_C_HERO_BULLET_EX);
		// A long run of SC_GR_ registrations follows in which each type gets its own SUB_S_ value
		// not used by another type in this stretch. This covers fish, bullets, launchers, items,
		// parade, hero, boss, combo, PBox, world boss, lottery and match messages.
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_AwardNotify>(NetCmdType.SUB_S_AWARD_NOTIFY);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_PlayerJoin>(NetCmdType.SUB_S_PLAYER_JOININ);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_Fish>(NetCmdType.SUB_S_FISH);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_Bullet>(NetCmdType.SUB_S_ONBULLET);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_BranchBullet>(NetCmdType.SUB_S_ONBRANCHBULLET);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_BulletCatch>(NetCmdType.SUB_S_BULLET_CATCH);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_SetLauncher>(NetCmdType.SUB_S_SET_LAUNCHER);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_SetLrMulti>(NetCmdType.SUB_S_SET_LR_MULTI);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_LauncherSkill>(NetCmdType.SUB_S_LAUNCHER_SKILL);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_LrSkillCatch>(NetCmdType.SUB_S_LR_SKILL_CATCH);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_ItemCountChange>(NetCmdType.SUB_S_ITEM_COUNT_CHANGE);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_ItemSkill>(NetCmdType.SUB_S_ITEM_SKILL);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_ItemSkillCatch>(NetCmdType.SUB_S_ITEM_SKILL_CATCH);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_OpeningParade>(NetCmdType.SUB_S_OPEN_PARADE);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_Fish2>(NetCmdType.SUB_S_FISH2);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_CircleFish>(NetCmdType.SUB_S_CIRCLEFISH);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_BeforeMapEnd>(NetCmdType.SUB_S_BEFOREMAPEND);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_OpeningParadeFish>(NetCmdType.SUB_S_OPEN_PARADE_FISH);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_GameConfig>(NetCmdType.SUB_S_GAME_CONFIG);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_CLOCK>(NetCmdType.SUB_S_CLOCK);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_HeroCall>(NetCmdType.SUB_S_HERO_CALL);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_HeroSync>(NetCmdType.SUB_S_HERO_SYNC);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_HeroBullet>(NetCmdType.SUB_S_HERO_BULLET);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_HeroCatch>(NetCmdType.SUB_S_HERO_CATCH);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_HeroLeave>(NetCmdType.SUB_S_HERO_LEAVE);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_MemberOrder>(NetCmdType.SUB_S_MEMBER_ORDER);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_LoadItemList>(NetCmdType.SUB_S_LOADITEMLIST);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_SubItemCD>(NetCmdType.SUB_S_SUBITEMCD);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_SyncBoss>(NetCmdType.SUB_S_SYNCBOSS);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_LaunchBoss>(NetCmdType.SUB_S_LAUNCHBOSS);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_BossLeave>(NetCmdType.SUB_S_BOSSLEAVE);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_SpecFish>(NetCmdType.SUB_S_SPECFISH);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_SpecFishCatch>(NetCmdType.SUB_S_SPECFISHCATCH);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_BuffSync>(NetCmdType.SUB_S_BUFFSYNC);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_ComboSync>(NetCmdType.SUB_S_COMBO_SYNC);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_ComboAward>(NetCmdType.SUB_S_COMBO_AWARD);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_OpenPBox>(NetCmdType.SUB_S_OPEN_PBOX);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_PBoxCatch>(NetCmdType.SUB_S_PBOX_CATCH);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_PBoxMultiChange>(NetCmdType.SUB_S_PBOX_MULTI_CHANGE);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_IncomeSrc>(NetCmdType.SUB_S_INCOME_SOURCE);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_CatchPandora>(NetCmdType.SUB_S_CATCHPANDORA);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_SkillRefresh>(NetCmdType.SUB_S_SKILLREFRESH);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_ErrorCode>(NetCmdType.SUB_S_ERRORCODE);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_QuickSell>(NetCmdType.SUB_S_QUICKSELL);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_SyncPlayingScore>(NetCmdType.SUB_S_SYNC_PLAYINGSCORE);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_SyncPlayerLevelExp>(NetCmdType.SUB_S_SYNC_PLAYER_LEVEL_EXP);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_NotifyLevelAward>(NetCmdType.SUB_S_NOTIFY_LEVEL_AWARD);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_WorldBossComing>(NetCmdType.SUB_S_WORLDBOSS_COMING);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_WorldBossSync>(NetCmdType.SUB_S_WORLDBOSS_SYNC);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_WorldBossJackpot>(NetCmdType.SUB_S_WORLDBOSS_JACKPOT);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_WorldBossRank>(NetCmdType.SUB_S_WORLDBOSS_RANK);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_WorldBossCatch>(NetCmdType.SUB_S_WORLDBOSS_CATCH);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_WorldBossGrant>(NetCmdType.SUB_S_WORLDBOSS_GRANT);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_WorldBossCostRank>(NetCmdType.SUB_S_WORLDBOSS_COSTRANK);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_LotteryTicket>(NetCmdType.SUB_S_LOTTERY_TICKET);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_LotteryAward>(NetCmdType.SUB_S_LOTTERY_AWARD);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_Lottery>(NetCmdType.SUB_S_LOTTERY);
		// The match types SC_GR_MatchResult, SC_GR_MatchConfig, SC_GR_MulMatchResult and
		// SC_GR_MatchStart end the run of distinct SUB_S_ values. Blocks that reuse earlier values
		// begin right after.
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_MatchResult>(NetCmdType.SUB_S_MATCH_RESULT);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_MatchConfig>(NetCmdType.SUB_S_MATCH_CONFIG);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_MulMatchResult>(NetCmdType.SUB_S_MULMATCH_RESULT);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_MatchStart>(NetCmdType.SUB_S_MATCH_START);
		// The …Fry, MonthCard, GoldPig and IncomeReport CS_GR_ types reuse the first SUB_C_ values
		// in a fixed order: CLOCK, OPERATE_FRY, COMPOSE_FRY, MONTH_CARD_AWARD, GOLD_PIG,
		// INCOME_REPORT. SUB_C_CLOCK alone is passed for seven types in this method: CS_GR_CLOCK,
		// CS_GR_ProductFry, SC_GR_SceneDataYYC, CMD_C_PlaceJetton_fqzs, CS_GR_BuyPuffer,
		// SC_GR_BuyPuffer and CMD_C_PlaceChess.
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_ProductFry>(NetCmdType.SUB_C_CLOCK);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_OperateFry>(NetCmdType.SUB_C_OPERATE_FRY);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_ComposeFry>(NetCmdType.SUB_C_COMPOSE_FRY);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_MonthCardAward>(NetCmdType.SUB_C_MONTH_CARD_AWARD);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_GoldPig>(NetCmdType.SUB_C_GOLD_PIG);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_IncomeReport>(NetCmdType.SUB_C_INCOME_REPORT);
		// The matching SC_GR_ block is passed the same six SUB_C_ values in the same order as the
		// CS_GR_ block just above, not SUB_S_ values. So SC_GR_SceneDataYYC shares SUB_C_CLOCK and
		// SC_GR_FryAward shares SUB_C_INCOME_REPORT with the CS_GR_ types listed there.
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_SceneDataYYC>(NetCmdType.SUB_C_CLOCK);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_ConfigYYC>(NetCmdType.SUB_C_OPERATE_FRY);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_ProductFry>(NetCmdType.SUB_C_COMPOSE_FRY);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_OperateFry>(NetCmdType.SUB_C_MONTH_CARD_AWARD);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_ComposeFry>(NetCmdType.SUB_C_GOLD_PIG);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_FryAward>(NetCmdType.SUB_C_INCOME_REPORT);
		// These SC_GR_ types go back to SUB_S_ values. SUB_S_FISHPOND_UPGRADE,
		// SUB_S_INCOME_REPORT, SUB_S_GOLD_PIG_VALUE and SUB_S_UPGRADE_FRY are each passed again
		// later for _fqzs, _lkpy or _sszp types.
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_FishpondUpgrade>(NetCmdType.SUB_S_FISHPOND_UPGRADE);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_FishpondLeveExp>(NetCmdType.SUB_S_FISHPOND_LEVEL_EXP);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_MonthCardAward>(NetCmdType.SUB_S_MONTH_CARD_AWARD);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_GoldPig>(NetCmdType.SUB_S_GOLD_PIG);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_IncomeReport>(NetCmdType.SUB_S_INCOME_REPORT);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_GoldPigValue>(NetCmdType.SUB_S_GOLD_PIG_VALUE);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_FryUpgrade>(NetCmdType.SUB_S_UPGRADE_FRY);
		// The _fqzs client types take SUB_C_CLOCK, then skip to MONTH_CARD_AWARD, GOLD_PIG and
		// INCOME_REPORT, and finally SUB_S_FISHPOND_UPGRADE. All five of these values are already
		// registered above for other types.
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_C_PlaceJetton_fqzs>(NetCmdType.SUB_C_CLOCK);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_C_ClearJetton_fqzs>(NetCmdType.SUB_C_MONTH_CARD_AWARD);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_C_AgainJetton_fqzs>(NetCmdType.SUB_C_GOLD_PIG);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_C_ApplyBanker_fqzs>(NetCmdType.SUB_C_INCOME_REPORT);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_C_CancelBanker_fqzs>(NetCmdType.SUB_S_FISHPOND_UPGRADE);
		// SUB_GF_GAME_SCENE_FREE_FQZS is passed for eight types in this method: the free and play
		// status types of the _fqzs and _sszp groups, CMD_S_GameStatus_lkpy, SC_GR_SyncTable,
		// CMD_S_StatusFree and CMD_S_StatusPlay. Even within one group, the free and play types
		// share the value.
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_StatusFree_fqzs>(NetCmdType.SUB_GF_GAME_SCENE_FREE_FQZS);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_StatusPlay_fqzs>(NetCmdType.SUB_GF_GAME_SCENE_FREE_FQZS);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_GameFree_fqzs>(NetCmdType.SUB_S_GAME_FREE_FQZS);
		// The _fqzs server types reuse CS_GR_ values starting at SUB_C_INITSETTING, in the same
		// order those values appear at the top of the method. The _lkpy, _sszp and CMD_S_
		// chess-like groups below follow the same order. So changing an early SUB_C_ member
		// touches all of these groups.
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_GameStart_fqzs>(NetCmdType.SUB_C_INITSETTING);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_PlaceJetton_fqzs>(NetCmdType.SUB_C_BULLET);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_GameEnd_fqzs>(NetCmdType.SUB_C_BULLET_COLLIDE);
		// These _fqzs values are passed again, in the same order, for the _lkpy types
		// CMD_S_SwitchScene_lkpy through CMD_S_ClientCfg_lkpy. CMD_S_Again_Jetton_fqzs here takes
		// SUB_C_PIRATE_BOX_Collide, the value CS_GR_PBoxCollide got above.
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_ScoreHistory_fqzs>(NetCmdType.SUB_S_SCORE_HISTORY_FQZS);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_ClearJetton_fqzs>(NetCmdType.SUB_S_CLEAR_JETTON_FQZS);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_Again_Jetton_fqzs>(NetCmdType.SUB_C_PIRATE_BOX_Collide);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_ApplyBanker_fqzs>(NetCmdType.SUB_S_APPLY_BANKER);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_CancelBanker>(NetCmdType.SUB_S_CANCEL_BANKER);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_ChangeBanker>(NetCmdType.SUB_S_CHANGE_BANKER);
		// The _lkpy client types take OPERATE_FRY, COMPOSE_FRY, MONTH_CARD_AWARD and GOLD_PIG,
		// then SUB_S_INCOME_REPORT and SUB_S_UPGRADE_FRY. Every value in this block is also
		// registered elsewhere in the method.
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_C_ExchangeFishScore_lkpy>(NetCmdType.SUB_C_OPERATE_FRY);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_C_UserFire_lkpy>(NetCmdType.SUB_C_COMPOSE_FRY);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_C_CatchFish_lkpy>(NetCmdType.SUB_C_MONTH_CARD_AWARD);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_C_CatchSweepFish_lkpy>(NetCmdType.SUB_C_GOLD_PIG);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_C_HeartBeat_lkpy>(NetCmdType.SUB_S_INCOME_REPORT);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_C_ClientCfg_lkpy>(NetCmdType.SUB_S_UPGRADE_FRY);
		// The _lkpy server types run through the CS_GR_ value order from SUB_C_INITSETTING to
		// SUB_C_ITEM_SKILL_COLLIDE. Then they switch to the six _fqzs values from
		// SCORE_HISTORY_FQZS to CHANGE_BANKER, and end with six _LKPY values found only in this
		// group.
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_GameStatus_lkpy>(NetCmdType.SUB_GF_GAME_SCENE_FREE_FQZS);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_GameConfig_lkpy>(NetCmdType.SUB_C_INITSETTING);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_FishTrace_lkpy>(NetCmdType.SUB_C_BULLET);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_UserFire_lkpy>(NetCmdType.SUB_C_BULLET_COLLIDE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_ExchangeFishScore_lkpy>(NetCmdType.SUB_C_SET_LAUNCHER);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_BulletIonTimeout_lkpy>(NetCmdType.SUB_C_SET_LR_MULTI);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_LockTimeout_lkpy>(NetCmdType.SUB_C_LAUNCHER_SKILL);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_CatchSweepFish_lkpy>(NetCmdType.SUB_C_LR_SKILL_COLLIDE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_CatchSweepFishResult_lkpy>(NetCmdType.SUB_C_ITEM_SKILL);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_HitFishLK_lkpy>(NetCmdType.SUB_C_ITEM_SKILL_COLLIDE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_SwitchScene_lkpy>(NetCmdType.SUB_S_SCORE_HISTORY_FQZS);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_CatchFish_lkpy>(NetCmdType.SUB_S_CLEAR_JETTON_FQZS);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_SceneEnd_lkpy>(NetCmdType.SUB_C_PIRATE_BOX_Collide);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_Radiation_lkpy>(NetCmdType.SUB_S_APPLY_BANKER);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_HeartBeat_lkpy>(NetCmdType.SUB_S_CANCEL_BANKER);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_ClientCfg_lkpy>(NetCmdType.SUB_S_CHANGE_BANKER);
		// These six _LKPY values are not used by the _fqzs or _sszp groups. The chess-like
		// CMD_S_GAME_KICK_FLAG and CMD_S_GAME_GIVEUP_FLAG near the end reuse
		// SUB_S_DRAW_LOTTERY_LKPY and SUB_S_CANNON_LEVEL_LKPY.
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_CatchMaskKing_lkpy>(NetCmdType.SUB_S_CATCH_MASKKING_LKPY);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_FishTrace2_lkpy>(NetCmdType.SUB_S_FISH_TRACE2_LKPY);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_FireKey_lkpy>(NetCmdType.SUB_S_FIRE_KEY_LKPY);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_LotteryQualification_lkpy>(NetCmdType.SUB_S_LOTTERY_QUALIFICATION_LKPY);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_DrawLottery_lkpy>(NetCmdType.SUB_S_DRAW_LOTTERY_LKPY);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_CannonLevel_lkpy>(NetCmdType.SUB_S_CANNON_LEVEL_LKPY);
		// The puffer and attack types reuse the same leading SUB_C_ sequence. The three CS_GR_ and
		// the first three SC_GR_ types share CLOCK, OPERATE_FRY and COMPOSE_FRY pairwise.
		// SC_GR_SceneData, SC_GR_RoomData and SC_GR_ConfigData continue with MONTH_CARD_AWARD,
		// GOLD_PIG and INCOME_REPORT.
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_BuyPuffer>(NetCmdType.SUB_C_CLOCK);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_Attack>(NetCmdType.SUB_C_OPERATE_FRY);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GR_SellPuffer>(NetCmdType.SUB_C_COMPOSE_FRY);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_BuyPuffer>(NetCmdType.SUB_C_CLOCK);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_Attack>(NetCmdType.SUB_C_OPERATE_FRY);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_SellPuffer>(NetCmdType.SUB_C_COMPOSE_FRY);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_SceneData>(NetCmdType.SUB_C_MONTH_CARD_AWARD);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_RoomData>(NetCmdType.SUB_C_GOLD_PIG);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_ConfigData>(NetCmdType.SUB_C_INCOME_REPORT);
		// The CMD_GP_ request block starts here, mostly with SUB_GP_ values. Many of these values
		// are passed again further down for the matching …Ret or result types, so one value is
		// often registered for both a request type and its reply type.
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_GetList>(NetCmdType.SUB_GP_GET_LIST);
		// CMD_GP_Heart and CMD_GP_Validate are the only entries in the method given SUB_KN_
		// values.
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_Heart>(NetCmdType.SUB_KN_DETECT_SOCKET);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_Validate>(NetCmdType.SUB_KN_VALIDATE_SOCKET);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_LogonAccounts>(NetCmdType.SUB_GP_LOGON_ACCOUNTS);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_RegisterAccounts>(NetCmdType.SUB_GP_REGISTER_ACCOUNTS);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_VerifyAccounts>(NetCmdType.SUB_GP_VERIFY_ACCOUNTS);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_VerifyNickName>(NetCmdType.SUB_GP_VERIFY_NICKNAME);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_ChangeNickName>(NetCmdType.SUB_GP_CHANGE_NICKNAME);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_TouristReg>(NetCmdType.SUB_GP_TOURIST_REG);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_PerfectInfo>(NetCmdType.SUB_GP_PERFECT_INFO);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_MobileRegister>(NetCmdType.SUB_GP_MOBILE_REG);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_MobileModifyPassword>(NetCmdType.SUB_GP_MOBILE_MODIFY_PASSWORD);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_MobileVerifyLogon>(NetCmdType.SUB_GP_MOBILE_VERIFY_LOGON);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_LogonFinish>(NetCmdType.SUB_GP_LOGON_FINISH);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_ModifyUnderWrite>(NetCmdType.SUB_GP_MODIFY_UNDER_WRITE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_TouristUpgrade>(NetCmdType.SUB_GP_TOURIST_UPGRADE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_QueryMemberInfo>(NetCmdType.SUB_GP_QUERY_MEMBER_INFO);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_QuerySpreaderInfo>(NetCmdType.SUB_GP_QUERY_SPREADER_INFO);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_AddSpreader>(NetCmdType.SUB_GP_ADD_SPREADER);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_GetSpreaderGift>(NetCmdType.SUB_GP_SPREADER_GIFT);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_GetBindSpreaderGift>(NetCmdType.SUB_GP_BIND_SPREADER_GIFT);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_Exchange>(NetCmdType.SUB_GP_EXCHANGE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_ExchangeEx>(NetCmdType.SUB_GP_EXCHANGE_EX);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_ExchangeList>(NetCmdType.SUB_GP_QUERY_EXCHANGE_LIST);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_QueryExchangeGoodsNum>(NetCmdType.SUB_GP_QUERY_GOODS_NUM);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_QueryMail>(NetCmdType.SUB_GP_QUERY_MAIL);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_OperateMail>(NetCmdType.SUB_GP_OPERATE_MAIL);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_QueryRankList>(NetCmdType.SUB_GP_QUERY_RANK_LIST);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_QueryTask>(NetCmdType.SUB_GP_QUERY_TASK);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_TaskEnergyGet>(NetCmdType.SUB_GP_TASK_ENERGY_GET);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_TaskAward>(NetCmdType.SUB_GP_TASK_PROGRESS_AWARD);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_QueryDayWin>(NetCmdType.SUB_GP_QUERY_DAY_WIN);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_QueryInviteRecord>(NetCmdType.SUB_GP_QUERY_INVITE_RECORD);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_QueryInviteAwardRecord>(NetCmdType.SUB_GP_QUERY_INVITE_AWARD_RECORD);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_InviteAwardGet>(NetCmdType.SUB_GP_INVITE_AWARD_GET);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_QueryInviteRank>(NetCmdType.SUB_GP_QUERY_INVITE_RANK);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_QueryNovicePay>(NetCmdType.SUB_GP_QUERY_NOVICE_PAY);
		// CMD_GP_QueryUser is registered here with SUB_GP_QUERY_USER_INFO and again below with
		// SUB_GP_QUERY_USER. So one type is handed two different values, and CMD_GP_UserRet is
		// also passed SUB_GP_QUERY_USER_INFO.
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_QueryUser>(NetCmdType.SUB_GP_QUERY_USER_INFO);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_TicketGive>(NetCmdType.SUB_GP_TICKET_GIVE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_PayNotify>(NetCmdType.SUB_GP_PAY_NOTIFY);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_SubmitQuesetion>(NetCmdType.SUB_GP_SUBMIT_QUESTION);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_QueryNoviceTask>(NetCmdType.SUB_GP_QUERY_NOVICE_TASK);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_NoviceTaskAwardGet>(NetCmdType.SUB_GP_NOVICE_TASK_AWARD);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_KeyExchange>(NetCmdType.SUB_GP_KEY_EXCHANGE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_QueryMatchRankList>(NetCmdType.SUB_GP_QUERY_MATCH_RANK_LIST);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_UseTrumpet>(NetCmdType.SUB_GP_USE_TRUMPET);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_HeroWar>(NetCmdType.SUB_GP_HERO_WAR);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_MobileModifyInsurePassReq>(NetCmdType.SUB_GP_MOBILE_MODIFY_INSURE_PASS);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_ItemGive>(NetCmdType.SUB_GP_ITEM_GIVE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_MonthCardReq>(NetCmdType.SUB_GP_QUERY_MONTH_CARD);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_LauncherReq>(NetCmdType.SUB_GP_QUERY_LAUNCHER);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_RebateReq>(NetCmdType.SUB_GP_QUERY_REBATE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_RebateAwardReq>(NetCmdType.SUB_GP_REBATE_AWARD);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_QueryIndividual>(NetCmdType.SUB_GP_QUERY_INDIVIDUAL);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_ModifyIndividual>(NetCmdType.SUB_GP_MODIFY_INDIVIDUAL);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_QueryUser>(NetCmdType.SUB_GP_QUERY_USER);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_ApplyFriend>(NetCmdType.SUB_GP_APPLY_FRIEND);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_DeleteFriend>(NetCmdType.SUB_GP_DELETE_FRIEND);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_ApplyerList>(NetCmdType.SUB_GP_APPLYER_LIST);
		// CMD_GP_FriendList gets SUB_GP_FRIEND_LIST here and SUB_C_RANK_LIST further down.
		// CMD_GP_RankList is later passed SUB_C_RANK_LIST too.
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_FriendList>(NetCmdType.SUB_GP_FRIEND_LIST);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_FriendPos>(NetCmdType.SUB_GP_FRIEND_POS);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_AgreeFriend>(NetCmdType.SUB_GP_AGREE_FRIEND);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_RefuseFriend>(NetCmdType.SUB_GP_REFUSE_FRIEND);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_LogonOtherPlatform>(NetCmdType.SUB_GR_LOGON_OTHERPLATFORM);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_QueryInsureInfo>(NetCmdType.SUB_GP_QUERY_INSURE_INFO);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_UserSaveScore>(NetCmdType.SUB_GP_USER_SAVE_SCORE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_UserTakeScore>(NetCmdType.SUB_GP_USER_TAKE_SCORE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_AwardFirstCharge>(NetCmdType.SUB_GP_AWARD_FIRSTCHARGE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_CanFirstCharge>(NetCmdType.SUB_GP_CAN_FIRSTCHARGE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_QueryBagInfo>(NetCmdType.SUB_GP_QUERY_BAG_INFO);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_ItemUse>(NetCmdType.SUB_GP_ITEM_USE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_GetGoods>(NetCmdType.SUB_GP_GET_GOODS);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_AlreadyGetGoodsList>(NetCmdType.SUB_GP_GOODS_GET_LIST);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_ItemSell>(NetCmdType.SUB_GP_ITEM_SELL);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_GameItemUse>(NetCmdType.SUB_GP_GAME_ITEM_USE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_QueryWeekSign>(NetCmdType.SUB_GP_QUERYWEEKSIGN);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_WeekSign>(NetCmdType.SUB_GP_WEEKSIGN);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_Share>(NetCmdType.SUB_GP_SHARE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_AppleIAPRequest>(NetCmdType.SUB_GP_APPLE_IAP_REQUEST);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_ModifyLogonPass>(NetCmdType.SUB_GP_MODIFY_LOGON_PASS);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_ModifyInsurePass>(NetCmdType.SUB_GP_MODIFY_INSURE_PASS);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_WeChatCheckCode>(NetCmdType.SUB_GP_WECHAT_CHECK_CODE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_PhoneVerifyCodeReq>(NetCmdType.SUB_GP_VERIFY_CODE);
		// The CMD_GR_C_, CS_ and CS_GF_ requests that follow use mostly SUB_GR_ and SUB_GF_
		// values. CMD_GR_C_GetMatchList instead takes SUB_C_GET_MATCH_LIST, and
		// CMD_C_TransRecordReq takes SUB_C_TRANS_RECORD_REQ, which CMD_S_TransRecordRet also gets
		// below.
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_C_QueryInsureInfoRequest>(NetCmdType.SUB_GR_QUERY_INSURE_INFO);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_C_SaveScoreRequest>(NetCmdType.SUB_GR_SAVE_SCORE_REQUEST);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_C_TakeScoreRequest>(NetCmdType.SUB_GR_TAKE_SCORE_REQUEST);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_LoginUserID>(NetCmdType.SUB_GR_LOGON_USERID);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_UserSitDown>(NetCmdType.SUB_GR_USER_SITDOWN);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_UserLookon>(NetCmdType.SUB_GR_USER_LOOKON);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_UserStandUp>(NetCmdType.SUB_GR_USER_STANDUP);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_FirstChargeAward>(NetCmdType.SUB_GR_USER_FIRSTCHARGEAWARD);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GF_Safe>(NetCmdType.SUB_GF_SAFE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_PayNotify>(NetCmdType.SUB_GR_USER_PAY_NOTIFY);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_RedwarRankListReq>(NetCmdType.SUB_GR_REDWAR_RANK);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_SetGameHeroReq>(NetCmdType.SUB_GR_SET_GAME_HERO);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_HeroFishRankListReq>(NetCmdType.SUB_GR_HERO_FISH_RANK);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_HeroFishTaskListReq>(NetCmdType.SUB_GR_HERO_FISH_TASK);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_HeroFishTaskAwardReq>(NetCmdType.SUB_GR_HERO_FISH_TASK_AWARD);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_C_TransRecordReq>(NetCmdType.SUB_C_TRANS_RECORD_REQ);
		// The generic argument here is a type whose name matches the NetCmdType member
		// SUB_GR_USER_LEAVE. CMD_GP_GiftOpen is passed the same value further down.
		flag &= NetCmdRegister.InitCmdTypeInfo<SUB_GR_USER_LEAVE>(NetCmdType.SUB_GR_USER_LEAVE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_AgreeFriend>(NetCmdType.SUB_GR_AGREE_FRIEND);
		// CMD_GR_RefuseFriend is passed SUB_GP_QUERY_INSURE_INFO, the value CMD_GP_QueryInsureInfo
		// got above. CMD_GR_AgreeFriend gets SUB_GR_AGREE_FRIEND, which CMD_GP_UserInsureInfo is
		// also passed later.
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_RefuseFriend>(NetCmdType.SUB_GP_QUERY_INSURE_INFO);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_SERVER_CONFIG>(NetCmdType.SUB_GR_SERVER_CONFIG);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_C_GetMatchList>(NetCmdType.SUB_C_GET_MATCH_LIST);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_C_GetBestScore>(NetCmdType.SUB_GR_GET_BEST_SCORE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_UserSitDown_Match>(NetCmdType.SUB_GR_USER_SITDOWN_MATCH);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_C_MatchCancel>(NetCmdType.SUB_GR_MATCHCANCEL);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_C_MatchLoadProc>(NetCmdType.SUB_GR_LOADPROC);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_C_GetWaitNum>(NetCmdType.SUB_GR_GET_WAIT);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GF_GameOption>(NetCmdType.SUB_GF_GAME_OPTION);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GF_UserReady>(NetCmdType.SUB_GF_USER_READY);
		flag &= NetCmdRegister.InitCmdTypeInfo<CS_GF_CancelReady>(NetCmdType.SUB_GF_Cancel_READY);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_FriendList>(NetCmdType.SUB_C_RANK_LIST);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_SystemFaceInfo>(NetCmdType.SUB_GP_SYSTEM_FACE_INFO);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_MobileWechatLogon>(NetCmdType.SUB_GP_MOBILE_WECHAT_LOGON);
		// This starts the reply block for the CMD_GP_ requests. SUB_GP_LOGON_SUCCESS and
		// SUB_GP_LOGON_FAILURE are passed again for SC_LoginSuccess and SC_LoginFail, so each of
		// those two values is registered for two types.
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_LogonSuccess>(NetCmdType.SUB_GP_LOGON_SUCCESS);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_LogonFailure>(NetCmdType.SUB_GP_LOGON_FAILURE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_VerifyAccountsRlt>(NetCmdType.SUB_GP_VERIFY_ACCOUNTS_RLT);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_VerifyNickNameRlt>(NetCmdType.SUB_GP_VERIFY_NICKNAME_RLT);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_ChangeNickNameRet>(NetCmdType.SUB_GP_CHANGE_NICKNAME_RLT);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_TouristRegRes>(NetCmdType.SUB_GP_TOURIST_REG_RES);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_WechatBindRes>(NetCmdType.SUB_GP_Wechat_Bind_RES);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_NeedWechatVerify>(NetCmdType.SUB_GP_NEED_WECHAT_VERIFY);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_PhoneVerifyCodeRet>(NetCmdType.SUB_GP_PHONE_VERIFY_CODE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_ShutDown>(NetCmdType.SUB_GP_SHUTDOWN);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_MobileModifyPasswordRet>(NetCmdType.SUB_GP_MOBILE_MODIFY_PASSWORD_RET);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_ServerList>(NetCmdType.SUB_GP_LIST_SERVER);
		// CMD_GP_ModifyUnderWriteRet shares SUB_GP_MODIFY_UNDER_WRITE with the
		// CMD_GP_ModifyUnderWrite request and with SC_GR_RequestFailure below.
		// CMD_GP_TouristUpgradeRet likewise shares its value with its request.
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_ModifyUnderWriteRet>(NetCmdType.SUB_GP_MODIFY_UNDER_WRITE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_TouristUpgradeRet>(NetCmdType.SUB_GP_TOURIST_UPGRADE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_GiftOpen>(NetCmdType.SUB_GR_USER_LEAVE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_MemberInfo>(NetCmdType.SUB_GP_QUERY_MEMBER_INFO);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_SpreaderInfo>(NetCmdType.SUB_GP_QUERY_SPREADER_INFO);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_AddSpreaderRet>(NetCmdType.SUB_GP_ADD_SPREADER);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_SpreaderGiftRet>(NetCmdType.SUB_GP_SPREADER_GIFT);
		// CMD_GP_SpreaderGiftRet is registered twice, with SUB_GP_SPREADER_GIFT and then with
		// SUB_GP_BIND_SPREADER_GIFT. Both gift requests are thus paired with the same reply type.
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_SpreaderGiftRet>(NetCmdType.SUB_GP_BIND_SPREADER_GIFT);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_ExchangeRet>(NetCmdType.SUB_GP_EXCHANGE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_ExchangeExRet>(NetCmdType.SUB_GP_EXCHANGE_EX);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_ExchangeListRet>(NetCmdType.SUB_GP_QUERY_EXCHANGE_LIST);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_ExchangeGoodsNumRet>(NetCmdType.SUB_GP_QUERY_GOODS_NUM);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_MailInfo>(NetCmdType.SUB_GP_QUERY_MAIL);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_OperateMailRet>(NetCmdType.SUB_GP_OPERATE_MAIL);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_QueryRankListRet>(NetCmdType.SUB_GP_QUERY_RANK_LIST);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_TaskProcessRet>(NetCmdType.SUB_GP_QUERY_TASK);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_TaskEnergyGetRet>(NetCmdType.SUB_GP_TASK_ENERGY_GET);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_TaskAwardRet>(NetCmdType.SUB_GP_TASK_PROGRESS_AWARD);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_QueryDayWinRet>(NetCmdType.SUB_GP_QUERY_DAY_WIN);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_QueryInviteRecordRet>(NetCmdType.SUB_GP_QUERY_INVITE_RECORD);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_QueryInviteAwardRecordRet>(NetCmdType.SUB_GP_QUERY_INVITE_AWARD_RECORD);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_InviteAwardGetRet>(NetCmdType.SUB_GP_INVITE_AWARD_GET);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_QueryInviteRankRet>(NetCmdType.SUB_GP_QUERY_INVITE_RANK);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_NovicePayRet>(NetCmdType.SUB_GP_QUERY_NOVICE_PAY);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_UserRet>(NetCmdType.SUB_GP_QUERY_USER_INFO);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_TicketGiveRet>(NetCmdType.SUB_GP_TICKET_GIVE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_AwardNotify>(NetCmdType.SUB_GP_PAY_NOTIFY);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_NoviceTaskRet>(NetCmdType.SUB_GP_QUERY_NOVICE_TASK);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_NoviceTaskAwardRet>(NetCmdType.SUB_GP_NOVICE_TASK_AWARD);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_KeyExchangeRet>(NetCmdType.SUB_GP_KEY_EXCHANGE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_QueryMatchRankListRet>(NetCmdType.SUB_GP_QUERY_MATCH_RANK_LIST);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_UseTrumpetRet>(NetCmdType.SUB_GP_USE_TRUMPET);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_HeroWarRet>(NetCmdType.SUB_GP_HERO_WAR);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_MobileModifyInsurePassRet>(NetCmdType.SUB_GP_MOBILE_MODIFY_INSURE_PASS);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_ItemGiveRet>(NetCmdType.SUB_GP_ITEM_GIVE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_MonthCardRet>(NetCmdType.SUB_GP_QUERY_MONTH_CARD);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_LauncherRet>(NetCmdType.SUB_GP_QUERY_LAUNCHER);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_RebateRet>(NetCmdType.SUB_GP_QUERY_REBATE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_RebateAwardRet>(NetCmdType.SUB_GP_REBATE_AWARD);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_PayInfo>(NetCmdType.SUB_GP_PAY_INFO);
		// CMD_GP_UserInsureInfo takes SUB_GR_AGREE_FRIEND, not an insure value.
		// SUB_GP_USER_INSURE_SUCCESS and SUB_GP_USER_INSURE_FAILURE are passed again for
		// CMD_GR_AgreeFriend_Result and CMD_GR_RefuseFriend_Result.
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_UserInsureInfo>(NetCmdType.SUB_GR_AGREE_FRIEND);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_UserInsureSuccess>(NetCmdType.SUB_GP_USER_INSURE_SUCCESS);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_UserInsureFailure>(NetCmdType.SUB_GP_USER_INSURE_FAILURE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_UserBagInfo>(NetCmdType.SUB_GP_BAG_INFO);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_Item_Notify>(NetCmdType.SUB_GP_ITEM_NOTIFY);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_AwardFirstCharge_Ret>(NetCmdType.SUB_GP_AWARD_FIRSTCHARGE_RET);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_CanFirstChargeRet>(NetCmdType.SUB_GP_CAN_FIRSTCHARGE_RET);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_GameItemUseRet>(NetCmdType.SUB_GP_GAME_ITEM_USE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_GetGoods_Ret>(NetCmdType.SUB_GP_GOODS_GET_RET);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_GetGoodsList_Ret>(NetCmdType.SUB_GP_GOODS_GET_LIST_RET);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_SignInfo>(NetCmdType.SUB_GP_WEEKSIGNINFO);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_Sign_Ret>(NetCmdType.SUB_GP_WEEKSIGN_RET);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_Share_Ret>(NetCmdType.SUB_GP_SHARE_RET);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_DeleteOrder>(NetCmdType.SUB_GP_DELETE_ORDER);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_OperateSuccess>(NetCmdType.SUB_GP_OPERATE_SUCCESS);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_OperateFailure>(NetCmdType.SUB_GP_OPERATE_FAILURE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_PayExMessage>(NetCmdType.SUB_GP_PAY_EX);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_FirstChargeAward>(NetCmdType.SUB_GP_FIRSTCHARGEAWARD);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_S_UserInsureInfo>(NetCmdType.SUB_GR_USER_INSURE_INFO);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_S_UserInsureSuccess>(NetCmdType.SUB_GR_USER_INSURE_SUCCESS);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_S_UserInsureFailure>(NetCmdType.SUB_GR_USER_INSURE_FAILURE);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_LoginSuccess>(NetCmdType.SUB_GP_LOGON_SUCCESS);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_LoginFail>(NetCmdType.SUB_GP_LOGON_FAILURE);
		// SC_EmptyNetData is paired with SUB_GR_LOGON_FINISH. This is a different member from
		// SUB_GP_LOGON_FINISH, which CMD_GP_LogonFinish got above.
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_EmptyNetData>(NetCmdType.SUB_GR_LOGON_FINISH);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_LockRoom>(NetCmdType.SUB_GR_LOCK_ROOM);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_UpdateNotify>(NetCmdType.SUB_GR_UPDATE_NOTIFY);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_ConfigColumn>(NetCmdType.SUB_GR_CONFIG_COLUMN);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_ConfigServer>(NetCmdType.SUB_GR_CONFIG_SERVER);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_ConfigProperty>(NetCmdType.SUB_GR_CONFIG_PROPERTY);
		// SC_ConfigUserRight is passed SUB_GP_LIST_SERVER, the same value as CMD_GP_ServerList,
		// while the other SC_Config types get SUB_GR_CONFIG_ values.
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_ConfigUserRight>(NetCmdType.SUB_GP_LIST_SERVER);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_ConfigGameHero>(NetCmdType.SUB_GR_GAME_HERO);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_RedwarRankListRet>(NetCmdType.SUB_GR_REDWAR_RANK);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_SetGameHeroRet>(NetCmdType.SUB_GR_SET_GAME_HERO);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_HeroFishRankListRet>(NetCmdType.SUB_GR_HERO_FISH_RANK);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_HeroFishTaskListRet>(NetCmdType.SUB_GR_HERO_FISH_TASK);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_HeroFishTaskAwardRet>(NetCmdType.SUB_GR_HERO_FISH_TASK_AWARD);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_TransRecordRet>(NetCmdType.SUB_C_TRANS_RECORD_REQ);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_UserEnter>(NetCmdType.SUB_GR_USER_ENTER);
		// SC_GR_UserScore, SC_GR_UserStatus and SC_GR_RequestFailure are given the SUB_GP_ modify
		// logon pass, modify insure pass and modify under write values. Each of these is also
		// registered for a CMD_GP_ type above.
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_UserScore>(NetCmdType.SUB_GP_MODIFY_LOGON_PASS);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_UserStatus>(NetCmdType.SUB_GP_MODIFY_INSURE_PASS);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_RequestFailure>(NetCmdType.SUB_GP_MODIFY_UNDER_WRITE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_UserAlms>(NetCmdType.SUB_GR_USER_ALMS);
		// SC_GR_UserTicket shares SUB_GP_QUERY_MEMBER_INFO with two CMD_GP_ member info types.
		// CMD_GR_S_FirstChargeAward_Ret shares SUB_GP_TASK_ENERGY_GET with the two task energy
		// types.
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_UserTicket>(NetCmdType.SUB_GP_QUERY_MEMBER_INFO);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_S_FirstChargeAward_Ret>(NetCmdType.SUB_GP_TASK_ENERGY_GET);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_S_PropertySuccess>(NetCmdType.SUB_GR_PROPERTY_SUCCESS);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_S_PropertyEffect>(NetCmdType.SUB_GR_PROPERTY_EFFECT);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_S_TrumpetMsg>(NetCmdType.SUB_GR_TRUMPET_MSG);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_S_NeedShare>(NetCmdType.SUB_GR_NEEDSHARE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_ItemData>(NetCmdType.SUB_GR_ITEM_DATA);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_ItemChange>(NetCmdType.SUB_GR_ITEM_CHANGE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_S_Applied>(NetCmdType.SUB_GR_APPLIED_FRIEND);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_AgreeFriend_Result>(NetCmdType.SUB_GP_USER_INSURE_SUCCESS);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_RefuseFriend_Result>(NetCmdType.SUB_GP_USER_INSURE_FAILURE);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_TableInfo>(NetCmdType.SUB_GR_TABLE_INFO);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_S_MatchRule>(NetCmdType.SUB_S_MATCH_LIST);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_S_BestScore>(NetCmdType.SUB_GR_BEST_SCORE_INFO);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_S_MatchFail>(NetCmdType.SUB_GR_MATCHFAIL);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_S_MatchSucc>(NetCmdType.SUB_GR_MATCHSUCC);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_S_Match>(NetCmdType.SUB_GR_MATCH);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_S_MatchStarted>(NetCmdType.SUB_GR_MATCH_STARTED);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_S_MatchCancelSucc>(NetCmdType.SUB_GR_MATCHCANCELSUCC);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_S_MatchLoadProcInfo>(NetCmdType.SUB_GR_LOADPROCINFO);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_S_WaitNumRet>(NetCmdType.SUB_GR_GET_WAIT);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GF_GameStatus>(NetCmdType.SUB_GF_GAME_STATE);
		// SC_GR_SyncTable is one of the eight types passed SUB_GF_GAME_SCENE_FREE_FQZS. The
		// neighbouring SC_GF_ and SC_GR_ system message and safe types use their own SUB_GF_ or
		// SUB_CM_ values.
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_SyncTable>(NetCmdType.SUB_GF_GAME_SCENE_FREE_FQZS);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_GF_SystemMessage>(NetCmdType.SUB_GF_SYSTEM_MESSAGE);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_CF_Safe_Ret>(NetCmdType.SUB_GF_SAFE_RET);
		flag &= NetCmdRegister.InitCmdTypeInfo<SC_GR_CM_SystemMessage>(NetCmdType.SUB_CM_SYSTEM_MESSAGE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_RankList>(NetCmdType.SUB_C_RANK_LIST);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_MobileInfo>(NetCmdType.SUB_GP_MOBILE_INFO);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_UserFaceInfo>(NetCmdType.SUB_GP_USER_FACE_INFO);
		// CMD_GP_UserIndividual shares SUB_GR_PROPERTY_SUCCESS with CMD_GR_S_PropertySuccess. The
		// friend result types after it each get a distinct …_RESULT value.
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_UserIndividual>(NetCmdType.SUB_GR_PROPERTY_SUCCESS);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_UserInfo>(NetCmdType.SUB_GP_QUERY_USER_RESULT);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_ApplyFriendResult>(NetCmdType.SUB_GP_APPLY_FRIEND_RESULT);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_DeleteFriendResult>(NetCmdType.SUB_GP_DELETE_FRIEND_RESULT);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_ApplyerListResult>(NetCmdType.SUB_GP_APPLIED_LIST_RESULT);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_FriendListResult>(NetCmdType.SUB_GP_FRIEND_LIST_RESULT);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_UserPosResult>(NetCmdType.SUB_GP_FRIEND_POS_RESULT);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_AgreeFriendResult>(NetCmdType.SUB_GP_AGREE_FRIEND_RESULT);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GP_RefuseFriendResult>(NetCmdType.SUB_GP_REFUSE_FRIEND_RESULT);
		// The _sszp client types take SUB_S_INCOME_REPORT, SUB_S_GOLD_PIG_VALUE and
		// SUB_S_UPGRADE_FRY, all already registered above. SUB_S_INCOME_REPORT, for example, is
		// now passed for SC_GR_IncomeReport, CMD_C_HeartBeat_lkpy and CMD_C_PlaceJetton_sszp.
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_C_PlaceJetton_sszp>(NetCmdType.SUB_S_INCOME_REPORT);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_C_ApplyBanker_sszp>(NetCmdType.SUB_S_GOLD_PIG_VALUE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_C_CancelBanker_sszp>(NetCmdType.SUB_S_UPGRADE_FRY);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_StatusFree_sszp>(NetCmdType.SUB_GF_GAME_SCENE_FREE_FQZS);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_StatusPlay_sszp>(NetCmdType.SUB_GF_GAME_SCENE_FREE_FQZS);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_GameFree_sszp>(NetCmdType.SUB_S_GAME_FREE_FQZS);
		// The _sszp server types follow the CS_GR_ value order from SUB_C_INITSETTING but skip
		// SUB_C_LAUNCHER_SKILL. CMD_S_PlaceJettonBroad_sszp ends the group with
		// SUB_S_APPLY_BANKER, which the _fqzs and _lkpy groups also use.
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_GameStart_sszp>(NetCmdType.SUB_C_INITSETTING);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_PlaceJetton_sszp>(NetCmdType.SUB_C_BULLET);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_GameEnd_sszp>(NetCmdType.SUB_C_BULLET_COLLIDE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_ApplyBanker_sszp>(NetCmdType.SUB_C_SET_LAUNCHER);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_ChangeBanker_sszp>(NetCmdType.SUB_C_SET_LR_MULTI);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_GameRecord_sszp>(NetCmdType.SUB_C_LR_SKILL_COLLIDE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_PlaceJettonFail_sszp>(NetCmdType.SUB_C_ITEM_SKILL);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_CancelBanker_sszp>(NetCmdType.SUB_C_ITEM_SKILL_COLLIDE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_PlaceJettonBroad_sszp>(NetCmdType.SUB_S_APPLY_BANKER);
		// Table create and join requests get SUB_GR_ values of their own. The CMD_C_ chess-like
		// requests after them reuse the leading SUB_C_ sequence once more, ending with
		// SUB_S_FISHPOND_UPGRADE, as the _fqzs client group does.
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_UserCreateTableReq>(NetCmdType.SUB_GR_USER_CREATE_TABLE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_UserJoinTableReq>(NetCmdType.SUB_GR_USER_JOIN_TABLE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_C_PlaceChess>(NetCmdType.SUB_C_CLOCK);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_C_REGRET_REQ>(NetCmdType.SUB_C_OPERATE_FRY);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_C_RegretAnswer>(NetCmdType.SUB_C_COMPOSE_FRY);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_C_PEACE_REQ>(NetCmdType.SUB_C_MONTH_CARD_AWARD);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_C_PeaceAnswer>(NetCmdType.SUB_C_GOLD_PIG);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_C_IsGiveup>(NetCmdType.SUB_C_INCOME_REPORT);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_C_TRADE_REQ>(NetCmdType.SUB_S_FISHPOND_UPGRADE);
		// The kick, update pass, end game, cancel and trans score requests each get a SUB_C_ value
		// used nowhere else in this method.
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_C_KICK_USER>(NetCmdType.SUB_C_KICK_USER);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_C_UPDATE_PASS>(NetCmdType.SUB_C_UPDATE_PASS);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_C_END_GAME>(NetCmdType.SUB_C_END_GAME);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_C_CANCEL_REGERT>(NetCmdType.SUB_C_CANCEL_REGERT);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_C_CANCEL_PEACE>(NetCmdType.SUB_C_CANCEL_PEACE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_C_SetTransScoreReq>(NetCmdType.SUB_C_SET_TRANS_SCORE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_GR_TableStatus>(NetCmdType.SUB_GR_TABLE_STATUS);
		// CMD_S_StatusFree and CMD_S_StatusPlay are the last two of the eight types passed
		// SUB_GF_GAME_SCENE_FREE_FQZS. CMD_S_GameStart through CMD_S_GameEnd then run through all
		// nine CS_GR_ values from SUB_C_INITSETTING to SUB_C_ITEM_SKILL_COLLIDE.
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_StatusFree>(NetCmdType.SUB_GF_GAME_SCENE_FREE_FQZS);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_StatusPlay>(NetCmdType.SUB_GF_GAME_SCENE_FREE_FQZS);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_GameStart>(NetCmdType.SUB_C_INITSETTING);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_PlaceChess>(NetCmdType.SUB_C_BULLET);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_REGRET>(NetCmdType.SUB_C_BULLET_COLLIDE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_RegretFaile>(NetCmdType.SUB_C_SET_LAUNCHER);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_RegretResult>(NetCmdType.SUB_C_SET_LR_MULTI);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_PEACE_REQ>(NetCmdType.SUB_C_LAUNCHER_SKILL);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_PEACE_ANSWER>(NetCmdType.SUB_C_LR_SKILL_COLLIDE);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_BLACK_TRADE>(NetCmdType.SUB_C_ITEM_SKILL);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_GameEnd>(NetCmdType.SUB_C_ITEM_SKILL_COLLIDE);
		// The last types borrow values from several groups: the _fqzs score history value, two
		// _LKPY values, SUB_C_ITEM_HERO and SUB_S_PLAYER_JOININ. The last two are also registered
		// for CS_GR_ItemHero and SC_GR_PlayerJoin.
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_CHESS_MANUAL>(NetCmdType.SUB_S_SCORE_HISTORY_FQZS);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_GAME_KICK_FLAG>(NetCmdType.SUB_S_DRAW_LOTTERY_LKPY);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_GAME_GIVEUP_FLAG>(NetCmdType.SUB_S_CANNON_LEVEL_LKPY);
		flag &= NetCmdRegister.InitCmdTypeInfo<CMD_C_SetTransScoreRet>(NetCmdType.SUB_C_ITEM_HERO);
		// A compound assignment yields the value it assigns, so this line folds the final result
		// into flag and returns it in one step. The result is true only if all 474 calls returned
		// true.
		return flag &= NetCmdRegister.InitCmdTypeInfo<CMD_S_Pass>(NetCmdType.SUB_S_PLAYER_JOININ);
	}

	/// <summary>
	/// Private, so only RegisterCmd in this class calls it. The where clause moves the NetCmdBase
	/// and new() checks to compile time for every entry in the list.
	/// </summary>
	private static bool InitCmdTypeInfo<T>(NetCmdType cmdType) where T : NetCmdBase, new()
	{
		// Passes the type and value straight through and returns NetCmdMapping's bool unchanged.
		// That result is the only thing RegisterCmd folds into its flag.
		return NetCmdMapping.InitCmdTypeInfo<T>(cmdType);
	}
}
