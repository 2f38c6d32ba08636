using UnityEngine;

namespace IFSCL.RealWorld
{
    /// <summary>The circuits database asset that SupercCircuitsManager.SavingAndGuardians.cs holds (databases); nothing reads a member of it.</summary>
    public class DataBases : ScriptableObject
    {
    }
}
