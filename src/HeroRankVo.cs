/// <summary>
/// The gold reward of one place of the hero-boss leaderboard (Config/HeroRankVo); ID is the place.
/// </summary>
public class HeroRankVo
{
    public int ID;
    public long GoldNum;
}
