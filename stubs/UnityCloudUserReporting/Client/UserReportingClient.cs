// Stand-in for Unity's User Reporting SDK Unity.Cloud.UserReporting.Client.UserReportingClient: builds reports with the device
// metadata and sampled metrics; the reporting server is a stand-in that keeps the sent reports in memory and logs them.
using System;
using System.Collections.Generic;
using System.Linq;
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

        /// <summary>Sends the report to the stand-in server; progress then the outcome are reported on the next frame.</summary>
        public void SendUserReport(UserReport userReport, Action<float, float> progressCallback, Action<bool, UserReport> callback)
        {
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
