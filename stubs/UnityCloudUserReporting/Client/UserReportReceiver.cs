// Stand-in for the user-reporting server (not SDK API): a System.Net.HttpListener on 127.0.0.1 and a free port that takes
// reports posted as JSON (the UserReport's properties), keeps them for a test to read (Reports), and answers 200 with the
// report's identifier. Point the client stand-in at it: Environment.SetEnvironmentVariable("USER_REPORTING_URL", receiver.Url).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace Unity.Cloud.UserReporting.Client
{
    public class UserReportReceiver : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly List<UserReport> _reports = new List<UserReport>();

        public UserReportReceiver()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = $"http://127.0.0.1:{port}/api/userreporting";
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            _listener.Start();
            Task.Run(Serve);
        }

        /// <summary>The value for USER_REPORTING_URL.</summary>
        public string Url { get; }

        /// <summary>The reports received so far, oldest first (a copy).</summary>
        public List<UserReport> Reports
        {
            get
            {
                lock (_reports)
                {
                    return new List<UserReport>(_reports);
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
                catch (Exception)
                {
                    return;
                }
                int status = 200;
                string answer;
                try
                {
                    var body = new MemoryStream();
                    context.Request.InputStream.CopyTo(body);
                    UserReport report = JsonSerializer.Deserialize<UserReport>(body.ToArray());
                    lock (_reports)
                    {
                        _reports.Add(report);
                    }
                    answer = "{\"Identifier\":\"" + report.Identifier + "\"}";
                }
                catch (Exception e)
                {
                    status = 400;
                    answer = "{\"message\":" + JsonSerializer.Serialize(e.Message) + "}";
                }
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }
    }
}
