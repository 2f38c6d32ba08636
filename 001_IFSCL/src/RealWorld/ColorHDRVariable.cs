/*
 * Editor-created asset holding one float Color, which any ColorHDRReference can point at to share
 * it.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
    [CreateAssetMenu(fileName = "ColorHDR Variable", menuName = "Evdevo/ColorHDR Variable")]
    public class ColorHDRVariable : ScriptableObject
    {
        public Color Value;
    }
}
