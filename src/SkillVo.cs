/// <summary>
/// A battle skill; EffID0 is its EffectVo.
/// </summary>
public class SkillVo
{
    public uint ID;
    public uint EffID0;
}
