// Stand-in for NGUI: UIDrawCall, the batch in which a panel's widgets are drawn. Nothing is drawn
// here: each active UIPanel holds one draw call whose renderQueue follows the panel's place
// among the active panels (3000, 3001, ...). Whenever a draw call is created or its queue or
// sorting order changes, the static onChange hook is raised with it (the game forwards that as
// its own draw-call event). A plain object here, not a component.
public class UIDrawCall
{
    public enum Clipping
    {
        None = 0,
        SoftClip = 3,
    }

    /// <summary>
    /// Raised with the draw call after it was created or its renderQueue/sortingOrder changed.
    /// </summary>
    public static System.Action<UIDrawCall> onChange;

    public int renderQueue { get; set; }

    public int sortingOrder { get; set; }

    internal static void RaiseChange(UIDrawCall dc)
    {
        if (onChange != null)
        {
            onChange(dc);
        }
    }
}
