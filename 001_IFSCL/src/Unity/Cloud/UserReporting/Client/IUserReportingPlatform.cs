using System.Collections.Generic;

namespace Unity.Cloud.UserReporting.Client
{
    /// <summary>
    /// Settings for how a user report is gathered.
    /// </summary>
    public enum MetricsGatheringMode
    {
        /// <summary>
        /// Gather everything possible automatically.
        /// </summary>
        Automatic,
        /// <summary>
        /// Wait for the user to take a screenshot before allowing them to submit the report.
        /// </summary>
        Manual,
        /// <summary>
        /// Do not gather anything.
        /// </summary>
        Disabled
    }

    /// <summary>
    /// This interface allows IUserReportingClient to interact with the host platform in a unified way.
    /// </summary>
    public interface IUserReportingPlatform : System.IDisposable
    {
        /// <summary>
        /// Deserializes the specified JSON.
        /// </summary>
        T DeserializeJson<T>(string json);

        /// <summary>
        /// Returns key/value pairs describing the device, to be attached to a user report.
        /// </summary>
        System.Collections.Generic.IDictionary<string, string> GetDeviceMetadata();

        /// <summary>
        /// Lets the platform add or change fields on a report before it is sent.
        /// </summary>
        void ModifyUserReport(UserReport userReport);

        /// <summary>
        /// All the callbacks should be triggered in OnEndOfFrame.
        /// </summary>
        void OnEndOfFrame(UserReportingClient client);

        /// <summary>
        /// Progress is reported as two floats and completion as a success flag plus the response
        /// bytes.
        /// </summary>
        void Post(string endpoint, string contentType, byte[] content, System.Action<float, float> progressCallback, System.Action<bool, byte[]> callback);
       
        /// <summary>
        /// Runs work off the caller and hands its result to the callback, which is meant to run in
        /// OnEndOfFrame.
        /// </summary>
        void RunTask(System.Func<object> task, System.Action<object> callback);

        void SendAnalyticsEvent(string eventName, System.Collections.Generic.Dictionary<string, object> eventData);

        string SerializeJson(object instance);

        /// <summary>
        /// The callback gets back the frame number it was asked for, so several pending captures
        /// can be told apart.
        /// </summary>
        void TakeScreenshot(int frameNumber, int maximumWidth, int maximumHeight, object source, System.Action<int, byte[]> callback);
        /// <summary>
        /// Called every frame by the client, separately from OnEndOfFrame.
        /// </summary>
        void Update(UserReportingClient client);
    }
}
