/// <summary>
/// A skill effect (Config/EffectVo). Value2 is its radius; 220 is scale 1.
/// </summary>
public class EffectVo
{
    public uint ID;
    public int Value2;
}
