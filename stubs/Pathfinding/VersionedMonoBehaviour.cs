// Stand-in for the A* Pathfinding Project's Pathfinding.VersionedMonoBehaviour: the base of its components.
using UnityEngine;

namespace Pathfinding
{
    public abstract class VersionedMonoBehaviour : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }
    }
}
