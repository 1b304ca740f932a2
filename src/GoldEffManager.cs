/*
 * Spawns pooled coin objects that bounce at a drop point, fly to a target position while
 * shrinking, and play a pickup effect when they arrive. ShowGoldEffect builds one GoldEffect per
 * coin, sets its scale, prepares its bounce through Play, gives it a show delay and queues it in a
 * static list. The static Update has to be driven each frame from outside; it advances every
 * queued coin through its stages and returns finished ones to the pool. Arrival effects are
 * throttled per target through a shared dictionary of frame numbers, and Clear resets all shared
 * state.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class GoldEffManager : MonoBehaviour
{
    /// <summary>
    /// Per-coin state machine: stage -1 starts the bounce, 0 waits for it to end, 1 builds the
    /// flight path, 2 flies, and 4 means finished, which makes Update return false.
    /// </summary>
    private class GoldEffect
    {
        public GameObject GameObj;
        public Transform mTrans;
        public Vector2 mTarget;
        public float mScale = 1;
        public float mTotalTime = 1;
        private AnimBounce mAnim;
        public Vector2 mDropPos;
        public float mAnimSpeed = 1;
        public bool mIsPlayAudio;
        public AnimSprite mSprAnim;

        private float _fly_time;
        private Vector3 _init_scale;
        private Vector3 _target_scale;

        public float _delay_show_time = 0;

        /// <summary>
        /// -1 makes the first Update call start the bounce; Play resets it to this value.
        /// </summary>
        private int stage = -1;

        private Vector2[] curePath = new Vector2[3];

        /// <summary>
        /// Scratch output for TryGetValue in SetStage, shared by every coin.
        /// </summary>
        static int pre_frame;

        //飞小金币
        public bool Update(float dTime)
        {
            // While the delay counts down only the sprite child stays hidden; the stage logic
            // below still runs on the same call.
            if (_delay_show_time > 0)
            {
                if (_delay_show_time > dTime)
                {
                    _delay_show_time -= dTime;

                }
                else
                {
                    if (mSprAnim != null)
                    {
                        mSprAnim.gameObject.SetActive(true);
                    }
                    // The part of dTime beyond the delay is carried into the bounce clock, e.g. a
                    // delay of 0.01 with dTime 0.016 sets _time to 0.006.
                    mAnim._time = dTime - _delay_show_time;
                    // -1 keeps this branch from running again.
                    _delay_show_time = -1;
                }
            }


            if (stage == -1)
            {
                mAnim.StartPlay(280 * mScale, 0.3f, 5);
                mAnim.time_speed = mAnimSpeed;

                GameObj.SetActive(true);
                stage = 0;

                mTrans.position = mDropPos;
            }
            else if (stage == 0)
            {
                // Stage 0 ends on the first call where mAnim.enabled reads false.
                if (!mAnim.enabled)
                {
                    stage = 1;
                    if (mSprAnim != null)
                    {
                        mSprAnim.Play();
                    }
                }
            }
            else if (stage == 1)
            {
                stage = 2;
                // The bounce clock becomes the starting flight time, so leftover bounce time
                // counts toward the flight.
                InitCRPath(mAnim._time);
            }
            else if (stage == 2)
            {
                // Flight time runs at 0.8 of real time, so an mTotalTime of 1 lasts 1.25 s.
                _fly_time += dTime * 0.8f;

                if (_fly_time >= mTotalTime)
                {
                    // Snaps to the exact end values so the last frame does not stop short of the
                    // target.
                    mTrans.position = curePath[2];
                    mTrans.localScale = _target_scale;
                    SetStage(4);
                }
                else
                {
                    // Easing: progress is mapped to [-1,1], bent by min(sqrt, 1.6x) on each side,
                    // then mapped back, so the linear part applies near the middle and sqrt near
                    // the ends. E.g. 25% gives -0.5, 0.707 beats 0.8, result 0.146; 45% gives
                    // -0.1, 0.16 beats 0.316, result 0.42.
                    float t = _fly_time / mTotalTime;
                    t = t * 2 - 1;
                    if (t < 0)
                    {
                        t = -Mathf.Min(Mathf.Sqrt(-t), -t * 1.6f);
                    }
                    else
                    {
                        t = Mathf.Min(Mathf.Sqrt(t), t * 1.6f);
                    }
                    t = t * 0.5f + 0.5f;
                    // Moves from curePath[0] to curePath[2] and scales toward _target_scale with
                    // the same eased t.
                    mTrans.position = Vector3.Lerp(curePath[0], curePath[2], t);
                    mTrans.localScale = Vector3.Lerp(_init_scale, _target_scale, t);
                }
            }
            else if (stage == 3)
            {
                _fly_time += dTime;
                if (_fly_time > 0.2f)
                {
                    SetStage(4);
                }
            }

            return stage != 4;
        }

        /// <summary>
        /// Entering stage 4 spawns the pickup effect at mTarget unless the throttle for that
        /// position still blocks it.
        /// </summary>
        public void SetStage(int stage)
        {
            this.stage = stage;
            if (this.stage == 4)
            {
                // A position not seen before is added, and pre_frame is set to 0 so the check
                // below passes.
                if (!dic_eff_frame.TryGetValue(mTarget, out pre_frame))
                {
                    dic_eff_frame.Add(mTarget, pre_frame);
                    pre_frame = 0;
                }
                if (pre_frame < Time.frameCount)
                {
                    // Blocks the same target for 10 frames: a spawn on frame 100 stores 109, frame
                    // 109 is refused, frame 110 spawns again.
                    dic_eff_frame[mTarget] = Time.frameCount + 9;
                    GameObject obj = GameObject.Instantiate(EffGetGold, SingleTon<SceneObjMgr>.Instance.UIPanelTransform) as GameObject;
                    obj.transform.position = mTarget;
                    GameObject.Destroy(obj, 3);
                }
            }
        }

        /// <summary>
        /// Starts from zero scale and tweens to GameConfig.InitScale times scale over 0.5 s; mScale
        /// also sizes the bounce started in Update.
        /// </summary>
        public void SetScale(float scale)
        {
            mScale = scale;
            mTrans.localScale = Vector3.zero;
            TweenScale.Begin(GameObj, 0.5f, GameConfig.InitScale * scale);
        }

        /// <summary>
        /// Must run after GameObj, mTrans and mAnimSpeed are set and before the first Update, since
        /// Update uses mAnim without a null check.
        /// </summary>
        public void Play()
        {
            stage = -1;
            mSprAnim = GameObj.GetComponentInChildren<AnimSprite>(true);
            if (mSprAnim != null)
            {
                // Frame rate value is mAnimSpeed divided by 18.
                mSprAnim.fps = 1f / 18f * mAnimSpeed;
                mSprAnim.Play();
                mAnim = mSprAnim.GetComponent<AnimBounce>();
                // An AnimBounce already on the pooled object is reused; otherwise one is added.
                if (mAnim == null)
                {
                    mAnim = mSprAnim.gameObject.AddComponent<AnimBounce>();
                }
            }
            else
            {
                var sp = GameObj.GetComponentInChildren<UISprite>(true);
                mAnim = sp.GetComponent<AnimBounce>();
                if (mAnim == null)
                {
                    mAnim = sp.gameObject.AddComponent<AnimBounce>();
                }
                mAnim.enabled = false;
            }
            mAnim.enabled = false;
            // Kept hidden until the first Update activates it at the drop position.
            GameObj.SetActive(false);
        }

        /// <summary>
        /// A positive time hides only the animated sprite child; Update shows it again when the
        /// delay runs out.
        /// </summary>
        public void SetDelayShow(float time)
        {
            _delay_show_time = time;

            if (mSprAnim != null)
            {
                if (_delay_show_time > 0)
                {
                    mSprAnim.gameObject.SetActive(false);
                }
                else
                {
                    mSprAnim.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Builds start, bend and end points: the bend lies 0.4 of the distance out, along the
        /// direction to the target turned by 50 degrees, or by -50 when the target is not to the
        /// right.
        /// </summary>
        private void InitCRPath(float _start_time)
        {
            Vector2 rp = mTrans.position;
            Vector2 tp = mTarget;
            Vector2 d = tp - rp;

            float _curv;
            if(d.x > 0)
            {
                _curv = 50;
            }
            else
            {
                _curv = -50;
            }

            float len = d.magnitude;
            Vector2 dir = Quaternion.AngleAxis(_curv, Vector3.forward) * d.normalized;

            curePath[0] = rp;
            curePath[1] = rp + dir * len * 0.4f;
            curePath[2] = tp;

            _fly_time = _start_time;

            _init_scale = mTrans.localScale;
            // Target scale is capped at 0.5, e.g. an initial 0.8 flies down to 0.5 while 0.3 stays
            // 0.3.
            _target_scale = Vector3.one * Mathf.Min(0.5f, _init_scale.x);
        }

        /// <summary>
        /// With an AnimSprite the sprite is tinted black or white; without one the child UISprite's
        /// IsGray flag is set instead.
        /// </summary>
        public void SetGray(bool is_gray)
        {
            if (is_gray)
            {
                if (mSprAnim != null)
                {
                    mSprAnim.mSprite.color = Color.black;
                }
                else
                {
                    UISprite last_spr = GameObj.GetComponentInChildren<UISprite>(true);
                    if (last_spr != null)
                    {
                        last_spr.IsGray = true;
                    }
                }
            }
            else
            {
                if (mSprAnim != null)
                {
                    mSprAnim.mSprite.color = Color.white;
                }                
                else
                {
                    UISprite last_spr = GameObj.GetComponentInChildren<UISprite>(true);
                    if (last_spr != null)
                    {
                        last_spr.IsGray = false;
                    }
                }
            }
            
        }

        /// <summary>
        /// Returns the object to the pool and clears the references, so a second call does nothing.
        /// </summary>
        public void Dsetory()
        {
            if (GameObj != null)
            {
                GameObjectPools.Reback(GameObj, null);
                GameObj = null;
                mTrans = null;
            }
        }
    }

    /// <summary>
    /// Maps a target position to the last frame on which another pickup effect there is still
    /// refused.
    /// </summary>
    private static Dictionary<Vector3, int> dic_eff_frame = new Dictionary<Vector3, int>();

    private static GameObject __getgold_obj;
    /// <summary>
    /// Loaded on first use and cached; Clear drops the cache so the next use reloads it.
    /// </summary>
    private static GameObject EffGetGold
    {
        get
        {
            if (__getgold_obj == null)
            {
                __getgold_obj = ResManager.LoadAsset<GameObject>(GameEnum.All, "Prefabs/Effects/Eff_getgold_1");
            }
            return __getgold_obj;
        }
    }

    /// <summary>
    /// Coins still animating; filled by ShowGoldEffect and drained by Update or Clear.
    /// </summary>
    private static List<GoldEffect> m_CatchedList = new List<GoldEffect>();

    public static void ShowGoldEffect(GameObject obj_gold, Vector2 target_pos, int gold_num, Vector2 ui_world_pos, int RangeType, float range, float scale)
    {
        float s = SingleTon<FishConfig>.Instance.GameSettingConf.GoldCD;
        float sp = SingleTon<FishConfig>.Instance.GameSettingConf.GoldSpeed;
        // RangeType 1 turns range into the full width of a horizontal row, range plus 64 per gap,
        // in UIRoot scale; e.g. 3 coins, range 36, scale 0.0025 gives (36+64)*2*0.0025 = 0.5.
        if (RangeType == 1)
        {
            // 多个径向分布，要求两边分布的距离
            range = (range + 64f) * (gold_num - 1) * SingleTon<SceneObjMgr>.Instance.UIRoot.transform.localScale.x;
        }
        else
        {
            // Other range types use range as a radius in UIRoot scale.
            range = range * SingleTon<SceneObjMgr>.Instance.UIRoot.transform.localScale.x;
        }
        for (int i = 0; i < gold_num; i++)
        {
            GoldEffect goldEffect = new GoldEffect();
            if (gold_num == 1)
            {
                // A single coin drops right at ui_world_pos.
                goldEffect.mDropPos = ui_world_pos;
            }
            else
            {
                if (RangeType == 1)
                {
                    // 多个径向分布，要求两边距离，range表示两边分布的距离
                    var _delta = range / (gold_num - 1);
                    // Coins are spaced evenly and centred: width 0.5 with 3 coins gives offsets
                    // -0.25, 0 and 0.25.
                    goldEffect.mDropPos = ui_world_pos + new Vector2(_delta * (i - (gold_num - 1) / 2f), 0);
                }
                else
                {
                    // Coins sit round a circle at a random 0.1 to 1 of range, the first to the
                    // left; the angle uses integer division, e.g. 3 coins at 0, 120 and 240
                    // degrees.
                    goldEffect.mDropPos = ui_world_pos + (Vector2)(Quaternion.AngleAxis(i * 360 / gold_num, Vector3.forward) * (new Vector2(-range, 0) * UnityEngine.Random.Range(0.1f, 1f)));
                }
            }

            goldEffect.mIsPlayAudio = i == 0;
            // Flight time is the distance from ui_world_pos, not from the drop point, divided by
            // GoldSpeed.
            goldEffect.mTotalTime = Vector3.Distance(ui_world_pos, target_pos) / sp;
            // GameObj and mTrans must be set before SetScale and Play, which both use them.
            goldEffect.GameObj = GameObjectPools.GetGameObjInst(obj_gold);
            goldEffect.mTrans = goldEffect.GameObj.transform;
            goldEffect.mTrans.position = ui_world_pos;
            goldEffect.mTarget = target_pos;
            goldEffect.SetScale(scale);
            goldEffect.Play();

            // A positive GoldCD staggers coins by i times it; otherwise each coin gets a random
            // delay below 0.3 s.
            if (s > 0)
            {
                goldEffect.SetDelayShow(i * s);
            }
            else
            {
                goldEffect.SetDelayShow(UnityEngine.Random.Range(0, 0.3f));
            }
            m_CatchedList.Add(goldEffect);
        }
    }


    public static void Update()
    {
        for (int i = 0; i < m_CatchedList.Count; i++)
        {
            GoldEffect goldDrop = m_CatchedList[i];
            // Finished coins are removed and i is stepped back so the next coin is not skipped.
            if (!goldDrop.Update(Time.deltaTime))
            {
                goldDrop.Dsetory();
                m_CatchedList.RemoveAt(i);
                i--;
            }
        }
    }


    public static void Clear()
    {
        // Drops the cached prefab, the throttle frames and every active coin, returning their
        // objects to the pool.
        if (__getgold_obj != null)
        {
            __getgold_obj = null;
        }

        dic_eff_frame.Clear();

        foreach (var item in m_CatchedList)
        {
            item.Dsetory();
        }
        m_CatchedList.Clear();
    }
}
