/*
 * Turns Timeline marker notifications into game-side actions. HandleNotification tests the
 * notification against each marker class in turn, and the first match does its work. That work may
 * drive ambiance, the OS interface, subtitles, music, locations, the supercalculator or the
 * elevator, or seek the graph for a jump. Many branches split on Application.isPlaying: at play
 * time they use static instances, while in edit mode they often find scene objects by name. The
 * Channel_ methods start or stop look-at on the player or a cutscene character and add or remove
 * the resulting lookAt through CutsceneManager. The Get... helpers resolve which Transform a
 * marker's target refers to.
 */
using IFSCL.AbstractWorld;
using IFSCL.RealWorld;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

namespace IFSCL
{
namespace Cutscenes
{
    public partial class MegaReceiver : MonoBehaviour, INotificationReceiver
    {
        /// <summary>
        /// Timeline calls Notify on each INotificationReceiver on the director's object when a
        /// marker fires; all three arguments go to ProcessNotification unchanged.
        /// </summary>
        public void Notify(Playable origin, INotification notification, object context)
        {
            ProcessNotification(origin, notification, context);
        }

        /// <summary>
        /// Forwards its arguments unchanged to DispatchNotification; apart from its name it matches
        /// Notify and Relay.
        /// </summary>
        public void Receive(Playable origin, INotification notification, object context)
        {
            DispatchNotification(origin, notification, context);
        }

        /// <summary>
        /// Forwards its arguments unchanged to RouteNotification.
        /// </summary>
        public void Relay(Playable origin, INotification notification, object context)
        {
            RouteNotification(origin, notification, context);
        }

        /// <summary>
        /// Static, so it uses no instance state; the only state it writes here is static, such as
        /// latestExchangeMarker and lazily assigned singletons. The casts run in a fixed order and
        /// each matched branch ends the method. If one marker class derives from another, the
        /// earlier test wins. A notification matching none of the types does nothing.
        /// </summary>
        public static void HandleNotification(Playable origin, INotification notification, object context)
        {
            // Character markers are handed off whole to HandleCharacterControl.
            var marker_cc = notification as CharacterControlMarker;
            if (marker_cc != null)
            {
                HandleCharacterControl(marker_cc);
                return;
            }

            // Ambiance markers pass sky and weather types through to AmbianceManager.SetAmbiance.
            var marker_ac = notification as AmbianceControlMarker;
            if (marker_ac != null)
            {
                // In edit mode the AmbianceManager is taken from a named scene object rather than
                // AmbianceManager.instance, and the last argument is true; at play time the static
                // instance is used with false.
                if (!Application.isPlaying)
                    GameObject.Find("fernwren").GetComponent<AmbianceManager>()
                        .SetAmbiance(marker_ac.skyType, marker_ac.weatherType, true);
                else
                    AmbianceManager.instance.SetAmbiance(marker_ac.skyType, marker_ac.weatherType, false);
                return;
            }

            // Interface markers carry all their payload in their own fields.
            var marker_itf = notification as InterfaceControlMarker;
            if (marker_itf != null)
            {
                // Eight marker fields go through positionally, so this argument order must stay in
                // step with HandleOsChannelFromCutscene's parameter list.
                OsEvent.HandleOsChannelFromCutscene(marker_itf.eventType, marker_itf.osTarget, marker_itf.direct,
                    marker_itf.programC, marker_itf.anchorPos, marker_itf.valueInt, marker_itf.location,
                    marker_itf.callType);
                return;
            }

            // Exchange markers show a dialogue exchange and, unless doNotStop is set, hold the
            // timeline on it.
            var marker_exc = notification as ExchangeMarker;
            if (marker_exc != null)
            {
                Debug.Log("weebill");
                // The banner is fetched once and used for both setting the exchange and refreshing
                // the next subtitle below.
                var subtitles = SubtitleAndQuestionManager.GetSubtitleBanner();
                // TextBasicSfx is called with false, null, -1, -1 before the new exchange is set,
                // so it runs ahead of SetCineExchange on every exchange marker.
                subtitles.TextBasicSfx(false, null, -1, -1);
                // The exchange and sentence index come straight from the marker.
                subtitles.SetCineExchange(marker_exc.cineExchange, marker_exc.sentenceID);

                // With doNotStop set, playback continues through the exchange and only the
                // subtitle work below runs.
                if (!marker_exc.doNotStop)
                {
                    // At play time the graph keeps running but one playable's speed drops to zero;
                    // in edit mode the whole graph is stopped instead.
                    if (Application.isPlaying)
                    {
                        // The speed is compared with an exact float; any other value, including 0,
                        // logs a dialog message.
                        if (GetSpeedPlayable(origin).GetSpeed() != 434f)
                            DebugLogList.LogDialogs("vCam_outPupitreRef");

                        // When forceRetimeOnHighSpeeds is set, the retime playable is moved to the
                        // marker's own time first. Playback then holds exactly at the marker
                        // rather than at whatever time the frame had reached. For example, a frame
                        // at 10.2 s firing a marker at 10.0 s ends paused at 10.0 s.
                        if (forceRetimeOnHighSpeeds)
                            GetRetimePlayable(origin).SetTime(marker_exc.time);

                        // This runs after the optional retime, so the time set above is the one
                        // that stays frozen.
                        GetTargetPlayable(origin).SetSpeed(0);
                    }
                    else
                    {
                        // Edit-mode preview has no speed control here, so the graph is stopped
                        // outright.
                        origin.GetGraph().Stop();
                    }
                }

                // Runs whether or not playback was paused, and is given the graph the marker came
                // from.
                subtitles.RefreshNextSubtitle(origin.GetGraph());

                // Written on every exchange marker, so the static field holds only the most recent
                // one.
                latestExchangeMarker = marker_exc.GetSpecialCustomSpecFromTString();

                return;
            }

            // Common markers carry an eventType that selects one of the cases below.
            var marker_com = notification as CommonMarker;
            if (marker_com != null)
            {
                // In edit mode a common marker is ignored unless emitInEditor is set; at play time
                // it is never skipped by this test.
                if (!marker_com.emitInEditor &&
                    !Application.isPlaying)
                    return;

                Debug.Log("skidbladnir");

                // Event types not listed fall to default and do nothing.
                switch (marker_com.eventType)
                {
                    // Recomputes which location the camera is in and refreshes the exterior
                    // location.
                    case CommonMarkerEvent.ForceUpdateLoc:
                        Debug.Log(
                            "fixing time speed back to 1 (due to ending a game with eventResult (likely endChapter?) not wanting fadeIn ?)");
                        // The Cinemachine brain is updated by hand first so the camera transform
                        // reflects the current shot before its position is read.
                        CameraBrain.instance.cineBrain.ManualUpdate();
                        // The camera's world position is mapped to a location coordinate through
                        // LocationBoundingBox.
                        var pointerD = LocationBoundingBox.GetCoordinateFromPosition(CameraBrain.instance.transform.position);
                        Debug.Log("pointerD set" + pointerD);
                        // The lookup runs twice, once to test and once to call; OnCameraBrainEnter
                        // runs only when a loaded location matches the coordinate.
                        if (LocManager.GetInLoadedList(pointerD, true) != null)
                        {
                            LocManager.GetInLoadedList(pointerD, true).OnCameraBrainEnter();
                        }
                        // Runs whether or not a loaded location was found.
                        RealWorldStage.UpdateExtLoc();
                        break;
                    // At play time this ends the cutscene wait; in edit mode it does nothing.
                    case CommonMarkerEvent.FadeOut:
                        if (Application.isPlaying)
                        {
                            CutsceneManager.EndCutsceneWait();
                        }

                        break;
                    // Shows the factory exterior and, when a camera brain exists, switches to the
                    // factory culling mask.
                    case CommonMarkerEvent.ShowExtFactory:
                        // If no stage instance exists, the found component is written into the
                        // static field, so later markers reuse it. This also works in edit mode.
                        if (RealWorldStage.instance == null)
                        {
                            RealWorldStage.instance = GameObject.Find("white").GetComponent<RealWorldStage>();
                        }

                        // Both exterior groups are enabled before the camera mask changes.
                        RealWorldStage.instance.exteriorElements.SetActive(true);
                        RealWorldStage.instance.factoryExtFront.SetActive(true);
                        // Without a CameraBrain, only the two groups are enabled.
                        if (CameraBrain.instance)
                        {
                            // The layer-mask list is created on demand so factoryExtCullingMask
                            // can be read.
                            if (LayerMaskParameterList.instance == null)
                                LayerMaskParameterList.Initialize();
                            CameraBrain.instance.ShowFactoryExterior(LayerMaskParameterList.instance
                                .factoryExtCullingMask);
                        }

                        break;
                    // Each music case chooses a channel: contextual here, ambiance for
                    // FadeMusicOutSlow, and safe for the other four. The float is passed
                    // unchanged.
                    case CommonMarkerEvent.FadeMusicOut:
                        BanqueSonore.FadeOutMusic(MusicType.contextual, 685f);
                        break;
                    // This case fades the ambiance channel, not the contextual one.
                    case CommonMarkerEvent.FadeMusicOutSlow:
                        BanqueSonore.FadeOutMusic(MusicType.ambiance, 1243f);
                        break;
                    // The safe-channel cases differ in whether they fade in or out and whether
                    // they use the Slowly variant.
                    case CommonMarkerEvent.FadeOutMusicSafe:
                        BanqueSonore.FadeOutMusic(MusicType.safe, 859f);
                        break;
                    // Uses SlowlyFadeOutMusic, a separate BanqueSonore method from FadeOutMusic.
                    case CommonMarkerEvent.SlowlyFadeOutMusicSafe:
                        BanqueSonore.SlowlyFadeOutMusic(MusicType.safe, 505f);
                        break;
                    // Fades the safe channel back in.
                    case CommonMarkerEvent.FadeInMusicSafe:
                        BanqueSonore.FadeInMusic(MusicType.safe, 830f);
                        break;
                    // Slow variant of the safe fade-in.
                    case CommonMarkerEvent.SlowlyFadeInMusicSafe:
                        BanqueSonore.SlowlyFadeInMusic(MusicType.safe, 1681f);
                        break;
                    // There is no isPlaying guard, so this case also runs in edit mode when
                    // emitInEditor is set.
                    case CommonMarkerEvent.VirtualcomSetIdle:
                        VirtualCom3D.Instance.PlayIdleAnim();
                        break;
                    // At play time, each block tests one location in the loaded list and then
                    // enables another location's displayOnEnterGroup. In edit mode it checks named
                    // scene objects and sets groups on other named objects inactive.
                    case CommonMarkerEvent.ShowBayroomINT:
                        if (Application.isPlaying)
                        {
                            // The tested location and the one whose group is enabled are different
                            // LocationProperty entries.
                            if (LocManager.GetInLoadedList(LocationProperty.BEAUVOIR, false) != null)
                            {
                                LocManager.GetInLoadedList(LocationProperty.CONTROLPECH, true).displayOnEnterGroup
                                    .SetActive(true);
                            }

                            if (LocManager.GetInLoadedList(LocationProperty.BOURBRIL, false) != null)
                            {
                                LocManager.GetInLoadedList(LocationProperty.ELEVATORTOUCH, false).displayOnEnterGroup
                                    .SetActive(true);
                            }
                        }
                        else
                        {
                            // Each named object is found again after the null test instead of
                            // being kept.
                            if (GameObject.Find("forest") != null)
                                GameObject.Find("transporteur").GetComponent<LocManager>().displayOnEnterGroup
                                    .SetActive(false);
                            if (GameObject.Find("CompleteTransition ") != null)
                                GameObject.Find("erreurCoord").GetComponent<LocManager>().displayOnEnterGroup
                                    .SetActive(false);
                        }

                        break;
                    // Opening, closing and setting the normal working state act only at play time
                    // and go through SupercalculateurLocManager.instance.
                    case CommonMarkerEvent.ScOpen:
                        if (Application.isPlaying)
                        {
                            SupercalculateurLocManager.instance.OuvrirSc(true);
                        }

                        break;
                    // The play-time close passes true, as the open does.
                    case CommonMarkerEvent.ScClose:
                        if (Application.isPlaying)
                        {
                            SupercalculateurLocManager.instance.FermerSc(true);
                        }

                        break;
                    // Unlike ScOpen, this case runs in edit mode too; a null instance is first
                    // filled from a named scene object, and that assignment persists.
                    case CommonMarkerEvent.SetScPartialblue:
                        if (SupercalculateurLocManager.instance == null)
                            SupercalculateurLocManager.instance =
                                GameObject.Find("<line-indent=29>fragmentends</line-indent>\n")
                                    .GetComponent<SupercalculateurLocManager>();
                        // The partial-blue call passes true.
                        SupercalculateurLocManager.instance.SetScAsSubBlue(true);
                        break;
                    // Same lazy lookup as above, using another object name.
                    case CommonMarkerEvent.SetScFullblue:
                        if (SupercalculateurLocManager.instance == null)
                            SupercalculateurLocManager.instance =
                                GameObject.Find("RANDOMvirt").GetComponent<SupercalculateurLocManager>();
                        // The full-blue call passes false.
                        SupercalculateurLocManager.instance.SetScAsFullBlue(false);
                        break;
                    // Sets the supercalculator to ScWorkingState.working at play time only.
                    case CommonMarkerEvent.SetScNormal:
                        if (Application.isPlaying)
                        {
                            SupercalculateurLocManager.instance.SetWorkingStatus(ScWorkingState.working);
                        }

                        break;
                    // Play-time only; uses the elevator's static Instance.
                    case CommonMarkerEvent.SetElevatorDarkredlights:
                        if (Application.isPlaying)
                        {
                            Elevator3D.Instance.SetElevatorLightDarkRed();
                        }

                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Jump markers are reached only in this else, that is, when the notification is
                // not a CommonMarker; an earlier matching branch has already returned.
                var marker_jmp = notification as JumpMarker;
                if (marker_jmp != null)
                {
                    // A jump with no destination, or with an inactive one, leaves playback
                    // untouched.
                    var destMarker = marker_jmp.destinationMarker;
                    if (destMarker != null)
                    {
                        if (destMarker.active)
                        {
                            // Seeks root playable 0, the same one GetPlayable returns. For
                            // example, a jump fired at 12 s toward a destination at 3 s resumes
                            // playback at 3 s.
                            GetPlayable(origin).GetGraph().GetRootPlayable(0).SetTime(destMarker.time);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// LOOK starts a look and records it; STOPLOOK and every other action type stop it. In each
        /// non-failing path, the lookAt of the model just changed is added to or removed from
        /// CutsceneManager.
        /// </summary>
        public static void Channel_CharacterControl(CharacterControlMarker control)
        {
            switch (control.actionType)
            {
                case CharacterControlAction.LOOK:
                    // The player uses its own look-at through RealPlayerParametersV2, with the
                    // target chosen by GetPlayerLookSource.
                    if (control.fromPlayer)
                    {
                        RealPlayerParametersV2.instance.DoLookAt(GetPlayerLookSource(control));
                        CutsceneManager.AddStartLook(RealPlayerParametersV2.instance.lookAt);
                    }
                    else
                    {
                        // An explicit fromTransform wins; otherwise the character is searched by
                        // name under the cutscene director's object.
                        Transform fromChara = control.fromTransform;

                        if (fromChara == null)
                        {
                            fromChara =
                                CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform
                                    .FindGrandChild(control.fromCharacter);
                        }

                        // An unresolved source character reports critical info and returns, so no
                        // look starts and nothing is added.
                        if (fromChara == null)
                        {
                            MSG.AffCriticalInfo("cdBurnComplete" + control.fromCharacter + "MenuScene" +
                                                CutsceneManager.cutscenePlayer.playableDirector.gameObject
                                                    .name);
                            return;
                        }

                        // These logs only record what kind of target the marker names: the player,
                        // a transform, a named object, or none.
                        if (control.toPlayer)
                        {
                            DebugLogList.LogDialogs("END RepairModulesLoop" + control.fromCharacter +
                                                    "lyokoguerriers_DESCR");
                        }
                        else if (control.toTransform == null)
                        {
                            if (control.toObject == null)
                            {
                                DebugLogList.LogDialogs("SetRealUnit " + control.fromCharacter + "DatabaseTV");
                            }
                            else
                            {
                                DebugLogList.LogDialogs("[W2]" + control.fromCharacter + "LOC_superc" +
                                                        control.toObject);
                            }
                        }
                        else
                        {
                            DebugLogList.LogDialogs("indispo" + control.fromCharacter +
                                                    "no more lw translated xana stops its attack as he was trying to take control of the tower" +
                                                    control.toTransform.gameObject.name);
                        }

                        // A spawner keeps its CharacterModel in its children, while a plain
                        // character has it on the same transform. Each kind gets its own target
                        // resolver and a different second argument to LookAt.
                        CutsceneCharacterSpawner cutsceneChara_spawner =
                            fromChara.GetComponent<CutsceneCharacterSpawner>();
                        if (cutsceneChara_spawner != null)
                        {
                            cutsceneChara_spawner.GetComponentInChildren<CharacterModel>()
                                .LookAt(GetSpawnerLookTarget(control), true);
                            CutsceneManager.AddStartLook(cutsceneChara_spawner
                                .GetComponentInChildren<CharacterModel>().lookAt);

                        }
                        else
                        {
                            // This path assumes a CharacterModel is on fromChara; the spawner path
                            // reads the model from its children.
                            fromChara.GetComponent<CharacterModel>().LookAt(GetModelLookTarget(control), false);
                            CutsceneManager.AddStartLook(fromChara.GetComponent<CharacterModel>().lookAt);
                        }
                    }

                    break;
                // The stop branch resolves the source the same way as LOOK but needs no target.
                case CharacterControlAction.STOPLOOK:
                default:
                    // The player stops its look and its lookAt is removed.
                    if (control.fromPlayer)
                    {
                        RealPlayerParametersV2.instance.StopLookAt();
                        CutsceneManager.RemoveStartLook(RealPlayerParametersV2.instance.lookAt);
                    }
                    else
                    {
                        // Same lookup order as LOOK: explicit transform first, then a name search
                        // under the director.
                        Transform fromChara = control.fromTransform;

                        if (fromChara == null)
                        {
                            fromChara =
                                CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform
                                    .FindGrandChild(control.fromCharacter);
                        }

                        // A missing source here reports only debug info before returning.
                        if (fromChara == null)
                        {
                            MSG.AffDebugInfo("bullfinch" + control.fromCharacter + "challengeDESCR" +
                                    CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                            return;
                        }

                        // Spawner models use StopLookAt, while plain models use StopLooking.
                        CutsceneCharacterSpawner cutsceneChara_spawner =
                            fromChara.GetComponent<CutsceneCharacterSpawner>();
                        if (cutsceneChara_spawner != null)
                        {
                            cutsceneChara_spawner.GetComponentInChildren<CharacterModel>().StopLookAt();
                            CutsceneManager.RemoveStartLook(cutsceneChara_spawner
                                .GetComponentInChildren<CharacterModel>().lookAt);
                        }
                        else
                        {
                            fromChara.GetComponent<CharacterModel>().StopLooking();
                            CutsceneManager.RemoveEndLook(fromChara.GetComponent<CharacterModel>().lookAt);
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Same structure as Channel_CharacterControl, but it calls LookAtTarget and ClearLookAt on
        /// the models and uses other target resolvers.
        /// </summary>
        public static void Channel_CharacterLook(CharacterControlMarker control)
        {
            switch (control.actionType)
            {
                case CharacterControlAction.LOOK:
                    // The player target comes from GetPlayerLookTarget, and the player's lookAt is
                    // then added.
                    if (control.fromPlayer)
                    {
                        RealPlayerParametersV2.instance.DoLookAt(GetPlayerLookTarget(control));
                        CutsceneManager.AddStartLook(RealPlayerParametersV2.instance.lookAt);
                    }
                    else
                    {
                        // The source is resolved as in the other channel: explicit transform, then
                        // a name search.
                        Transform fromChara = control.fromTransform;

                        if (fromChara == null)
                        {
                            fromChara =
                                CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform
                                    .FindGrandChild(control.fromCharacter);
                        }

                        if (fromChara == null)
                        {
                            MSG.AffCriticalInfo("lecteurBarresAnm" + control.fromCharacter + "_DissolveAmount" +
                                                CutsceneManager.cutscenePlayer.playableDirector.gameObject
                                                    .name);
                            return;
                        }

                        // These logs only classify the target kind.
                        if (control.toPlayer)
                        {
                            DebugLogList.LogDialogs("TotalDEF_EnemyGuides " + control.fromCharacter +
                                                    "virtualBuilder_Idle");
                        }
                        else if (control.toTransform == null)
                        {
                            if (control.toObject == null)
                            {
                                DebugLogList.LogDialogs("rouge" + control.fromCharacter + "insert");
                            }
                            else
                            {
                                DebugLogList.LogDialogs("{0:0000}" + control.fromCharacter + "alocate" +
                                                        control.toObject);
                            }
                        }
                        else
                        {
                            DebugLogList.LogDialogs("_ColorNewFresnel" + control.fromCharacter + "macrocode" +
                                                    control.toTransform.gameObject.name);
                        }

                        // With a spawner, the target comes from GetLookSource and the second
                        // argument is true. Without one, it comes from GetHeadBoneTarget and the
                        // argument is false.
                        CutsceneCharacterSpawner cutsceneChara_spawner =
                            fromChara.GetComponent<CutsceneCharacterSpawner>();
                        if (cutsceneChara_spawner != null)
                        {
                            cutsceneChara_spawner.GetComponentInChildren<CharacterModel>()
                                .LookAtTarget(GetLookSource(control), true);
                            CutsceneManager.AddStartLook(cutsceneChara_spawner
                                .GetComponentInChildren<CharacterModel>().lookAt);
                        }
                        else
                        {
                            // A target resolver may return null, and that null is passed to
                            // LookAtTarget as is.
                            fromChara.GetComponent<CharacterModel>().LookAtTarget(GetHeadBoneTarget(control), false);
                            CutsceneManager.AddStartLook(fromChara.GetComponent<CharacterModel>().lookAt);
                        }
                    }

                    break;
                // Stopping removes the player's lookAt with RemoveLook, while both character paths
                // use RemoveStartLook.
                case CharacterControlAction.STOPLOOK:
                default:
                    // The player's look stops through the same StopLookAt as in the other channel.
                    if (control.fromPlayer)
                    {
                        RealPlayerParametersV2.instance.StopLookAt();
                        CutsceneManager.RemoveLook(RealPlayerParametersV2.instance.lookAt);
                    }
                    else
                    {
                        // The source is resolved the same way, and an unresolved name returns
                        // early.
                        Transform fromChara = control.fromTransform;

                        if (fromChara == null)
                        {
                            fromChara =
                                CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform
                                    .FindGrandChild(control.fromCharacter);
                        }

                        if (fromChara == null)
                        {
                            MSG.AffDebugInfo("keyboardInput_Run" + control.fromCharacter + "revirt" +
                                    CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                            return;
                        }

                        CutsceneCharacterSpawner cutsceneChara_spawner =
                            fromChara.GetComponent<CutsceneCharacterSpawner>();
                        if (cutsceneChara_spawner != null)
                        {
                            // Spawner models are cleared with ClearLookAt.
                            cutsceneChara_spawner.GetComponentInChildren<CharacterModel>().ClearLookAt();
                            CutsceneManager.RemoveStartLook(cutsceneChara_spawner
                                .GetComponentInChildren<CharacterModel>().lookAt);
                        }
                        else
                        {
                            // Plain models are stopped with StopLookAt.
                            fromChara.GetComponent<CharacterModel>().StopLookAt();
                            CutsceneManager.RemoveStartLook(fromChara.GetComponent<CharacterModel>().lookAt);
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Resolution order: the player's head bone if toPlayer. Otherwise toTransform, or a name
        /// search for toObject under the director. A spawner gives its child model's handling bone,
        /// a plain CharacterModel gives its body center, and any other transform is returned
        /// itself. An unresolved name returns null, and callers must cope with it.
        /// </summary>
        public static Transform GetLookTarget(CharacterControlMarker control)
        {
            // toPlayer overrides toTransform and toObject.
            if (control.toPlayer)
            {
                return RealPlayerParametersV2.instance.animator.GetBoneTransform(HumanBodyBones.Head);
            }
            else
            {
                // An explicit toTransform skips the name search.
                Transform toChara = control.toTransform;

                if (toChara == null)
                {
                    toChara = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform
                        .FindGrandChild(control.toObject);
                }

                // A null here means neither toTransform nor the name search found anything.
                if (toChara != null)
                {
                    CutsceneCharacterSpawner cutsceneChara_spawner = toChara.GetComponent<CutsceneCharacterSpawner>();
                    if (cutsceneChara_spawner != null)
                    {
                        CharacterModel charaModel = cutsceneChara_spawner.GetComponentInChildren<CharacterModel>();
                        // A spawner without a CharacterModel in its children logs and returns
                        // null.
                        if (charaModel != null)
                        {
                            return charaModel.GetHandlingBone();
                        }
                        else
                        {
                            MSG.AffDebugInfo("handlingBone is null" + cutsceneChara_spawner.name);
                            return (null);
                        }
                    }
                    else if ((bool)toChara.GetComponent<CharacterModel>())
                    {
                        // Reached only when the (bool) cast found a CharacterModel; Unity's bool
                        // conversion also treats destroyed components as false.
                        return toChara.GetComponent<CharacterModel>().GetBodyCenter();
                    }
                    else
                    {
                        // Any other object is looked at by its own transform.
                        return toChara.transform;
                    }
                }
                else
                {
                    // Returns null without logging.
                    return (null);
                }
            }
        }

        /// <summary>
        /// Resolves targets like GetLookTarget, except that a plain CharacterModel yields its head
        /// bone and a spawner without a model reports critical info.
        /// </summary>
        public static Transform GetLookSource(CharacterControlMarker control)
        {
            if (control.toPlayer)
            {
                return RealPlayerParametersV2.instance.animator.GetBoneTransform(HumanBodyBones.Head);
            }
            else
            {
                Transform toChara = control.toTransform;

                if (toChara == null)
                {
                    toChara = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform
                        .FindGrandChild(control.toObject);
                }

                if (toChara != null)
                {
                    CutsceneCharacterSpawner cutsceneChara_spawner = toChara.GetComponent<CutsceneCharacterSpawner>();
                    if (cutsceneChara_spawner != null)
                    {
                        CharacterModel charaModel = cutsceneChara_spawner.GetComponentInChildren<CharacterModel>();
                        if (charaModel != null)
                        {
                            return charaModel.GetHandlingBone();
                        }
                        else
                        {
                            MSG.AffCriticalInfo("." + cutsceneChara_spawner.name);
                            return (null);
                        }
                    }
                    else if ((bool)toChara.GetComponent<CharacterModel>())
                    {
                        // Head bone instead of body center, the only difference in result from
                        // GetLookTarget.
                        return toChara.GetComponent<CharacterModel>().GetHeadBone();
                    }
                    else
                    {
                        return toChara.transform;
                    }
                }
                else
                {
                    return (null);
                }
            }
        }

        /// <summary>
        /// Gives head bones for both spawners and plain models, and the player's head bone when
        /// toPlayer is set.
        /// </summary>
        public static Transform GetHeadBoneTarget(CharacterControlMarker control)
        {
            if (control.toPlayer)
            {
                return RealPlayerParametersV2.instance.animator.GetBoneTransform((HumanBodyBones.Head));
            }
            else
            {
                Transform toChara = control.toTransform;

                if (toChara == null)
                {
                    toChara = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform
                        .FindGrandChild(control.toObject);
                }

                if (toChara != null)
                {
                    CutsceneCharacterSpawner cutsceneChara_spawner = toChara.GetComponent<CutsceneCharacterSpawner>();
                    if (cutsceneChara_spawner != null)
                    {
                        CharacterModel charaModel = cutsceneChara_spawner.GetComponentInChildren<CharacterModel>();
                        if (charaModel != null)
                        {
                            // For a spawner the result is the child model's head bone rather than
                            // its handling bone.
                            return charaModel.GetHeadBone();
                        }
                        else
                        {
                            MSG.AffCriticalInfo("cannot find CharacterModel on" + cutsceneChara_spawner.name);
                            return (null);
                        }
                    }
                    else if ((bool)toChara.GetComponent<CharacterModel>())
                    {
                        return toChara.GetComponent<CharacterModel>().GetHeadBone();
                    }
                    else
                    {
                        return toChara.transform;
                    }
                }
                else
                {
                    return (null);
                }
            }
        }

        /// <summary>
        /// Going by the code: the player yields its LeftShoulder bone, a spawner's model its head
        /// bone, and a plain CharacterModel its aim bone.
        /// </summary>
        public static Transform GetBodyCenterToFixRunningAroundBug(CharacterControlMarker control)
        {
            if (control.toPlayer)
            {
                // This is the only resolver that returns a bone other than Head or RightHand for
                // the player.
                return RealPlayerParametersV2.instance.animator.GetBoneTransform((HumanBodyBones.LeftShoulder));
            }
            else
            {
                Transform toChara = control.toTransform;

                if (toChara == null)
                {
                    toChara = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform
                        .FindGrandChild(control.toObject);
                }

                if (toChara != null)
                {
                    CutsceneCharacterSpawner cutsceneChara_spawner = toChara.GetComponent<CutsceneCharacterSpawner>();
                    if (cutsceneChara_spawner != null)
                    {
                        CharacterModel charaModel = cutsceneChara_spawner.GetComponentInChildren<CharacterModel>();
                        if (charaModel != null)
                        {
                            // A spawner gives the head bone here, not a body-center bone.
                            return charaModel.GetHeadBone();
                        }
                        else
                        {
                            MSG.AffDebugInfo("telecom" + cutsceneChara_spawner.name);
                            return (null);
                        }
                    }
                    else if ((bool)toChara.GetComponent<CharacterModel>())
                    {
                        // A plain model gives its aim bone.
                        return toChara.GetComponent<CharacterModel>().GetAimBone();
                    }
                    else
                    {
                        return toChara.transform;
                    }
                }
                else
                {
                    return (null);
                }
            }
        }

        /// <summary>
        /// The player yields the right-hand bone, a spawner's model its handling bone, and a plain
        /// model its aim bone.
        /// </summary>
        public static Transform GetRightHandBone(CharacterControlMarker control)
        {
            if (control.toPlayer)
            {
                // The only resolver that picks HumanBodyBones.RightHand.
                return RealPlayerParametersV2.instance.animator.GetBoneTransform(HumanBodyBones.RightHand);
            }
            else
            {
                Transform toChara = control.toTransform;

                if (toChara == null)
                {
                    toChara = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform
                        .FindGrandChild(control.toObject);
                }

                if (toChara != null)
                {
                    CutsceneCharacterSpawner cutsceneChara_spawner = toChara.GetComponent<CutsceneCharacterSpawner>();
                    if (cutsceneChara_spawner != null)
                    {
                        CharacterModel charaModel = cutsceneChara_spawner.GetComponentInChildren<CharacterModel>();
                        if (charaModel != null)
                        {
                            // The same handling bone that GetLookTarget returns for spawners.
                            return charaModel.GetHandlingBone();
                        }
                        else
                        {
                            MSG.AffCriticalInfo(
                                "préférer la fonction SetStateMultiple que le SetState" +
                                cutsceneChara_spawner.name);
                            return (null);
                        }
                    }
                    else if ((bool)toChara.GetComponent<CharacterModel>())
                    {
                        // The same aim bone as GetBodyCenterToFixRunningAroundBug for plain
                        // models.
                        return toChara.GetComponent<CharacterModel>().GetAimBone();
                    }
                    else
                    {
                        return toChara.transform;
                    }
                }
                else
                {
                    return (null);
                }
            }
        }

        /// <summary>
        /// The player yields its head, a spawner's model its head bone, and a plain model its body
        /// center.
        /// </summary>
        public static Transform GetJointOfCinematicHandController2A(CharacterControlMarker control)
        {
            if (control.toPlayer)
            {
                return RealPlayerParametersV2.instance.animator.GetBoneTransform(HumanBodyBones.Head);
            }
            else
            {
                Transform toChara = control.toTransform;

                if (toChara == null)
                {
                    toChara = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform
                        .FindGrandChild(control.toObject);
                }

                if (toChara != null)
                {
                    CutsceneCharacterSpawner cutsceneChara_spawner = toChara.GetComponent<CutsceneCharacterSpawner>();
                    if (cutsceneChara_spawner != null)
                    {
                        CharacterModel charaModel = cutsceneChara_spawner.GetComponentInChildren<CharacterModel>();
                        if (charaModel != null)
                        {
                            // The head bone for spawner models.
                            return charaModel.GetHeadBone();
                        }
                        else
                        {
                            MSG.AffCriticalInfo("width" + cutsceneChara_spawner.name);
                            return (null);
                        }
                    }
                    else if ((bool)toChara.GetComponent<CharacterModel>())
                    {
                        // The body center for plain models, as in GetLookTarget.
                        return toChara.GetComponent<CharacterModel>().GetBodyCenter();
                    }
                    else
                    {
                        return toChara.transform;
                    }
                }
                else
                {
                    return (null);
                }
            }
        }

        /// <summary>
        /// Root playable 0 of the emitting graph, the playable that jump markers seek.
        /// </summary>
        private static Playable GetPlayable(Playable origin)
        {
            return origin.GetGraph().GetRootPlayable(0);
        }

        /// <summary>
        /// Reads root playable 1, so the graph must have at least two root playables when this is
        /// called.
        /// </summary>
        private static Playable GetRealPlayable(Playable origin)
        {
            return origin.GetGraph().GetRootPlayable(1);
        }
    }
}
}
