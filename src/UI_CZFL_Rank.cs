/*
 * Shows a ranking popup for one red-packet task. InitData sets the title from the task's Value0
 * and fills the grid with Value1 rows. Names and dates come from the server's rank array, and any
 * remaining rows are padded with dashes. OnNodeAsset must bind the title, the grid and the hidden
 * row template before InitData runs.
 */
using UnityEngine;

public class UI_CZFL_Rank : UILayer
{
	/// <summary>
	/// One ranking row. OnNodeAsset binds its three labels by node name, and InitData fills them.
	/// </summary>
	public class Item_Rank : UIItem
	{
		public UILabel mLbRank;

		public UILabel mLbNick;

		public UILabel mLbTime;

		public void InitData(int rank, string nick, string time)
		{
			this.mLbRank.text = rank.ToString();
			this.mLbNick.text = nick;
			this.mLbTime.text = time;
		}

		public override void OnButtonClick(GameObject obj)
		{
		}

		public override void OnNodeAsset(string name, Transform tf)
		{
			switch (name)
			{
			case "item_lb_rank":
				this.mLbRank = tf.GetComponent<UILabel>();
				break;
			case "item_lb_nick":
				this.mLbNick = tf.GetComponent<UILabel>();
				break;
			case "item_lb_time":
				this.mLbTime = tf.GetComponent<UILabel>();
				break;
			}
		}
	}

	public UILabel mLbTitle;

	public UIGrid mGridRank;

	public UI_CZFL_Rank.Item_Rank item_rank;

	public RedTaskVo vo;

	public void InitData(RedTaskVo vo, tagRedTaskRank[] ranks)
	{
		this.vo = vo;
		this.mLbTitle.text = string.Format("{0}红包达人榜", Tools.ToStr(this.vo.Value0));
		// The row count comes from the task config, not from the length of ranks. With Value1 = 10
		// and 3 ranks, rows 1–3 show players and rows 4–10 show "-".
		for (int i = 0; i < this.vo.Value1; i++)
		{
			UI_CZFL_Rank.Item_Rank item_Rank = base.AddItem<UI_CZFL_Rank.Item_Rank>(this.item_rank, this.mGridRank.transform);
			if (ranks != null && ranks.Length > i)
			{
				// TimeManager.ToDate converts RecordTime, which is then shown as year.month.day.
				item_Rank.InitData(i + 1, ranks[i].NickName, TimeManager.ToDate((double)ranks[i].RecordTime).ToString("yyyy.MM.dd"));
			}
			else
			{
				item_Rank.InitData(i + 1, "-", "-");
			}
		}
	}

	public override void OnNodeLoad()
	{
		GameConfig.UpdateScale(this.mTf);
	}

	public override void OnEnter()
	{
	}

	public override void OnExit()
	{
	}

	public override void OnButtonClick(GameObject obj)
	{
		string name = obj.name;
		switch (name)
		{
		case "btn_close":
			this.Close();
			break;
		}
	}

	public override void OnNodeAsset(string name, Transform tf)
	{
		switch (name)
		{
		case "lb_title":
			this.mLbTitle = tf.GetComponent<UILabel>();
			break;
		case "grid_rank":
			this.mGridRank = tf.GetComponent<UIGrid>();
			break;
		case "item_rank":
			this.item_rank = base.BindItem<UI_CZFL_Rank.Item_Rank>(tf);
			// The bound row serves as the template that AddItem receives, so it is hidden and
			// never appears as an empty row.
			this.item_rank.mObj.SetActive(false);
			break;
		}
	}
}
