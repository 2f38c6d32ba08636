// Stand-in for Cinemachine's Cinemachine.CinemachineComponentBase: a stage of a virtual camera's pipeline.
using UnityEngine;

namespace Cinemachine
{
    public abstract class CinemachineComponentBase : MonoBehaviour
    {
    }
}
