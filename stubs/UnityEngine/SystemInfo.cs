// Stand-in for the game engine's UnityEngine.SystemInfo: the machine's values from the .NET runtime; the headless
// stand-in has no graphics device.
using System;
using System.Runtime.InteropServices;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public static class SystemInfo
    {
        public static OperatingSystemFamily operatingSystemFamily
        {
            get
            {
                if (OperatingSystem.IsWindows())
                {
                    return OperatingSystemFamily.Windows;
                }
                if (OperatingSystem.IsMacOS())
                {
                    return OperatingSystemFamily.MacOSX;
                }
                return OperatingSystem.IsLinux() ? OperatingSystemFamily.Linux : OperatingSystemFamily.Other;
            }
        }

        public static string operatingSystem => RuntimeInformation.OSDescription;

        public static string processorType => RuntimeInformation.ProcessArchitecture + " (" + Environment.ProcessorCount + " threads)";

        public static int processorCount => Environment.ProcessorCount;

        /// <summary>
        /// Taken from the GC's available-memory figure, which a process or container limit can hold
        /// below the machine's RAM that Unity reports.
        /// </summary>
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));

        public static int graphicsMemorySize => 0;

        public static string graphicsDeviceName => "Null Device";

        public static string graphicsDeviceVendor => "";

        public static GraphicsDeviceType graphicsDeviceType => GraphicsDeviceType.Null;

        public static string deviceUniqueIdentifier => Environment.MachineName;

        public static string deviceModel => Environment.MachineName;

        public static DeviceType deviceType => DeviceType.Desktop;

        public static bool supportsVibration => false;

        public static bool supportsRayTracing => false;
    }
}
