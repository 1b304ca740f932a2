/// <summary>
/// Animation states of the pufferfish (FSMManager.ChangeState).
/// </summary>
public enum RoleStateType
{
    ToBig,
    Hurt,
    Boom,
    Dead,
}
