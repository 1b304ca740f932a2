/// <summary>
/// Holds a uint GameID, an int PlatformID, three byte arrays each with a second TypeInfo argument
/// of 2, and a PayItem array bounded by 65535.
/// </summary>
public class CMD_GP_PayInfo : NetCmdBase
{
	[TypeInfo(0)]
	public uint GameID;

	[TypeInfo(1)]
	public int PlatformID;
    
	[TypeInfo(2, 2)]
    public byte[] WechatAvailable;

    [TypeInfo(3, 2)]
    public byte[] AppleIAPAvailable;

    [TypeInfo(4, 2)]
    public byte[] ZhifubaoAvailable;

    [TypeInfo(5, 65535)]
    public PayItem[] PayItems;
}
