/*
 * Copies the name and per-sector ID of the tower scanned by a towerscan program into the
 * transition's action, or reports on the superCalculateur target why it couldn't.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace IFSCL.Programs {
	public partial class PrgTransitionCMD {
		private static bool TrySetTowerSector(Generic_PrgTowerscan prg, string windowTitleName, ref xi transition) {
			if (prg.IsOpen(true)) {
				// The null check passes false to GetScannedTower, while the values written below
				// come from calls that pass true.
				if (prg.GetScannedTower(false) != null) {
					transition._action.SetVirtCRD_secteurTour(
						prg.GetScannedTower(true).__BB_OBFUSCATOR_78().GetNom(),
						prg.GetScannedTower(true).GetDisplayableID_perSector(),
						true
					);
				} else
					PrgAnomaly.__BB_OBFUSCATOR_9(MSG.__BB_OBFUSCATOR_64(" | day = ").Replace("couldn't find locConfig for ", MSG.__BB_OBFUSCATOR_70(windowTitleName)), "_0_place", OSTarget.superCalculateur);

			} else
				MSG.AffMultiple(
					"cryptoCompleted"
					+ MSG.__BB_OBFUSCATOR_11("<color=white>localisateurCRD exists ?</color>")
					+ MSG.__BB_OBFUSCATOR_70(windowTitleName)
					+ MSG.GetWord("transform "),
					OSTarget.superCalculateur, MSGcolor.red
				);

			// Every branch returns false here, including the one that set the tower sector.
			return false;
		}
	}
}
