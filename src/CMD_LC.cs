/// <summary>
/// Declares NetCmdBase subclasses that hold configuration, hero and ranking values. SC_ConfigColumn
/// and SC_ConfigProperty each put a byte count at position 0 before an array whose second TypeInfo
/// argument is true.
/// </summary>
public class SC_GR_UpdateNotify:NetCmdBase
{
	/// <summary>
	/// The three flags are bytes (0 to 255) and the three version fields after them are uint.
	/// </summary>
	[TypeInfo(0)]
	public byte MustUpdatePlaza;

	[TypeInfo(1)]
	public byte MustUpdateClient;

	[TypeInfo(2)]
	public byte AdviceUpdateClient;

	[TypeInfo(3)]
	public uint CurrentPlazaVersion;

	[TypeInfo(4)]
	public uint CurrentFrameVersion;

	[TypeInfo(5)]
	public uint CurrentClientVersion;
}
public class SC_ConfigColumn : NetCmdBase
{
	/// <summary>
	/// ColumnCount is a byte, so it can express at most 255, while the array after it has no
	/// numeric bound in its attribute.
	/// </summary>
	[TypeInfo(0)]
	public byte ColumnCount;

	[TypeInfo(1, true)]
	public tagColumnItem[] ColumnItem;
}
public class SC_ConfigServer : NetCmdBase
{
	[TypeInfo(0)]
	public ushort TableCount;

	[TypeInfo(1)]
	public ushort ChairCount;

	[TypeInfo(2)]
	public ushort ServerType;

	[TypeInfo(3)]
	public uint ServerRule;
}
public class SC_ConfigProperty : NetCmdBase
{
	/// <summary>
	/// PropertyCount follows the same byte-count-then-array pattern as ColumnCount, with the same
	/// 255 ceiling.
	/// </summary>
	[TypeInfo(0)]
	public byte PropertyCount;

	[TypeInfo(1, true)]
	public tagPropertyInfo[] PropertyInfo;
}
public class SC_ConfigUserRight : NetCmdBase
{
	[TypeInfo(0)]
	public uint UserRight;
}
public class SC_ConfigGameHero : NetCmdBase
{
    [TypeInfo(0)]
    public int HeroID;

    [TypeInfo(1)]
    public uint DeadTime;
}
public class CMD_GR_RedwarRankListRet :NetCmdBase
{
    [TypeInfo(0, 65535)]
    public tagRankInfo[] DayList;

    [TypeInfo(1, 65535)]
    public tagRankInfo[] WeekList;
}

/// <summary>
/// This class has the same field types and order as SC_ConfigGameHero: an int HeroID, then a uint
/// DeadTime.
/// </summary>
public class CMD_GR_SetGameHeroRet :NetCmdBase
{
    [TypeInfo(0)]
    public int HeroID;

    [TypeInfo(1)]
    public uint DeadTime;
}
public class CMD_GR_HeroFishRankListRet : NetCmdBase
{
    [TypeInfo(0)]
    public long Score;

    [TypeInfo(1, 65535)]
    public tagRankInfo[] RankList;
}
public class CMD_GR_HeroFishTaskListRet : NetCmdBase
{
    [TypeInfo(0, 65535)]
    public tagHeroFishTaskProgress[] TaskList;
}
public class CMD_GR_HeroFishTaskAwardRet : NetCmdBase
{
    /// <summary>
    /// RetCode is this class's leading int, where the other replies use the name ResultCode.
    /// </summary>
    [TypeInfo(0)]
    public int RetCode;

    [TypeInfo(1)]
    public uint TaskID;

    [TypeInfo(2, 128)]
    public string DescribeString;
}
public class CMD_S_TransRecordRet : NetCmdBase
{
    [TypeInfo(0, 65535)]
    public tagTransRecord[] TransList;
}
