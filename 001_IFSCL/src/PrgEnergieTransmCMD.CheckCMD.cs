/*
 * Parses a typed transmit or transm command and routes its words to the energy transmission
 * program. One word opens or closes it, two pick a target kind or run it, three set the mode or
 * aim at a tower known to a scan window, the map or the docked Skidbladnir, and four name a
 * territory and a tower number. CheckCMD returns true when it has handled the command and false to
 * leave it to other handlers. A transmit command that no branch handles ends in an incorrectValue
 * message and true, except when the program is not installed or a scan helper returns false. The
 * two static helpers share the scan-window logic for the to and shutdown forms, and CheckCMD
 * returns their result as its own.
 */
using UnityEngine;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using IFSCL.UI;

namespace IFSCL
{
	public partial class PrgEnergieTransmCMD
	{
		static public bool CheckCMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
		{if(!ProgramsF.IsUsingScOrBranchedLp())return false;

			if(cutDebut=="transmit" || cutDebut=="transm"){
				PrgEnergieTransm _action=ProgramsF.GetA_SC<PrgEnergieTransm>();
				// A missing install returns false rather than an error, so the word is passed on
				// unhandled.
				if(!_action.installed)
					return false;

					// While the prgTransmLocked story constant is on, the command is absorbed with
					// a thought bubble and nothing else changes.
					if(StoryConstantList.GetREF(StoryConstantType.prgTransmLocked).IsOn()){
						BubbleThoughtManager.Call(BubbleT.iCannotUseThatNow,"","");
						return true;
					}

					//    CMD  min | max     /// (SF:minmax)
					if(_action.OnCmd_MinMax(cutValeur0,cmdValues.Length))return true;//CMD consommée

					//=====[RUN_INSTALLED_PRG]=========
					if(cmdValues.Length==1){
						// The bare word, as in transmit, toggles the program window.
						_action.ExecuteOrClose();
					return true;};
					// Every form with arguments needs the window already open; otherwise a
					// not-initialised message is shown and the command still counts as handled.
					if(!_action.IsOpen(true)){
						GestionnaireProcedures.Msg_pas_init_sansNom();return true;}



					//=====[SIMPLE_TRANSM]=========
					if(cmdValues.Length==2){
						// A numeric single argument belongs to an older syntax and only gets the
						// old-commands popup.
						if(cutValeur0_isINT){
							PopupManager.DisplayImpossible(TypePopup.oldCommandsInfo);
							return true;}

						switch(cutValeur0){
							//  soloTransms
							case "skid": case "skidbladnir":
								// The Skidbladnir target is refused only when the assembler window
								// is closed and the vehicle status is 0; either an open window or
								// a non-zero status lets it through.
								if(!ProgramsF.GetA_SC<PrgAssemblerVehicle>().IsOpen(false) && VarG.skidbladnir.GetStatus()==0){
									_action.CompositeSentence("skidNotReady",true);
									return true;}
								else{
									_action.SetEnergyTargetType(EnergyTargetType.skidbladnir,true);
								return true;}
							case "lyoko": case "tour": case "tower": case "replika":
								_action.SetEnergyTargetType(EnergyTargetType.tower,true);return true;
							//=====[SPECIAL]=============
							case "reset": case "exe":
								// Reset and exe are blocked while the Xana code program is
								// anticipating an attack.
								if(ProgramsF.GetA_SC<PrgXanaCode>().IsAnticipatingAttack()){
									MSG.AffSentence_OnCurrent("cannotTransmWhileAnticipating");
								}else
									_action.OnCmd_Exe();
							return true;
							default:MSG.Aff("incorrectValue",RealWorld.Pupitre.GetCurrentlyUsedOS());return true;
						}}

					//=====[CHOOSE_TARGET/MODE]=========
					if(cmdValues.Length==3){

						// A territory name in the first slot is the old three-word syntax; the
						// current form takes four words.
						if(Territoire.IsATerritoire(cutValeur0)){
							PopupManager.DisplayImpossible(TypePopup.oldCommandsInfo);
							return true;}

						// .   Autre commandes
						//  transmit   mode   solo     OU     combine
						if((cutValeur0=="mode")){
							// An unrecognised word after mode leaves this block and reaches the
							// incorrectValue message at the end.
							if(cutValeur1=="combine"){
								_action.SetEnergyTransmitMode(EnergyTransmitMode.combine,true);return true;
							}else if(cutValeur1=="solo"){
								_action.SetEnergyTargetType(EnergyTargetType.tower,true);//sans ce line le passag esolo=>combine redirige vers skid
								_action.SetEnergyTransmitMode(EnergyTransmitMode.solo,true);return true;
							};
							
							
						}else if(cutValeur0=="to"){
							switch(cutValeur1){
								//   Composé de  transm
								case "tskid": case "tskidbladnir":
									// With status 0 the vehicle cannot supply a tower, so tskid is
									// rejected.
									if(VarG.skidbladnir.GetStatus()==0){// NAVSKID OFF Ou Disabled
										MSG.Aff("incorrectValue",RealWorld.Pupitre.GetCurrentlyUsedOS());return true;}
									else{
										if(VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType==SeaVehicleDockType.tower){
											// The tower is read from Tour.liste at the guide's
											// univID_accessibleTower, and only while docked at a
											// tower.
											_action.SelectSoloTower(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower]);
										}else{
											MSG.AffMultiple(MSG.GetWord("indispo")+":"+MSG.GetSentence("skidHasNoPreviousDockedTower"),OSTarget.SC,MSGcolor.blue);
										}
									return true;};
								// The helper's return value becomes CheckCMD's result, so these
								// words can end as unhandled; see TransmToScannedTower.
								case "tsuperscan": return TransmToScannedTower(ProgramsF.GetA_SC<PrgSuperscan>(),"superscan",ref _action);
								case "tmonoscan": return TransmToScannedTower(ProgramsF.GetA_SC<PrgMonoscan>(),"monoscan",ref _action);
								case "tultrascan": return TransmToScannedTower(ProgramsF.GetA_SC<PrgUltrascan>(),"ultrascan",ref _action);
								case "tmap":
									// The map pick works only when the current OS is OSTarget.SC,
									// not through a remote one.
									if(RealWorld.Pupitre.GetCurrentlyUsedOS()!=OSTarget.SC){
										MSG.AffSentence("notAvailableViaRemote",_action.osTarget);
									}else{
										if(Tour.GetVmapTower()!=null){
											_action.SelectSoloTower(Tour.GetVmapTower());return true;}
										else
											MSG.Aff("noTowerSelected",_action.osTarget);return true;}
									return true;
								default:MSG.Aff("incorrectValue",RealWorld.Pupitre.GetCurrentlyUsedOS());return true;
							}
						}else if(cutValeur0=="shutdown"){
							//   Composé de  shutdown
							switch(cutValeur1){
								case "tskid": case "tskidbladnir":
									// Here the docked check is nested under a non-zero status, and
									// the return after the else runs on every path.
									if(VarG.skidbladnir.GetStatus()!=0){
										if(VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType==SeaVehicleDockType.tower){
											_action.ShutdownTower(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower],true,true);
										}else{
											MSG.AffMultiple(MSG.GetWord("indispo")+":"+MSG.GetSentence("skidHasNoPreviousDockedTower"),OSTarget.SC,MSGcolor.blue);
										}
									}else
										MSG.Aff("incorrectValue",RealWorld.Pupitre.GetCurrentlyUsedOS());return true;
								// ShutdownScannedTower returns false on every path, so these three
								// words always make CheckCMD return false.
								case "tsuperscan": return ShutdownScannedTower(ProgramsF.GetA_SC<PrgSuperscan>(),"superscan",ref _action);
								case "tmonoscan": return ShutdownScannedTower(ProgramsF.GetA_SC<PrgMonoscan>(),"monoscan",ref _action);
								case "tultrascan": return ShutdownScannedTower(ProgramsF.GetA_SC<PrgUltrascan>(),"ultrascan",ref _action);

								case "tmap":
									if(RealWorld.Pupitre.GetCurrentlyUsedOS()!=OSTarget.SC){
										MSG.AffSentence("notAvailableViaRemote",_action.osTarget);
									}else{
										if(Tour.GetVmapTower()!=null){
											_action.ShutdownTower(Tour.GetVmapTower(),true,true);return true;}
										else
											MSG.Aff("noTowerSelected",_action.osTarget);return true;}
								return true;

								case "all":// n'utilise pas ce nom; le comprend juste au cas ou
									_action.ShutdownAll(true);return true;
								default:
									MSG.Aff("incorrectValue",RealWorld.Pupitre.GetCurrentlyUsedOS());return true;
							}
						}
					};


					// please use ==> transmit   to  territName   spawVoidname
					//=====[CHOOSE_TAR_C&M]=========
					if(cmdValues.Length==4 && cutValeur3==""){//Si la toute dernière valeur existe, c'est une erreur de commande

							// replika is matched first and mapped to VarG.replikaParam; any other
							// name must pass Territoire.IsATerritoire with both flags true.
							Territoire territTarg=null;
							if(cutValeur1=="replika"){territTarg=VarG.replikaParam;
							}else if(Territoire.IsATerritoire(cutValeur1,true,true)){
								territTarg=Territoire.GetByName(cutValeur1);
							};
							if(territTarg!=null && cutValeur2_isINT){
								// The tower number is one-based: for "to X 3", cutValeurX2 is 3,
								// must lie in 1..towerList.Count, and towerList[2] is used. The
								// range tests come first so the list is never indexed out of
								// range.
								if(cutValeurX2>territTarg.towerList.Count || cutValeurX2<=0 || !territTarg.towerList[cutValeurX2-1].IsAvailable() || !territTarg.IsCreated() ){
									MSG.Aff("incorrectValue",RealWorld.Pupitre.GetCurrentlyUsedOS());return true;
								}else{
										
									switch(cutValeur0){
										case "shutdown":
											_action.ShutdownTower(territTarg.towerList[cutValeurX2-1],true,true);
											return true;
										case "to":
											// The to form follows the current transmit mode,
											// choosing a solo or a combine tower.
											if(_action.energyTransmitMode==EnergyTransmitMode.solo)
												_action.SelectSoloTower(territTarg.towerList[cutValeurX2-1]);
											else
												_action.SelectCombineTower(territTarg.towerList[cutValeurX2-1]);
										return true;
									}
								}
							}
						
						
					}


			// Any transmit command that reached no earlier return, such as a bad tower number or a
			// five-word command, ends here as incorrectValue and handled.
			MSG.Aff("incorrectValue",RealWorld.Pupitre.GetCurrentlyUsedOS());return true;}
			
			// Words other than transmit and transm are not handled by this method.
			return false;
		}

		// Utilisé par plusieurs commandes
		static bool TransmToScannedTower(Generic_PrgTowerscan prg, string windowTitleName, ref PrgEnergieTransm _action){
			// Not installed is the only path that returns true; the open and closed cases show
			// their result or message and return false.
			if(!prg.installed){MSG.Aff("todoNotInstalled",RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.red);return true;}
			if(prg.IsOpen()){
				var tow=prg.GetScannedTower();
				if(tow!=null)
					_action.SelectSoloTower(prg.GetScannedTower());
				else{
					// With the scan window open but no tower scanned, *ONSPECIFIC* in the text is
					// replaced with that window's title.
					PrgAnomaly.ExecuteComposite(MSG.GetWord("NoTowerSelectedOn").Replace("*ONSPECIFIC*",MSG.GetWindowTitleName(windowTitleName)),"",RealWorld.Pupitre.GetCurrentlyUsedOS());
				}
			}else{
				MSG.AffMultiple(MSG.GetWord("windowMustBeOpen")+" (<color="+MSG.GetWord("CiblePatternColor")+">"+MSG.GetWindowTitleName(windowTitleName)+"</color>) :"+MSG.GetWord("instalAtLeast1"),RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.red);}
			return false;
		}
		static bool ShutdownScannedTower(Generic_PrgTowerscan prg, string windowTitleName, ref PrgEnergieTransm _action){
			// Unlike the transmit helper, a missing install is shown in yellow and returns false.
			if(!prg.installed){MSG.Aff("todoNotInstalled",RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.yellow);return false;}
			if(prg.IsOpen(false)){
				var tow=prg.GetScannedTower();
				// When no tower has been scanned, %wind% in the anomaly text takes the window
				// title.
				if(tow!=null)
					_action.ShutdownTower(tow,true,true);
				else
					PrgAnomaly.ExecuteComposite(MSG.GetWord("badCcriptDataNoSpecificTower").Replace("%wind%",MSG.GetWindowTitleName(windowTitleName)),"",RealWorld.Pupitre.GetCurrentlyUsedOS());
			}else{
				MSG.AffMultiple(MSG.GetWord("open")+" : <color="+MSG.GetWord("CiblePatternColor")+">"+MSG.GetWindowTitleName(windowTitleName)+"</color>"+MSG.GetWord("to_transm_energy_to"),RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.red);}
			return false;
		}
	}
}
