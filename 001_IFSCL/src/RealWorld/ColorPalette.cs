using UnityEngine;

namespace IFSCL.RealWorld
{
    /// <summary>
    /// Colour palette asset of one slot of a modular costume or body (CostumeModularSet,
    /// BodyModularSet hold one per slot); the slot assets only reference it, no code reads its
    /// colours yet (written from those callers, helper real).
    /// </summary>
    [CreateAssetMenu(fileName = "ColorPalette", menuName = "Evdevo/ColorPalette")]
    public class ColorPalette : ScriptableObject
    {
    }
}
