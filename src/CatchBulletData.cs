/*
 * Holds one bullet's catch result, which is valid when it has a bullet object or FishConfig
 * accepts LcrMegerID.
 */
using UnityEngine;

public struct CatchBulletData {

    //子弹对象
    public Bullet BulletObj;

    public bool IsValid()
    {
        return BulletObj != null || FishConfig.IsVaildFishCfgID(LcrMegerID);
    }

    public uint LcrMegerID;

    public uint RateValue;

    public EffectVo[] ExtraBuff;
}
