/// <summary>
/// A puffer was bought. Registered on SUB_C_CLOCK.
/// </summary>
public class SC_GR_BuyPuffer : NetCmdBase
{
    [TypeInfo(0)]
    public byte PufferType;
}
