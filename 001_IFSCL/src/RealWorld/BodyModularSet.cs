/*
 * Editor-created asset that bundles one body's bodyMorpho, bodyGender, skin ColorPalette, head and
 * haircut choices into a reusable set.
 */
using System.Drawing.Imaging;
using IFSCL;
using UnityEngine;

namespace IFSCL.RealWorld
{
    [CreateAssetMenu(fileName = "BodyModularSet", menuName = "Evdevo/BodyModularSet")]
    public class BodyModularSet : ScriptableObject
    {
        public BodyMorpho bodyMorpho;
        public BodyGender bodyGender;

        public ColorPalette skinColor;

        public BodyHead bodyHead;
        public BodyHaircut bodyHaircut;
    }
}
