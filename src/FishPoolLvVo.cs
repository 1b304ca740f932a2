/// <summary>
/// A fish-pond level (Config/FishPoolLvVo): ExpLevel exp fills it (0 = top level), FryNum fry may be
/// stocked and up to fry level FryLevel.
/// </summary>
public class FishPoolLvVo
{
    public int Level;
    public int ExpLevel;
    public int FryNum;
    public int FryLevel;
}
