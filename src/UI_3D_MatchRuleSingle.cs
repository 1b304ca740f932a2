/*
 * Lists the single-match tiers. InitData clones the hidden row template once for each entry in
 * MatchManager.mPoint, fills each row's points and award labels, stacks the rows downward and then
 * resets the scroll view. OnNodeAsset must bind the template and the scroll view before InitData
 * runs.
 */
using UnityEngine;
public class UI_3D_MatchRuleSingle : UILayer
{
    public GameObject mItemLv;
    public UIScrollView mScrollView;

    private int ItemHeight = 50;
    public void InitData()
    {
        // mAward is read with the same index i, so it needs at least as many entries as mPoint.
        for (int i = 0; i < MatchManager.mPoint.Length; i++)
        {
            GameObject obj = GameObject.Instantiate(mItemLv, mScrollView.transform);
            obj.SetActive(true);
            UILabel lb_jf = obj.transform.Find("item_lb_jf").GetComponent<UILabel>();
            UILabel lb_jj = obj.transform.Find("item_lb_award").GetComponent<UILabel>();
            lb_jf.text = MatchManager.mPoint[i].ToString();
            lb_jj.text = MatchManager.mAward[i].ToString();
            // Rows are 50 units apart, so the third row (i = 2) sits at y = -100.
            obj.transform.localPosition = new Vector3(0f, -ItemHeight*i);
        }
        mScrollView.ResetPosition();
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
        // Entering the page again puts the list back at its start.
        mScrollView.ResetPosition();
    }

    public override void OnExit()
    {

    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_close":
                Close();
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "item_lv":
                mItemLv = tf.gameObject;
                // The template stays hidden; only its clones are activated.
                mItemLv.SetActive(false);
                break;
            case "scrollview":
                mScrollView = tf.GetComponent<UIScrollView>();
                break;
        }
    }
}
