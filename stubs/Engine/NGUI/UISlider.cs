// Stand-in for NGUI: UISlider, a UIProgressBar the player can drag (dragging is not modelled).
public class UISlider : UIProgressBar
{
}
