/// <summary>
/// The room's coin mode. RoleInfoModel only holds the value; nothing in the client sets or reads one.
/// </summary>
public enum EnumCoinMode
{
}
