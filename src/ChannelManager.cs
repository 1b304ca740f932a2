using System.Collections.Generic;

/// <summary>
/// 渠道统计：把注册、登录等行为报给统计服务（GameConfig.StatURL）
/// </summary>
public static class ChannelManager
{
    /// <summary>
    /// 是否上报游客注册
    /// </summary>
    public static bool IsYouKeReg = true;

    /// <summary>
    /// 是否上报登录
    /// </summary>
    public static bool IsLogin = true;

    /// <summary>
    /// 上报一条统计：id 是玩家的 GameID，tag 是行为（reg、reg_youke、login、account_lvup）。
    /// 不等待结果
    /// </summary>
    public static void AddFuncInfo(string id, string tag)
    {
        Dictionary<string, string> fields = new Dictionary<string, string>();
        fields["id"] = id;
        fields["tag"] = tag;
        GameUtils.PostJson(GameConfig.StatURL, fields, null);
    }
}
