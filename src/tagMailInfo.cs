/// <summary>
/// A mail; ItemList and ItemNumList are its attachments, pairwise.
/// </summary>
public class tagMailInfo
{
    [TypeInfo(0)]
    public uint MailID;

    [TypeInfo(1, 32)]
    public string Title;

    [TypeInfo(2, 256)]
    public string Context;

    [TypeInfo(3)]
    public uint CreateTime;

    [TypeInfo(4)]
    public byte ReadFlag;

    [TypeInfo(5)]
    public byte GetFlag;

    [TypeInfo(6, 65535)]
    public uint[] ItemList;

    [TypeInfo(7, 65535)]
    public uint[] ItemNumList;
}
