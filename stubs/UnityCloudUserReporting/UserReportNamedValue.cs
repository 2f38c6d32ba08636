// Stand-in for Unity's User Reporting SDK Unity.Cloud.UserReporting.UserReportNamedValue: a name and a value of a report.
namespace Unity.Cloud.UserReporting
{
    public struct UserReportNamedValue
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public UserReportNamedValue(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }
}
