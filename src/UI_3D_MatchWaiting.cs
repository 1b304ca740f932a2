/*
 * Waiting window that closes itself as soon as a match result or multi-match result command
 * arrives. OnNodeLoad registers OnNetHandle for both commands and OnExit unregisters them, so the
 * handler is tied to the window's lifetime.
 */
using UnityEngine;

[UIWindow(UIResPath.UI_3D_MatchWaiting, GameEnum.Fish_3D)]
public class UI_3D_MatchWaiting : UILayer
{
    /// <summary>
    /// Any other command type is ignored.
    /// </summary>
    void OnNetHandle(NetCmdType type, NetCmdPack pack)
    {
        switch (type)
        {
            case NetCmdType.SUB_S_MATCH_RESULT:
            case NetCmdType.SUB_S_MULMATCH_RESULT:
                Close();
                break;
        }
    }

    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            mTf.localScale = Vector3.one * 1.5f;
        }
        NetEventManager.RegisterEvent(NetCmdType.SUB_S_MATCH_RESULT, OnNetHandle);
        NetEventManager.RegisterEvent(NetCmdType.SUB_S_MULMATCH_RESULT, OnNetHandle);
    }

    public override void OnEnter()
    {

    }

    public override void OnExit()
    {
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_S_MATCH_RESULT, OnNetHandle);
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_S_MULMATCH_RESULT, OnNetHandle);
    }

    public override void OnButtonClick(GameObject obj)
    {

    }

    public override void OnNodeAsset(string name, Transform tf)
    {

    }
}
