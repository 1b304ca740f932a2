/*
 * Shows system messages in a singleton UI built from the "RollMessageUI" resource, on two separate
 * channels. On the first channel, every message label scrolls left at once, each one entering at
 * the panel's right side or behind the previous label, and is removed when it has fully passed the
 * left side. The second channel is a queue: only the head message moves, first rising into place,
 * then scrolling left if it is wider than the panel, then holding before it slides up and out,
 * while its banner opens on arrival and closes once the queue is empty. Both channels reuse
 * inactive labels from their pools and depend on the references that OnNodeAsset assigns.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections.Generic;
public class UI_SysMsg : UIItem
{
    /// <summary>
    /// Singleton instance, created on demand by PreLoad and used by the static methods.
    /// </summary>
    public static UI_SysMsg ui;
    /// <summary>
    /// Callback that hides the second banner; created once and shared by the open and close tweens.
    /// </summary>
    EventDelegate event_call;

    public GameObject mNotice1;
    public UIPanel mInfoPanel;
    public GameObject mItemLb;
    /// <summary>
    /// Default width, replaced by the panel's view size in OnNodeAsset.
    /// </summary>
    float PanelWidth = 540;

    public GameObject mNotice2;
    public UIPanel mInfoPanel2;
    public GameObject mItemLb2;
    float Panel2Width = 540;


    /// <summary>
    /// Horizontal scroll speed in local units per second, used by both channels.
    /// </summary>
    float mMoveSpd = 66;
    /// <summary>
    /// Vertical speed for the second channel; 30 units at 100 per second gives the 0.3 s rise and
    /// slide-out.
    /// </summary>
    float mUpSpeed = 100;
    /// <summary>
    /// Label pools: a label is free for reuse when it is inactive.
    /// </summary>
    List<UILabel> mLbList = new List<UILabel>();
    List<ItemMsg> mItemList = new List<ItemMsg>();

    List<UILabel> mLb2List = new List<UILabel>();
    List<ItemMsg> mItem2List = new List<ItemMsg>();

    public static void PreLoad()
    {
        if (ui == null)
        {
            ui = UIItem.CreateItem<UI_SysMsg>(Resources.Load<GameObject>("RollMessageUI"), UI.UIRoot.transform);
            if (!GameConfig.IsUI720)
            {
                // Outside the 720 layout, the whole UI is drawn at 1.5 times size.
                ui.mTf.localScale = Vector3.one * 1.5f;
            }
        }
    }

    public static void ShowMessage(string msg, bool is_new)
    {
        if (ui == null)
        {
            PreLoad();
        }

        if (is_new)
            ui.AddMessageNew(msg);
        else
            ui.AddMessage(msg);
    }
    /// <summary>
    /// Labels are only deactivated, so they stay in the pools for later messages.
    /// </summary>
    public static void ClearAll()
    {
        if (ui != null)
        {
            foreach (ItemMsg item in ui.mItemList)
            {
                item.transform.gameObject.SetActive(false);
            }
            ui.mItemList.Clear();
            ui.mNotice1.SetActive(false);


            foreach (ItemMsg item in ui.mItem2List)
            {
                item.transform.gameObject.SetActive(false);
            }
            ui.mItem2List.Clear();
            ui.mNotice2.SetActive(false);
            // Resets to the collapsed width so the next open tween grows from zero.
            ui.mNotice2.transform.localScale = new Vector3(0, 1, 1);
        }
    }
    public void AddMessage(string msg)
    {
        UILabel lb_info = null;
        foreach (UILabel lb in mLbList)
        {
            if (!lb.gameObject.activeSelf)
            {
                lb_info = lb;
                break;
            }
        }
        if (lb_info == null)
        {
            lb_info = Instantiate(mItemLb, mInfoPanel.transform).GetComponent<UILabel>();
            mLbList.Add(lb_info);
        }
        lb_info.gameObject.SetActive(true);
        lb_info.text = msg;

        // With a 540 panel, a message starts at 270; if the last label is at 100 and 300 wide, it
        // starts at max(270, 450) = 450, leaving a 50-unit gap.
        float start_x = PanelWidth * 0.5f;
        if (mItemList.Count > 0)
        {
            ItemMsg last_item = mItemList[mItemList.Count - 1];
            start_x = Mathf.Max(start_x, last_item.transform.localPosition.x + last_item.mLbInfo.width + 50);
        }
        lb_info.transform.localPosition = new Vector3(start_x, 0);

        ItemMsg item = new ItemMsg();
        // The target is the point where the label has fully left the view: a 200-wide label on a
        // 540 panel is removed below -470.
        item.mTargetX = -lb_info.width - PanelWidth * 0.5f;
        item.transform = lb_info.transform;
        item.mLbInfo = lb_info;
        mItemList.Add(item);


        mNotice1.SetActive(true);
    }
    public void AddMessageNew(string msg)
    {
        UILabel lb_info = null;
        foreach (UILabel lb in mLb2List)
        {
            if (!lb.gameObject.activeSelf)
            {
                lb_info = lb;
                break;
            }
        }
        if (lb_info == null)
        {
            lb_info = Instantiate(mItemLb2, mInfoPanel2.transform).GetComponent<UILabel>();
            mLb2List.Add(lb_info);
        }
        lb_info.gameObject.SetActive(true);
        lb_info.text = msg;

        // A 700-wide label on a 540 panel starts at 80 and scrolls to -80, so its other end comes
        // into view; labels that fit start at 0 and never scroll sideways. Every label starts 30
        // units low so that it rises in.
        float start_x = Mathf.Max(0, (lb_info.width - Panel2Width) * 0.5f);
        lb_info.transform.localPosition = new Vector3(start_x, -30);

        ItemMsg item = new ItemMsg();
        item.mTargetX = -start_x;
        item.transform = lb_info.transform;
        item.mLbInfo = lb_info;
        // Seconds the message holds once it has finished moving.
        item.mTime = 3.6f;
        mItem2List.Add(item);

        if (event_call == null)
        {
            event_call = new EventDelegate(()=> {
                mNotice2.SetActive(false);
            });
        }
        
        mNotice2.SetActive(true);
        // Removes the hide callback that a close tween may have attached, so an open that
        // interrupts a close does not end by hiding the banner.
        TweenScale.Begin(mNotice2, 0.2f, Vector3.one).RemoveOnFinished(event_call);
        TweenAlpha.Begin(mNotice2, 0.2f, 1);
    }
    void Update()
    {
        if (mItemList.Count > 0)
        {
            // Iterates backwards so that RemoveAt does not skip the next item.
            for (int i = mItemList.Count-1; i>=0; i--)
            {
                ItemMsg item = mItemList[i];
                item.transform.localPosition -= new Vector3(mMoveSpd * Time.deltaTime, 0);
                if (item.transform.localPosition.x < item.mTargetX)
                {
                    item.transform.gameObject.SetActive(false);
                    mItemList.RemoveAt(i);
                }
            }
        }
        else if (mNotice1.activeSelf)
        {
            mNotice1.SetActive(false);
        }

        // Only the head of the queue moves; the messages behind it wait at their start position.
        if (mItem2List.Count > 0)
        {
            ItemMsg item = mItem2List[0];
            Vector3 pos = item.transform.localPosition;
            if (pos.y<0)
            {
                pos.y = Mathf.Min(0, pos.y + mUpSpeed * Time.deltaTime);
                item.transform.localPosition = pos;
            }
            else if (pos.x > item.mTargetX)
            {
                pos.x = Mathf.Max(item.mTargetX, pos.x - mMoveSpd * Time.deltaTime);
                item.transform.localPosition = pos;
            }
            else
            {
                item.mTime -= Time.deltaTime;
                if (item.mTime <0)
                {
                    // The finished label slides 30 units up over 0.3 s while the next one begins
                    // rising.
                    pos.y = 30;
                    mItem2List.RemoveAt(0);
                    if (mItem2List.Count>0)
                    {
                        TweenPosition.Begin(item.transform.gameObject, 30 / mUpSpeed, pos).SetOnFinished(()=> {
                            item.transform.gameObject.SetActive(false);
                        });
                    }
                    else
                    {
                        // For the last message, the banner shrinks and fades, and event_call hides
                        // it when the tween finishes.
                        item.transform.gameObject.SetActive(false);
                        TweenScale.Begin(mNotice2, 0.1f, new Vector3(0,1,1)).SetOnFinished(event_call);
                        TweenAlpha.Begin(mNotice2, 0.1f, 0.01f);
                    }
                }
            }
        }
    }

    public override void OnButtonClick(GameObject obj)
    {
       
    }

    /// <summary>
    /// Binds named child nodes of the prefab to fields.
    /// </summary>
    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "item_notice":
                mNotice1 = tf.gameObject;
                mNotice1.SetActive(false);
                break;
            case "item_lb_info":
                mItemLb = tf.gameObject;
                mItemLb.SetActive(false);
                break;
            case "info_panel":
                mInfoPanel = tf.GetComponent<UIPanel>();
                PanelWidth = mInfoPanel.GetViewSize().x;
                break;

            case "item_notice_2":
                mNotice2 = tf.gameObject;
                mNotice2.SetActive(false);
                // The banner starts collapsed and almost transparent so the first open tween
                // scales and fades it in.
                tf.localScale = new Vector3(0, 1, 1);
                UIWidget widget = tf.GetComponent<UIWidget>();
                widget.alpha = 0.01f;
                break;
            case "item_lb_info_2":
                mItemLb2 = tf.gameObject;
                mItemLb2.SetActive(false);
                break;
            case "info_panel_2":
                mInfoPanel2 = tf.GetComponent<UIPanel>();
                Panel2Width = mInfoPanel2.GetViewSize().x;
                break;
        }
    }

    /// <summary>
    /// Per-message animation state; mTime is used only by the second channel.
    /// </summary>
    public class ItemMsg
    {
        public float mTargetX;
        public float mTime;
        public Transform transform;
        public UILabel mLbInfo;
    }
}
