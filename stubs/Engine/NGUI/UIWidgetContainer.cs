// Stand-in for NGUI: UIWidgetContainer, the common base of containers such as UIGrid and
// UIProgressBar. Empty, as in NGUI.
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
}
