using UnityEngine;

namespace IFSCL.RealWorld
{
    /// <summary>The circuits check panel that SupercCircuitsManager.SavingAndGuardians.cs holds (managePanel); nothing reads a member of it.</summary>
    public class CheckerCircuitsManage : MonoBehaviour
    {
    }
}
