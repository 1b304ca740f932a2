/*
 * Shows the single-match result screen: the final score, the retry cost, an award sound and a
 * result animation that plays once, with restart and back buttons.
 */
using UnityEngine;

public class UI_3D_MatchResultSingle : UILayer
{
    public Animator mAnimResult;
    public UILabel mLbGold;
    public UILabel mLbCost;

    public void InitData(SC_GR_MatchResult result)
    {
        // The score label comes straight from the result message.
        mLbGold.text = result.Score.ToString();
        if (MatchManager.mCost > 0)
        {
            // A cost of 5 shows as x5. A cost of zero or less hides the label.
            mLbCost.text = string.Format("x{0}", MatchManager.mCost);
        }
        else
        {
            mLbCost.gameObject.SetActive(false);
        }
        AudioManager.PlayAudio(GameEnum.Fish_3D, SingleTon<FishConfig>.Instance.AudioConf.match1award);
    }

    void Update()
    {
        if (mAnimResult.enabled)
        {
            // Stops the animator once the current state has played through, so the result
            // animation does not repeat.
            if (mAnimResult.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
            {
                mAnimResult.enabled = false;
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

    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            // Restart closes this layer first, then requests a new seat and the game options.
            case "btn_restart":
                Close();
                SingleTon<FishNetAPI>.Instance.ChangeTableSeat();
                SingleTon<FishNetAPI>.Instance.GetGameOption();
                break;
            case "btn_back":
                SceneLogic.Instance.BackToHall();
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "anim_result":
                mAnimResult = tf.GetComponent<Animator>();
                break;
            case "lb_gold":
                mLbGold = tf.GetComponent<UILabel>();
                break;
            case "lb_reset_cost":
                mLbCost = tf.GetComponent<UILabel>();
                break;
        }
    }
}
