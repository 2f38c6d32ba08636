// Stand-in for Cinemachine's Cinemachine.CinemachineBlenderSettings: an asset of custom blends (kept as a reference).
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineBlenderSettings : ScriptableObject
    {
    }
}
