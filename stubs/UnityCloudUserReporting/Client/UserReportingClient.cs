// Stand-in for Unity's User Reporting SDK Unity.Cloud.UserReporting.Client.UserReportingClient: builds reports with the device
// metadata and sampled metrics, and sends them as JSON to the reporting server named by the environment variable
// USER_REPORTING_URL (a stand-in such as UserReportReceiver); with it unset, the sent reports are kept in memory and logged.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine;

namespace Unity.Cloud.UserReporting.Client
{
    public class UserReportingClient
    {
        readonly List<UserReportNamedValue> m_deviceMetadata = new List<UserReportNamedValue>();
        readonly Dictionary<string, UserReportMetric> m_metrics = new Dictionary<string, UserReportMetric>();
        static readonly List<UserReport> s_sent = new List<UserReport>();

        /// <summary>The reports the stand-in server received, oldest first.</summary>
        public static IReadOnlyList<UserReport> SentReports => s_sent;

        public void AddDeviceMetadata(string name, string value)
        {
            m_deviceMetadata.Add(new UserReportNamedValue(name, value));
        }

        public void SampleMetric(string name, double value)
        {
            m_metrics.TryGetValue(name, out UserReportMetric metric);
            metric.Name = name;
            metric.Sample(value);
            m_metrics[name] = metric;
        }

        /// <summary>Makes a report holding the device metadata and metrics; the callback gets it on the next frame.</summary>
        public void CreateUserReport(Action<UserReport> callback)
        {
            var report = new UserReport
            {
                Identifier = Guid.NewGuid().ToString("N"),
                DeviceMetadata = new List<UserReportNamedValue>(m_deviceMetadata),
                AggregateMetrics = m_metrics.Values.ToList()
            };
            EngineLoop.OnNextFrame(() => callback?.Invoke(report));
        }

        /// <summary>Posts the report to USER_REPORTING_URL (or keeps it in memory when unset); progress then the outcome are
        /// reported on a later frame.</summary>
        public void SendUserReport(UserReport userReport, Action<float, float> progressCallback, Action<bool, UserReport> callback)
        {
            string url = Environment.GetEnvironmentVariable("USER_REPORTING_URL");
            if (!string.IsNullOrEmpty(url))
            {
                byte[] json = JsonSerializer.SerializeToUtf8Bytes(userReport);
                Task.Run(async () =>
                {
                    bool success;
                    try
                    {
                        using var http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
                        using var content = new ByteArrayContent(json);
                        content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
                        HttpResponseMessage response = await http.PostAsync(url, content).ConfigureAwait(false);
                        success = response.IsSuccessStatusCode;
                    }
                    catch (Exception e)
                    {
                        Debug.LogWarning("User report post failed: " + e.Message);
                        success = false;
                    }
                    EngineLoop.OnNextFrame(() =>
                    {
                        progressCallback?.Invoke(1f, 1f);
                        callback?.Invoke(success, userReport);
                    });
                });
                return;
            }
            EngineLoop.OnNextFrame(() =>
            {
                s_sent.Add(userReport);
                Debug.Log("User report sent to the stand-in server: '" + userReport.Summary + "' (" + userReport.Fields.Count + " fields, "
                    + userReport.Attachments.Count + " attachments: " + string.Join(", ", userReport.Attachments.Select(a => a.FileName)) + ")");
                progressCallback?.Invoke(1f, 1f);
                callback?.Invoke(true, userReport);
            });
        }
    }
}
