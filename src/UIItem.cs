/*
 * Base for windows and list items. BindNode walks the node tree once, handing each node to
 * OnNodeAsset so subclasses can pick up fields by node name, and sends clicks on collider nodes to
 * OnButtonClick. Items made from a template go through CreateItem, which copies, activates and
 * binds them.
 */
using UnityEngine;

/// <summary>
/// 界面节点的基类：绑定预制下的节点和按钮
/// </summary>
public class UIItem : MonoBehaviour
{
    public Transform mTf;
    public GameObject mObj;

    public virtual void OnNodeAsset(string name, Transform tf) { }

    public virtual void OnButtonClick(GameObject obj) { }

    /// <summary>
    /// 遍历自己和下面的节点，交给 OnNodeAsset，带碰撞盒的节点点击交给 OnButtonClick；
    /// 已被绑定成其他 UIItem 的节点由那个 UIItem 自己处理
    /// </summary>
    public void BindNode()
    {
        mTf = transform;
        mObj = gameObject;
        if (GetComponent<BoxCollider>() != null)
        {
            UIEventListener.Get(mObj).onClick = OnButtonClick;
        }
        OnNodeAsset(mTf.name, mTf);
        BindChildren(mTf);
    }

    void BindChildren(Transform parent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform tf = parent.GetChild(i);
            if (tf.GetComponent<BoxCollider>() != null)
            {
                UIEventListener.Get(tf.gameObject).onClick = OnButtonClick;
            }
            // OnNodeAsset runs before the UIItem check, so a child that a subclass binds there
            // with BindItem becomes its own item. Its subtree is skipped, and its own BindNode
            // replaces the click handler set just above.
            OnNodeAsset(tf.name, tf);
            if (tf.GetComponent<UIItem>() == null)
            {
                BindChildren(tf);
            }
        }
    }

    public T BindItem<T>(GameObject obj) where T : UIItem
    {
        T item = obj.GetComponent<T>();
        if (item == null)
        {
            item = obj.AddComponent<T>();
        }
        item.BindNode();
        return item;
    }

    public T BindItem<T>(Transform tf) where T : UIItem
    {
        return BindItem<T>(tf.gameObject);
    }

    public T AddItem<T>(GameObject obj, Transform parent) where T : UIItem
    {
        return CreateItem<T>(obj, parent);
    }

    public T AddItem<T>(T item, Transform parent) where T : UIItem
    {
        return CreateItem<T>(item.gameObject, parent);
    }

    /// <summary>
    /// 复制模板到 parent 下并绑定
    /// </summary>
    public static T CreateItem<T>(GameObject prefab, Transform parent) where T : UIItem
    {
        GameObject obj = Instantiate(prefab, parent);
        // Drops Unity's (Clone) suffix so name matches in OnButtonClick and OnNodeAsset still
        // work.
        obj.name = prefab.name;
        // The template may be hidden, as UI_Bag hides its item_bag.
        obj.SetActive(true);
        T item = obj.GetComponent<T>();
        if (item == null)
        {
            item = obj.AddComponent<T>();
        }
        item.BindNode();
        return item;
    }

    public void Show()
    {
        mObj.SetActive(true);
    }

    public void Hide()
    {
        mObj.SetActive(false);
    }

    public void TweenShow(float duration)
    {
        // Unlike UI.TweenShow, this does not activate the object.
        mTf.localScale = Vector3.one * 0.5f;
        TweenScale.Begin(mObj, duration, Vector3.one).animationCurve = UI.ShowAnimCurve;
    }
}
