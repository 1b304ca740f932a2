/// <summary>
/// Clip names of the shared sounds (Config/AudioVo, one row).
/// </summary>
public class AudioVo
{
    public string LoginBgm;
    public string MainBgm;
    public string OpenUI;
    public string levelup;
    public string GetCheer;
    public string GetReward;
    public string EnergyAdd;
    public string HeroWarMove;
    public string Great_1;
    public string Great_2;
    public string Great_3;
    public string match1upgrade;
    public string match1award;
    public string match2lose;
    public string match2fail;
    public string match2find;
}
