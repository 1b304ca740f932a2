using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle of a fishing, match or hero room as the room server sends it: the room's settings
/// (SC_GR_GameConfig), the players at the table with their seats, cannons and scores
/// (SC_GR_PlayerJoin, SC_GR_SetLauncher, SC_GR_SyncPlayingScore), and leaving it. The battle
/// screen opens when the room sends its settings. Seats: the server's chairs 0-3; on the client the
/// local player always sits at the bottom (client seat 0 or 1), so a player in chair 2 or 3 sees
/// the table turned round.
/// </summary>
public class SceneLogic
{
    /// <summary>
    /// The scores of the players at the table, by server chair.
    /// </summary>
    public class TableModel
    {
        private Dictionary<byte, TablePlayerInfo> mPlayers = new Dictionary<byte, TablePlayerInfo>();
        private Dictionary<byte, long> mScores = new Dictionary<byte, long>();

        public byte SelfClientSeat
        {
            get { return Instance.PlayerMgr.MyClientSeat; }
        }

        public void SetPlayer(byte server_seat, PlayerInfo player, long score)
        {
            mPlayers[server_seat] = new TablePlayerInfo()
            {
                UserID = player != null ? player.UserID : 0,
                mPlayerInfo = player,
            };
            mScores[server_seat] = score;
        }

        /// <summary>
        /// The server's score of a chair replaces the one counted on the client.
        /// </summary>
        public void SetScore(byte server_seat, long score)
        {
            mScores[server_seat] = score;
            TablePlayerInfo p;
            if (mPlayers.TryGetValue(server_seat, out p))
            {
                p.ChangeGold = 0;
            }
        }

        /// <summary>
        /// Takes the player off the table; the chair they sat in, or 255 when they were not at
        /// it.
        /// </summary>
        public byte RemovePlayer(uint user_id)
        {
            foreach (KeyValuePair<byte, TablePlayerInfo> pair in mPlayers)
            {
                if (pair.Value.UserID == user_id)
                {
                    mPlayers.Remove(pair.Key);
                    mScores.Remove(pair.Key);
                    return pair.Key;
                }
            }
            return 255;
        }

        public void Clear()
        {
            mPlayers.Clear();
            mScores.Clear();
        }

        public TablePlayerInfo GetTabPlayerByCSeat(byte client_seat)
        {
            TablePlayerInfo p;
            mPlayers.TryGetValue(ToServerSeat(client_seat), out p);
            return p;
        }

        /// <summary>
        /// The score of a chair in this game: the server's score and what was won since.
        /// </summary>
        public long GetScoreBySeat(byte server_seat)
        {
            long score;
            mScores.TryGetValue(server_seat, out score);
            TablePlayerInfo p;
            if (mPlayers.TryGetValue(server_seat, out p))
            {
                score += p.ChangeGold;
            }
            return score;
        }

        /// <summary>
        /// The score of the other player at the table (head-to-head matches).
        /// </summary>
        public long GetScoreByOtherSeat(byte server_seat)
        {
            foreach (byte seat in mPlayers.Keys)
            {
                if (seat != server_seat)
                {
                    return GetScoreBySeat(seat);
                }
            }
            return 0;
        }

        /// <summary>
        /// All the gold of the player in that chair, the game's winnings included.
        /// </summary>
        public long GetPlayerGlobelBySSeat(byte server_seat)
        {
            TablePlayerInfo p;
            if (!mPlayers.TryGetValue(server_seat, out p) || p.mPlayerInfo == null)
            {
                return 0;
            }
            return p.mPlayerInfo.GoldNum + p.ChangeGold;
        }
    }

    /// <summary>
    /// A seat of the table and its cannon.
    /// </summary>
    public class ScenePlayer
    {
        public uint UserID;
        public Launcher Launcher;
    }

    /// <summary>
    /// The four seats by client seat; a seat is made when first asked for.
    /// </summary>
    public class PlayerManager
    {
        private Dictionary<byte, ScenePlayer> mPlayers = new Dictionary<byte, ScenePlayer>();

        public byte MyClientSeat
        {
            get { return ToClientSeat(RoleInfoModel.Self.ChairSeat); }
        }

        public ScenePlayer MySelf
        {
            get { return GetPlayer(MyClientSeat); }
        }

        public ScenePlayer GetPlayer(byte client_seat)
        {
            ScenePlayer player;
            if (!mPlayers.TryGetValue(client_seat, out player))
            {
                player = new ScenePlayer() { Launcher = new Launcher(client_seat) };
                mPlayers.Add(client_seat, player);
            }
            return player;
        }

        public void Clear()
        {
            foreach (ScenePlayer player in mPlayers.Values)
            {
                player.Launcher.Destroy();
            }
            mPlayers.Clear();
        }
    }

    /// <summary>
    /// The cannons of the room: those owned for a time (Launchers) and those unlocked by member
    /// level (ActiveLaunchers).
    /// </summary>
    public class RoomInfo
    {
        public uint[] Launchers = new uint[0];
        public uint[] ActiveLaunchers = new uint[0];
    }

    /// <summary>
    /// Coins flying on the UI from where gold was won to where it goes.
    /// </summary>
    public class GoldEffectPlayer
    {
        private GameObject mGoldPrefab;

        public void LoadRes()
        {
            if (mGoldPrefab == null)
            {
                mGoldPrefab = ResManager.LoadAsset<GameObject>(GameEnum.All, "Prefabs/Effects/anim_gold");
            }
        }

        /// <summary>
        /// A caught fish pays gold: coins fly from the fish (a point of the 3D scene) to the cannon
        /// of the client seat, one for every ten times the cannon's rate, 1 to 10 coins; with
        /// show_count the big-win counter counts the gold over the seat.
        /// </summary>
        public void ShowGoldEffect(FishVo vo, Vector3 pos, byte client_seat, int gold, bool show_count, uint rate)
        {
            Vector3 ui_pos = Utility.MainCam.WorldToViewportPoint(pos);
            ui_pos = Instance.SceneUICamera.ViewportToWorldPoint(ui_pos);
            int coins = Mathf.Clamp((int)(gold / Math.Max(1u, rate)) / 10, 1, 10);
            Vector3 target = Instance.PlayerMgr.GetPlayer(client_seat).Launcher.SeatTransform.position;
            ShowGoldEffect(client_seat, show_count, ui_pos, gold, coins, target, 2, 100, 1f, 1f);
        }

        /// <summary>
        /// Coins fly on the UI from one point to another: gold_num coins, at most max_num, dropped
        /// in a ring (range_type 2) or a row (1) range wide and scale large; with show_count the
        /// big-win counter counts the gold over the seat. The coins fly at the configured
        /// GoldSpeed; fly_time is the time the battle scene's own coins take.
        /// </summary>
        public void ShowGoldEffect(byte client_seat, bool show_count, Vector3 from, int gold_num, int max_num, Vector3 to, int range_type, int range, float scale, float fly_time)
        {
            LoadRes();
            int coins = Mathf.Max(1, Mathf.Min(gold_num, max_num));
            GoldEffManager.ShowGoldEffect(mGoldPrefab, to, coins, from, range_type, range, scale);
            if (show_count)
            {
                AnimAwardCount.ShowAwardCount(client_seat, 1, gold_num);
            }
        }
    }

    public class EffectInfo
    {
        public GoldEffectPlayer GoldEffect = new GoldEffectPlayer();
    }

    public static SceneLogic Instance
    {
        get { return SingleTon<SceneLogic>.Instance; }
    }

    public TableModel FModel = new TableModel();
    public PlayerManager PlayerMgr = new PlayerManager();
    public RoomInfo RoomVo = new RoomInfo();
    public EffectInfo EffectMgr = new EffectInfo();

    /// <summary>
    /// The fish at the table by fish id, as the room sends them (SC_GR_Fish2); they do not swim.
    /// </summary>
    public Dictionary<ushort, Fish> Fishes = new Dictionary<ushort, Fish>();

    /// <summary>
    /// Where each launcher skill in flight (by CacheID) pulls the fish it catches.
    /// </summary>
    private Dictionary<ushort, Vector3> mSkillCenters = new Dictionary<ushort, Vector3>();

    /// <summary>
    /// True while the player is not in a battle.
    /// </summary>
    public bool IsGameOver = true;

    /// <summary>
    /// True while the player only watches the table.
    /// </summary>
    public bool IsLOOKGuster;

    public SceneLogic()
    {
        EventManager.RegisterEvent(GameEvent.NetDisconnect, OnEventHandle);
    }

    /// <summary>
    /// The NGUI camera the coins are drawn with.
    /// </summary>
    public Camera SceneUICamera
    {
        get { return SingleTon<SceneObjMgr>.Instance.UICamera; }
    }

    /// <summary>
    /// The server chair seen from the local player: chairs 2 and 3 are turned to the bottom.
    /// </summary>
    public static byte ToClientSeat(byte server_seat)
    {
        if (RoleInfoModel.Self.ChairSeat >= 2 && RoleInfoModel.Self.ChairSeat < 4)
        {
            return (byte)((server_seat + 2) % 4);
        }
        return server_seat;
    }

    /// <summary>
    /// Turning the table round twice gives the server chair back.
    /// </summary>
    public static byte ToServerSeat(byte client_seat)
    {
        return ToClientSeat(client_seat);
    }

    public uint GetRoomCfgID()
    {
        return RoleInfoModel.RoomCfgID;
    }

    /// <summary>
    /// Leaves the room: stands up, closes the connection and goes back to the lobby.
    /// </summary>
    public void BackToHall()
    {
        SingleTon<FishNetAPI>.Instance.LeaveTable(true);
        SingleTon<FishNetAPI>.Instance.Disconnect();
        GameSceneManager.BackToHall(GameEnum.Fish_3D, null);
    }

    /// <summary>
    /// Leaves the table: a hero room's player goes back to the hero hall (which logs on to the
    /// room again and shows the tables), anybody else to the lobby.
    /// </summary>
    public void LevelTable()
    {
        tagGameServer server = GameManager.PreServer;
        SingleTon<FishNetAPI>.Instance.LeaveTable(true);
        SingleTon<FishNetAPI>.Instance.Disconnect();
        GameSceneManager.BackToHall(GameEnum.Fish_3D, () =>
        {
            if (server != null && server.KindID == GameManager.HeroKindID)
            {
                GameManager.PreServer = server;
                UI.EnterUI<UI_Herobattle>(GameEnum.Fish_3D).InitData();
            }
        });
    }

    /// <summary>
    /// Forgets the battle (the connection is closed or the player left the table).
    /// </summary>
    public void Clear()
    {
        IsGameOver = true;
        IsLOOKGuster = false;
        RoleInfoModel.IsInRoom = false;
        FModel.Clear();
        PlayerMgr.Clear();
        foreach (Fish fish in Fishes.Values)
        {
            UnityEngine.Object.Destroy(fish.Transform.gameObject);
        }
        Fishes.Clear();
        mSkillCenters.Clear();
    }

    /// <summary>
    /// Battle packs of the room connection; RoleManager has already applied the users' packs.
    /// </summary>
    public void Handle(NetCmdPack pack)
    {
        switch ((NetCmdType)pack.cmdTypeId)
        {
            case NetCmdType.SUB_S_GAME_CONFIG:
                EnterScene(pack.ToObj<SC_GR_GameConfig>());
                break;
            case NetCmdType.SUB_S_PLAYER_JOININ:
                {
                    SC_GR_PlayerJoin cmd = pack.ToObj<SC_GR_PlayerJoin>();
                    byte seat = (byte)cmd.ChairID;
                    PlayerInfo player = RoleInfoModel.FindPlayer(cmd.TableID, seat);
                    FModel.SetPlayer(seat, player, cmd.TakeScore);
                    ScenePlayer scene_player = PlayerMgr.GetPlayer(ToClientSeat(seat));
                    scene_player.UserID = player != null ? player.UserID : 0;
                    scene_player.Launcher.SetLauncher(cmd.LrCfgID, cmd.LrLevel);
                    scene_player.Launcher.Multi = cmd.LrMulti;
                    EventManager.Notifiy("Msg_GoldNumChange", scene_player.UserID);
                }
                break;
            case NetCmdType.SUB_S_FISH2:
                {
                    SC_GR_Fish2 cmd = pack.ToObj<SC_GR_Fish2>();
                    FishVo vo = SingleTon<FishConfig>.Instance.FishConf.TryGet(cmd.FishCfgID);
                    if (vo == null)
                    {
                        break;
                    }
                    // One fish of the kind for each id from FishStartID up to FishNextID (at least one).
                    int next = Math.Max(cmd.FishNextID, cmd.FishStartID + 1);
                    for (int id = cmd.FishStartID; id < next; id++)
                    {
                        Fish old;
                        if (Fishes.TryGetValue((ushort)id, out old))
                        {
                            UnityEngine.Object.Destroy(old.Transform.gameObject);
                        }
                        Fishes[(ushort)id] = new Fish(vo, ResManager.LoadAndCreate(GameEnum.Fish_3D, "Prefabs/Fish/" + vo.ID, null));
                    }
                }
                break;
            // A bullet caught fish: coins fly from each to the seat, and a big-win fish's gold is
            // counted over the seat.
            case NetCmdType.SUB_S_BULLET_CATCH:
                {
                    SC_GR_BulletCatch cmd = pack.ToObj<SC_GR_BulletCatch>();
                    byte seat = ToClientSeat((byte)cmd.ChairID);
                    for (int i = 0; i < cmd.ArrCatchID.Length; i++)
                    {
                        Fish fish;
                        if (Fishes.TryGetValue(cmd.ArrCatchID[i], out fish))
                        {
                            Fishes.Remove(cmd.ArrCatchID[i]);
                            EffectMgr.GoldEffect.ShowGoldEffect(fish.vo, fish.Position, seat, cmd.ArrGold[i], fish.vo.BigWin, PlayerMgr.GetPlayer(seat).Launcher.Multi);
                            UnityEngine.Object.Destroy(fish.Transform.gameObject);
                        }
                    }
                }
                break;
            // A launcher skill (the vortex) opened at a point of the scene.
            case NetCmdType.SUB_S_LAUNCHER_SKILL:
                {
                    SC_GR_LauncherSkill cmd = pack.ToObj<SC_GR_LauncherSkill>();
                    mSkillCenters[cmd.CacheID] = new Vector3(cmd.xPos, cmd.yPos, 0);
                }
                break;
            // The vortex's catch: each fish is pulled into it and pays its gold there.
            case NetCmdType.SUB_S_LR_SKILL_CATCH:
                {
                    SC_GR_LrSkillCatch cmd = pack.ToObj<SC_GR_LrSkillCatch>();
                    Vector3 center;
                    if (!mSkillCenters.TryGetValue(cmd.CacheID, out center))
                    {
                        break;
                    }
                    mSkillCenters.Remove(cmd.CacheID);
                    byte seat = ToClientSeat((byte)cmd.ChairID);
                    for (int i = 0; i < cmd.ArrCatchID.Length; i++)
                    {
                        Fish fish;
                        if (Fishes.TryGetValue(cmd.ArrCatchID[i], out fish))
                        {
                            fish.Transform.gameObject.AddComponent<BlackHoleAction>().Init(seat, fish, center, cmd.ArrGold[i], PlayerMgr.GetPlayer(seat).Launcher.Multi, false);
                        }
                    }
                }
                break;
            // An item skill aimed at a fish (the lock): its effect stays over the fish on the UI.
            case NetCmdType.SUB_S_ITEM_SKILL:
                {
                    SC_GR_ItemSkill cmd = pack.ToObj<SC_GR_ItemSkill>();
                    Fish fish;
                    if (cmd.ErrorCode == 0 && FishGameManager.BattleUI != null && Fishes.TryGetValue(cmd.FishID, out fish))
                    {
                        GameObject eff = ResManager.LoadAndCreate(GameEnum.Fish_3D, "Prefabs/Effects/Skill/" + cmd.ItemCfgID, FishGameManager.BattleUI);
                        eff.AddComponent<EffFollowPos>().InitData(fish.Transform);
                    }
                }
                break;
            // The red battle's points, read by its screens from RoleInfoModel.
            case NetCmdType.SUB_C_DAY_LOTTERY_TICKET:
                {
                    SC_GR_DayLotteryTicket cmd = pack.ToObj<SC_GR_DayLotteryTicket>();
                    RoleInfoModel.Lotterty = cmd.Lotterty;
                    RoleInfoModel.DayTicket = cmd.Ticket;
                    RoleInfoModel.WeekTicket = cmd.WeekTicket;
                }
                break;
            case NetCmdType.SUB_GR_REDWAR_RANK:
                UI.EnterUI<UI_Redbattle_rank>(GameEnum.Fish_3D).InitData(pack.ToObj<CMD_GR_RedwarRankListRet>());
                break;
            case NetCmdType.SUB_S_SET_LAUNCHER:
                {
                    SC_GR_SetLauncher cmd = pack.ToObj<SC_GR_SetLauncher>();
                    PlayerMgr.GetPlayer(ToClientSeat((byte)cmd.ChairID)).Launcher.SetLauncher(cmd.LrCfgID, cmd.LrcLevel);
                }
                break;
            case NetCmdType.SUB_S_SYNC_PLAYINGSCORE:
                {
                    SC_GR_SyncPlayingScore cmd = pack.ToObj<SC_GR_SyncPlayingScore>();
                    FModel.SetScore((byte)cmd.ChairID, cmd.UserScore);
                    EventManager.Notifiy("Msg_GoldNumChange", PlayerMgr.GetPlayer(ToClientSeat((byte)cmd.ChairID)).UserID);
                }
                break;
            // SC_GR_UserStatus (this lobby code on the room connection): someone left the table.
            case NetCmdType.SUB_GP_MODIFY_INSURE_PASS:
                {
                    SC_GR_UserStatus cmd = pack.ToObj<SC_GR_UserStatus>();
                    if (IsGameOver || (EnumUserStats)cmd.UserStats.UserStatus == EnumUserStats.US_SIT
                        || (EnumUserStats)cmd.UserStats.UserStatus == EnumUserStats.US_READY
                        || (EnumUserStats)cmd.UserStats.UserStatus == EnumUserStats.US_PLAYING
                        || (EnumUserStats)cmd.UserStats.UserStatus == EnumUserStats.US_OFFLINE)
                    {
                        break;
                    }
                    if (cmd.userID == UserManager.UserID)
                    {
                        LeaveScene();
                    }
                    else
                    {
                        byte seat = FModel.RemovePlayer(cmd.userID);
                        if (seat < 4)
                        {
                            PlayerMgr.GetPlayer(ToClientSeat(seat)).UserID = 0;
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// The room's settings arrived: the battle begins and its screen opens (the solo or
    /// head-to-head HUD in an arena match, the battle screen otherwise).
    /// </summary>
    private void EnterScene(SC_GR_GameConfig cmd)
    {
        RoleInfoModel.RoomCfgID = cmd.RoomCfgID;
        RoleInfoModel.RoomDeduct = (int)cmd.RoomDeduct;
        RoleInfoModel.CoinMode = (EnumCoinMode)cmd.CoinMode;
        RoleInfoModel.GameMode = (EnumGameMode)cmd.GameMode;
        RoleInfoModel.IsInRoom = true;
        IsGameOver = false;
        IsLOOKGuster = RoleInfoModel.Self.UserStatus == EnumUserStats.US_LOOKON;

        List<uint> launchers = new List<uint>();
        List<uint> active_launchers = new List<uint>();
        foreach (LauncherVo vo in LauncherManager.db_list)
        {
            List<uint> list = vo.IsActive ? active_launchers : launchers;
            if (!list.Contains(vo.LrCfgID))
            {
                list.Add(vo.LrCfgID);
            }
        }
        RoomVo.Launchers = launchers.ToArray();
        RoomVo.ActiveLaunchers = active_launchers.ToArray();

        Tools.HideLoad();
        UI.ExitAllUI();
        switch (RoleInfoModel.GameMode)
        {
            case EnumGameMode.Mode_PK_Single:
                UI.EnterUI<UI_3D_MatchBattleSingle>(GameEnum.Fish_3D).InitData();
                break;
            case EnumGameMode.Mode_PK_Double:
                UI.EnterUI<UI_3D_MatchBattle>(GameEnum.Fish_3D).InitData();
                break;
            default:
                UI.EnterUI<UI_3D_Battle>(GameEnum.Fish_3D);
                break;
        }
    }

    /// <summary>
    /// The local player left the table. A seat change (mIsChangeTable: a new table, or a match
    /// given up) and the end of an arena match (its result screen decides) keep the player in
    /// the room; otherwise the table is left as LevelTable does.
    /// </summary>
    private void LeaveScene()
    {
        IsGameOver = true;
        RoleInfoModel.IsInRoom = false;
        FModel.Clear();
        bool is_match = RoleInfoModel.GameMode == EnumGameMode.Mode_PK_Single || RoleInfoModel.GameMode == EnumGameMode.Mode_PK_Double;
        if (FishGameManager.mIsChangeTable || is_match)
        {
            FishGameManager.mIsChangeTable = false;
            return;
        }
        LevelTable();
    }

    private void OnEventHandle(GameEvent type, object obj)
    {
        if (type == GameEvent.NetDisconnect && !IsGameOver)
        {
            Tools.MessageHint("网络连接已断开");
            SingleTon<FishNetAPI>.Instance.Disconnect();
            GameSceneManager.BackToHall(GameEnum.Fish_3D, null);
        }
    }
}
