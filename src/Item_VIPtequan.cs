/*
 * Fills up to seven fixed perk labels for one VIP level, hiding slots that have no text, then
 * re-lays the grid.
 */
using UnityEngine;

public class Item_VIPtequan : UIItem
{
    public UILabel mLbVip;
    /// <summary>
    /// Seven slots, bound to lb_tequan_1 to lb_tequan_7 in OnNodeAsset. VIPText entries past the
    /// seventh are never shown.
    /// </summary>
    public UILabel[] mLbTeQuans = new UILabel[7];
    public UIGrid mGridTeQuan;

    public void InitData(VIPVo vo)
    {
        mLbVip.text = string.Format("VIP{0}专属特权", vo.ID);
        string txt;
        for (int i = 0; i < mLbTeQuans.Length; i++)
        {
            // Slots past the end of VIPText get null, so they hide the same way as empty text.
            if (vo.VIPText.Length > i)
            {
                txt = VipManager.GetShowText(vo, vo.VIPText[i]);
            }
            else
            {
                txt = null;
            }
            // A slot is hidden when there is no entry or when GetShowText returns null or empty
            // text.
            if (string.IsNullOrEmpty(txt))
            {
                mLbTeQuans[i].gameObject.SetActive(false);
            }
            else
            {
                mLbTeQuans[i].gameObject.SetActive(true);
                mLbTeQuans[i].text = txt;
            }
        }

        // Re-lays out the grid after slots were turned on or off.
        mGridTeQuan.Reposition();
    }

    public override void OnButtonClick(GameObject obj)
    {

    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "item_lb_vip":
                mLbVip = tf.GetComponent<UILabel>();
                break;
            case "grid_tequan":
                mGridTeQuan = tf.GetComponent<UIGrid>();
                break;
            case "lb_tequan_1":
                mLbTeQuans[0] = tf.GetComponent<UILabel>();
                break;
            case "lb_tequan_2":
                mLbTeQuans[1] = tf.GetComponent<UILabel>();
                break;
            case "lb_tequan_3":
                mLbTeQuans[2] = tf.GetComponent<UILabel>();
                break;
            case "lb_tequan_4":
                mLbTeQuans[3] = tf.GetComponent<UILabel>();
                break;
            case "lb_tequan_5":
                mLbTeQuans[4] = tf.GetComponent<UILabel>();
                break;
            case "lb_tequan_6":
                mLbTeQuans[5] = tf.GetComponent<UILabel>();
                break;
            case "lb_tequan_7":
                mLbTeQuans[6] = tf.GetComponent<UILabel>();
                break;
        }
    }
}
