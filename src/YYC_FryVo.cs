/// <summary>
/// A fry kind of the fish pond (Config/YYC_FryVo). Type 1 is a gold fry, 2 a chest fry. A stocked fry
/// yields every GainCD seconds (GainGold shown; GoldNum coins flown within GoldRange at GoldSize, Exp pond
/// exp) while fed; MaxHunger is its full hunger value. Refining gives FeedExchange feed. SourceID,
/// FryScale, FryFace and FryAnimSpeed set up its 3D model; Name is a StringTable key.
/// </summary>
public class YYC_FryVo
{
    public int ID;
    public string Name;
    public string IconID;
    public int PicID;
    public int Level;
    public int Type;
    public int MaxHunger;
    public int GainCD;
    public int GainGold;
    public int Exp;
    public int GoldNum;
    public float GoldRange;
    public float GoldSize;
    public int SourceID;
    public float FryScale;
    public float FryFace;
    public float FryAnimSpeed;
    public int FeedExchange;
}
