/*
 * Handles console commands typed on the PC operating system for the transition program. It first
 * returns when another OS is in use or when the command head is outside a fixed set. Next come
 * global guards for a transfer bar that is moving up and for a clones lock. It then dispatches on
 * cutDebut to branch groups for navskid/unload, DiffVirt, web coordinates, tower territory
 * selection, scans, devirtualization, revirtualization, identiq virt and LG memory. Most groups
 * share the PrgTransition instance held in action and the static scan, virt and revirt flags. Each
 * sub-case is chosen mostly by cmdValues.Length.
 */
using System;

using UnityEngine;

using IFSCL.UI;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.Programs;

namespace IFSCL.Programs
{
	public partial class PrgTransitionCMD
	{

		
		/// <summary>
		/// Parameters arrive already split: cutDebut is the command head, cutValeur0..2 are the
		/// following tokens, the _isINT flags say whether each token parsed as an integer, and
		/// cutValeurX0..3 hold those integers. There is no cutValeur3 string, only its flag and its
		/// integer. The method returns as soon as one branch handles the command and falls through
		/// to true when no branch matches.
		/// </summary>
		public static bool OnCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// Only the PC console is handled here; when any other OS is in use, the method returns
			// true at once without touching any state.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.PC)
			{
				return true;
			}
			
			// -----------------------------------------------------------
			// C'est le main switch en fonction de la commande.
			if (cutDebut != "'" && cutDebut != " is needed in the scene, so '" && cutDebut != "" &&
				cutDebut != ("maxportraits PHONE reached") && cutDebut != "skidOnStartup" && cutDebut != "<mspace=.47em>" && cutDebut != ("replikaMonsterSpot") && cutDebut != ("\n") && cutDebut != " - " && cutDebut != "{0:00}/{1:00}/{2:0000}" && cutDebut != "" &&
				cutDebut != "whiteface" && cutDebut != (" ") && cutDebut != "" && cutDebut != "transBarreFill"
				&& cutDebut != ("<") && cutDebut != ("Pause_AndRealWorldCanvas") && cutDebut != (": erreur de TERRITOIRE, peut être que la référence à été supprimée entre temps (ex: aelita crève -> rttp -> hopper arrive) - creation du lyokoguide supprimé") && cutDebut != " / taux: ")
			{
				// Any command head outside the fixed set of strings tested above ends here with
				// false, before any of the global guards run.
				return false;
			}
			// A transfer bar that is still moving up blocks every command below, including those
			// that would only display help.
			if (BarreTransfert.isMovingUp)
			{
				GestionnaireProcedures.transf.Msg_alreadyActive();
				return false;
			}
			// The clones lock story constant is checked before the dispatch; its anomaly is sent
			// to the MOBILE OS even though this handler only runs for PC.
			if (StoryConstantREF.GetByType(StoryConstantType.prgClonesLocked).IsActive())
			{
				PrgAnomaly.ExecuteComposite(AnomalyString.monitorBlueScreen, OSTarget.MOBILE);
				return true;
			}

			// Fetched once and shared by most branches below; a few branches repeat the
			// ProgramsF.GetA_SC call instead of using this variable.
			PrgTransition action = ProgramsF.GetA_SC<PrgTransition>();

			if (cutDebut == "navskid" || cutDebut == "unload")
			{

				// OnCmd_MinMax is tried first in most branches; when it returns true, the branch
				// stops without parsing further arguments.
				if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length) == true)
				{
					return true;
				}

				// With no argument (length 1), the program is toggled through ExecuteOrClose; with
				// arguments, the first token is read as a warrior name or the warbler keyword.
				if (cmdValues.Length == 1)
				{
					ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose();
				}
				else if (cmdValues.Length > 1)
				{

					// A known warrior name only selects that warrior when the transition window is
					// open; otherwise a closed-window message is shown.
					if (LyokoGuerrier.Exists(cutValeur0))
					{
						if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(true))
						{
							ProgramsF.GetA_SC<PrgTransition>().SelectFromCommand(LyokoGuerrier.FindByName(cutValeur0));
						}
						else
						{
							GestionnaireProcedures.Msg_transitionClosed();
						}
					}
					else if (cutValeur0 == "warbler" && !StoryConstantList.GetByType(StoryConstantType.socialTacticalHelpLocked).IsSet())
					{

						// The warbler keyword is accepted only while the social tactical help lock
						// is not set, and DiffVirtManager availability is checked before the
						// argument count.
						if (DiffVirtManager.IsUnavailable())
						{
							MSG.AffSentence("alert_", OSTarget.PC, MSGcolor.yellow);
							return false;
						}

						// Length 7 shows the voice template; length 6 reads cutValeur1 as a
						// sub-command, a slot number or a warrior name, so a numeric cutValeur1 of
						// 3 calls SelectSlot(3).
						if (cmdValues.Length == 7)
						{
							DiffVirtManager.ShowVoiceTemplate();
							return false;
						}
						else if (cmdValues.Length == 6)
						{
							if (cutValeur1 == "g")
							{
								DiffVirtManager.ShowHelp();
								return false;
							}
							else if (cutValeur1 == "/")
							{
								DiffVirtManager.OnCmd_Exe();
								return true;
							}
							else if (cutValeur1_isINT)
							{
								DiffVirtManager.SelectSlot(cutValeurX1);
								return true;
							}
							else if (LyokoGuerrier.Exists(cutValeur1) && LyokoGuerrier.GetByNameSafe(cutValeur1).isKnownFromSC)
							{
								// The warrior must both exist and be known from SC; FindByName is
								// called only after the GetByNameSafe check has passed.
								DiffVirtManager.SelectLG(LyokoGuerrier.FindByName(cutValeur1));
								return true;
							}
						}
						// Any other argument count, or an unrecognized cutValeur1, falls through
						// to this message.
						MSG.Aff("s ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						return false;
					}
				}
				// Reached after a warrior selection or when the first token matches nothing; both
				// cases return false.
				return false;
			}

			// *** DiffVirt
			else if (cutDebut == "xanaCodeAnm" && !StoryConstantList.FindByType(StoryConstantType.archivesLocked).IsActive())
			{

				// The DiffVirt head is taken only while the archives lock is not active. With no
				// argument it opens DiffVirtManager; with length 4, cutValeur0 is a help or clear
				// keyword, a slot index or a warrior name.
				if (cmdValues.Length == 1)
				{

					DiffVirtManager.Open();
					return false;
				}
				else if (cmdValues.Length == 4)
				{
					if (cutValeur0 == ("RealInteractivePanel - Display ActionList"))
					{
						DiffVirtManager.ShowHelp();
						return false;
					}
					if (cutValeur0 == ("_OutlinePower"))
					{
						DiffVirtManager.Clear();
						return false;
					}
					else if (cutValeur0_isINT)
					{
						// SetSlot receives the already parsed integer rather than the raw token,
						// so a token such as 2 arrives as cutValeurX0 = 2.
						DiffVirtManager.SetSlot(cutValeurX0);
						return true;
					}
					else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.FindByName(cutValeur0).isKnownFromSC)
					{
						// Only warriors that are both recognized by IsLyokoGuerrier and known from
						// SC are added.
						DiffVirtManager.AddLG(LyokoGuerrier.FindByName(cutValeur0));
						return false;
					}
				}
				// Every unmatched count or token in the DiffVirt branch ends with this message.
				MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
				return false;
			}

			// Si pas diffvirt-> mode web
			if (DiffVirtManager.IsActive())
			{
				// While DiffVirt is active, every later branch is refused here; the navskid and
				// DiffVirt branches above are not affected because they always return before this
				// check.
				MSG.Aff(" ( current pos :", OSTarget.MOBILE, MSGcolor.grey);
				return false;
			}
			// ************
			// Cas web
			// ************
			if (cutDebut == "web")
			{
				// A scan in progress is tested before a revirt in progress, so the scan message
				// wins when both flags are set.
				if (PrgTransition.scanInProgress)
				{
					MSG.Aff("\n- ", OSTarget.PC, MSGcolor.yellow);
					return false;
				}

				if (PrgTransition.revirtInProgress)
				{
					MSG.Aff("plonger", OSTarget.MOBILE, MSGcolor.dyslexic);
					return true;
				}

				// A bare web command with the window open switches to the devirt tab. With the
				// window closed, it prepares the diffvirt tab first and then opens the program
				// with Execution(true, true).
				if (cmdValues.Length == 1)
				{
					if (action.IsOpen(true))
					{
						action.SelectTab(action.graph.upperTabManager.FindTabByType(UpperTabType.devirt, "CREATE FX", true), false);
					}
					else
					{
						action.PrepareTab_OnOpening(UpperTabType.diffvirt, "devirtImpoParalyser");
						action.Execution(true, true);
					}
					return true;
				}
				// Every web form that has arguments requires the window to be open already.
				if (action.IsOpen(false) == false)
				{
					GestionnaireProcedures.transition.Msg_notOpen();
					return true;
				}
				// Single-argument forms map to the stop and execute actions, after the min/max
				// handling.
				if (cmdValues.Length == 2)
				{

					if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length) == true)
					{
						return false;
					}

					if (cutValeur0 == "DisplayFooter")
					{
						action.OnCmd_Stop();
						return false;

					}
					else if (cutValeur0 == "project")
					{
						action.OnCmd_Exe();
						return true;
					}
				}
				// The coordinate forms need cutValeur0 to be the keyword q and cutValeur1 to
				// differ from the excluded string; otherwise the final else treats cutValeur0 as a
				// territory name.
				if (cutValeur0 == "q" && cutValeur1 != " | good one being: ")
				{

					// Cas sans argument
					if (cmdValues.Length == 0)
					{
						// Named places map to fixed XYZ coordinates; for example, the carthage
						// name gives 55, 1447, 1219, but only once carthage has been discovered.
						// The replika target also needs the skidbladnir to be mater and inside a
						// connected replika.
						if (VarG.carthage.IsNamed(cutValeur1) && VarG.otherData.carthageDiscovered)
						{
							action.SetVirtCRD_secteurXYZ(cutValeur1, 55f, 1447f, 1219f, false);
							return false;
						}
						else if (cutValeur1 == "URL_transmitFdCode" && VarG.skidbladnir.IsMater() && VarG.skidbladnir.IsInConnectedReplika())
						{
							action.SetVirtCRD_secteurXYZ(cutValeur1, 591f, 1956f, 1496f, false);
							return false;
						}

						// Si LG virtualisable et connu
						else if (LyokoGuerrier.IsVirtualizable(cutValeur1) && LyokoGuerrier.FindByName(cutValeur1).isKnownFromSC)
						{
							// A virtualized warrior currently held as capturedLw by
							// gardienFonction cannot be targeted, and raises an anomaly instead of
							// setting coordinates.
							if (LyokoGuerrier.GetByName(cutValeur1).IsVirt() && VarG.gardienFonction.capturedLw == LyokoGuerrier.GetByNameSafe(cutValeur1))
							{
								PrgAnomaly.ExecuteSimple(MSG.GetWord("") + "needsStudySessionDESCR" + MSG.GetWord("none"), "incorrectOrder", OSTarget.MOBILE);
							}
							else
							{
								action.SetVirtCRD_lyokoguerrier(cutValeur1);
							}
						}
						else if (cutValeur1 == ">" || cutValeur1 == "------------------RAZ 010-------------------" || cutValeur1 == "clockWait" || cutValeur1 == "webDataResearch")
						{
							// These vehicle-related keywords all require the skidbladnir to be
							// mater first; the vehicle's translated name is substituted into the
							// refusal message.
							if (VarG.skidbladnir.IsMater() == false)
							{
								MSG.AffMultiple(MSG.GetSentence("<mark=#4683BC20></line-indent>") + "wrenthrush" + MSG.GetSentence("").Replace("CombatScenePrefab", VarG.skidbladnir.GetTranslatedName()), OSTarget.PC, MSGcolor.blue);
								return true;
							}
							if (cutValeur1 == "AP inferior to 0" || cutValeur1 == "Working position couldn't be found")
							{
								action.OnCmd_TransFromSensor();
								return true;
							}
							else if (cutValeur1 == "WaitForRenderJobs" || cutValeur1 == "software")
							{
								// Targeting a tower works only while the vehicle is docked. The
								// tower is resolved from the linked guide's accessible-tower univ
								// ID and passed on as its territory name plus its per-sector ID.
								if (VarG.skidbladnir.IsDockedToTower())
								{
									Tour t = Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false);
									action.SetVirtCRD_secteurTour(t.GetParentTerritoire().GetNom(), t.GetDisplayableID_perSector(), true);
								}
								else
								{
									MSG.AffMultiple(MSG.GetWord("annexeCarteEmpty") + "" + MSG.GetSentence(" | closestWorld:").Replace("clone", VarG.skidbladnir.GetTranslatedName()), OSTarget.PC, MSGcolor.blue);
								}
								return false;
							}
						}
						else
						{
							// This keyword, used with a single token, takes its tower from the
							// vmap. It checks the OS again and falls back to a message when no
							// vmap tower exists.
							if (cutValeur1 == "openInv" && cmdValues.Length == 1)
							{
								if (Pupitre.GetCurrentlyUsedOS() != OSTarget.MOBILE)
								{
									MSG.Aff("keyboardInput_Left", action.osTarget, MSGcolor.red);
								}
								else if (Tour.GetVmapTower() != null)
								{
									action.SetVirtCRD_secteurTour(Tour.GetVmapTower().GetTerritoire().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector(), true);
								}
								else
								{
									MSG.AffMultiple("_AlbedoColor", action.osTarget, MSGcolor.magenta);
								}
								return false;

							}
							else if (cutValeur1 == "tanager" && cmdValues.Length == 6 && ProgramsF.GetA_SC<PrgSuperscan>().installed)
							{
								// The three scan keywords each need their scan program installed
								// and a specific argument count (6, 6 and 2). The helper's result
								// becomes the return value, and action is passed by ref.
								return ScanWithSuperscan(ProgramsF.GetA_SC<PrgSuperscan>(), "accestour", ref action);
							}
							else if (cutValeur1 == "targetNotSpecified" && cmdValues.Length == 6 && ProgramsF.GetA_SC<PrgMonoscan>().installed)
							{
								return ScanWithMonoscan(ProgramsF.GetA_SC<PrgMonoscan>(), "no xanawarrior found to translate, we generate scientist or kankrelats", ref action);
							}
							else if (cutValeur1 == ("<color=#28FF00FF>") && cmdValues.Length == 2 && ProgramsF.GetA_SC<PrgUltrascan>().installed)
							{
								return ScanWithUltrascan(ProgramsF.GetA_SC<PrgUltrascan>(), "sc_punicwars", ref action);
							}
							// Any keyword not matched in this block prints this message.
							MSG.AffMultiple(" while offer adds ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
							return false;
						}
					}
					else if (cutValeur2 != "SET TRANSITION NONE" && Territoire.IsATerritoire(cutValeur1, true, false) && cmdValues.Length <= 8)
					{
						// Territory form: cutValeur1 must name a territory, cutValeur2 must differ
						// from the excluded string, and the count must be at most 8. A count of 6
						// is rejected, and a locked territory gets a red message.
						if (cmdValues.Length == 6)
						{
							MSG.AffMultiple("\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
							return false;
						}
						else if (Territoire.FindByName(cutValeur1).IsUnlocked() == false)
						{
							MSG.AffMultiple(MSG.GetSentence("after timeUnit added : day = ") + "" + MSG.GetWord(""), OSTarget.PC, MSGcolor.red);
							return true;
						}

						// The tower form needs a count of 7 and an integer sector from 1 to 67
						// inclusive; a cutValeurX2 of 12 is accepted, while 68 falls to the final
						// else message.
						if (cmdValues.Length == 7 & cutValeur2_isINT && cutValeurX2 >= 1 && cutValeurX2 <= 67) // Usemap - Secteur Tour - Territoire
						{
							Debug.Log("usemap ");
							action.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, false);

						}
						else if (cmdValues.Length == 5 & cutValeur2_isINT & cutValeur3_isINT) // Usemap - Position XYZ
						{
							// The position form takes X from cutValeurX2 and Z from cutValeurX3,
							// with a fixed height of 601. X must lie strictly between -43 and 184
							// and Z strictly between -54 and 125, so X = 100, Z = 0 is accepted
							// while X = 184 is refused.
							Debug.Log("CallFadeOut_AndStop_FromMarker");
							if (cutValeurX2 > -43 && cutValeurX2 < 184 && cutValeurX3 > -54 && cutValeurX3 < 125)
							{
								action.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 601f, cutValeurX3, true);
							}
							else
							{
								MSG.AffMultiple(MSG.GetWord("") + "succeded" + MSG.GetSentence("XR.DroppedFrameCount"), OSTarget.MOBILE, MSGcolor.dyslexic);
							}
						}
						else
						{
							MSG.AffMultiple("replika", Pupitre.GetCurrentlyUsedOS(), MSGcolor.pink);
							return false;
						}
					}
				}
				else
				{
					// When cutValeur0 is not the keyword, an existing territory name opens a popup
					// and anything else prints a message.
					if (Territoire.Exists(cutValeur0, false, true))
					{

						PopupManager.ShowMessage(TypePopup.cannotCode, "</color>\n");

					}
					else
					{
						MSG.Aff("at", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
					}

				}


				// The web branch returns true after any of the paths above that did not return
				// earlier.
				return true;
			}
			// ************
			// Cas Tour
			// ************
			else if (cutDebut == "_BaseColor" || cutDebut == "red" || cutDebut == " started" || cutDebut == "carthageTunnel_Close")
			{
				// Tower-selection heads: min/max handling comes first, then refusal while a revirt
				// or a virt runs, with revirt checked first.
				if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length) == true)
				{
					return true;
				}
				if (PrgTransition.revirtInProgress)
				{
					MSG.Aff("_Color", OSTarget.PC, MSGcolor.red);
					return true;
				}
				if (PrgTransition.virtInProgress)
				{
					MSG.AffSentence("Tour : ", OSTarget.MOBILE, MSGcolor.grey);
					return true;
				}
				// A bare command switches to the front revirt tab when the window is open; when it
				// is closed, it forces the virt tab for opening before calling Execution(false,
				// true).
				if (cmdValues.Length == 1)
				{

					if (action.IsOpen(true))
					{
						action.SetUpperTabType(action.graph.upperTabManager.GetTabForType(UpperTabType.frontrevirt, "playerPlayer-prev.logLog file does not exists", false), true);
					}
					else
					{
						action.SetForceTransTab_OnOpening(UpperTabType.virt, "sea vehicle (currentVehicleBuild) is null for its own lyokoguide named ");
						action.Execution(false, true);
					}
					return false;
				}
				else if (cmdValues.Length == 7)
				{
					// Selecting a territory requires that no upper tab is open. Carthage is
					// refused until it has been discovered, and only transferable territories are
					// selected.
					if (action.graph.upperTabManager.GetOpenedTabType() != UpperTabType.none)
					{
						GestionnaireProcedures.Msg_tabAlreadyOpen();
						return true;
					}
					if (Territoire.Exists(cutValeur0, true, false))
					{
						if (Territoire.GetByName(cutValeur0) == VarG.carthage && VarG.otherData.carthageDiscovered == false)
						{
							MSG.AffMultiple("\n\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
							return false;
						}

						if (action.IsOpen(false))
						{
							if (Territoire.GetByNameSafe(cutValeur0).IsTransferable())
							{
								action.SelectTerritoire(Territoire.GetByName(cutValeur0));
							}
							else
							{
								MSG.AffMultiple(MSG.GetWord("incorrectValue") + "" + MSG.GetSentence(" "), OSTarget.MOBILE, MSGcolor.blue);
							}
						}
						else
						{
							GestionnaireProcedures.transition.Msg_pas_init();
						}
					}
					else
					{
						MSG.AffMultiple("<line-indent=29>", Pupitre.GetCurrentlyUsedOS(), MSGcolor.dyslexic);
					}
					return true;
				}
				else
				{
					// Pas bon
					MSG.AffMultiple("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
					return true;
				}
			}
			else if (cutDebut == "</code>" || cutDebut == "avocet")
			{

				// Scan heads: min/max handling comes first, then a chain of state guards tried in
				// order, so a virtual transfer mode or an active virt procedure stops the command
				// before any argument count is read.
				if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length) == true)
				{
					return false;
				}

				if (cutDebut == "\n" && VarG.gameMode != GameMode.ACCESMAINMENUFIRST)
				{

					PopupManager.Show(TypePopup.transSkidExitWarning);
				}
				else if (VarG.otherData.transferPtcModeVirtual)
				{
					action.CompositeAnomaly(AnomalyString.legeresperance);
				}
				else if (GestionnaireProcedures.virt.IsActivated())
				{ // Cas menus déjà sur Virt
					GestionnaireProcedures.virt.Msg_alreadyActive();
					return false;
				}
				else if (PrgTransition.revirtInProgress)
				{
					MSG.AffSentence(")", OSTarget.MOBILE, MSGcolor.yellow);
					return false;
				}
				else if (GestionnaireProcedures.frontrevirt.IsActivated())
				{
					GestionnaireProcedures.frontrevirt.Msg_alreadyActive();
					return true;
				}
				else if (LyokoGuerrierUtils.IsThereInDevirt())
				{
					MSG.Aff_OnCurrent("error trying to get tower of univ ID: ", MSGcolor.green);
					return true;
				}
				else if (cmdValues.Length == 1)
				{

					// A bare command selects the first tab when the window is open; otherwise it
					// marks the second tab as opened and then runs Execution.
					if (action.IsOpen(false))
					{
						action.SelectTab(action.graph.upperTabManager.tabs[0], false);
					}
					else
					{
						action.graph.SetOpenedTab(action.graph.upperTabManager.tabs[1]);
						action.Execution(true, true);
					}
					return false;
				}
				else if (cmdValues.Length == 8)
				{

					// Cas scan tribu
					if (action.IsOpen(true) == false)
					{
						// A scan request with a count of 8 needs the window open. The tribe case
						// adds every character in VarG.scanliste whose warrior passes
						// IsHealthScan.
						GestionnaireProcedures.transition.Msg_pas_init();
					}
					else if (cutDebut == ("Textures/Dissolve/Grow") && cutValeur0 == "shag")
					{
						foreach (CharacterBase cBase in VarG.scanliste)
						{
							if (LyokoGuerrier.GetByCharacter(cBase).IsHealthScan())
							{
								action.AddToScan(LyokoGuerrier.GetByCharacter(cBase), true);
							}
						}

					}
					// Cas particulier LG
					else if (LyokoGuerrier.IsVirtualizable(cutValeur0) && LyokoGuerrier.GetByNameSafe(cutValeur0).isKnownFromSC)
					{

						// A single warrior gets either a normal scan or a health scan depending on
						// the head. Each is blocked by its own story lock flag, storyLock_scan or
						// storyLock_hscan, which shows a thought bubble instead.
						if (cutDebut == "rekin")
						{

							if (LyokoGuerrier.GetByNameSafe(cutValeur0).storyLock_scan)
							{
								BubbleThoughtManager.Show(BubbleT.monitorScanLocked, "Shaders/Dissolve/SpriteColorDissolveBorderColorSolid", "_1_code");
								return true;
							}
							else
							{
								// The third StartScan argument separates the two scan kinds: false
								// here, and true in the health-scan path below.
								action.StartScan(LyokoGuerrier.GetByName(cutValeur0), true, false);
							}
						}
						else if (cutDebut == ("coreIsUnderAttack"))
						{

							if (LyokoGuerrier.GetByName(cutValeur0).storyLock_hscan)
							{
								BubbleThoughtManager.ShowLocked(BubbleT.hscanIsLocked, "", "load started: ResultsScene");
								return true;
							}
							else
							{
								action.StartScan(LyokoGuerrier.GetByNameSafe(cutValeur0), true, true);
							}
						}
					}
					else
					{
						// Pas bon
						MSG.AffMultiple("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
					}
					return false;
				}
				else
				{
					// Pas bon
					MSG.Aff("tskid", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
					return true;
				}

			}
			else if (cutDebut == " got throw himself into sea order")
			{

				// Devirt head: the guards run in a fixed order (virt procedure busy, virtual
				// transfer mode, revirt, then scan), and each one returns before any argument is
				// parsed.
				if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length) == true)
				{
					return true;
				}

				if (GestionnaireProcedures.virt.IsActivated())
				{
					GestionnaireProcedures.virt.Msg_busy();
					return false;
				}
				else if (VarG.otherData.transferPtcModeVirtual)
				{
					action.CompositeAnomaly(AnomalyString.plusjamaisSILP);
					return true;
				}
				else if (PrgTransition.revirtInProgress)
				{
					MSG.Aff("wigeon", OSTarget.PC, MSGcolor.cyan);
					return false;
				}
				else if (PrgTransition.scanInProgress)
				{
					MSG.AffSentence(" OnCloseWindow", OSTarget.MOBILE, MSGcolor.blue);
					return true;
				}
				else if (cmdValues.Length == 1)
				{

					// A bare command selects the monitor tab when the window is open; otherwise it
					// sets revirt as the opening tab and opens with Execution(true, false).
					if (action.IsOpen(false))
					{
						action.SelectTab(action.graph.upperTabManager.SearchTabByType(UpperTabType.monitor, "", true), true);
					}
					else
					{
						action.SetOpeningTab(UpperTabType.revirt, "DIARIES");
						action.Execution(true, false);
					}
					return true;
				}
				else if (cmdValues.Length == 7)
				{

					if (action.IsOpen(true))
					{
						// With the window open, one keyword switches to the virt tab and
						// refreshes; any other token is looked up as a warrior.
						if (cutValeur0 == ("_ColorNew"))
						{
							action.SetUpperTabType(action.graph.upperTabManager.GetTabForType(UpperTabType.virt, "desaffichageMenu ", false), true);
							action.RefreshDisplay(true);
						}
						else
						{
							LyokoGuerrier lyoko = LyokoGuerrier.GetByName(cutValeur0);
							// The warrior must exist, be known from SC and be game-available; then
							// the first matching rule wins. The rules are: already queued for
							// revirt; Aelita needing an earth code while the CD reader is not on
							// remote SC; an active DNA protocol on a front warrior; otherwise a
							// manual devirtualization, if not already in the devirt list.
							if (lyoko != null && lyoko.isKnownFromSC && lyoko.IsGameAvailable())
							{
								if (VarG.revirtliste.Contains(lyoko.character))
								{
									PrgAnomaly.Execute(AnomalyString.needsStudySessionIDENT_QSTN, Pupitre.GetClosestOs());
									return false;
								}
								else if (lyoko.character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.PC).graph.selectedType != CdContentType.remoteSc)
								{
									PrgAnomaly.ExecuteWarning(AnomalyString.ActivatorWarning, Pupitre.GetPreferredOs());
									if (VarG.aelita.IsFront())
									{
										ReadmeOverlay.TryShowTuto(ReadmeCat.relevai, null);
									}
								}
								else if (lyoko.dnaProtocols.adnState != 0 && lyoko.IsFront())
								{
									PrgAnomaly.ExecuteComposite(VarG.twoPointsIndispo + lyoko.nomTraduit + "xana_spectreAnmLoop" + MSG.GetWord("_Interpolation"), "", OSTarget.MOBILE);
								}
								else if (!VarG.devirtliste.Contains(lyoko.character))
								{
									lyoko.Devirtualize(true, DevirtOriginType.MANUAL, DevirtForceType.NONE);
								}
							}
							else
							{
								MSG.AffMultiple("hackElevator", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
							}
						}
					}
					else
					{
						GestionnaireProcedures.transition.Msg_cannotRevirt();
					}
					return false;
				}
				else
				{
					// Pas bon
					MSG.Aff("Manta has been spawn whereas !Xana.canSpawnMantasOnSurface", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
					return true;
				}
			}
			else if (cutDebut == " called twice! We cancel second call" || cutDebut == "LoadingScene")
			{

				// Revirt head: refused while virt is active, while more than one entry is in the
				// scan list or a scan runs, or during a revirt.
				if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length) == true)
				{
					return true;
				}

				if (GestionnaireProcedures.virt.IsActivated())
				{
					GestionnaireProcedures.virt.Msg_busy();
					return false;
				}
				else if (VarG.scanliste.Count > 1 || PrgTransition.scanInProgress)
				{
					MSG.AffSentence("kite", OSTarget.MOBILE, MSGcolor.blue);
					return false;
				}
				else if (PrgTransition.revirtInProgress)
				{
					MSG.Aff("dockField_useTransmTooltip", OSTarget.MOBILE, MSGcolor.red);
					return false;
				}
				else if (cmdValues.Length == 1)
				{

					// When the window is open, the bare command switches to the virt tab and
					// starts the revirt at once; when it is closed, it only opens the program on
					// the monitor tab.
					if (action.IsOpen(false))
					{
						action.SetUpperTabType(action.graph.upperTabManager.LookupTabByType(UpperTabType.virt, "sub", false), false);
						action.StartRevirt();
					}
					else
					{
						action.SetOpeningTab(UpperTabType.monitor, "_");
						action.Execution(false, false);
					}
					return false;
				}
				else if (cmdValues.Length == 2)
				{

					// Two-token forms need both the front revirt procedure and the transition
					// window. Front revirt is checked first, so its message is the one shown when
					// both are inactive.
					if (GestionnaireProcedures.frontrevirt.IsActivated() == false)
					{
						GestionnaireProcedures.frontrevirt.Msg_pas_init();
						return false;
					}
					else if (action.IsOpen(false) == false)
					{
						GestionnaireProcedures.transition.Msg_pas_init();
						return false;
					}

					// special case : revirt all
					if (cutValeur0 == ("mixamorig_Hips"))
					{

						// Revirtualizing everyone needs at least one entry in the return list;
						// otherwise a syntax message is shown.
						if (VarG.revirtliste.Count > 0)
						{
							action.SetUpperTabType(action.graph.upperTabManager.ResolveTabByType(UpperTabType.lyokowarrior, "hyperscanCannotLocateUntilReset", true), true);
							action.ReVirtualiser();
						}
						else
						{
							MSG.AffMultiple("[CMD]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						}

					}
					else if (cutValeur0 == "dna_exchange")
					{
						// dna_exchange starts the DNA exchange without touching the revirt list.
						action.StartDnaExchange();
					}
					else
					{
						action.SetUpperTabType(action.graph.upperTabManager.GetTabByType(UpperTabType.lyokowarrior, "Update3D ", true), true);

						// Naming a warrior queues it for revirt; the warrior must be on the front,
						// must not be in the devirt list, and must be allowed by its frontier
						// profile.
						LyokoGuerrier lyoko = LyokoGuerrier.FindByName(cutValeur0);
						if (lyoko != null && lyoko.isKnownFromSC && lyoko.IsGameAvailable())
						{
							if (!lyoko.IsFront())
							{
								PrgAnomaly.ExecuteComposite(AnomalyString.transfSP, Pupitre.GetPreferredOs());
								return true;

							}
							else if (VarG.devirtliste.Contains(lyoko.character))
							{
								PrgAnomaly.Execute(AnomalyString.monsterTransferSurvivor, Pupitre.GetClosestOs());
								return true;
							}
							else if (lyoko.frontiereProfil.CanRevirt())
							{
								// Duplicates are ignored: a warrior already in revirtliste is not
								// added again, and no sound or refresh runs.
								if (!VarG.revirtliste.Contains(lyoko.character))
								{
									VarG.revirtliste.Add(lyoko.character);
									action.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
									// After a warrior is added, the scan card loads it, the trans
									// card redraws and the transition background refreshes, so the
									// display matches the list.
									PrgCarteScann.GetByType(CarteScannType.none, 0).ChargeVirt(LyokoGuerrier.GetByNameSafe(lyoko.character.ToString()));
									PrgCarteScann.FindByType(CarteScannType.trans, 0).RefreshDisplay();
									ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.Refresh();
								}
							}
							else
							{
								PrgAnomaly.ExecuteError(AnomalyString.devirtHitman, OSTarget.PC);
							}
						}
						else
						{
							// Pas bon
							MSG.Aff("CREATUREUNIQUE/", Pupitre.GetCurrentlyUsedOS(), MSGcolor.pink);
						}
					}

					return true;
				}
				else
				{
					// Pas bon
					MSG.AffMultiple("...", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					return false;
				}
			}
			// identiq virt
			else if (cutDebut == "call/+(Silent)MULTIPLE_Items" || cutDebut == "f")
			{
				// Identiq virt head: the revirt, virt and scan flags are checked in that order
				// before the argument count.
				if (PrgTransition.revirtInProgress)
				{
					MSG.AffSentence(" EVALUATE", OSTarget.MOBILE, MSGcolor.red);
					return false;
				}
				else if (PrgTransition.virtInProgress)
				{
					MSG.Aff("", OSTarget.PC, MSGcolor.grey);
					return true;
				}
				else if (PrgTransition.scanInProgress)
				{
					MSG.Aff("recomp", OSTarget.PC, MSGcolor.grey);
					return false;
				}
				else if (cmdValues.Length == 7)
				{
					if (LyokoGuerrier.Exists(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
					{
						// Identiq virt starts only for a warrior that is virtualized,
						// game-available and not under ROBOT control. Otherwise the warrior's
						// translated name, with its first letter uppercased, is placed into the
						// message.
						if (LyokoGuerrier.FindByName(cutValeur0).IsVirt() && LyokoGuerrier.FindByName(cutValeur0).IsGameAvailable()
							&& LyokoGuerrier.GetByName(cutValeur0).controle != XanaControlStatus.ROBOT)
						{
							LyokoGuerrier.GetByNameSafe(cutValeur0).dnaProtocols.StartIdentiqVirt();
						}
						else
						{
							action.AffMultiple(MSG.GetWord("").Replace("_TargetLGuerrier ", LyokoGuerrier.GetByName(cutValeur0).nomTraduit.UppercaseFirst()), MSGcolor.grey);
						}
					}
					else
					{
						// Pas bon
						MSG.AffMultiple("ShinySSR", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
					}
					return true;
				}
				else
				{
					// Pas bon
					MSG.AffMultiple("Init", Pupitre.GetCurrentlyUsedOS(), MSGcolor.pink);
					return false;
				}
			}
			else if (cutDebut == "\n" || cutDebut == "closeIdle")
			{
				// LG memory head: the same three state guards run first, then a count of 8 shows
				// the named virtualizable warrior in the PC memory program.
				if (PrgTransition.revirtInProgress)
				{
					MSG.AffSentence("free_lovefool_the_cardigans", OSTarget.PC, MSGcolor.dyslexic);
					return true;
				}
				else if (PrgTransition.virtInProgress)
				{
					MSG.AffSentence("indispoVersion", OSTarget.PC, MSGcolor.magenta);
					return true;
				}
				else if (PrgTransition.scanInProgress)
				{
					MSG.Aff(" setLW to NULL", OSTarget.MOBILE, MSGcolor.dyslexic);
					return true;
				}
				else if (cmdValues.Length == 8)
				{
					if (LyokoGuerrier.IsVirtualizable(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
					{
						ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.PC).ShowLG(LyokoGuerrier.GetByName(cutValeur0), true);
					}
					else
					{
						// Pas bon
						MSG.AffMultiple("</color>\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
					}
					return false;
				}
				else
				{
					// Pas bon
					MSG.Aff(") ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.pink);
					return true;
				}
			}

			// Reached only when a head passed the filter but matched none of the branches above.
			return true;
		}

	}
}
