/*
 * Dispatches Timeline notifications by marker type: character look control, sky and weather
 * ambiance, interface OS events, dialog exchanges, common scene events and jumps. OnNotify
 * forwards to the static ManageNotification. ManageNotificationAlternate is a second dispatcher
 * with the same order and structure, but it passes different arguments and durations in several
 * cases. Each dispatcher tests the types in a fixed order and returns after the first match, so at
 * most one handler runs per notification. Many branches check Application.isPlaying because
 * markers can fire during editor preview, where singletons may be unset, so those branches find
 * objects by name instead.
 */
using IFSCL.AbstractWorld;
using IFSCL.RealWorld;
using MalbersAnimations;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;
using TMPro;
namespace IFSCL.Cutscenes
{
    public partial class MegaReceiver : MonoBehaviour, INotificationReceiver
    {
        /// <summary>
        /// Handles the LOOK and STOP_LOOK actions. The subject is the player singleton when
        /// fromPlayer is set, otherwise the marker's fromTransform, otherwise an object found by
        /// the fromCharacter name. Each look that starts is recorded with
        /// CutsceneManager.AddStartLook, and STOP_LOOK removes the same lookAt object, so the
        /// manager's list tracks the looks begun by markers.
        /// </summary>
        public static void ManageCharacterControlMarker(CharacterControlMarker control)
        {
            // There is no default case, so any other action type passes through without effect.
            switch (control.actionType)
            {
                case CharacterControlAction.LOOK:
                    if (control.fromPlayer)
                    {
                        // The target comes from GetLookTarget, the same helper the non-player
                        // branch uses, so the player and characters resolve targets alike.
                        RealPlayerParametersV2.instance.DoLookAt(GetLookTarget(control));
                        // lookAt is read after DoLookAt, so the recorded value is whatever
                        // DoLookAt left on the player.
                        CutsceneManager.AddStartLook(RealPlayerParametersV2.instance.lookAt);
                    }
                    else
                    {
                        // An explicit transform on the marker wins; the name search below runs
                        // only when none was assigned.
                        Transform from = control.fromTransform;
                        if (from == null)
                        {
                            // The search is by fromCharacter and is rooted at the playable
                            // director's own object, so only characters inside the playing
                            // cutscene hierarchy can be found.
                            from = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);
                        }
                                
                        // When neither source yields an object, the marker logs and returns
                        // without touching any look state or the start-look list.
                        if (from == null)
                        {
                            MSG.AffCriticalInfo("include"+control.fromCharacter+"localPos="+CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                            return;
                        }
                        // This chain of branches only writes a dialog log that describes the
                        // target kind; the target actually used is still the one from
                        // GetLookTarget below.
                        if (control.toPlayer)
                        {
                            DebugLogList.LogDialogs("MasterCodeIdle" + control.fromCharacter+"_RimColor" );
                        }
                        else if (control.toTransform == null)
                        {
                            if (control.toObject == null)
                            {
                                DebugLogList.LogDialogs("Battery.BatteryLevelInPercent"+ control.fromCharacter+"CutscenePlayer");
                            }
                            else
                            {
                                DebugLogList.LogDialogs("impossible de faire l'update du real guide"+ control.fromCharacter+ "taldalor"+control.toObject);
                            }
                        }
                        else
                        {
                            DebugLogList.LogDialogs("cams"+control.fromCharacter+"cd_"+control.toTransform.gameObject.name);
                            
                        }
                        // A spawned character holds its CharacterModel on a child, so the model is
                        // taken with GetComponentInChildren and DoLookAtTransform gets true. A
                        // character without a spawner must carry the model on the same object, and
                        // gets false.
                        CutsceneCharacterSpawner fromCutsceneCharaSpawner=from.GetComponent<CutsceneCharacterSpawner>();
                        if (fromCutsceneCharaSpawner != null)
                        {
                            fromCutsceneCharaSpawner.GetComponentInChildren<CharacterModel>().DoLookAtTransform(GetLookTarget(control), true);
                            // The model is fetched again to read lookAt after the look has
                            // started, so the registered object is the one the model now uses.
                            CutsceneManager.AddStartLook(fromCutsceneCharaSpawner.GetComponentInChildren<CharacterModel>().lookAt);
                        }
                        else
                        {
                            from.GetComponent<CharacterModel>().DoLookAtTransform(GetLookTarget(control), false);
                            CutsceneManager.AddStartLook(from.GetComponent<CharacterModel>().lookAt);
                        }
                    }
                    break;
                // STOP_LOOK resolves the subject exactly as LOOK does, so a stop marker must name
                // the same player, transform or character name as its matching look marker to
                // clear the right entry.
                case CharacterControlAction.STOP_LOOK:
                    if (control.fromPlayer)
                    {
                        RealPlayerParametersV2.instance.StopLookAt();
                        // StopLookAt runs before lookAt is read, and RemoveStartLook receives that
                        // object, which is expected to be the one AddStartLook stored.
                        CutsceneManager.RemoveStartLook(RealPlayerParametersV2.instance.lookAt);
                    }
                    else
                    {
                        Transform from = control.fromTransform;
                        if (from == null)
                        {
                            from = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);
                        }
                        
                        // A missing subject here is logged as debug info rather than critical, and
                        // the marker does nothing.
                        if (from == null)
                        {
                            
                            MSG.AffDebugInfo("book_mobyDick"+control.fromCharacter+"guide detected, can't put "+CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                            return;
                        }
                        // The spawner-versus-bare split mirrors the LOOK branch, so the model
                        // found for stopping is the same one that started looking.
                        CutsceneCharacterSpawner fromCutsceneCharaSpawner=from.GetComponent<CutsceneCharacterSpawner>();
                        if (fromCutsceneCharaSpawner != null)
                        {
                            fromCutsceneCharaSpawner.GetComponentInChildren<CharacterModel>().StopLookAt();
                            CutsceneManager.RemoveStartLook(fromCutsceneCharaSpawner.GetComponentInChildren<CharacterModel>().lookAt);
                        }
                        else
                        {
                            from.GetComponent<CharacterModel>().StopLookAt();
                            CutsceneManager.RemoveStartLook(from.GetComponent<CharacterModel>().lookAt);
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Unity calls this receiver entry point when a marker fires on an output bound to this
        /// component. Forwarding to the static method lets other code run the same dispatch without
        /// an instance.
        /// </summary>
        public void OnNotify(Playable origin, INotification notification, object context)
        {
            ManageNotification(origin, notification, context);
        }
        /// <summary>
        /// Checks the marker types in this order: character control, ambiance, interface, exchange,
        /// common, jump. Each matched branch returns, and a notification of any other type falls
        /// through every check and does nothing.
        /// </summary>
        public static void ManageNotification(Playable origin, INotification notification, object context)
        {
            // The as cast yields null for a non-matching type, so each test selects its branch
            // without throwing.
            var charaControl = notification as CharacterControlMarker;
            if (charaControl != null)
            {
                ManageCharacterControlMarker(charaControl);
                return;
            }
            var ambiance = notification as AmbianceControlMarker;
            if (ambiance != null)
            {
                // In edit mode AmbianceManager.instance may be unassigned, so the manager is
                // located by object name; both paths pass true as the third argument.
                if (!Application.isPlaying)
                {
                    GameObject.Find("white").GetComponent<AmbianceManager>().SetAmbiance(ambiance.skyType, ambiance.weatherType, true);
                }
                else
                {
                    AmbianceManager.instance.SetAmbiance(ambiance.skyType, ambiance.weatherType, true);
                }
                return;
            }
            var intf = notification as InterfaceControlMarker;
            if (intf != null)
            {
                // Every field of the interface marker is forwarded unchanged; what the event does
                // is decided entirely by OsEvent.
                OsEvent.ProceedOsEvent(intf.eventType,intf.osTarget,intf.direct,intf.programC,intf.anchorPos,intf.valueInt,intf.location,intf.callType);
                return;
            }
            var exchange = notification as ExchangeMarker;
            if (exchange != null)
            {
                Debug.Log("file_");
                var instance=SubtitleAndQuestionManager.GetInstance();
                // Play-as-one is switched off before the exchange is shown; the alternate
                // dispatcher switches it on instead.
                instance.SetPlayAsOne(false, null, -1, -1);
                instance.DisplayExchange(exchange.cineExchange, exchange.sentenceID);
                // With doNotStop set, the line is displayed while the timeline keeps running;
                // otherwise playback is halted here.
                if (!exchange.doNotStop)
                {
                    if (Application.isPlaying)
                    {
                        // The speed is only compared with a fixed value and logged when it
                        // differs; the pause below happens either way.
                        if (RootPlayable(origin).GetSpeed() != 233d)
                        {
                            DebugLogList.LogDialogs("THE ROOT PLAYABLE IS NOT ONE, SPEED SETTING COULD BREAK");
                        }
                        // When the static flag is set, the root is moved back to the marker's own
                        // time before pausing, so the pause lands on the marker rather than
                        // wherever the playhead was when the notification arrived.
                        if (forceRetimeOnHighSpeeds)
                        {
                            RootPlayable(origin).SetTime(exchange.time);
                        }
                        // Setting speed to zero pauses the root playable without stopping the
                        // graph, so its time and state are kept for resuming.
                        RootPlayable(origin).SetSpeed(0d);
                    }
                    else
                    {
                        
                        // In the editor the whole graph is stopped instead of paused.
                        origin.GetGraph().Stop();
                    }
                    
                }
                // This runs even for doNotStop exchanges, so the subtitle manager always receives
                // the graph of the exchange it is showing.
                instance.EnableClickToContinue(origin.GetGraph());
                // Holds only the latest exchange as text; each new exchange overwrites it.
                latestExchangeMarker = exchange.ToString();
                return;
            }
            var common = notification as CommonMarker;
            if (common != null)
            {
                // In play mode every common marker is handled; in the editor only those with
                // emitInEditor set, so preview scrubbing does not trigger the rest.
                if (!common.emitInEditor && !Application.isPlaying)
                {
                    return;
                }

                Debug.Log("Physics.ProcessReportsInMilliseconds");
                switch (common.eventType)
                {
                    case CommonMarkerEvent.ForceUpdateLoc:
                        Debug.Log("_");
                        // The camera brain is updated manually first, so the position read next
                        // reflects the camera as the cutscene has just placed it, not the previous
                        // frame.
                        IFSCL.RealWorld.CameraBrain.instance.cineBrain.ManualUpdate();
                        LocationProperty locForce = LocationBoundingBox.CalculateLoc(
                            IFSCL.RealWorld.CameraBrain.instance.transform.position);
                        Debug.Log("Hyperscan3D_Appear" + locForce);
                        // The location's manager is told the camera entered only if that location
                        // is currently loaded.
                        if (LocManager.GetInLoadedList(locForce, true) != null)
                        {
                            LocManager.GetInLoadedList(locForce, true).OnCameraBrainEnter();
                        }

                        // The stage task starts after the location callback, regardless of whether
                        // a loaded location was found.
                        RealWorldStage.TaskCoroutine();
                        break;
                    case CommonMarkerEvent.FadeOut:
                        if (Application.isPlaying)
                        {
                            CutsceneManager.FadeOut();
                        }

                        break;
                    case CommonMarkerEvent.ShowExtFactory:
                        // In edit mode the stage singleton may be unset, so it is assigned from a
                        // named object; the assignment stays for later calls.
                        if (RealWorldStage.instance == null)
                        {
                            RealWorldStage.instance = GameObject.Find("idSectorTour error").GetComponent<RealWorldStage>();
                        }
                        RealWorldStage.instance.exteriorElements.SetActive(true);
                        RealWorldStage.instance.factoryExtFront.SetActive(true);
                        if (CameraBrain.instance)
                        {
                            // The layer masks are generated on demand, so the culling mask read
                            // next exists even if nothing built the list yet.
                            if (LayerMaskParameterList.instance == null)
                                LayerMaskParameterList.GenerateLayersBitMask();

                            CameraBrain.instance.Setcam_CullingMask(LayerMaskParameterList.instance.factoryExtCullingMask);
                        }
                        break;
                    case CommonMarkerEvent.FadeMusicOut:
                        // Each music fade event maps to one MusicType and a fixed duration; the
                        // same events use other types and durations in the alternate dispatcher.
                        BanqueSonore.FadeOutMusic(MusicType.factoryInt, 1027f);
                        break;
                    case CommonMarkerEvent.FadeMusicOutSlow:
                        BanqueSonore.FadeOutMusic(MusicType.factoryExt, 665f);
                        break;
                    case CommonMarkerEvent.FadeOutMusicSafe:
                        BanqueSonore.FadeOutMusic(MusicType.safe, 876f);
                        break;
                    case CommonMarkerEvent.SlowlyFadeOutMusicSafe:
                        BanqueSonore.FadeOutMusic(MusicType.safe, 1140f);
                        break;
                    case CommonMarkerEvent.FadeInMusicSafe:
                        BanqueSonore.FadeInMusic(MusicType.safe, 555f);
                        break;
                    case CommonMarkerEvent.SlowlyFadeInMusicSafe:
                        BanqueSonore.FadeInMusic(MusicType.safe, 1475f);
                        break;
                    case CommonMarkerEvent.VirtualcomSetIdle:
                        VirtualCom3D.Instance.SetIdle();
                        break;
                    case CommonMarkerEvent.ShowBayroomINT:
                        // In play mode the display groups of two loaded locations are hidden when
                        // present; in the editor the objects are found by name instead, since the
                        // loaded list may be empty there.
                        if (Application.isPlaying)
                        {
                            // In play mode, the location that is checked is the location whose
                            // group gets hidden.
                            if (LocManager.GetInLoadedList(LocationProperty.FEstBayroom, true))
                            {
                                LocManager.GetInLoadedList(LocationProperty.FEstBayroom, true).displayOnEnterGroup.SetActive(false);
                            }
                            if (LocManager.GetInLoadedList(LocationProperty.BigBayRoom, true))
                            {
                                LocManager.GetInLoadedList(LocationProperty.BigBayRoom, true).displayOnEnterGroup.SetActive(false);
                            }
                            // Each branch of this case ends with its own break, so nothing falls
                            // into ScOpen.
                            break;
                            
                        }
                        else
                        {
                            if (GameObject.Find("F_Confiance_B-est"))
                            {
                                GameObject.Find(" ").GetComponent<LocManager>().displayOnEnterGroup
                                    .SetActive(true);
                            }
                            if (GameObject.Find("indispo"))
                            {
                                GameObject.Find("taldalor").GetComponent<LocManager>().displayOnEnterGroup
                                    .SetActive(false);
                            }
                            break;
                        }
                    // Opening and closing run only in play mode and use the singleton directly, so
                    // they rely on it being assigned by then.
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
                    case CommonMarkerEvent.SetScPartialblue:
                        // The blue states also run during editor preview, so the singleton is
                        // resolved by object name when unset, and the assignment persists.
                        if (SupercalculateurLocManager.instance == null)
                        {
                            SupercalculateurLocManager.instance = GameObject.Find("FContentPrefab/F")
                                .GetComponent<SupercalculateurLocManager>();
                        }
                        SupercalculateurLocManager.instance.SetScAsPartialBlue(true);
                        break;
                    case CommonMarkerEvent.SetScFullblue:
                        if (SupercalculateurLocManager.instance == null)
                        {
                            SupercalculateurLocManager.instance = GameObject.Find("territoireVmap").GetComponent<SupercalculateurLocManager>();
                        }
                        SupercalculateurLocManager.instance.SetScAsFullBlue(true);
                        break;
                    // Only play mode applies the working state; editor preview leaves it as it is.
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

            // A jump sets the time of root playable 0 to the destination marker's time, only when
            // a destination is set and active; playback speed is left unchanged, so a paused
            // timeline stays paused.
            if (notification as JumpMarker != null)
            {
                var jump = notification as JumpMarker;
                var destination = jump.destinationMarker;
                if (destination != null && destination.active)
                {
                    origin.GetGraph().GetRootPlayable(0).SetTime(destination.time);
                }
            }
        }

        /// <summary>
        /// Same marker order and branch structure as ManageNotification, with these differences:
        /// ambiance passes false in play mode, exchanges turn play-as-one on and compare against
        /// another speed, ForceUpdateLoc starts TaskRebirthCoroutine, FadeOut uses FadeOutIfNoFade,
        /// music fades use other types and durations, and ShowBayroomINT hides the Intro and
        /// FightCitadel groups.
        /// </summary>
        public static void ManageNotificationAlternate(Playable origin, INotification notification, object context)
        {
            var charaControl = notification as CharacterControlMarker;
            if (charaControl != null)
            {
                ManageCharacterControlMarker(charaControl);
                return;
            }
            var ambiance = notification as AmbianceControlMarker;
            if (ambiance != null)
            {
                if (!Application.isPlaying)
                {
                    GameObject.Find("autobus").GetComponent<AmbianceManager>().SetAmbiance(ambiance.skyType, ambiance.weatherType, true);
                }
                else
                {
                    // The third argument is false only here; the editor path and the main
                    // dispatcher pass true.
                    AmbianceManager.instance.SetAmbiance(ambiance.skyType, ambiance.weatherType, false);
                }

                return;
            }
            var intf = notification as InterfaceControlMarker;
            if (intf != null)
            {
                OsEvent.ProceedOsEvent(intf.eventType,intf.osTarget,intf.direct,intf.programC,intf.anchorPos,intf.valueInt,intf.location,intf.callType);
                return;
            }
            var exchange = notification as ExchangeMarker;
            if (exchange != null)
            {
                Debug.Log("Sprite/SpriteColorDissolve");
                var instance=SubtitleAndQuestionManager.GetInstance();
                // Play-as-one is switched on here before the exchange is displayed.
                instance.SetPlayAsOne(true, null, -1, -1);
                instance.DisplayExchange(exchange.cineExchange, exchange.sentenceID);
                if (!exchange.doNotStop)
                {
                    if (Application.isPlaying)
                    {
                        // As in the main dispatcher, a speed mismatch is only logged and the pause
                        // still proceeds.
                        if (RootPlayable(origin).GetSpeed() != 455d)
                        {
                            DebugLogList.LogDialogs("gameOver_pylon");
                        }
                        if (forceRetimeOnHighSpeeds)
                        {
                            RootPlayable(origin).SetTime(exchange.time);
                        }
                        RootPlayable(origin).SetSpeed(0d);
                    }
                    else
                    {
                        origin.GetGraph().Stop();
                    }
                }
                // The graph is handed over for click-to-continue even when doNotStop left playback
                // running.
                instance.EnableClickToContinue(origin.GetGraph());
                latestExchangeMarker = exchange.ToString();
                return;
            }
            var common = notification as CommonMarker;
            if (common != null)
            {
                // The same editor gate as the main dispatcher applies before any common event
                // runs.
                if (!common.emitInEditor && !Application.isPlaying)
                {
                    return;
                }

                Debug.Log("LOC_bayroomDamaged");
                switch (common.eventType)
                {
                    case CommonMarkerEvent.ForceUpdateLoc:
                        Debug.Log("step Devirt And Rebirth on Earth From RTTP for ");
                        IFSCL.RealWorld.CameraBrain.instance.cineBrain.ManualUpdate();
                        LocationProperty locForce = LocationBoundingBox.CalculateLoc(
                            IFSCL.RealWorld.CameraBrain.instance.transform.position);
                        Debug.Log("mallard" + locForce);
                        if (LocManager.GetInLoadedList(locForce, true) != null)
                        {
                            LocManager.GetInLoadedList(locForce, false).OnCameraBrainEnter();
                        }

                        // The rebirth task starts here in place of TaskCoroutine.
                        RealWorldStage.TaskRebirthCoroutine();
                        break;
                    case CommonMarkerEvent.FadeOut:
                        if (Application.isPlaying)
                        {
                            // FadeOutIfNoFade is called in place of FadeOut, and only in play
                            // mode.
                            CutsceneManager.FadeOutIfNoFade();
                        }

                        break;
                    case CommonMarkerEvent.ShowExtFactory:
                        if (RealWorldStage.instance == null)
                        {
                            RealWorldStage.instance = GameObject.Find("Add Research Subject ")
                                .GetComponent<RealWorldStage>();
                        }
                        RealWorldStage.instance.exteriorElements.SetActive(true);
                        RealWorldStage.instance.factoryExtFront.SetActive(true);
                        if (CameraBrain.instance)
                        {
                            if (LayerMaskParameterList.instance == null)
                                LayerMaskParameterList.GenerateLayersBitMask();

                            CameraBrain.instance.Setcam_CullingMask(LayerMaskParameterList.instance
                                .factoryExtCullingMask);
                        }
                        break;
                    case CommonMarkerEvent.FadeMusicOut:
                        // The same fade events map to different music types and durations from the
                        // main dispatcher.
                        BanqueSonore.FadeOutMusic(MusicType.falseAlarmClosing, 1952f);
                        break;
                    case CommonMarkerEvent.FadeMusicOutSlow:
                        BanqueSonore.FadeOutMusic(MusicType.falseAlarmOpening, 306f);
                        break;
                    case CommonMarkerEvent.FadeOutMusicSafe:
                        BanqueSonore.FadeOutMusic(MusicType.safe, 770f);
                        break;
                    case CommonMarkerEvent.SlowlyFadeOutMusicSafe:
                        BanqueSonore.FadeOutMusic(MusicType.safe, 1452f);
                        break;
                    case CommonMarkerEvent.FadeInMusicSafe:
                        BanqueSonore.FadeInMusic(MusicType.safe, 1394f);
                        break;
                    case CommonMarkerEvent.SlowlyFadeInMusicSafe:
                        BanqueSonore.FadeInMusic(MusicType.safe, 34f);
                        break;
                    case CommonMarkerEvent.VirtualcomSetIdle:
                        VirtualCom3D.Instance.SetIdle();
                        break;
                    case CommonMarkerEvent.ShowBayroomINT:
                        if (Application.isPlaying)
                        {
                            // Intro is looked up with false as the second argument and
                            // FightCitadel with true; each group is hidden only if its location is
                            // found.
                            if (LocManager.GetInLoadedList(LocationProperty.Intro, false))
                            {
                                LocManager.GetInLoadedList(LocationProperty.Intro, false).displayOnEnterGroup
                                    .SetActive(false);
                            }
                            if (LocManager.GetInLoadedList(LocationProperty.FightCitadel, true))
                            {
                                LocManager.GetInLoadedList(LocationProperty.FightCitadel, true).displayOnEnterGroup
                                    .SetActive(false);
                            }
                            break;
                        }
                        else
                        {
                            if (GameObject.Find("F_Confiance_B-est"))
                            {
                                GameObject.Find("Couldn't find miniature for location '").GetComponent<LocManager>().displayOnEnterGroup
                                    .SetActive(true);
                            }
                            if (GameObject.Find("macrocode"))
                            {
                                GameObject.Find("NOTFOUND").GetComponent<LocManager>().displayOnEnterGroup
                                    .SetActive(false);
                            }
                        }
                        // A single break after the if/else ends this case, rather than one inside
                        // each branch.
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
                    case CommonMarkerEvent.SetScPartialblue:
                        // As in the main dispatcher, the singleton is resolved by name when unset
                        // and then kept.
                        if (SupercalculateurLocManager.instance == null)
                        {
                            SupercalculateurLocManager.instance = GameObject.Find("{0:000} %")
                                .GetComponent<SupercalculateurLocManager>();
                        }
                        SupercalculateurLocManager.instance.SetScAsPartialBlue(true);
                        break;
                    case CommonMarkerEvent.SetScFullblue:
                        if (SupercalculateurLocManager.instance == null)
                        {
                            SupercalculateurLocManager.instance = GameObject.Find("CallOpen_PorteCoulissante - isSousTerrain:").GetComponent<SupercalculateurLocManager>();
                        }
                        SupercalculateurLocManager.instance.SetScAsFullBlue(true);
                        break;
                    case CommonMarkerEvent.SetScNormal:
                        if (Application.isPlaying)
                        {
                            // This sets the working state, as the main handler does for the
                            // same event.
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

            if (notification as JumpMarker != null)
            {
                var jump = notification as JumpMarker;
                var destination = jump.destinationMarker;
                // Inactive or unset destinations are ignored, so the timeline plays on past the
                // jump marker.
                if (destination != null && destination.active)
                {
                    origin.GetGraph().GetRootPlayable(0).SetTime(destination.time);
                }
            }
        }

        /// <summary>
        /// Both exchange handlers read, retime and set speed through this helper, so they act on
        /// root playable index 0 of the graph, as jump markers do.
        /// </summary>
        private static Playable RootPlayable(Playable origin)
        {
            // Only root index 0 is returned, so in a graph with more than one root playable, time
            // and speed changes reach the first root alone.
            return origin.GetGraph().GetRootPlayable(0);
        }
    }

 
}
