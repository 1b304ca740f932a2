/// <summary>
/// Limits of the gomoku table's win/loss cap: at least MinPayMoney, at most the gold the player
/// carries.
/// </summary>
public static class WZQTableManager
{
    public static long MinPayMoney = 100000;

    public static long MaxPayMoney
    {
        get { return UserManager.UserGold; }
    }
}
