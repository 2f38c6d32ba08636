/*
 * Routes Timeline marker notifications to game systems. NotifyEffect tests the notification
 * against each marker type in turn and runs the first match: character control, ambiance,
 * interface events, dialogue exchanges that can pause the timeline, one-shot world and music
 * events, and jumps to a destination marker. Many branches check Application.isPlaying so the same
 * markers also work when a timeline is previewed in the editor, where scene objects are found by
 * name instead of through instance fields. ApplyLookControl starts or stops a character's look-at
 * and keeps CutsceneManager's list of active looks in step, using GetLookTarget to resolve what is
 * looked at.
 */
using System.Linq;
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.AbstractWorld;

using UnityEngine.SceneManagement;
using UnityEngine.Playables;

namespace IFSCL.Cutscenes
{
    public partial class MegaReceiver : MonoBehaviour, INotificationReceiver
    {
        /// <summary>
        /// Marker types are tested in a fixed order and only the first matching branch runs; any
        /// other notification type has no effect. origin is the playable that emitted the marker,
        /// and context is not read.
        /// </summary>
        public static void NotifyEffect(Playable origin, INotification notification, object context)
        {
            if (notification is CharacterControlMarker control)
            {
                OnCharacterControlAction(control);
            }
            else if (notification is AmbianceControlMarker ambiance)
            {
                // In edit mode the scene object named "AmbianceManager" is looked up directly
                // instead of using AmbianceManager.instance, so that object must exist in the open
                // scene.
                if (!Application.isPlaying)
                {
                    var director = GameObject.Find("AmbianceManager").GetComponent<AmbianceManager>();

                    director.SetAmbiance(ambiance.skyType, ambiance.weatherType);
                }
                else
                    AmbianceManager.instance.SetAmbiance(ambiance.skyType, ambiance.weatherType);
            }
            else if (notification is InterfaceControlMarker osMarker)
            {
                // Every field of the interface marker is passed unchanged to OsEvent.Call.
                OsEvent.Call(osMarker.eventType, osMarker.osTarget, osMarker.direct, osMarker.programC, osMarker.anchorPos, osMarker.valueInt, osMarker.location, osMarker.callType);
            }
            else if (notification is ExchangeMarker exchange)
            {
                Debug.Log("exchange marker notified!");
                var subtitleBanner = SubtitleAndQuestionManager.GetAnySubtitleBanner();
                // Play-as-one mode is switched off on the banner before the sentence is set, so
                // the line is shown as a single exchange sentence.
                subtitleBanner.SetPlayAsOne(false, null, -1, -1);
                subtitleBanner.SetTextAndAppear(exchange.cineExchange, exchange.sentenceID);

                // Unless doNotStop is set, the timeline halts on the line until the player clicks.
                // In play mode the root playable's speed drops to 0, which pauses the graph
                // without stopping it. When forceRetimeOnHighSpeeds is set, time is also reset to
                // the marker's own time, so a frame that passed the marker resumes from it. In the
                // editor the whole graph is stopped instead.
                if (!exchange.doNotStop)
                {
                    if (Application.isPlaying)
                    {
                        // The log is written only when the graph was still moving, so an exchange
                        // reached while already paused does not log again.
                        if (GetRootPlayable(origin).GetSpeed() != 0)
                            global::DebugLogList.LogDialogs("SetSpeed 0");

                        if (forceRetimeOnHighSpeeds)
                            GetRootPlayable(origin).SetTime(exchange.time);

                        GetRootPlayable(origin).SetSpeed(0);
                    }
                    else
                    {
                        origin.GetGraph().Stop();
                    }
                }

                // Click-to-continue is given the graph even when doNotStop is set, so the banner
                // has a graph to act on in either case.
                subtitleBanner.EnableClickToContinue(origin.GetGraph());
                // The identifier of the last exchange shown is kept in shared static state.
                latestExchangeMarker = exchange.GetCustomIdentifier();
            }
            else if (notification is CommonMarker commonMarker)
            {
                if (!commonMarker.emitInEditor && !Application.isPlaying) return; //to avoid issues while entering play mode

                Debug.Log("OnNotify CommonMarker");

                // Cases guarded by Application.isPlaying do nothing in edit mode. The other cases
                // either use an instance directly or find and cache it by object name when it is
                // null.
                switch (commonMarker.eventType)
                {
                    case CommonMarkerEvent.ForceUpdateLoc:
                        Debug.Log("FORCE_UPDATE_LOC");
                        // The camera brain is updated by hand first, so its transform matches the
                        // current shot before its position is used to pick a location.
                        IFSCL.RealWorld.CameraBrain.instance.cineBrain.ManualUpdate();

                        var insidePos = LocationBoundingBox.GetInsidePos(IFSCL.RealWorld.CameraBrain.instance.transform.position);
                        Debug.Log("lp is " + insidePos);
                        // OnCameraBrainEnter is called only when a loaded location is found for
                        // the camera's inside position. The exterior location is refreshed
                        // afterwards in either case.
                        if (LocManager.GetInLoadedList(insidePos, true) != null)
                            LocManager.GetInLoadedList(insidePos, false).OnCameraBrainEnter();

                        RealWorldStage.UpdateExtLoc();
                        break;
                    case CommonMarkerEvent.FadeOut:
                        if (Application.isPlaying)
                        {
                            CutsceneManager.CallFadeOut_AndStop_FromMarker();
                        }
                        break;

                    case CommonMarkerEvent.ShowExtFactory:
                        // In edit mode the stage instance may be unset, so it is found on the
                        // "RealWorld" object and stored for later markers.
                        if (RealWorldStage.instance == null)
                            RealWorldStage.instance = GameObject.Find("RealWorld").GetComponent<RealWorldStage>();

                        RealWorldStage.instance.exteriorElements.SetActive(true);
                        RealWorldStage.instance.factoryExtFront.SetActive(true);

                        if (IFSCL.RealWorld.CameraBrain.instance)
                        {
                            // PRE_LOAD fills LayerMaskParameterList.instance before the factory
                            // culling mask is read from it.
                            if (LayerMaskParameterList.instance == null) LayerMaskParameterList.PRE_LOAD();
                            IFSCL.RealWorld.CameraBrain.instance.Setcam_CullingMask(LayerMaskParameterList.instance.factoryExtCullingMask);
                        }

                        break;

                    case CommonMarkerEvent.FadeMusicOut:
                        // Contextual and safe music are faded separately. The slow variants pass
                        // 2f, while the others use BanqueSonore's default duration.
                        BanqueSonore.FadeOutMusic(MusicType.contextual);
                        break;

                    case CommonMarkerEvent.FadeMusicOutSlow:
                        BanqueSonore.FadeOutMusic(MusicType.contextual, 2f);
                        break;

                    case CommonMarkerEvent.FadeOutMusicSafe:
                        BanqueSonore.FadeOutMusic(MusicType.safe);
                        break;

                    case CommonMarkerEvent.SlowlyFadeOutMusicSafe:
                        BanqueSonore.FadeOutMusic(MusicType.safe, 2f);
                        break;

                    case CommonMarkerEvent.FadeInMusicSafe:
                        BanqueSonore.FadeInMusic(MusicType.safe);
                        break;

                    case CommonMarkerEvent.SlowlyFadeInMusicSafe:
                        BanqueSonore.FadeInMusic(MusicType.safe, 2f);
                        break;

                    case CommonMarkerEvent.VirtualcomSetIdle:
                        VirtualCom3D.Instance.PlayIdleAnim();
                        break;

                    case CommonMarkerEvent.ShowBayroomINT:
                        if (Application.isPlaying)
                        {
                            // The intact and damaged bayroom interiors are handled independently,
                            // so whichever of them is loaded is shown and a missing one is
                            // skipped.
                            if (LocManager.GetInLoadedList(LocationProperty.bayroom))
                                LocManager.GetInLoadedList(LocationProperty.bayroom).displayOnEnterGroup.SetActive(true);

                            if (LocManager.GetInLoadedList(LocationProperty.bayroomDamaged))
                                LocManager.GetInLoadedList(LocationProperty.bayroomDamaged).displayOnEnterGroup.SetActive(true);
                        }
                        else
                        {
                            // In the editor the same interiors are found by their object names
                            // "LOC_bayroom" and "LOC_bayroomDamaged".
                            if (GameObject.Find("LOC_bayroom"))
                                GameObject.Find("LOC_bayroom").GetComponent<LocManager>().displayOnEnterGroup.SetActive(true);

                            if (GameObject.Find("LOC_bayroomDamaged"))
                                GameObject.Find("LOC_bayroomDamaged").GetComponent<LocManager>().displayOnEnterGroup.SetActive(true);
                        }
                        break;

                    case CommonMarkerEvent.ScOpen:
                        if (Application.isPlaying)
                            SupercalculateurLocManager.instance.OuvrirSc(false);
                        break;

                    case CommonMarkerEvent.ScClose:

                        if (Application.isPlaying)
                            SupercalculateurLocManager.instance.FermerSc(false);

                        break;

                    case CommonMarkerEvent.SetScPartialblue:

                        // As with the stage above, the supercomputer instance is found on
                        // "LOC_superc" and cached when null, so the colour markers also work in
                        // edit mode.
                        if (SupercalculateurLocManager.instance == null)
                            SupercalculateurLocManager.instance = GameObject.Find("LOC_superc").GetComponent<SupercalculateurLocManager>();

                        SupercalculateurLocManager.instance.SetScAsPartialBlue(false);
                        break;

                    case CommonMarkerEvent.SetScFullblue:
                        if (SupercalculateurLocManager.instance == null)
                            SupercalculateurLocManager.instance = GameObject.Find("LOC_superc").GetComponent<SupercalculateurLocManager>();

                        SupercalculateurLocManager.instance.SetScAsFullBlue(false);
                        break;

                    case CommonMarkerEvent.SetScNormal:
                        // Unlike the colour markers, the working state is set only in play mode
                        // and uses the instance directly.
                        if (Application.isPlaying)
                            SupercalculateurLocManager.instance.SetWorkingStatus(ScWorkingState.working);
                        break;

                    case CommonMarkerEvent.SetElevatorDarkredlights:
                        if (Application.isPlaying)
                            Elevator3D.Instance.SetElevatorLightDarkRed();

                        break;

                    default:
                        break;
                }
            }
            else if (notification is JumpMarker jumpMarker)
            {
                DestinationMarker markerDestination = jumpMarker.destinationMarker;

                // The jump happens only when a destination is set and active. Setting the root
                // playable's time makes playback continue from the destination.
                if (markerDestination != null && markerDestination.active)
                {
                    origin.GetGraph().GetRootPlayable(0).SetTime(markerDestination.time);
                }
            }
        }

        /// <summary>
        /// START_LOOK points the source at the resolved target and registers its lookAt with
        /// CutsceneManager.AddStartLook. LOOK stops the look and removes that same lookAt. Other
        /// action types do nothing. The source is either the player or a character transform.
        /// </summary>
        public static void ApplyLookControl(CharacterControlMarker control)
        {
            switch (control.actionType)
            {
                case CharacterControlAction.START_LOOK:

                    if (control.fromPlayer)
                    {
                        RealPlayerParametersV2.instance.DoLookAt(GetLookTarget(control));

                        CutsceneManager.AddStartLook(RealPlayerParametersV2.instance.lookAt);
                    }
                    else
                    {
                        //on cherche d'abord le controlFrom
                        Transform fromTransform = control.fromTransform;

                        // Without an explicit source transform, fromCharacter is searched under
                        // the playing cutscene's director object. If that also fails, a debug
                        // message is shown and the look is skipped.
                        if (fromTransform == null)
                            fromTransform = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);

                        if (fromTransform == null)
                        {
                            MSG.AffDebugInfo("at least there was this one, but too far:" + control.fromCharacter + "DisplayPhoneSmsNotifier " + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                            break;
                        }

                        //ensuite on s'occupe du controlTo

                        //if player
                        if (control.toPlayer)
                        {
                            // These branches only write dialog logs about the kind of target. The
                            // actual target is resolved later by GetLookTarget.
                            global::DebugLogList.LogDialogs("Sync_InfoComplete" + control.fromCharacter + "Animal");
                        }
                        //else si ce n'est pas un transform
                        else if (control.toTransform == null)
                        {
                            //if next object is null
                            if (control.toObject == null)
                            {
                                global::DebugLogList.LogDialogs(" - " + control.fromCharacter + "memorySelected");
                            }
                            else
                            {
                                global::DebugLogList.LogDialogs("KillWindowTweenVirtualShell" + control.fromCharacter + "new ReplikaGuide " + control.toObject);
                            }
                        }
                        else
                        {
                            global::DebugLogList.LogDialogs(" | translatedValue " + control.fromCharacter + "" + control.toTransform.gameObject.name);
                        }

                        // A character placed through a CutsceneCharacterSpawner keeps its
                        // CharacterModel on a child, so the model is taken from the children.
                        // Otherwise the transform itself must carry the CharacterModel.
                        var bridgeSpawn = fromTransform.GetComponent<CutsceneCharacterSpawner>();

                        if (bridgeSpawn != null)
                        {
                            bridgeSpawn.GetComponentInChildren<CharacterModel>().DoLookAtTransform(GetLookTarget(control), true);
                            CutsceneManager.AddStartLook(bridgeSpawn.GetComponentInChildren<CharacterModel>().lookAt);
                        }
                        else
                        {
                            fromTransform.GetComponent<CharacterModel>().DoLookAtTransform(GetLookTarget(control), true);
                            CutsceneManager.AddStartLook(fromTransform.GetComponent<CharacterModel>().lookAt);
                        }
                    }
                    break;

                case CharacterControlAction.LOOK:
                    if (control.fromPlayer)
                    {
                        RealPlayerParametersV2.instance.StopLookAt();
                        // The player's lookAt was registered at START_LOOK, so it is removed here
                        // to keep CutsceneManager's list matching the active looks.
                        CutsceneManager.RemoveStartLook(RealPlayerParametersV2.instance.lookAt);
                    }
                    else
                    {
                        // The source is resolved the same way as for START_LOOK, and a missing
                        // source again ends the action after a debug message.
                        Transform fromTransform = control.fromTransform;

                        if (fromTransform == null)
                            fromTransform = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);

                        if (fromTransform == null)
                        {
                            MSG.AffDebugInfo("currentStepWillCallCT, we don't fade out from previous CT but we force fadeOut on next CT if there isn't one" + control.fromCharacter + "analysis_confusion_repair" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                            break;
                        }

                        // As in START_LOOK, the model sits under a spawner's children or directly
                        // on the transform.
                        var bridgeSpawn = fromTransform.GetComponent<CutsceneCharacterSpawner>();

                        if (bridgeSpawn != null)
                        {
                            bridgeSpawn.GetComponentInChildren<CharacterModel>().StopLookAt();
                            CutsceneManager.RemoveStartLook(bridgeSpawn.GetComponentInChildren<CharacterModel>().lookAt);
                        }
                        else
                        {
                            fromTransform.GetComponent<CharacterModel>().StopLookAt();
                            CutsceneManager.RemoveStartLook(fromTransform.GetComponent<CharacterModel>().lookAt);
                        }
                    }

                    break;
            }
        }


        /// <summary>
        /// Root playable 0 is the top of the graph, so speed and time set on it apply to the whole
        /// timeline rather than to the emitting clip alone.
        /// </summary>
        static Playable GetRootPlayable(Playable origin) => origin.GetGraph().GetRootPlayable(0);

        /// <summary>
        /// Both instance methods pass straight to the static dispatcher, so a call through either
        /// one behaves exactly like NotifyEffect.
        /// </summary>
        public void ForwardNotify(Playable origin, INotification notification, object context) => NotifyEffect(origin, notification, context);

        public void ForwardNotifyAlt(Playable origin, INotification notification, object context) => NotifyEffect(origin, notification, context);

        /// <summary>
        /// Looking at the player targets the player's head bone. Otherwise toTransform is used, or
        /// failing that a descendant of the director named toObject. A spawner yields its child
        /// model's head bone, or null after a critical message if it has no model. A transform with
        /// a CharacterModel yields that model's head bone. A plain transform is returned as itself,
        /// and no transform gives null.
        /// </summary>
        public static Transform GetLookTarget(CharacterControlMarker control)
        {
            if (control.toPlayer)
                return RealPlayerParametersV2.instance.animator.GetBoneTransform(HumanBodyBones.Head);
            else
            {
                var toTransform = control.toTransform;

                if (toTransform == null)
                    toTransform = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.toObject);

                if (toTransform != null)
                {
                    var bridgeSpawn = toTransform.GetComponent<CutsceneCharacterSpawner>();

                    if (bridgeSpawn != null)
                    {
                        var model = bridgeSpawn.GetComponentInChildren<CharacterModel>();
                        if (model != null)
                        {
                            return model.GetHeadBone();
                        }
                        else
                        {
                            MSG.AffCriticalInfo("ResolutionRefreshRate" + bridgeSpawn.name);
                            return null;
                        }
                    }
                    else if (toTransform.GetComponent<CharacterModel>())
                    {
                        return (toTransform.GetComponent<CharacterModel>().GetHeadBone());
                    }
                    else
                    {
                        return (toTransform);
                    }
                }
                else
                    return null;
            }
        }
    }
}
