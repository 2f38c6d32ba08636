using UnityEngine;

namespace IFSCL.RealWorld
{
    /// <summary>The circuits database asset that SupercCircuitsManager.4 holds (databases); nothing reads a member of it.</summary>
    public class DataBases : ScriptableObject
    {
    }
}
