using System.Collections.Generic;

/// <summary>
/// The cannon table (Config/LauncherVo): one row per cannon and level.
/// </summary>
public static class LauncherManager
{
    private static List<LauncherVo> __db_list;

    public static List<LauncherVo> db_list
    {
        get
        {
            if (__db_list == null)
            {
                __db_list = FishConfig.LoadTable<LauncherVo>("LauncherVo");
            }
            return __db_list;
        }
    }

    /// <summary>
    /// The lowest level of that cannon, or null when the table has none of it.
    /// </summary>
    public static LauncherVo FindLauncherMin(uint lcr_cfg_id)
    {
        LauncherVo min = null;
        foreach (LauncherVo vo in db_list)
        {
            if (vo.LrCfgID == lcr_cfg_id && (min == null || vo.Level < min.Level))
            {
                min = vo;
            }
        }
        return min;
    }

    /// <summary>
    /// The levels of that cannon a player of that member order may use, lowest level first.
    /// </summary>
    public static List<LauncherVo> GetLauncherListByVip(uint lcr_cfg_id, byte member_order)
    {
        List<LauncherVo> list = db_list.FindAll(vo => vo.LrCfgID == lcr_cfg_id && vo.VIPLevel <= member_order);
        list.Sort((a, b) => a.Level.CompareTo(b.Level));
        return list;
    }
}
