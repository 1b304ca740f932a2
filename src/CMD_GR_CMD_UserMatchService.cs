/// <summary>
/// Declares NetCmdBase subclasses, three of which (MatchFail, MatchStarted, MatchCancelSucc)
/// declare no fields at all, so only their type tells them apart. The others hold single values or
/// arrays of match data.
/// </summary>
public class CMD_GR_S_MatchRule : NetCmdBase
{
    /// <summary>
    /// MatchList takes true as its second TypeInfo argument rather than a numeric bound.
    /// </summary>
    [TypeInfo(0, true)]
    public tagMatchInfo[] MatchList;
}

public class CMD_GR_S_BestScore : NetCmdBase
{
    /// <summary>
    /// vecMatchRule, vecMaxMatchScore and vecMaxScore are three separate arrays with the same 65535
    /// bound; the class does not enforce equal lengths.
    /// </summary>
    [TypeInfo(0, 65535)]
    public ushort[] vecMatchRule;

    [TypeInfo(1, 65535)]
    public long[] vecMaxMatchScore;

    [TypeInfo(2, 65535)]
    public long[] vecMaxScore;
}

public class CMD_GR_S_MatchFail : NetCmdBase
{

}

public class CMD_GR_S_MatchSucc : NetCmdBase
{
    [TypeInfo(0, 65535)]
    public tagMatchSucc[] MatchSucc;
};

public class CMD_GR_S_Match : NetCmdBase
{
    [TypeInfo(0)]
    public ushort MatchTime;
}

public class CMD_GR_S_MatchStarted : NetCmdBase
{

}

public class CMD_GR_S_MatchCancelSucc : NetCmdBase
{

}
public class CMD_GR_S_MatchLoadProcInfo : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1)]
    public byte Process;
}
public class CMD_GR_S_WaitNumRet : NetCmdBase
{
    [TypeInfo(0, 65535)]
    public ushort[] vecMatchRule;

    /// <summary>
    /// vecNum sits next to vecMatchRule with the same ushort element type and bound, but the two
    /// arrays are independent fields.
    /// </summary>
    [TypeInfo(1, 65535)]
    public ushort[] vecNum;
}
