// Stand-in for Unity's User Reporting SDK Unity.Cloud.UserReporting.UserReportPreview: a report's summary and dimensions.
using System.Collections.Generic;

namespace Unity.Cloud.UserReporting
{
    public class UserReportPreview
    {
        public string Identifier { get; set; }
        public string Summary { get; set; } = "";
        public List<UserReportNamedValue> Dimensions { get; set; } = new List<UserReportNamedValue>();
    }
}
