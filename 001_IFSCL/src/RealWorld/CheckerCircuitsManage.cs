using UnityEngine;

namespace IFSCL.RealWorld
{
    /// <summary>The circuits check panel that SupercCircuitsManager.4 holds (managePanel); nothing reads a member of it.</summary>
    public class CheckerCircuitsManage : MonoBehaviour
    {
    }
}
