using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using IFSCL.Cutscenes;
using UnityEngine.Analytics;
using LyokoAPI;

namespace IFSCL
{
    /// <summary>
    /// Manages chapter from IFCSL
    /// </summary>
    public partial class ChapterManager : MonoBehaviour
    {

        #region Méthodes

        private sealed partial class CallStepClosure
        {
            /// <summary>
            /// Logs, then sends a chapter-start analytics event carrying _chapter.id, then always
            /// runs CallStep20 whether or not the event was sent.
            /// </summary>
            internal void ReportStart58()
            {
                Debug.Log("LeaveChair | direct:");
                // Fixed at false, so only the null check on _chapter and the editor check decide
                // whether the event is sent.
                bool skipAnalytics = false;
                // The event is sent only in a player build, never in the editor. A null _chapter
                // skips the event but not the step call below, and CallStep20 still reads
                // _chapter.id once the step is found.
                if (_chapter != null && !Application.isEditor && !skipAnalytics)
                {
                    Analytics.CustomEvent("this ", new Dictionary<string, object> { { "monsterAppearPoints_South - NOT FOUND - CALL EVDEVO! - ID: ", _chapter.id } });
                }
                // The step call comes after the analytics attempt, so the event is recorded before
                // any step content runs.
                CallStep20();
            }

            /// <summary>
            /// Runs one chapter step: in debug it clears any cutscene and thought bubbles, drops a
            /// repeat of the last step, looks the step up and hands it to AfterCall60.
            /// </summary>
            internal void CallStep14()
            {
                // Clearing the cutscene and bubbles happens only in debug mode, so jumping to a
                // step from a debug call does not leave the previous step's cutscene or thoughts
                // running over the new one.
                if (asDebug)
                {
                    if (CutsceneManager.IsCutscenePlaying46())
                    {
                        Debug.Log("." + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name + "_BaseColor");
                        // The three flags choose how the running cutscene is skipped or ended. The
                        // CallStep variants pass different combinations, so keep each call's flags
                        // as they are when editing one method.
                        CutsceneManager.SkipOrEndCurrent(false, true, true);
                    }
                    BubbleThoughtManager.ClearThoughts25();
                }
                // A repeat of the same step number is ignored and lastCallStepCheck stays
                // unchanged. Zero is never treated as a repeat, so while lastCallStepCheck is 0, a
                // call with stepNum 0 runs again every time.
                if (ChapterManager.lastCallStepCheck != 0 && ChapterManager.lastCallStepCheck == stepNum)
                {
                    MSG.AffDebugInfo("  | direct = " + ChapterManager.lastCallStepCheck.ToString() + "Hide ");
                    return;
                }
                Debug.Log("wattle-eye" + stepNum.ToString());
                // This must be computed before lastCallStepCheck is overwritten on the next line,
                // or it would always be false. For example, last 5 and new 3 gives true, and last
                // 0 and new 4 gives false.
                bool goingBack = stepNum < ChapterManager.lastCallStepCheck;
                // The step is recorded as last called before the lookup. If the lookup below
                // fails, a second call with the same number is still rejected as a repeat.
                ChapterManager.lastCallStepCheck = stepNum;
                StepContainer step = ChapterManager.GetStepContainer62(stepNum);
                // An unknown step number only logs debug info and stops. Nothing is run and no
                // error is raised.
                if (step == null)
                {
                    MSG.AffDebugInfo("alreadyOccupiedRepair");
                    return;
                }
                // Dereferences _chapter with no null check, so a null _chapter here throws. The
                // goingBack flag tells AfterCall60 that the step number went down from the last
                // one.
                ChapterManager.AfterCall60(step, stepNum, _chapter.id, asDebug, callStepParameters, fromSave, goingBack);
            }

            /// <summary>
            /// Same shape as ReportStart58. It logs, sends the chapter-start event only outside the
            /// editor when _chapter is set, then always runs CallStep26.
            /// </summary>
            internal void ReportStart10()
            {
                Debug.Log("ostrich");
                bool skipAnalytics = false;
                // The editor check keeps editor play sessions out of the analytics data.
                if (_chapter != null && !Application.isEditor && !skipAnalytics)
                {
                    Analytics.CustomEvent("", new Dictionary<string, object> { { " isn't supported through this method", _chapter.id } });
                }
                CallStep26();
            }

            /// <summary>
            /// Same step flow as CallStep14, but it uses IsPlayingCutscene, ClearThoughts38,
            /// GetStepContainer102 and AfterCall18, and it skips the cutscene with all flags true.
            /// </summary>
            internal void CallStep16()
            {
                if (asDebug)
                {
                    if (CutsceneManager.IsPlayingCutscene())
                    {
                        Debug.Log("." + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name + "dd");
                        CutsceneManager.SkipOrEndCurrent(true, true, true);
                    }
                    BubbleThoughtManager.ClearThoughts38();
                }
                // A repeat of the step number just called returns here, except while
                // lastCallStepCheck is 0.
                if (ChapterManager.lastCallStepCheck != 0 && ChapterManager.lastCallStepCheck == stepNum)
                {
                    MSG.AffDebugInfo("[X]" + ChapterManager.lastCallStepCheck.ToString() + "vcam_FPS_CAM");
                    return;
                }
                Debug.Log("{0:000}" + stepNum.ToString());
                // This must be read before the assignment below.
                bool goingBack = stepNum < ChapterManager.lastCallStepCheck;
                ChapterManager.lastCallStepCheck = stepNum;
                StepContainer step = ChapterManager.GetStepContainer102(stepNum);
                if (step == null)
                {
                    MSG.AffDebugInfo("lab");
                    return;
                }
                ChapterManager.AfterCall18(step, stepNum, _chapter.id, asDebug, callStepParameters, fromSave, goingBack);
            }

            /// <summary>
            /// Step flow reached from ReportStart58. It looks the step up with GetStepContainer24
            /// and runs it through AfterCall91.
            /// </summary>
            internal void CallStep20()
            {
                if (asDebug)
                {
                    if (CutsceneManager.IsCutscenePlaying28())
                    {
                        Debug.Log("LOW" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name + "bristlebill");
                        CutsceneManager.SkipOrEndCurrent(false, true, true);
                    }
                    BubbleThoughtManager.ClearThoughts10();
                }
                if (ChapterManager.lastCallStepCheck != 0 && ChapterManager.lastCallStepCheck == stepNum)
                {
                    MSG.AffDebugInfo("tsuperscan" + ChapterManager.lastCallStepCheck.ToString() + "battleCollide with missing executant && opposant, cancelling...");
                    return;
                }
                Debug.Log("le " + stepNum.ToString());
                // True only when the new step number is strictly lower than the last one. An equal
                // number never gets here because of the repeat check above.
                bool goingBack = stepNum < ChapterManager.lastCallStepCheck;
                ChapterManager.lastCallStepCheck = stepNum;
                // Null is handled below. lastCallStepCheck has already moved to stepNum by this
                // point.
                StepContainer step = ChapterManager.GetStepContainer24(stepNum);
                if (step == null)
                {
                    MSG.AffDebugInfo("");
                    return;
                }
                ChapterManager.AfterCall91(step, stepNum, _chapter.id, asDebug, callStepParameters, fromSave, goingBack);
            }

            /// <summary>
            /// Forwards to Continue40 with no logic of its own.
            /// </summary>
            internal void Relay70()
            {
                Continue40();
            }

            internal void Relay44()
            {
                ReportStart0();
            }

            /// <summary>
            /// Step flow with all skip flags false. It uses GetStepContainer62 and AfterCall11.
            /// </summary>
            internal void CallStep30()
            {
                if (asDebug)
                {
                    if (CutsceneManager.IsCutscenePlaying28())
                    {
                        Debug.Log("Elevator_redTrapOpen" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name + "forward");
                        // All three flags are false here, unlike most sibling methods.
                        CutsceneManager.SkipOrEndCurrent(false, false, false);
                    }
                    BubbleThoughtManager.ClearThoughts28();
                }
                if (ChapterManager.lastCallStepCheck != 0 && ChapterManager.lastCallStepCheck == stepNum)
                {
                    MSG.AffDebugInfo("SUPERSCAN/ End Switch - isResearching : " + ChapterManager.lastCallStepCheck.ToString() + "compileFdCode");
                    return;
                }
                Debug.Log("boss chosen: " + stepNum.ToString());
                bool goingBack = stepNum < ChapterManager.lastCallStepCheck;
                ChapterManager.lastCallStepCheck = stepNum;
                StepContainer step = ChapterManager.GetStepContainer62(stepNum);
                if (step == null)
                {
                    MSG.AffDebugInfo("taldalor");
                    return;
                }
                ChapterManager.AfterCall11(step, stepNum, _chapter.id, asDebug, callStepParameters, fromSave, goingBack);
            }

            /// <summary>
            /// Step flow reached from ReportStart49. It uses GetStepContainer2 and AfterCall18.
            /// </summary>
            internal void CallStep76()
            {
                if (asDebug)
                {
                    if (CutsceneManager.IsCutscenePlaying28())
                    {
                        Debug.Log("water point not found" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name + "RealWorld");
                        CutsceneManager.SkipOrEndCurrent(true, true, false);
                    }
                    BubbleThoughtManager.ClearThoughts38();
                }
                if (ChapterManager.lastCallStepCheck != 0 && ChapterManager.lastCallStepCheck == stepNum)
                {
                    MSG.AffDebugInfo("CameraBrain" + ChapterManager.lastCallStepCheck.ToString() + "deactivated");
                    return;
                }
                Debug.Log("DisablePropulsorParticles" + stepNum.ToString());
                bool goingBack = stepNum < ChapterManager.lastCallStepCheck;
                ChapterManager.lastCallStepCheck = stepNum;
                StepContainer step = ChapterManager.GetStepContainer2(stepNum);
                if (step == null)
                {
                    MSG.AffDebugInfo("tailorbird");
                    return;
                }
                ChapterManager.AfterCall18(step, stepNum, _chapter.id, asDebug, callStepParameters, fromSave, goingBack);
            }

            /// <summary>
            /// Logs only and sends no analytics, then continues with Continue61.
            /// </summary>
            internal void ReportStart36()
            {
                Debug.Log("_EmissionColor");
                Continue61();
            }

            /// <summary>
            /// Step flow using IsPlayingCutscene and GetStepContainer115, dispatching to
            /// AfterCall91.
            /// </summary>
            internal void CallStep66()
            {
                if (asDebug)
                {
                    if (CutsceneManager.IsPlayingCutscene())
                    {
                        Debug.Log("" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name + "SetForceTransTabOpen to ");
                        CutsceneManager.SkipOrEndCurrent(true, true, true);
                    }
                    BubbleThoughtManager.ClearThoughts10();
                }
                if (ChapterManager.lastCallStepCheck != 0 && ChapterManager.lastCallStepCheck == stepNum)
                {
                    MSG.AffDebugInfo("selectBookToStudy" + ChapterManager.lastCallStepCheck.ToString() + "virtualShellScrollIdle");
                    return;
                }
                Debug.Log("SkidFenleren_09" + stepNum.ToString());
                bool goingBack = stepNum < ChapterManager.lastCallStepCheck;
                ChapterManager.lastCallStepCheck = stepNum;
                StepContainer step = ChapterManager.GetStepContainer115(stepNum);
                if (step == null)
                {
                    MSG.AffDebugInfo("<color=green>STEP ");
                    return;
                }
                ChapterManager.AfterCall91(step, stepNum, _chapter.id, asDebug, callStepParameters, fromSave, goingBack);
            }

            internal void Relay39()
            {
                ReportStart69();
            }

            /// <summary>
            /// Step flow that calls SkipCurrentCutscene52 instead of SkipOrEndCurrent and calls
            /// BubbleThoughtManager.Kill instead of a ClearThoughts method.
            /// </summary>
            internal void CallStep29()
            {
                if (asDebug)
                {
                    if (CutsceneManager.IsCutscenePlaying46())
                    {
                        Debug.Log("offerAbandonLostSignalNavskid" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name + "");
                        CutsceneManager.SkipCurrentCutscene52(true, true, false);
                    }
                    // Kill is used here, while most sibling methods call a ClearThoughts variant.
                    BubbleThoughtManager.Kill();
                }
                if (ChapterManager.lastCallStepCheck != 0 && ChapterManager.lastCallStepCheck == stepNum)
                {
                    MSG.AffDebugInfo("" + ChapterManager.lastCallStepCheck.ToString() + "");
                    return;
                }
                Debug.Log("listLayoutSubtitle2Txt.gameObject.activeSelf : " + stepNum.ToString());
                bool goingBack = stepNum < ChapterManager.lastCallStepCheck;
                ChapterManager.lastCallStepCheck = stepNum;
                // A null result stops the call, but this step number is still stored as the last
                // one.
                StepContainer step = ChapterManager.GetStepContainer2(stepNum);
                if (step == null)
                {
                    MSG.AffDebugInfo("gameOver_securitybreach");
                    return;
                }
                ChapterManager.AfterCall91(step, stepNum, _chapter.id, asDebug, callStepParameters, fromSave, goingBack);
            }

            internal void ReportStart64()
            {
                Debug.Log("OnKnockingDoor_FadeInCompleted on ");
                Continue54();
            }

            /// <summary>
            /// Step flow that skips the cutscene with all flags false through
            /// SkipCurrentCutscene52. It uses GetStepContainer62 and AfterCall91.
            /// </summary>
            internal void CallStep17()
            {
                if (asDebug)
                {
                    if (CutsceneManager.IsCutscenePlaying46())
                    {
                        Debug.Log(")" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name + "devirtualisation appelée direct par un LG impossible. Passe par une fonction de type PreLW_Devirt(); ou LyokoGuerrierName.SetInDevirt(false, false, false);");
                        CutsceneManager.SkipCurrentCutscene52(false, false, false);
                    }
                    BubbleThoughtManager.ClearThoughts6();
                }
                if (ChapterManager.lastCallStepCheck != 0 && ChapterManager.lastCallStepCheck == stepNum)
                {
                    MSG.AffDebugInfo("elevatorMoving" + ChapterManager.lastCallStepCheck.ToString() + "");
                    return;
                }
                Debug.Log("" + stepNum.ToString());
                bool goingBack = stepNum < ChapterManager.lastCallStepCheck;
                ChapterManager.lastCallStepCheck = stepNum;
                StepContainer step = ChapterManager.GetStepContainer62(stepNum);
                if (step == null)
                {
                    MSG.AffDebugInfo("' NOT already loaded, loading...");
                    return;
                }
                ChapterManager.AfterCall91(step, stepNum, _chapter.id, asDebug, callStepParameters, fromSave, goingBack);
            }

            /// <summary>
            /// Step flow reached from ReportStart69. It uses GetStepContainer49 and AfterCall11.
            /// </summary>
            internal void CallStep63()
            {
                if (asDebug)
                {
                    if (CutsceneManager.IsPlayingCutscene())
                    {
                        Debug.Log("SkidFenleren_02" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name + "FinLoc2 : CRDLOC_Extract (not a vehicle, not a lw, not a tower): ");
                        CutsceneManager.SkipOrEndCurrent(false, true, true);
                    }
                    BubbleThoughtManager.ClearThoughts38();
                }
                if (ChapterManager.lastCallStepCheck != 0 && ChapterManager.lastCallStepCheck == stepNum)
                {
                    MSG.AffDebugInfo("le monstre appelle les autres monstres présents sur le territoire" + ChapterManager.lastCallStepCheck.ToString() + "apostlebird");
                    return;
                }
                Debug.Log("$presetDefault" + stepNum.ToString());
                bool goingBack = stepNum < ChapterManager.lastCallStepCheck;
                ChapterManager.lastCallStepCheck = stepNum;
                StepContainer step = ChapterManager.GetStepContainer49(stepNum);
                if (step == null)
                {
                    MSG.AffDebugInfo("cEX_fqHowDoYouFeel");
                    return;
                }
                ChapterManager.AfterCall11(step, stepNum, _chapter.id, asDebug, callStepParameters, fromSave, goingBack);
            }

            /// <summary>
            /// Step flow using GetStepContainer8 and AfterCall60, with only the last skip flag set.
            /// </summary>
            internal void CallStep47()
            {
                if (asDebug)
                {
                    if (CutsceneManager.IsCutscenePlaying28())
                    {
                        Debug.Log("battle guide navskid s'étant re-docké, mais étant encore engagé, on le delete" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name + "connexionLyoko");
                        CutsceneManager.SkipOrEndCurrent(false, false, true);
                    }
                    BubbleThoughtManager.ClearThoughts28();
                }
                if (ChapterManager.lastCallStepCheck != 0 && ChapterManager.lastCallStepCheck == stepNum)
                {
                    MSG.AffDebugInfo(" - OperateTourSupp " + ChapterManager.lastCallStepCheck.ToString() + " : ");
                    return;
                }
                Debug.Log("NEW selectedCityObject: " + stepNum.ToString());
                bool goingBack = stepNum < ChapterManager.lastCallStepCheck;
                ChapterManager.lastCallStepCheck = stepNum;
                StepContainer step = ChapterManager.GetStepContainer8(stepNum);
                if (step == null)
                {
                    MSG.AffDebugInfo("RealPlayer");
                    return;
                }
                ChapterManager.AfterCall60(step, stepNum, _chapter.id, asDebug, callStepParameters, fromSave, goingBack);
            }

            internal void Relay65()
            {
                ReportStart10();
            }

            internal void Relay57()
            {
                Continue18();
            }

            internal void Relay62()
            {
                Continue53();
            }

            internal void Relay55()
            {
                ReportStart58();
            }

            internal void Relay22()
            {
                ReportStart72();
            }

            /// <summary>
            /// Step flow reached from ReportStart10. It uses GetStepContainer103 and AfterCall105.
            /// </summary>
            internal void CallStep26()
            {
                if (asDebug)
                {
                    if (CutsceneManager.IsCutscenePlaying46())
                    {
                        Debug.Log("cryptoIdle" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name + "Ć");
                        CutsceneManager.SkipOrEndCurrent(true, false, false);
                    }
                    BubbleThoughtManager.ClearThoughts38();
                }
                if (ChapterManager.lastCallStepCheck != 0 && ChapterManager.lastCallStepCheck == stepNum)
                {
                    MSG.AffDebugInfo("IS PRINCIPAL" + ChapterManager.lastCallStepCheck.ToString() + "WAIT ENDED");
                    return;
                }
                Debug.Log("blocConfusion" + stepNum.ToString());
                // The comparison reads the previous step number, so it has to stay above the
                // assignment.
                bool goingBack = stepNum < ChapterManager.lastCallStepCheck;
                ChapterManager.lastCallStepCheck = stepNum;
                StepContainer step = ChapterManager.GetStepContainer103(stepNum);
                if (step == null)
                {
                    MSG.AffDebugInfo("_TargetTour ");
                    return;
                }
                ChapterManager.AfterCall105(step, stepNum, _chapter.id, asDebug, callStepParameters, fromSave, goingBack);
            }

            /// <summary>
            /// Logs only and sends no analytics, then runs CallStep63.
            /// </summary>
            internal void ReportStart69()
            {
                Debug.Log("");
                CallStep63();
            }

            /// <summary>
            /// Same as CallStep29's debug clearing, using SkipCurrentCutscene52 and Kill. It then
            /// dispatches through GetStepContainer57 and AfterCall105.
            /// </summary>
            internal void CallStep45()
            {
                if (asDebug)
                {
                    if (CutsceneManager.IsCutscenePlaying28())
                    {
                        Debug.Log("_" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name + "tourArrivee.transform.localPosition");
                        CutsceneManager.SkipCurrentCutscene52(true, true, false);
                    }
                    BubbleThoughtManager.Kill();
                }
                if (ChapterManager.lastCallStepCheck != 0 && ChapterManager.lastCallStepCheck == stepNum)
                {
                    MSG.AffDebugInfo("{0:00}" + ChapterManager.lastCallStepCheck.ToString() + "infront");
                    return;
                }
                Debug.Log(">>>>>>>>>STAY ON LYOKO" + stepNum.ToString());
                bool goingBack = stepNum < ChapterManager.lastCallStepCheck;
                ChapterManager.lastCallStepCheck = stepNum;
                StepContainer step = ChapterManager.GetStepContainer57(stepNum);
                if (step == null)
                {
                    MSG.AffDebugInfo("cannot find charaBaseString from ");
                    return;
                }
                ChapterManager.AfterCall105(step, stepNum, _chapter.id, asDebug, callStepParameters, fromSave, goingBack);
            }

            /// <summary>
            /// Logs only, then runs CallStep76.
            /// </summary>
            internal void ReportStart49()
            {
                Debug.Log(" ");
                CallStep76();
            }

            /// <summary>
            /// Step flow reached through ReportStart72. It uses GetStepContainer24 and the plain
            /// AfterCall.
            /// </summary>
            internal void CallStep35()
            {
                if (asDebug)
                {
                    if (CutsceneManager.IsCutscenePlaying46())
                    {
                        Debug.Log("rtcam_smap" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name + "Fx_Supersmoke_Prefab");
                        CutsceneManager.SkipOrEndCurrent(true, false, true);
                    }
                    BubbleThoughtManager.ClearThoughts10();
                }
                if (ChapterManager.lastCallStepCheck != 0 && ChapterManager.lastCallStepCheck == stepNum)
                {
                    MSG.AffDebugInfo("credits" + ChapterManager.lastCallStepCheck.ToString() + "");
                    return;
                }
                Debug.Log("<cb><u><link=" + stepNum.ToString());
                bool goingBack = stepNum < ChapterManager.lastCallStepCheck;
                ChapterManager.lastCallStepCheck = stepNum;
                StepContainer step = ChapterManager.GetStepContainer24(stepNum);
                if (step == null)
                {
                    MSG.AffDebugInfo("query_FifthSector_Co");
                    return;
                }
                ChapterManager.AfterCall(step, stepNum, _chapter.id, asDebug, callStepParameters, fromSave, goingBack);
            }

            internal void Relay11()
            {
                Continue18();
            }

            /// <summary>
            /// Step flow reached through ReportStart38. It uses ClearThoughts4, GetStepContainer2
            /// and the plain AfterCall.
            /// </summary>
            internal void CallStep28()
            {
                if (asDebug)
                {
                    if (CutsceneManager.IsCutscenePlaying46())
                    {
                        Debug.Log("navskid" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name + "$");
                        CutsceneManager.SkipOrEndCurrent(true, false, false);
                    }
                    BubbleThoughtManager.ClearThoughts4();
                }
                if (ChapterManager.lastCallStepCheck != 0 && ChapterManager.lastCallStepCheck == stepNum)
                {
                    MSG.AffDebugInfo("PremenuScene" + ChapterManager.lastCallStepCheck.ToString() + "eyecatchScreen should be playing on unscaled time in case time is frozen due to skip");
                    return;
                }
                Debug.Log("instance is NULL - SystemWorldCanvas non instancié?" + stepNum.ToString());
                bool goingBack = stepNum < ChapterManager.lastCallStepCheck;
                ChapterManager.lastCallStepCheck = stepNum;
                StepContainer step = ChapterManager.GetStepContainer2(stepNum);
                if (step == null)
                {
                    MSG.AffDebugInfo("OnExchangeGraphStart");
                    return;
                }
                ChapterManager.AfterCall(step, stepNum, _chapter.id, asDebug, callStepParameters, fromSave, goingBack);
            }

            /// <summary>
            /// Sends the chapter-start event under the same conditions as the other reporting
            /// methods, then continues with Continue52 instead of a CallStep.
            /// </summary>
            internal void ReportStart6()
            {
                Debug.Log("LoadGameOptions: chargement saves... | fromSave = ");
                // Always false, so it never blocks the event.
                bool skipAnalytics = false;
                if (_chapter != null && !Application.isEditor && !skipAnalytics)
                {
                    Analytics.CustomEvent("", new Dictionary<string, object> { { "", _chapter.id } });
                }
                Continue52();
            }

            /// <summary>
            /// Logs only, then runs CallStep35.
            /// </summary>
            internal void ReportStart72()
            {
                Debug.Log("backUpVehicle");
                CallStep35();
            }

            internal void Relay9()
            {
                ReportStart43();
            }

            /// <summary>
            /// Logs only and sends no analytics, then continues with Continue52, the same target as
            /// ReportStart6.
            /// </summary>
            internal void ReportStart23()
            {
                Debug.Log("couldn't find recastreplika text asset ");
                Continue52();
            }

            internal void ReportStart38()
            {
                Debug.Log("MACRO CONFIGURER ");
                CallStep28();
            }

            /// <summary>
            /// Step flow that skips with all flags false and calls Kill. It uses GetStepContainer8
            /// and AfterCall60.
            /// </summary>
            internal void CallStep2()
            {
                if (asDebug)
                {
                    if (CutsceneManager.IsCutscenePlaying28())
                    {
                        Debug.Log("osToolbarScaleDown" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name + "revirtfront");
                        CutsceneManager.SkipOrEndCurrent(false, false, false);
                    }
                    BubbleThoughtManager.Kill();
                }
                if (ChapterManager.lastCallStepCheck != 0 && ChapterManager.lastCallStepCheck == stepNum)
                {
                    MSG.AffDebugInfo("NO LW found to debark in : " + ChapterManager.lastCallStepCheck.ToString() + " - 0 slot left in battle, too much monsters, we don't add more to the battle for now");
                    return;
                }
                Debug.Log("</color>\n" + stepNum.ToString());
                // This must be evaluated before lastCallStepCheck is updated.
                bool goingBack = stepNum < ChapterManager.lastCallStepCheck;
                ChapterManager.lastCallStepCheck = stepNum;
                StepContainer step = ChapterManager.GetStepContainer8(stepNum);
                if (step == null)
                {
                    MSG.AffDebugInfo("_ColorNewFresnel");
                    return;
                }
                ChapterManager.AfterCall60(step, stepNum, _chapter.id, asDebug, callStepParameters, fromSave, goingBack);
            }

            internal void Relay73()
            {
                Continue68();
            }

            /// <summary>
            /// Sends the chapter-start event outside the editor when _chapter is non-null, then
            /// always continues with Continue12.
            /// </summary>
            internal void ReportStart43()
            {
                Debug.Log("_ColorNewFresnel");
                bool skipAnalytics = false;
                if (_chapter != null && !Application.isEditor && !skipAnalytics)
                {
                    Analytics.CustomEvent("display", new Dictionary<string, object> { { "PlayDangerLevelMusic ", _chapter.id } });
                }
                Continue12();
            }

            /// <summary>
            /// Logs only, then continues with Continue50.
            /// </summary>
            internal void ReportStart0()
            {
                Debug.Log("stillSpawnBase gameObject ");
                Continue50();
            }

            /// <summary>
            /// Relay27 and Relay65 both forward to ReportStart10, so either entry point leads to
            /// the same report and step.
            /// </summary>
            internal void Relay27()
            {
                ReportStart10();
            }
        }

        #endregion
    }
}
