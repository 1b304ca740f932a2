/// <summary>
/// Popup layer whose only handled button, named hlep_close, closes this layer.
/// </summary>
public class UI_WZQ_Help : UILayer
{
    public override void OnButtonClick(UnityEngine.GameObject obj)
    {
        switch (obj.name)
        {
            case "hlep_close":
                {
                    this.Close();
                }
                break;
        }
    }

}
