/*
 * Drives the clickable puffer. InitData builds the state machine and loads the hit effect. After
 * that, Update ticks the animation and turns mouse clicks on the collider named Hetun into
 * attacks. An attack shows the item set through SetAttackType and plays a sound, and a coroutine
 * sends the attack request after a delay that depends on the selected item, then plays the Hurt
 * animation and hides the item again. A 0.25 second timer shared by Update and the coroutine
 * throttles sends, and SetAttackState can block clicks with a message or attach a one-shot
 * callback.
 */
using System.Collections;
using UnityEngine;
public class HeTunManager : MonoBehaviour
{
    FSMManager mFSM;
    byte mHeTunType = 0; //河豚种类
    //是否可以攻击  如果不能直接打到这个flag上
    bool IsCanAttack = false;
    GameObject mAttackEff = null;  //攻击特效
    /// <summary>
    /// Item shown for the attack in progress; it is hidden when the next attack starts or when its
    /// coroutine finishes.
    /// </summary>
    GameObject mPreAttackItem = null;
    GameObject mCurAttackItem = null;  //攻击道具
    //设置河豚动作
    public void SetAnima(RoleStateType type, float speed)
    {
        // Needs InitData to have run first, since mFSM is created there.
        mFSM.ChangeState(type, speed);
    }

    public void InitData(Animator anima)
    {
        mFSM = new FSMManager(anima);
        IsCanAttack = true;
        // The effect is parented under the UI root rather than this object, so OnDestroy destroys
        // it explicitly.
        mAttackEff = ResManager.LoadAndCreate(GameEnum.BDHT, "Prefabs/UI/Ef_ht", UI.UIRoot.transform);
    }

    string CantAttackDesc = "";
    VoidCall mCall = null;
    public void SetAttackState(bool isCanAttack, string desc = "", VoidCall call = null){
        IsCanAttack = isCanAttack;
        CantAttackDesc = desc;
        // The callback runs once, on the next accepted click, and is then cleared.
        mCall = call;
    }

    public void SetHeTunType(byte heTunType)
    {
        mHeTunType = heTunType;
    }

    public void SetAttackType(GameObject AttackItem)
    {
        // A null item is ignored, so the previous item stays selected.
        if (AttackItem != null)
        {
            mCurAttackItem = AttackItem;
        }
    }

    /// <summary>
    /// Set after the first sent attack; while _app_time is also running, Update refuses clicks with
    /// a message.
    /// </summary>
    public bool IsAttackCD = false;
    /// <summary>
    /// Cooldown in seconds, counted down each frame and set to 0.25 after each sent attack.
    /// </summary>
    float _app_time = 0f;
    private void Update()
    {
        if (_app_time > 0)
        {
            _app_time -= Time.deltaTime;
        }

        // Nothing runs until InitData has created the state machine.
        if (mFSM != null)
        {
            mFSM.OnUpdate();

            if (Input.GetMouseButtonDown(0))
            {
                Ray r = UICamera.currentCamera.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                bool isCollider = Physics.Raycast(r, out hit);
                if (isCollider && hit.collider.name == "Hetun")
                {
                    if (IsCanAttack)
                    {
                        // Clicks during the cooldown are refused here; while IsAttackCD is still
                        // false, the coroutine's own check blocks the send instead.
                        if (_app_time > 0 && IsAttackCD)
                        {
                            MonoSingleTon<SystemMessageMgr>.Instance.ShowMessageBox("当前操作过于频繁");
                            return;
                        }

                        if (mCall != null) { mCall(); mCall = null;}
                        AttackHetun();
                    }
                    else if (!string.IsNullOrEmpty(CantAttackDesc))
                    {
                        MonoSingleTon<SystemMessageMgr>.Instance.ShowMessageBox(CantAttackDesc);
                    }
                }
            }
        }
    }

    void AttackHetun()
    {
        //播放一些特效
        if (mCurAttackItem == null)
        {
            return;
        }
        
        if (mPreAttackItem != null)
        {
            mPreAttackItem.SetActive(false);
        }
        mPreAttackItem = mCurAttackItem;
        mPreAttackItem.SetActive(true);
        // Each accepted click starts its own coroutine, so several can overlap.
        StartCoroutine(AttackHeTun());
    }

    IEnumerator AttackHeTun()
    {   
        CS_GR_Attack attackReq = new CS_GR_Attack();
        attackReq.PufferType = mHeTunType;
        attackReq.AttackType = (uint)0;
        float waitTime = 0;
        // The selected item picks the attack code sent to the server and the delay before the hit
        // lands; an unmatched type leaves both at zero.
        switch (BDHTManager.CurSelectItem.SelectItemType)
        {
            case BDHTManager.SelectItem.CYP:
                attackReq.AttackType = 1001u;
                waitTime = 0.35f;
                break;
            case BDHTManager.SelectItem.JMDZ:
                attackReq.AttackType = 1002u;
                waitTime = 0.6f;
                break;
            case BDHTManager.SelectItem.PDG:
                attackReq.AttackType = 1004u;
                waitTime = 0.7f;
                break;
            case BDHTManager.SelectItem.SZ:
                attackReq.AttackType = 1003u;
                waitTime = 0.6f;
                break;
        }

        // PufferType is a byte, so this exits when it is zero or when no item case matched, before
        // any sound plays.
        if (attackReq.PufferType <= 0 || attackReq.AttackType <= (uint)0)
        {
            yield break;
        }

        PlayHitSound();
        // For CYP the wait is 0.35 - 0.2 = 0.15 s before the send, and the remaining 0.2 s follows
        // it, so the item stays visible 0.35 s in total.
        yield return new WaitForSeconds(waitTime-0.2f);

        // Re-checked after the wait because SetAttackState or an overlapping coroutine may have
        // changed the state; the first coroutine to get here sets the 0.25 s cooldown, so the
        // others arriving within it skip the send.
        if (IsCanAttack && _app_time <= 0 && mAttackEff != null)
        {
            NetClient.Send(NetCmdType.SUB_C_OPERATE_FRY, attackReq);
            _app_time = 0.25f;
            IsAttackCD = true;
            mFSM.ChangeState(RoleStateType.Hurt, 1f);
            mAttackEff.GetComponentInChildren<ParticleSystem>().Play();
        }

        yield return new WaitForSeconds(0.2f);
        if (mPreAttackItem != null)
        {
            mPreAttackItem.SetActive(false);
        }
    }

    void PlayHitSound()
    {
        switch (BDHTManager.CurSelectItem.SelectItemType)
        {
            case BDHTManager.SelectItem.CYP:
                AudioManager.PlayAudio(GameEnum.BDHT, "ht_gj_cyp_1");
                break;
            case BDHTManager.SelectItem.JMDZ:
                AudioManager.PlayAudio(GameEnum.BDHT, "ht_gj_jmdz_1");
                break;
            case BDHTManager.SelectItem.SZ:
                AudioManager.PlayAudio(GameEnum.BDHT, "ht_gj_sb_1");
                break;
            case BDHTManager.SelectItem.PDG:
                AudioManager.PlayAudio(GameEnum.BDHT, "ht_gj_gg_1");
                break;
        }
    }

    void OnDestroy()
    {
        Destroy(mAttackEff);
        mAttackEff = null;
        mFSM = null;
        mCurAttackItem = null;
        mPreAttackItem = null;
        mCall = null;
    }
}
