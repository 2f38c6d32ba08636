using UnityEngine;

namespace IFSCL.VirtualWorld
{
    /// <summary>
    /// Plain version of the element placed at the outer edge of a territory. Extremity.cs is the
    /// obfuscated build's copy (overrides of __BB_OBFUSCATOR_n members that no file defines) and
    /// stays out of the build. Its callers (Territoire.GetExtremity, then ChapterAtk and
    /// LyokoGuideTeleportProfile) only find the component and read its transform.
    /// </summary>
    public class Extremity : LyokoElement
    {
        /// <summary>
        /// Labelled with the "extremeTerritoire" word (the sector's end); its type is the sector
        /// limit.
        /// </summary>
        public override void Init()
        {
            elementType = ElementTypes.Limite;
            nomTraduit = MSG.GetWord("extremeTerritoire");
        }
    }
}
