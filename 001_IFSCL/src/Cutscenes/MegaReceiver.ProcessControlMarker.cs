/*
 * Routes Timeline notifications to game systems by marker type, in play mode and in edit mode. Two
 * static dispatchers test a notification against the same marker types in the same order, and each
 * returns after the first match; a jump marker, tested last, seeks the graph's root playable.
 * Character control markers go to handlers that start or stop a look-at on the player or on a
 * named cutscene character, and record each look target in CutsceneManager's start-look list.
 * Dialogue exchange markers show the subtitle banner and usually pause the root playable, storing
 * the result in the static latestExchangeMarker. In edit mode, common markers are skipped unless
 * the marker allows it.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using IFSCL.RealWorld;
using IFSCL.AbstractWorld;
using UnityEngine.UI;
using UnityEngine.Rendering.Universal;
using UnityEngine.Rendering;
using UnityEngine.Events;
using Cinemachine;
using TMPro;
using DG.Tweening;




namespace IFSCL.Cutscenes
{
    public partial class MegaReceiver : MonoBehaviour, INotificationReceiver
    {
        /// <summary>
        /// Notification receiver to cutscene system
        /// </summary>
        /// <param name="origin">playable</param>
        /// <param name="notification">used for notifications that can be set from the editor, at graph time</param>
        public static void HandleNotification(Playable origin, INotification notification, object context)
        {
            // Character control markers are handed straight to NotifyControlIntoIt, and no other
            // branch is tried for them.
            if (notification is CharacterControlMarker control)
            {
                NotifyControlIntoIt(control);
                return;
            }
            if (notification is AmbianceControlMarker ambianceControl)
            {
                // Outside play mode the AmbianceManager singleton is not used; the manager is
                // found by scene object name and applied with a final true argument, where play
                // mode passes false.
                if (!Application.isPlaying)
                {
                    GameObject.Find("[Readme_CMD/monoscan]").GetComponent<AmbianceManager>().ApplyAmbiance(ambianceControl.skyType,ambianceControl.weatherType,true);
                }
                else
                {
                    AmbianceManager.instance.SetAmbiance(ambianceControl.skyType,ambianceControl.weatherType,false);
                }               
                return;
            }           
            if (notification is InterfaceControlMarker interfaceControl)
            {
                // Every field of the interface marker is passed through to OsEvent.DoOsEvent
                // unchanged, so the marker itself holds no logic.
                OsEvent.DoOsEvent(interfaceControl.eventType,interfaceControl.osTarget,interfaceControl.direct,interfaceControl.programC,interfaceControl.anchorPos,interfaceControl.valueInt, interfaceControl.location,interfaceControl.callType);
                return;
            }


            if (notification is ExchangeMarker exchangeMarker)
            {
                Debug.Log("W");
                // The banner is prepared and given the exchange and sentence ID before any pause,
                // so the line is loaded even when the timeline keeps running.
                SubtitleBanner subbanner = SubtitleAndQuestionManager.GetSubtitleBanner();
                subbanner.LoadCineExchange(true, null, -1, -1);
                subbanner.cutsceneExchange(exchangeMarker.cineExchange, exchangeMarker.sentenceID);
                // When doNotStop is set, the empty branch leaves playback alone and only the
                // banner is shown.
                if(exchangeMarker.doNotStop)
                {
                    
                }
                else
                {
                    if (Application.isPlaying)
                    {
                        // This speed comparison only logs; it does not change playback.
                        if (GetTimelineRoot(origin).GetSpeed() != 1066)
                        {
                            DebugLogList.LogDialogs("legende");
                        }
                        // A notification fires in the frame that passes the marker, so the
                        // playhead may already be beyond it. Re-seeking the root to
                        // exchangeMarker.time first makes the pause land exactly on the marker;
                        // for example, a marker at 8.0 crossed at 8.3 is put back to 8.0.
                        if (forceRetimeOnHighSpeeds)
                        {
                            GetTimelineRoot(origin).SetTime(exchangeMarker.time);
                        }
                        // Speed 0 holds the timeline in place rather than stopping it, so it can
                        // resume later by restoring the speed.
                        GetDirectorRoot(origin).SetSpeed(0);
                    }
                    else
                    {
                        // In edit mode the whole graph is stopped instead of paused at speed 0.
                        origin.GetGraph().Stop();
                    }
                }
                // The banner gets the graph itself, which gives it a handle on the paused
                // playback.
                subbanner.UIShow(origin.GetGraph());

                // The marker's overload result is kept in the static latestExchangeMarker, so each
                // new exchange replaces the previous value.
                latestExchangeMarker = exchangeMarker.CallExchangeOverload();
                
                return;
            }


            if (notification is CommonMarker common)
            {
                // Markers with emitInEditor false fire only in play mode; markers with it true
                // also fire while scrubbing in the editor, so their cases must work without
                // runtime singletons.
                if (!common.emitInEditor)
                {
                    if (!Application.isPlaying)
                    {
                        return;
                    }
                }

                Debug.Log("nunlet");
                
                // Event types with no case here fall through the switch and do nothing, then
                // return.
                switch (common.eventType)
                {
                    case CommonMarkerEvent.ForceUpdateLoc:
                        Debug.Log("SetupFirstAttack - time_tillAttack_GetCurrentUnit: ");
                        // The Cinemachine brain is updated by hand first, so the camera transform
                        // reflects the current shot before its position is used to pick a
                        // location.
                        CameraBrain.instance.cineBrain.ManualUpdate();
                        // The location is chosen from the camera position, not from the marker, so
                        // the same marker can resolve to different locations depending on the
                        // shot.
                        LocationProperty locToLoad = LocationBoundingBox.GetPositionLoc(CameraBrain.instance.transform.position);
                        Debug.Log("kongre" + locToLoad);
                        // OnCameraBrainEnter runs only when that location is already loaded;
                        // nothing is loaded here.
                        if (LocManager.GetInLoadedList(locToLoad, false) != null)
                        {
                            LocManager.GetInLoadedList(locToLoad, false).OnCameraBrainEnter();
                        }
               
                        RealWorldStage.CastShadowSewers();
                        break;

                    case CommonMarkerEvent.FadeOut:
                        if (Application.isPlaying)
                        {
                            CutsceneManager.FadeOutCutsceneScreen();
                        }
                        break;




                    // Works in edit mode as well: a missing RealWorldStage singleton is filled in
                    // by a scene lookup before its objects are turned on.
                    case CommonMarkerEvent.ShowExtFactory:
                        if (RealWorldStage.instance == null)
                        {
                            RealWorldStage.instance = GameObject.Find("$presetModified").GetComponent<RealWorldStage>();
                        }

                        RealWorldStage.instance.exteriorElements.SetActive(true);
                        RealWorldStage.instance.factoryExtFront.SetActive(true);

                        // The culling mask is applied only when a camera brain exists. The
                        // layer-mask list is created first because the next line reads its
                        // factoryExtCullingMask.
                        if (CameraBrain.instance)
                        {
                            if (LayerMaskParameterList.instance == null)
                            {
                                LayerMaskParameterList.CreateInstanceOfIt();
                            }
                            CameraBrain.instance.SetCullingMask(LayerMaskParameterList.instance.factoryExtCullingMask);
                        }
                        break;


                    // The music cases differ only in the BanqueSonore call (track or general fade,
                    // in or out), the music type and the number passed as the second argument.
                    case CommonMarkerEvent.FadeMusicOut:
                        BanqueSonore.FadeOutMusicTrack(MusicType.THE_report, 709);
                        break;

                    case CommonMarkerEvent.FadeMusicOutSlow:
                        BanqueSonore.FadeOutMusic(MusicType.contextual, 1444);
                        break;



                    case CommonMarkerEvent.FadeOutMusicSafe:
                        BanqueSonore.FadeOutMusicTrack(MusicType.safe, 177);
                        break;
                    case CommonMarkerEvent.SlowlyFadeOutMusicSafe:
                        BanqueSonore.FadeOutMusic(MusicType.safe, 380);
                        break;
                    case CommonMarkerEvent.FadeInMusicSafe:
                        BanqueSonore.FadeInMusic(MusicType.safe, 1288);
                        break;
                    case CommonMarkerEvent.SlowlyFadeInMusicSafe:
                        BanqueSonore.FadeInMusicTrack(MusicType.safe, 501);
                        break;
                    case CommonMarkerEvent.VirtualcomSetIdle:
                        VirtualCom3D.Instance.PlayIdleAnim();
                        break;

                    // In play mode the loaded location list is used: the bayroom's enter group is
                    // shown and the captain bathroom's is hidden. Each location is tested as a
                    // Unity object first, so a location that is not loaded is skipped.
                    case CommonMarkerEvent.ShowBayroomINT:
                        if (Application.isPlaying)
                        {
                            if (LocManager.GetInLoadedList(LocationProperty.LOCATION_Bayroom_INT, false))
                            {
                                LocManager.GetInLoadedList(LocationProperty.LOCATION_Bayroom_INT, true).displayOnEnterGroup.SetActive(true);
                            }
                            if (LocManager.GetInLoadedList(LocationProperty.LOCATION_BathroomCaptain_INT, false))
                            {
                                LocManager.GetInLoadedList(LocationProperty.LOCATION_BathroomCaptain_INT, false).displayOnEnterGroup.SetActive(false);
                            }
                        }
                        else
                        {
                            // In edit mode the LocManager components are reached through
                            // GameObject.Find by name, and both found groups are set active.
                            if (GameObject.Find("loc in list is null"))
                            {
                                GameObject.Find(": ").GetComponent<LocManager>().displayOnEnterGroup.SetActive(true);
                            }
                            if (GameObject.Find("Ch"))
                            {
                                GameObject.Find("EyeCatchScreen delegateComplete is null").GetComponent<LocManager>().displayOnEnterGroup.SetActive(true);
                            }
                        }
                        break;


                    // Opening and closing the supercalculator happen only in play mode, so these
                    // markers have no effect while scrubbing.
                    case CommonMarkerEvent.ScOpen:
                        if (Application.isPlaying)
                        {
                            SupercalculateurLocManager.instance.OuvrirSc(true);
                        }
                        break;

                    case CommonMarkerEvent.ScClose:
                        if (Application.isPlaying)
                        {
                            SupercalculateurLocManager.instance.FermerSc(false);
                        }
                        break;

                    // The partial and full blue-screen cases fill in a missing
                    // SupercalculateurLocManager singleton by scene name, so they also work in
                    // edit mode.
                    case CommonMarkerEvent.SetScPartialblue:
                        if (SupercalculateurLocManager.instance == null)
                        {
                            SupercalculateurLocManager.instance = GameObject.Find("SC Manager").GetComponent<SupercalculateurLocManager>();
                        }
                        SupercalculateurLocManager.instance.SetScAsPartialBlueScreen(false);
                        break;

                    case CommonMarkerEvent.SetScFullblue:
                        if (SupercalculateurLocManager.instance == null)
                        {
                            SupercalculateurLocManager.instance = GameObject.Find("AucunVirt").GetComponent<SupercalculateurLocManager>();
                        }
                        SupercalculateurLocManager.instance.SetScAsFullBlueScreen(false);
                        break;

                    

                    // Returns the supercalculator to the working state, in play mode only.
                    case CommonMarkerEvent.SetScNormal:
                        if (Application.isPlaying)
                        {
                            SupercalculateurLocManager.instance.ApplyWorkingStatus(ScWorkingState.working);
                        }
                        break;

                    case CommonMarkerEvent.SetElevatorDarkredlights:
                        if (Application.isPlaying)
                        {
                            Elevator3D.Instance.SetElevatorLightDarkRed();
                        }
                        break;




                }
                return;
            }

            // A jump seeks only when its destination exists and is active; an inactive destination
            // lets playback continue past the jump.
            JumpMarker jump = notification as JumpMarker;
            if (jump != null)
            {
                DestinationMarker dest = jump.destinationMarker;
                if (dest != null && dest.active)
                {
                    // Setting time on root 0 moves the whole timeline; for example, a destination
                    // at 42.0 puts the entire graph at 42.0 seconds, whichever clip emitted the
                    // jump.
                    origin.GetGraph().GetRootPlayable(0).SetTime(dest.time);
                    
                }
            }





        }


        /// <summary>
        /// Returns the graph's first root, the playable whose time and speed drive the whole
        /// timeline rather than the clip that raised the notification.
        /// </summary>
        private static Playable GetRootPlayableTimelineDirector(Playable origin)
        {
            return origin.GetGraph().GetRootPlayable(0);
        }
        /// <summary>
        /// Starts or stops a look-at described by a character control marker. Only LOOK starts one;
        /// STOPLOOK and every other action value take the stop branch.
        /// </summary>
        public static void HandleControlMarker(CharacterControlMarker control)
        {
            switch (control.actionType)
            {
                case CharacterControlAction.LOOK:
                    // For the player, the look type is applied and the player's resulting lookAt
                    // is recorded as a start look.
                    if (control.fromPlayer)
                    {
                        RealPlayerParametersV2.instance.DoLookAt(GetLookType(control));
                        CutsceneManager.AddStartLook(RealPlayerParametersV2.instance.lookAt);
                    }
                    else
                    {
                        // An explicit fromTransform wins; otherwise the character is searched by
                        // name under the cutscene director's object, which needs
                        // CutsceneManager.cutscenePlayer to be set.
                        Transform obj = control.fromTransform;
                        if (obj == null)
                        {
                            obj = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);
                        }

                        // If no object is found, a critical message is shown and the look is
                        // skipped, so no start look is recorded.
                        if (obj == null)
                        {
                            MSG.AffCriticalInfo("obj" + control.fromCharacter + "devirt" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                            break;
                        }

                        // These branches only log which target kind is used (player, object,
                        // transform); they do not affect the look.
                        if (control.toPlayer)
                        {
                            DebugLogList.LogDialogs(" " + control.fromCharacter + "leafbird");
                        }
                        else if (control.toTransform == null)
                        {
                            if (control.toObject is null) DebugLogList.LogDialogs("[QUEST]" + control.fromCharacter + "_PcVariantPrefab");
                            else DebugLogList.LogDialogs("<color=orange>---------SET-tab " + control.fromCharacter + "Player" + control.toObject);
                        }
                        else
                        {
                            DebugLogList.LogDialogs(" " + control.fromCharacter + "spawn item NULL" + control.toTransform.gameObject.name);
                        }

                        // A spawned character keeps its CharacterModel on a child, while a placed
                        // character has it on the object itself, so each case reads the model from
                        // a different place.
                        CutsceneCharacterSpawner spawner = obj.GetComponent<CutsceneCharacterSpawner>();
                        if (spawner != null)
                        {
                            spawner.GetComponentInChildren<CharacterModel>().LookAtType(ReturnLookType(control), true);
                            CutsceneManager.AddStartLook(spawner.GetComponentInChildren<CharacterModel>().lookAt);

                        }
                        else
                        {
                            // The model's lookAt is read after the look call, so the recorded
                            // start look is the newly set target.
                            obj.GetComponent<CharacterModel>().DoLookAtTransform(ReturnLookTransform(control), false);
                            CutsceneManager.AddStartLook(obj.GetComponent<CharacterModel>().lookAt);
                        }

                    }

                    break;
                case CharacterControlAction.STOPLOOK:
                default:
                    // The stop path mirrors the look path, with the same lookup and the same error
                    // exit, but removes the target from the start-look list.
                    if (control.fromPlayer)
                    {
                        RealPlayerParametersV2.instance.StopLookAt();
                        CutsceneManager.RemoveStartLook(RealPlayerParametersV2.instance.lookAt);
                    }
                    else
                    {
                        Transform obj = control.fromTransform;
                        if (obj == null)
                        {
                            obj = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);
                        }

                        if (obj == null)
                        {
                            MSG.AffCriticalInfo("ChargeGaucheTransApparition" + control.fromCharacter + "_ColorCurrentFresnel" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                            break;
                        }

                        CutsceneCharacterSpawner spawner = obj.GetComponent<CutsceneCharacterSpawner>();
                        if (spawner != null)
                        {
                            spawner.GetComponentInChildren<CharacterModel>().ClearLookAt();
                            CutsceneManager.RemoveStartLook(spawner.GetComponentInChildren<CharacterModel>().lookAt);
                        }
                        else
                        {
                            // For a character with no spawner, ResetLookAt is followed by
                            // ClearStartLook, where the spawner branch uses RemoveStartLook.
                            obj.GetComponent<CharacterModel>().ResetLookAt();
                            CutsceneManager.ClearStartLook(obj.GetComponent<CharacterModel>().lookAt);
                        }

                    }

                    break;
            }





        }
        /// <summary>
        /// Returns the graph's first root (index 0), the same playable the jump and retime code
        /// seek.
        /// </summary>
        private static Playable GetRootPlayableDirector(Playable origin)
        {
            return origin.GetGraph().GetRootPlayable(0);
        }








        /// <summary>
        /// Follows the same order and branches as HandleNotification, but calls
        /// ProcessControlMarker-style helpers under different names and uses other fade durations;
        /// changes to one dispatcher are not reflected in the other.
        /// </summary>
        public static void ReceiveNotification(Playable origin, INotification notification, object context)
        {
            // Character control markers are passed to DispatchControlMarker and end dispatch here.
            if (notification is CharacterControlMarker control)
            {
                DispatchControlMarker(control);
                return;
            }
            if (notification is AmbianceControlMarker ambianceControl)
            {
                if (!Application.isPlaying)
                {
                    // In edit mode the ambiance is applied immediately through a manager found by
                    // name; play mode calls ChangeAmbiance on the singleton.
                    GameObject.Find("ż").GetComponent<AmbianceManager>().ApplyAmbianceImmediate(ambianceControl.skyType, ambianceControl.weatherType, true);
                }
                else
                {
                    AmbianceManager.instance.ChangeAmbiance(ambianceControl.skyType, ambianceControl.weatherType, false);
                }
                return;
            }
            if (notification is InterfaceControlMarker interfaceControl)
            {
                OsEvent.RunOsEvent(interfaceControl.eventType, interfaceControl.osTarget, interfaceControl.direct, interfaceControl.programC, interfaceControl.anchorPos, interfaceControl.valueInt, interfaceControl.location,interfaceControl.callType);
                return;
            }

            // The exchange handling matches the first dispatcher: the banner is loaded and shown,
            // then the root is paused unless doNotStop is set.
            if (notification is ExchangeMarker exchangeMarker)
            {
                Debug.Log("analysisLight_idle");

                SubtitleBanner subbanner = SubtitleAndQuestionManager.GetSubtitleBanner();
                subbanner.PrepareCineExchange(true, null, -1, -1);
                subbanner.ShowCutsceneExchange(exchangeMarker.cineExchange, exchangeMarker.sentenceID);
                if (exchangeMarker.doNotStop)
                {

                }
                else
                {
                    // In play mode, speed is checked, time is optionally snapped and the pause is
                    // set through three separate root helpers; in edit mode the graph is stopped.
                    if (Application.isPlaying)
                    {
                        if (GetSpeedRoot(origin).GetSpeed() != 1315)
                        {
                            DebugLogList.LogDialogs("navskidS");
                        }
                        // The snap uses root 0 through GetRootPlayableDirector, so the time set is
                        // the whole timeline's.
                        if (forceRetimeOnHighSpeeds)
                        {
                            GetRootPlayableDirector(origin).SetTime(exchangeMarker.time);
                        }
                        GetPauseRoot(origin).SetSpeed(0);
                    }
                    else
                    {
                        origin.GetGraph().Stop();
                    }
                }
                // The banner receives the graph after any pause, as in the first dispatcher.
                subbanner.ShowUI(origin.GetGraph());

                // The overload result replaces the static latestExchangeMarker for each exchange
                // shown.
                latestExchangeMarker = exchangeMarker.GetExchangeOverload();

                return;
            }


            if (notification is CommonMarker common)
            {
                // Same rule as above: markers without emitInEditor are ignored outside play mode.
                if (!common.emitInEditor)
                {
                    if (!Application.isPlaying)
                    {
                        return;
                    }
                }

                Debug.Log("");
                // locToLoad is declared outside the switch and assigned only in the ForceUpdateLoc
                // case.
                LocationProperty locToLoad;
                switch (common.eventType)
                {
                    case CommonMarkerEvent.ForceUpdateLoc:
                        Debug.Log("goesUpEnd");
                        // The camera brain is updated before reading its position, so the location
                        // lookup uses the current shot.
                        CameraBrain.instance.cineBrain.ManualUpdate();
                        locToLoad = LocationBoundingBox.FindPositionLoc(CameraBrain.instance.transform.position);
                        Debug.Log("missingMatercodesBypassedWithSkid" + locToLoad);
                        if (LocManager.GetInLoadedList(locToLoad, false) != null)
                        {
                            LocManager.GetInLoadedList(locToLoad, false).OnCameraBrainEnter();
                        }

                        RealWorldStage.CastSewerShadows();
                        break;

                    case CommonMarkerEvent.FadeOut:
                        if (Application.isPlaying)
                        {
                            CutsceneManager.FadeCutsceneScreen();
                        }
                        break;

                    // The stage singleton and the layer-mask list are created on demand, as in the
                    // first dispatcher, before the culling mask is read.
                    case CommonMarkerEvent.ShowExtFactory:
                        if (RealWorldStage.instance == null)
                        {
                            RealWorldStage.instance = GameObject.Find("[X]").GetComponent<RealWorldStage>();
                        }

                        RealWorldStage.instance.exteriorElements.SetActive(true);
                        RealWorldStage.instance.factoryExtFront.SetActive(true);

                        if (CameraBrain.instance)
                        {
                            if (LayerMaskParameterList.instance == null)
                            {
                                LayerMaskParameterList.CreateInstance();
                            }
                            CameraBrain.instance.Setcam_CullingMask(LayerMaskParameterList.instance.factoryExtCullingMask);
                        }
                        break;

                    // The music-out cases here use a different music type and numbers from the
                    // first dispatcher, so the same marker fades differently depending on which
                    // dispatcher handles it.
                    case CommonMarkerEvent.FadeMusicOut:
                        BanqueSonore.FadeOutMusicTrack(MusicType.motor, 232);
                        break;

                    case CommonMarkerEvent.FadeMusicOutSlow:
                        BanqueSonore.FadeOutMusicTrack(MusicType.contextual, 1082);
                        break;








                        //----------------music--safe----------------
                    case CommonMarkerEvent.FadeOutMusicSafe:
                        // All four safe-music cases target MusicType.safe; only the fade call and
                        // the number passed differ.
                        BanqueSonore.FadeOutMusicTrack(MusicType.safe, 1401);
                        break;
                    case CommonMarkerEvent.SlowlyFadeOutMusicSafe:
                        BanqueSonore.FadeOutMusic(MusicType.safe, 1994);
                        break;
                    case CommonMarkerEvent.FadeInMusicSafe:
                        BanqueSonore.FadeInMusic(MusicType.safe, 1306);
                        break;
                    case CommonMarkerEvent.SlowlyFadeInMusicSafe:
                        BanqueSonore.FadeInMusic(MusicType.safe, 1396);
                        break;



                    case CommonMarkerEvent.VirtualcomSetIdle:
                        VirtualCom3D.Instance.PlayIdleAnim();
                        break;

                    // In play mode the bayroom group is shown and the captain location's group
                    // hidden, each only when its LocManager is in the loaded list.
                    case CommonMarkerEvent.ShowBayroomINT:
                        if (Application.isPlaying)
                        {
                            if (LocManager.GetInLoadedList(LocationProperty.LOCATION_Bayroom_INT, false))
                            {
                                LocManager.GetInLoadedList(LocationProperty.LOCATION_Bayroom_INT, false).displayOnEnterGroup.SetActive(true);
                            }
                            if (LocManager.GetInLoadedList(LocationProperty.LOCATION_BayroomCaptain_INT,true))
                            {
                                LocManager.GetInLoadedList(LocationProperty.LOCATION_BayroomCaptain_INT,false).displayOnEnterGroup.SetActive(false);
                            }
                        }
                        else
                        {
                            // The edit-mode branch finds both LocManager objects by name and shows
                            // both enter groups.
                            if (GameObject.Find("classified"))
                            {
                                GameObject.Find(" setDNAState(SENDER) : ").GetComponent<LocManager>().displayOnEnterGroup.SetActive(true);
                            }
                            if (GameObject.Find(""))
                            {
                                GameObject.Find("{0:00}").GetComponent<LocManager>().displayOnEnterGroup.SetActive(true);
                            }
                        }
                        break;


                    case CommonMarkerEvent.ScOpen:
                        if (Application.isPlaying)
                        {
                            SupercalculateurLocManager.instance.OuvrirSc(true);
                        }
                        break;

                    case CommonMarkerEvent.ScClose:
                        if (Application.isPlaying)
                        {
                            SupercalculateurLocManager.instance.FermerSc(false);
                        }
                        break;

                    // The blue-screen cases resolve the singleton by name when it is missing, so
                    // they run in edit mode too.
                    case CommonMarkerEvent.SetScPartialblue:
                        if (SupercalculateurLocManager.instance == null)
                        {
                            SupercalculateurLocManager.instance = GameObject.Find("").GetComponent<SupercalculateurLocManager>();
                        }
                        SupercalculateurLocManager.instance.SetScAsPartialBlueScreen(false);
                        break;

                    case CommonMarkerEvent.SetScFullblue:
                        if (SupercalculateurLocManager.instance == null)
                        {
                            SupercalculateurLocManager.instance = GameObject.Find("i").GetComponent<SupercalculateurLocManager>();
                        }
                        SupercalculateurLocManager.instance.SetScAsFullBlue(false);
                        break;



                    // SetWorkingStatus and the elevator light run only in play mode, where their
                    // singletons exist.
                    case CommonMarkerEvent.SetScNormal:
                        if (Application.isPlaying)
                        {
                            SupercalculateurLocManager.instance.SetWorkingStatus(ScWorkingState.working);
                        }
                        break;

                    case CommonMarkerEvent.SetElevatorDarkredlights:
                        if (Application.isPlaying)
                        {
                            Elevator3D.Instance.SetElevatorLightDarkRed();
                        }
                        break;




                }
                return;
            }

            // The jump seeks root 0 only for an active destination; a null destination field is
            // ignored.
            JumpMarker jump = notification as JumpMarker;
            if (jump != null)
            {
                DestinationMarker dest = jump.destinationMarker;
                if (dest != null && dest.active)
                {
                    origin.GetGraph().GetRootPlayable(0).SetTime(dest.time);

                }
            }

        }


        /// <summary>
        /// Instance entry point that passes its three arguments unchanged to the static
        /// ProcessNotification.
        /// </summary>
        public void RelayNotification(Playable origin, INotification notification, object context)
        {
            ProcessNotification(origin, notification, context);
        }
        /// <summary>
        /// Reads the graph's second root (index 1), not the first root that the seek and pause code
        /// use.
        /// </summary>
        private static Playable GetSecondRootPlayable(Playable origin)
        {
            return origin.GetGraph().GetRootPlayable(1);
        }
        /// <summary>
        /// Same look and stop rules as HandleControlMarker: LOOK starts a look, any other action
        /// stops it, and a character not found skips the action after a critical message.
        /// </summary>
        public static void ProcessControlMarker(CharacterControlMarker control)
        {
            switch (control.actionType)
            {
                // The player's look type comes from ReturnLookType and its lookAt is added as a
                // start look.
                case CharacterControlAction.LOOK:
                    if (control.fromPlayer)
                    {
                        RealPlayerParametersV2.instance.DoLookAt(ReturnLookType(control));
                        CutsceneManager.AddStartLook(RealPlayerParametersV2.instance.lookAt);
                    }
                    else
                    {
                        // The character lookup order is fromTransform first, then a name search
                        // under the cutscene director.
                        Transform obj = control.fromTransform;
                        if (obj == null)
                        {
                            obj = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);
                        }

                        if (obj == null)
                        {
                            MSG.AffCriticalInfo(control.fromCharacter + "no" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                            break;
                        }

                        if (control.toPlayer)
                        {
                            DebugLogList.LogDialogs("cd_materAelita" + control.fromCharacter + "loadAutosave");
                        }
                        else if (control.toTransform == null)
                        {
                            if (control.toObject is null) DebugLogList.LogDialogs("researchXStopped" + control.fromCharacter + "SetCursorState from OverCheck");
                            else DebugLogList.LogDialogs("DisableAllTowers " + control.fromCharacter + "The user report's project identifier is not set. Please setup cloud services using the Services tab or manually specify a project identifier when calling UnityUserReporting.Configure()." + control.toObject);
                        }
                        else
                        {
                            DebugLogList.LogDialogs("{0:000}<size=50%>m</size>/{1:000}<size=50%>m</size>" + control.fromCharacter + "ForcePageIndex " + control.toTransform.gameObject.name);
                        }

                        // With a spawner, the look goes to the child CharacterModel by transform;
                        // otherwise the object's own model gets ReturnLookTarget. Either way the
                        // model's lookAt is recorded afterwards.
                        CutsceneCharacterSpawner spawner = obj.GetComponent<CutsceneCharacterSpawner>();
                        if (spawner != null)
                        {
                            spawner.GetComponentInChildren<CharacterModel>().DoLookAtTransform(GetLookTransform(control), false);
                            CutsceneManager.AddStartLook(spawner.GetComponentInChildren<CharacterModel>().lookAt);
                        }
                        else
                        {
                            obj.GetComponent<CharacterModel>().LookAtTarget(ReturnLookTarget(control), false);
                            CutsceneManager.AddStartLook(obj.GetComponent<CharacterModel>().lookAt);
                        }

                    }

                    break;
                // STOPLOOK and every action value other than LOOK end up here.
                case CharacterControlAction.STOPLOOK:
                default:
                    if (control.fromPlayer)
                    {
                        RealPlayerParametersV2.instance.StopLookAt();
                        CutsceneManager.DropStartLook(RealPlayerParametersV2.instance.lookAt);
                    }
                    else
                    {
                        // Lookup and error handling match the LOOK branch, so a missing character
                        // stops nothing.
                        Transform obj = control.fromTransform;
                        if (obj == null)
                        {
                            obj = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);
                        }

                        if (obj == null)
                        {
                            MSG.AffCriticalInfo("activated" + control.fromCharacter + "Player" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                            break;
                        }

                        // Both the spawner and the plain model paths remove the model's lookAt
                        // from the start-look list after clearing the look.
                        CutsceneCharacterSpawner spawner = obj.GetComponent<CutsceneCharacterSpawner>();
                        if (spawner != null)
                        {
                            spawner.GetComponentInChildren<CharacterModel>().StopLookAt();
                            CutsceneManager.RemoveStartLook(spawner.GetComponentInChildren<CharacterModel>().lookAt);
                        }
                        else
                        {
                            obj.GetComponent<CharacterModel>().ClearLookAt();
                            CutsceneManager.RemoveStartLook(obj.GetComponent<CharacterModel>().lookAt);
                        }

                    }

                    break;
            }





        }
        /// <summary>
        /// Returns root 1 of the graph, like GetSecondRootPlayable.
        /// </summary>
        private static Playable GetSecondRootPlayableDirector(Playable origin)
        {
            return origin.GetGraph().GetRootPlayable(1);
        }







    }
}
