/*
 * Shows either kingReality or baseReality according to the kingRealityWorld story constant.
 * Enabled instances are kept in the shared static list, so UpdateAll reads the constant once and
 * applies it to each of them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL
{
	public class KingRealitySwapper : MonoBehaviour
	{
		public static List<KingRealitySwapper> liste = new List<KingRealitySwapper>();

		public GameObject baseReality;

		public GameObject kingReality;

        public void OnDisable()
        {
            liste.Remove(this);
        }

        public void OnEnable()
        {
            liste.Add(this);
            // If the constant list is not loaded yet, both objects keep their current active
            // state.
            if ((bool)StoryConstantList.listeLoaded)
            {
                DoRealityUpdate(StoryConstantList.GetREF(StoryConstantType.kingRealityWorld).IsOn());
            }
        }

        public void DoRealityUpdate(bool onOff)
        {
            kingReality.SetActive(onOff);
            baseReality.SetActive(!onOff);
        }

        public static void UpdateAll()
        {
            bool a = StoryConstantList.GetREF(StoryConstantType.kingRealityWorld).IsOn();
            foreach (KingRealitySwapper c in liste)
            {
                c.DoRealityUpdate(a);
            }
        }
    }
}
