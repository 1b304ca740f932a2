/// <summary>
/// 加载进度的显示目标：进入比赛时由加载流程推进进度，完成后关闭
/// </summary>
public interface ILoading
{
    bool IsFinish();

    /// <summary>
    /// MatchManager.LoadMatch passes 0.1, then 0.5, then 1 as loading advances.
    /// </summary>
    void SetProgress(float pro);

    /// <summary>
    /// LoadMatch calls this after progress reaches 1, before requesting the match scene.
    /// </summary>
    void Close();
}
