/*
 * Base for popup windows: Start plays the open sound then OnEnter, Close defers to UI.ExitUI, and
 * OnDesObj disables the layer, fades it and destroys it.
 */
using UnityEngine;

/// <summary>
/// 显示在最上层的弹出窗口
/// </summary>
public class UILayer : UIItem
{

    public int depth = 0;


    public void Start()
    {
        AudioManager.PlayAudio(GameEnum.All, SingleTon<FishConfig>.Instance.AudioConf.OpenUI, false);
        OnEnter();
    }

    public void Close()
    {
        UI.ExitUI(this);
    }


    public virtual void OnDesObj()
    {
        this.enabled = false;
        // The fade and the Destroy both use 0.1 seconds, so the object is removed as the fade
        // ends.
        TweenAlpha.Begin(mObj, 0.1f, 0.1f);
        Destroy(mObj, 0.1f);
    }

    /// <summary>
    /// 节点Node赋值后执行
    /// </summary>
    public virtual void OnNodeLoad() { }

    public virtual void OnEnter() { }
    public virtual void OnExit() { }



 



}
