using UnityEngine;

/// <summary>
/// Animation state machine of a role model (the pufferfish). A state plays its Animator state of
/// the same name at the given speed. Hurt and ToBig play once and fall back to Idle; Boom and
/// Dead are final and keep their last frame.
/// </summary>
public class FSMManager
{
    private Animator mAnimator;
    private RoleStateType mState;
    private bool mIsIdle = true;

    public FSMManager(Animator anim)
    {
        mAnimator = anim;
        mAnimator.Play("Idle");
    }

    public void ChangeState(RoleStateType state, float speed)
    {
        // Nothing follows a final state.
        if (!mIsIdle && (mState == RoleStateType.Boom || mState == RoleStateType.Dead))
        {
            return;
        }
        mState = state;
        mIsIdle = false;
        mAnimator.speed = speed;
        mAnimator.Play(state.ToString());
    }

    /// <summary>
    /// Called every frame by the model's owner: a played-out Hurt or ToBig goes back to Idle.
    /// </summary>
    public void OnUpdate()
    {
        if (mIsIdle)
        {
            return;
        }
        if ((mState == RoleStateType.Hurt || mState == RoleStateType.ToBig) && mAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
        {
            mIsIdle = true;
            mAnimator.speed = 1f;
            mAnimator.Play("Idle");
        }
    }
}
