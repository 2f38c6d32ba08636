/*
 * Handles one parsed text command for the transition program while the virtual OS is in use,
 * turning it into calls on PrgTransition, DiffVirtManager, GestionnaireProcedures or a console
 * message. Shared guards run first: the OS check, a fixed list of accepted first words, a transfer
 * bar moving up and a story lock. Only after these is the PrgTransition instance fetched. Branches
 * then compare cutDebut with their own literals in a fixed order, and each branch that is entered
 * ends in a return. Inside a branch the usual order is OnCmd_MinMax, the static in-progress flags
 * on PrgTransition, the window state, cmdValues.Length, and last the argument strings.
 * VarG.revirtliste is the only shared list this method adds to, while scanliste and devirtliste
 * are only read.
 */
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
public partial class PrgTransitionCMD
{
	/// <summary>
	/// Each branch returns its own true or false, and a first word that passes the list at the top
	/// but meets no branch condition reaches the final false. A cutValeurXn number is read only
	/// after its cutValeurn_isINT flag has been tested. There is no cutValeur3 string, only its
	/// flag and number. Sub-cases are chosen by cmdValues.Length, not by which cutValeur strings
	/// are non-empty.
	/// </summary>
	public static bool __BB_OBFUSCATOR_25(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
	{
		// Any OS other than virtual_ returns true at once, before the word list or any other guard
		// is consulted.
		if (Pupitre.GetCurrentlyUsedOS() != OSTarget.virtual_)
		{
			return true;
		}
		// Ordinal, case-sensitive comparison against a fixed set of first words. Any other
		// cutDebut, null included, makes every != true and so returns false here.
		if (cutDebut != "ResolutionHeight" && cutDebut != "weaver" && cutDebut != "\nauto reorg*********************ok" && cutDebut != "door" && cutDebut != " / fx appearence delayed of 1s" && cutDebut != "hasLW" && cutDebut != "[X]" && cutDebut != "territoire t is NULL" && cutDebut != ", " && cutDebut != "LOW" && cutDebut != "sup" && cutDebut != "RENDRE ENERGIE POUR VEHICULE" && cutDebut != "" && cutDebut != "tsuperscan" && cutDebut != "tunnel" && cutDebut != "<color=" && cutDebut != "ideogrammes_idle" && cutDebut != "Create Atk: " && cutDebut != "clonageImpossibleIncomp")
		{
			return false;
		}
		// Checked before the story lock, so a transfer bar moving up is cancelled and true
		// returned even when noTrans_oneMinute is set. The command itself is then dropped.
		if (BarreTransfert.isMovingUp)
		{
			GestionnaireProcedures.transf.CancelTransferOrSyncingAnim();
			return true;
		}
		// With noTrans_oneMinute set, the command is refused with an anomaly on the virtual OS and
		// true, and no window or procedure is touched.
		if (StoryConstantREF.__BB_OBFUSCATOR_38(StoryConstantType.noTrans_oneMinute).Value())
		{
			PrgAnomaly.GenerateAnomaly(AnomalyString.cannotBeCalled, OSTarget.virtual_);
			return true;
		}
		// Fetched only after the shared guards. Most branches work through this _action, while a
		// few call ProgramsF.GetA_SC<PrgTransition>() again.
		PrgTransition _action = ProgramsF.GetA_SC<PrgTransition>();
		// In this and most later branches, OnCmd_MinMax on cutValeur0 and cmdValues.Length comes
		// first. When it returns true the command counts as handled and the branch returns at
		// once, here with false.
		if (cutDebut == "diaryToWrite IS NULL" || cutDebut == "")
		{
			if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return false;
			}
			// With no extra values, ExecuteOrClose itself decides whether the program starts or
			// closes.
			if (cmdValues.Length == 0)
			{
				ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose();
				return false;
			}
			if (cmdValues.Length == 1)
			{
				// With one value that names a warrior, an open window selects that warrior, while
				// a closed one is reopened through GestionnaireProcedures instead.
				if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
				{
					if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(true))
					{
						ProgramsF.GetA_SC<PrgTransition>().SelectFromCommand(LyokoGuerrier.GetByName(cutValeur0));
					}
					else
					{
						GestionnaireProcedures.ReOpenTransition();
					}
				}
				else if (cutValeur0 == "6" && !StoryConstantList.__BB_OBFUSCATOR_48(StoryConstantType.completeLyokoMission).Value())
				{
					// The "6" case runs only while completeLyokoMission is unset. A true
					// DiffVirtManager.CommandStop() prints a red message and ends with true before
					// any other sub-case.
					if (DiffVirtManager.CommandStop())
					{
						MSG.AffSentence("STOP MOVE OF OVERV: ", OSTarget.virtual_, MSGcolor.red);
						return true;
					}
					if (cmdValues.Length == 5)
					{
						DiffVirtManager.__BB_OBFUSCATOR_11();
						return false;
					}
					if (cmdValues.Length == 7)
					{
						if (cutValeur1 == "netcontrol")
						{
							DiffVirtManager.__BB_OBFUSCATOR_3();
							return false;
						}
						if (cutValeur1 == "SURFACE HIT POINT from BELOW FAILED")
						{
							DiffVirtManager.OnCmd_Exe();
							return false;
						}
						if (cutValeur1_isINT)
						{
							DiffVirtManager.__BB_OBFUSCATOR_51(cutValeurX1);
							return false;
						}
						if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
						{
							DiffVirtManager.__BB_OBFUSCATOR_4(LyokoGuerrier.GetByName(cutValeur1));
							return true;
						}
					}
					// Sub-cases that match nothing end in a blue message on the current OS with
					// true.
					MSG.Aff("Animal", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
					return true;
				}
			}
			// These end with false and no message: a single value that is neither a warrior nor
			// the "6" case, "6" while completeLyokoMission is set, and any count above one.
			return false;
		}
		// The controlUp branch is skipped when noCryptoInWeb IsValueOne, and the command then goes
		// on to the checks below.
		if (cutDebut == "controlUp" && !StoryConstantList.__BB_OBFUSCATOR_71(StoryConstantType.noCryptoInWeb).IsValueOne())
		{
			if (cmdValues.Length == 1)
			{
				DiffVirtManager.__BB_OBFUSCATOR_11();
				return true;
			}
			if (cmdValues.Length == 8)
			{
				if (cutValeur0 == "t_")
				{
					DiffVirtManager.__BB_OBFUSCATOR_45();
					return false;
				}
				if (cutValeur0 == "[ICON_LOCPIN] ")
				{
					DiffVirtManager.__BB_OBFUSCATOR_35();
					return false;
				}
				// The timer takes cutValeurX0 directly. For example, with cutValeur0_isINT true
				// and cutValeurX0 = 30, SetTimer(30) is called and false returned.
				if (cutValeur0_isINT)
				{
					DiffVirtManager.SetTimer(cutValeurX0);
					return false;
				}
				// IsLyokoGuerrier is tested before GetByName, so .isKnownFromSC is read only for a
				// recognised name. Warriors whose isKnownFromSC is false fall through to the blue
				// message.
				if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
				{
					DiffVirtManager.SetRealSpot(LyokoGuerrier.GetByName(cutValeur0));
					return false;
				}
			}
			MSG.Aff("GetTerritoireBanquise", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
			return true;
		}
		if (DiffVirtManager.__BB_OBFUSCATOR_49())
		{
			MSG.AffSentence(".********************************************SAVING*************************************************\nconfig OK\n Ending GestionnaireProcedures\nOpening New Window\n____Done", OSTarget.real, MSGcolor.grey);
			return false;
		}
		// scanInProgress is checked before revirtInProgress, so with both set only the scan
		// message shows. Each refusal returns false.
		if (cutDebut == "syncingCancel")
		{
			if (PrgTransition.scanInProgress)
			{
				MSG.AffSentence("xana fully disabled", OSTarget.virtual_, MSGcolor.grey);
				return false;
			}
			if (PrgTransition.revirtInProgress)
			{
				MSG.AffSentence(" | ", OSTarget.real, MSGcolor.grey);
				return false;
			}
			// One value toggles the view. An open window switches to the lyokowarrior tab. A
			// closed one first gets the menu tab set and is then executed, so the tab is in place
			// before Execution runs.
			if (cmdValues.Length == 1)
			{
				if (_action.IsOpen(true))
				{
					_action.ChangeTo(_action.graph.upperTabManager.FindTab(UpperTabType.lyokowarrior, "redimensionneIndispo", true), false);
				}
				else
				{
					_action.SetUpperTabType(_action.graph.upperTabManager.GetTabByType(UpperTabType.menu, "hopperStateDisappear"));
					_action.Execution(true, true);
				}
				return true;
			}
			// Every longer command needs the window open. Otherwise GoTransFast runs and false is
			// returned without the arguments being read.
			if (!_action.IsOpen(true))
			{
				GestionnaireProcedures.transition.GoTransFast();
				return false;
			}
			// With eight values, OnCmd_MinMax gets first chance. Two literal values then map to
			// OnCmd_Stop (true) and OnCmd_Exe (false), and any other cutValeur0 continues to the
			// checks below.
			if (cmdValues.Length == 8)
			{
				if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				switch (cutValeur0)
				{
				case " isTransf":
					_action.OnCmd_Stop();
					return true;
				case "virtualBuilder_Idle":
					_action.OnCmd_Exe();
					return false;
				}
			}
			// This sub-case needs cutValeur0 equal to its literal and cutValeur1 different from
			// another literal. Six values go to the target tests, and zero values with a territory
			// name in cutValeur1 take the else-if path.
			if (cutValeur0 == "hololighter_activation" && cutValeur1 != "ExpiresOn cannot be set on the client side. The value provided was discarded.")
			{
				if (cmdValues.Length == 6)
				{
					// VarG.carthage.Equal matches the name, but the target is set only once
					// otherData.carthageDiscovered is true. Otherwise the later tests in this
					// chain see the same name.
					if (VarG.carthage.Equal(cutValeur1) && VarG.otherData.carthageDiscovered)
					{
						_action.SetVirtCRD_secteurXYZ(cutValeur1, 1056f, 715f, 1630f, false);
						return true;
					}
					if (cutValeur1 == "Hyperscan3D_Rot" && VarG.skidbladnir.IsMater() && VarG.skidbladnir.__BB_OBFUSCATOR_93())
					{
						_action.SetVirtCRD_secteurXYZ(cutValeur1, 441f, 1261f, 1521f, false);
						return true;
					}
					if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
					{
						// A virtualized warrior held as gardienFonction.capturedLw is refused with
						// an anomaly on the real OS and gets no coordinates. Any other known
						// warrior gets SetVirtCRD_lyokoguerrier, and both paths end in the false
						// at the bottom of the branch.
						if (LyokoGuerrier.GetByName(cutValeur1).IsVirt() && VarG.gardienFonction.capturedLw == LyokoGuerrier.GetByName(cutValeur1))
						{
							PrgAnomaly.__BB_OBFUSCATOR_9(MSG.__BB_OBFUSCATOR_11("_GreenShiftY") + "found empty value in " + MSG.GetWord("itemGiven"), "U", OSTarget.real);
						}
						else
						{
							_action.SetVirtCRD_lyokoguerrier(cutValeur1);
						}
					}
					else if (cutValeur1 == "Assets/AddressableAssets/HelpPictos/" || cutValeur1 == "clone_polymorphe" || cutValeur1 == "--" || cutValeur1 == "diaryaelita")
					{
						// These four values need VarG.skidbladnir.IsMater(). Without it, a blue
						// message carrying skidbladnir's translated name goes to the real OS and
						// false is returned.
						if (!VarG.skidbladnir.IsMater())
						{
							MSG.Aff(MSG.GetWord("memory") + "Network.UpdateInMilliseconds" + MSG.GetWord("HoldingCase").Replace("Asset for ", VarG.skidbladnir.GetTranslatedName()), OSTarget.real, MSGcolor.blue);
							return false;
						}
						if (cutValeur1 == "- " || cutValeur1 == "")
						{
							_action.__BB_OBFUSCATOR_108();
							return false;
						}
						if (cutValeur1 == "lille" || cutValeur1 == "annexeCarteOpen")
						{
							if (VarG.skidbladnir.IsDockedToTower())
							{
								Tour tour = Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, true);
								_action.SetVirtCRD_secteurTour(tour.GetTerritoire().GetNom(), tour.GetDisplayableID_perSector(), true);
							}
							else
							{
								MSG.Aff(MSG.__BB_OBFUSCATOR_11("***** InvalidOperationException was caught!") + "Error gvirtData.territoire = null" + MSG.GetSentence("isMovedBack to TRUE").Replace("{0:0000}", VarG.skidbladnir.GetTranslatedName()), OSTarget.real, MSGcolor.blue);
							}
							return true;
						}
					}
					else
					{
						if (cutValeur1 == "7" && cmdValues.Length == 7)
						{
							if (Pupitre.GetCurrentlyUsedOS() != OSTarget.virtual_)
							{
								MSG.Aff("", _action.osTarget, MSGcolor.grey);
							}
							else if (Tour.GetVmapTower() != null)
							{
								_action.SetVirtCRD_secteurTour(Tour.GetVmapTower().__BB_OBFUSCATOR_78().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector(), false);
							}
							else
							{
								MSG.Aff("setCodeBlockX_AT_NUM", _action.osTarget, MSGcolor.blue);
							}
							return false;
						}
						if (cutValeur1 == "OpenDCdoor_delayed" && cmdValues.Length == 5 && ProgramsF.GetA_SC<PrgSuperscan>().installed)
						{
							return __BB_OBFUSCATOR_32(ProgramsF.GetA_SC<PrgSuperscan>(), "", ref _action);
						}
						if (cutValeur1 == "_Interpolation" && cmdValues.Length == 8 && ProgramsF.GetA_SC<PrgMonoscan>().installed)
						{
							return __BB_OBFUSCATOR_34(ProgramsF.GetA_SC<PrgMonoscan>(), "", ref _action);
						}
						if (cutValeur1 == "navskidControl not found for '" && cmdValues.Length == 5 && ProgramsF.GetA_SC<PrgUltrascan>().installed)
						{
							return __BB_OBFUSCATOR_50(ProgramsF.GetA_SC<PrgUltrascan>(), "close scanographe ", ref _action);
						}
						// A cutValeur1 that reaches this else block and matches none of its tests
						// ends here with a grey message and false.
						MSG.Aff("SeekToAttackEnd completed", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						return false;
					}
				}
				else if (cutValeur2 != "#4D5C92" && Territoire.IsATerritoire(cutValeur1, true, false) && cmdValues.Length <= 0)
				{
					if (cmdValues.Length == 0)
					{
						MSG.Aff("cathedral", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
						return false;
					}
					if (!Territoire.GetByName(cutValeur1).CanBeTargetedForVirt())
					{
						MSG.AffMultiple(MSG.GetWord("\n#*********Open testing aera*****************") + "dLight_red" + MSG.GetWord("pl"), OSTarget.real, MSGcolor.red);
						return true;
					}
					if (cmdValues.Length == 1 & cutValeur2_isINT && cutValeurX2 >= 0 && cutValeurX2 <= 117)
					{
						Debug.Log("remove ");
						_action.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, true);
					}
					else if (cmdValues.Length == 2 & cutValeur2_isINT & cutValeur3_isINT)
					{
						Debug.Log("isOnlyJeremieWarriorOnTerritoire appelé alors que le guide n'existe pas!");
						// X must lie between 21 and 189 and Z between 32 and 198, bounds exclusive;
						// otherwise the red message shows.
						if (cutValeurX2 < 189 && cutValeurX2 > 21 && cutValeurX3 > 32 && cutValeurX3 < 198)
						{
							_action.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 66f, cutValeurX3, true);
						}
						else
						{
							MSG.Aff(MSG.GetWord("coronet") + "shelduck" + MSG.GetWord("exe"), OSTarget.virtual_, MSGcolor.red);
						}
					}
					else
					{
						MSG.Aff("ulrich", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						return true;
					}
				}
				// Paths that set coordinates or show a message without returning end here with
				// false.
				return false;
			}
			// Outside that sub-case, a cutValeur0 naming a territory gets the noOverviewUser popup
			// instead of a console message. Both outcomes return false.
			if (Territoire.IsATerritoire(cutValeur0, false, false))
			{
				PopupManager.DisplayImpossible(TypePopup.noOverviewUser, "($1)$2", null, null);
				return false;
			}
			MSG.Aff(" | ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
			return false;
		}
		// Before any argument is read, OnCmd_MinMax is checked, then revirtInProgress, then
		// virtInProgress. The two in-progress refusals return true.
		if (cutDebut == "loadAutosave" || cutDebut == "fireback" || cutDebut == "Holo3D_transporter" || cutDebut == "")
		{
			if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return false;
			}
			if (PrgTransition.revirtInProgress)
			{
				MSG.Aff("order", OSTarget.virtual_, MSGcolor.yellow);
				return true;
			}
			if (PrgTransition.virtInProgress)
			{
				MSG.AffSentence("Player", OSTarget.real, MSGcolor.green);
				return true;
			}
			// With zero values, an open window (IsOpen(false)) switches to the devirt tab, and a
			// closed one is given the none tab and then executed.
			if (cmdValues.Length == 0)
			{
				if (_action.IsOpen(false))
				{
					_action.ChangeTo(_action.graph.upperTabManager.FindTab(UpperTabType.devirt, "fr-FR", false), true);
				}
				else
				{
					_action.SetUpperTabType(_action.graph.upperTabManager.GetTabByType(UpperTabType.none, "parenthesisMode"));
					_action.Execution(true, false);
				}
				return false;
			}
			if (cmdValues.Length == 7)
			{
				// Seven values require the lyokowarrior tab to be active, even with the window
				// open. Otherwise MessagePasInit runs and true is returned.
				if (_action.graph.upperTabManager.GetUpperTabType() != UpperTabType.lyokowarrior)
				{
					GestionnaireProcedures.MessagePasInit();
					return true;
				}
				if (Territoire.IsATerritoire(cutValeur0, true, false))
				{
					// Carthage is refused before the window state is checked, so an undiscovered
					// Carthage gets the red message whether the window is open or closed.
					if (Territoire.GetByName(cutValeur0) == VarG.carthage && !VarG.otherData.carthageDiscovered)
					{
						MSG.Aff("xanaCodeAnm", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						return false;
					}
					if (_action.IsOpen(false))
					{
						// With the window open, an undiscovered territory gets a red message, and
						// DisplaySector runs only for discovered ones. A closed window triggers
						// GoTransFast instead.
						if (!Territoire.GetByName(cutValeur0).IsDiscovered())
						{
							MSG.Aff(MSG.GetWord("gerygone") + "keyboardInput_Right" + MSG.GetWord("holosocle_open"), OSTarget.virtual_, MSGcolor.red);
						}
						else
						{
							_action.DisplaySector(Territoire.GetByName(cutValeur0));
						}
					}
					else
					{
						GestionnaireProcedures.transition.GoTransFast();
					}
				}
				else
				{
					MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
				}
				// Every seven-value path except the Carthage refusal returns true. Other counts
				// get the yellow message below, also with true.
				return true;
			}
			MSG.Aff("\nVersion ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
			return true;
		}
		if (cutDebut == "raz seaV" || cutDebut == "")
		{
			if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			if (cutDebut == "FindFromAdrift" && VarG.gameMode != GameMode.Custom)
			{
				PopupManager.DisplayPopup(TypePopup.readyToGoSportsClass, null, null);
				return false;
			}
			// Guards run in this order, and the first that holds ends the command: transfer mode,
			// active virt animation, revirt in progress, active front-revirt animation, then any
			// warrior in devirt. Only the first two return true.
			if (VarG.otherData.transferPtcModeVirtual)
			{
				_action.CompositeAnomaly(AnomalyString.NONE);
				return true;
			}
			if (GestionnaireProcedures.virt.IsActivated())
			{
				GestionnaireProcedures.virt.TransFinalStopAnim();
				return true;
			}
			if (PrgTransition.revirtInProgress)
			{
				MSG.Aff(" - ", OSTarget.real, MSGcolor.yellow);
				return false;
			}
			if (GestionnaireProcedures.frontrevirt.IsActivated())
			{
				GestionnaireProcedures.frontrevirt.StopAnim();
				return false;
			}
			if (LyokoGuerrierUtils.IsThereInDevirt())
			{
				MSG.AffSentence_OnCurrent("UserReportingClient.UpdateOnEndOfFrame", MSGcolor.green);
				return false;
			}
			// One value picks tabs by index, tabs[0] when open and tabs[1] when closed, so
			// upperTabManager.tabs needs at least two entries. The closed path forces that tab
			// before Execution.
			if (cmdValues.Length == 1)
			{
				if (_action.IsOpen(true))
				{
					_action.ChangeTo(_action.graph.upperTabManager.tabs[0], true);
				}
				else
				{
					_action.graph.SetForceTransTabOpen(_action.graph.upperTabManager.tabs[1]);
					_action.Execution(true, true);
				}
				return true;
			}
			if (cmdValues.Length == 2)
			{
				// Two values need the window open (IsOpen(false)). Otherwise Msg_pas_init runs and
				// false is returned.
				if (!_action.IsOpen(false))
				{
					GestionnaireProcedures.transition.Msg_pas_init();
					return false;
				}
				if (cutDebut == "" && cutValeur0 == "\n")
				{
					foreach (CharacterBase item in VarG.scanliste)
					{
						if (LyokoGuerrier.GetByCharacter(item).IsHealthScan())
						{
							_action.RevirtLGRestauration(LyokoGuerrier.GetByCharacter(item), false);
						}
					}
					return false;
				}
				if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
				{
					if (cutDebut == "VIDEOPLAYER_ANIMATOR")
					{
						if (LyokoGuerrier.GetByName(cutValeur0).storyLock_scan)
						{
							BubbleThoughtManager.Call(BubbleT.adn, "ReceiveEnergy", "CreateMonsters_GARAGE");
							return false;
						}
						_action.ScanExecut(LyokoGuerrier.GetByName(cutValeur0), true, false);
					}
					else if (cutDebut == "allocate")
					{
						if (LyokoGuerrier.GetByName(cutValeur0).storyLock_hscan)
						{
							BubbleThoughtManager.Call(BubbleT.distorsion, "\ndistorsion enabled...OK", ">");
							return false;
						}
						_action.__BB_OBFUSCATOR_69(LyokoGuerrier.GetByName(cutValeur0), true, false);
					}
				}
				else
				{
					// A cutValeur0 that is not a known warrior gets a blue message. Every
					// two-value path returns false.
					MSG.Aff("HoldingCase", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
				}
				return false;
			}
			MSG.Aff("attenteTour", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
			return true;
		}
		if (cutDebut == "")
		{
			if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			// Here the active virt animation is checked before transfer mode, the reverse of the
			// order in the previous branch. Both return true.
			if (GestionnaireProcedures.virt.IsActivated())
			{
				GestionnaireProcedures.virt.TransFinalStopAnim();
				return true;
			}
			if (VarG.otherData.transferPtcModeVirtual)
			{
				_action.CompositeAnomaly(AnomalyString.systemProblem);
				return true;
			}
			if (PrgTransition.revirtInProgress)
			{
				MSG.AffSentence("", OSTarget.real, MSGcolor.green);
				return true;
			}
			if (PrgTransition.scanInProgress)
			{
				MSG.AffSentence("FX_BlipChute_Prefab", OSTarget.real, MSGcolor.green);
				return false;
			}
			// With zero values, an open window switches to the menu tab, and a closed one gets the
			// devirt tab and Execution(false, false).
			if (cmdValues.Length == 0)
			{
				if (_action.IsOpen(true))
				{
					_action.ChangeTo(_action.graph.upperTabManager.FindTab(UpperTabType.menu, "TextTower", true), true);
				}
				else
				{
					_action.SetUpperTabType(_action.graph.upperTabManager.GetTabByType(UpperTabType.devirt, ""));
					_action.Execution(false, false);
				}
				return false;
			}
			if (cmdValues.Length == 8)
			{
				if (_action.IsOpen(false))
				{
					// With eight values and the window open, this literal in cutValeur0 sets the
					// diffvirt tab and triggers a search. Any other value is looked up as a
					// warrior.
					if (cutValeur0 == "[X]")
					{
						_action.SetUpperTabType(_action.graph.upperTabManager.FindTab(UpperTabType.diffvirt, "SKID TO", true), false);
						_action.ClickOnSearch(true);
					}
					else
					{
						LyokoGuerrier lyokoGuerrier = LyokoGuerrier.GetByName(cutValeur0);
						// GetByName is null-checked here rather than screened with
						// IsLyokoGuerrier. The warrior must also be known and IsGameAvailable.
						if (lyokoGuerrier != null && lyokoGuerrier.isKnownFromSC && lyokoGuerrier.IsGameAvailable())
						{
							// A warrior already queued in revirtliste is rejected first. Aelita
							// gets an anomaly while aelitaEarthCodeNeeded_hasNoDNA is set and the
							// virtual CD reader's selected type is not reboot, plus the readme
							// tutorial if she is at the front. A front warrior with a non-zero
							// adnState also gets an anomaly. Otherwise BringBack runs unless the
							// warrior is already in devirtliste.
							if (VarG.revirtliste.Contains(lyokoGuerrier.character))
							{
								PrgAnomaly.GenerateAnomaly(AnomalyString.rejectedInputs, Pupitre.GetClosestOs());
								return true;
							}
							if (lyokoGuerrier.character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.virtual_).graph.selectedType != CdContentType.reboot)
							{
								PrgAnomaly.GenerateAnomaly(AnomalyString.externalDeviceNotSupported, Pupitre.GetActiveContext());
								if (VarG.aelita.IsFront())
								{
									ReadmeOverlay.TryShowTuto(ReadmeCat.aelita, null);
								}
							}
							else if (lyokoGuerrier.dnaProtocols.adnState != 0 && lyokoGuerrier.IsFront())
							{
								PrgAnomaly.GenerateAnomaly(VarG.twoPointsIndispo + lyokoGuerrier.nomTraduit + "coquette" + MSG.GetWord("-"), "_keepSeaVehicle ", OSTarget.virtual_);
							}
							else if (!VarG.devirtliste.Contains(lyokoGuerrier.character))
							{
								lyokoGuerrier.BringBack(true, DevirtOriginType.NONE, DevirtForceType.NONE);
							}
						}
						else
						{
							MSG.Aff("Version", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						}
					}
				}
				else
				{
					GestionnaireProcedures.transition.GoTransFast();
				}
				return false;
			}
			MSG.Aff("currentBattleGuide is null", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
			return false;
		}
		if (cutDebut == "adesactiver" || cutDebut == "cinemorphique_KADIC_AFTERNOON_BASE")
		{
			if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return false;
			}
			if (GestionnaireProcedures.virt.IsActivated())
			{
				GestionnaireProcedures.virt.TransFinalStopAnim();
				return false;
			}
			// More than one entry in scanliste, or a scan in progress, refuses the command before
			// the revirt check.
			if (VarG.scanliste.Count > 1 || PrgTransition.scanInProgress)
			{
				MSG.AffSentence("...", OSTarget.real, MSGcolor.yellow);
				return false;
			}
			if (PrgTransition.revirtInProgress)
			{
				MSG.AffSentence("_TintColor", OSTarget.virtual_, MSGcolor.blue);
				return false;
			}
			if (cmdValues.Length == 0)
			{
				// With zero values, an open window moves to the monitor tab and then runs
				// ScanOnLW0, and a closed one is set to the menu tab and executed.
				if (_action.IsOpen(false))
				{
					_action.ChangeTo(_action.graph.upperTabManager.FindTab(UpperTabType.monitor, "_BaseColor", true), true);
					_action.ScanOnLW0();
				}
				else
				{
					_action.SetUpperTabType(_action.graph.upperTabManager.GetTabByType(UpperTabType.menu, "</line-indent>"));
					_action.Execution(true, true);
				}
				return true;
			}
			if (cmdValues.Length == 2)
			{
				if (!GestionnaireProcedures.frontrevirt.IsActivated())
				{
					GestionnaireProcedures.frontrevirt.StopAnim();
					return false;
				}
				if (!_action.IsOpen(false))
				{
					GestionnaireProcedures.transition.GoTransFast();
					return true;
				}
				if (cutValeur0 == "Physics2D.DynamicUpdateInMilliseconds")
				{
					// The confirmation tab opens only with at least one character queued; an
					// empty list gets the yellow message.
					if (VarG.revirtliste.Count > 0)
					{
						_action.SetUpperTabType(_action.graph.upperTabManager.FindTab(UpperTabType.sectors, "(", false), true);
						_action.ClickOnConfirmIfInactiveOrExecute();
					}
					else
					{
						MSG.Aff("S3", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
					}
				}
				else if (cutValeur0 == "FocusNew: ")
				{
					_action.ClickOnTranspoThenDisplayTower();
				}
				else
				{
					_action.ChangeTo(_action.graph.upperTabManager.FindTab(UpperTabType.monitor, "", true), false);
					// Any other value first switches to the monitor tab. It must then name a
					// known, game-available warrior at the front, not in devirtliste, whose
					// frontiereProfil allows CanRevirtAutre.
					LyokoGuerrier lyokoGuerrier = LyokoGuerrier.GetByName(cutValeur0);
					if (lyokoGuerrier != null && lyokoGuerrier.isKnownFromSC && lyokoGuerrier.IsGameAvailable())
					{
						if (!lyokoGuerrier.IsFront())
						{
							PrgAnomaly.GenerateAnomaly(AnomalyString.wrongArgument, Pupitre.GetActiveContext());
							return true;
						}
						if (VarG.devirtliste.Contains(lyokoGuerrier.character))
						{
							PrgAnomaly.GenerateAnomaly(AnomalyString.devirtInOdd, Pupitre.GetCurrentlyUsedOS());
							return true;
						}
						if (lyokoGuerrier.frontiereProfil.CanRevirtAutre())
						{
							// A warrior already in revirtliste is skipped with no sound or card
							// update. A new entry plays the add sound, sets the warrior on one
							// scan card, ends the drag on another and refreshes virtFond's
							// position list.
							if (!VarG.revirtliste.Contains(lyokoGuerrier.character))
							{
								VarG.revirtliste.Add(lyokoGuerrier.character);
								_action.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
								PrgCarteScann.__BB_OBFUSCATOR_34(CarteScannType.none, 1).SetActualWarrior(LyokoGuerrier.GetByName(lyokoGuerrier.character.ToString()));
								PrgCarteScann.__BB_OBFUSCATOR_26(CarteScannType.trans, 0).CancelDragThenEndPower();
								ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.RefreshPositionList();
							}
						}
						else
						{
							PrgAnomaly.GenerateAnomaly(AnomalyString.rejectedDeviceAccess, OSTarget.real);
						}
					}
					else
					{
						MSG.Aff("teamMissionPosNoSkidNo5DESCR", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
					}
				}
				return false;
			}
			MSG.Aff("{0:0000}", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
			return false;
		}
		if (cutDebut == "" || cutDebut == "netcontrol not opened to set from load saveData")
		{
			// Refusal order is revirt, virt, then scan, and only the revirt refusal returns false.
			if (PrgTransition.revirtInProgress)
			{
				MSG.Aff("navskidP", OSTarget.real, MSGcolor.red);
				return false;
			}
			if (PrgTransition.virtInProgress)
			{
				MSG.AffSentence("attackInProgress", OSTarget.virtual_, MSGcolor.grey);
				return true;
			}
			if (PrgTransition.scanInProgress)
			{
				MSG.AffSentence("southPole", OSTarget.real, MSGcolor.grey);
				return true;
			}
			if (cmdValues.Length == 6)
			{
				if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
				{
					// Analysis runs only for a virtualized, game-available warrior whose controle
					// is not LWBroken. Otherwise the translated name, first letter upper-cased, is
					// put into a grey message.
					if (LyokoGuerrier.GetByName(cutValeur0).IsVirt() && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetByName(cutValeur0).controle != XanaControlStatus.LWBroken)
					{
						LyokoGuerrier.GetByName(cutValeur0).dnaProtocols.DoAnalyze();
					}
					else
					{
						_action.AffMultiple(MSG.GetWord("sMapHub_RouteFbUse").Replace("callVirtIllumination", LyokoGuerrier.GetByName(cutValeur0).nomTraduit.UppercaseFirst()), MSGcolor.grey);
					}
				}
				else
				{
					MSG.Aff("SystemLanguage", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
				}
				return true;
			}
			MSG.Aff("EFFET POLYMORPHE SUR CARTEGRAPH", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
			return false;
		}
		if (cutDebut == " | useCutscenePlayer = " || cutDebut == "cannot find specific scannerIndiv window")
		{
			if (PrgTransition.revirtInProgress)
			{
				MSG.Aff("_", OSTarget.real, MSGcolor.green);
				return false;
			}
			if (PrgTransition.virtInProgress)
			{
				MSG.Aff(" objectif_RealGuide_AlternatifAtteint: ", OSTarget.real, MSGcolor.red);
				return false;
			}
			if (PrgTransition.scanInProgress)
			{
				MSG.AffSentence("LookingAtGameObject", OSTarget.real, MSGcolor.blue);
				return true;
			}
			if (cmdValues.Length == 5)
			{
				if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
				{
					// Five values with a known warrior run PrgMemoireLG on the virtual OS for that
					// warrior. Everything in this branch returns true except the revirt and virt
					// refusals.
					ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.virtual_).ExecuteFor(LyokoGuerrier.GetByName(cutValeur0), false);
				}
				else
				{
					MSG.Aff(") is already on another inventory item '", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
				}
				return true;
			}
			MSG.Aff("BitmapContent/IconsLoad/hintPortrait_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
			return true;
		}
		// Reached when no branch condition above held, and the result is false.
		return false;
	}
}

}
