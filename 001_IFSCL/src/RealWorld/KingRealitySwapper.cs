/*
 * Switches each registered object between two alternative child objects using the kingRealityWorld
 * story flag. The king one is active when the flag is on, and the base one otherwise. Enabled
 * instances sit in a static list so that UpdateAll can push a flag change to all of them at once.
 */
using System.Collections.Generic;
using IFSCL.Database;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class KingRealitySwapper : MonoBehaviour
    {
        public GameObject baseReality;
        public GameObject kingReality;
        public static List<KingRealitySwapper> liste = new List<KingRealitySwapper>();

        public void OnEnable()
        {
            liste.Add(this);

            // Skipped until the story constants are loaded. Such instances keep their scene state
            // until UpdateAll runs.
            if (StoryConstantList.listeLoaded)
            {
                bool state = StoryConstantList.GetREF(StoryConstantType.kingRealityWorld).IsOn();

                DoValueUpdate(state);
            }
        }

        public static void Raz_FromRestart()
        {
            // Empties the registry on restart, so instances enabled before it get no further
            // UpdateAll calls.
            liste.Clear();
        }
        
        public void OnDisable()
        {
            liste.Remove(this);
        }

        public void DoValueUpdate(bool onOff)
        {
            kingReality.SetActive(onOff);
            baseReality.SetActive(!onOff);
        }

        public static void UpdateAll()
        {
            bool state = StoryConstantList.GetREF(StoryConstantType.kingRealityWorld).IsOn();
            foreach (var toUpdate in liste)
            {
                toUpdate.DoValueUpdate(state);
            }
        }
    }
}
