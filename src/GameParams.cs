using System.Text;
using System.Xml;

/// <summary>
/// Parameters the client downloads at the login screen (GameConfig.ServerConfURL).
/// </summary>
public static class GameParams
{
    /// <summary>
    /// Reads the server-config XML; its root's PlazaURL element, when present, becomes
    /// GameConfig.PlazaURL. False when the data is not XML.
    /// </summary>
    public static bool PraseServerConfXML(byte[] data)
    {
        XmlDocument doc = new XmlDocument();
        try
        {
            doc.LoadXml(Encoding.UTF8.GetString(data));
        }
        catch (XmlException)
        {
            return false;
        }
        XmlNode plaza = doc.DocumentElement.SelectSingleNode("PlazaURL");
        if (plaza != null)
        {
            GameConfig.PlazaURL = plaza.InnerText;
        }
        return true;
    }
}
