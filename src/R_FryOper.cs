/// <summary>
/// Fish-pond operation codes (CS_GR_OperateFry.OperType / SC_GR_OperateFry.OperType). They are
/// plain constants, not an enum, because the reply's OperType is compared with them directly.
/// FryOper_Sun is the feeding code, the same as YYCPb.EM_FryOperType.OFO_WeiYang.
/// </summary>
public static class R_FryOper
{
    public const byte FryOper_Raise = 1;
    public const byte FryOper_Release = 2;
    public const byte FryOper_Sun = 3;
    public const byte FryOper_OpenMonthcard = 6;
    public const byte FryOper_ShouHui = 8;
}
