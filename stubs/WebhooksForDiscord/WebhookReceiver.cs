// Stand-in for the chat server (not library API): a System.Net.HttpListener on 127.0.0.1 and a free port that takes
// webhook posts (multipart/form-data with "payload_json" and "files[n]" parts, or plain JSON), keeps them for a test
// to read (Posts), and answers with a message JSON (id, content, embeds, attachments), or with RefuseStatus when set.
// Point the webhook stand-in at it: Environment.SetEnvironmentVariable("DISCORD_WEBHOOK_BASE", receiver.BaseAddress).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace QuaveTix.WebhooksForDiscord.Receiver
{
    public class WebhookReceiver : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly List<ReceivedPost> _posts = new List<ReceivedPost>();
        private long _nextId = 1000;

        public WebhookReceiver()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _listener.Prefixes.Add($"http://127.0.0.1:{Port}/");
            _listener.Start();
            Task.Run(Serve);
        }

        public int Port { get; }

        /// <summary>The value for DISCORD_WEBHOOK_BASE: the chat's https://discord.com/api/webhooks, here.</summary>
        public string BaseAddress => $"http://127.0.0.1:{Port}/api/webhooks";

        /// <summary>0 takes the posts; any other value is the status that every post is refused with.</summary>
        public int RefuseStatus { get; set; }

        /// <summary>The posts so far, oldest first (a copy).</summary>
        public List<ReceivedPost> Posts
        {
            get
            {
                lock (_posts)
                {
                    return new List<ReceivedPost>(_posts);
                }
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync().ConfigureAwait(false);
                }
                catch (Exception) when (!_listener.IsListening)
                {
                    return;
                }
                catch (HttpListenerException)
                {
                    return;
                }
                try
                {
                    Answer(context);
                }
                catch (Exception e)
                {
                    Write(context.Response, 500, "{\"message\":" + JsonValue.Create(e.Message).ToJsonString() + "}");
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            var body = new MemoryStream();
            request.InputStream.CopyTo(body);
            var post = new ReceivedPost { Method = request.HttpMethod, PathAndQuery = request.Url.PathAndQuery };
            ReadBody(post, request.ContentType ?? "", body.ToArray());
            // Any method, path and token is accepted and stored; the chat service refuses requests
            // to a webhook it does not know.
            post.Status = RefuseStatus != 0 ? RefuseStatus : 200;
            lock (_posts)
            {
                _posts.Add(post);
            }

            if (post.Status != 200)
            {
                Write(context.Response, post.Status, "{\"message\":\"Refused by the stand-in receiver.\",\"code\":0}");
                return;
            }

            // An empty or missing payload still gives a message here; the chat service refuses a
            // post with no content, embeds or files.
            JsonNode payload = string.IsNullOrEmpty(post.PayloadJson) ? new JsonObject() : JsonNode.Parse(post.PayloadJson);
            long id;
            lock (_posts)
            {
                // Ids here count up from 1001, unlike the chat service's snowflake ids.
                id = ++_nextId;
            }
            var attachments = new JsonArray();
            for (int i = 0; i < post.Attachments.Count; i++)
            {
                ReceivedAttachment a = post.Attachments[i];
                // Attachment ids are the message id times 100 plus the index, so message 1001
                // gives 100100, 100101; the urls name this receiver, not the chat service's file
                // host.
                attachments.Add(new JsonObject
                {
                    ["id"] = (id * 100 + i).ToString(),
                    ["filename"] = a.FileName,
                    ["size"] = a.Bytes.Length,
                    ["url"] = $"http://127.0.0.1:{Port}/attachments/{id}/{a.FileName}",
                });
            }
            // A message is sent back for every accepted post; the chat service returns one only
            // when the query has wait=true and otherwise answers 204 with no body.
            var message = new JsonObject
            {
                ["id"] = id.ToString(),
                ["content"] = payload["content"]?.DeepClone() ?? "",
                ["embeds"] = payload["embeds"]?.DeepClone() ?? new JsonArray(),
                ["attachments"] = attachments,
            };
            Write(context.Response, 200, message.ToJsonString());
        }

        private static void ReadBody(ReceivedPost post, string contentType, byte[] body)
        {
            Match boundary = Regex.Match(contentType, "boundary=\"?([^\";]+)\"?");
            if (!contentType.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase) || !boundary.Success)
            {
                post.PayloadJson = Encoding.UTF8.GetString(body);
                return;
            }
            byte[] delimiter = Encoding.ASCII.GetBytes("--" + boundary.Groups[1].Value);
            int at = IndexOf(body, delimiter, 0);
            while (at >= 0)
            {
                int start = at + delimiter.Length;
                if (start + 1 < body.Length && body[start] == '-' && body[start + 1] == '-')
                {
                    break;
                }
                start += 2;
                int next = IndexOf(body, delimiter, start);
                int headersEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
                if (next < 0 || headersEnd < 0 || headersEnd > next)
                {
                    break;
                }
                string headers = Encoding.UTF8.GetString(body, start, headersEnd - start);
                int contentStart = headersEnd + 4;
                byte[] content = body.AsSpan(contentStart, Math.Max(0, next - 2 - contentStart)).ToArray();
                string name = HeaderParameter(headers, "name");
                string fileName = HeaderParameter(headers, "filename");
                if (name == "payload_json")
                {
                    post.PayloadJson = Encoding.UTF8.GetString(content);
                }
                else
                {
                    post.Attachments.Add(new ReceivedAttachment { FieldName = name, FileName = fileName, Bytes = content });
                }
                at = next;
            }
        }

        private static string HeaderParameter(string headers, string parameter)
        {
            Match m = Regex.Match(headers, "[;\\s]" + parameter + "=(?:\"([^\"]*)\"|([^;\\r\\n]*))", RegexOptions.IgnoreCase);
            return !m.Success ? null : m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value.Trim();
        }

        private static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            int i = from < 0 ? -1 : data.AsSpan(from).IndexOf(pattern);
            return i < 0 ? -1 : from + i;
        }

        private static void Write(HttpListenerResponse response, int status, string json)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(json);
            response.StatusCode = status;
            response.ContentType = "application/json";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }
    }
}
