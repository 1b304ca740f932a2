using UnityEngine;

/// <summary>
/// 鱼苗预览：鱼苗详情显示在 pos 的另一侧
/// </summary>
public class UI_YYC_FryPreview : UI_YYC_FryInfo
{
    public void InitData(Vector3 pos, YYC_FryVo vo)
    {
        InitData(vo);
        BagManager.SetUIPos(mTfInfo, 400, pos);
    }
}
