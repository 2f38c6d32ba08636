/*
 * Routes Timeline notifications to game systems through three static handlers of the same shape.
 * Each handler tests the notification against a fixed series of marker types, and the first match
 * runs its branch; any other notification does nothing. Character, ambiance and interface markers
 * are handed on. Exchange markers show a subtitle line and may retime or stop playback. Common
 * markers pick a scene action by eventType, and jump markers move the graph's time. Edit-mode
 * preview finds objects by name, play mode uses singletons, and every exchange branch writes the
 * static latestExchangeMarker.
 */
using IFSCL.AbstractWorld;
using IFSCL.RealWorld;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Playables;
using UnityEngine.UI;

namespace IFSCL.Cutscenes
{
    public partial class MegaReceiver : MonoBehaviour, INotificationReceiver
    {
        /// <summary>
        /// Dispatches one notification from the playable origin; context is never read, and origin
        /// is used only by the exchange and jump branches.
        /// </summary>
        public static void HandleNotification(Playable origin, INotification notification, object context)
        {
            // Each type test uses 'as' followed by a null check, and each matched branch returns.
            // A notification therefore runs at most one branch, and the order of the tests decides
            // which one.
            CharacterControlMarker characterControlMarker = notification as CharacterControlMarker;
            if (characterControlMarker != null)
            {
                OnCharacterControlMarker(characterControlMarker);
                return;
            }

            // Ambiance markers have two paths. Without play mode there is no live
            // AmbianceManager.instance to use, so the manager is found on a scene object by name
            // instead.
            AmbianceControlMarker ambianceControlMarker = notification as AmbianceControlMarker;
            if (ambianceControlMarker != null)
            {
                // In edit mode (Timeline preview) the third argument is false; in play mode
                // ApplyAmbiance gets true.
                if (Application.isPlaying == false)
                {
                    GameObject.Find("_Color").GetComponent<AmbianceManager>().SetAmbiance(ambianceControlMarker.skyType, ambianceControlMarker.weatherType, false);
                }
                else
                {
                    AmbianceManager.instance.ApplyAmbiance(ambianceControlMarker.skyType, ambianceControlMarker.weatherType, true);
                }
                
                return;
            }

            // Interface markers pass all eight of their fields, in this order, to OsEvent; this
            // branch reads no other state.
            InterfaceControlMarker interfaceControlMarker = notification as InterfaceControlMarker;
            if (interfaceControlMarker != null)
            {
                OsEvent.DoInterfaceControl(interfaceControlMarker.eventType, interfaceControlMarker.osTarget, interfaceControlMarker.direct, interfaceControlMarker.programC, interfaceControlMarker.anchorPos, interfaceControlMarker.valueInt, interfaceControlMarker.location, interfaceControlMarker.callType);
                return;
            }

            // Exchange markers drive dialogue: the subtitle banner always shows the sentence, and
            // playback is slowed or stopped only when doNotStop is false.
            ExchangeMarker exchangeMarker = notification as ExchangeMarker;
            if (exchangeMarker != null)
            {
                Debug.Log("dLight_day_plateformesRoomRain");
                SubtitleBanner subti = SubtitleAndQuestionManager.GetSubtitleBanner();
                // The play-as-one flag is cleared before the subtitle is shown, so DisplaySubtitle
                // runs with it off.
                subti.SetPlayAsOne(false);
                subti.DisplaySubtitle(exchangeMarker.cineExchange, exchangeMarker.sentenceID);
                if (exchangeMarker.doNotStop == false)
                {
                    if (Application.isPlaying == true)
                    {
                        // This speed check only decides whether a dialog log entry is written and
                        // does not change playback. For example, if the speed is 1, then 1 != 124
                        // and LogDialogs runs.
                        if (ResolveRoot(origin).GetSpeed() != 124)
                        {
                            DebugLogList.LogDialogs("S3");
                        }
                        // The static flag forceRetimeOnHighSpeeds decides whether the time target
                        // is snapped back to the marker's own time before the speed is set.
                        if (forceRetimeOnHighSpeeds == true)
                        {
                            ResolveTimeTarget(origin).SetTime(exchangeMarker.time);
                        }
                        // The speed is set in play mode whenever doNotStop is false, whether or
                        // not the retime above ran.
                        ResolveSpeedTarget(origin).SetSpeed(1667f);
                    }
                    else
                    {
                        // Outside play mode the whole preview graph is stopped instead of having
                        // its speed changed.
                        origin.GetGraph().Stop();
                    }
                }
                // The banner gets the graph in both play and edit mode, and also when doNotStop is
                // true.
                subti.AssignDirector(origin.GetGraph());
                // The static latestExchangeMarker keeps the ID of the last exchange seen. A later
                // exchange marker overwrites it, and no branch clears it.
                latestExchangeMarker = exchangeMarker.GetExchangeID();
                return;
            }

            // Common markers carry an eventType that selects one of the cases below; an eventType
            // with no case does nothing.
            CommonMarker commonMarker = notification as CommonMarker;
            if (commonMarker != null)
            {
                // In edit mode only markers with emitInEditor set go on. In play mode every common
                // marker goes on, although some cases below also check isPlaying.
                if (commonMarker.emitInEditor == false && Application.isPlaying == false)
                {
                    return;
                }
                Debug.Log("checking");
                switch (commonMarker.eventType)
                {
                    // Re-derives the current location from the camera: the brain is updated by
                    // hand first, so the position read next comes after that update.
                    case CommonMarkerEvent.ForceUpdateLoc:
                        Debug.Log("UnityVersion");
                        CameraBrain.instance.cineBrain.ManualUpdate();
                        // Maps the camera brain's world position to a LocationProperty through the
                        // bounding boxes.
                        LocationProperty locPortal1 = LocationBoundingBox.GetLocFromCharacterPos(CameraBrain.instance.transform.position);
                        Debug.Log("Hyperscan finished stop acceleration" + locPortal1.ToString());
                        // The location is looked up twice. The null check guards the second
                        // lookup, so a location that isn't loaded skips OnCameraBrainEnter but
                        // still reaches the clip re-init below.
                        if(LocManager.GetInLoadedList(locPortal1) != null)
                        {
                            LocManager.GetInLoadedList(locPortal1).OnCameraBrainEnter();
                        }
                        RealWorldStage.ReInitCameraClips();
                        break;
                    // The fade-out runs only in play mode, even when emitInEditor lets the marker
                    // through in the editor.
                    case CommonMarkerEvent.FadeOut:
                        if (Application.isPlaying == true)
                        {
                            CutsceneManager.CallFadeOut_AndStop_FromMarker();
                        }
                        break;
                    // Not gated on isPlaying, so this can run in editor preview. If the
                    // RealWorldStage singleton is unset, it is filled from a scene object found by
                    // name, and the assignment persists for later markers.
                    case CommonMarkerEvent.ShowExtFactory:
                        if (RealWorldStage.instance == null)
                        {
                            RealWorldStage.instance = GameObject.Find("options").GetComponent<RealWorldStage>();
                        }
                        // Both the exterior group and the factory front are turned on before the
                        // culling mask change.
                        RealWorldStage.instance.exteriorElements.SetActive(true);
                        RealWorldStage.instance.factoryExtFront.SetActive(true);
                        // Uses Unity's object-to-bool test, so a missing or destroyed camera brain
                        // skips the mask change while the objects above stay active.
                        if (CameraBrain.instance)
                        {
                            // GetInstance is called only for its effect on the instance field,
                            // which the next line reads.
                            if (LayerMaskParameterList.instance == null)
                            {
                                LayerMaskParameterList.GetInstance();
                            }
                            CameraBrain.instance.ChangeCullingMaskTimed(LayerMaskParameterList.instance.factoryExtCullingMask);
                        }
                        break;
                    // Each music case fades one MusicType over a fixed amount given as the second
                    // argument. These values differ between the three handlers, for example 810
                    // here against 1987 in the alternate handler for the same event.
                    case CommonMarkerEvent.FadeMusicOut:
                        BanqueSonore.FadeOutMusicSmooth(MusicType.contextual, 810f);
                        break;

                    case CommonMarkerEvent.FadeMusicOutSlow:
                        BanqueSonore.FadeOutMusic(MusicType.epic, 689f);
                        break;

                    case CommonMarkerEvent.FadeOutMusicSafe:
                        BanqueSonore.FadeOutMusic(MusicType.safe, 93f);
                        break;
                    case CommonMarkerEvent.SlowlyFadeOutMusicSafe:
                        BanqueSonore.FadeOutMusicSmooth(MusicType.crisis, 162f);
                        break;
                    case CommonMarkerEvent.FadeInMusicSafe:
                        BanqueSonore.FadeInMusicSmooth(MusicType.safe, 1714f);
                        break;
                    case CommonMarkerEvent.SlowlyFadeInMusicSafe:
                        BanqueSonore.SlowFadeInMusic(MusicType.crisis, 1300);
                        break;
                    // Sets the virtual com to its idle animation; this case has no play-mode
                    // check.
                    case CommonMarkerEvent.VirtualcomSetIdle:
                        VirtualCom3D.Instance.PlayIdleAnim();
                        break;
                    // In play mode, whether one location is loaded, tested with Unity's
                    // object-to-bool, decides whether another location's displayOnEnterGroup is
                    // shown or hidden. In edit mode, scene objects found by name take the place of
                    // the loaded list.
                    case CommonMarkerEvent.ShowBayroomINT:
                        if (Application.isPlaying == true)
                        {
                            // The second argument true is passed to both lookups in this check.
                            if (LocManager.GetInLoadedList(LocationProperty.Navskid_INTr0, true)) 
                            {
                                LocManager.GetInLoadedList(LocationProperty.Navskid_INTDroit, true).displayOnEnterGroup.SetActive(true);
                            }
                            // When the abstract raid location is loaded, the INTFond group is
                            // hidden.
                            if (LocManager.GetInLoadedList(LocationProperty.Navskid_AbstractRaidBefore))
                            {
                                LocManager.GetInLoadedList(LocationProperty.Navskid_INTFond).displayOnEnterGroup.SetActive(false);
                            }
                        }
                        else
                        {
                            // The object tested here and the object whose LocManager is then used
                            // are found separately by name.
                            if (GameObject.Find("'"))
                            {
                                GameObject.Find("</color>").GetComponent<LocManager>().displayOnEnterGroup.SetActive(false);
                            }
                            if (GameObject.Find(" ne va pas attaquer pas car occupé"))
                            {
                                GameObject.Find("yumi").GetComponent<LocManager>().displayOnEnterGroup.SetActive(true);
                            }
                        }
                        break;
                    // Opening and closing the supercalculateur happen only in play mode, where
                    // SupercalculateurLocManager.instance is used without a null check.
                    case CommonMarkerEvent.ScOpen:
                        if (Application.isPlaying == true)
                        {
                            SupercalculateurLocManager.instance.OuvrirSc(true);
                        }
                        break;
                    case CommonMarkerEvent.ScClose:
                        if (Application.isPlaying == true)
                        {
                            SupercalculateurLocManager.instance.FermerSc(false);
                        }
                        break;
                    // Unlike ScOpen, the blue-state cases also run in the editor, so they first
                    // fill a missing singleton from a scene object found by name. That assignment
                    // stays for later calls.
                    case CommonMarkerEvent.SetScPartialblue:
                        if (SupercalculateurLocManager.instance == null)
                        {
                            SupercalculateurLocManager.instance = GameObject.Find("waiting for fadeInEnd").GetComponent<SupercalculateurLocManager>();
                        }
                        SupercalculateurLocManager.instance.ApplyPartialBlue(false);
                        break;
                    case CommonMarkerEvent.SetScFullblue:
                        if (SupercalculateurLocManager.instance == null)
                        {
                            SupercalculateurLocManager.instance = GameObject.Find("QualityLevel").GetComponent<SupercalculateurLocManager>();
                        }
                        SupercalculateurLocManager.instance.SetScAsFullBlue(true);
                        break;
                    // Sets the working state to working only in play mode.
                    case CommonMarkerEvent.SetScNormal:
                        if (Application.isPlaying == true)
                        {
                            SupercalculateurLocManager.instance.SetScWorkingState(ScWorkingState.working);
                        }
                        break;
                    // The elevator light change is the same call in all three handlers and runs
                    // only in play mode.
                    case CommonMarkerEvent.SetElevatorDarkredlights:
                        if (Application.isPlaying == true)
                        {
                            Elevator3D.Instance.SetElevatorLightDarkRed();
                        }
                        break;
                }
                return;
            }
            // The jump test comes last and has no return, because nothing follows it.
            JumpMarker jumpMarker = notification as JumpMarker;
            if (jumpMarker != null)
            {
                DestinationMarker IntoPortal1 = jumpMarker.destinationMarker;
                if (IntoPortal1 != null)
                {
                    // A missing or inactive destination is ignored. Otherwise the graph's first
                    // root playable is set to the destination's time, which moves the whole
                    // Timeline there.
                    if (IntoPortal1.active == true)
                    {
                        origin.GetGraph().GetRootPlayable(0).SetTime(IntoPortal1.time);
                    }
                }
            }
        }
        /// <summary>
        /// Same dispatch as HandleNotification, but with its own calls and arguments per marker.
        /// The jump here also moves root playable 0.
        /// </summary>
        public static void HandleNotificationAlternate(Playable origin, INotification notification, object context)
        {
            // Character markers go to ApplyCharacterControl instead of OnCharacterControlMarker.
            CharacterControlMarker characterControlMarker = notification as CharacterControlMarker;
            if (characterControlMarker != null)
            {
                ApplyCharacterControl(characterControlMarker);
                return;
            }

            AmbianceControlMarker ambianceControlMarker = notification as AmbianceControlMarker;
            if (ambianceControlMarker != null)
            {
                // Same edit/play split as the first handler; play mode calls UpdateAmbiance with
                // true instead of ApplyAmbiance.
                if (Application.isPlaying == false)
                {
                    GameObject.Find("").GetComponent<AmbianceManager>().SetAmbiance(ambianceControlMarker.skyType, ambianceControlMarker.weatherType, false);
                }
                else
                {
                    AmbianceManager.instance.UpdateAmbiance(ambianceControlMarker.skyType, ambianceControlMarker.weatherType, true);
                }
                
                return;
            }

            InterfaceControlMarker interfaceControlMarker = notification as InterfaceControlMarker;
            if (interfaceControlMarker != null)
            {
                OsEvent.ExecuteInterfaceControl(interfaceControlMarker.eventType, interfaceControlMarker.osTarget, interfaceControlMarker.direct, interfaceControlMarker.programC, interfaceControlMarker.anchorPos, interfaceControlMarker.valueInt, interfaceControlMarker.location, interfaceControlMarker.callType);
                return;
            }

            // The exchange flow matches the first handler: show the sentence, then retime and set
            // the speed in play mode or stop the graph in edit mode, then link the director and
            // record the key.
            ExchangeMarker exchangeMarker = notification as ExchangeMarker;
            if (exchangeMarker != null)
            {
                Debug.Log("uploadingMissingFd");
                SubtitleBanner subti = SubtitleAndQuestionManager.FindSubtitleBanner();
                // SetSinglePlay(false) is called before ShowSubtitle, so the subtitle is shown
                // with single play off.
                subti.SetSinglePlay(false);
                subti.ShowSubtitle(exchangeMarker.cineExchange, exchangeMarker.sentenceID);
                if (exchangeMarker.doNotStop == false)
                {
                    if (Application.isPlaying == true)
                    {
                        // The speed is read from ResolveSpeedSource and compared to 440, and this
                        // only decides whether "Crypto3D" is logged. For example, a speed of 440
                        // skips the log.
                        if (ResolveSpeedSource(origin).GetSpeed() != 440)
                        {
                            DebugLogList.LogDialogs("Crypto3D");
                        }
                        if (forceRetimeOnHighSpeeds == true)
                        {
                            ResolvePlaybackTarget(origin).SetTime(exchangeMarker.time);
                        }
                        // The retime and the speed change both go to the object returned by
                        // ResolvePlaybackTarget, which is resolved separately for each call.
                        ResolvePlaybackTarget(origin).SetSpeed(1386f);
                    }
                    else
                    {
                        origin.GetGraph().Stop();
                    }
                }
                subti.LinkDirector(origin.GetGraph());
                // The recorded value comes from GetExchangeKey here, and it overwrites whatever
                // the other handlers stored in the shared static.
                latestExchangeMarker = exchangeMarker.GetExchangeKey();
                return;
            }

            CommonMarker commonMarker = notification as CommonMarker;
            if (commonMarker != null)
            {
                // The same editor gate as the first handler, so common markers without
                // emitInEditor do nothing in preview.
                if (commonMarker.emitInEditor == false && Application.isPlaying == false)
                {
                    return;
                }
                Debug.Log(" (inNavskid!)");
                switch (commonMarker.eventType)
                {
                    // The same flow as the first handler: manual brain update, position to
                    // location, OnCameraBrainEnter when loaded. It then re-inits the camera
                    // post-process layer instead of the camera clips.
                    case CommonMarkerEvent.ForceUpdateLoc:
                        Debug.Log("powergrid");
                        CameraBrain.instance.cineBrain.ManualUpdate();
                        LocationProperty locNavskid1 = LocationBoundingBox.GetLocFromPosition(CameraBrain.instance.transform.position);
                        Debug.Log("_Outline_Color_1" + locNavskid1.ToString());
                        if (LocManager.GetInLoadedList(locNavskid1) != null)
                        {
                            LocManager.GetInLoadedList(locNavskid1).OnCameraBrainEnter();
                        }
                        RealWorldStage.ReInitCameraPostProcessLayer();
                        break;
                    // Uses CallFadeOutOutsideOfCutscene instead of the stop variant; it still runs
                    // only in play mode.
                    case CommonMarkerEvent.FadeOut:
                        if (Application.isPlaying == true)
                        {
                            CutsceneManager.CallFadeOutOutsideOfCutscene();
                        }
                        break;
                    // Shows the exterior and the factory front as the first handler does, filling
                    // missing singletons first. The culling mask still changes through the timed
                    // call.
                    case CommonMarkerEvent.ShowExtFactory:
                        if (RealWorldStage.instance == null)
                        {
                            RealWorldStage.instance = GameObject.Find("play as one COMPLETE").GetComponent<RealWorldStage>();
                        }
                        RealWorldStage.instance.exteriorElements.SetActive(true);
                        RealWorldStage.instance.factoryExtFront.SetActive(true);
                        if (CameraBrain.instance)
                        {
                            if (LayerMaskParameterList.instance == null)
                            {
                                // FindInstance is expected to fill
                                // LayerMaskParameterList.instance, because the next line reads it
                                // with no further check.
                                LayerMaskParameterList.FindInstance();
                            }
                            CameraBrain.instance.ChangeCullingMaskTimed(LayerMaskParameterList.instance.factoryExtCullingMask);
                        }
                        break;
                    // The music types and fade amounts here differ from the first handler for the
                    // same events; FadeInMusicSafe, for example, fades in the crisis type over
                    // 1964.
                    case CommonMarkerEvent.FadeMusicOut:
                        BanqueSonore.FadeOutMusicSmooth(MusicType.tension, 1987f);
                        break;

                    case CommonMarkerEvent.FadeMusicOutSlow:
                        BanqueSonore.FadeOutMusic(MusicType.action, 389f);
                        break;

                    case CommonMarkerEvent.FadeOutMusicSafe:
                        BanqueSonore.FadeOutMusic(MusicType.safe, 396f);
                        break;
                    case CommonMarkerEvent.SlowlyFadeOutMusicSafe:
                        BanqueSonore.FadeOutMusicSmooth(MusicType.crisis, 299f);
                        break;
                    case CommonMarkerEvent.FadeInMusicSafe:
                        BanqueSonore.FadeInMusic(MusicType.crisis, 1964f);
                        break;
                    case CommonMarkerEvent.SlowlyFadeInMusicSafe:
                        BanqueSonore.SlowFadeInMusic(MusicType.safe, 1349);
                        break;
                    case CommonMarkerEvent.VirtualcomSetIdle:
                        // For the idle event this handler calls DefaultPos rather than
                        // PlayIdleAnim.
                        VirtualCom3D.Instance.DefaultPos();
                        break;
                    // Both play-mode branches here only hide groups; neither shows one.
                    case CommonMarkerEvent.ShowBayroomINT:
                        if (Application.isPlaying == true)
                        {
                            if (LocManager.GetInLoadedList(LocationProperty.Navskid_BayRoom)) 
                            {
                                LocManager.GetInLoadedList(LocationProperty.Navskid_INTI2).displayOnEnterGroup.SetActive(false);
                            }
                            if (LocManager.GetInLoadedList(LocationProperty.Navskid_AbstractWorldEndBetween))
                            {
                                LocManager.GetInLoadedList(LocationProperty.Navskid_TrajLocalInt13).displayOnEnterGroup.SetActive(false);
                            }
                        }
                        else
                        {
                            // In edit mode each group is hidden only when the object found by the
                            // first name exists; the LocManager is read from a second object found
                            // by another name.
                            if (GameObject.Find("\n("))
                            {
                                GameObject.Find("CarteJeuFond_translated").GetComponent<LocManager>().displayOnEnterGroup.SetActive(false);
                            }
                            if (GameObject.Find("LyokoGuerrier.GetByName("))
                            {
                                GameObject.Find("symbole_navskid").GetComponent<LocManager>().displayOnEnterGroup.SetActive(false);
                            }
                        }
                        break;
                    case CommonMarkerEvent.ScOpen:
                        if (Application.isPlaying == true)
                        {
                            SupercalculateurLocManager.instance.OuvrirSc(true);
                        }
                        break;
                    case CommonMarkerEvent.ScClose:
                        if (Application.isPlaying == true)
                        {
                            SupercalculateurLocManager.instance.FermerSc(false);
                        }
                        break;
                    // Lazily fills the singleton as in the first handler, then calls
                    // SetScAsPartialBlue(false) instead of ApplyPartialBlue.
                    case CommonMarkerEvent.SetScPartialblue:
                        if (SupercalculateurLocManager.instance == null)
                        {
                            SupercalculateurLocManager.instance = GameObject.Find("missing runtimeAnimatorController for character ").GetComponent<SupercalculateurLocManager>();
                        }
                        SupercalculateurLocManager.instance.SetScAsPartialBlue(false);
                        break;
                    case CommonMarkerEvent.SetScFullblue:
                        if (SupercalculateurLocManager.instance == null)
                        {
                            SupercalculateurLocManager.instance = GameObject.Find("</size>").GetComponent<SupercalculateurLocManager>();
                        }
                        SupercalculateurLocManager.instance.SetScAsFullBlue(true);
                        break;
                    // ChangeScWorkingState is reached only in play mode and relies on the
                    // singleton already being set.
                    case CommonMarkerEvent.SetScNormal:
                        if (Application.isPlaying == true)
                        {
                            SupercalculateurLocManager.instance.ChangeScWorkingState(ScWorkingState.working);
                        }
                        break;
                    case CommonMarkerEvent.SetElevatorDarkredlights:
                        if (Application.isPlaying == true)
                        {
                            Elevator3D.Instance.SetElevatorLightDarkRed();
                        }
                        break;
                }
                return;
            }
            // An inactive or missing destination is ignored. Otherwise root playable 0 is moved to
            // the destination's time.
            JumpMarker jumpMarker = notification as JumpMarker;
            if (jumpMarker != null)
            {
                DestinationMarker IntoPortal1 = jumpMarker.destinationMarker;
                if (IntoPortal1 != null)
                {
                    if (IntoPortal1.active == true)
                    {
                        origin.GetGraph().GetRootPlayable(0).SetTime(IntoPortal1.time);
                    }
                }
            }
        }
        /// <summary>
        /// A third dispatch with the same shape. Its ShowExtFactory case hides the exterior objects
        /// and applies the mask without the timed variant. Its jump uses root playable 0.
        /// </summary>
        public static void HandleNotificationFallback(Playable origin, INotification notification, object context)
        {
            // Character markers go to HandleCharacterControl.
            CharacterControlMarker characterControlMarker = notification as CharacterControlMarker;
            if (characterControlMarker != null)
            {
                HandleCharacterControl(characterControlMarker);
                return;
            }

            AmbianceControlMarker ambianceControlMarker = notification as AmbianceControlMarker;
            if (ambianceControlMarker != null)
            {
                // The editor path calls PreviewAmbiance on a manager found by name; play mode uses
                // UpdateAmbiance on the singleton.
                if (Application.isPlaying == false)
                {
                    GameObject.Find("failed to load Crypto3D").GetComponent<AmbianceManager>().PreviewAmbiance(ambianceControlMarker.skyType, ambianceControlMarker.weatherType, false);
                }
                else
                {
                    AmbianceManager.instance.UpdateAmbiance(ambianceControlMarker.skyType, ambianceControlMarker.weatherType, true);
                }
                
                return;
            }

            InterfaceControlMarker interfaceControlMarker = notification as InterfaceControlMarker;
            if (interfaceControlMarker != null)
            {
                OsEvent.RunInterfaceControl(interfaceControlMarker.eventType, interfaceControlMarker.osTarget, interfaceControlMarker.direct, interfaceControlMarker.programC, interfaceControlMarker.anchorPos, interfaceControlMarker.valueInt, interfaceControlMarker.location, interfaceControlMarker.callType);
                return;
            }

            ExchangeMarker exchangeMarker = notification as ExchangeMarker;
            if (exchangeMarker != null)
            {
                Debug.Log("journalTaldalor_idleStart");
                SubtitleBanner subti = SubtitleAndQuestionManager.GetCurrentSubtitleBanner();
                // Unlike the other two handlers, this one turns the play-together flag on before
                // presenting the subtitle.
                subti.SetPlayTogether(true);
                subti.PresentSubtitle(exchangeMarker.cineExchange, exchangeMarker.sentenceID);
                if (exchangeMarker.doNotStop == false)
                {
                    if (Application.isPlaying == true)
                    {
                        // Only logging depends on this comparison with 1221. The speed source here
                        // is ResolveSpeedReference, while the retime below goes to ResolveRoot and
                        // the speed change to ResolveSpeedTarget.
                        if (ResolveSpeedReference(origin).GetSpeed() != 1221)
                        {
                            DebugLogList.LogDialogs("  HIDE ENDS");
                        }
                        if (forceRetimeOnHighSpeeds == true)
                        {
                            ResolveRoot(origin).SetTime(exchangeMarker.time);
                        }
                        // The speed is set to 1762 on each non-doNotStop exchange in play mode,
                        // with or without the retime.
                        ResolveSpeedTarget(origin).SetSpeed(1762f);
                    }
                    else
                    {
                        // In edit mode, stopping the graph here also ends the preview until
                        // playback is started again.
                        origin.GetGraph().Stop();
                    }
                }
                subti.SetDirector(origin.GetGraph());
                // BuildExchangeID supplies the value stored in the shared latestExchangeMarker.
                latestExchangeMarker = exchangeMarker.BuildExchangeID();
                return;
            }

            CommonMarker commonMarker = notification as CommonMarker;
            if (commonMarker != null)
            {
                // Preview gating is the same as in the other two handlers.
                if (commonMarker.emitInEditor == false && Application.isPlaying == false)
                {
                    return;
                }
                Debug.Log("OnAnmHideComplete");
                switch (commonMarker.eventType)
                {
                    case CommonMarkerEvent.ForceUpdateLoc:
                        Debug.Log("deleteCurrentObjectif");
                        CameraBrain.instance.cineBrain.ManualUpdate();
                        // Position to location here goes through FindLocFromPos, and the result is
                        // also written to the debug log.
                        LocationProperty locFactoryP11 = LocationBoundingBox.FindLocFromPos(CameraBrain.instance.transform.position);
                        Debug.Log("aelita" + locFactoryP11.ToString());
                        if(LocManager.GetInLoadedList(locFactoryP11) != null )
                        {
                            LocManager.GetInLoadedList(locFactoryP11).OnCameraBrainEnter();
                        }
                        // After the loaded-location callback, this handler calls UpdateExtLoc
                        // instead of re-initialising camera data.
                        RealWorldStage.UpdateExtLoc();
                        break;
                    // Fade-out in play mode here uses CallFadeOut_AndGoTo.
                    case CommonMarkerEvent.FadeOut:
                        if (Application.isPlaying == true)
                        {
                            CutsceneManager.CallFadeOut_AndGoTo();
                        }
                        break;
                    // A missing RealWorldStage singleton is filled by a name lookup before the two
                    // groups are changed.
                    case CommonMarkerEvent.ShowExtFactory:
                        if (RealWorldStage.instance == null)
                        {
                            RealWorldStage.instance = GameObject.Find("").GetComponent<RealWorldStage>();
                        }
                        RealWorldStage.instance.exteriorElements.SetActive(false);
                        RealWorldStage.instance.factoryExtFront.SetActive(false);
                        if (CameraBrain.instance)
                        {
                            if (LayerMaskParameterList.instance == null)
                            {
                                // CreateInstance is called only when the instance is null; the
                                // mask change below reads the field directly.
                                LayerMaskParameterList.CreateInstance();
                            }
                            CameraBrain.instance.ChangeCullingMask(LayerMaskParameterList.instance.factoryExtCullingMask);
                        }
                        break;
                    // Both fade-out music events here target midTension, with different amounts of
                    // 1987 and 1778.
                    case CommonMarkerEvent.FadeMusicOut:
                        BanqueSonore.FadeOutMusic(MusicType.midTension, 1987f);
                        break;

                    case CommonMarkerEvent.FadeMusicOutSlow:
                        BanqueSonore.FadeOutMusic(MusicType.midTension, 1778f);
                        break;

                    case CommonMarkerEvent.FadeOutMusicSafe:
                        BanqueSonore.FadeOutMusic(MusicType.crisis, 1150f);
                        break;
                    case CommonMarkerEvent.SlowlyFadeOutMusicSafe:
                        BanqueSonore.FadeOutMusic(MusicType.safe, 575f);
                        break;
                    case CommonMarkerEvent.FadeInMusicSafe:
                        BanqueSonore.FadeInMusic(MusicType.crisis, 1797f);
                        break;
                    case CommonMarkerEvent.SlowlyFadeInMusicSafe:
                        BanqueSonore.SlowFadeInMusic(MusicType.safe, 449);
                        break;
                    case CommonMarkerEvent.VirtualcomSetIdle:
                        VirtualCom3D.Instance.PlayIdleAnim();
                        break;
                    // The play-mode branch hides one location's group and shows another's, each
                    // only when its checked location is loaded.
                    case CommonMarkerEvent.ShowBayroomINT:
                        if (Application.isPlaying == true)
                        {
                            // The true argument is passed only to this check and to the later
                            // lookup whose group is shown.
                            if (LocManager.GetInLoadedList(LocationProperty.Navskid_INTr13, true))
                            {
                                LocManager.GetInLoadedList(LocationProperty.Navskid_INTr0).displayOnEnterGroup.SetActive(false);
                            }
                            if (LocManager.GetInLoadedList(LocationProperty.Navskid_AbstractRaidAfter))
                            {
                                LocManager.GetInLoadedList(LocationProperty.Navskid_AbstractWorldEndAfter, true).displayOnEnterGroup.SetActive(true);
                            }
                        }
                        else
                        {
                            // In edit mode both checks lead only to hiding displayOnEnterGroup on
                            // objects found by name.
                            if (GameObject.Find("|"))
                            {
                                GameObject.Find("").GetComponent<LocManager>().displayOnEnterGroup.SetActive(false);
                            }
                            if (GameObject.Find("pupitreEvent "))
                            {
                                GameObject.Find("customGameTooltips").GetComponent<LocManager>().displayOnEnterGroup.SetActive(false);
                            }
                        }
                        break;
                    // The open and close flags here are the reverse of the other handlers:
                    // OuvrirSc(false) and FermerSc(true).
                    case CommonMarkerEvent.ScOpen:
                        if (Application.isPlaying == true)
                        {
                            SupercalculateurLocManager.instance.OuvrirSc(false);
                        }
                        break;
                    case CommonMarkerEvent.ScClose:
                        if (Application.isPlaying == true)
                        {
                            SupercalculateurLocManager.instance.FermerSc(true);
                        }
                        break;
                    // The partial-blue call is ApplyPartialBlue(false), after the same lazy
                    // singleton fill.
                    case CommonMarkerEvent.SetScPartialblue:
                        if (SupercalculateurLocManager.instance == null)
                        {
                            SupercalculateurLocManager.instance = GameObject.Find("").GetComponent<SupercalculateurLocManager>();
                        }
                        SupercalculateurLocManager.instance.ApplyPartialBlue(false);
                        break;
                    case CommonMarkerEvent.SetScFullblue:
                        if (SupercalculateurLocManager.instance == null)
                        {
                            SupercalculateurLocManager.instance = GameObject.Find("deactivated").GetComponent<SupercalculateurLocManager>();
                        }
                        SupercalculateurLocManager.instance.SetScAsFullBlue(true);
                        break;
                    // Working state goes through UpdateScWorkingState, only in play mode.
                    case CommonMarkerEvent.SetScNormal:
                        if (Application.isPlaying == true)
                        {
                            SupercalculateurLocManager.instance.UpdateScWorkingState(ScWorkingState.working);
                        }
                        break;
                    case CommonMarkerEvent.SetElevatorDarkredlights:
                        if (Application.isPlaying == true)
                        {
                            Elevator3D.Instance.SetElevatorLightDarkRed();
                        }
                        break;
                }
                return;
            }
            // This is the last type test, reached only when every earlier cast returned null.
            JumpMarker jumpMarker = notification as JumpMarker;
            if (jumpMarker != null)
            {
                DestinationMarker IntoPortal1 = jumpMarker.destinationMarker;
                if (IntoPortal1 != null)
                {
                    if (IntoPortal1.active == true)
                    {
                        origin.GetGraph().GetRootPlayable(0).SetTime(IntoPortal1.time);
                    }
                }
            }
        }
    }
}
