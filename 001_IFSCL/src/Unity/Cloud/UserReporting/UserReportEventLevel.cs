namespace Unity.Cloud.UserReporting
{
    /// <summary>
    /// The event level.
    /// </summary>
    public enum UserReportEventLevel
    {
        /// <summary>
        /// Values are explicit so the ordering from Info to Error stays fixed when serialized.
        /// </summary>
        Info = 0,
        Success = 1,
        Warning = 2,
        Error = 3
    }
}
