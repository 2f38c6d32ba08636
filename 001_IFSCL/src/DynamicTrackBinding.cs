/*
 * Every instance adds itself to a static list in Awake. Other code looks bindings up there by
 * uniqueID, and a restart empties the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;

namespace IFSCL {
	public class DynamicTrackBinding : MonoBehaviour {
		public string uniqueID = "NO_UNIQUE_ID";

		public static List <DynamicTrackBinding> liste = new List<DynamicTrackBinding>();

		void Awake ()
		{
            // Skips objects already in the list, so each object is registered once.
            if (!liste.Contains(this))
            {
                liste.Add(this);
            }
        }

		public static void Raz_FromRestart(){ liste.Clear(); }

		/// <summary>
		/// Scans the list in order and returns the first ID match, so the earliest-registered
		/// duplicate wins. With no match, it logs a critical message and returns null.
		/// </summary>
		public static DynamicTrackBinding GetDynamic(string _ID) { foreach (DynamicTrackBinding b in liste) { if (b.uniqueID == _ID) return b; } MSG.AffCriticalInfo("cannot find dynamicTrackBinding of ID " + _ID); return null; }
	}

}
