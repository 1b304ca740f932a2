/// <summary>
/// What a catch came from. CatchedData only holds the value; nothing in the client sets or reads one.
/// </summary>
public enum EnumCatchedType
{
}
