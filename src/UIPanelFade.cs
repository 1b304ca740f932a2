/*
 * Lets iTween colour tweens fade a UIPanel: only the alpha channel reaches the panel, while RGB is
 * merely stored.
 */
using UnityEngine;

public class UIPanelFade : MonoBehaviour, iTween.ISetColor
{
    private Color mcol = Color.black;
    private UIPanel panel;

    private void Awake()
    {
        // The panel is cached here, so color cannot be used before Awake.
        panel = GetComponent<UIPanel>();
    }

    public Color color
    {
        get
        {
            // Alpha is read back from the panel, so changes made elsewhere show up in the returned
            // colour.
            mcol.a = panel.alpha;
            return mcol;
        }
        set
        {
            mcol = value;
            panel.alpha = mcol.a;
        }
    }
}
