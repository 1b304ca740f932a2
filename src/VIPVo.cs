/// <summary>
/// A VIP level (Config/VIPVo), listed by level from 0. NextLevelExp is the recharge needed to leave the
/// level, VIPText the StringTable keys of its privilege lines, PacketGive > 0 allows gifting goods and
/// CardTimes is the daily number of goods exchanges.
/// </summary>
public class VIPVo
{
    public int ID;
    public int NextLevelExp;
    public string[] VIPText;
    public int PacketGive;
    public int CardTimes;
}
