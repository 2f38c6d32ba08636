/*
 * Holds serializable settings that tie an RvColorType to four Color32 values and an RvAnim; Setup
 * assigns only the type.
 */
using System;
using UnityEngine;

namespace IFSCL.Programs
{
    [Serializable]
    public class RvColorREF
    {
        [SerializeField]
        public RvColorType rvColor;
        /// <summary>
        /// Color.grey converts implicitly to Color32, so each color starts grey until it is set.
        /// </summary>
        public Color32 fond = Color.grey;
        public Color32 texte = Color.grey;
        public Color32 texteOutline = Color.grey;
        public Color32 terre = Color.grey;
        public RvAnim animName;

        public void Setup(RvColorType _rct)
        {
            rvColor = _rct;
        }
    }
}
