/*
 * Routes incoming network packets for the fish-pond game mode to the code that reacts to them.
 * Handle casts the packet's command id to NetCmdType, decodes the payload into the message type
 * that command carries, and writes the result into static managers such as YYCGameManager and
 * YYCGameConfig. After changing that shared state it raises an event through EventManager so views
 * can refresh. For results the player sees, it shows hints, message boxes or an award panel,
 * sometimes after a delay or once an effect has loaded. Most reply cases treat RetCode 0 as
 * success and otherwise show the server's DescribeString.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using DG.Tweening;

/// <summary>
/// Holds no state of its own; all work happens in the static Handle method, so creating an instance
/// changes nothing about dispatch.
/// </summary>
public class YYCNetHandler {

    public YYCNetHandler() {
    }

    /// <summary>
    /// Takes one decoded packet at a time; each case chooses its payload type by command id, so the
    /// type read through ToObj must match what arrives for that id.
    /// </summary>
    public static void Handle( NetCmdPack pack ) {
        // Commands not listed here, including SUB_GP_LOGON_SUCCESS, pass through with no effect.
        switch ((NetCmdType)pack.cmdTypeId) {
            case NetCmdType.SUB_GP_LOGON_SUCCESS:
                break;
            case NetCmdType.SUB_GR_LOGON_FINISH: {
                    // Only when both the seat and table fields still equal 65535 does the client
                    // send a sit-down request, passing 65535 for both and an empty password;
                    // otherwise the current placement is left alone.
                    if (RoleManager.Self.ChairSeat == 65535 && RoleManager.Self.TableID == 65535) {
                        NetClient.Send(NetCmdType.SUB_GR_USER_SITDOWN, new CS_UserSitDown { TableID = 65535, ChairID = 65535, Password = string.Empty });
                    }
                }
                break;
            case NetCmdType.SUB_C_OPERATE_FRY: {
                    // Replaces the mode's configuration; later cases read YYCGameConfig values
                    // such as MonthCardAwardID and FryID, so those replies depend on this having
                    // arrived first.
                    YYCGameConfig.SetConfig(pack.ToObj<SC_GR_ConfigYYC>());
                }
                break;
            case NetCmdType.SUB_C_CLOCK: {
                    var data = pack.ToObj<SC_GR_SceneDataYYC>();
                    // Game state is filled before any UI is rebuilt, so the hall opened below
                    // starts from this scene data; all open UI is closed first so only the main
                    // hall remains.
                    YYCGameManager.InitData(data);
                    UI.ExitAllUI();
                    UI.EnterUI<UI_YYC_MainHall>(GameEnum.YYC).InitData();
                }
                break;
            case NetCmdType.SUB_S_FISHPOND_UPGRADE: {
                    var data = pack.ToObj<SC_GR_FishpondUpgrade>();
                    // The level is stored and broadcast at once, but the level-up panel is queued
                    // through UI_YYC_GetAward.AddCall rather than opened here.
                    YYCGameManager.FishPoolLv = data.Level;
                    EventManager.Notifiy(GameEvent.YYC_LvChange);
                    UI_YYC_GetAward.AddCall(delegate
                    {                     
                    // The callback reads FishPoolLv when it runs, not when it is queued, so if
                    // another level packet arrives first, the panel shows that newer level.
                    UI.EnterUI<UI_YYC_FishPoolLvUp>(GameEnum.YYC).InitData(YYCGameManager.FishPoolLv);
                    });
                }
                break;
            case NetCmdType.SUB_S_FISHPOND_LEVEL_EXP: {
                    // Unlike the upgrade case, this updates level and experience silently, raising
                    // only the change event.
                    var data = pack.ToObj<SC_GR_FishpondLeveExp>();
                    YYCGameManager.FishPoolLv = data.Level;
                    YYCGameManager.FishPoolExp = data.Experience;
                    EventManager.Notifiy(GameEvent.YYC_LvChange);
                }
                break;
            case NetCmdType.SUB_C_COMPOSE_FRY: {
                    var data = pack.ToObj<SC_GR_ProductFry>();
                    if (data.RetCode == 0) {
                        // Fry are added and the change event is fired before the award list is
                        // built, so views refresh at once while the award panel waits 1.5 seconds.
                        foreach (var msg_fry in data.FryList) {
                            YYCGameManager.AddFry(msg_fry);
                        }
                        EventManager.Notifiy(GameEvent.YYC_FryChange);                      
                        List<YYC_AwardInfo> item_list = new List<YYC_AwardInfo>();
                        foreach (var msg_fry in data.FryList) {
                            // Builds one award entry with count 1 per received fry; three fry
                            // sharing a ConfID give three separate entries.
                            item_list.Add(new YYC_AwardInfo { vo_fry = YYCDataManager.FindData<YYC_FryVo>((int)msg_fry.ConfID) ,count = 1});
                        }
                        TimeManager.DelayExec(1.5f, () => {
                            UI_YYC_GetAward.ShowData(item_list);
                        });
                    } else {
                        Tools.MessageBox(data.DescribeString);
                    }
                }
                break;
            case NetCmdType.SUB_C_MONTH_CARD_AWARD: {
                    // The loading indicator is hidden before RetCode is checked, so it closes on
                    // failure as well.
                    Tools.HideLoad();
                    var data = pack.ToObj<SC_GR_OperateFry>();
                    if (data.RetCode == 0) {
                        // The hint depends on the operation type; Release gets its own hint below,
                        // and other types show none.
                        if (data.OperType == R_FryOper.FryOper_OpenMonthcard) {
                            Tools.MessageHint(StringTable.GetString("Tip_127"));
                        } else if (data.OperType == R_FryOper.FryOper_Raise) {
                            Tools.MessageHint("放养成功");
                        }
                        // Release removes the fry by unique code; every other operation either
                        // inserts the fry if it is not known locally or patches the existing one
                        // in place.
                        if (data.OperType == R_FryOper.FryOper_Release) {
                            Tools.MessageHint("操作成功");
                            YYCGameManager.RemoveFry(data.FryInfo.UniqueCode);
                        } else {
                            var fry = YYCGameManager.FindFry(data.FryInfo.UniqueCode);
                            if (fry == null) {
                                YYCGameManager.AddFry(data.FryInfo);
                            } else {
                                // The difference must be taken before Healthy is overwritten
                                // below; an old value of 40 and a new value of 55 store PreWeiYang
                                // 15, while computing it after the overwrite would give 0.
                                if (data.OperType == R_FryOper.FryOper_Sun) {
                                    fry.PreWeiYang = data.FryInfo.Healthy - fry.msg_fry.Healthy;
                                }
                                // Only Healthy, Work and WorkTime are copied; every other field on
                                // the local fry keeps its earlier value.
                                fry.msg_fry.Healthy = data.FryInfo.Healthy;
                                fry.msg_fry.Work = data.FryInfo.Work;
                                fry.msg_fry.WorkTime = data.FryInfo.WorkTime;
                            }
                        }
                        EventManager.Notifiy(GameEvent.YYC_FryChange);
                    } else {
                        Tools.MessageBox(data.DescribeString);
                    }
                }
                break;
            case NetCmdType.SUB_S_UPGRADE_FRY: {
                    Tools.HideLoad();
                    var data = pack.ToObj<SC_GR_FryUpgrade>();
                    if (data.RetCode == 0) {
                        Tools.MessageHint("升级成功");
                        // Removal comes before adding, so if the upgraded fry keeps the same
                        // unique code, the removal does not drop it.
                        YYCGameManager.RemoveFry(data.UniqueCode);
                        YYCGameManager.AddFry(data.FryInfo);
                        EventManager.Notifiy(GameEvent.YYC_FryChange);
                        List<YYC_AwardInfo> item_list = new List<YYC_AwardInfo>();
                        item_list.Add(new YYC_AwardInfo { vo_fry = YYCDataManager.FindData<YYC_FryVo>((int)data.FryInfo.ConfID), count = 1 });
                        UI_YYC_GetAward.ShowData(item_list);
                    } else {
                        Tools.MessageBox(data.DescribeString);
                    }
                }
                break;
            case NetCmdType.SUB_C_GOLD_PIG: {
                    var data = pack.ToObj<SC_GR_ComposeFry>();
                    if (data.RetCode == 0) {
                        // Each consumed fry named in FryUniqueIDList is removed before the single
                        // resulting fry is added; the award panel opens 1.8 seconds later.
                        foreach (var unique_id in data.FryUniqueIDList) {
                            YYCGameManager.RemoveFry(unique_id);
                        }
                        YYCGameManager.AddFry(data.FryInfo);
                        EventManager.Notifiy(GameEvent.YYC_FryChange);
                        List<YYC_AwardInfo> item_list = new List<YYC_AwardInfo>();
                        item_list.Add(new YYC_AwardInfo { vo_fry = YYCDataManager.FindData<YYC_FryVo>((int)data.FryInfo.ConfID), count = 1 });
                        TimeManager.DelayExec(1.8f, () => {
                            UI_YYC_GetAward.ShowData(item_list);
                        });
                    } else {
                        Tools.MessageBox("合成失败");
                    }
                }
                break;
            case NetCmdType.SUB_C_INCOME_REPORT: {
                    var data = pack.ToObj<SC_GR_FryAward>();
                    List<YYC_AwardInfo> item_list = new List<YYC_AwardInfo>();
                    // Score and ticket entries are added only when positive; a zero amount
                    // produces no entry.
                    if (data.Score > 0) {
                        item_list.Add(new YYC_AwardInfo { vo_item = StaticMn.TryGet(SingleTon<FishConfig>.Instance.Itemconf, 2001u), count = (int)data.Score });
                    }
                    if (data.Ticket > 0) {
                        item_list.Add(new YYC_AwardInfo { vo_item = StaticMn.TryGet(SingleTon<FishConfig>.Instance.Itemconf, 2027u), count = (int)data.Ticket });
                    }
                    // If no fish with this unique code is found, no effect plays and no award
                    // panel opens.
                    var fish = YYCFishManager.FindFish(data.UniqueCode);
                    if (fish != null) {
                        // The experience entry is added only when the current pool level's
                        // ExpLevel is positive, and its count comes from the fish's configured
                        // Exp, not from the packet.
                        if (YYCGameManager.FishPoolLvVo.ExpLevel > 0) {
                            item_list.Add(new YYC_AwardInfo { vo_item = StaticMn.TryGet(SingleTon<FishConfig>.Instance.Itemconf, 2013u), count = fish.mFryInfo.vo_fry.Exp });
                        }

                        if (fish.mFryInfo.vo_fry.Type == 1) {
                            ResManager.LoadAsyn<GameObject>("Prefabs/Effects/Ef_goldboom_1", (ab, prefab) => {
                                var eff = UnityEngine.Object.Instantiate(prefab);
                                eff.SetActive(true);
                                eff.transform.SetParent(null);
                                Vector3 pos = fish.mTrans.position;
                                // Scales the vector so its z becomes 100: a position of (2, 3, 50)
                                // becomes (4, 6, 100).
                                pos = pos * 100 / pos.z;
                                eff.transform.position = pos;
                                // The effect is destroyed after the lifetime computed from its
                                // particle systems.
                                AutoDestroy.Begin(eff, GameUtils.CalPSLife(eff, false), null);
                                ResManager.LoadAsset<GameObject>("Prefabs/Effects/anim_gold", (gold_ab, gold_prefab) => {
                                    UI_YYC_MainHall hall = UI.GetUI<UI_YYC_MainHall>();
                                    // Maps the fish's world position through the main camera's
                                    // viewport into UI camera space, so the flying gold starts
                                    // over the fish and ends at the hall's gold icon.
                                    pos = Utility.MainCam.WorldToViewportPoint(fish.mTrans.position);
                                    pos = UICamera.mainCamera.ViewportToWorldPoint(pos);
                                    GoldEffManager.ShowGoldEffect(gold_prefab, hall.mSprIconGold.transform.position, fish.mFryInfo.vo_fry.GoldNum, pos, 2, fish.mFryInfo.vo_fry.GoldRange, fish.mFryInfo.vo_fry.GoldSize);
                                    // A second effect flies one copy of the experience icon from
                                    // the same point to the icon's own position, at scale 1.4.
                                    GoldEffManager.ShowGoldEffect(hall.mTfIconExp.gameObject, hall.mTfIconExp.position, 1, pos, 2, fish.mFryInfo.vo_fry.GoldRange, 1.4f);
                                }, GameEnum.All);
                            }, GameEnum.YYC);
                        } else {
                            ResManager.LoadAsyn<GameObject>("Prefabs/Effects/eff_boxopen", (ab, prefab) => {
                                var eff = UnityEngine.Object.Instantiate(prefab, UI.UIRoot.transform);
                                eff.SetActive(true);
                                var anim = eff.GetComponent<Animator>();
                                // Uses the length of the animator's current state on layer 0 as
                                // the effect's lifetime.
                                float t = anim.GetCurrentAnimatorStateInfo(0).length;
                                UnityEngine.Object.Destroy(eff, t);
                                // The award panel opens half a second before the box animation
                                // ends; with a 2-second clip, it appears at 1.5 seconds.
                                TimeManager.DelayExec(t - 0.5f, () => {
                                    UI_YYC_GetAward.ShowData(item_list);
                                });
                            }, GameEnum.YYC);
                        }
                    }
                }
                break;
            case NetCmdType.SUB_S_MONTH_CARD_AWARD: {
                    Tools.HideLoad();
                    var data = pack.ToObj<SC_GR_MonthCardAward>();
                    if (data.RetCode == 0) {
                        // The claim time is stamped with the local clock, not a time taken from
                        // the packet.
                        YYCGameManager.MonthCardAwardTime = TimeManager.LocalTime;
                        YYCGameManager.AddFry(data.FryInfo);
                        EventManager.Notifiy(GameEvent.YYC_FryChange);

                        var award_vo = StaticMn.TryGet(SingleTon<FishConfig>.Instance.AwardConf, YYCGameConfig.MonthCardAwardID);
                        List<YYC_AwardInfo> item_list = new List<YYC_AwardInfo>();
                        // ItemID and ItemCount are read as parallel arrays by the same index, so
                        // ItemCount must be at least as long as ItemID.
                        for (int i = 0; i < award_vo.ItemID.Length; i++) {
                            item_list.Add(new YYC_AwardInfo { vo_item = StaticMn.TryGet(SingleTon<FishConfig>.Instance.Itemconf, award_vo.ItemID[i]), count = (int)award_vo.ItemCount[i] });
                        }
                        // The fry from YYCGameConfig.FryID is appended as the last entry, after
                        // the configured items.
                        item_list.Add(new YYC_AwardInfo { vo_fry = YYCDataManager.FindData<YYC_FryVo>(YYCGameConfig.FryID), count = 1 });
                        UI_YYC_GetAward.ShowData(item_list);
                    } else {
                        Tools.MessageBox(data.DescribeString);
                    }
                }
                break;
            case NetCmdType.SUB_S_GOLD_PIG: {
                    var data = pack.ToObj<SC_GR_GoldPig>();
                    if (data.RetCode == 0) {
                        // Collected totals are zeroed on a successful claim; the amounts shown
                        // come from the packet, not from these fields.
                        YYCGameManager.CollectScore = 0;
                        YYCGameManager.CollectTicket = 0;
                        YYCGameManager.CollectExp = 0;
                        List<YYC_AwardInfo> item_list = new List<YYC_AwardInfo>();
                        if (data.Score > 0) {
                            item_list.Add(new YYC_AwardInfo { vo_item = StaticMn.TryGet(SingleTon<FishConfig>.Instance.Itemconf, 2001u), count = (int)data.Score });
                        }
                        if (data.Ticket > 0) {
                            item_list.Add(new YYC_AwardInfo { vo_item = StaticMn.TryGet(SingleTon<FishConfig>.Instance.Itemconf, 2027u), count = (int)data.Ticket });
                        }
                        if (YYCGameManager.FishPoolLvVo.ExpLevel > 0) {
                            item_list.Add(new YYC_AwardInfo { vo_item = StaticMn.TryGet(SingleTon<FishConfig>.Instance.Itemconf, 2013u), count = data.Exp });
                        }
                        EventManager.Notifiy(GameEvent.YYC_GoldPigChange);
                        UI_YYC_GetAward.ShowData(item_list);
                    } else {
                        Tools.MessageBox(data.DescribeString);
                    }
                }
                break;
            case NetCmdType.SUB_S_GOLD_PIG_VALUE: {
                    var data = pack.ToObj<SC_GR_GoldPigValue>();
                    // Overwrites the collected totals with the server's values rather than adding
                    // to them.
                    YYCGameManager.CollectScore = data.Score;
                    YYCGameManager.CollectTicket = data.Ticket;
                    YYCGameManager.CollectExp = data.Exp;
                    EventManager.Notifiy(GameEvent.YYC_GoldPigChange);
                }
                break;
            default:
                break;
        }
    }

}
