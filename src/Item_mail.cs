/*
 * One mail row. It shows the title, the creation date, a read, unread or selected button, and a
 * tip marker while attachments are unclaimed. Clicking either the read or unread button passes the
 * row to the owning UI_mail through SelectMail.
 */
using UnityEngine;

public class Item_mail : UIItem
{
    public GameObject mBtnUnRead;
    public GameObject mBtnRead;
    public GameObject mBtnSelect;
    public GameObject mObjTip;
    public UILabel mLbTitle;
    public UILabel mLbData;

    public UI_mail ui;
    public tagMailInfo msg_info;
    public void InitData(UI_mail ui, tagMailInfo info)
    {
        this.ui = ui;
        msg_info = info;

        mLbTitle.text = msg_info.Title;

        // Runs after msg_info is assigned, because SetSelect reads its ReadFlag.
        SetSelect(false);
        // Counts as already collected when GetFlag is 1 or the mail has no items, and in both
        // cases the tip stays hidden.
        SetGet(msg_info.GetFlag == 1 || info.ItemNumList.Length == 0);
        mLbData.text = TimeManager.ToDateStr(msg_info.CreateTime, "yyyy-MM-dd");
    }

    public void SetSelect(bool is_select)
    {
        // When the row is selected, only the selected button shows. Otherwise ReadFlag 0 shows
        // unread, and 1 shows read.
        mBtnSelect.SetActive(is_select);
        mBtnUnRead.SetActive(!is_select && msg_info.ReadFlag == 0);
        mBtnRead.SetActive(!is_select && msg_info.ReadFlag == 1);
    }

    public void SetGet(bool is_get)
    {
        mObjTip.SetActive(!is_get);
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "item_btn_unread":
            case "item_btn_read":
                ui.SelectMail(this);
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "item_btn_unread":
                mBtnUnRead = tf.gameObject;
                break;
            case "item_btn_read":
                mBtnRead = tf.gameObject;
                break;
            case "item_btn_choose":
                mBtnSelect = tf.gameObject;
                break;
            case "item_spr_tip":
                mObjTip = tf.gameObject;
                break;
            case "item_lb_title":
                mLbTitle = tf.GetComponent<UILabel>();
                break;
            case "item_lb_date":
                mLbData = tf.GetComponent<UILabel>();
                break;
        }
    }
}
