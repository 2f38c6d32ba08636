/*
 * Sums a power level over guides, adding each guide's RefLyokoLife entry (looked up by nom)
 * GetPowerLevel value; both overloads do identical work.
 */
using System.Collections.Generic;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
    public class PowerLevelCalculator
    {
        public static float Get(LyokoGuide[] lyokoguides)
        {
            // An empty collection returns 0, while a null one throws once the foreach starts.
            float num = 0f;
            foreach (LyokoGuide lyokoGuide in lyokoguides)
            {
                num += RefLyokoLife.Get(lyokoGuide.nom).GetPowerLevel();
            }
            return num;
        }

        public static float Get(List<LyokoGuide> lyokoguides)
        {
            float num = 0f;
            foreach (LyokoGuide lyokoGuide in lyokoguides)
            {
                num += RefLyokoLife.Get(lyokoGuide.nom).GetPowerLevel();
            }
            return num;
        }
    }
}
