namespace Unity.Cloud.Authorization
{
    /// <summary>
    /// The level of a licence.
    /// </summary>
    public enum LicenseLevel
    {
        /// <summary>
        /// Not applicable for paid subscriptions.
        /// </summary>
        None = 0,
        /// <summary>
        /// The license is of personal level.
        /// </summary>
        Personal = 10,
        /// <summary>
        /// The license is of plus level.
        /// </summary>
        Plus = 20,
        /// <summary>
        /// The license is of pro level.
        /// </summary>
        Pro = 30
    }
}
