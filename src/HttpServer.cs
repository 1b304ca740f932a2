using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// The plaza (lobby) server, reached by HTTP POST at GameConfig.PlazaURL. A request body is one
/// frame; the reply body is zero or more frames, each queued on NetEventManager. Requests go out
/// one after another on a background task, so replies arrive in the order of the requests.
/// </summary>
public class HttpServer
{
    static System.Net.Http.HttpClient mHttp = new System.Net.Http.HttpClient();

    object mLock = new object();
    Task mTail = Task.CompletedTask;
    int mSession;

    public void Send<T>(NetCmdType type, T msg) where T : NetCmdBase
    {
        byte[] frame = NetCmdPack.ToFrame(type, msg);
        lock (mLock)
        {
            int session = mSession;
            mTail = mTail.ContinueWith(_ => Post(frame, session, type)).Unwrap();
        }
    }

    /// <summary>
    /// Starts afresh: replies to requests still under way are dropped.
    /// </summary>
    public void ReConnect()
    {
        lock (mLock)
        {
            mSession++;
        }
    }

    async Task Post(byte[] frame, int session, NetCmdType type)
    {
        if (session != mSession)
        {
            return;
        }
        byte[] body;
        try
        {
            ByteArrayContent content = new ByteArrayContent(frame);
            content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/octet-stream");
            HttpResponseMessage response = await mHttp.PostAsync(GameConfig.PlazaURL, content);
            response.EnsureSuccessStatusCode();
            body = await response.Content.ReadAsByteArrayAsync();
        }
        catch (Exception e)
        {
            Debug.LogWarning(string.Format("plaza request {0} failed: {1}", type, e.Message));
            return;
        }
        List<NetCmdPack> packs = new List<NetCmdPack>();
        NetCmdPack.ReadFrames(body, 0, body.Length, packs);
        foreach (NetCmdPack pack in packs)
        {
            if (session == mSession)
            {
                NetEventManager.Post(pack);
            }
        }
    }
}
