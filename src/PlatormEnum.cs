/// <summary>
/// Payment platforms. The values are the GameConfig.PayOP bits that enable them.
/// </summary>
public enum PlatormEnum
{
    WeChat = 1,
    Alipay = 2,
}
