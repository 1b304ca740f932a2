/// <summary>
/// Game-frame options, sent after sitting down. Registered on SUB_GF_GAME_OPTION.
/// </summary>
public class CS_GF_GameOption : NetCmdBase
{
    [TypeInfo(0)]
    public byte AllowLookon;

    [TypeInfo(1)]
    public uint FrameVersion;

    [TypeInfo(2)]
    public uint ClientVersion;
}
