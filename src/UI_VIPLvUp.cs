/*
 * Shows a VIP level-up notice listing the level's privilege texts from the VIP config, with an OK
 * button and an auto-close countdown. InitData fills up to seven labels and hides those without
 * text, and Update ticks the countdown once per second and closes the layer at zero. OnExit opens
 * the pay tip when InitData asked for it.
 */
using UnityEngine;

//vip提示
public class UI_VIPLvUp : UILayer
{
    public UILabel mLbVip;
    /// <summary>
    /// Index i shows VIPText[i] of the level's config, formatted by VipManager.GetShowText.
    /// </summary>
    public UILabel[] mLbTeQuans = new UILabel[7];
    public UIGrid mGrid;
    public UILabel mLbDownCount;

    /// <summary>
    /// Counts down from 5: the label first reads 5 and reads 0 after five seconds, and the layer
    /// closes on the next tick, about six seconds after it appears.
    /// </summary>
    private int mDownCount = 5;

    private bool mIsShowPayTip = false;

    public void InitData(int vip_lv, bool is_tip)
    {
        mIsShowPayTip = is_tip;
        mLbVip.text = vip_lv.ToString();
        // vip_lv is used directly as the index into mVIPVos.
        VIPVo vo = SingleTon<FishConfig>.Instance.mVIPVos[vip_lv];
        for(int i = 0; i < mLbTeQuans.Length; ++i)
        {
            // Labels past the end of VIPText, or whose text comes back null or empty, are hidden,
            // and the grid then lays out the rest.
            string attr_text = vo.VIPText.Length > i ? VipManager.GetShowText(vo, vo.VIPText[i]) : null;
            if(string.IsNullOrEmpty(attr_text))
            {
                mLbTeQuans[i].gameObject.SetActive(false);
            }
            else
            {
                mLbTeQuans[i].gameObject.SetActive(true);
                mLbTeQuans[i].text = attr_text;
            }
        }
        mGrid.Reposition();
        RefershTime();
    }

    private void RefershTime()
    {
        mLbDownCount.text = string.Format("确定({0})", mDownCount);
    }

    private float __time;

    void Update()
    {
        __time += Time.deltaTime;
        if(__time >= 1f)
        {
            // Subtracting 1 instead of resetting to zero keeps leftover frame time, so ticks stay
            // one second apart on average.
            __time -= 1f;
            if(mDownCount > 0)
            {
                mDownCount--;
                RefershTime();
            }
            else
            {
                Close();
            }
        }
    }

    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            mTf.localScale = Vector3.one * 1.5f;
        }
    }

    public override void OnEnter()
    {

    }

    public override void OnExit()
    {
        // is_tip from InitData decides whether the pay tip opens after this layer closes, whether
        // it was closed by the button or by the countdown.
        if(mIsShowPayTip)
        {
            PayManager.ShowPayTip();
        }
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch(obj.name)
        {
            case "btn_ok":
                Close();
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch(name)
        {
            case "lb_vip":
                mLbVip = tf.GetComponent<UILabel>();
                break;
            case "grid_list":
                mGrid = tf.GetComponent<UIGrid>();
                break;
            case "lb_attr_1":
                mLbTeQuans[0] = tf.GetComponent<UILabel>();
                break;
            case "lb_attr_2":
                mLbTeQuans[1] = tf.GetComponent<UILabel>();
                break;
            case "lb_attr_3":
                mLbTeQuans[2] = tf.GetComponent<UILabel>();
                break;
            case "lb_attr_4":
                mLbTeQuans[3] = tf.GetComponent<UILabel>();
                break;
            case "lb_attr_5":
                mLbTeQuans[4] = tf.GetComponent<UILabel>();
                break;
            case "lb_attr_6":
                mLbTeQuans[5] = tf.GetComponent<UILabel>();
                break;
            case "lb_attr_7":
                mLbTeQuans[6] = tf.GetComponent<UILabel>();
                break;
            case "lb_btn_downcount":
                mLbDownCount = tf.GetComponent<UILabel>();
                break;
            
        }
    }
}
