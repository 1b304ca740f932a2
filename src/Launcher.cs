using UnityEngine;

/// <summary>
/// The cannon of one seat of the battle table. The seat node sits on the UI at LauncherUIPos; the
/// cannon's base is at CanonBaseLocalPos inside it. Vo is the cannon level in use, as the server
/// set it (SC_GR_PlayerJoin, SC_GR_SetLauncher).
/// </summary>
public class Launcher
{
    /// <summary>
    /// Seat positions on the 1280x720 UI by client seat: 0 and 1 at the bottom, 2 and 3 at the top.
    /// </summary>
    private static readonly Vector3[] SeatPos = new Vector3[]
    {
        new Vector3(-320, -330), new Vector3(320, -330), new Vector3(320, 330), new Vector3(-320, 330),
    };

    public byte ClientSeat;
    public Transform SeatTransform;
    public Vector3 CanonBaseLocalPos = Vector3.zero;
    public Vector3 LauncherUIPos;
    public LauncherVo Vo;
    public uint Multi;

    /// <summary>
    /// Set while a cannon change asked by this client waits for the server's SC_GR_SetLauncher.
    /// </summary>
    public bool IsSettingLCR;

    public Launcher(byte client_seat)
    {
        ClientSeat = client_seat;
        LauncherUIPos = SeatPos[client_seat % SeatPos.Length];
        GameObject obj = new GameObject("seat_" + client_seat);
        SeatTransform = obj.transform;
        SeatTransform.SetParent(UI.UIRoot);
        SeatTransform.localPosition = LauncherUIPos;
        SeatTransform.localScale = Vector3.one;
    }

    /// <summary>
    /// The row of that cannon at that level; an unknown pair keeps the cannon's lowest level.
    /// </summary>
    public void SetLauncher(uint lcr_cfg_id, byte level)
    {
        Vo = LauncherManager.db_list.Find(vo => vo.LrCfgID == lcr_cfg_id && vo.Level == level);
        if (Vo == null)
        {
            Vo = LauncherManager.FindLauncherMin(lcr_cfg_id);
        }
        IsSettingLCR = false;
    }

    public void Destroy()
    {
        if (SeatTransform != null)
        {
            Object.Destroy(SeatTransform.gameObject);
            SeatTransform = null;
        }
    }
}
