using UnityEngine;

/// <summary>
/// The cameras and roots of the current scene: the 3D main camera the fish and fish-pond models
/// are seen through, and the NGUI camera and root the UI is drawn with.
/// </summary>
public class SceneObjMgr
{
    private Camera mMainCam;

    /// <summary>
    /// The 3D scene's camera, made on first use at the world origin looking along +z.
    /// </summary>
    public Camera MainCam
    {
        get
        {
            if (mMainCam == null)
            {
                GameObject obj = new GameObject("MainCamera");
                Object.DontDestroyOnLoad(obj);
                mMainCam = obj.AddComponent<Camera>();
                mMainCam.depth = -1;
            }
            return mMainCam;
        }
    }

    /// <summary>
    /// The NGUI camera (the one of the UI root).
    /// </summary>
    public Camera UICamera
    {
        get { return global::UICamera.mainCamera; }
    }

    public GameObject UIRoot
    {
        get { return UI.UIRoot.gameObject; }
    }

    /// <summary>
    /// Where UI effects that follow no window are put.
    /// </summary>
    public Transform UIPanelTransform
    {
        get { return UI.UIRoot; }
    }
}
