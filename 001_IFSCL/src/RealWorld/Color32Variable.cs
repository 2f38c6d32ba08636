/*
 * Editor-created asset holding one Color32, which any Color32Reference can point at to share it.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
    [CreateAssetMenu(fileName = "Color Variable", menuName = "Evdevo/Color Variable")]
    public class Color32Variable : ScriptableObject
    {
        public Color32 Value;
    }
}
