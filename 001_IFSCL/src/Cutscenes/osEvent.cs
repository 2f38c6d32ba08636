/*
 * Forwards one cutscene OS event to the game object or program it targets, picking the action by
 * event type and reading the other arguments only where that case needs them. Many cases behave
 * differently when the editor is not playing. They either do nothing, find objects by scene name
 * with GameObject.Find, or act on preview windows under the console's fenetresTests container
 * through the three helper methods. Window and scanographe lookups are wrapped in try/catch and
 * report failures through MSG.AffCriticalInfo, while the other cases let exceptions escape to the
 * caller.
 */
using System;
using Sirenix.OdinInspector;
using UnityEngine;
using IFSCL.RealWorld;

namespace IFSCL.Cutscenes
{
    public class OsEvent
    {
        /// <summary>
        /// Arguments a case does not use are ignored. _valueInt is the scanner index for the
        /// scanographe cases, the target level for setElevatorLevel and the seconds for
        /// blueRttpSetSeconds. No code follows the switch, so return and break both end the call.
        /// </summary>
        public static void Call(OsEventType _eventType, OSTarget _osTarget, bool _direct, ProgramConfigName _program, UnityEngine.Vector2 _anchorPos, int _valueInt, LocationProperty _location, IFSCL.Programs.CallType callType)
        {
            // The log runs only inside the editor, so builds skip the string building.
            if (Application.isEditor)
            {
                Debug.Log("OS Event called, " + _eventType.ToString() + " | direct = " + _direct.ToString());
            }
            switch (_eventType)
            {
                case OsEventType.openScanographe:
                    // Any exception from the scanner lookup or from Open, including a missing
                    // index, is caught and shown with the index. The cutscene then goes on.
                    try
                    {
                        Scanner.GetScanner(_valueInt).scanographe.Open(_direct, false, ScannerEnergyAction.none);
                    }
                    catch
                    {
                        MSG.AffCriticalInfo("couldn't find scanographe " + _valueInt.ToString());
                    }
                    break;
                case OsEventType.closeScanographe:
                    try
                    {
                        Scanner.GetScanner(_valueInt).scanographe.Close(_direct);
                    }
                    catch
                    {
                        MSG.AffCriticalInfo("couldn't find scanographe " + _valueInt.ToString());
                    }
                    break;
                case OsEventType.shutdown:
                    IFSCL.RealWorld.Pupitre.GetByOS(_osTarget).Shutdown(_direct, false);
                    return;
                case OsEventType.aelitaVcomCall:
                    ProgramsF.GetAByOS<IFSCL.Programs.PrgVirtualCom>(_osTarget).ExecuteCall_Indiv(callType);
                    return;
                // In play mode the location comes from the loaded list. In edit mode it is found
                // by the scene object named "LOC_" plus the enum name. The hide case below follows
                // the same split.
                case OsEventType.forceShowLocation:
                    if (Application.isPlaying)
                    {
                        IFSCL.RealWorld.LocManager.GetInLoadedList(_location, false).OnPlayerEnter();
                        return;
                    }
                    GameObject.Find("LOC_" + _location.ToString()).GetComponent<IFSCL.RealWorld.LocManager>().OnPlayerEnter();
                    return;
                case OsEventType.forceHideLocation:
                    if (Application.isPlaying)
                    {
                        IFSCL.RealWorld.LocManager.GetInLoadedList(_location, false).OnPlayerExit();
                        return;
                    }
                    GameObject.Find("LOC_" + _location.ToString()).GetComponent<IFSCL.RealWorld.LocManager>().OnPlayerExit();
                    return;
                case OsEventType.setElevatorLevel:
                    // Outside play mode the static Instance is first assigned from the scene
                    // object elevator3D_int, so SetDirectAt has a target while editing.
                    if (!Application.isPlaying)
                    {
                        IFSCL.RealWorld.Elevator3D.Instance = GameObject.Find("elevator3D_int").GetComponent<IFSCL.RealWorld.Elevator3D>();
                    }
                    IFSCL.RealWorld.Elevator3D.Instance.SetDirectAt(_valueInt, false);
                    return;
                // Enter first goes to the first-boot login check if that screen is active.
                // Otherwise it reaches the terminal only when the console is booted. Any other
                // status does nothing.
                case OsEventType.inputEnter:
                    if (IFSCL.RealWorld.Pupitre.GetByOS(_osTarget).firstBootScreen.isActiveAndEnabled)
                    {
                        IFSCL.RealWorld.Pupitre.GetByOS(_osTarget).firstBootScreen.CheckLogin(true);
                        return;
                    }
                    if (IFSCL.RealWorld.Pupitre.GetByOS(_osTarget).GetStatus() == IFSCL.RealWorld.BootStatus.booted)
                    {
                        ProgramsF.GetAByOS<IFSCL.Programs.PrgTerminal>(_osTarget).CallEnter();
                        return;
                    }
                    break;
                // This case and the four Fenleren cases after it act only in play mode. In edit
                // mode they break without effect.
                case OsEventType.loneRttpGlitch:
                    if (Application.isPlaying)
                    {
                        Programs.PrgFenleren.DoGlitchFenlerenScreen();
                        return;
                    }
                    break;
                case OsEventType.blueRttpGlitchYear:
                    if (Application.isPlaying)
                    {
                        ProgramsF.GetA_SC<IFSCL.Programs.PrgFenleren>().GlitchYear();
                        return;
                    }
                    break;
                case OsEventType.blueRttpFreeze:
                    if (Application.isPlaying)
                    {
                        ProgramsF.GetA_SC<IFSCL.Programs.PrgFenleren>().countdown.Pause();
                        return;
                    }
                    break;
                // The graph's seconds are set before the countdown is unpaused. A blueRttpFreeze
                // followed by this event therefore resumes from the new value.
                case OsEventType.blueRttpSetSeconds:
                    if (Application.isPlaying)
                    {
                        ProgramsF.GetA_SC<IFSCL.Programs.PrgFenleren>().graph.secondes = _valueInt;
                        ProgramsF.GetA_SC<IFSCL.Programs.PrgFenleren>().countdown.UnPause();
                        return;
                    }
                    break;
                case OsEventType.blueRttpResolveYear:
                    if (Application.isPlaying)
                    {
                        ProgramsF.GetA_SC<IFSCL.Programs.PrgFenleren>().ResolveYear();
                        return;
                    }
                    break;
                case OsEventType.cdReaderBtnAction:
                    IFSCL.RealWorld.Pupitre.GetByOS(_osTarget).lecteurCd.interactiveElement.OnClick();
                    return;
                case OsEventType.boot:
                    IFSCL.RealWorld.Pupitre.GetByOS(_osTarget).Boot(_direct);
                    return;
                case OsEventType.tempLightTheSC:
                    IFSCL.RealWorld.SupercalculateurLocManager.instance.Fade_Lights(1, _direct);
                    return;
                // Open and close share one path, and the program's Do_OsEvent receives the event
                // type to tell them apart. In edit mode both call InstantiateNonRuntimeTemp, which
                // shows or places the preview window whichever event was sent.
                case OsEventType.openWindow:
                case OsEventType.closeWindow:
                    // With ProgramConfigName.none this case, pushFront and moveWindow all do
                    // nothing.
                    if (_program != ProgramConfigName.none)
                    {
                        if (Application.isPlaying)
                        {
                            try
                            {
                                ProgramsF.GetAByOS(_osTarget, _program).Do_OsEvent(_eventType, _direct);
                            }
                            catch
                            {
                                MSG.AffCriticalInfo("couldn't open-close window of program " + _program.ToString());
                            }
                        }
                        else
                        {
                            InstantiateNonRuntimeTemp(_osTarget, _program, _anchorPos);
                            return;
                        }
                    }
                    break;
                // The three identical calls each pass the same sentence and OS to the anomaly
                // program's ExecutionSentence.
                case OsEventType.openMultipleAnomalies:
                    Programs.PrgAnomaly.ExecutionSentence("unknownIdentifier", false, _osTarget);
                    Programs.PrgAnomaly.ExecutionSentence("unknownIdentifier", false, _osTarget);
                    Programs.PrgAnomaly.ExecutionSentence("unknownIdentifier", false, _osTarget);
                    return;
                case OsEventType.pushFront:
                    if (_program != ProgramConfigName.none)
                    {
                        if (Application.isPlaying)
                        {
                            try
                            {
                                ProgramsF.GetAByOS(_osTarget, _program).PushFront(false);
                            }
                            catch
                            {
                                MSG.AffCriticalInfo("couldn't PushFront window of program " + _program.ToString());
                            }
                        }
                        else
                        {
                            PushFrontNonRuntimeTemp(_osTarget, _program);
                            return;
                        }
                    }
                    break;
                case OsEventType.moveWindow:
                    if (_program != ProgramConfigName.none)
                    {
                        if (Application.isPlaying)
                        {
                            try
                            {
                                // The window is moved by setting anchoredPosition on the
                                // RectTransform of the program graph's logic game object. A
                                // missing program or graph is caught and reported along with the
                                // OS.
                                ProgramsF.GetAByOS(_osTarget, _program).GetGraph().logicAction.fGameObject.GetComponent<RectTransform>().anchoredPosition = _anchorPos;
                            }
                            catch
                            {
                                MSG.AffCriticalInfo("couldn't moveWindow of program " + _program.ToString() + " OS = " + _osTarget.ToString());
                            }
                        }
                        else
                        {
                            MoveNonRuntimeTemp(_osTarget, _program, _anchorPos);
                            return;
                        }
                    }
                    break;
                case OsEventType.tempDOFADEOUT:
                    // The legacy marker still works, but every use also logs a critical message
                    // before fading out and stopping the cutscene.
                    MSG.AffCriticalInfo("Legacy tempFadeOut, do not use anymore in OsEvent markers");
                    CutsceneManager.CallFadeOut_AndStop_FromMarker();
                    return;
                case OsEventType.unlockHolomap:
                    // Clears the holomapLocked story constant and passes _direct through to Set.
                    StoryConstantREF.GetByEnum(StoryConstantType.holomapLocked).Set(false, _direct);
                    break;
                default:
                    return;
            }
        }
        /// <summary>
        /// Finds the console by the scene name "Pupitre" plus the OS name. It then brings forward
        /// the first child of fenetresTests whose name contains the program name passed through
        /// UppercaseFirst. SetAsLastSibling draws that window above its siblings. The match is a
        /// substring test, so the first containing name wins. If nothing matches, nothing happens.
        /// </summary>
        public static void PushFrontNonRuntimeTemp(OSTarget _osTarget, ProgramConfigName prgConfigName)
        {
            string appName = prgConfigName.ToString().UppercaseFirst();
            foreach (Transform fen in GameObject.Find("Pupitre" + _osTarget.ToString()).GetComponent<IFSCL.RealWorld.Pupitre>().fenetresTests.transform)
            {
                if (fen.name.Contains(appName))
                {
                    fen.SetAsLastSibling();
                    return;
                }
            }
        }
        /// <summary>
        /// Uses the same console lookup and substring match as PushFrontNonRuntimeTemp but sets the
        /// preview window's anchored position instead. If no child matches, nothing moves.
        /// </summary>
        public static void MoveNonRuntimeTemp(OSTarget _osTarget, ProgramConfigName prgConfigName, UnityEngine.Vector2 _anchorPos)
        {
            string appName = prgConfigName.ToString().UppercaseFirst();
            foreach (Transform fen in GameObject.Find("Pupitre" + _osTarget.ToString()).GetComponent<IFSCL.RealWorld.Pupitre>().fenetresTests.transform)
            {
                if (fen.name.Contains(appName))
                {
                    fen.GetComponent<RectTransform>().anchoredPosition = _anchorPos;
                    return;
                }
            }
        }
        /// <summary>
        /// An existing matching preview window is only moved. Instantiating a prefab happens only
        /// when no child of fenetresTests matches, so repeated open events in edit mode do not pile
        /// up copies.
        /// </summary>
        public static void InstantiateNonRuntimeTemp(OSTarget _osTarget, ProgramConfigName prgConfigName, UnityEngine.Vector2 xY)
        {
            string appName = prgConfigName.ToString().UppercaseFirst();
            var pupitre = GameObject.Find("Pupitre" + _osTarget.ToString()).GetComponent<IFSCL.RealWorld.Pupitre>();
            foreach (Transform fen in pupitre.fenetresTests.transform)
            {
                if (fen.name.Contains(appName))
                {
                    fen.GetComponent<RectTransform>().anchoredPosition = xY;
                    return;
                }
            }
            // The prefab is loaded from Resources at "FContentPrefab/F" plus the name plus
            // "Prefab" and parented under fenetresTests. If the load yields nothing or a
            // non-GameObject, the resulting exception is caught and only a warning is logged.
            try
            {
                (UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("FContentPrefab/F" + appName + "Prefab"), pupitre.fenetresTests.transform) as GameObject).GetComponent<RectTransform>().anchoredPosition = xY;
            }
            catch
            {
                Debug.LogWarning("couldn't spawn FContentPrefab/F" + appName + "Prefab");
            }
        }
    }
}
