/*
 * Tracks, per location ID, which of two camera sets is shown, in a static map shared by every
 * instance and by save loading. A live component switches its GameObjects and records the choice.
 * For a location that is not loaded, only the map entry is written, and the component reads that
 * entry back in OnAwake. Loading a save replaces the map and passes each non-zero variation on to
 * the loaded LocManagers.
 */
using System.Collections.Generic;
using System.Linq;
using IFSCL.Save;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class CamLocVariation : MonoBehaviour
    {
        public GameObject[] camStandard;
        public GameObject[] camVariation;

        public static Dictionary<int, int> listeLocAndCam = new Dictionary<int, int>();

        /// <summary>
        /// Variation 0 shows only the standard cameras and 1 shows only the variation cameras; any
        /// other value hides both sets but is still stored in the map.
        /// </summary>
        public void SetCamLocVariation(int locProperyID, int variation)
        {
            foreach (var c in camStandard)
            {
                c.SetActive(variation == 0);
            }

            foreach (var c in camVariation)
            {
                c.SetActive(variation == 1);
            }

            listeLocAndCam[locProperyID] = variation;
        }

        public static void SetWhenLocNotLoaded(int locProperyID, int variation)
        {
            listeLocAndCam[locProperyID] = variation;
        }

        public static void RazFromRestart()
        {
            listeLocAndCam.Clear();
        }

        void OnApplicationQuit()
        {
            listeLocAndCam.Clear();
        }

        public static void LoadFromGameSave(CamLocData camLocData)
        {
            // Replaces the whole map rather than merging into it.
            listeLocAndCam = camLocData.locAndCam.ToDictionary(v => v.locPropertyID, v => v.variation);

            var locs = LocManager.loadedList.Where(lm => lm != null);
            foreach (var lm in locs)
            {
                int camLocVariation;
                if (listeLocAndCam.TryGetValue((int) lm.locConfig.location, out camLocVariation) && camLocVariation != 0)
                {
                    lm.SetCamLocVariation(camLocVariation);
                }
            }
        }

        public void OnAwake(int locProperyID)
        {
            int variation;
            if (listeLocAndCam.TryGetValue(locProperyID, out variation) && variation != 0)
            {
                SetCamLocVariation(locProperyID, variation);
            }
        }
    }
}
