/*
 * Popup shown when matching fails: Show plays the fail sound, cancel hides it, and OK calls
 * MatchManager.MatchSit.
 */
using UnityEngine;

public class Item_3D_Match_Fail : UIItem
{
	public void Show()
	{
		gameObject.SetActive(true);
		AudioManager.PlayAudio(GameEnum.Fish_3D, SingleTon<FishConfig>.Instance.AudioConf.match2fail);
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
			Hide();
			break;
		case "item_btn_ok":
			MatchManager.MatchSit();
			break;
		default:
			break;
		}
	}
	public override void OnNodeAsset(string name, Transform tf)
	{
	}
}
