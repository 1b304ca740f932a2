// Stand-in for iTween. The game uses nothing of iTween itself, only the project's nested
// ISetColor interface, which a component implements so that iTween's colour tweens can drive it.
// No tweening is done here.
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>
    /// A component whose colour iTween's colour tweens set and read.
    /// </summary>
    public interface ISetColor
    {
        Color color { get; set; }
    }
}
