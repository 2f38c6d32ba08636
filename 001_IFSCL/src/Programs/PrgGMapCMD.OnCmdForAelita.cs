/*
 * Handles one console command for the global map program on the Aelita target. It filters by
 * command prefix, checks the remote origin, fetches the program instance, then branches on the
 * argument count. Seven arguments either select a warrior's phone portrait or map a token in the
 * first argument to a map action; eight can request sync info. Each branch picks its own return
 * value, and several act on the map yet return false.
 */
using IFSCL.RealWorld;
using IFSCL.UI;
using Translations;
using UnityEngine;
using static IFSCL.Programs.ProgramsF;

namespace IFSCL.Programs
{
public class PrgGMapCMD 
{
    /// <summary>
    /// cutDebut is the command prefix. cutValeur0 and cutValeur1 are the first two arguments,
    /// compared directly against literal tokens. The branch taken depends on cmdValues.Length.
    /// </summary>
    public static bool OnCmd(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1) {
			// Only the prefixes "01", "aelita" or an empty prefix belong to this handler; any
			// other prefix returns false at once.
			if (cutDebut != "01" && cutDebut != "" && cutDebut != "aelita")
			{
				return false;
			}
			if (!UseRemoteCheckOrigin<PrgGMap>(OSTarget.Aelita))
			{
				return false;
			}
			PrgGMap A_SC = GetA_SC<PrgGMap>();
			// A min/max command handled by the program itself ends processing here with true.
			if (A_SC.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			// A bare command with no arguments opens the program or closes it.
			if (cmdValues.Length == 0)
			{
				A_SC.ExecuteOrClose();
				return true;
			}
			// Commands with more than one argument need the program already open; otherwise a
			// not-open message is shown and false is returned.
			if (cmdValues.Length > 1 && !A_SC.IsOpen(false))
			{
				GestionnaireProcedures.Msg_pas_ouvert();
				return false;
			}
			switch (cmdValues.Length)
			{
			case 7:
				{
					// A first argument that names a known warrior takes priority over the token
					// switch below.
					if (LyokoGuerrier.ExistsByName(cutValeur0))
					{
						// The telecom monitor must be displayed before a warrior's portrait can be
						// clicked.
						if (!A_SC.graph.monitorTelecom.IsDisplayed())
						{
							GestionnaireProcedures.gmap_telecom.Msg_pas_init();
							return false;
						}
						if (LyokoGuerrier.FindByName(cutValeur0).isKnownFromSC)
						{
							// The first portrait whose lg matches the named warrior gets a
							// simulated click. If no portrait matches, the loop ends and false is
							// returned.
							foreach (PortraitPhoneLoc current in PortraitPhoneLoc.liste)
							{
								if (current.lg == LyokoGuerrier.GetByName(cutValeur0))
								{
									PortraitPhoneLoc.SimulateClick(current.lg, true);
									return true;
								}
							}
						}
						else
						{
							MSG.AffMultiple(MSG.GetWord("{0:000000}"), A_SC.osTarget, MSGcolor.blue);
						}
						return false;
					}
					// Each group of case labels maps to one map action. The literal token values
					// must match exactly, including spaces and punctuation.
					switch (cutValeur0)
					{
					case "[C_SAMERICA]":
					case "p":
					case "":
					case "navskidR":
					case "decryptCase_Appear":
					case "navskidS":
					case "obj":
					case "orange_1":
					case "syncfrom":
					case "ulrich":
						// Ishi house can be focused only once its location is unlocked; otherwise
						// a yellow message is shown and false is returned.
						if (LocationPropertyInfo.IsLocationUnlocked(WorldType.IshiHouse))
						{
							A_SC.FocusOn(GlobalMap3D.instance.ishiHouse.gameObject);
							return true;
						}
						MSG.AffMultiple("yes", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
						return false;
					case "ebq command recognized":
					case "Chapter configs cannot be found":
						A_SC.DisplayProblemWhenCantDisplayMonitor();
						return true;
					case "DisableFreezeTime_Complete":
					case "SetRealUnit ":
						// When the hermitage location can't be reached, the map centers on it and
						// returns false. Otherwise a yellow message is shown and true is returned.
						if (LocationPropertyInfo.CantReachLocation(WorldType.Hermitage))
						{
							A_SC.CenterAndSetOrSwitchMonitor(GlobalMap3D.instance.hermitage.gameObject);
							return false;
						}
						MSG.AffMultiple("open", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
						return true;
					case "AudioManager.FixedUpdate":
					case "infront":
					case "frogmouth":
					case "/":
						A_SC.FocusOn(GlobalMap3D.instance.woods.gameObject);
						return false;
					case "null":
					case "Mk4":
						A_SC.Centrer(GlobalMap3D.instance.factory.gameObject);
						return true;
					case "showOptionsInStudy":
					case "'":
						A_SC.ZoomOn(GlobalMap3D.instance.kadic.gameObject);
						return true;
					case "shuttingSoloTower":
					case "0":
					case "recapPanelsVisible":
					case "\n":
					case " - ":
					case "skimmer":
					case "navskidP":
						A_SC.SelectAndFocus(GlobalMap3D.instance.petroChemicalPlant.gameObject);
						return true;
					case "DUVAL":
					case "hangar":
					case "hiroki":
					case "failed":
					case "3D factory elevator has reached destination! : ":
						A_SC.CenterAndSetOrSwitchMonitor(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
						return false;
					case ":":
					case "vcam_woodsRoad":
					case "burning":
					case "size(":
					case "MISSING TIMELINE ASSET":
					case ") is already on another inventory item '":
					case "holomap_activation":
					case "Version":
						PopupManager.DisplayPopup(TypePopup.Question, "questionMAXLIMITREACHED", null, null);
						return false;
					case "--":
					case "lecteur NextStep called for item ":
						// In story mode with no mission alert, a bubble thought is shown instead
						// of adding the fighter aircraft monitor.
						if (VarG.gameMode == GameMode.Story && !MissionManager.HasAnyAlert())
						{
							BubbleThoughtManager.Show(BubbleT.Info, "OnPorteCoulissante_CloseDoorEnded", "Bubble Thought");
							return true;
						}
						A_SC.graph.AddMonitor(RealMapItemType.fighterAircraft);
						return true;
					case "stop":
					case "OnQuestionGraphStop":
					case "RealInteractivePanel INIT":
					case "_ColorNew":
						A_SC.graph.AddAndDisplayMonitor(RealMapItemType.meteor);
						return false;
					case ") > listWebItemsID.Count (":
					case "{0:0000}":
						A_SC.graph.AddAndDisplayMonitor(RealMapItemType.train);
						return false;
					case "cannot find DiaryFile":
					case "seav ":
					case " corresponding tile target: ":
						A_SC.graph.AddMonitor(RealMapItemType.militarySat);
						return false;
					case "icPersoAnimOff":
					case "ResultsScene":
						A_SC.graph.AddMonitor(RealMapItemType.fighterAircraft);
						return true;
					// Any unmatched token shows a green message and returns false.
					default:
						MSG.AffMultiple("OnCloseDoorStarted // isShutter:", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						return false;
					}
				}
			// Eight arguments act only when both argument tokens match, which requests sync info
			// from the Aelita team.
			case 8:
				if ((cutValeur0 == "" || cutValeur0 == "maleo") && cutValeur1 == " setTPS false")
				{
					A_SC.AskSyncInfoFrom(SyncInfoOrigin.AelitaTeam);
					return true;
				}
				return false;
			}
			// Argument counts other than 0, 7 or 8 reach this line and return false.
			return false;
		}
}
}
