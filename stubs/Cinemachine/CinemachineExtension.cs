// Stand-in for Cinemachine's Cinemachine.CinemachineExtension: an add-on to a virtual camera.
using UnityEngine;

namespace Cinemachine
{
    public abstract class CinemachineExtension : MonoBehaviour
    {
    }
}
