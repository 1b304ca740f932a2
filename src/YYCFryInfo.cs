/// <summary>
/// One fry of the player's fish pond: the server record (msg_fry) and its config row (vo_fry).
/// A stocked fry (Work 1) yields GainCD seconds after msg_fry.WorkTime (unix seconds).
/// </summary>
public class YYCFryInfo
{
    public enum Enum_FishState
    {
        Gold,
        Box,
        Happy,
        Normal,
        Bad,
    }

    public tagFryInfo msg_fry;
    public YYC_FryVo vo_fry;

    /// <summary>
    /// Hunger gained by the last feeding, set from the feeding reply.
    /// </summary>
    public int PreWeiYang;

    public YYCFryInfo(tagFryInfo msg)
    {
        msg_fry = msg;
        vo_fry = YYCDataManager.FindData<YYC_FryVo>((int)msg.ConfID);
    }

    /// <summary>
    /// From this hunger value up the fish is happy: half of its full value.
    /// </summary>
    public int HappyHealthy
    {
        get { return vo_fry.MaxHunger / 2; }
    }

    /// <summary>
    /// Bad when starved (production stops), Happy from HappyHealthy up, Normal between.
    /// </summary>
    public Enum_FishState HealthyState
    {
        get
        {
            if (msg_fry.Healthy <= 0)
            {
                return Enum_FishState.Bad;
            }
            if (msg_fry.Healthy >= HappyHealthy)
            {
                return Enum_FishState.Happy;
            }
            return Enum_FishState.Normal;
        }
    }

    /// <summary>
    /// Seconds until the next yield; negative once it is due.
    /// </summary>
    public int GetAwardTime
    {
        get { return (int)((long)msg_fry.WorkTime + vo_fry.GainCD - (long)TimeManager.LocalTime); }
    }

    /// <summary>
    /// True when a stocked fry's yield is due.
    /// </summary>
    public bool IsGet
    {
        get { return msg_fry.Work == 1 && GetAwardTime < 0; }
    }

    /// <summary>
    /// A due yield shows as gold (type 1) or a chest, otherwise the hunger state shows.
    /// </summary>
    public Enum_FishState CurState
    {
        get
        {
            if (IsGet)
            {
                return vo_fry.Type == 1 ? Enum_FishState.Gold : Enum_FishState.Box;
            }
            return HealthyState;
        }
    }

    /// <summary>
    /// Fry of the same type and level share this value (the compose screen pairs them by it).
    /// </summary>
    public int TypeVal
    {
        get { return vo_fry.Type * 1000 + vo_fry.Level; }
    }

    /// <summary>
    /// Takes a stocked fry back into the bag; the reply updates msg_fry.Work.
    /// </summary>
    public void ShouHui()
    {
        Tools.ShowLoad("收回中...", 6);
        NetClient.Send(NetCmdType.SUB_C_OPERATE_FRY, new CS_GR_OperateFry
        {
            UniqueCode = msg_fry.UniqueCode,
            OperType = R_FryOper.FryOper_ShouHui,
        });
    }
}
