/*
 * Shows a pop-up list of launcher levels for one launcher type and reports the level the player
 * clicks. Init stores the content root, the row template and the callback, and hides both the
 * template and the panel. Show rebuilds the rows only when the type changes; otherwise it just
 * moves the highlight. A row click goes from ItemLCRLv through OnSelectLv to OnSelected, and then
 * the panel hides.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class LcrLvListPanel
{
    public LcrLvListPanel() { }

    public Action<uint> OnSelected;

    public UISprite mSprFrame;
    public GameObject mParentContent;
    public GameObject mItemLv;
    /// <summary>
    /// False when no content root has been assigned yet, as well as when the root is hidden.
    /// </summary>
    public bool isActive { get { return mParentContent != null && mParentContent.activeSelf; } }

    uint mLcrType;

    /// <summary>
    /// Row spacing. It sets each row's y offset and the frame height.
    /// </summary>
    int mItemHeight = 46;

    List<ItemLCRLv> mItemList = new List<ItemLCRLv>();
    /// <summary>
    /// Must run before Show, because InitData and Show dereference mParentContent, mSprFrame and
    /// mItemLv.
    /// </summary>
    public void Init(GameObject content, GameObject item, Action<uint> call)
    {
        mParentContent = content;
        OnSelected = call;
        mSprFrame = mParentContent.GetComponent<UISprite>();
        mItemLv = item;
        mItemLv.SetActive(false);
        mParentContent.SetActive(false);
    }

    /// <summary>
    /// Hides every pooled row, then reuses or creates one row per list entry. Pooled rows beyond
    /// the list length stay hidden.
    /// </summary>
    private void InitData(uint lcr_lv)
    {
        foreach (var vx in mItemList)
        {
            vx.gameObject.SetActive(false);
        }

        // The rows depend on both the type and the player's MemberOrder.
        var list = LauncherManager.GetLauncherListByVip(mLcrType, RoleInfoModel.Self.MemberOrder);
        for (int i = 0; i < list.Count; i++)
        {
            ItemLCRLv item;
            if (mItemList.Count > i)
            {
                item = mItemList[i];
                item.gameObject.SetActive(true);
            }
            else
            {
                item = UIItem.CreateItem<ItemLCRLv>(mItemLv, mParentContent.transform);
                mItemList.Add(item);
            }

            item.InitData(list[i], OnSelectLv);
            item.SetSelect(item.db.Level == lcr_lv);
            // Row i sits at y = 46*i, so i=2 lands at y=92.
            item.transform.localPosition = new Vector3(0, mItemHeight * i);
        }
        // Three levels give 46*3+20 = 158.
        mSprFrame.height = mItemHeight * list.Count + 20;
    }

    public void Show(uint lcr_type, uint lcr_lv)
    {
        // For the same type the rows are kept and only re-highlighted.
        if (mLcrType != lcr_type)
        {
            mLcrType = lcr_type;
            InitData(lcr_lv);
        }
        else
        {
            foreach (var i in mItemList)
            {
                i.SetSelect(i.db.Level == lcr_lv);
            }
        }
        mParentContent.SetActive(true);
    }
    public void Hide()
    {
        mParentContent.SetActive(false);
    }
    void OnSelectLv(byte lv)
    {
        // The byte level is widened to uint for OnSelected.
        StaticMn.TryCall<uint>(OnSelected, lv);
        Hide();
    }

    public class ItemLCRLv : UIItem
    {
        public GameObject mObjSelect;
        public GameObject mObjNormal;
        public UILabel mLbInfo1;
        public UILabel mLbInfo2;
        public LauncherVo db;
        public VoidCall<byte> mCall;
        public void InitData(LauncherVo vo, VoidCall<byte> call)
        {
            db = vo;
            mCall = call;
            mLbInfo1.text = mLbInfo2.text = string.Format("{0}级炮台", db.Level);
        }

        public void SetSelect(bool is_select)
        {
            bool F = true;
            mObjNormal.SetActive(!is_select);
            mObjSelect.SetActive(is_select == F);
        }
        public override void OnButtonClick(GameObject obj)
        {
            if (gameObject == obj)
            {
                mCall(db.Level);
            }
        }
        /// <summary>
        /// Binds child nodes by name. Unknown names are ignored, and missing nodes leave their
        /// fields null.
        /// </summary>
        public override void OnNodeAsset(string name, Transform tf)
        {
            switch (name)
            {
                case "obj_select":
                    mObjSelect = tf.gameObject;
                    break;
                case "obj_normal":
                    mObjNormal = tf.gameObject;
                    break;
                case "lb_select_info":
                    mLbInfo1 = tf.GetComponent<UILabel>();
                    break;
                case "lb_normal_info":
                    mLbInfo2 = tf.GetComponent<UILabel>();
                    break;
            }
        }

    }
}
