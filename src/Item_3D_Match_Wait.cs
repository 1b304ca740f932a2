/*
 * Panel shown while a match is being found: the title and expected wait come from Show, and an
 * elapsed-time counter counts up once per second while the panel is active. Cancel sends a
 * match-cancel request.
 */
using UnityEngine;

public class Item_3D_Match_Wait : UIItem
{
	public UILabel mLbTitle;
	public UILabel mLbTime;
	public UILabel mLbTick;
	int mTime;
	float __time;

	void Update()
	{
		__time += Time.deltaTime;
		if(__time >= 1)
		{
			// Keeps the leftover fraction so the counter stays on whole seconds.
			__time--;
			SetTime(mTime + 1);
		}
	}
	
	void SetTime(int time)
	{
		mTime = time;
		// Minutes and seconds come from the total, e.g. 125 shows "02:05".
		mLbTime.text = string.Format("{0:00}:{1:00}", mTime / 60, mTime % 60);
	}
	public void Show(tagMatchInfo info, ushort time)
	{
		mLbTitle.text = string.Format("【[49c9ff]{0}[-]】匹配中", info.Name);
		mLbTick.text = string.Format("预计等待时间{0}秒", time);
		SetTime(0);
		gameObject.SetActive(true);
	}
	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public override void OnButtonClick(GameObject obj)
	{
		switch(obj.name)
		{
		case "item_btn_cancel":
			// This only sends the request and does not hide the panel itself.
			SingleTon<NetServices>.Instance.Send(NetCmdType.SUB_GR_MATCHCANCEL, new CMD_GR_C_MatchCancel());
			break;
		default:
			break;
		}
	}

	public override void OnNodeAsset(string name, Transform tf)
	{
		switch(name)
		{
		case "item_lb_info":
			mLbTitle = tf.GetComponent<UILabel>();
			break;
		case "item_lb_time":
			mLbTime = tf.GetComponent<UILabel>();
			break;
		case "item_lb_tick":
			mLbTick = tf.GetComponent<UILabel>();
			break;
		}
	}
}
