/*
 * Shows a timed award popup. InitData fills the award labels, and Update counts mTime down each
 * frame until it drops below zero, then closes the window. OnNodeAsset binds the controls by name,
 * and OnNodeLoad scales the window by 1.5 when GameConfig.IsUI720 is false.
 */
using UnityEngine;

[UIWindow(UIResPath.UI_3D_MatchTick, GameEnum.Fish_3D)]
public class UI_3D_MatchTick : UILayer
{
    public Animator mAnim;
    public UILabel mLbAward;
    public UILabel mLbNextTarget;
    public UILabel mLbNextAward;

    /// <summary>
    /// Lifetime in seconds. InitData replaces this default only when a next target remains.
    /// </summary>
    private float mTime = 5;

    private void Update()
    {
        mTime -= Time.deltaTime;
        if (mTime < 0)
        {
            Close();
        }
    }

    public void InitData(long award, long next_target, long next_award)
    {
        mLbAward.text = award.ToString();

        // If award already reaches next_award, the next-target labels are hidden, the award label
        // moves to the origin and the 5 second default stays. Otherwise both next labels are
        // filled and the lifetime becomes the length of the current state on animator layer 0.
        if (award >= next_award)
        {
            mLbAward.transform.localPosition = Vector3.zero;
            mLbNextAward.gameObject.SetActive(false);
            mLbNextTarget.gameObject.SetActive(false);
        }
        else
        {
            mLbNextTarget.text = next_target.ToString();
            mLbNextAward.text = next_award.ToString();
            mTime = mAnim.GetCurrentAnimatorStateInfo(0).length;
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

    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "spr_tk":
                mAnim = tf.GetComponent<Animator>();
                break;
            case "lb_award":
                mLbAward = tf.GetComponent<UILabel>();
                break;
            case "lb_next_target":
                mLbNextTarget = tf.GetComponent<UILabel>();
                break;
            case "lb_next_award":
                mLbNextAward = tf.GetComponent<UILabel>();
                break;
        }
    }
}
