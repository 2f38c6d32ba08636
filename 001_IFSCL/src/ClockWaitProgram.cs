/*
 * Unity UI tile that shows a name and stores a program id; the id stays -1 until SetTile runs.
 */
using IFSCL.Programs;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
	public class ClockWaitProgram : MonoBehaviour
    {
        public Text nameTXT;

        public Text timeTXT;

        public Image bg;

        public FHorlogePrefab horlogeLink;

        private int idProgram = -1;

        private TimeSpan timeValue = new TimeSpan(0, 0, 0);

		public void SetTile(string _nom, int _id)
		{
			// Unity's bool cast is false for a missing or destroyed label, but the id is still
			// stored.
			if ((bool)nameTXT)
			{
				nameTXT.text = _nom;
			}
			idProgram = _id;
		}
	}
}
