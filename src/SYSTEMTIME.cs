// SystemTime, the spelling of the five-in-a-row records, is the same struct.
global using SystemTime = SYSTEMTIME;

/// <summary>
/// A date and time as the servers send it: eight ushorts in the Windows SYSTEMTIME order.
/// </summary>
public struct SYSTEMTIME
{
    [TypeInfo(0)]
    public ushort Year;

    [TypeInfo(1)]
    public ushort Month;

    [TypeInfo(2)]
    public ushort DayOfWeek;

    [TypeInfo(3)]
    public ushort Day;

    [TypeInfo(4)]
    public ushort Hour;

    [TypeInfo(5)]
    public ushort Minute;

    [TypeInfo(6)]
    public ushort Second;

    [TypeInfo(7)]
    public ushort Milliseconds;
}
