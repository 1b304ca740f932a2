/*
 * Shows the single-match loss screen: the retry cost, a loss sound and a result animation that
 * plays once. Its buttons either restart at another seat or return to the hall.
 */
using UnityEngine;

public class UI_3D_MatchResultLose : UILayer
{
    public Animator mAnimResult;
    public UILabel mLbGold;
    public UILabel mLbCost;

    public void InitData(SC_GR_MatchResult result)
    {
        // A cost of zero or less hides the cost label instead of showing it.
        if (MatchManager.mCost > 0)
        {
            mLbCost.text = MatchManager.mCost.ToString();
        }
        else
        {
            mLbCost.gameObject.SetActive(false);
        }
        AudioManager.PlayAudio(GameEnum.Fish_3D, SingleTon<FishConfig>.Instance.AudioConf.match2lose);
    }

    void Update()
    {
        if (mAnimResult.enabled)
        {
            // normalizedTime reaches 1 once the current state has played through. Disabling the
            // animator at that point keeps the animation from looping.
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
            transform.localScale = Vector3.one * 1.5f;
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
            // Restart closes this layer, then asks for a new table seat and then for the game
            // options.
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
            case "lb_reset_cost":
                mLbCost = tf.GetComponent<UILabel>();
                break;
        }
    }
}
