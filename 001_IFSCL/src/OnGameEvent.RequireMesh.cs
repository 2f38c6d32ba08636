using UnityEngine;

namespace IFSCL
{
  [RequireComponent(typeof(MeshFilter))]
  [RequireComponent(typeof(MeshRenderer))]
  public partial class OnGameEvent : MonoBehaviour
  {
  }
}
