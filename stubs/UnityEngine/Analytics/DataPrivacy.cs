// Stand-in for Unity's UnityEngine.Analytics.DataPrivacy: the stand-in analytics service has no privacy page, so fetching its
// address reports a failure on the next frame.
using System;

namespace UnityEngine.Analytics
{
    public static class DataPrivacy
    {
        public static void FetchPrivacyUrl(Action<string> success, Action<string> failure = null)
        {
            EngineLoop.OnNextFrame(() => failure?.Invoke("The analytics service is a stand-in: it has no data privacy page."));
        }
    }
}
