/*
 * Shows a per-seat award counter that counts gold up on a label, shows one of three award badges
 * with a sound, and removes itself when its time runs out. ShowAwardCount is the entry point: it
 * keeps one live counter per seat in a static dictionary, so gold won in quick succession is added
 * to the running counter instead of spawning another. InitData must run before AddGold or Update,
 * since it finds the child objects and the animator and sets up the number animation they use.
 * Update reports the seat and final total through onFinished shortly before the deadline, then
 * unregisters and destroys the object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AnimAwardCount : MonoBehaviour
{
    /// <summary>
    /// Keyed by seat. Update removes an entry just before destroying its object, and ShowAwardCount
    /// drops any stale entry whose object already compares equal to null.
    /// </summary>
    private static Dictionary<byte, AnimAwardCount> dic_award = new Dictionary<byte, AnimAwardCount>();

    public Action<byte, int> onFinished;
    public GameObject mObjAward_1;
    public GameObject mObjAward_2;
    public GameObject mObjAward_3;
    public UILabel mLbAward;

    private Animator mAnim;
    private ActionNumAnim mAnimNum;

    private int mShowType;
    private int mTotalGold;
    private float mAnimLen;
    private byte mSeat;

    /// <summary>
    /// Real time at which the counter is destroyed; onFinished fires 0.8 seconds earlier. InitData,
    /// AddGold and SetShowType each move it.
    /// </summary>
    private float _del_time;

    public static AnimAwardCount ShowAwardCount(byte seat, int type, int gold)
    {
        AnimAwardCount ani;
        if (dic_award.TryGetValue(seat, out ani)) {
            if(ani == null) {
                dic_award.Remove(seat);
            } else {
                ani.AddGold(type, gold);
                return ani;
            }
        }
        GameObject obj = GameUtils.CreateGo(SingleTon<FishResManager>.Instance.mAnimAwardCount, FishGameManager.BattleUI);
        ani = obj.AddComponent<AnimAwardCount>();
        ani.InitData(seat, type, gold);
        dic_award.Add(seat, ani);
        return ani;
    }

    public void InitData(byte seat, int type, int gold)
    {
        mSeat = seat;
        mShowType = type;
        mTotalGold = gold;

        mObjAward_1 = transform.Find("spr_award_1").gameObject;
        mObjAward_2 = transform.Find("spr_award_2").gameObject;
        mObjAward_3 = transform.Find("spr_award_3").gameObject;
        mLbAward = transform.Find("spr_award_frame/lb_award").GetComponent<UILabel>();
        mAnim = GetComponent<Animator>();
        mAnimLen = mAnim.runtimeAnimatorController.animationClips[0].length;

        mAnimNum = mLbAward.gameObject.AddComponent<ActionNumAnim>();
        Launcher launcher = SingleTon<SceneLogic>.Instance.PlayerMgr.GetPlayer(seat).Launcher;
        Vector3 v = launcher.SeatTransform.TransformPoint(launcher.CanonBaseLocalPos);
        v = transform.InverseTransformPoint(v);
        // Seats 0 and 1 place the counter 330 units above their cannon base, and every other seat
        // places it 330 units below.
        if (seat == 0 || seat == 1) {
            v.y += 330;
        } else {
            v.y -= 330;
        }
        transform.localPosition = v;

        mAnimNum.StartPlay(mLbAward, 2, 0, mTotalGold);
        _del_time = Time.realtimeSinceStartup + mAnimLen;
        SetShowType(mShowType);
    }

    public void AddGold(int show_type, int gold)
    {
        mTotalGold += gold;
        if(mShowType != show_type) 
        {
            // The badge changes only when the counter shows type 2 or the new award is type 1. For
            // example, a counter showing 3 keeps 3 for a type 2 award but switches to 1 for a type
            // 1 award.
            if (mShowType == 2 || show_type == 1) {
                SetShowType(show_type);
            }
        }
        int n;
        if (!int.TryParse(mLbAward.text, out n)) {
            n = 0;
        }
        // mTime / 2 is evaluated before the subtraction. With mTotalTime 2 and mTime 1.2 the new
        // length is 1.4, and the animator below is rewound to 0.6 if it had passed 0.5.
        float lenth = Mathf.Max(1, mAnimNum.mTotalTime - mAnimNum.mTime / 2);
        mAnimNum.ResetTarget(lenth, mTotalGold);
        if (GameUtils.GetTime(mAnim) > 0.5f) {
            GameUtils.SetTime(mAnim, Mathf.Max(0.5f, 2 - lenth));
        }
        // The deadline becomes the part of the clip still left after any rewind, counted from now.
        _del_time = Time.realtimeSinceStartup + mAnimLen - GameUtils.GetTime(mAnim);
    }

    public void SetShowType(int show_type)
    {
        mShowType = show_type;
        mObjAward_1.SetActive(false);
        mObjAward_2.SetActive(false);
        mObjAward_3.SetActive(false);
        if (show_type == 1) {
            AudioManager.PlayAudio(GameEnum.Fish_3D, SingleTon<FishConfig>.Instance.AudioConf.Great_1, false);
            mObjAward_1.SetActive(true);
        } else if (show_type == 2) {
            AudioManager.PlayAudio(GameEnum.Fish_3D, SingleTon<FishConfig>.Instance.AudioConf.Great_2, false);
            mObjAward_2.SetActive(true);
        } else if(show_type == 3) {
            AudioManager.PlayAudio(GameEnum.Fish_3D, SingleTon<FishConfig>.Instance.AudioConf.Great_3, false);
            mObjAward_3.SetActive(true);
        }

        GameUtils.SetTime(mAnim, 0);
        _del_time = Time.realtimeSinceStartup + mAnimLen;
    }


    public void Update()
    {
        // realtimeSinceStartup ignores Time.timeScale, so the counter's timing runs on unscaled
        // time.
        if(Time.realtimeSinceStartup > _del_time - 0.8f && onFinished != null) {
            onFinished(mSeat, mTotalGold);
            // Reported once, not on every frame until the counter is destroyed.
            onFinished = null;
        }
        if(Time.realtimeSinceStartup > _del_time) {
            dic_award.Remove(mSeat);
            Destroy(gameObject);
        }
    }
}
