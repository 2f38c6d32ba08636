using UnityEngine;

namespace IFSCL.RealWorld
{
    /// <summary>A location of the real world, taken (and not read) by SetLocationProperties of RealPlayerParametersV2.ApplyCameraType.cs.</summary>
    public class RealLocation : MonoBehaviour
    {
    }
}
