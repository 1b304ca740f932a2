/// <summary>
/// Game settings (Config/GameSettingVo, one row). GoldCD is the seconds between flying coins (0 or less:
/// random up to 0.3), GoldSpeed their speed in world units a second, InviteAward the prize share in
/// percent of each invite-rank place.
/// </summary>
public class GameSettingVo
{
    public float GoldCD;
    public float GoldSpeed;
    public int[] InviteAward;
}
