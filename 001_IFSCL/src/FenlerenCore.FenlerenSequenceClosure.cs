/*
 * Runs the fade-driven steps of a fenleren sequence nested in FenlerenCore. Each Fade method
 * resets a terminal, logs a fade label, then starts one DOTween fade on
 * RealWorldCanvas.instance.rttpFilter, chosen from the sequence's _color and, for other colors,
 * Time.timeScale; the tween's OnComplete callback moves the sequence on. End handlers such as
 * OnEnd, OnAbort, OnDemat, OnGo and OnScye restore window volume from bgt.savedVolume, log an
 * agenda marker in bgt.time_TillReuse, and set pause, filter, whiteOn, menu, pointers, mission
 * bells, antenna, popups and the PrgFenleren program. When _color matches a value specific to each
 * handler, they also tidy up the Lyoko side. The On…Tween methods only forward to a Step method.
 */
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
	public partial class FenlerenCore : MonoBehaviour
	{
		private sealed partial class FenlerenSequence
		{
			/// <summary>
			/// Picks one of four fades. Red fades in scaled time and then runs OnEnd, and none
			/// fades unscaled into OnUnstableFadeDone. Every other color goes on to the time-scale
			/// test, so, for example, blue at timeScale 1 takes the last branch into
			/// OnUnstableLongFadeDone.
			/// </summary>
			internal void FadeUnstableUnconscious()
			{
				// Runs before the branch, so the PC terminal is reset whichever fade follows.
				ProgramsF.GetAByOS<PrgTerminal>(OSTarget.PC).Raz_FromRestart();
				DebugLogList.LogFade("visual_unstableUnconscious");
				RvColorType color = _color;
				if (color != RvColorType.red)
				{
					if (color == RvColorType.none)
					{
						// SetUpdate(true) makes the tween independent of Time.timeScale, so this
						// fade keeps its pace even while time is scaled or paused.
						DOTweenModuleUI.DOFade(RealWorldCanvas.instance.rttpFilter, 277f, 1509f).SetUpdate(true).OnComplete(OnUnstableFadeDone);
						return;
					}
				}
				else
				{
					DOTweenModuleUI.DOFade(RealWorldCanvas.instance.rttpFilter, 744f, 847f).SetUpdate(false).OnComplete(OnEnd);
					return;
				}
				// Reached only when _color is neither red nor none.
				if (Time.timeScale > 1300f)
				{
					DOTweenModuleUI.DOFade(RealWorldCanvas.instance.rttpFilter, 958f, 1392f).SetUpdate(false).OnComplete(OnUnstableFadeDone);
					return;
				}
				DOTweenModuleUI.DOFade(RealWorldCanvas.instance.rttpFilter, 858f, 35f).SetUpdate(true).OnComplete(OnUnstableLongFadeDone);
			}

			/// <summary>
			/// Red fades in scaled time into OnMeduseFadeDone. Grey fades unscaled into
			/// OnUnstableFadeDone, the same completion the unstable-unconscious fade uses. Other
			/// colors branch on Time.timeScale, into OnMeduseFastFadeDone above the threshold and
			/// into OnLaunchFadeDone otherwise.
			/// </summary>
			internal void FadeMeduse()
			{
				ProgramsF.GetAByOS<PrgTerminal>(OSTarget.PC).Raz_FromRestart();
				DebugLogList.LogFade("meduse");
				RvColorType color = _color;
				if (color != RvColorType.red)
				{
					if (color == RvColorType.grey)
					{
						DOTweenModuleUI.DOFade(RealWorldCanvas.instance.rttpFilter, 779f, 1288f).SetUpdate(true).OnComplete(OnUnstableFadeDone);
						return;
					}
				}
				else
				{
					DOTweenModuleUI.DOFade(RealWorldCanvas.instance.rttpFilter, 566f, 947f).SetUpdate(false).OnComplete(OnMeduseFadeDone);
					return;
				}
				if (Time.timeScale > 1508f)
				{
					DOTweenModuleUI.DOFade(RealWorldCanvas.instance.rttpFilter, 1086f, 662f).SetUpdate(true).OnComplete(OnMeduseFastFadeDone);
					return;
				}
				DOTweenModuleUI.DOFade(RealWorldCanvas.instance.rttpFilter, 1607f, 1554f).SetUpdate(false).OnComplete(OnLaunchFadeDone);
			}

			/// <summary>
			/// Takes no arguments and returns nothing, so it fits DOTween's TweenCallback shape; it
			/// only runs StepAlpha.
			/// </summary>
			internal void OnAlphaTween()
			{
				StepAlpha();
			}

			/// <summary>
			/// Cancel path. It ends the fenleren procedure without sound, hides the white filter,
			/// clears whiteOn and unpauses, then hands control back to the menu, pointers and
			/// mission bells.
			/// </summary>
			internal void OnAbort()
			{
				Debug.Log("incorrectValue");
				GestionnaireProcedures.fenleren.Terminer(sound: false);
				// Reads back bgt.savedVolume; each end handler here restores the window sounds
				// from this same field.
				BanqueSonore.RestoreFenetres(bgt.savedVolume);
				// Logs agenda marker 4 of type FenlerenCancelLaunch.
				bgt.time_TillReuse.Play(4, AgendaTimeMarkerType.FenlerenCancelLaunch, "[B]");
				VarG.modePause = false;
				RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(value: false);
				bgt.whiteOn = false;
				RadialMenuV2.Open();
				RealWorldCanvas.instance.CheckTpsPointerVisibility();
				RealWorldCanvas.instance.CheckFpsPointerVisibility();
				// Bells are shown only while a mission is running and has no alerts at all.
				if (MissionManager.started && !MissionManager.HasAlerts())
				{
					MissionManager.Set_VBells_Visible(true);
				}
				RealWorldStage.instance.isAntennaConnected = true;
				Popup.Close();
				// Gives energy back with value false and PyLag included, then sets the program to
				// orange and closes its window together with the portable.
				ProgramsF.GetA_SC<PrgFenleren>().energyProfile.RendreEnergie(value: false, includePyLag: true);
				ProgramsF.GetA_SC<PrgFenleren>().SetColor(RvColorType.orange, false, true);
				ProgramsF.GetA_SC<PrgFenleren>().CloseWin(fermePortable: true);
				ProgramsF.GetAByOS<PrgTerminal>(OSTarget.GroupWindow).Raz_FromRestart();
				// Tests the sequence's own _color, not the orange just given to the program, so
				// the Lyoko cleanup runs only if the sequence itself was orange.
				if (_color == RvColorType.orange)
				{
					CursorManager.Check();
					// Access is switched on only when the maze sector is hidden; any other status
					// is left as it is.
					if (VarG.carthageParam.GetMazeSector().GetStatus() == VirtualBuildStatus.hidden)
					{
						VarG.carthageParam.AccessByStatus(newAccess: true);
					}
					PrgVirtualShell.FindByMV(VarG.scLyoko, true)._Self_CutMv(bypassExitKo: true);
					// A warrior falls out (chute devirt) only if it is non-null, virtualized, not
					// already devirtualizing, in an accessible territory and has no current
					// vehicle. A warrior riding a vehicle, for instance, stays in.
					foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
					{
						if (item != null && item.IsVirt() && !item.IsInDevirt() && item.GetGuide(true).territoire.GetBuildStatus() == VirtualBuildStatus.accessible && item.GetGuide(true).vehicleProfile.current == null)
						{
							item.GetGuide(true).PreLW_Devirt(PreLw_DevirtType.chute);
						}
					}
					Debug.Log("e");
				}
			}

			/// <summary>
			/// Same target as OnBravoTweenRepeat; both run StepBravo.
			/// </summary>
			internal void OnBravoTween()
			{
				StepBravo();
			}

			/// <summary>
			/// Red fades unscaled into OnLaunchFadeDone, and green fades in scaled time into OnEnd.
			/// Other colors go to OnCancelFadeDone above the time-scale threshold. At or below it
			/// they go to OnAbort, so the abort path starts here only for colors other than red and
			/// green.
			/// </summary>
			internal void FadeCancelLaunch()
			{
				// Resets the group-window terminal, not the PC one the other fades before it
				// reset.
				ProgramsF.GetAByOS<PrgTerminal>(OSTarget.GroupWindow).Raz_FromRestart();
				DebugLogList.LogFade("cancel launch, pupitre isn't booted");
				RvColorType color = _color;
				if (color != RvColorType.red)
				{
					if (color == RvColorType.green)
					{
						DOTweenModuleUI.DOFade(RealWorldCanvas.instance.rttpFilter, 1335f, 968f).SetUpdate(false).OnComplete(OnEnd);
						return;
					}
				}
				else
				{
					DOTweenModuleUI.DOFade(RealWorldCanvas.instance.rttpFilter, 129f, 1444f).SetUpdate(true).OnComplete(OnLaunchFadeDone);
					return;
				}
				if (Time.timeScale > 954f)
				{
					DOTweenModuleUI.DOFade(RealWorldCanvas.instance.rttpFilter, 907f, 252f).SetUpdate(true).OnComplete(OnCancelFadeDone);
					return;
				}
				DOTweenModuleUI.DOFade(RealWorldCanvas.instance.rttpFilter, 1229f, 1272f).SetUpdate(true).OnComplete(OnAbort);
			}

			internal void OnCharlieTween()
			{
				StepCharlie();
			}

			/// <summary>
			/// Unlike the abort and normal ends, this keeps pause on and the filter active but with
			/// whiteOn false. It also closes the radial menu and closes every popup.
			/// </summary>
			internal void OnDemat()
			{
				Debug.Log("demat - VmapObject is already NULL");
				GestionnaireProcedures.fenleren.LoadScene(false);
				BanqueSonore.RestoreFenetres(bgt.savedVolume);
				// Replays agenda marker 8 as FenlerenView.
				bgt.time_TillReuse.Replay(8, AgendaTimeMarkerType.FenlerenView, "");
				VarG.modePause = true;
				RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(value: true);
				bgt.whiteOn = false;
				RadialMenuV2.Close();
				RealWorldCanvas.instance.CheckTpsPointerVisibility();
				RealWorldCanvas.instance.CheckFpsPointerVisibility();
				// Alerts are raised only when the running mission has no alerts besides lockdown
				// and RTTP.
				if (MissionManager.started && !MissionManager.HasAlertsOtherThanLockdown_AndRttp())
				{
					MissionManager.SetAlerts(true);
				}
				RealWorldStage.instance.isAntennaConnected = true;
				Popup.CloseAll();
				// Gives energy back with value true and turns the program blue.
				ProgramsF.GetA_SC<PrgFenleren>().energyProfile.RendreEnergie(value: true, includePyLag: true);
				ProgramsF.GetA_SC<PrgFenleren>().SetColor(RvColorType.blue, false, true);
				ProgramsF.GetA_SC<PrgFenleren>().CloseWin(fermePortable: true);
				ProgramsF.GetAByOS<PrgTerminal>(OSTarget.GroupWindow).Raz_FromRestart();
				// Lyoko cleanup here requires _color to be none.
				if (_color == RvColorType.none)
				{
					CursorManager.Check();
					// Core access is turned off only when the core reports ready.
					if (VarG.carthageParam.GetCore().GetStatus() == VirtualBuildStatus.ready)
					{
						VarG.carthageParam.AccessByStatus(newAccess: false);
					}
					// Starts catapulting on the scLyoko shell rather than cutting it as the abort
					// path does.
					PrgVirtualShell.GetByMV(VarG.scLyoko, bypassScyePc: false).PlayCatapulting(true);
					foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
					{
						// Same warrior filter as in OnAbort, but it reads the territory through
						// GetStatus; matching warriors fall out (chute).
						if (item != null && item.IsVirt() && !item.IsInDevirt() && item.GetGuide(true).territoire.GetStatus() == VirtualBuildStatus.accessible && item.GetGuide(true).vehicleProfile.current == null)
						{
							item.GetGuide(true).PreLW_Devirt(PreLw_DevirtType.chute);
						}
					}
					Debug.Log("Hide");
				}
			}

			/// <summary>
			/// Starts the launch: it loads the scene with true, pauses, and shows the filter with
			/// whiteOn true. The radial menu is only hidden for now, and the mission is stopped if
			/// it has no alerts besides lockdown and RTTP.
			/// </summary>
			internal void OnGo()
			{
				Debug.Log("_RampBlueIdx");
				GestionnaireProcedures.fenleren.LoadScene(true);
				BanqueSonore.RestoreFenetres(bgt.savedVolume);
				// Begins agenda marker 0 as FenlerenLaunch.
				bgt.time_TillReuse.Begin(0, AgendaTimeMarkerType.FenlerenLaunch, "cEX_fqHowDoYouFeel");
				VarG.modePause = true;
				RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(value: true);
				bgt.whiteOn = true;
				RadialMenuV2.TempHide();
				RealWorldCanvas.instance.CheckTpsPointerVisibility();
				RealWorldCanvas.instance.CheckFpsPointerVisibility();
				if (MissionManager.started && !MissionManager.HasAlertsOtherThanLockdown_AndRttp())
				{
					MissionManager.StopIt(true);
				}
				RealWorldStage.instance.isAntennaConnected = true;
				Popup.Close();
				// Energy comes back without PyLag, the color moves to purple, and the window
				// closes without the portable.
				ProgramsF.GetA_SC<PrgFenleren>().energyProfile.RendreEnergie(value: true, includePyLag: false);
				ProgramsF.GetA_SC<PrgFenleren>().SetToColor(RvColorType.purple, sound: false, includePyLag: true);
				ProgramsF.GetA_SC<PrgFenleren>().CloseWin(fermePortable: false);
				ProgramsF.GetAByOS<PrgTerminal>(OSTarget.PC).Raz_FromRestart();
				if (_color == RvColorType.none)
				{
					CursorManager.Check();
					// Entrance access is turned off only when its status is garric.
					if (VarG.carthageParam.GetEntrance().GetStatus() == VirtualBuildStatus.garric)
					{
						VarG.carthageParam.AccessByStatus(newAccess: false);
					}
					PrgVirtualShell.LookupByMV(VarG.scLyoko, false)._Self_CutMv(bypassExitKo: true);
					foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
					{
						// Warriors that match get the classic devirt instead of a fall.
						if (item != null && item.IsVirt() && !item.IsInDevirt() && item.GetGuide(true).territoire.GetBuildStatus() == VirtualBuildStatus.accessible && item.GetGuide(false).vehicleProfile.current == null)
						{
							item.GetGuide(true).PreLW_Devirt(PreLw_DevirtType.classic);
						}
					}
					Debug.Log("Skidbladnir");
				}
			}

			/// <summary>
			/// Shares StepDelta with OnDeltaTweenRepeat.
			/// </summary>
			internal void OnDeltaTween()
			{
				StepDelta();
			}

			internal void OnEchoTween()
			{
				StepEcho();
			}

			internal void OnDeltaTweenRepeat()
			{
				StepDelta();
			}

			internal void OnFoxtrotTween()
			{
				StepFoxtrot();
			}

			internal void OnGolfTween()
			{
				StepGolf();
			}

			internal void OnHotelTween()
			{
				StepHotel();
			}

			internal void OnIndiaTween()
			{
				StepIndia();
			}

			internal void OnJulietTween()
			{
				StepJuliet();
			}

			/// <summary>
			/// White fades in scaled time into OnEnd, and none fades unscaled into OnBlockFadeDone.
			/// Other colors pick OnBlockFastFadeDone above the time-scale threshold and
			/// OnBlockSlowFadeDone at or below it.
			/// </summary>
			internal void FadeBlock()
			{
				ProgramsF.GetAByOS<PrgTerminal>(OSTarget.GroupWindow).Raz_FromRestart();
				DebugLogList.LogFade("block");
				RvColorType color = _color;
				if (color != RvColorType.white)
				{
					if (color == RvColorType.none)
					{
						DOTweenModuleUI.DOFade(RealWorldCanvas.instance.rttpFilter, 127f, 273f).SetUpdate(true).OnComplete(OnBlockFadeDone);
						return;
					}
				}
				else
				{
					DOTweenModuleUI.DOFade(RealWorldCanvas.instance.rttpFilter, 1553f, 862f).SetUpdate(false).OnComplete(OnEnd);
					return;
				}
				if (Time.timeScale > 1339f)
				{
					DOTweenModuleUI.DOFade(RealWorldCanvas.instance.rttpFilter, 1011f, 1073f).SetUpdate(true).OnComplete(OnBlockFastFadeDone);
					return;
				}
				DOTweenModuleUI.DOFade(RealWorldCanvas.instance.rttpFilter, 1760f, 722f).SetUpdate(false).OnComplete(OnBlockSlowFadeDone);
			}

			internal void OnKiloTween()
			{
				StepKilo();
			}

			internal void OnBravoTweenRepeat()
			{
				StepBravo();
			}

			/// <summary>
			/// Normal end. It cancels fenleren, unpauses, hides the filter, shows the menu and sets the
			/// antenna to disconnected; every other end step sets it to connected.
			/// </summary>
			internal void OnEnd()
			{
				// Cancels with true, whereas OnScye calls End(false) and OnAbort calls Terminer
				// without sound.
				Debug.Log("it");
				GestionnaireProcedures.fenleren.Cancel(true);
				BanqueSonore.RestoreFenetres(bgt.savedVolume);
				// Resumes agenda marker 1 as FenlerenEnd.
				bgt.time_TillReuse.Resume(1, AgendaTimeMarkerType.FenlerenEnd, "VolumeMaster");
				VarG.modePause = false;
				RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(value: false);
				bgt.whiteOn = false;
				RadialMenuV2.Show();
				RealWorldCanvas.instance.CheckTpsPointerVisibility();
				RealWorldCanvas.instance.CheckFpsPointerVisibility();
				if (MissionManager.started && !MissionManager.HasAlerts())
				{
					MissionManager.ShowVBells(true);
				}
				RealWorldStage.instance.isAntennaConnected = false;
				Popup.Close();
				ProgramsF.GetA_SC<PrgFenleren>().energyProfile.RendreEnergie(value: true, includePyLag: true);
				// Sets the program to red with both flags true and closes the window while leaving
				// the portable open.
				ProgramsF.GetA_SC<PrgFenleren>().ApplyColor(RvColorType.red, true, true);
				ProgramsF.GetA_SC<PrgFenleren>().CloseWin(fermePortable: false);
				ProgramsF.GetAByOS<PrgTerminal>(OSTarget.PC).Raz_FromRestart();
				// Lyoko cleanup here requires _color to be none.
				if (_color == RvColorType.none)
				{
					CursorManager.Check();
					// Maze access is turned off only when its status is garric.
					if (VarG.carthageParam.GetMaze().GetStatus() == VirtualBuildStatus.garric)
					{
						VarG.carthageParam.SetAccessible(false);
					}
					// Stops catapulting on the shell found by LookupByMV.
					PrgVirtualShell.LookupByMV(VarG.scLyoko, false).PlayCatapulting(false);
					foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
					{
						if (item != null && item.IsVirt() && !item.IsInDevirt() && item.GetGuide(false).territoire.GetBuildStatus() == VirtualBuildStatus.accessible && item.GetGuide(false).vehicleProfile.current == null)
						{
							item.GetGuide(true).PreLW_Devirt(PreLw_DevirtType.classic);
						}
					}
					Debug.Log("SetGameAvailable ");
				}
			}

			/// <summary>
			/// Scye end step. It ends fenleren without the flag, unpauses, keeps the white filter with
			/// whiteOn true, and calls the popups' white-screen end hook in place of a plain close.
			/// </summary>
			internal void OnScye()
			{
				// Keeps the filter and whiteOn set while pause goes off and the menu closes.
				// Energy comes back with value false.
				Debug.Log("#4D5C92");
				GestionnaireProcedures.fenleren.End(false);
				BanqueSonore.RestoreFenetres(bgt.savedVolume);
				// Plays agenda marker 8 as LaunchFenleren.
				bgt.time_TillReuse.Play(8, AgendaTimeMarkerType.LaunchFenleren, "CombatScenePrefab");
				VarG.modePause = false;
				RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(value: true);
				bgt.whiteOn = true;
				RadialMenuV2.Close();
				RealWorldCanvas.instance.CheckTpsPointerVisibility();
				RealWorldCanvas.instance.CheckFpsPointerVisibility();
				if (MissionManager.started && !MissionManager.HasAlerts())
				{
					MissionManager.ShowVBells(true);
				}
				RealWorldStage.instance.isAntennaConnected = true;
				Popup.OnFenlerenWhiteScreenEnd();
				ProgramsF.GetA_SC<PrgFenleren>().energyProfile.RendreEnergie(value: false, includePyLag: true);
				ProgramsF.GetA_SC<PrgFenleren>().ChangeColor(RvColorType.purple, false, false);
				ProgramsF.GetA_SC<PrgFenleren>().CloseWin(fermePortable: true);
				ProgramsF.GetAByOS<PrgTerminal>(OSTarget.GroupWindow).Raz_FromRestart();
				// Lyoko cleanup here requires _color to be grey.
				if (_color == RvColorType.grey)
				{
					CursorManager.Check();
					// Maze sector access is turned on only when the sector's status is created.
					if (VarG.carthageParam.GetMazeSector().GetStatus() == VirtualBuildStatus.created)
					{
						VarG.carthageParam.SetAccessible(true);
					}
					// Cuts the shell's MV with bypassExitKo false, unlike OnAbort, which passes
					// true.
					PrgVirtualShell.FindByMV(VarG.scLyoko, true)._Self_CutMv(bypassExitKo: false);
					foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
					{
						if (item != null && item.IsVirt() && !item.IsInDevirt() && item.GetGuide(false).territoire.GetStatus() == VirtualBuildStatus.accessible && item.GetGuide(false).vehicleProfile.current == null)
						{
							item.GetGuide(true).PreLW_Devirt(PreLw_DevirtType.classic);
						}
					}
					Debug.Log("{0:0}");
				}
			}

			/// <summary>
			/// Starts FadeBlock again, so each call resets the group terminal and re-reads _color
			/// and Time.timeScale before choosing a fade.
			/// </summary>
			internal void OnBlockTween()
			{
				FadeBlock();
			}

			/// <summary>
			/// Green fades into OnCarthageGreenFadeDone and black fades unscaled into
			/// OnCarthageFadeDone. Other colors fade in scaled time, into OnDemat above the
			/// time-scale threshold and into OnCarthageSlowFadeDone otherwise.
			/// </summary>
			internal void FadeCarthageInterface()
			{
				ProgramsF.GetAByOS<PrgTerminal>(OSTarget.GroupWindow).Raz_FromRestart();
				DebugLogList.LogFade("SET CARTHAGE INTERFACE USER ");
				RvColorType color = _color;
				if (color != RvColorType.green)
				{
					if (color == RvColorType.black)
					{
						DOTweenModuleUI.DOFade(RealWorldCanvas.instance.rttpFilter, 1895f, 1835f).SetUpdate(true).OnComplete(OnCarthageFadeDone);
						return;
					}
				}
				else
				{
					DOTweenModuleUI.DOFade(RealWorldCanvas.instance.rttpFilter, 1652f, 1415f).SetUpdate(false).OnComplete(OnCarthageGreenFadeDone);
					return;
				}
				if (Time.timeScale > 1332f)
				{
					// The one fade here that completes into OnDemat.
					DOTweenModuleUI.DOFade(RealWorldCanvas.instance.rttpFilter, 1082f, 1282f).SetUpdate(false).OnComplete(OnDemat);
					return;
				}
				DOTweenModuleUI.DOFade(RealWorldCanvas.instance.rttpFilter, 1069f, 1090f).SetUpdate(false).OnComplete(OnCarthageSlowFadeDone);
			}
		}
	}
}
