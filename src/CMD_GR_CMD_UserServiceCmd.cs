/// <summary>
/// Declares NetCmdBase subclasses with TypeInfo positions numbered from 0. Several hold just one
/// nested tag value or one tagGameItem array. The user ID fields in the property classes are ulong,
/// where most other classes use uint.
/// </summary>
public class CMD_GR_S_FirstChargeAward_Ret : NetCmdBase
{
    [TypeInfo(0)]
    public tagResult ResultInfo;
}
public class CMD_GR_S_PropertySuccess : NetCmdBase
{
    [TypeInfo(0)]
    public byte RequestArea;

    [TypeInfo(1)]
    public ushort ItemCount;

    /// <summary>
    /// PropertyIndex, SourceUserID and TargetUserID are ulong, so they range 0 to
    /// 18446744073709551615.
    /// </summary>
    [TypeInfo(2)]
    public ulong PropertyIndex;

    [TypeInfo(3)]
    public ulong SourceUserID;

    [TypeInfo(4)]
    public ulong TargetUserID;
}

public class CMD_GR_S_PropertyEffect : NetCmdBase
{
    [TypeInfo(0)]
    public ulong wUserID;

    [TypeInfo(1)]
    public byte cbMemberOrder;
}

public class CMD_GR_S_TrumpetMsg : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1)]
    public uint VipLevel;

    /// <summary>
    /// NickName is bounded by 32 and Context after it by 128, the same pair of bounds used for
    /// names and descriptions elsewhere.
    /// </summary>
    [TypeInfo(2, 32)]
    public string NickName;

    [TypeInfo(3, 128)]
    public string Context;
}
public class CMD_GR_S_NeedShare : NetCmdBase
{
    [TypeInfo(0)]
    public ushort SafeTime;

    [TypeInfo(1)]
    public ushort TotalSafeTime;

    [TypeInfo(2)]
    public uint RewardTime;
}
/// <summary>
/// CMD_GR_ItemData and CMD_GR_ItemChange have identical layouts, a single tagGameItem array bounded
/// by 65535, so only the class type distinguishes them.
/// </summary>
public class CMD_GR_ItemData : NetCmdBase
{
    [TypeInfo(0, 65535)]
    public tagGameItem[] ItemList;
}
public class CMD_GR_ItemChange : NetCmdBase
{
    [TypeInfo(0, 65535)]
    public tagGameItem[] ItemList;
}
public class CMD_GR_S_Applied : NetCmdBase
{
	[TypeInfo(0)]
	public tagApplyerInfo stApplyerInfo;
}

public class CMD_GR_AgreeFriend_Result : NetCmdBase
{
    [TypeInfo(0)]
    public tagResult ResultInfo;
}

public class CMD_GR_RefuseFriend_Result : NetCmdBase
{
    [TypeInfo(0)]
    public tagResult ResultInfo;
}

public class SC_GR_TableInfo : NetCmdBase
{
    [TypeInfo(0)]
    public ushort TableCount;

    /// <summary>
    /// TableStatusArray is bounded by 512, while TableCount before it is a ushort that can exceed
    /// that bound; the class does not link the two.
    /// </summary>
    [TypeInfo(1, 512)]
    public tagTableStatus[] TableStatusArray;
};
