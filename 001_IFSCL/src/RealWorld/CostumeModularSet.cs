/*
 * Editor-created asset that describes one costume. It holds cutscene character tags, a haircut
 * override, and top, bottom and shoe pieces, plus glasses, hat, earrings and tie accessories. Each
 * piece is paired with its own ColorPalette.
 */
using System.Drawing.Imaging;
using IFSCL;
using IFSCL.Cutscenes;
using UnityEngine;

namespace IFSCL.RealWorld
{
    [CreateAssetMenu(fileName = "CostumeModularSet", menuName = "Evdevo/CostumeModularSet")]
    public class CostumeModularSet : ScriptableObject
    {
        public CutsceneCharacterTags cutsceneCharacterTags;

        public BodyHaircut bodyHaircutOverride;

        public CostumeTop top;
        public ColorPalette _topPalette;

        public CostumeDown down;
        public ColorPalette _downPalette;

        public CostumeShoes shoes;
        public ColorPalette _shoesPalette;

        /// <summary>
        /// Header draws its title above the field in the inspector; here it is repeated on every
        /// accessory field.
        /// </summary>
        [Header("Accessories")] public CostumeGlasses _glasses;

        [Header("Accessories")] public ColorPalette _glassesPalette;

        [Header("Accessories")] public CostumeHat _hat;

        [Header("Accessories")] public ColorPalette _hatColor;

        [Header("Accessories")] public CostumeEarings _earings;

        [Header("Accessories")] public ColorPalette _earingsPalette;

        [Header("Accessories")] public CostumeTie _tie;

        [Header("Accessories")] public ColorPalette _tiePalette;
    }
}
