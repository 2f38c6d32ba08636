/*
 * Sneaking points of interest that add themselves to a shared static list on Awake and show their
 * state by colouring an eye sprite and a pulse material. The instance methods set yellow, red or
 * white-with-red-pulse states. The static methods reset every listed point to yellow, empty the
 * list, or show or hide each point according to SneakingManager.IsSneaking().
 */
using System;
using System.Collections.Generic;
using Beebyte.Obfuscator;
using UnityEngine;
using UnityEngine.UI;



namespace IFSCL
{
    public class SneakingPoi : MonoBehaviour
    {

		/// <summary>
		/// Static, so it outlives scene loads: destroyed points stay as null entries until the next
		/// Awake prunes them or RAZ_FromRestart clears the list.
		/// </summary>
		private static List<SneakingPoi> liste = new List<SneakingPoi>();

        public Color cYellow;
        public Color cRed;
        public Color cPulseRed;
        public Color cPulseYellow;
        public Color cWhite;
        public SpriteRenderer eye, pulse;

        private void Awake()
        {
            if (!liste.Contains(this)) liste.Add(this);
            // Unity's overloaded null comparison also matches destroyed objects, so this removes
            // them too.
            liste.RemoveAll(item => item == null);

            if (VarG.otherData != null && SneakingManager.IsSneaking())
                gameObject.SetActive(true);
            else gameObject.SetActive(false);
        }

        public void OnExit()
        {
            eye.color = cYellow;
            pulse.material.color = cPulseYellow;
        }

        public void OnFailure()
        {
            eye.color = cWhite;
            pulse.material.color = cPulseRed;
        }
        public void OnEnter()
        {
            eye.color = cRed;
            pulse.material.color = cPulseRed;
        }

        public static void ResetAllContent()
        {
            foreach (SneakingPoi item in liste)
            {
                if (item != null)
                {
                    item.eye.color = item.cYellow;
                    item.pulse.material.color = item.cPulseYellow;
                }
            }
        }

        public static void RAZ_FromRestart()
		{
			liste.Clear();
		}

        public static void UpdateALL()
		{
			foreach (SneakingPoi item in liste)
			{
				if (item != null)
					item.gameObject.SetActive(SneakingManager.IsSneaking());
			}
		}
    }
}
