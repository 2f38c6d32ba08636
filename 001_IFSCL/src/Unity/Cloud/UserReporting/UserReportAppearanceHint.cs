namespace Unity.Cloud.UserReporting
{
    /// <summary>
    /// A hint about the type of screenshot aspect.
    /// </summary>
    public enum UserReportAppearanceHint
    {
        /// <summary>
        /// Normal
        /// </summary>
        Normal = 0,

        /// <summary>
        /// Landscape mode.
        /// </summary>
        Landscape = 1,

        /// <summary>
        /// Portrait mode.
        /// </summary>
        Portrait = 2,

        /// <summary>
        /// Unmodified. The user report was created externally and the screenshot is the full resolution.
        /// </summary>
        Large = 3,
    }
}
