/// <summary>
/// VIP 特权的显示文字
/// </summary>
public static class VipManager
{
    /// <summary>
    /// 一条特权的文字：text 是 StringTable 的键，为空时返回 null（不显示这一行）
    /// </summary>
    public static string GetShowText(VIPVo vo, string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return null;
        }
        return StringTable.GetString(text);
    }
}
