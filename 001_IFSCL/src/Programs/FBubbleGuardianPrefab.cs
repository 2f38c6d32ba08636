/*
 * A bubble for the guardian: its locate button plays a beep, opens the target OS's map program if
 * it is closed, and then starts a search there with the value that CRDManager gives for "gardien".
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using System;

using IFSCL;

using IFSCL.VirtualWorld;
using static IFSCL.ProgramsF;

using UnityEngine.EventSystems;
using Cinemachine;
using UnityEngine.Video;
using MalbersAnimations;
using Random = UnityEngine.Random;
using Translations;

namespace IFSCL.Programs{
	public class FBubbleGuardianPrefab : FContentPrefab {
		public Image hpBar;
		public Image hpEnergy;

		public void BTN_locateHopper()
		{
			PlayOneShot(BanqueSonore.instance.data.locateBip);
			// The map is opened before the search, so StartResearch always runs on an open map.
			if (!ProgramsF.GetAByOS<PrgVMap>(osTarget).IsOpen(false))
			{
				ProgramsF.GetAByOS<PrgVMap>(osTarget).Execution(false, false);
			}

			ProgramsF.GetAByOS<PrgVMap>(osTarget).StartResearch(CRDManager.C("gardien", true));
		}

		public FBubbleGuardianPrefab() {}

		public void CloseFromAnim()
		{
			// This passes false to logicAction.CloseWin.
			logicAction.CloseWin(false);
		}
	}
}
