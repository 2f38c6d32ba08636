using UnityEngine;

namespace IFSCL.VirtualWorld
{
    /// <summary>
    /// Where a Lyoko guide's maze target is moved to when he is placed in Carthage's maze
    /// (CarthageProfile's placement hooks).
    /// </summary>
    public struct MazeTargetParameters
    {
        public Vector3 newPosition;
    }
}
