// Stand-in for Unity's engine: UnityEngine.Networking.UnityWebRequest, DownloadHandler and
// UnityWebRequestAsyncOperation. Get(url) makes a real HTTP GET with System.Net.Http on a
// thread-pool task (timeout 10 seconds); the operation SendWebRequest returns is done when the
// request ends, and a coroutine can yield on it. responseCode is 0 and error is set when the
// connection fails.
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        private static readonly HttpClient s_Client = new HttpClient() { Timeout = Timeout.InfiniteTimeSpan };

        private readonly string m_Url;
        private readonly DownloadHandler m_DownloadHandler = new DownloadHandler();
        private UnityWebRequestAsyncOperation m_Operation;
        private CancellationTokenSource m_Cancel;
        private volatile bool m_Done;
        private long m_ResponseCode;
        private string m_Error;

        private UnityWebRequest(string url)
        {
            m_Url = url;
        }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri);
        }

        public bool isDone
        {
            get { return m_Done; }
        }

        // Read after isDone: the task's writes happen before it sets the done flag.
        public long responseCode
        {
            get { return m_ResponseCode; }
        }

        public string error
        {
            get { return m_Error; }
        }

        public DownloadHandler downloadHandler
        {
            get { return m_DownloadHandler; }
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_Operation != null)
            {
                throw new InvalidOperationException("UnityWebRequest has already been sent");
            }
            m_Operation = new UnityWebRequestAsyncOperation();
            // The 10-second limit is fixed here, unlike Unity, where a request has no timeout by
            // default.
            m_Cancel = new CancellationTokenSource(TimeSpan.FromSeconds(10));
            Task.Run(Run);
            return m_Operation;
        }

        private async Task Run()
        {
            try
            {
                using (HttpResponseMessage response = await s_Client.GetAsync(m_Url, m_Cancel.Token).ConfigureAwait(false))
                {
                    m_DownloadHandler.m_Data = await response.Content.ReadAsByteArrayAsync(m_Cancel.Token).ConfigureAwait(false);
                    m_ResponseCode = (long)response.StatusCode;
                    if (m_ResponseCode >= 400)
                    {
                        m_Error = "HTTP/1.1 " + m_ResponseCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (OperationCanceledException)
            {
                m_ResponseCode = 0;
                m_Error = "Request timeout";
            }
            catch (Exception e)
            {
                m_ResponseCode = 0;
                m_Error = "Cannot connect to destination host (" + e.Message + ")";
            }
            finally
            {
                m_Done = true;
                m_Operation.SetDone();
            }
        }

        public void Dispose()
        {
            if (m_Cancel != null && !m_Done)
            {
                m_Cancel.Cancel();
            }
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation()
        {
        }
    }

    public class DownloadHandler
    {
        internal volatile byte[] m_Data;

        public byte[] data
        {
            get { return m_Data; }
        }

        public string text
        {
            get
            {
                byte[] d = m_Data;
                if (d == null)
                {
                    return null;
                }
                string s = Encoding.UTF8.GetString(d);
                if (s.Length > 0 && s[0] == '\uFEFF')
                {
                    s = s.Substring(1);
                }
                return s;
            }
        }
    }
}
