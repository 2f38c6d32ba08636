/*
 * Routes Unity Timeline notifications from cutscene markers to game systems: character look-at,
 * ambiance, OS interface events, dialogue exchanges, scene toggles, music fades and timeline
 * jumps. Each static handler tests the notification against the marker types in a fixed order, and
 * the first match does its work and returns. Exchange markers pause the timeline root, link the
 * dialogue banner to the graph and record an identification string in the shared static
 * latestExchangeMarker. Many common events act only in play mode; others resolve missing
 * singletons by scene object name so they also work while the timeline is scrubbed in the editor.
 * The instance methods only forward to the static handlers.
 */
using UnityEngine;
using UnityEngine.Playables;
using IFSCL.RealWorld;
using IFSCL.AbstractWorld;

namespace IFSCL.Cutscenes
{
    /// <summary>
    /// Receiver of mega cutscene commands
    /// </summary>
    public partial class MegaReceiver : MonoBehaviour, INotificationReceiver
    {
        /// <summary>
        /// Each "as" cast yields null for any other marker class, so the blocks form a chain of
        /// type tests; a notification matching none of them, or a jump marker without an active
        /// destination, has no effect.
        /// </summary>
        public static void HandleColorNotification(Playable origin, INotification notification, object context)
        {
            CharacterControlMarker characterControl = notification as CharacterControlMarker;
            if (characterControl != null)
            {
                // Look-at work is shared with HandleNotification through ApplyCharacterControl, so
                // both variants behave the same for character markers.
                ApplyCharacterControl(characterControl);
                return;
            }
            AmbianceControlMarker ambianceControl = notification as AmbianceControlMarker;
            if (ambianceControl != null)
            {
                // Outside play mode the AmbianceManager is looked up by object name rather than
                // through AmbianceManager.instance; this handler passes true as the third argument
                // in both branches.
                if (!Application.isPlaying){GameObject.Find("$presetDefault").GetComponent<AmbianceManager>().SetAmbiance(ambianceControl.skyType, ambianceControl.weatherType, true);}
                else{AmbianceManager.instance.SetAmbiance(ambianceControl.skyType, ambianceControl.weatherType, true);}
                return;
            }
            InterfaceControlMarker interfaceControl = notification as InterfaceControlMarker;
            if (interfaceControl != null)
            {
                // Every field of the marker is passed unchanged to OsEvent.Send; this handler does
                // no checks of its own.
                OsEvent.Send(interfaceControl.eventType, interfaceControl.osTarget, interfaceControl.direct, interfaceControl.programC, interfaceControl.anchorPos, interfaceControl.valueInt, interfaceControl.location, interfaceControl.callType);
                return;
            }
            ExchangeMarker exchang = notification as ExchangeMarker;
            if(exchang != null)
            {
                Debug.Log("params_default.json");
                // Subtitles already running on the dialogue banner are stopped before the exchange
                // starts, so that one line does not overlap the next.
                SubtitleBanner DialogueBanner = SubtitleAndQuestionManager.GetDialogueBanner();
                DialogueBanner.StopSubtitles(false);
                DialogueBanner.StartExchangeDialogue(exchang.cineExchange, exchang.sentenceID);
                // With doNotStop set, the dialogue starts but the timeline keeps playing; the
                // banner is still linked to the graph below.
                if (!exchang.doNotStop)
                {
                    if (Application.isPlaying)
                    {
                        // This only writes a dialog log entry when the root speed is anything
                        // other than 828; the speed is set to 0 afterwards in every case.
                        if (GetTimelineRoot(origin).GetSpeed() != 828)
                        {
                            DebugLogList.LogDialogs("--" );
                        }
                        
                        // With the static forceRetimeOnHighSpeeds flag set, the root is moved back
                        // to the marker's own time before the pause, so playback that ran past the
                        // marker within one frame resumes from exchang.time.
                        if (forceRetimeOnHighSpeeds) GetTimelineRoot(origin).SetTime(exchang.time);
                        // Playback is paused by a speed of 0 instead of stopping, so the banner
                        // can drive the graph it is linked to below.
                        GetTimelineRoot(origin).SetSpeed(0);
                    }
                    else
                    {
                        // In the editor the whole graph is stopped instead of being paused by
                        // speed.
                        origin.GetGraph().Stop();
                    }
                }
                // The banner is linked to the graph whether or not playback was paused, so it
                // always refers to the graph that raised this exchange.
                DialogueBanner.SetLinkedPlayable(origin.GetGraph());
                // latestExchangeMarker is static and shared with HandleNotification; every
                // exchange overwrites it, so only the most recent marker is remembered.
                latestExchangeMarker = exchang.ComputeMarkerIdentificationString();
                return;
            }
            CommonMarker commonMarker = notification as CommonMarker;
            if (commonMarker != null)
            {
                // Common markers fire in edit mode only when emitInEditor is set; in play mode
                // they always fire.
                if (!commonMarker.emitInEditor && !Application.isPlaying)
                    return;
                Debug.Log("scanPasses");
                // Event types that have no case here fall out of the switch and do nothing.
                switch (commonMarker.eventType)
                {
                    case CommonMarkerEvent.ForceUpdateLoc:
                        Debug.Log("");

                        // The camera brain is updated by hand first so that the camera position
                        // read next matches the current shot and not the previous frame's.
                        CameraBrain.instance.cineBrain.ManualUpdate();

                        // The camera's world position is mapped to a location through the bounding
                        // boxes; OnCameraBrainEnter runs only if that location is in the loaded
                        // list.
                        LocationProperty myPos = LocationBoundingBox.IsInBoundingBox(CameraBrain.instance.transform.position);
                        Debug.Log("" + myPos.ToString());
                        if (LocManager.GetInLoadedList(myPos, true) != null)
                        {
                            LocManager.GetInLoadedList(myPos, true).OnCameraBrainEnter();
                        }
                        // This handler calls the whitelist activation, while HandleNotification
                        // calls the blacklist activation for the same event.
                        RealWorldStage.ExterioWhitelistActivation();
                        break;
                    case CommonMarkerEvent.FadeOut:
                        if (Application.isPlaying)
                            CutsceneManager.FadeOut();
                        break;
                    case CommonMarkerEvent.ShowExtFactory:
                        // When the singleton is not set, as can happen in edit mode, it is found
                        // by object name and assigned, so later markers reuse it.
                        if (RealWorldStage.instance == null)
                            RealWorldStage.instance = GameObject.Find("superscan: ID_de_secteur ").GetComponent<RealWorldStage>();
                        RealWorldStage.instance.exteriorElements.SetActive(true);
                        RealWorldStage.instance.factoryExtFront.SetActive(true);
                        // The culling mask is changed only when a CameraBrain exists; the layer
                        // mask list is opened through ToolOpener if it has no instance yet.
                        if (CameraBrain.instance)
                        {
                            if (LayerMaskParameterList.instance == null)
                                LayerMaskParameterList.ToolOpener();
                            CameraBrain.instance.Setcam_CullingMask(LayerMaskParameterList.instance.factoryExtCullingMask);
                        }
                        break;
                    case CommonMarkerEvent.FadeMusicOut:
                        // Each music case pairs a MusicType with a second numeric argument;
                        // HandleNotification uses different pairs for the same events.
                        BanqueSonore.FadeOutMusic((MusicType)8, 376);
                        break;
                    case CommonMarkerEvent.FadeMusicOutSlow:
                        BanqueSonore.FadeOutMusic(MusicType.contextual, 1709f);
                        break;
                    case CommonMarkerEvent.FadeOutMusicSafe:
                        BanqueSonore.FadeOutMusic(MusicType.crisis, 1115);
                        break;
                    case CommonMarkerEvent.SlowlyFadeOutMusicSafe:
                        BanqueSonore.FadeOutMusic(MusicType.crisis, 243f);
                        break;
                    case CommonMarkerEvent.FadeInMusicSafe:
                        BanqueSonore.FadeInMusic(MusicType.safe, 1881);
                        break;
                    case CommonMarkerEvent.SlowlyFadeInMusicSafe:
                        BanqueSonore.FadeInMusic(MusicType.safe, 1048);
                        break;
                    case CommonMarkerEvent.VirtualcomSetIdle:
                        // There is no play-mode guard here, so VirtualCom3D.Instance must exist
                        // whenever this event fires.
                        VirtualCom3D.Instance.VirtualCom_SetIdle();
                        break;
                    case CommonMarkerEvent.ShowBayroomINT:
                        // In play mode the first location's enter group is hidden and the second's
                        // is shown; in the editor both branches show their group.
                        if (Application.isPlaying)
                        {
                            // The location tested is the one acted on, so the action runs only
                            // when that lookup succeeds.
                            if (LocManager.GetInLoadedList((LocationProperty)6, false))
                                LocManager.GetInLoadedList((LocationProperty)6, false).displayOnEnterGroup.SetActive(false);
                            if (LocManager.GetInLoadedList((LocationProperty)(-159), false))
                                LocManager.GetInLoadedList((LocationProperty)(-159), false).displayOnEnterGroup.SetActive(true);
                        }
                        else
                        {
                            // In the editor the object whose presence is tested and the object
                            // whose LocManager is changed are found under different names.
                            if (GameObject.Find("_Outline_Color_1"))
                                GameObject.Find("_0").GetComponent<LocManager>().displayOnEnterGroup.SetActive(true);
                            if (GameObject.Find("<color=magenta>ON DISABLE "))
                                GameObject.Find("no").GetComponent<LocManager>().displayOnEnterGroup.SetActive(true);
                        }
                        break;
                    case CommonMarkerEvent.ScOpen:
                        // ScOpen and ScClose act only in play mode and both pass true in this
                        // handler.
                        if (Application.isPlaying)
                            SupercalculateurLocManager.instance.OuvrirSc(true);
                        break;
                    case CommonMarkerEvent.ScClose:
                        if (Application.isPlaying)
                            SupercalculateurLocManager.instance.FermerSc(true);
                        break;
                    case CommonMarkerEvent.SetScPartialblue:
                        // The partial-blue and full-blue cases resolve the singleton by name when
                        // it is missing, so they work in the editor; full blue passes false here
                        // and true in HandleNotification.
                        if (SupercalculateurLocManager.instance == null)
                            SupercalculateurLocManager.instance = GameObject.Find("[X]").GetComponent<SupercalculateurLocManager>();
                        
                        SupercalculateurLocManager.instance.SetScAsPartialBlue(true);
                        break;
                    case CommonMarkerEvent.SetScFullblue:
                        if (SupercalculateurLocManager.instance == null)
                            SupercalculateurLocManager.instance = GameObject.Find("superscan").GetComponent<SupercalculateurLocManager>();
                        SupercalculateurLocManager.instance.SetScAsFullBlue(false);
                        break;
                    case CommonMarkerEvent.SetScNormal:
                        // Setting the normal working state is skipped outside play mode.
                        if (Application.isPlaying)
                            SupercalculateurLocManager.instance.SetWorkingStatus(ScWorkingState.working);
                        break;
                    case CommonMarkerEvent.SetElevatorDarkredlights:
                        if (Application.isPlaying)
                            Elevator3D.Instance.SetElevatorLightDarkRed();
                        break;
                }
                return;
            }
            JumpMarker jumpMark = notification as JumpMarker;
            // A jump moves the root playable to the destination's time only when the destination
            // is assigned and marked active.
            if(jumpMark != null)
            {
                DestinationMarker destination = jumpMark.destinationMarker;
                if (destination != null && destination.active)
                {
                    // Root playable index 0 is used here, as in HandleNotification.
                    origin.GetGraph().GetRootPlayable(0).SetTime(destination.time);
                }
            }
        }
        /// <summary>
        /// LOOK makes a character turn towards a target and registers its lookAt with
        /// CutsceneManager; STOPLOOK, and any other action through the default label, stops looking
        /// and unregisters it. The player character uses RealPlayerParametersV2.instance, and any
        /// other character is resolved from the marker.
        /// </summary>
        public static void ApplyCharacterControl(CharacterControlMarker control)
        {
            switch (control.actionType)
            {
                case CharacterControlAction.LOOK:
                    if (control.fromPlayer)
                    {
                        // The player's look target comes from GetControlTargetTransform, while
                        // other characters use GetControlLookTransform.
                        RealPlayerParametersV2.instance.DoLookAt(GetControlTargetTransform(control));
                        CutsceneManager.AddStartLook(RealPlayerParametersV2.instance.lookAt);
                    }
                    else
                    {
                        // An explicit fromTransform takes priority; otherwise the character is
                        // searched for by name under the cutscene director's object.
                        Transform mySelf = control.fromTransform;
                        if(mySelf == null)
                            mySelf = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);

                        // When no character is found, a critical message is shown and the marker
                        // is dropped without applying any look.
                        if (mySelf == null)
                        {
                            MSG.AffCriticalInfo("tabAnmIdle" + control.fromCharacter + " is NULL" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                            return;
                        }
                            

                        // These branches only log which kind of target was given (player, named
                        // object or transform) and do not change what happens.
                        if (control.toPlayer)
                            DebugLogList.LogDialogs("SetItem " + control.fromCharacter + "obj_Factory");
                        else if (control.toTransform == null)
                        {
                            if (control.toObject == null)
                                DebugLogList.LogDialogs("" + control.fromCharacter + "imNotInFactory");
                            else
                                DebugLogList.LogDialogs("PP" + control.fromCharacter + "</color>" + control.toObject);
                        }
                        else DebugLogList.LogDialogs("lyokoconnect" + control.fromCharacter + "navskidY" + control.toTransform.gameObject.name);

                        // A spawner holds its CharacterModel in a child; without a spawner the
                        // model is expected on the resolved transform itself.
                        CutsceneCharacterSpawner spawner = mySelf.GetComponent<CutsceneCharacterSpawner>();
                        if (spawner != null)
                        {
                            spawner.GetComponentInChildren<CharacterModel>().DoLookAtTransform(GetControlLookTransform(control), false);
                            CutsceneManager.AddStartLook(spawner.GetComponentInChildren<CharacterModel>().lookAt);
                        }
                        else
                        {
                            mySelf.GetComponent<CharacterModel>().DoLookAtTransform(GetControlLookTransform(control), false);
                            CutsceneManager.AddStartLook(mySelf.GetComponent<CharacterModel>().lookAt);
                        }
                    }
                    break;
                case CharacterControlAction.STOPLOOK:
                // Sharing the body with STOPLOOK makes any unknown action stop the look instead of
                // being ignored.
                default:
                    if (control.fromPlayer)
                    {
                        RealPlayerParametersV2.instance.StopLookAt();
                        CutsceneManager.RemoveStartLook(RealPlayerParametersV2.instance.lookAt);
                    }
                    else
                    {
                        // The character is resolved the same way as for LOOK: explicit transform
                        // first, then a name search under the director.
                        Transform mySelf = control.fromTransform;
                        if (mySelf == null)
                            mySelf = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);
                        if (mySelf == null) { MSG.AffCriticalInfo("\n[W1]read/write confirmed || disabling systemic changes ******** SAVING" + control.fromCharacter + "Player.log" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name); return; }
                        // The model is taken from the spawner's children or from the transform
                        // itself, as in the LOOK branch, so the lookAt removed is the one that was
                        // added.
                        CutsceneCharacterSpawner spawner = mySelf.GetComponent<CutsceneCharacterSpawner>();
                        if (spawner != null)
                        {
                            spawner.GetComponentInChildren<CharacterModel>().StopLookAt();
                            CutsceneManager.RemoveStartLook(spawner.GetComponentInChildren<CharacterModel>().lookAt);
                        }
                        else
                        {
                            mySelf.GetComponent<CharacterModel>().StopLookAt();
                            CutsceneManager.RemoveStartLook(mySelf.GetComponent<CharacterModel>().lookAt);
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Same dispatch as HandleColorNotification but with the thought banner; jumps also use
        /// root playable index 0.
        /// </summary>
        public static void HandleNotification(Playable origin, INotification notification, object context)
        {
            // Character markers take the same path as in HandleColorNotification.
            CharacterControlMarker characterControl = notification as CharacterControlMarker;
            if (characterControl != null)
            {
                ApplyCharacterControl(characterControl);
                return;
            }
            AmbianceControlMarker ambianceControl = notification as AmbianceControlMarker;
            if (ambianceControl != null)
            {
                // In edit mode the manager is found under a different object name than in
                // HandleColorNotification; in play mode false is passed as the third argument
                // instead of true.
                if (!Application.isPlaying)
                {
                    GameObject.Find("22").GetComponent<AmbianceManager>().SetAmbiance(ambianceControl.skyType, ambianceControl.weatherType, true);
                }
                else
                {
                    AmbianceManager.instance.SetAmbiance(ambianceControl.skyType, ambianceControl.weatherType, false);
                }
                return;
            }
            InterfaceControlMarker interfaceControl = notification as InterfaceControlMarker;
            if (interfaceControl != null)
            {
                OsEvent.Send(interfaceControl.eventType, interfaceControl.osTarget, interfaceControl.direct, interfaceControl.programC, interfaceControl.anchorPos, interfaceControl.valueInt, interfaceControl.location, interfaceControl.callType);
                return;
            }
            ExchangeMarker exchang = notification as ExchangeMarker;
            if (exchang != null)
            {
                Debug.Log("FinishMater Skidbladnir COMPLETE");
                // The thought banner is used here where HandleColorNotification uses the dialogue
                // banner; the stop, pause and link steps are the same.
                SubtitleBanner DialogueBanner = SubtitleAndQuestionManager.GetThoughtBanner();
                DialogueBanner.StopSubtitles(false);
                DialogueBanner.StartExchangeDialogue(exchang.cineExchange, exchang.sentenceID);
                if (!exchang.doNotStop)
                {
                    if (Application.isPlaying)
                    {
                        // The log condition compares against 1843 here, and the speed is set to 0
                        // below regardless.
                        if (GetTimelineRoot(origin).GetSpeed() != 1843)
                        {
                            DebugLogList.LogDialogs("avatar");
                        }
                        if (forceRetimeOnHighSpeeds) GetTimelineRoot(origin).SetTime(exchang.time);
                        GetTimelineRoot(origin).SetSpeed(0);
                    }
                    else
                    {
                        origin.GetGraph().Stop();
                    }
                }
                DialogueBanner.SetLinkedPlayable(origin.GetGraph());
                // This writes the same static field as HandleColorNotification, so either handler
                // replaces the other's last value.
                latestExchangeMarker = exchang.ComputeMarkerIdentificationString();
                return;
            }
            CommonMarker commonMarker = notification as CommonMarker;
            if (commonMarker != null)
            {
                // As in the colour variant, emitInEditor decides whether common markers act while
                // not playing.
                if (!commonMarker.emitInEditor && !Application.isPlaying)
                    return;
                Debug.Log("megatank");
                CommonMarkerEvent line = commonMarker.eventType;
                switch (line)
                {
                    case CommonMarkerEvent.ForceUpdateLoc:
                        Debug.Log("_EmissionColor");

                        CameraBrain.instance.cineBrain.ManualUpdate();

                        LocationProperty location = LocationBoundingBox.IsInBoundingBox(CameraBrain.instance.transform.position);
                        Debug.Log("DoUnLock DOORS <<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<>>>>>>>>>>>>>"+location.ToString());
                        // The presence check passes true as the second argument, while the call
                        // that follows passes false.
                        if (LocManager.GetInLoadedList(location, true) != null)
                        {
                            LocManager.GetInLoadedList(location, false).OnCameraBrainEnter();
                        }
                        // The blacklist activation is used here, where HandleColorNotification
                        // uses the whitelist activation.
                        RealWorldStage.ExteriorBlacklistActivation();
                        break;
                    case CommonMarkerEvent.FadeOut:
                        if (Application.isPlaying)
                            CutsceneManager.FadeOut();
                        break;
                    case CommonMarkerEvent.ShowExtFactory:
                        if (RealWorldStage.instance == null)
                            RealWorldStage.instance = GameObject.Find("fr").GetComponent<RealWorldStage>();
                        RealWorldStage.instance.exteriorElements.SetActive(true);
                        RealWorldStage.instance.factoryExtFront.SetActive(true);
                        if (CameraBrain.instance)
                        {
                            // The layer mask list is opened through ToolOpenerb here, not
                            // ToolOpener.
                            if (LayerMaskParameterList.instance == null)
                                LayerMaskParameterList.ToolOpenerb();
                            CameraBrain.instance.Setcam_CullingMask(LayerMaskParameterList.instance.factoryExtCullingMask);
                        }
                        break;
                    case CommonMarkerEvent.FadeMusicOut:
                        // The fade pairs below differ from HandleColorNotification's for the same
                        // events.
                        BanqueSonore.FadeOutMusic((MusicType)6, 1056);
                        break;
                    case CommonMarkerEvent.FadeMusicOutSlow:
                        BanqueSonore.FadeOutMusic((MusicType)6, 1853);
                        break;
                    case CommonMarkerEvent.FadeOutMusicSafe:
                        BanqueSonore.FadeOutMusic(MusicType.safe, 1709);
                        break;
                    case CommonMarkerEvent.SlowlyFadeOutMusicSafe:
                        BanqueSonore.FadeOutMusic(MusicType.crisis, 449);
                        break;
                    case CommonMarkerEvent.FadeInMusicSafe:
                        BanqueSonore.FadeInMusic(MusicType.safe, 1733);
                        break;
                    case CommonMarkerEvent.SlowlyFadeInMusicSafe:
                        BanqueSonore.FadeInMusic(MusicType.safe, 540);
                        break;
                    case CommonMarkerEvent.VirtualcomSetIdle:
                        VirtualCom3D.Instance.VirtualCom_SetIdle();
                        break;
                    // In play mode this variant hides the enter groups of both locations rather
                    // than showing the second one.
                    case CommonMarkerEvent.ShowBayroomINT:
                        if (Application.isPlaying)
                        {
                            if (LocManager.GetInLoadedList((LocationProperty)2, false))
                                LocManager.GetInLoadedList((LocationProperty)2, false).displayOnEnterGroup.SetActive(false);
                            if (LocManager.GetInLoadedList((LocationProperty)175, true))
                                LocManager.GetInLoadedList((LocationProperty)175, true).displayOnEnterGroup.SetActive(false);
                        }
                        else
                        {
                            if (GameObject.Find("_content"))
                                GameObject.Find("\n").GetComponent<LocManager>().displayOnEnterGroup.SetActive(true);
                            if (GameObject.Find("TRANSITION/ UpdateCamCases_LG"))
                                GameObject.Find("baseCollider not found for ").GetComponent<LocManager>().displayOnEnterGroup.SetActive(true);
                        }
                        break;
                    case CommonMarkerEvent.ScOpen:
                        if (Application.isPlaying)
                            SupercalculateurLocManager.instance.OuvrirSc(true);
                        break;
                    case CommonMarkerEvent.ScClose:
                        // ScClose passes false here, where the colour variant passes true.
                        if (Application.isPlaying)
                            SupercalculateurLocManager.instance.FermerSc(false);
                        break;
                    case CommonMarkerEvent.SetScPartialblue:
                        if (SupercalculateurLocManager.instance == null)
                            SupercalculateurLocManager.instance = GameObject.Find(" - ").GetComponent<SupercalculateurLocManager>();
                        SupercalculateurLocManager.instance.SetScAsPartialBlue(true);
                        break;
                    case CommonMarkerEvent.SetScFullblue:
                        // The singleton is resolved by name when missing, and full blue is set
                        // with true.
                        if (SupercalculateurLocManager.instance == null)
                            SupercalculateurLocManager.instance = GameObject.Find("keyboardInput_Down").GetComponent<SupercalculateurLocManager>();
                        SupercalculateurLocManager.instance.SetScAsFullBlue(true);
                        break;
                    case CommonMarkerEvent.SetScNormal:
                        if (Application.isPlaying)
                            SupercalculateurLocManager.instance.SetWorkingStatus(ScWorkingState.working);
                        break;
                    case CommonMarkerEvent.SetElevatorDarkredlights:
                        if (Application.isPlaying)
                            Elevator3D.Instance.SetElevatorLightDarkRed();
                        break;
                }
                return;
            }
            JumpMarker jumpMarker = notification as JumpMarker;
            // A jump needs an assigned and active destination, and only root playable 0 is
            // retimed.
            if (jumpMarker != null)
            {
                DestinationMarker destination = jumpMarker.destinationMarker;
                if (destination != null && destination.active)
                {
                    origin.GetGraph().GetRootPlayable(0).SetTime(destination.time);
                }
            }
        }

        /// <summary>
        /// Entry point for the colour variant; it routes to HandleColorNotification, which differs
        /// from HandleNotification in banner choice and fade values.
        /// </summary>
        public void OnColorNotify(Playable origin, INotification notification, object context)
        {
            // Nothing else is done here, so the result matches a direct call to the static
            // handler.
            HandleColorNotification(origin, notification, context);
        }

        /// <summary>
        /// OnNotify is the INotificationReceiver method that Unity calls when a marker fires for
        /// this receiver; it routes to the thought-banner handler.
        /// </summary>
        public void OnNotify(Playable origin, INotification notification, object context)
        {
            HandleNotification(origin, notification, context);
        }

        public void OnLegacyNotify(Playable origin, INotification notification, object context)
        {
            // Legacy notifications go through their own static handler rather than through either
            // dispatch above.
            HandleLegacyNotification(origin, notification, context);
        }

        public void OnDirectNotify(Playable origin, INotification notification, object context)
        {
            // This gives the same result as OnNotify; both forward to HandleNotification.
            HandleNotification(origin, notification, context);
        }

        /// <summary>
        /// Resolves the transform a character should look at, checked in this order: the player's
        /// head bone, an explicit toTransform, then a name search for toObject under the director.
        /// For a found target, a spawner's child model head is used first, then a CharacterModel
        /// head on the target, then the target itself; null is returned when nothing is found.
        /// </summary>
        public static Transform GetControlLookTransform(CharacterControlMarker control)
        {
            if (control.toPlayer)
                return RealPlayerParametersV2.instance.animator.GetBoneTransform(HumanBodyBones.Head);

            Transform target = control.toTransform;
            if (target == null)
                target = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.toObject);

            if (target != null)
            {
                CutsceneCharacterSpawner spawner = target.GetComponent<CutsceneCharacterSpawner>();
                if (spawner != null)
                {
                    CharacterModel model = spawner.GetComponentInChildren<CharacterModel>();
                    if (model != null)
                        return model.GetHeadTransform();
                    // A spawner without a CharacterModel child logs a critical message and returns
                    // null instead of falling back to the spawner's own transform.
                    MSG.AffCriticalInfo("" + spawner.name);
                    return null;
                }
                if (target.GetComponent<CharacterModel>())
                    return target.GetComponent<CharacterModel>().GetHeadTransform();
                // A target with neither a spawner nor a CharacterModel is looked at directly,
                // using its own position.
                return target.transform;
            }
            return null;
        }
    }
}
