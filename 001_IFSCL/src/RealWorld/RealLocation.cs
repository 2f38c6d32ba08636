using UnityEngine;

namespace IFSCL.RealWorld
{
    /// <summary>A location of the real world, taken (and not read) by RealPlayerParametersV2.11.SetLocationProperties.</summary>
    public class RealLocation : MonoBehaviour
    {
    }
}
