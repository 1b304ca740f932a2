using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The running battle as the battle screens drive it: the screen's root (BattleUI), the auto-fire
/// and auto-lock switches, and the per-frame tick (Update) the open battle screen calls.
/// </summary>
public static class FishGameManager
{
    /// <summary>
    /// The root of the open battle screen; battle effects on the UI are put under it.
    /// </summary>
    public static Transform BattleUI;

    public static bool AutoShot;
    public static bool AutoLocked;

    /// <summary>
    /// Set before the player leaves the table on purpose to take another seat (or to give up a
    /// match): the room is not left when the seat is given up.
    /// </summary>
    public static bool mIsChangeTable;

    /// <summary>
    /// Cannons owned for a time: config id to the unix second they expire.
    /// </summary>
    public static Dictionary<uint, uint> mDicLauncher
    {
        get { return BagManager.mDicLauncher; }
    }

    /// <summary>
    /// A battle screen opened: the switches start off.
    /// </summary>
    public static void InitData()
    {
        AutoShot = false;
        AutoLocked = false;
        mIsChangeTable = false;
    }

    /// <summary>
    /// Called every frame by the open battle screen: moves the flying coins.
    /// </summary>
    public static void Update(float delta_time)
    {
        GoldEffManager.Update();
    }

    /// <summary>
    /// The battle screen closed.
    /// </summary>
    public static void Shutdown()
    {
        AutoShot = false;
        AutoLocked = false;
        BattleUI = null;
        GoldEffManager.Clear();
    }

    /// <summary>
    /// Turns auto-fire on or off and shows it on the open head-to-head or solo HUD.
    /// </summary>
    public static void SetAutoShot(bool is_auto)
    {
        AutoShot = is_auto;
        UI_3D_MatchBattle ui = UI.GetUI<UI_3D_MatchBattle>();
        if (ui != null)
        {
            ui.SetAutoLaunch(is_auto);
        }
        UI_3D_MatchBattleSingle ui_single = UI.GetUI<UI_3D_MatchBattleSingle>();
        if (ui_single != null)
        {
            ui_single.SetAutoLaunch(is_auto);
        }
    }

    public static void SetAutoLock(bool is_auto)
    {
        AutoLocked = is_auto;
        UI_3D_MatchBattle ui = UI.GetUI<UI_3D_MatchBattle>();
        if (ui != null)
        {
            ui.SetAutoLock(is_auto);
        }
        UI_3D_MatchBattleSingle ui_single = UI.GetUI<UI_3D_MatchBattleSingle>();
        if (ui_single != null)
        {
            ui_single.SetAutoLock(is_auto);
        }
    }
}
