/*
 * Builds a VIP perks screen: a horizontal scroll strip of one card per VIP level from 1 upward,
 * plus the player's current level, progress toward the next level and the amount left to reach it.
 * OnNodeAsset binds the child widgets by name first. InitData then fills the cards, works out the
 * scroll limits, and fills the labels and progress bar. Update and the arrow buttons share min_x
 * and max_x, which are the scroll view's local-x limits.
 */
using UnityEngine;

public class UI_VIPtequan : UILayer
{
	public GameObject mItemVip;
	public UIScrollView mScrollView;
	public UILabel mLbTip;
	public UIProgressBar mProVip;
	public UILabel mLbVipExp;
	public UILabel mLbCurVIP;
	public UILabel mLbNextVIP;
	public GameObject mBtnPre;
	public GameObject mBtnNext;
	/// <summary>
	/// Lowest scroll x, reached when the last card is centred; set in InitData.
	/// </summary>
	private float min_x;
	/// <summary>
	/// Highest scroll x, reached when level 1's card is centred; set in InitData.
	/// </summary>
	private float max_x;
	private int ItemWidth = 500;
	
	public void InitData()
	{
		// exp becomes the cumulative experience. It adds each lower level's NextLevelExp to
		// VIPExp. total_exp sums NextLevelExp up to and including the current level. For example,
		// with VIP 2, VIPExp 30 and thresholds 10, 20, 50, exp is 60, total_exp is 80 and 20 is
		// left.
		int exp = UserManager.VIPExp;
		int total_exp = 0;
		int min_ID = Mathf.Max(1, UserManager.VIP);
		foreach(var vo in SingleTon<FishConfig>.Instance.mVIPVos)
		{
			if (vo.ID < UserManager.VIP)
				exp += vo.NextLevelExp;

			if (vo.ID <= UserManager.VIP)
				total_exp += vo.NextLevelExp;

			// Level 0 still counts toward the sums but gets no card.
			if (vo.ID == 0)
				continue;

			var item = AddItem<Item_VIPtequan>(mItemVip, mScrollView.transform);
			// Cards are laid out so that the min_ID card sits at x 0.
			item.transform.localPosition = new Vector3(ItemWidth * (vo.ID - min_ID), 0);
			item.InitData(vo);
		}
		max_x = mScrollView.transform.localPosition.x + ItemWidth * (min_ID - 1);
		min_x = mScrollView.transform.localPosition.x - ItemWidth * (SingleTon<FishConfig>.Instance.mVIPVos.Count - 1 - min_ID);

		mLbCurVIP.text = UserManager.VIP.ToString();

		// This branch is taken at the last configured level.
		if (UserManager.VIP >= SingleTon<FishConfig>.Instance.mVIPVos.Count - 1)
		{
			mLbTip.text = string.Format("当前为VIP{0}，已达最高VIP等级", UserManager.VIP);
			mProVip.value = 1;
			mLbNextVIP.gameObject.SetActive(false);
		}
		else
		{
			var vo = SingleTon<FishConfig>.Instance.mVIPVos[UserManager.VIP];
			mLbTip.text = string.Format("再充值 [01FF21]{1}[-] 元 即可升级为 [FF6F00]VIP{2}[-]", UserManager.VIP, Mathf.Max(0, total_exp - exp), UserManager.VIP + 1);
			// Progress within the current level only, using the raw VIPExp.
			mProVip.value = (float)(UserManager.VIPExp) / vo.NextLevelExp;
			mLbNextVIP.gameObject.SetActive(true);
			mLbNextVIP.text = (UserManager.VIP + 1).ToString();
		}

		mLbVipExp.text = string.Format("{0}/{1}", exp, total_exp);
	}

    void Update() {
        float cur_x = mScrollView.transform.localPosition.x;
        // The 10-unit margin keeps the arrows hidden when the view is almost at a limit.
        bool state = cur_x > min_x + 10;
        if (mBtnNext.activeSelf != state) {
            mBtnNext.SetActive(state);
        }

        state = cur_x < max_x - 10;
        if (mBtnPre.activeSelf != state) {
            mBtnPre.SetActive(state);
        }

    }

	public override void OnNodeLoad ()
	{
		if (!GameConfig.IsUI720)
		{
			transform.localScale = Vector3.one *1.5f;
		}
	}

	public override void OnEnter ()
	{
	}

	public override void OnExit ()
	{

	}

	public override void OnButtonClick (GameObject obj)
	{
		switch (obj.name)
		{
			case "btn_close":
				Close();
				break;
			case "btn_pre":
                {
                    var sp = mScrollView.GetComponent<SpringPanel>();
                    Vector3 target;
                    // While a spring animation runs, its target is used, so repeated clicks build
                    // on each other instead of on the moving position.
                    if (sp != null && sp.enabled)
                    {
                        target = sp.target;
                    }
                    else
                    {
                        target = mScrollView.transform.localPosition;
                    }
                    target += new Vector3(ItemWidth, 0);
                    // The x value snaps down to a card step measured from min_x and is capped at
                    // max_x.
                    target.x = Mathf.Min(max_x, Mathf.Floor((target.x - min_x) / ItemWidth) * ItemWidth + min_x);
                    target.y = Mathf.Round(target.y);
					SpringPanel.Begin(mScrollView.gameObject, target, 13);
				}
				break;
			case "btn_next":
                {
                    var sp = mScrollView.GetComponent<SpringPanel>();
                    Vector3 target;
                    if (sp != null && sp.enabled)
                    {
                        target = sp.target;
                    }
                    else
                    {
                        target = mScrollView.transform.localPosition;
                    }
                    // This nudges 50 units and then floors, so it lands one card lower. For
                    // example, min_x+1000 becomes min_x+950, which floors to min_x+500.
                    target -= new Vector3(ItemWidth * 0.1f, 0);
                    target.x = Mathf.Max(min_x, Mathf.Floor((target.x - min_x) / ItemWidth) * ItemWidth + min_x);
                    target.y = Mathf.Round(target.y);
					SpringPanel.Begin(mScrollView.gameObject, target, 8);
				}
				break;
			case "btn_chongzhi":
				UI.EnterUI<UI_shop_new>(GameEnum.All).InitData(false);
				break;
		}
	}

	public override void OnNodeAsset (string name, Transform tf)
	{
		switch (name)
		{
			case "item_vip":
				mItemVip  = tf.gameObject;
				// The item is a template that AddItem copies, so it is hidden.
				mItemVip.SetActive(false);
				break;
			case "scrollview_vip":
				mScrollView = tf.GetComponent<UIScrollView>();
				break;
			case "lb_tip":
				mLbTip = tf.GetComponent<UILabel>();
				break;
			case "pro_vip":
				mProVip = tf.GetComponent<UIProgressBar>();
				break;
			case "lb_vip_exp":
				mLbVipExp = tf.GetComponent<UILabel>();
				break;
			case "btn_pre":
				mBtnPre = tf.gameObject;
				break;
			case "btn_next":
				mBtnNext = tf.gameObject;
				break;
			case "lb_cur_vip":
				mLbCurVIP = tf.GetComponent<UILabel>();
				break;
			case "lb_next_vip":
				mLbNextVIP = tf.GetComponent<UILabel>();
				break;
		}
	}
}
