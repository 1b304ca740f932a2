using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 通过参考UI来设置渲染队列顺序
/// </summary>
public class ModelOrder : MonoBehaviour {
    public UIWidget mTarget;

    public int pre_render;
    //渲染顺序
    public List<int> mRenderList = new List<int>();
    public List<Material> mMaterialList = new List<Material>();

    public static void BindOrder(GameObject obj, UIWidget widget, int add) {
        // Always adds a new component, even if the object already has one.
        var order = obj.AddComponent<ModelOrder>();
        order.InitData(widget, add);
    }

    /// <summary>
    /// Stores each material's queue relative to the first material's queue, raised by add. With a
    /// first queue of 3000 and add 2, a material at 3000 gets 2 and one at 3010 gets 12. Those steps
    /// then sit on top of the widget's queue.
    /// </summary>
    public void InitData(UIWidget widget, int add) {
        mTarget = widget;
        int first = 0;
        foreach (var r in GetComponentsInChildren<Renderer>(true)) {
            // Reading materials gives per-renderer instances, so queue changes affect only this
            // model.
            foreach (var mat in r.materials) {
                if (first == 0) {
                    first = mat.renderQueue - add;
                }
                mRenderList.Add(mat.renderQueue - first);
                mMaterialList.Add(mat);
            }
        }
        if (mTarget.drawCall != null) {
            SetPSQueue(mTarget.drawCall.renderQueue);
        } else {
            // The widget has no draw call yet, so the base falls back to 3000.
            pre_render = 3000;
            SetPSQueue(pre_render);
        }
    }

    void Awake() {
        EventManager.RegisterEvent(GameEvent.DrawCallChange, OnEventHandle);
    }

    void OnDestroy() {
        EventManager.UnRegisterEvent(GameEvent.DrawCallChange, OnEventHandle);
        // The per-renderer instances that InitData made go with the model.
        foreach (var mat in mMaterialList) {
            Destroy(mat);
        }
    }

    private void OnEventHandle(GameEvent type, object obj) {
        if (mTarget != null) {
            var draw = mTarget.drawCall;
            // Reapplies only when the widget's queue actually changed.
            if (draw != null && draw.renderQueue != pre_render) {
                SetPSQueue(draw.renderQueue);
            }
        }
    }

    //设置渲染队列
    public void SetPSQueue(int queue) {
        pre_render = queue;
        for (int i = 0; i < mRenderList.Count; ++i) {
            mMaterialList[i].renderQueue = pre_render + mRenderList[i];
        }
    }
}
