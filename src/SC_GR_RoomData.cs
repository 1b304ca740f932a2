/// <summary>
/// The puffer rooms, one entry a room from the newcomers' room up. Registered on SUB_C_GOLD_PIG.
/// </summary>
public class SC_GR_RoomData : NetCmdBase
{
    [TypeInfo(0, 65535)]
    public long[] BasePrice;

    [TypeInfo(1, 65535)]
    public long[] MaxPrice;

    [TypeInfo(2, 65535)]
    public ushort[] ItemMulti;
}
