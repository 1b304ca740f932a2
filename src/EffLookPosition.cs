/*
 * Makes a skill effect follow the mouse at a fixed camera depth and sizes its first child from the
 * skill's effect config.
 */
using UnityEngine;

public class EffLookPosition : MonoBehaviour {
    float z;
    public void InitData(SkillVo skill)
    {
        EffectVo colliderVo = SingleTon<FishConfig>.Instance.EffectConf.TryGet(skill.EffID0);

        LogMgr.Log("colliderVo.Value2:" + colliderVo.Value2);

        // A Value2 of 220 leaves the child's scale as it is; 440 doubles it.
        float scale = colliderVo.Value2 / 220f;
        Transform eff = transform.GetChild(0);
        eff.localScale *= scale;
        Vector3 pos = Utility.MainCam.WorldToScreenPoint(transform.position);
        // The screen depth is kept from init, so the effect stays the same distance from the
        // camera while it tracks the cursor.
        z = pos.z;
    }
    public void LateUpdate()
    {
        Vector3 target = new Vector3(GInput.mousePosition.x, GInput.mousePosition.y, z);
        transform.position = Utility.MainCam.ScreenToWorldPoint(target);
    }
}
