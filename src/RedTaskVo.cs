/// <summary>
/// A recharge-rebate task (Config/RedTaskVo). Type 1 counts vouchers, 2 recharge, 3 a ranked contest;
/// Value0 is the target, Value1 the number of rank places, Gift the reward and Text a StringTable
/// format key ({0} target, {1} places left).
/// </summary>
public class RedTaskVo
{
    public int ID;
    public int Type;
    public int Value0;
    public int Value1;
    public int Gift;
    public string Text;
}
