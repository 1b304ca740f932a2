using UnityEngine;

/// <summary>
/// 界面里显示的 3D 模型
/// </summary>
public static class UI3DModelManager
{
    /// <summary>
    /// 在 parent 下创建鱼模型 Prefabs/Fish/&lt;source_id&gt;：大小为 size*scale，绕 y 轴转 face 度，
    /// 动画速度 anim_speed，渲染顺序排在 widget 之上 add 位
    /// </summary>
    public static GameObject CreateFishModel(int source_id, Transform parent, int size, float scale, float face, float anim_speed, UIWidget widget, int add)
    {
        GameObject obj = ResManager.LoadAndCreate(GameEnum.YYC, "Prefabs/Fish/" + source_id, parent);
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one * (size * scale);
        obj.transform.localEulerAngles = new Vector3(0, face, 0);
        Animator anim = obj.GetComponentInChildren<Animator>();
        if (anim != null)
        {
            anim.speed = anim_speed;
        }
        ModelOrder.BindOrder(obj, widget, add);
        return obj;
    }

    /// <summary>
    /// 给显示模型的界面加上自己的 UIPanel（已有时不加），is_refersh 时通知模型重排渲染顺序
    /// </summary>
    public static void AddUIPanel(GameObject obj, bool is_refersh)
    {
        if (obj.GetComponent<UIPanel>() == null)
        {
            obj.AddComponent<UIPanel>();
        }
        if (is_refersh)
        {
            EventManager.Notifiy(GameEvent.DrawCallChange);
        }
    }
}
