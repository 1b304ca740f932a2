/*
 * Keeps the sorting order and material render queues of this object's own renderers in step with a
 * UI widget's draw call. Awake subscribes to DrawCallChange. Start applies the draw call's queue
 * plus RenderQueueOffset, or 3000 plus the offset when there is no draw call. Later events reapply
 * the queue only when the queue or sorting order has changed. The materials can also be switched
 * to a clipping particle shader limited to a panel's soft clip rectangle. A null panel leaves that
 * as pending work for the next event from the target's draw call.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 通过参考UI来设置渲染队列顺序、Order Layer
/// </summary>
public class PSOrder : MonoBehaviour {
    public UIWidget mTarget;
    public int RenderQueueOffset = 0;
    private int pre_render;
    private int pre_sort;
    private List<Renderer> mRendererList = new List<Renderer>();
    private List<Material> mMaterialList = new List<Material>();

    public bool mIsClip;
    private static Shader __shader;
    private static int ClipRange = 0;

    /// <summary>
    /// Only updates existing PSOrder components, inactive ones included; none are added.
    /// </summary>
    public static void SetTarget(GameObject obj, UIWidget target) {
        var orders = obj.GetComponentsInChildren<PSOrder>(true);
        foreach (var o in orders) {
            o.mTarget = target;
        }
    }

    /// <summary>
    /// Adds a new PSOrder to every renderer's object under obj, inactive ones included. A second
    /// call adds a second component.
    /// </summary>
    public static void SetTarget(GameObject obj, UIWidget target, int offset) {
        var renders = obj.GetComponentsInChildren<Renderer>(true);
        PSOrder order;
        foreach (var r in renders) {
            order = r.gameObject.AddComponent<PSOrder>();
            order.mTarget = target;
            order.RenderQueueOffset = offset;
        }
    }

    void Awake() {
        EventManager.RegisterEvent(GameEvent.DrawCallChange, OnEventHandle);
        // The property ID is looked up once and kept in a static shared by every instance.
        if (ClipRange == 0) {
            ClipRange = Shader.PropertyToID("clipRange");
        }
    }

    void Start() {
        if (mTarget != null && mTarget.drawCall != null) {
            RefershQueue(mTarget.drawCall);
        } else {
            pre_render = 3000;
            pre_sort = 0;
            SetPSQueue(0, pre_render + RenderQueueOffset);
        }
    }

    void OnDestroy() {
        EventManager.UnRegisterEvent(GameEvent.DrawCallChange, OnEventHandle);
    }

    private void OnEventHandle(GameEvent type, object obj) {
        if (mTarget != null) {
            var draw = mTarget.drawCall;
            if (draw != null) {
                // Skips the work when neither the queue nor the sorting order has changed since
                // the last apply.
                if (draw.renderQueue != pre_render || draw.sortingOrder != pre_sort) {
                    RefershQueue(draw);
                }
            }
            // The clip is reapplied only when the event's draw call is the target's own draw call.
            if (mTarget.drawCall == (UIDrawCall)obj) {    //放大缩小
                if (mIsClip && mTarget.panel != null) {
                    SetClipShader(mTarget.panel);
                }
            }
        }
    }

    /// <summary>
    /// Both lists are filled once and then cached, so renderers or materials added later are not
    /// seen. Renderer.materials hands back per-renderer material instances, so queue changes do not
    /// reach shared materials.
    /// </summary>
    private void __init() {
        if (mRendererList.Count == 0) {
            mRendererList.AddRange(GetComponents<Renderer>());
        }
        if (mMaterialList.Count == 0) {
            foreach (var r in mRendererList) {
                mMaterialList.AddRange(r.materials);
            }
        }
    }

    //刷新队列
    private void RefershQueue(UIDrawCall call) {
        pre_render = call.renderQueue;
        pre_sort = call.sortingOrder;
        SetPSQueue(call.sortingOrder, pre_render + RenderQueueOffset);
    }

    //设置渲染队列
    public void SetPSQueue(int order_layer, int queue) {
        __init();
        // A negative order_layer leaves the sorting order alone, and a queue of 0 or less leaves
        // the queues alone.
        if (order_layer >= 0) {
            foreach (var r in mRendererList) {
                r.sortingOrder = order_layer;
            }
        }
        if (queue > 0) {
            foreach (var mat in mMaterialList) {
                mat.renderQueue = queue;
            }
        }
    }

    private static Shader mShader {
        get {
            if (__shader == null) {
                // The shader is found by name once and cached statically. While the lookup gives
                // null, it is retried on each access.
                __shader = Shader.Find("Mobile/Particles/UIClipAlpha");
            }
            return __shader;
        }
    }

    public void SetClipShader(UIPanel panel) {
        __init();
        // A null panel only marks the clip as pending, for OnEventHandle to apply later.
        if (panel == null) {
            mIsClip = true;
            return;
        }
        if (panel.clipping == UIDrawCall.Clipping.SoftClip) {
            SetRange(panel);
            // Unless the IsUI720 flag is set, the range is applied a second time after half a
            // second.
            if (!GameConfig.IsUI720) {
                TimeManager.DelayExec(this, 0.5f, () => SetRange(panel));
            }
        }
        // Clearing the flag stops later draw-call events from reapplying the clip.
        mIsClip = false;
    }

    private void SetRange(UIPanel panel) {
        // The region's x and y are its centre and z and w its size. A centre of (0,0) and size
        // (200,100) gives local corners (-100,-50) and (100,50), which are then turned into world
        // space.
        Vector4 rect = panel.finalClipRegion;
        float _minX = rect.x - rect.z * 0.5f;
        float _maxX = rect.x + rect.z * 0.5f;

        float _minY = rect.y - rect.w * 0.5f;
        float _maxY = rect.y + rect.w * 0.5f;

        Vector2 min = panel.transform.TransformPoint(_minX, _minY, 0f);
        Vector2 max = panel.transform.TransformPoint(_maxX, _maxY, 0f);
        Vector4 range = new Vector4(min.x, min.y, max.x, max.y);
        foreach (var mat in mMaterialList) {
            // Assigning the shader can reset the material's queue, so the queue set by SetPSQueue
            // is saved and put back.
            if (mat.shader != mShader) {
                var queue = mat.renderQueue;
                mat.shader = mShader;
                mat.renderQueue = queue;
            }
            mat.SetVector(ClipRange, range);
        }
    }
}
