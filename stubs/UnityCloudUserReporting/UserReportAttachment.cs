// Stand-in for Unity's User Reporting SDK Unity.Cloud.UserReporting.UserReportAttachment: a file attached to a report.
using System;

namespace Unity.Cloud.UserReporting
{
    public struct UserReportAttachment
    {
        public string Name { get; set; }
        public string FileName { get; set; }
        public string ContentType { get; set; }
        public string DataBase64 { get; set; }

        public UserReportAttachment(string name, string fileName, string contentType, byte[] data)
        {
            Name = name;
            FileName = fileName;
            ContentType = contentType;
            DataBase64 = Convert.ToBase64String(data ?? new byte[0]);
        }
    }
}
