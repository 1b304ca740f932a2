/// <summary>
/// Fish-pond protocol enums. EM_FryOperType values travel as the byte OperType of
/// CS_GR_OperateFry / SC_GR_OperateFry and continue the numbering of R_FryOper (1 stock,
/// 2 refine, 3 feed = FryOper_Sun, 6 month card, 7 upgrade, 8 take back). EM_FryType is
/// YYC_FryVo.Type.
/// </summary>
public static class YYCPb
{
    public enum EM_FryOperType
    {
        OFO_WeiYang = 3,
        OFO_Chasing = 4,
        OFO_CollectHint = 5,
    }

    public enum EM_FryType
    {
        FT_Gold = 1,
    }
}
