using UnityEngine;

namespace IFSCL.RealWorld
{
    /// <summary>The unit asset that RealPlayerParametersV2.ApplyCameraType.cs holds as the player's unit override; nothing reads a member of it.</summary>
    public class UnitDataBase : ScriptableObject
    {
    }
}
