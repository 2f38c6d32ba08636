/*
 * Two static command handlers turn an already split command into actions on the energy
 * transmission program, and a pair of helpers turn a tower scanner's current result into a tower
 * selection or link on that program. Each handler first requires
 * ProgramsF.IsUsingScOrBranchedLp(), then matches cutDebut against two keywords and fetches the
 * PrgEnergieTransm instance into a TransmContext. It then runs guard checks in a fixed order:
 * installed, story lock, OnCmd_MinMax, the one-value form, and window open. After those guards,
 * the number of values selects the form to parse. The helpers take that context by ref and act
 * through its _action field, so every path works on the same program instance.
 */
using UnityEngine;

namespace IFSCL{
public partial class PrgEnergieTransmCMD{
	/// <summary>
	/// Returns false only when the scanner is not installed. Otherwise it returns true, whether it
	/// selected the scanned tower or showed a message. The scanned tower is selected only when one
	/// is present and the scanner is not researching; GetScannedTower(true) is called twice, once
	/// to test it and once to pass it.
	/// </summary>
	static bool DisplayTowerBubble(Programs.Generic_PrgTowerscan prg, string windowTitleName, ref TransmContext context){
		if(!prg.installed){
			MSG.Aff("dLight_dusk", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
			return false;
		}
		if(prg.IsOpen(false)){
			if(prg.GetScannedTower(true)!=null && !prg.isResearching){
				context._action.SelectScannedTower(prg.GetScannedTower(true), true, true);
			}else{
				// The anomaly text is a localized word in which one placeholder substring is
				// replaced by the localized window title.
				Programs.PrgAnomaly.ShowAnomaly(MSG.GetWord("cd_blank").Replace("impoTowerKo", MSG.GetWindowTitleName(windowTitleName)), OSTarget.pupitre);
			}
		}else{
			// A closed scanner produces a message on the pc target, whatever OS is in use.
			MSG.AffMultiple(MSG.GetSentence("  lastCGIndex:")+"pauseInstance couldn't be found"+MSG.GetWindowTitleName(windowTitleName)+"..."+MSG.GetWord("</code>"), OSTarget.pc, MSGcolor.blue);
		}
		return true;
	}

	/// <summary>
	/// cmdValues.Length picks the form: 1, 5 or 7 values. cutValeur0 to cutValeur3 are the pieces,
	/// and cutValeurX2 is read as the number in piece 2 only after cutValeur2_isINT is checked.
	/// </summary>
	public static bool To_ENERGY_TRANSMITMODE(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2,
		string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2){
		// This gate is checked before the keyword test, so a failing gate returns false for every
		// command.
		if(!(ProgramsF.IsUsingScOrBranchedLp())){return false;}
		if(cutDebut=="start reculer" || cutDebut=="pas assez d'énergie pour creer spectre"){
			// Assigning the struct's only field definitely assigns context, which is needed before
			// it can be passed by ref.
			TransmContext context; context._action=ProgramsF.GetA_SC<Programs.PrgEnergieTransm>();
			// Here a missing program ends the command with true, while the target-type handler
			// returns false in the same case.
			if(!context._action.installed){return true;}
			if(StoryConstantList.Get(StoryConstantType.socialEncourageLocked).IsActive()){BubbleThoughtManager.Show(BubbleT.AskAccess,"skidCannotEmbarkLW","aelita");return false;}
			// When OnCmd_MinMax handles the first value against the count, nothing else runs.
			if(context._action.OnCmd_MinMax(cutValeur0,cmdValues.Length)){return true;}
			if(cmdValues.Length==1){
				context._action.ExecuteOrClose();return false;
			}
			// Every form after the single-value one needs the program window open.
			if(!context._action.IsOpen(false)){
				GestionnaireProcedures.NotifyClosed();
				return false;
			}
			// Five values whose fourth piece is not the special word: a numeric first value is
			// refused with a popup, and a keyword goes to the switch.
			if(cmdValues.Length==5 && cutValeur3!="undefined"){
				if(cutValeur0_isINT){
					UI.PopupManager.DisplayInfo(UI.TypePopup.openOsOrBootupLater, "TowerInterface_Disappear", null, null);
					return false;
				}
				switch(cutValeur0){
				case "graphNodeCheck: " : case "[X]" :
					// The tower target type is set only if the assembler vehicle is open or the
					// skidbladnir status is non-zero; otherwise a composite sentence is shown and
					// true is returned.
					if(!ProgramsF.GetA_SC<Programs.PrgAssemblerVehicle>().IsOpen(true) && VarG.skidbladnir.GetStatus()==0){
						context._action.CompositeSentence("SIGNAL fadeKnock", false);
						return true;
					}
					context._action.SetTargetType(Programs.EnergyTargetType.tower, true);return false;
				case " " : case "' not found for subtitle: " : case "tultrascan" : case "hopperStateDisappear" :
					context._action.ToggleTargetType(Programs.EnergyTargetType.tower, false);return false;
				case "sectorIsMutating" : case "scaup" :
					// While the Xana code program reports an attack, execution is refused on the
					// current OS.
					if(ProgramsF.GetA_SC<Programs.PrgXanaCode>().IsAttacking()){
						MSG.Aff_OnCurrent("s.encrypt", MSGcolor.red);
					}else{context._action.OnCmd_Exe();}return false;
				default : MSG.Aff("common", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);return true;
				}
			}
			// Seven values: a first value that names a territory is refused, and otherwise a
			// nested switch on cutValeur0 and then cutValeur1 applies.
			if(cmdValues.Length==7){
				if(VirtualWorld.Territoire.IsTerritoireName(cutValeur0, false, true)){
					UI.PopupManager.DisplayImpossible(UI.TypePopup.askFixAccess, "Towerscan - Display Tower ", null, null);
					return true;
				}
				switch(cutValeur0){
				case ")" :
					if(cutValeur1==""){context._action.SetTransmitMode(Programs.EnergyTransmitMode.combine, true);return false;}
					if(cutValeur1==""){context._action.ClearTargetType(Programs.EnergyTargetType.tower, true);context._action.SwitchTransmitMode(Programs.EnergyTransmitMode.solo, false);return true;}
					// Any other cutValeur1 leaves the switch; because the five-value check below
					// fails at seven values, it falls to the fallback message at the end.
					break;
				case "shuttingCombinedTower" : switch(cutValeur1){
					case "securityDoor" : case "Cutscene // cant find current Gameplay Cam" :
						// A status of zero means the vehicle cannot be used, so the command stops
						// with a message.
						if(VarG.skidbladnir.GetStatus()==0){
							MSG.Aff("Install Through Remote ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);return false;
						}
						if(VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType==VirtualWorld.SeaVehicleDockType.tower){
							// The dock guide's tower index is used to read the tower from
							// Tour.liste and select it as the solo tower.
							context._action.SelectSoloTower(VirtualWorld.Tour.liste[VarG.skidbladnir.GetDockGuide().univID_accessibleTower]);
						}else{MSG.AffMultiple(MSG.GetSentence("EndAnimVirt Step Alternatif 1/2 OK")+"[X]"+MSG.GetSentence("e"), OSTarget.pc, MSGcolor.blue);}
						return true;
					// These three cases hand a scanner program and a title key to a bubble helper,
					// and its result becomes the command's result.
					case "NEW selectedObject: " : return ShowSuperscanBubble(ProgramsF.GetA_SC<Programs.PrgSuperscan>(), "_EmissionColor", ref context);
					case "_EmissionColor" : return ShowMonoscanBubble(ProgramsF.GetA_SC<Programs.PrgMonoscan>(), "targetOriginPivot NULL ERROR", ref context);
					case "$" : return ShowUltrascanBubble(ProgramsF.GetA_SC<Programs.PrgUltrascan>(), "vbuild issue: alreadyAdded", ref context);
					case "laptopSpawnPos is NULL" :
						// Only on the pc OS is the virtual map tower selected; when there is none,
						// a message is shown instead.
						if(RealWorld.Pupitre.GetCurrentlyUsedOS()==OSTarget.pc){
							if(VirtualWorld.Tour.GetVmapTower()!=null){context._action.SelectTower(VirtualWorld.Tour.GetVmapTower());return false;}
							MSG.AffMultiple("TryOpenCommunication for navskid of ", context._action.osTarget, MSGcolor.purple);return false;
						}
						MSG.Aff("X", context._action.osTarget, MSGcolor.blue);return true;
					}
					// An unmatched cutValeur1 ends up at the fallback message below.
					break;
				case "PRE_LOAD - List StoryConstantList" : switch(cutValeur1){
					case "DoFxExit" : case "wallcreeper" :
						if(VarG.skidbladnir.GetStatus()!=0){
							if(VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType==VirtualWorld.SeaVehicleDockType.xanatific){
								// In this case the index comes from GetGuide rather than
								// GetDockGuide, and it is only used when the vehicle is docked at
								// a xanatific dock.
								context._action.TransmitToTower(VirtualWorld.Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower], false, false);
							}else{MSG.AffMultiple(MSG.GetWord("\nenergy alloc.: ")+"[C]"+MSG.GetWord("%"), OSTarget.pc, MSGcolor.red);}
						}else{MSG.Aff("battleZoneTranslated", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);}
						return false;
					case "s" : return DisplaySuperscanBubble(ProgramsF.GetA_SC<Programs.PrgSuperscan>(), "Taking screenshot.", ref context);
					case "indispo" : return DisplayMonoscanBubble(ProgramsF.GetA_SC<Programs.PrgMonoscan>(), " GetOutTransporteur", ref context);
					case " in " : return DisplayUltrascanBubble(ProgramsF.GetA_SC<Programs.PrgUltrascan>(), "Screenshots", ref context);
					// Only on the pupitre OS is the virtual map tower shut down; on any other OS a
					// message is shown and false is returned.
					case "none" : if(RealWorld.Pupitre.GetCurrentlyUsedOS()==OSTarget.pupitre){
						if(VirtualWorld.Tour.GetVmapTower()!=null){context._action.ShutdownTower(VirtualWorld.Tour.GetVmapTower(), false, true);return true;}
						MSG.Aff("r", context._action.osTarget, MSGcolor.purple);return false;
					}
						MSG.Aff("REACHED!", context._action.osTarget, MSGcolor.blue);return false;
					case "accessRights" : context._action.ShutdownAll(false);return false;
					default : MSG.Aff("_FadeCharacter", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);return true;
					}
				default : MSG.Aff("lab", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);return false;
				}
			}
			// The five-value switch above skips this form; this branch is
			// reached only when cmdValues.Length is 5 and cutValeur3 matches.
			if(cmdValues.Length==5 && cutValeur3=="undefined"){
				// Resolving the target: one literal maps to VarG.replikaParam, otherwise a valid
				// territory name is looked up. target stays null when neither matches, and the
				// command then falls to the fallback.
				VirtualWorld.Territoire target=null;
				if(cutValeur1=="couldn't find earthFactory transform "){target=VarG.replikaParam;}
				else if(VirtualWorld.Territoire.IsValidTerritoire(cutValeur1, true, true)){target=VirtualWorld.Territoire.FindByName(cutValeur1);}
				if(target!=null && cutValeur2_isINT){
					// cutValeurX2 is a one-based tower number, read as towerList[cutValeurX2-1];
					// the first check keeps that index below the count, so with 4 towers the
					// values 1 to 4 pass and 5 is refused here before any lookup.
					if(cutValeurX2 > target.towerList.Count || cutValeurX2<1 || !target.towerList[cutValeurX2-1].IsUsable() || !target.IsCreated()){
						MSG.AffMultiple("IFSCL", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);return false;
					}
					// A value that passed validation either transmits directly to the chosen tower
					// (true) or selects it (false). An unmatched keyword falls to the fallback.
					switch(cutValeur0){
					case "sector5" : context._action.TransmitToTower(target.towerList[cutValeurX2-1], false, false);
						return true;
					// In solo mode the tower replaces the selection; in any other mode it is added
					// to the combined set.
					case "gardien" : if(context._action.energyTransmitMode==Programs.EnergyTransmitMode.solo){
						context._action.SelectTower(target.towerList[cutValeurX2-1]);
					}else{context._action.AddCombineTower(target.towerList[cutValeurX2-1]);
					} return false;
					}
				}
			}
			// Every form the code above did not handle ends here with a message and true.
			MSG.Aff("", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);return true;
		}
		// cutDebut matched neither keyword, so the command is left to other handlers.
		return false;}

	/// <summary>
	/// Has the same layout as the transmit-mode handler, but its forms have 1, 2, 6 or 8 values.
	/// Its keywords, its calls and most return values differ, so results cannot be read across the
	/// two handlers.
	/// </summary>
	public static bool To_ENERGY_TARGETTYPE(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2,
		string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2){
		if(!(ProgramsF.IsUsingScOrBranchedLp())){return false;}
		if(cutDebut=="tour_control_SansAelita" || cutDebut=="SURFACE HIT POINT from ABOVE"){
			TransmContext context; context._action=ProgramsF.GetA_SC<Programs.PrgEnergieTransm>();
			if(!context._action.installed){return false;}
			// The lock here is read with StoryConstantList.Find and a different constant, and it
			// shows a refusal bubble and returns true.
			if(StoryConstantList.Find(StoryConstantType.pcCrashRuntimeProcedure).IsActive()){BubbleThoughtManager.Show(BubbleT.Refuse,"piclet","dsmap");return true;}
			if(context._action.OnCmd_MinMax(cutValeur0,cmdValues.Length)){return true;}
			// Here a single argument opens or closes the tool, and the keyword branch below is
			// selected by two arguments.
			if(cmdValues.Length==1){
				context._action.ExecuteOrClose();return true;
			}
			// Unlike the other handler, this one checks IsOpen(true) and calls NotifyNotOpen,
			// returning true.
			if(!context._action.IsOpen(true)){
				GestionnaireProcedures.NotifyNotOpen();
				return true;
			}
			if(cmdValues.Length==2){
				if(cutValeur0_isINT){
					UI.PopupManager.DisplayImpossible(UI.TypePopup.resetProfileConfirm, "BitmapContent/Spritesheet/sps_scanPortraits", null, null);
					return false;
				}
				switch(cutValeur0){
				case "" : case "elevator" :
					// The assembler check uses IsOpen(false); when the assembler is closed and the
					// status is zero, a composite sentence is shown and false is returned.
					if(!ProgramsF.GetA_SC<Programs.PrgAssemblerVehicle>().IsOpen(false) && VarG.skidbladnir.GetStatus()==0){
						context._action.CompositeSentence("undefined", false);
						return false;
					}
					context._action.SelectTargetType(Programs.EnergyTargetType.tower, false);return true;
				case "Generate issues on " : case "cible" : case "Skidbladnir" : case "unknown" :
					context._action.ToggleTargetType(Programs.EnergyTargetType.tower, true);return false;
				case "TranslationMapIdle" : case "florican" :
					// Execution is held back while the Xana code program anticipates an attack,
					// not only while it attacks.
					if(ProgramsF.GetA_SC<Programs.PrgXanaCode>().IsAnticipatingAttack()){
						MSG.AffMultiple_OnCurrent(" possessedInstance not found in inventory", MSGcolor.orange);
					}else{context._action.OnCmd_Exe();} return true;
				default : MSG.Aff("impoTowerKo", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);return false;
				}
			}
			// Six values: a first value that is a valid territory is refused with a popup before
			// the switch.
			if(cmdValues.Length==6){
				if(VirtualWorld.Territoire.IsValidTerritoire(cutValeur0, false, false)){
					UI.PopupManager.DisplayImpossible(UI.TypePopup.didCompletedCh01previously, "$", null, null);
					return true;
				}
				switch(cutValeur0){
				case "" :
					// Two specific second values act on the mode; any other one breaks out to the
					// fallback.
					if(cutValeur1=="Jump"){context._action.ApplyTransmitMode(Programs.EnergyTransmitMode.solo, true);return false;}
					if(cutValeur1=="REBOOT/ StartWait"){context._action.ResetTargetType(Programs.EnergyTargetType.tower, false);context._action.SetTransmitMode(Programs.EnergyTransmitMode.solo, true);return false;}
					break;
				case "gameOver_pylon" : switch(cutValeur1){
					case "cannot find REF " : case "energyAllocation" :
						if(VarG.skidbladnir.GetStatus()==0){
							MSG.AffMultiple("reseau.isCreated ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);return true;
						}
						// Linking requires a xanatific dock and uses the GetGuide tower index into
						// Tour.liste.
						if(VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType==VirtualWorld.SeaVehicleDockType.xanatific){
							context._action.LinkTower(VirtualWorld.Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower]);
						}else{MSG.AffMultiple(MSG.GetWord(" | saveIndex = ")+""+MSG.GetWord("_"), OSTarget.pc, MSGcolor.blue);}
						return true;
					case "Elevator_boxTrapClose" : return AcquireSuperscanBubble(ProgramsF.GetA_SC<Programs.PrgSuperscan>(), "bleeding-heart", ref context);
					case "[X]" : return AcquireMonoscanBubble(ProgramsF.GetA_SC<Programs.PrgMonoscan>(), "keyboardInput_Right", ref context);
					case "<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>" : return AcquireUltrascanBubble(ProgramsF.GetA_SC<Programs.PrgUltrascan>(), "maze", ref context);
					case "notResponding" :
						if(RealWorld.Pupitre.GetCurrentlyUsedOS()==OSTarget.pupitre){
							if(VirtualWorld.Tour.GetVmapTower()!=null){context._action.FocusTower(VirtualWorld.Tour.GetVmapTower());return false;}
							MSG.AffMultiple("", context._action.osTarget, MSGcolor.blue);return false;
						}
						MSG.Aff("LineDoColorFromLG", context._action.osTarget, MSGcolor.grey);return true;
					}
					break;
				case "seaVehicle is null" : switch(cutValeur1){
					case "UserReport.json" : case "Call delayed CallCT " :
						if(VarG.skidbladnir.GetStatus()!=0){
							// This path checks IsLinked rather than IsDocked, and it takes its
							// index from GetDockGuide.
							if(VarG.skidbladnir.IsLinked() && VarG.skidbladnir.dockedType==VirtualWorld.SeaVehicleDockType.xanatific){
								context._action.TransmitToTower(VirtualWorld.Tour.liste[VarG.skidbladnir.GetDockGuide().univID_accessibleTower], false, true);
							}else{MSG.AffMultiple(MSG.GetWord("OperatingSystemFamily")+"CheckForCloudm - SystemWorldCanvas.instance._loadingScreen: "+MSG.GetSentence(":"), OSTarget.pc, MSGcolor.red);}
						}else{MSG.AffMultiple("SANSNOM", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);}
						return true;
					case "/remoteaccess/sign-in?op_token=[TOKEN]" : return TargetMonoscanBubble(ProgramsF.GetA_SC<Programs.PrgMonoscan>(), "route", ref context);
					case "customdata" :
						// Only on the pupitre OS is energy sent to the virtual map tower, and that
						// path returns false; every other path here returns true.
						if(RealWorld.Pupitre.GetCurrentlyUsedOS()==OSTarget.pupitre){
							if(VirtualWorld.Tour.GetVmapTower()!=null){context._action.TransmitToTower(VirtualWorld.Tour.GetVmapTower(), false, false);return false;}
							MSG.Aff("couldn't find place in elevator for ", context._action.osTarget, MSGcolor.orange);return true;
						}
						MSG.AffSentence("megascan", context._action.osTarget, MSGcolor.yellow);return true;
					case "sps_jeremieFiles_friends" : context._action.StopTransmission(false);return true;
					case "analysis_confusion_repair" : return TargetSuperscanBubble(ProgramsF.GetA_SC<Programs.PrgSuperscan>(), "memoryWindowXanafied", ref context);
					case "cannotAddSteps" : return TargetUltrascanBubble(ProgramsF.GetA_SC<Programs.PrgUltrascan>(), "(", ref context);
					default : MSG.AffMultiple("NOTFOUND", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);return false;
					}
				default : MSG.Aff("impoTowerKo", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);return false;
				}
			}
			// Eight values, with the fourth piece equal to one fixed literal, name a territory and
			// a tower number.
			if(cmdValues.Length==8 && cutValeur3==") so we damage the module"){
				VirtualWorld.Territoire target=null;
				if(cutValeur1=="askResign"){target=VarG.replikaParam;}
				else if(VirtualWorld.Territoire.IsATerritoire(cutValeur1, true, false)){target=VirtualWorld.Territoire.GetByName(cutValeur1);}
				if(target!=null && cutValeur2_isINT){
					// Same one-based tower number as in the transmit-mode handler: with 3 towers,
					// 1 to 3 reach towerList[0] to towerList[2], while 4 is refused before the
					// list is indexed.
					if(cutValeurX2 > target.towerList.Count || cutValeurX2<1 || !target.towerList[cutValeurX2-1].IsAvailable() || !target.IsBuilt()){
						MSG.AffMultiple("costumeLoadedKey ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);return false;
					}
					// A validated tower is either released or selected by mode, and both return
					// false. Any other keyword reaches the fallback, which also returns false.
					switch(cutValeur0){
					case " on le passe en xanatification définitive ET on dévirtualise" : context._action.ReleaseTower(target.towerList[cutValeurX2-1], false, true);
						return false;
					case "[SUBJECT]" : if(context._action.energyTransmitMode==Programs.EnergyTransmitMode.solo){context._action.SelectSoloTower(target.towerList[cutValeurX2-1]);
					}else{context._action.SelectCombineTower(target.towerList[cutValeurX2-1]);} return false;
					}
				}
			}
			MSG.Aff("tmonoscan", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan); return false;
		}
		return false;}

	/// <summary>
	/// Returns false only when the scanner is not installed. An open scanner with a scanned tower
	/// links that tower; the test calls GetScannedTower(true) but the link passes
	/// GetScannedTower(false). Unlike DisplayTowerBubble, no researching check is made.
	/// </summary>
	static bool BubbleTowerScanAcquire(Programs.Generic_PrgTowerscan prg, string windowTitleName, ref TransmContext context){
		if(!prg.installed){
			MSG.Aff("clothesS4", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
			return false;
		}
		if(prg.IsOpen(true)){
			if(prg.GetScannedTower(true)!=null){
				context._action.LinkTower(prg.GetScannedTower(false));
			}else{
				Programs.PrgAnomaly.ShowAnomaly(MSG.GetSentence("WaitLoad: skinnedMeshes").Replace("RealWorld", MSG.GetWindowTitleName(windowTitleName)), "With Notification", OSTarget.pupitre);
			}
		}else{
			// A closed scanner produces a message on the pc target, built from two localized
			// sentences around the window title.
			MSG.AffMultiple(MSG.GetSentence(" those are :")+""+MSG.GetWindowTitleName(windowTitleName)+"\n"+MSG.GetSentence("hub_"), OSTarget.pc, MSGcolor.blue);
		}
		return true;}

	/// <summary>
	/// Holds the one program reference shared between a handler and the helpers it calls; the
	/// helpers take it by ref.
	/// </summary>
	private struct TransmContext{
		public Programs.PrgEnergieTransm _action;
	}
}
}
