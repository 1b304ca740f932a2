/// <summary>
/// A date and time as the servers send it: eight ushorts in the Windows SYSTEMTIME order.
/// SystemTime is the same thing under another spelling and converts to and from it.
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

/// <summary>
/// The spelling of SYSTEMTIME used by the five-in-a-row records. Same layout, and each converts
/// to the other. It lives in this file because a SystemTime.cs beside SYSTEMTIME.cs would be the
/// same file name on case-insensitive file systems (the SDK rejects the pair too).
/// </summary>
public struct SystemTime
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

    public static implicit operator SYSTEMTIME(SystemTime t)
    {
        return new SYSTEMTIME
        {
            Year = t.Year,
            Month = t.Month,
            DayOfWeek = t.DayOfWeek,
            Day = t.Day,
            Hour = t.Hour,
            Minute = t.Minute,
            Second = t.Second,
            Milliseconds = t.Milliseconds,
        };
    }

    public static implicit operator SystemTime(SYSTEMTIME t)
    {
        return new SystemTime
        {
            Year = t.Year,
            Month = t.Month,
            DayOfWeek = t.DayOfWeek,
            Day = t.Day,
            Hour = t.Hour,
            Minute = t.Minute,
            Second = t.Second,
            Milliseconds = t.Milliseconds,
        };
    }
}
