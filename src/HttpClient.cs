/// <summary>
/// A second channel to the plaza server, the same as SingleTon&lt;HttpServer&gt; but with its
/// own queue; Close drops the replies still under way.
/// </summary>
public static class HttpClient
{
    static HttpServer mServer = new HttpServer();

    public static void Send<T>(NetCmdType type, T msg) where T : NetCmdBase
    {
        mServer.Send(type, msg);
    }

    public static void Close()
    {
        mServer.ReConnect();
    }
}
