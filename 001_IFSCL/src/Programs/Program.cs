using UnityEngine;

namespace IFSCL.Programs
{
    /// <summary>
    /// A terminal command kept as an asset (PlaybackCMD.CommandAsset.cs's version derives from it): Run takes the
    /// typed line's parts and answers a status code; targetValue is the asset's own setting.
    /// </summary>
    public abstract class Program : ScriptableObject
    {
        public int targetValue;

        public abstract int Run(string[] args = null);
    }
}
