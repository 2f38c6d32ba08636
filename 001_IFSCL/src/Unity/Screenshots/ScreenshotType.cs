using UnityEngine;

namespace Unity.Screenshots
{
    /// <summary>
    /// The type of screenshot to save.
    /// </summary>
    public enum ScreenshotType
    {
        /// <summary>
        /// The screenshot is written to disk as a raw file.
        /// </summary>
        Raw,

        /// <summary>
        /// The screenshot is written to disk as a PNG file.
        /// </summary>
        Png
    };
}
