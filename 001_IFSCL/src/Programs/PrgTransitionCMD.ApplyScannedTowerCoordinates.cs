/*
 * Copies the scanned tower's sector name and per-sector ID into the command's virtual coordinates
 * when the scan window is open. Otherwise it reports why nothing was copied, and it returns true
 * either way.
 */
using System;
using UnityEngine;

namespace IFSCL.Programs {
	public partial class PrgTransitionCMD {

		private static bool ApplyScannedTowerCoordinates(Generic_PrgTowerscan prg, string windowTitleName, ref PrgTransitionCMD.xi command) {
			if (prg.IsOpen(true)) {
				if (prg.GetScannedTower(false) != null) {
					command._action.SetVirtCRD_secteurTour(prg.GetScannedTower(true).GetTerritoire().GetNom(), prg.GetScannedTower(false).GetDisplayableID_perSector(), false);
				} else {
					// No tower has been scanned yet, so a blue message is shown with the window
					// title inserted into the sentence.
					PrgAnomaly.__BB_OBFUSCATOR_58(MSG.GetSentence("unknown").Replace("animDesActivation", MSG.__BB_OBFUSCATOR_70(windowTitleName)), "blue", OSTarget.all); }
			} else {
				MSG.AffMultiple(string.Concat(new string[]{
					MSG.GetWord("fx_SelectionRmap"), ""
					, MSG.GetWord("_MainColor"), MSG.__BB_OBFUSCATOR_70(windowTitleName)
					, " taux actuel : "
				}), OSTarget.all, MSGcolor.red); }
			// Every path returns true, so callers cannot tell whether the coordinates were set.
			return true;
		}
	}
}
