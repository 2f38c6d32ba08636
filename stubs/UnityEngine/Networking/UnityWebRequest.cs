// Stand-in for Unity's UnityEngine.Networking.UnityWebRequest: a real request, through HttpClient for http(s) addresses (completed
// on the frame after the answer arrives) and a file read for file:// addresses and plain paths (completed at once).
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public enum Result
        {
            InProgress,
            Success,
            ConnectionError,
            ProtocolError,
            DataProcessingError
        }

        static readonly HttpClient s_client = new HttpClient();

        UnityWebRequestAsyncOperation m_operation;

        public string url { get; set; }
        public string method { get; set; } = "GET";
        public DownloadHandler downloadHandler { get; set; }
        public int timeout { get; set; }
        public Result result { get; private set; } = Result.InProgress;
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public bool isDone => result != Result.InProgress;

        public UnityWebRequest()
        {
        }

        public UnityWebRequest(string url)
        {
            this.url = url;
        }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri) { downloadHandler = new DownloadHandlerBuffer() };
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_operation != null)
            {
                throw new InvalidOperationException("UnityWebRequest has already been sent; its method cannot be reused.");
            }
            m_operation = new UnityWebRequestAsyncOperation(this);
            string address = url ?? "";
            if (address.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || address.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                SendHttp(address);
            }
            else
            {
                ReadFile(address);
            }
            return m_operation;
        }

        void ReadFile(string address)
        {
            string path = address;
            if (path.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                path = Uri.TryCreate(path, UriKind.Absolute, out Uri uri) && uri.IsFile ? uri.LocalPath : path.Substring(5).TrimStart('/');
                if (path.Length > 0 && address.StartsWith("file:///", StringComparison.Ordinal) && !Path.IsPathRooted(path))
                {
                    path = "/" + path;
                }
            }
            byte[] data;
            try
            {
                data = File.ReadAllBytes(path);
            }
            catch (Exception e)
            {
                Finish(Result.ConnectionError, 0, "Cannot connect to destination host (" + e.Message + ")", null);
                return;
            }
            Finish(Result.Success, 200, null, data);
        }

        void SendHttp(string address)
        {
            var message = new HttpRequestMessage(new HttpMethod(method), address);
            var cts = timeout > 0 ? new CancellationTokenSource(TimeSpan.FromSeconds(timeout)) : new CancellationTokenSource();
            Task.Run(async () =>
            {
                try
                {
                    using (HttpResponseMessage response = await s_client.SendAsync(message, cts.Token))
                    {
                        byte[] data = await response.Content.ReadAsByteArrayAsync(cts.Token);
                        int code = (int)response.StatusCode;
                        if (response.IsSuccessStatusCode)
                        {
                            EngineLoop.OnNextFrame(() => Finish(Result.Success, code, null, data));
                        }
                        else
                        {
                            string err = "HTTP/1.1 " + code + " " + response.ReasonPhrase;
                            EngineLoop.OnNextFrame(() => Finish(Result.ProtocolError, code, err, data));
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    EngineLoop.OnNextFrame(() => Finish(Result.ConnectionError, 0, "Request timeout", null));
                }
                catch (Exception e)
                {
                    EngineLoop.OnNextFrame(() => Finish(Result.ConnectionError, 0, "Cannot connect to destination host (" + e.Message + ")", null));
                }
                finally
                {
                    cts.Dispose();
                }
            });
        }

        void Finish(Result outcome, long code, string err, byte[] data)
        {
            responseCode = code;
            error = err;
            if (data != null && downloadHandler != null)
            {
                downloadHandler.Receive(data, url);
            }
            result = outcome;
            if (outcome == Result.Success && downloadHandler != null && !downloadHandler.Process())
            {
                result = Result.DataProcessingError;
                error = downloadHandler.error;
            }
            m_operation.Complete();
        }

        /// <summary>
        /// This does nothing here, whereas Unity's Dispose also releases the request and, by
        /// default, its download handler.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
