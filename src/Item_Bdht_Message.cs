/*
 * Scrolling message log. AddMessage takes a type (1 win, 2 lose, 3 system), gets a label from
 * GetCurMsgObj and places it below the previous label. It shifts every label up when the new one
 * would fall below the panel's clipped bottom. GetCurMsgObj keeps at most 20 labels on show,
 * hiding the oldest and reusing hidden clones from a per-type pool before it clones the type's
 * template.
 */
using System.Collections.Generic;
using UnityEngine;
public class Item_Bdht_Message : UIItem
{
    public UIScrollView mMessageView;

    public GameObject mWinMsg;
    public GameObject mLoseMsg;
    public GameObject mSysMsg;
    public List<UILabel> mMsgList = new List<UILabel>();

    List<GameObject> mWinMsgList = new List<GameObject>();
    List<GameObject> mLoseMsgList = new List<GameObject>();
    List<GameObject> mSysMsgList = new List<GameObject>();

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "item_lose_info":
                mLoseMsg = tf.gameObject;
                // Templates are hidden, so clones made from them start inactive and are activated
                // in GetCurMsgObj.
                mLoseMsg.SetActive(false);
                break;
            case "item_win_info":
                mWinMsg = tf.gameObject;
                mWinMsg.SetActive(false);
                break;
            case "item_sys_info":
                mSysMsg = tf.gameObject;
                mSysMsg.SetActive(false);

                break;
            case "scrollview_message":
                mMessageView = tf.GetComponent<UIScrollView>();
                break;
        }
    }

    public void AddMessage(int type, string txt)
    {
        float panelSizeY = mMessageView.panel.height * 0.5f;
        float posY = 0;

        if (mMsgList.Count > 0)
        {
            UILabel preLabel = mMsgList[mMsgList.Count - 1];
            // Labels stack downward: each starts one label height below the previous label's y.
            posY = preLabel.transform.localPosition.y - preLabel.height;
        }
        else
        {
            // The first label starts at half the panel height minus 10.
            posY = panelSizeY - 10;
        }

        GameObject obj = GetCurMsgObj(type);
        UILabel lb = obj.GetComponent<UILabel>();
        lb.text = txt;
        lb.transform.localPosition = new Vector3(0, posY);

        mMsgList.Add(lb);

        int size = lb.height;

        // This is the clip's bottom edge minus the label's bottom, capped at the label height. For
        // example, with half-height 100, clipOffset.y 0, posY -80 and height 30: min(30, 0 - (-80
        // - 30 + 100)) = 10, so every label moves up 10 to keep the new one in view.
        float move = Mathf.Min(size, mMessageView.panel.clipOffset.y - (posY - size + panelSizeY));

        if (move > 0)
        {
            foreach (UILabel tlb in mMsgList)
            {
                tlb.transform.localPosition += new Vector3(0, move);
            }
        }
    }

    GameObject GetCurMsgObj(int type)
    {
        GameObject CurobjMsg = null;
        List<GameObject> info = null;
        GameObject objMsg = null;

        switch (type)
        {
            case 1:
                info = mWinMsgList;
                objMsg = mWinMsg;
                break;
            case 2:
                info = mLoseMsgList;
                objMsg = mLoseMsg;
                break;
            case 3:
                info = mSysMsgList;
                objMsg = mSysMsg;
                break;
        }
        // At 20 shown labels, the oldest is hidden and dropped from the list, which leaves it in
        // its own type's pool as a free entry.
        if (mMsgList.Count >= 20)
        {
            //删除最顶层的Info 放到末尾
            mMsgList[0].gameObject.SetActive(false);
            mMsgList.RemoveAt(0);

            // Reuse is only tried once 20 labels are shown, and it looks for a hidden clone of the
            // requested type; otherwise a new clone is made below.
            for (int i = 0; i < info.Count; i++)
            {
                if (!info[i].activeSelf)
                {
                    CurobjMsg = info[i];
                    CurobjMsg.SetActive(true);
                    break;
                }
            }
        }

        if (CurobjMsg == null)
        {
            // Clones go under the scroll view and join the type's pool for later reuse.
            CurobjMsg = GameObject.Instantiate(objMsg, mMessageView.transform) as GameObject;
            CurobjMsg.SetActive(true);
            info.Add(CurobjMsg);
        }

        return CurobjMsg;
    }
}
