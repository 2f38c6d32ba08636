// Stand-in for Unity's User Reporting SDK Unity.Cloud.UserReporting.Plugin.UnityUserReporting: holds the current client.
using Unity.Cloud.UserReporting.Client;

namespace Unity.Cloud.UserReporting.Plugin
{
    public static class UnityUserReporting
    {
        public static UserReportingClient CurrentClient { get; private set; }

        public static void Configure()
        {
            CurrentClient = new UserReportingClient();
        }
    }
}
