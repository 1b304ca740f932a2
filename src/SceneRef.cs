/*
 * Holds references to background, main and top cameras, a boss background renderer and the UI
 * root.
 */
using UnityEngine;

public class SceneRef : MonoBehaviour
{
    public Camera BgCam;
    public MeshRenderer bossBackgroundRender;
    public Camera MainCam;
    public Camera TopCam;
    public GameObject UIRootObj;
}
