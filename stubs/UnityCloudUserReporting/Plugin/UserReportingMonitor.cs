// Stand-in for Unity's User Reporting SDK Unity.Cloud.UserReporting.Plugin.UserReportingMonitor: a component that sends a report
// through the current client when its condition triggers.
using UnityEngine;

namespace Unity.Cloud.UserReporting.Plugin
{
    public class UserReportingMonitor : MonoBehaviour
    {
        public string MonitorName = "Monitor";
        public string Summary = "Monitor triggered";

        public void Trigger()
        {
            Debug.Log(MonitorName + ": " + Summary);
            var client = UnityUserReporting.CurrentClient;
            if (client == null)
            {
                return;
            }
            client.CreateUserReport(report =>
            {
                report.Summary = Summary;
                client.SendUserReport(report, null, null);
            });
        }
    }
}
