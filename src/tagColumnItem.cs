/// <summary>
/// One column of a room's table list.
/// </summary>
public class tagColumnItem
{
    [TypeInfo(0)]
    public byte ColumnWidth;

    [TypeInfo(1)]
    public byte DataDescribe;

    [TypeInfo(2, 16)]
    public string ColumnName;
}
