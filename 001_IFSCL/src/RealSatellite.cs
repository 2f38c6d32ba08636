/*
 * Builds military satellites for the real map and keeps each one in a shared static list. Building
 * one registers it in the list before its saved data is loaded, and UpdateTimersFast then walks
 * that list to update each satellite.
 */
using UnityEngine;

namespace IFSCL
{
    public class RealSatellite : RealMapItem
    {
        /// <summary>
        /// Every entry must be a RealSatellite, because UpdateTimersFast casts each one.
        /// </summary>
        public static System.Collections.Generic.List<RealMapItem> liste = new System.Collections.Generic.List<RealMapItem>();

        public static void UpdateTimersFast()
        {
            foreach (RealMapItem var in IFSCL.RealSatellite.liste)
                ((IFSCL.RealSatellite)var).DoUpdate();
        }

        private static readonly string[] randomWord = new string[] { "ALPHA", "GAMMA", "OMEGA", "DELTA", "KAPPA", "IOTA", "SIGMA", "ZETA" };
        private static readonly string[] randomFirstLetter = new string[] { "A", "N", "C", "U", "K", "F", "M", "P" };

        public override string GetRandomIdentifier()
        {
            int Index1 = UnityEngine.Random.Range(0, randomWord.Length);
            int Index2 = UnityEngine.Random.Range(0, randomFirstLetter.Length);
            // Int Range excludes its upper bound, so the digit is 1 to 8; for example "N" + 3 +
            // "GAMMA" gives "N3GAMMA".
            int Index3 = UnityEngine.Random.Range(1, 9);
            return randomFirstLetter[Index2] + Index3 + randomWord[Index1];
        }

        public RealSatellite(IFSCL.Save.RealMapItemSatelliteData _data = null)
        {
            if (!RealSatellite.liste.Contains(this))
                RealSatellite.liste.Add(this);

            BasicLoad(_data);
        }

        public static void LoadFromGameSave(IFSCL.Save.RealMapItemSatelliteData _data)
        {
            // Building the satellite adds it to the static list, so the result need not be stored.
            RealSatellite rsd = new RealSatellite(_data);
        }

        public override RealMapItemType GetItemType()
        {
            return RealMapItemType.militarySat;
        }

        public override void DoUpdate()
        {
        }
    }
}
