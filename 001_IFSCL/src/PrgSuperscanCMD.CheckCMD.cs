/*
 * Routes a typed superscan command to the superscan program on the SC target and picks an action
 * by how many words the command has. One word opens or closes the window. Two words pick a camp, a
 * tower source, an inhibitor handoff or stop. Three words switch auto scanning or name a territory
 * and a one-based tower number. Only a wrong keyword or a missing install returns false, so other
 * parsers can try the command.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;

namespace IFSCL
{

    public partial class PrgSuperscanCMD {
		/// <summary>
		/// Parses one superscan command. Returns false when the command isn't handled here: wrong
		/// keyword or program not installed. Returns true when the command has been consumed,
		/// including when it only printed an error.
		/// </summary>
		public static bool CheckCMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2) {
			switch (cutDebut) {
			case "superscan":
			case "superscann":
				if (!ProgramsF.CheckInstall<IFSCL.Programs.PrgSuperscan>(OSTarget.SC)) {
					return false;
				}
				// A failed remote-origin check still counts as handled, so no other parser gets
				// the command.
				if (!ProgramsF.UseRemoteCheckOrigin<IFSCL.Programs.PrgSuperscan>(OSTarget.SC)) {
					return true;
				}
				IFSCL.Programs.PrgSuperscan prgSuperscan = ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan>();
				// When OnCmd_MinMax reports it dealt with the first argument, parsing stops here.
				if (prgSuperscan.OnCmd_MinMax(cutValeur0, cmdValues.Length)) {
					return true;
				}
				if (cmdValues.Length == 1) {
					// A bare command toggles the window. A closed window opens empty only while
					// the Lyoko connection reports connected, and an open window closes.
					if (prgSuperscan.etat == OpenCloseStatus.Closed) {
						if (ProgramsF.GetAByOS<IFSCL.Programs.PrgConnexionLyoko>(prgSuperscan.osTarget).GetStatus() == IFSCL.Programs.ConnexionStatus.CONNECTED) {
							prgSuperscan.DisplayEmpty();
						} else {
							MSG.AffMultiple((((MSG.GetWord("indispo") + " ") + MSG.GetWord("connexionLyoko")) + " ") + MSG.GetWord("noinit"), prgSuperscan.osTarget, MSGcolor.grey);
						}
					} else {
						prgSuperscan.CloseWin(false);
					}
					return true;
				}
				if (cmdValues.Length == 2) {
					// Every two-word option, stop included, needs the superscan procedure
					// activated first.
					if (!GestionnaireProcedures.superscan.IsActivated()) {
						GestionnaireProcedures.superscan.Msg_pas_init();
						return true;
					}
					switch (cutValeur0) {
					case "jérèmie":
					case "jérémie":
					case "jeremie":
					case "jeremy":
						prgSuperscan.DisplayTowerCamp(Camp.JEREMIE);
						return true;
					case "taldalor":
						prgSuperscan.DisplayTowerCamp(Camp.HOPPER);
						return true;
					case "xana":
						prgSuperscan.DisplayTowerCamp(Camp.XANA);
						return true;
					case "tmap":
						// The tmap and inhib options refuse to run when the console in use is not
						// SC.
						if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC) {
							MSG.AffSentence("notAvailableViaRemote", prgSuperscan.osTarget, MSGcolor.grey);
							return true;
						}
						if (Tour.GetVmapTower() != null) {
							prgSuperscan.DisplayTower(Tour.GetVmapTower().inUniverseID);
							return true;
						}
						MSG.Aff("noTowerSelected", prgSuperscan.osTarget, MSGcolor.grey);
						return true;
					case "tskid":
					case "tskidbladnir":
						// An uncreated Skidbladnir counts as an invalid argument. A created one
						// must be docked before its accessible tower can be shown.
						if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated) {
							MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
							return true;
						}
						if (VarG.skidbladnir.IsDockedToTower()) {
							prgSuperscan.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
						} else {
							MSG.AffMultiple(((MSG.GetWord("indispo") + ":") + MSG.GetSentence("targetXisntDockedTower").Replace("[X]", VarG.skidbladnir.GetTranslatedName())), OSTarget.SC, MSGcolor.blue);
						}
						return true;
					case "inhib":
						if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC) {
							MSG.AffSentence("notAvailableViaRemote", prgSuperscan.osTarget, MSGcolor.grey);
							return true;
						}
						// A value of -1 means no tower is displayed. Otherwise the scanned tower
						// goes to the SC inhibitor program through SetTowerAndExecute.
						if (prgSuperscan.IDUniv_tour_aff != -1) {
							ProgramsF.GetAByOS<IFSCL.Programs.PrgInhibiteurs>(OSTarget.SC).SetTowerAndExecute(prgSuperscan.GetScannedTower(false));
						} else {
							MSG.Aff("noTowerSelected", prgSuperscan.osTarget, MSGcolor.grey);
						}
						return true;
					case "stop":
						prgSuperscan.OnCmd_Stop();
						return true;
					default:
						MSG.Aff("incorrectValue", prgSuperscan.osTarget, MSGcolor.grey);
						return true;
					}
				}
				if (cmdValues.Length == 3) {
					if (cutValeur0 == "auto") {
						// The auto option accepts only on or off. Any other value falls through to
						// the territory check and then to incorrectValue.
						if (cutValeur1 == "on") {
							PrgSuperscan.SetupAutoScan(true, true, prgSuperscan.osTarget);
							return true;
						}
						if (cutValeur1 == "off") {
							PrgSuperscan.SetupAutoScan(false, true, prgSuperscan.osTarget);
							return true;
						}
					}
					// This needs a known territory name, an integer second argument and an empty
					// cutValeur2.
					if ((Territoire.IsATerritoire(cutValeur0, true, true) & cutValeur1_isINT) && cutValeur2 == "") {
						// The number is one-based. For a territory with 4 towers, 1 to 4 map to
						// towerList[0] to towerList[3]. A 0, a 5, an unavailable tower or an
						// uncreated territory gives incorrectValue. The range tests come first, so
						// the index is never out of bounds.
						if (((cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count) || (cutValeurX1 <= 0)) || !Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() || !Territoire.GetByName(cutValeur0).IsCreated()) {
							MSG.Aff("incorrectValue", prgSuperscan.osTarget, MSGcolor.grey);
							return true;
						}
						prgSuperscan.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
						return true;
					}
					MSG.Aff("incorrectValue", prgSuperscan.osTarget, MSGcolor.grey);
					return true;
				}
				// Commands with four or more words are consumed with an error.
				MSG.Aff("incorrectValue", prgSuperscan.osTarget, MSGcolor.grey);
				return true;
			}
			// Any other keyword is left for other command parsers.
			return false;
		}
	}

}
