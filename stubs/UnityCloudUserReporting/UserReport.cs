// Stand-in for Unity's User Reporting SDK Unity.Cloud.UserReporting.UserReport: a report's fields, device metadata, metrics and
// attachments.
using System.Collections.Generic;

namespace Unity.Cloud.UserReporting
{
    public class UserReport : UserReportPreview
    {
        public List<UserReportNamedValue> Fields { get; set; } = new List<UserReportNamedValue>();
        public List<UserReportNamedValue> DeviceMetadata { get; set; } = new List<UserReportNamedValue>();
        public List<UserReportMetric> AggregateMetrics { get; set; } = new List<UserReportMetric>();
        public List<UserReportAttachment> Attachments { get; set; } = new List<UserReportAttachment>();
    }
}
