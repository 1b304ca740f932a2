/*
 * One novice task row, like the daily row but rewarding a gift pack. InitData picks the award text
 * from info.vo_gift, and RefershState shows exactly one of the claimed mark, the claim button and
 * the go button. Claiming sends the novice award request to the plaza server with the user id,
 * logon code and machine id. Going calls MissionManager.QuickGo and closes UI_Mission_new only on
 * success.
 */
using UnityEngine;

/// <summary>
/// 新手任务的一行：完成后领取礼包，未完成时前往
/// </summary>
public class Item_Mission_new : UIItem
{
    public UILabel mLbInfo;
    public UILabel mLbPro;
    public UILabel mLbAward;
    public GameObject mBtnGet;
    public GameObject mBtnGo;
    public GameObject mObjGeted;

    public MissionManager.MissionNoviceInfo info;

    public void InitData(MissionManager.MissionNoviceInfo info)
    {
        this.info = info;
        mLbInfo.text = string.Format(StringTable.GetString(info.vo_task.Text), info.vo_task.Value0);
        // Vouchers take priority: a gift with any PhonefareNum shows only the voucher amount,
        // formatted by UserManager.ToTicketStr, even if it also carries gold.
        if (info.vo_gift.PhonefareNum > 0)
        {
            mLbAward.text = string.Format("红包券x{0}", UserManager.ToTicketStr(info.vo_gift.PhonefareNum));
        }
        else
        {
            mLbAward.text = string.Format("金币x{0}", Tools.ToStr(info.vo_gift.GoldNum));
        }
        RefershState();
    }

    public void RefershState()
    {
        // Capped at the target, e.g. progress 3 against Value0 1 shows 1/1.
        mLbPro.text = string.Format("{0}/{1}", Mathf.Min((int)info.msg_task.Progress, info.vo_task.Value0), info.vo_task.Value0);
        mObjGeted.SetActive(info.IsGet);
        mBtnGet.SetActive(!info.IsGet && info.IsFinish);
        mBtnGo.SetActive(!info.IsGet && !info.IsFinish);
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "item_btn_get":
                // The task id is cast to uint for the request; the row shows the claim only after
                // it is refreshed with new info.
                SingleTon<HttpServer>.Instance.Send(NetCmdType.SUB_GP_NOVICE_TASK_AWARD, new CMD_GP_NoviceTaskAwardGet()
                {
                    UserID = UserManager.UserID,
                    TaskID = (uint)info.vo_task.ID,
                    szMachineID = GameUtils.GetMachineID(),
                    LogonCode = UserManager.LogonCode,
                });
                break;
            case "item_btn_go":
                // The novice screen closes only when QuickGo returns true.
                if (MissionManager.QuickGo(info.vo_task.Type, info.vo_task.Room))
                {
                    UI.ExitUI<UI_Mission_new>();
                }
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "item_lb_info":
                mLbInfo = tf.GetComponent<UILabel>();
                break;
            case "item_lb_pro":
                mLbPro = tf.GetComponent<UILabel>();
                break;
            case "item_lb_award":
                mLbAward = tf.GetComponent<UILabel>();
                break;
            case "item_btn_get":
                mBtnGet = tf.gameObject;
                break;
            case "item_btn_go":
                mBtnGo = tf.gameObject;
                break;
            case "item_spr_geted":
                mObjGeted = tf.gameObject;
                break;
        }
    }
}
