/*
 * Finishes colour-dependent screen transitions for the Fenleren procedure. Each dispatcher resets
 * a terminal, then fades RealWorldCanvas.rttpFilter to full opacity with DOTween and, when the
 * tween completes, calls a member chosen by the shared _color field; in the default case the
 * choice also depends on whether Time.timeScale exceeds 1. The end handlers close the Fenleren
 * procedure, restore window sound from bgt.savedVolume and arm bgt.time_TillReuse. They then set
 * the pause, filter, menu, pointer, mission, antenna and popup state, update the PrgFenleren
 * energy and window, and reset a terminal. Each handler then returns unless _color matches one
 * specific value, which it reads when the tween completes rather than when the fade started. The
 * DeferredStep methods are parameterless forwarders to other members.
 */
using UnityEngine;
using DG.Tweening;

using IFSCL.UI;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.Programs;

namespace IFSCL
{
	public partial class FenlerenCore : MonoBehaviour
	{
		private sealed partial class iz
		{
			/// <summary>
			/// Resets the OS_MUD terminal before any fade starts, so the reset happens even if the
			/// tween never completes. With _color none the fade lasts 0.117 s and green lasts 1.962
			/// s, both on unscaled time; every other colour uses scaled time.
			/// </summary>
			void OnDirectorStopped()
			{
				ProgramsF.GetAByOS<PrgTerminal>(OSTarget.OS_MUD).Raz_FromRestart();
				DebugLogList.LogFade("Event OnPlayableDirectorStopped ");

				switch (_color)
				{
					case RvColorType.none:
						// SetUpdate(true) runs the tween on unscaled time, so this 0.117 s holds
						// whatever Time.timeScale is.
						RealWorldCanvas.instance.rttpFilter.DOFade(1f, 0.117f).SetUpdate(true).OnComplete(delegate { __BB_OBFUSCATOR_102(); });
						break;
					case RvColorType.green:
						RealWorldCanvas.instance.rttpFilter.DOFade(1f, 1.962f).SetUpdate(true).OnComplete(delegate { __BB_OBFUSCATOR_70(); });
						break;
					default:
						// SetUpdate(false) ties this fade to Time.timeScale: at timeScale 2 the
						// 0.361 s fade ends after about 0.18 real seconds. The 1.63 s branch is
						// taken at timeScale 1 or below.
						if (Time.timeScale > 1f)
							RealWorldCanvas.instance.rttpFilter.DOFade(1f, 0.361f).SetUpdate(false).OnComplete(delegate { __BB_OBFUSCATOR_109(); });
						else
							RealWorldCanvas.instance.rttpFilter.DOFade(1f, 1.63f).SetUpdate(false).OnComplete(delegate { __BB_OBFUSCATOR_22(); });
						break;
				}
			}

			void DeferredStep81()
			{
				__BB_OBFUSCATOR_81();
			}

			void DeferredStep96()
			{
				__BB_OBFUSCATOR_96();
			}

			void DeferredStep120()
			{
				__BB_OBFUSCATOR_120();
			}

			void DeferredStep67()
			{
				__BB_OBFUSCATOR_67();
			}

			/// <summary>
			/// This is an end-of-fade handler. The shared part runs for every colour, in this
			/// order: close the procedure, restore window sound, set the reuse timer, pause state
			/// and filter, menu, pointers, alerts, antenna, popups, the PrgFenleren energy and colour,
			/// and a terminal reset. The part after the _color check runs only for grey.
			/// </summary>
			void OnGreyInstallEnds()
			{
				Debug.Log("yumi");

				GestionnaireProcedures.fenleren.__BB_OBFUSCATOR_20(close: true);
				BanqueSonore.RestoreFenetres(bgt.savedVolume);

				bgt.time_TillReuse.__BB_OBFUSCATOR_7(3, AgendaTimeMarkerType.monsterAppearPoints, "monsterAppearPoints NOT FOUND - CALL ORLAN! - ID: ");

				VarG.modePause = true;
				RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(true);
				bgt.whiteOn = true;

				RadialMenuV2.__BB_OBFUSCATOR_91();

				/// OTHER
				/// 
				RealWorldCanvas.instance.CheckTpsPointerVisibility();
				RealWorldCanvas.instance.CheckFpsPointerVisibility();

				if (MissionManager.started && !MissionManager.__BB_OBFUSCATOR_10()) MissionManager.__BB_OBFUSCATOR_20(lockdownMode: true);

				/// 
				/// OTHER

				RealWorldStage.instance.isAntennaConnected = false;

				Popup.__BB_OBFUSCATOR_39();

				ProgramsF.GetA_SC<PrgFenleren>().energyProfile.RendreEnergie(semiCharge: false, hideChargeIcon: true);
				ProgramsF.GetA_SC<PrgFenleren>().__BB_OBFUSCATOR_35(RvColorType.none, true, false);
				ProgramsF.GetA_SC<PrgFenleren>().CloseWin(false);

				ProgramsF.GetAByOS<PrgTerminal>(OSTarget.OS_INSTALLER).Raz_FromRestart();

				// Worked case: icPersoAnimOnScan sends blue here after a 1.349 s fade, and since
				// blue is not grey, execution stops after the terminal reset.
				if(_color != RvColorType.grey) return;

				CursorManager.Check();
				if(VarG.carthageParam.__BB_OBFUSCATOR_114().__BB_OBFUSCATOR_5() == VirtualBuildStatus.lowered)
					VarG.carthageParam.__BB_OBFUSCATOR_77(false);

				PrgVirtualShell scLyoko = PrgVirtualShell.GetByMV(VarG.scLyoko, checkStatus: true);
				scLyoko.__BB_OBFUSCATOR_93(withSetActive: true);

				// Calls PreLW_Devirt with classic for each non-null warrior that is virtualized,
				// is not already devirtualizing, stands on a territory whose status is created,
				// and has no current vehicle.
				foreach (LyokoGuerrier LG in LyokoGuerrier.listeLG)
					if (LG != null && LG.IsVirt() && !LG.IsInDevirt() && LG.GetGuide(write:false).territoire.GetStatus() == VirtualBuildStatus.created && LG.GetGuide(write:true).vehicleProfile.current == null)
					{
						LG.GetGuide(write:true).PreLW_Devirt(PreLw_DevirtType.classic);
					}

				Debug.Log("G");
			}

			void DeferredStep120Bis()
			{
				__BB_OBFUSCATOR_120();
			}

			/// <summary>
			/// Runs the same sequence as the grey handler, with these differences: it leaves the
			/// filter inactive, keeps the antenna connected and uses RadialMenuV2.Check. It also
			/// gives a semi charge with the charge icon shown and passes purple to PrgFenleren.
			/// </summary>
			void OnPurpleScanEnds()
			{
				Debug.Log("");
				GestionnaireProcedures.fenleren.__BB_OBFUSCATOR_0(close: true);
				BanqueSonore.RestoreFenetres(bgt.savedVolume);

				bgt.time_TillReuse.__BB_OBFUSCATOR_73(0, AgendaTimeMarkerType.xanaCanReattack, "gameOver_meteor");

				VarG.modePause = true;
				RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(false);
				bgt.whiteOn = true;

				RadialMenuV2.Check();

				/// OTHER
				/// 
				RealWorldCanvas.instance.CheckTpsPointerVisibility();
				RealWorldCanvas.instance.CheckFpsPointerVisibility();

				if (MissionManager.started && !MissionManager.__BB_OBFUSCATOR_24()) MissionManager.__BB_OBFUSCATOR_32(lockdownMode: true);

				/// 
				/// OTHER

				RealWorldStage.instance.isAntennaConnected = true;

				Popup.__BB_OBFUSCATOR_13();

				ProgramsF.GetA_SC<PrgFenleren>().energyProfile.RendreEnergie(semiCharge : true, hideChargeIcon: false);
				ProgramsF.GetA_SC<PrgFenleren>().__BB_OBFUSCATOR_81(RvColorType.purple, true, true);
				ProgramsF.GetA_SC<PrgFenleren>().CloseWin(withClose: false);

				ProgramsF.GetAByOS<PrgTerminal>(OSTarget.OS_MUD).Raz_FromRestart();

				if(_color != RvColorType.yellow) return;

				CursorManager.Check();
				if(VarG.carthageParam.__BB_OBFUSCATOR_64().GetStatus() == VirtualBuildStatus.destroyed)
					VarG.carthageParam.__BB_OBFUSCATOR_39(false);

				PrgVirtualShell scLyoko = PrgVirtualShell.__BB_OBFUSCATOR_62(VarG.scLyoko, false);
				scLyoko.__BB_OBFUSCATOR_93(withSetActive: false);

				foreach (LyokoGuerrier LG in LyokoGuerrier.listeLG)
					if (LG != null && LG.IsVirt() && !LG.IsInDevirt() && LG.GetGuide(write:false).territoire.__BB_OBFUSCATOR_5() == VirtualBuildStatus.created && LG.GetGuide(write:true).vehicleProfile.current == null)
					{
						LG.GetGuide(write:true).PreLW_Devirt(PreLw_DevirtType.classic);
					}

				Debug.Log("loc scanners must be loaded first");
			}

			void DeferredStep15()
			{
				__BB_OBFUSCATOR_15();
			}

			void DeferredStep53()
			{
				__BB_OBFUSCATOR_53();
			}

			void DeferredStep97()
			{
				__BB_OBFUSCATOR_97();
			}

			/// <summary>
			/// Blue leads to OnGreyInstallEnds and orange to OnBlueInstallEnds, so the handler's
			/// name does not match the colour that selects it. The handler's own _color check
			/// decides whether its final steps run.
			/// </summary>
			void icPersoAnimOnScan()
			{
				ProgramsF.GetAByOS<PrgTerminal>(OSTarget.OS_MUD).Raz_FromRestart();
				DebugLogList.LogFade("icPersoAnimOnScan");

				switch (_color)
				{
					case RvColorType.blue:
						RealWorldCanvas.instance.rttpFilter.DOFade(1f, 1.349f).SetUpdate(false).OnComplete(delegate { OnGreyInstallEnds(); });
						break;
					case RvColorType.orange:
						RealWorldCanvas.instance.rttpFilter.DOFade(1f, 0.584f).SetUpdate(false).OnComplete(delegate { OnBlueInstallEnds(); });
						break;
					default:
						if (Time.timeScale > 1f)
							RealWorldCanvas.instance.rttpFilter.DOFade(1f, 1.612f).SetUpdate(false).OnComplete(delegate { __BB_OBFUSCATOR_9(); });
						else
							RealWorldCanvas.instance.rttpFilter.DOFade(1f, 0.429f).SetUpdate(true).OnComplete(delegate { OnPinkInstallEnds(); });
						break;
				}
			}

			void DeferredStep90()
			{
				__BB_OBFUSCATOR_90();
			}

			/// <summary>
			/// Blue fades 0.171 s on scaled time into OnBlueInstallEnds, which continues past its
			/// blue check. Grey fades 1.931 s unscaled into OnPinkInstallEnds, which stops after
			/// its shared part because grey is not green.
			/// </summary>
			void vcam_TempleMain()
			{
				ProgramsF.GetAByOS<PrgTerminal>(OSTarget.OS_MUD).Raz_FromRestart();
				DebugLogList.LogFade("vcam_TempleMain");

				switch (_color)
				{
					case RvColorType.blue:
						RealWorldCanvas.instance.rttpFilter.DOFade(1f, 0.171f).SetUpdate(false).OnComplete(delegate { OnBlueInstallEnds(); });
						break;
					case RvColorType.grey:
						RealWorldCanvas.instance.rttpFilter.DOFade(1f, 1.931f).SetUpdate(true).OnComplete(delegate { OnPinkInstallEnds(); });
						break;
					default:
						if (Time.timeScale > 1f)
							RealWorldCanvas.instance.rttpFilter.DOFade(1f, 1.452f).SetUpdate(true).OnComplete(delegate { __BB_OBFUSCATOR_35(); });
						else
							RealWorldCanvas.instance.rttpFilter.DOFade(1f, 1.202f).SetUpdate(true).OnComplete(delegate { __BB_OBFUSCATOR_125(); });
						break;
				}
			}

			/// <summary>
			/// Forwards to time_InstallEnds; DeferredInstallEndsBis does the same.
			/// </summary>
			void DeferredInstallEnds()
			{
				time_InstallEnds();
			}

			void DeferredStep81Bis()
			{
				__BB_OBFUSCATOR_81();
			}

			/// <summary>
			/// Forwards to vcam_TempleMain.
			/// </summary>
			void DeferredTempleMain()
			{
				vcam_TempleMain();
			}

			//color_pink
			void OnPinkInstallationFails()
			{
				Debug.Log("dnaFusedError");
				// Unlike the grey, purple and blue handlers, this clears modePause and
				// bgt.whiteOn. Unlike OnPinkInstallEnds, it leaves the filter active. It also
				// passes false for lockdownMode and green to PrgFenleren.
				GestionnaireProcedures.fenleren.__BB_OBFUSCATOR_0(close:true);
				BanqueSonore.RestoreFenetres(bgt.savedVolume);

				bgt.time_TillReuse.__BB_OBFUSCATOR_114(6, AgendaTimeMarkerType.fenlerenFail, "', cannot play '");

				VarG.modePause = false;
				RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(true);
				bgt.whiteOn = false;

				RadialMenuV2.__BB_OBFUSCATOR_11();

				/// OTHER
				/// 
				RealWorldCanvas.instance.CheckTpsPointerVisibility();
				RealWorldCanvas.instance.CheckFpsPointerVisibility();

				if (MissionManager.started && !MissionManager.__BB_OBFUSCATOR_19()) MissionManager.__BB_OBFUSCATOR_22(lockdownMode: false);

				/// 
				/// OTHER

				RealWorldStage.instance.isAntennaConnected = true;

				Popup.__BB_OBFUSCATOR_13();

				ProgramsF.GetA_SC<PrgFenleren>().energyProfile.RendreEnergie(semiCharge: false, hideChargeIcon: false);
				ProgramsF.GetA_SC<PrgFenleren>().__BB_OBFUSCATOR_35(RvColorType.green, false, true);
				ProgramsF.GetA_SC<PrgFenleren>().CloseWin(withClose: false);

				ProgramsF.GetAByOS<PrgTerminal>(OSTarget.OS_MUD).Raz_FromRestart();

				// Only _color none continues. The maze is then enabled if its status is created,
				// and eligible warriors get PreLW_Devirt with chute rather than classic.
				if(_color != RvColorType.none) return;

				CursorManager.Check();
				if(VarG.carthageParam.GetMaze().GetStatus() == VirtualBuildStatus.created)
					VarG.carthageParam.EnableMaze(true);

				PrgVirtualShell scLyoko = PrgVirtualShell.__BB_OBFUSCATOR_72(VarG.scLyoko, true);
				scLyoko.__BB_OBFUSCATOR_93(withSetActive: true);

				foreach (LyokoGuerrier LG in LyokoGuerrier.listeLG)
					if (LG != null && LG.IsVirt() && !LG.IsInDevirt() && LG.GetGuide(write:true).territoire.GetStatus() == VirtualBuildStatus.created && LG.GetGuide(write:false).vehicleProfile.current == null)
					{
						LG.GetGuide(write:true).PreLW_Devirt(PreLw_DevirtType.chute);
					}

				Debug.Log("[X]");
			}

			void DeferredStep18()
			{
				__BB_OBFUSCATOR_18();
			}

			void DeferredStep90Bis()
			{
				__BB_OBFUSCATOR_90();
			}

			void DeferredStep69()
			{
				__BB_OBFUSCATOR_69();
			}

			void DeferredStep15Bis()
			{
				__BB_OBFUSCATOR_15();
			}

			void time_InstallEnds() //pour tous les cas installation
			{
				ProgramsF.GetAByOS<PrgTerminal>(OSTarget.OS_INSTALLER).Raz_FromRestart();
				DebugLogList.LogFade("time_InstallEnds DATE = ");

				switch (_color)
				{
					case RvColorType.pink:
						RealWorldCanvas.instance.rttpFilter.DOFade(1f, 1.334f).SetUpdate(false).OnComplete(delegate { __BB_OBFUSCATOR_29(); });
						break;
					default:
						if (Time.timeScale > 1f)
							RealWorldCanvas.instance.rttpFilter.DOFade(1f, 1.531f).SetUpdate(false).OnComplete(delegate { __BB_OBFUSCATOR_80(); });
						else
							RealWorldCanvas.instance.rttpFilter.DOFade(1f, 0.928f).SetUpdate(true).OnComplete(delegate { __BB_OBFUSCATOR_100(); });
						break;
				}
			}

			/// <summary>
			/// This is the only handler here that calls CloseWin with true. It passes grey to
			/// PrgFenleren, arms the reuse timer with 1 and islandChanged, and runs its tail only
			/// for blue.
			/// </summary>
			void OnBlueInstallEnds()
			{
				Debug.Log(" ");

				GestionnaireProcedures.fenleren.__BB_OBFUSCATOR_13(close:true);
				BanqueSonore.RestoreFenetres(bgt.savedVolume);

				bgt.time_TillReuse.__BB_OBFUSCATOR_32(1, AgendaTimeMarkerType.islandChanged, "limpkin");

				VarG.modePause = true;
				RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(true);
				bgt.whiteOn = true;

				RadialMenuV2.__BB_OBFUSCATOR_32();

				/// OTHER
				/// 
				RealWorldCanvas.instance.CheckTpsPointerVisibility();
				RealWorldCanvas.instance.CheckFpsPointerVisibility();

				if (MissionManager.started && !MissionManager.__BB_OBFUSCATOR_24()) MissionManager.__BB_OBFUSCATOR_32(lockdownMode: false);

				/// 
				/// OTHER

				RealWorldStage.instance.isAntennaConnected = false;

				Popup.__BB_OBFUSCATOR_13();

				ProgramsF.GetA_SC<PrgFenleren>().energyProfile.RendreEnergie(semiCharge : true, hideChargeIcon: true);
				ProgramsF.GetA_SC<PrgFenleren>().__BB_OBFUSCATOR_52(RvColorType.grey, false, true);
				ProgramsF.GetA_SC<PrgFenleren>().CloseWin(true);

				ProgramsF.GetAByOS<PrgTerminal>(OSTarget.OS_INSTALLER).Raz_FromRestart();

				if(_color != RvColorType.blue) return;

				CursorManager.Check();
				// A hidden status enables the maze here, whereas the pink handlers enable it for
				// created.
				if(VarG.carthageParam.__BB_OBFUSCATOR_114().GetStatus() == VirtualBuildStatus.hidden)
					VarG.carthageParam.EnableMaze(true);

				PrgVirtualShell scLyoko = PrgVirtualShell.__BB_OBFUSCATOR_62(VarG.scLyoko, false);
				scLyoko.__BB_OBFUSCATOR_15(withOpenShell: true);

				foreach (LyokoGuerrier LG in LyokoGuerrier.listeLG)
					if (LG != null && LG.IsVirt() && !LG.IsInDevirt() && LG.GetGuide(write:true).territoire.__BB_OBFUSCATOR_5() == VirtualBuildStatus.created && LG.GetGuide(write:true).vehicleProfile.current == null)
					{
						LG.GetGuide(write:false).PreLW_Devirt(PreLw_DevirtType.classic);
					}

				Debug.Log("V = ");
			}

			void DeferredInstallEndsBis()
			{
				time_InstallEnds();
			}

			//color_pink
			void OnPinkInstallEnds()
			{
				Debug.Log("OnWhiteDisappearEnd-start");

				// Terminer closes the procedure, and Set arms bgt.time_TillReuse with 6 and
				// fenlerenRecompiled.
				GestionnaireProcedures.fenleren.Terminer(close: true);
				BanqueSonore.RestoreFenetres(bgt.savedVolume);

				bgt.time_TillReuse.Set(6, AgendaTimeMarkerType.fenlerenRecompiled, "");

				// This is the only handler that leaves all three off: pause, the filter and
				// whiteOn.
				VarG.modePause = false;
				RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(false);
				bgt.whiteOn = false;

				RadialMenuV2.Check();

				/// OTHER
				/// 
				RealWorldCanvas.instance.CheckTpsPointerVisibility();
				RealWorldCanvas.instance.CheckFpsPointerVisibility();

				// StopIt(false) runs only when a started mission gets false from
				// HasAlertsOtherThanLockdown_AndRttp.
				if (MissionManager.started && !MissionManager.HasAlertsOtherThanLockdown_AndRttp()) MissionManager.StopIt(false);

				/// 
				/// OTHER


				RealWorldStage.instance.isAntennaConnected = false;

				Popup.OnFenlerenWhiteScreenEnd();

				ProgramsF.GetA_SC<PrgFenleren>().energyProfile.RendreEnergie(semiCharge : true, hideChargeIcon: true);
				// Recolours PrgFenleren to green through SetToColor, after refilling energy as a
				// semi charge with the icon hidden.
				ProgramsF.GetA_SC<PrgFenleren>().SetToColor(RvColorType.green, true, true);
				ProgramsF.GetA_SC<PrgFenleren>().CloseWin(false);

				ProgramsF.GetAByOS<PrgTerminal>(OSTarget.OS_INSTALLER).Raz_FromRestart();

				// The tail runs only for green. The shell then calls TryFastConnexion with
				// withOpenShell false, and eligible warriors get PreLW_Devirt with chute.
				if(_color != RvColorType.green) return;
				CursorManager.Check();

				if(VarG.carthageParam.GetMaze().GetStatus() == VirtualBuildStatus.created)
					VarG.carthageParam.EnableMaze(true);

				PrgVirtualShell scLyoko = PrgVirtualShell.GetByMV(VarG.scLyoko, checkStatus: true);
				scLyoko.TryFastConnexion(withOpenShell: false);

				foreach (LyokoGuerrier LG in LyokoGuerrier.listeLG)
					if (LG != null && LG.IsVirt() && !LG.IsInDevirt() && LG.GetGuide(write:true).territoire.GetStatus() == VirtualBuildStatus.created && LG.GetGuide(write:true).vehicleProfile.current == null)
					{
						LG.GetGuide(write:true).PreLW_Devirt(PreLw_DevirtType.chute);
					}

				Debug.Log("OnWhiteDisappearEnd-end");
			}

			void OnMazeToPurple()
			{
				ProgramsF.GetAByOS<PrgTerminal>(OSTarget.OS_INSTALLER).Raz_FromRestart();
				DebugLogList.LogFade("maze");

				switch (_color)
				{
					case RvColorType.green:
						RealWorldCanvas.instance.rttpFilter.DOFade(1f, 0.062f).SetUpdate(true).OnComplete(delegate { __BB_OBFUSCATOR_109(); });
						break;
					case RvColorType.purple:
						RealWorldCanvas.instance.rttpFilter.DOFade(1f, 1.273f).SetUpdate(true).OnComplete(delegate { __BB_OBFUSCATOR_35(); });
						break;
					default:
						// At timeScale 1 or below, the 1.371 s unscaled fade ends in
						// OnPurpleScanEnds. For example, yellow at timeScale 1 takes this branch
						// and then passes that handler's yellow check.
						if (Time.timeScale > 1f)
							RealWorldCanvas.instance.rttpFilter.DOFade(1f, 0.595f).SetUpdate(false).OnComplete(delegate { __BB_OBFUSCATOR_21(); });
						else
							RealWorldCanvas.instance.rttpFilter.DOFade(1f, 1.371f).SetUpdate(true).OnComplete(delegate { OnPurpleScanEnds(); });
						break;
				}
			}
		}
	}
}
