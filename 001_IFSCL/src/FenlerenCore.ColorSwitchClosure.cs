/*
 * Runs the fade and white-screen steps of a color switch inside FenlerenCore. The Begin methods
 * reset a terminal, log the step, and start a DOTween fade on the real-world canvas filter. The
 * fade's end value, duration and update mode are picked from _color and Time.timeScale, and its
 * OnComplete callback carries the sequence on. The six white-screen methods each apply one block
 * of changes: pause flag, filter visibility, bgt.whiteOn, lockdown UI, antenna flag, PrgFenleren
 * energy, color and window, and a terminal reset. When _color matches the value each one tests,
 * they also re-check the cursor, may toggle the maze, try a fast connection and devirtualize
 * fighters. The shared state is _color, bgt and the scene singletons.
 */
using DG.Tweening;
using IFSCL.RealWorld;
using IFSCL.Programs;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace IFSCL
{
    public partial class FenlerenCore : MonoBehaviour
    {
        private sealed partial class ColorSwitch
        {
            /// <summary>
            /// Starts a switch from the real-world side by first resetting the real-world terminal
            /// and then choosing one of four fades. Only one tween is started per call, because
            /// every branch returns after queuing its fade.
            /// </summary>
            internal void BeginSwitchFromRealWorld()
            {
                ProgramsF.GetAByOS<PrgTerminal>(OSTarget.realWorld).Raz_FromRestart();
                DebugLogList.LogFade("Description");
                // Colors listed here take their own fade and return at once. Any other color falls
                // through to the time-scale test below; for example, _color green reaches the
                // Time.timeScale check.
                switch (_color)
                {
                    case RvColorType.red:
                        // SetUpdate(false) leaves this tween on scaled time, so pausing or slowing
                        // Time.timeScale stretches it and delays OnFilterFadedA.
                        RealWorldCanvas.instance.rttpFilter.DOFade(495f, 1070f).SetUpdate(false).OnComplete(OnFilterFadedA);
                        return;
                    case RvColorType.grey:
                        // SetUpdate(true) runs the tween independently of Time.timeScale, so the
                        // fade still completes while the game is paused.
                        RealWorldCanvas.instance.rttpFilter.DOFade(1208f, 353f).SetUpdate(true).OnComplete(OnFilterFadedB);
                        return;
                }
                // Reached only for colors not handled by the switch. A time scale above this
                // threshold selects the time-scale-independent fade that completes into
                // OnFilterFadedC.
                if (Time.timeScale > 1016f)
                {
                    RealWorldCanvas.instance.rttpFilter.DOFade(954f, 1516f).SetUpdate(true).OnComplete(OnFilterFadedC);
                    return;
                }
                // This is the default path. It shares the OnFilterFadedA callback with the red
                // case but uses different fade parameters and scaled time.
                RealWorldCanvas.instance.rttpFilter.DOFade(1043f, 600f).SetUpdate(false).OnComplete(OnFilterFadedA);
            }

            /// <summary>
            /// Leaves the white screen. The filter GameObject is turned off and bgt.whiteOn is
            /// cleared, and mission lockdown UI is unlocked rather than locked. Besides other
            /// callers, this method runs as the completion callback of the blue fade in
            /// BeginSwitchFromVirtualWorld.
            /// </summary>
            internal void EndWhiteScreen()
            {
                Debug.Log("<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>");
                // The local position is reverted before the pause flag and the UI refresh so that
                // the pointer checks below see the restored state.
                GestionnaireProcedures.fenleren.RevertLocSlamLastSafePosition(true);
                // Window sounds are restored from bgt.savedVolume, so that field has to hold the
                // volume saved before the white screen began.
                BanqueSonore.RestoreFenetres(bgt.savedVolume);
                // This schedules the reuse cooldown through bgt.time_TillReuse. Each white-screen
                // method passes its own amount, time unit and label.
                bgt.time_TillReuse.Create(6, AgendaTimeMarkerType.minutes, "' Turned to NULL");
                VarG.modePause = true;
                RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(false);
                bgt.whiteOn = false;
                RadialMenuV2.OpenMenuForce();
                // Both pointer checks run after the radial menu is forced open, so pointer
                // visibility reflects the menu's new state.
                RealWorldCanvas.instance.CheckTpsPointerVisibility();
                RealWorldCanvas.instance.CheckFpsPointerVisibility();
                // The lockdown UI is touched only while a mission is running and no lockdown alert
                // is active, with alert parameters excepted. With no mission started, this step is
                // skipped.
                if (MissionManager.started && !MissionManager.IsAnyLockdownAlert_ExceptAlertParameters())
                    MissionManager.UnlockLockdownUIVisibility(true);
                RealWorldStage.instance.isAntennaConnected = true;
                Popup.OnFenlerenWhiteScreenEnd();
                // The PrgFenleren instance is fetched separately for energy, color and window, so
                // each call works on whatever GetA_SC returns at that moment.
                ProgramsF.GetA_SC<PrgFenleren>().energyProfile.RendreEnergie(true, false);
                ProgramsF.GetA_SC<PrgFenleren>().SetToColor(RvColorType.grey, true, false);
                ProgramsF.GetA_SC<PrgFenleren>().CloseWin(true);
                ProgramsF.GetAByOS<PrgTerminal>(OSTarget.realWorld).Raz_FromRestart();
                // The follow-up block runs only when the switch color is orange. For any other
                // color, the method ends after the terminal reset.
                if (_color == RvColorType.orange)
                {
                    CursorManager.Check();

                    // The maze is enabled here only when its status is exactly created. Other
                    // statuses leave it unchanged.
                    if (VarG.carthageParam.GetMaze().GetStatus() == VirtualBuildStatus.created)
                        VarG.carthageParam.EnableMaze(true);

                    PrgVirtualShell.GetByMV(VarG.scLyoko, false).TryFastConnexion(true);
                    // This loop devirtualizes fighters by a fall. It skips a fighter that is null,
                    // not virtualized, already devirtualizing, outside a locked territory, or
                    // currently in a vehicle.
                    foreach (LyokoGuerrier current in LyokoGuerrier.listeLG)
                    {
                        if (current != null && current.IsVirt() && !current.IsInDevirt() && current.GetGuide(false).territoire.GetStatus() == VirtualBuildStatus.locked && current.GetGuide(false).vehicleProfile.current == null)
                        {
                            current.GetGuide(true).PreLW_Devirt(PreLw_DevirtType.chute);
                        }
                    }
                    Debug.Log("supercalculateurLink ");
                }
            }

            /// <summary>
            /// Forwards to Switch so the switch step can be reached through this internal entry
            /// point.
            /// </summary>
            internal void CallSwitch()
            {
                Switch();
            }

            /// <summary>
            /// Enters the white screen. The filter is shown, bgt.whiteOn is set, the lockdown UI is
            /// locked, and PrgFenleren is set to no color. Unlike the other white-screen methods,
            /// it resets the virtual-world terminal.
            /// </summary>
            internal void StartWhiteScreen()
            {
                Debug.Log(" locError, no config found");
                GestionnaireProcedures.fenleren.RevertLocSlamLastSafePosition(true);
                BanqueSonore.RestoreFenetres(bgt.savedVolume);
                bgt.time_TillReuse.Create(5, AgendaTimeMarkerType.hours, "delmas");
                VarG.modePause = true;
                RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(true);
                bgt.whiteOn = true;
                RadialMenuV2.OpenMenuForce();
                RealWorldCanvas.instance.CheckTpsPointerVisibility();
                RealWorldCanvas.instance.CheckFpsPointerVisibility();
                if (MissionManager.started && !MissionManager.IsAnyLockdownAlert_ExceptAlertParameters())
                    MissionManager.LockLockdownUIVisibility(true);
                RealWorldStage.instance.isAntennaConnected = true;
                Popup.OnFenlerenWhiteScreenStart();
                ProgramsF.GetA_SC<PrgFenleren>().energyProfile.RendreEnergie(false, false);
                ProgramsF.GetA_SC<PrgFenleren>().SetToColor(RvColorType.none, false, false);
                ProgramsF.GetA_SC<PrgFenleren>().CloseWin(true);
                // The virtual-world terminal is reset here, whereas the real-world terminal is the
                // one reset by the other white-screen methods.
                ProgramsF.GetAByOS<PrgTerminal>(OSTarget.virtualWorld).Raz_FromRestart();
                // Only a green switch runs the follow-up block. Here the maze is enabled when its
                // status is closed instead of created.
                if (_color == RvColorType.green)
                {
                    CursorManager.Check();

                    if (VarG.carthageParam.GetMaze().GetStatus() == VirtualBuildStatus.closed)
                        VarG.carthageParam.EnableMaze(true);

                    PrgVirtualShell.GetByMV(VarG.scLyoko, true).TryFastConnexion(true);
                    foreach (LyokoGuerrier current in LyokoGuerrier.listeLG)
                    {
                        if (current != null && current.IsVirt() && !current.IsInDevirt() && current.GetGuide(false).territoire.GetStatus() == VirtualBuildStatus.locked && current.GetGuide(false).vehicleProfile.current == null)
                        {
                            current.GetGuide(true).PreLW_Devirt(PreLw_DevirtType.chute);
                        }
                    }
                    Debug.Log("-");
                }
            }

            /// <summary>
            /// This is a second forwarder to Switch. It behaves the same as CallSwitch, so either
            /// one can be wired as a callback.
            /// </summary>
            internal void CallSwitchAgain()
            {
                Switch();
            }

            /// <summary>
            /// Forwards to FadeStepA. The other CallFadeStep methods below forward in the same way
            /// to their matching FadeStep.
            /// </summary>
            internal void CallFadeStepA()
            {
                FadeStepA();
            }

            /// <summary>
            /// Starts a switch from the virtual-world side. A blue switch finishes its fade by
            /// calling EndWhiteScreen directly, and purple completes into OnFilterFadedC. Other
            /// colors are routed by the Time.timeScale threshold to OnFilterFadedD or
            /// OnFilterFadedE.
            /// </summary>
            internal void BeginSwitchFromVirtualWorld()
            {
                ProgramsF.GetAByOS<PrgTerminal>(OSTarget.virtualWorld).Raz_FromRestart();
                DebugLogList.LogFade("\nEXCHANGE = ");
                switch (_color)
                {
                    case RvColorType.blue:
                        RealWorldCanvas.instance.rttpFilter.DOFade(435f, 387f).SetUpdate(true).OnComplete(EndWhiteScreen);
                        return;
                    case RvColorType.purple:
                        RealWorldCanvas.instance.rttpFilter.DOFade(504f, 1508f).SetUpdate(true).OnComplete(OnFilterFadedC);
                        return;
                }
                if (Time.timeScale > 1466f)
                {
                    RealWorldCanvas.instance.rttpFilter.DOFade(126f, 1599f).SetUpdate(true).OnComplete(OnFilterFadedD);
                    return;
                }
                // In the default branch SetUpdate(false) is used, so this fade pauses along with
                // game time, unlike the other three branches in this method.
                RealWorldCanvas.instance.rttpFilter.DOFade(332f, 1664f).SetUpdate(false).OnComplete(OnFilterFadedE);
            }

            /// <summary>
            /// This is the alternative virtual-world start. An orange switch ends its fade in
            /// StartWhiteScreenReverted, and yellow ends in OnFilterFadedD. Other colors go to
            /// OnFilterFadedF or OnFilterFadedG, depending on the time-scale threshold.
            /// </summary>
            internal void BeginSwitchFromVirtualWorldAlt()
            {
                ProgramsF.GetAByOS<PrgTerminal>(OSTarget.virtualWorld).Raz_FromRestart();
                DebugLogList.LogFade("P");
                switch (_color)
                {
                    case RvColorType.orange:
                        RealWorldCanvas.instance.rttpFilter.DOFade(583f, 662f).SetUpdate(true).OnComplete(StartWhiteScreenReverted);
                        return;
                    case RvColorType.yellow:
                        RealWorldCanvas.instance.rttpFilter.DOFade(1207f, 899f).SetUpdate(false).OnComplete(OnFilterFadedD);
                        return;
                }
                if (Time.timeScale > 1412f)
                {
                    RealWorldCanvas.instance.rttpFilter.DOFade(1084f, 575f).SetUpdate(false).OnComplete(OnFilterFadedF);
                    return;
                }
                RealWorldCanvas.instance.rttpFilter.DOFade(793f, 60f).SetUpdate(true).OnComplete(OnFilterFadedG);
            }

            internal void CallFadeStepB()
            {
                FadeStepB();
            }

            /// <summary>
            /// Enters the white screen with the antenna disconnected. Its lockdown test uses
            /// IsAnyLockdownAlert without the alert-parameter exception, and PrgFenleren is set to
            /// yellow with its window closed through CloseWin(false).
            /// </summary>
            internal void StartWhiteScreenDisconnected()
            {
                Debug.Log("to");
                GestionnaireProcedures.fenleren.RevertLocSlamLastSafePosition(true);
                BanqueSonore.RestoreFenetres(bgt.savedVolume);
                bgt.time_TillReuse.Create(0, AgendaTimeMarkerType.frames, "stop");
                VarG.modePause = true;
                RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(true);
                bgt.whiteOn = true;
                RadialMenuV2.OpenMenuForce();
                RealWorldCanvas.instance.CheckTpsPointerVisibility();
                RealWorldCanvas.instance.CheckFpsPointerVisibility();
                if (MissionManager.started && !MissionManager.IsAnyLockdownAlert())
                    MissionManager.LockLockdownUIVisibility(true);
                RealWorldStage.instance.isAntennaConnected = false;
                Popup.OnFenlerenWhiteScreenEnd();
                ProgramsF.GetA_SC<PrgFenleren>().energyProfile.RendreEnergie(false, true);
                ProgramsF.GetA_SC<PrgFenleren>().SetToColor(RvColorType.yellow, false, false);
                ProgramsF.GetA_SC<PrgFenleren>().CloseWin(false);
                ProgramsF.GetAByOS<PrgTerminal>(OSTarget.realWorld).Raz_FromRestart();
                // The follow-up block runs only for blue. It disables the maze when the maze is
                // opened and passes false to TryFastConnexion.
                if (_color == RvColorType.blue)
                {
                    CursorManager.Check();
                    if (VarG.carthageParam.GetMaze().GetStatus() == VirtualBuildStatus.opened)
                    {
                        VarG.carthageParam.EnableMaze(false);
                    }
                    PrgVirtualShell.GetByMV(VarG.scLyoko, true).TryFastConnexion(false);
                    foreach (LyokoGuerrier current in LyokoGuerrier.listeLG)
                    {
                        if (current != null && current.IsVirt() && !current.IsInDevirt() && current.GetGuide(true).territoire.GetStatus() == VirtualBuildStatus.locked && current.GetGuide(true).vehicleProfile.current == null)
                        {
                            current.GetGuide(false).PreLW_Devirt(PreLw_DevirtType.chute);
                        }
                    }
                    Debug.Log("_");
                }
            }

            /// <summary>
            /// A white-screen entry that reverts the position with false, locks the lockdown UI
            /// with false, and sets PrgFenleren to red. It runs as the completion callback of the
            /// orange fade in BeginSwitchFromVirtualWorldAlt.
            /// </summary>
            internal void StartWhiteScreenReverted()
            {
                Debug.Log("Shaders/Dissolve/SpriteColorDissolveBorderTextureDarken");
                GestionnaireProcedures.fenleren.RevertLocSlamLastSafePosition(false);
                BanqueSonore.RestoreFenetres(bgt.savedVolume);
                bgt.time_TillReuse.Create(8, AgendaTimeMarkerType.realSeconds, "Saving user report to disk.");
                VarG.modePause = true;
                RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(true);
                bgt.whiteOn = true;
                RadialMenuV2.OpenMenuForce();
                RealWorldCanvas.instance.CheckTpsPointerVisibility();
                RealWorldCanvas.instance.CheckFpsPointerVisibility();
                if (MissionManager.started && !MissionManager.IsAnyLockdownAlert_ExceptAlertParameters())
                    MissionManager.LockLockdownUIVisibility(false);
                RealWorldStage.instance.isAntennaConnected = true;
                Popup.OnFenlerenWhiteScreenStart();
                ProgramsF.GetA_SC<PrgFenleren>().energyProfile.RendreEnergie(false, false);
                ProgramsF.GetA_SC<PrgFenleren>().SetToColor(RvColorType.red, false, false);
                ProgramsF.GetA_SC<PrgFenleren>().CloseWin(false);
                ProgramsF.GetAByOS<PrgTerminal>(OSTarget.realWorld).Raz_FromRestart();
                // The follow-up block runs only when _color is none, and the maze is disabled only
                // if its status is closed.
                if (_color == RvColorType.none)
                {
                    CursorManager.Check();
                    if (VarG.carthageParam.GetMaze().GetStatus() == VirtualBuildStatus.closed)
                    {
                        VarG.carthageParam.EnableMaze(false);
                    }
                    PrgVirtualShell.GetByMV(VarG.scLyoko, false).TryFastConnexion(false);
                    foreach (LyokoGuerrier current in LyokoGuerrier.listeLG)
                    {
                        if (current != null && current.IsVirt() && !current.IsInDevirt() && current.GetGuide(true).territoire.GetStatus() == VirtualBuildStatus.locked && current.GetGuide(false).vehicleProfile.current == null)
                        {
                            current.GetGuide(true).PreLW_Devirt(PreLw_DevirtType.chute);
                        }
                    }
                    Debug.Log("{0:00}");
                }
            }

            internal void CallFadeStepC()
            {
                FadeStepC();
            }

            internal void CallFadeStepD()
            {
                FadeStepD();
            }

            /// <summary>
            /// This is the only white-screen method that clears VarG.modePause instead of setting
            /// it, so the game keeps running behind the white filter. The antenna is left
            /// disconnected and the lockdown UI is unlocked.
            /// </summary>
            internal void StartWhiteScreenUnpaused()
            {
                Debug.Log("crdbipolaires");
                GestionnaireProcedures.fenleren.RevertLocSlamLastSafePosition(true);
                BanqueSonore.RestoreFenetres(bgt.savedVolume);
                bgt.time_TillReuse.Create(4, AgendaTimeMarkerType.scaledSeconds, "query_SkidReplika_Pos");
                VarG.modePause = false;
                RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(true);
                bgt.whiteOn = true;
                RadialMenuV2.OpenMenuForce();
                RealWorldCanvas.instance.CheckTpsPointerVisibility();
                RealWorldCanvas.instance.CheckFpsPointerVisibility();
                if (MissionManager.started && !MissionManager.IsAnyLockdownAlert_ExceptAlertParameters())
                    MissionManager.UnlockLockdownUIVisibility(true);
                RealWorldStage.instance.isAntennaConnected = false;
                Popup.OnFenlerenWhiteScreenEnd();
                ProgramsF.GetA_SC<PrgFenleren>().energyProfile.RendreEnergie(false, false);
                ProgramsF.GetA_SC<PrgFenleren>().SetToColor(RvColorType.grey, false, true);
                ProgramsF.GetA_SC<PrgFenleren>().CloseWin(true);
                ProgramsF.GetAByOS<PrgTerminal>(OSTarget.realWorld).Raz_FromRestart();
                if (_color == RvColorType.none)
                {
                    CursorManager.Check();
                    // The maze is disabled here only when its status is choked, a status that no
                    // other method in this class tests.
                    if (VarG.carthageParam.GetMaze().GetStatus() == VirtualBuildStatus.choked)
                    {
                        VarG.carthageParam.EnableMaze(false);
                    }
                    PrgVirtualShell.GetByMV(VarG.scLyoko, true).TryFastConnexion(false);
                    foreach (LyokoGuerrier current in LyokoGuerrier.listeLG)
                    {
                        if (current != null && current.IsVirt() && !current.IsInDevirt() && current.GetGuide(true).territoire.GetStatus() == VirtualBuildStatus.locked && current.GetGuide(false).vehicleProfile.current == null)
                        {
                            current.GetGuide(true).PreLW_Devirt(PreLw_DevirtType.chute);
                        }
                    }
                    Debug.Log(" is supersmoked By  => ");
                }
            }

            internal void CallFadeStepE()
            {
                FadeStepE();
            }

            internal void CallFadeStepF()
            {
                FadeStepF();
            }

            internal void CallFadeStepG()
            {
                FadeStepG();
            }

            /// <summary>
            /// Leaves the white screen while disconnected. bgt.whiteOn is cleared, but the filter
            /// GameObject stays active. The lockdown check relies on
            /// HasAlertsOtherThanLockdown_AndRttp instead of the lockdown-alert tests that the
            /// other methods use.
            /// </summary>
            internal void EndWhiteScreenDisconnected()
            {
                Debug.Log("try to get next step when story mode isn't enabled");
                GestionnaireProcedures.fenleren.RevertLocSlamLastSafePosition(false);
                BanqueSonore.RestoreFenetres(bgt.savedVolume);
                bgt.time_TillReuse.Create(4, AgendaTimeMarkerType.ticks, "couldn't find playableGraph (When you disable the gameObject it stops playing, and deletes the playableGraph, maybe it was ?)");
                VarG.modePause = true;
                RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(true);
                bgt.whiteOn = false;
                RadialMenuV2.OpenMenuForce();
                RealWorldCanvas.instance.CheckTpsPointerVisibility();
                RealWorldCanvas.instance.CheckFpsPointerVisibility();
                if (MissionManager.started && !MissionManager.HasAlertsOtherThanLockdown_AndRttp())
                    MissionManager.LockLockdownUIVisibility(true);
                RealWorldStage.instance.isAntennaConnected = false;
                Popup.OnFenlerenWhiteScreenStart();
                ProgramsF.GetA_SC<PrgFenleren>().energyProfile.RendreEnergie(true, false);
                ProgramsF.GetA_SC<PrgFenleren>().SetToColor(RvColorType.yellow, true, true);
                ProgramsF.GetA_SC<PrgFenleren>().CloseWin(false);
                ProgramsF.GetAByOS<PrgTerminal>(OSTarget.realWorld).Raz_FromRestart();
                if (_color == RvColorType.green)
                {
                    CursorManager.Check();
                    if (VarG.carthageParam.GetMaze().GetStatus() == VirtualBuildStatus.closed)
                    {
                        VarG.carthageParam.EnableMaze(false);
                    }
                    PrgVirtualShell.GetByMV(VarG.scLyoko, false).TryFastConnexion(false);
                    foreach (LyokoGuerrier current in LyokoGuerrier.listeLG)
                    {
                        if (current != null && current.IsVirt() && !current.IsInDevirt() && current.GetGuide(false).territoire.GetStatus() == VirtualBuildStatus.locked && current.GetGuide(true).vehicleProfile.current == null)
                        {
                            // For a green switch, fighters that pass the filter are devirtualized
                            // with the classic type instead of the fall used by every other
                            // white-screen method.
                            current.GetGuide(false).PreLW_Devirt(PreLw_DevirtType.classic);
                        }
                    }
                    Debug.Log("carthageTunnel_Select");
                }
            }

            /// <summary>
            /// This is the alternative real-world start. Green has its own fade into
            /// OnFilterFadedH, and every other color is split by the time-scale threshold between
            /// OnFilterFadedI and OnFilterFadedJ.
            /// </summary>
            internal void BeginSwitchFromRealWorldAlt()
            {
                ProgramsF.GetAByOS<PrgTerminal>(OSTarget.realWorld).Raz_FromRestart();
                DebugLogList.LogFade("spiderQueen2D");
                // An if stands here instead of a switch because only one color is special-cased.
                // For example, _color red skips this branch and goes on to the Time.timeScale
                // test.
                if (_color == RvColorType.green)
                {
                    RealWorldCanvas.instance.rttpFilter.DOFade(546f, 635f).SetUpdate(false).OnComplete(OnFilterFadedH);
                    return;
                }
                if (Time.timeScale > 1592f)
                {
                    RealWorldCanvas.instance.rttpFilter.DOFade(1038f, 396f).SetUpdate(false).OnComplete(OnFilterFadedI);
                    return;
                }
                // The default fade uses SetUpdate(true), so OnFilterFadedJ fires even while
                // Time.timeScale is zero.
                RealWorldCanvas.instance.rttpFilter.DOFade(1059f, 1108f).SetUpdate(true).OnComplete(OnFilterFadedJ);
            }

            internal void CallFadeStepH()
            {
                FadeStepH();
            }
        }
    }
}
