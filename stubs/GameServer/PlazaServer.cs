// Stand-in for the plaza (lobby) server: HTTP on 127.0.0.1:plaza_port. A POST body is one or more
// frames and the reply body the frames the data file lists for them. /sms and /stat stand in for
// the SMS-code and statistics services: they print the request and answer that it was sent.
// A GET answers with the text the data file's "files" holds for that path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

public class PlazaServer
{
    ServerData mData;
    HttpListener mListener = new HttpListener();

    public PlazaServer(ServerData data)
    {
        mData = data;
        mListener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", data.PlazaPort));
    }

    public void Start()
    {
        mListener.Start();
        Task.Run(async () =>
        {
            while (true)
            {
                HttpListenerContext context = await mListener.GetContextAsync();
                Handle(context);
            }
        });
    }

    void Handle(HttpListenerContext context)
    {
        HttpListenerRequest request = context.Request;
        HttpListenerResponse response = context.Response;
        string path = request.Url.AbsolutePath;
        byte[] body;
        using (MemoryStream ms = new MemoryStream())
        {
            request.InputStream.CopyTo(ms);
            body = ms.ToArray();
        }
        byte[] answer;
        if (request.HttpMethod == "GET")
        {
            string text = mData.GetFile(path);
            ServerData.Print("GET " + path);
            if (text == null)
            {
                response.StatusCode = 404;
                answer = new byte[0];
            }
            else
            {
                answer = Encoding.UTF8.GetBytes(text);
            }
        }
        else if (path == "/sms" || path == "/stat")
        {
            ServerData.Print((path == "/sms" ? "SMS" : "STAT") + DescribeJson(body));
            response.ContentType = "application/json";
            answer = Encoding.UTF8.GetBytes("{\"code\":0,\"msg\":\"sent\"}");
        }
        else
        {
            List<NetCmdPack> packs = new List<NetCmdPack>();
            NetCmdPack.ReadFrames(body, 0, body.Length, packs);
            MemoryStream replies = new MemoryStream();
            foreach (NetCmdPack pack in packs)
            {
                ServerData.Print(mData.Describe(pack, true));
                Dictionary<string, string> known = new Dictionary<string, string>();
                ServerData.AddFields(pack, known);
                byte[] frames = mData.GetReplies(pack.cmdTypeId, known);
                replies.Write(frames, 0, frames.Length);
            }
            response.ContentType = "application/octet-stream";
            answer = replies.ToArray();
        }
        response.ContentLength64 = answer.Length;
        response.OutputStream.Write(answer, 0, answer.Length);
        response.Close();
    }

    /// <summary>
    /// " name=value" for each property of a JSON object body (the raw text if it is not one).
    /// </summary>
    static string DescribeJson(byte[] body)
    {
        string text = Encoding.UTF8.GetString(body);
        StringBuilder sb = new StringBuilder();
        try
        {
            foreach (JsonProperty prop in JsonDocument.Parse(text).RootElement.EnumerateObject())
            {
                string value = prop.Value.ValueKind == JsonValueKind.String ? prop.Value.GetString() : prop.Value.GetRawText();
                sb.Append(' ').Append(prop.Name).Append('=').Append(value);
            }
        }
        catch (Exception)
        {
            return " " + text;
        }
        return sb.ToString();
    }
}
