/// <summary>
/// Startup hook that initializes the RoleItemModel singleton when Init runs.
/// </summary>
public class GameModels
{
    public GameModels()
    {
    }
    public static void Init()
    {
        SingleTon<RoleItemModel>.Instance.Init();
    }
}
