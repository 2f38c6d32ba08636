/*
 * Routes timeline notifications from cutscene playables to game systems: character look markers,
 * ambiance changes, interface events, dialog exchanges, common scene events and jumps. NotifyEvent
 * tests the notification against each marker type in turn. The character, ambiance, interface and
 * exchange checks are independent, while the common-marker branch and the jump-marker branch
 * exclude each other. Many handlers branch on Application.isPlaying: at play time they use scene
 * singletons, and in edit mode they find objects by name or do nothing. ControlCharacter2 and
 * ControlCharacter3 both find the looking character the same way and pair AddStartLook on a look
 * with RemoveStartLook on a stop.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Rendering.Universal;
using UnityEngine.UI;
using System.Linq;
using Cinemachine;
using IFSCL.RealWorld;
using UnityEngine.SceneManagement;
using UnityEngine.Timeline;
using IFSCL.AbstractWorld;
using Beebyte.Obfuscator;

namespace IFSCL.Cutscenes
{
    public partial class MegaReceiver : MonoBehaviour, INotificationReceiver
    {
        /// <summary>
        /// Static receiver entry. Each branch uses an "as" cast, so a notification of an unrelated
        /// type passes through every test without effect; origin is the playable that fired it and
        /// context is not read.
        /// </summary>
        public static void NotifyEvent(Playable origin, INotification notification, object context)
        {
            // Character markers are handed whole to ControlCharacter, a member of this partial
            // class; the look handlers shown below take the same marker type.
            var control = notification as CharacterControlMarker;
            if (control != null)
            {
                ControlCharacter(control);
            }
            // Ambiance markers apply the sky and weather types at once in both modes, through
            // different paths.
            var ambianceControl = notification as AmbianceControlMarker;
            if (ambianceControl != null)
            {
                // Outside play mode the manager singleton may be unset, so the component is
                // fetched from a named scene object and its editor variant is called with false;
                // at play time the singleton gets true instead.
                if (!Application.isPlaying)
                {
                    GameObject.Find("violet").GetComponent<AmbianceManager>().SetAmbiance_EDITOR(ambianceControl.skyType, ambianceControl.weatherType, false);
                }
                else
                    AmbianceManager.instance.SetAmbiance(ambianceControl.skyType, ambianceControl.weatherType, true);
            }
            // Interface markers forward every field unchanged to OsEvent, which does all the
            // interpretation.
            var interfaceControl = notification as InterfaceControlMarker;
            if (interfaceControl != null)
            {

                OsEvent.NotifyInterfaceEvent(interfaceControl.eventType, interfaceControl.osTarget, interfaceControl.direct, interfaceControl.programC, interfaceControl.anchorPos, interfaceControl.valueInt, interfaceControl.location, interfaceControl.callType);
            }
            // Exchange markers open a dialog line in a subtitle banner and usually hold the
            // timeline until the banner lets it go.
            var exchangeControl = notification as ExchangeMarker;
            if (exchangeControl != null)
            {
                Debug.Log("DatabaseLC/");
                // The banner is marked closable and given the marker's exchange and sentence ID
                // before any change to playback.
                var subtitleMetaphor = SubtitleAndQuestionManager.GetAnySubtitleBanner();
                subtitleMetaphor.SetAsInitializedAndYouCanCloseIt(true, null, -1, -1);
                subtitleMetaphor.StartMessageInCinePlayer(exchangeControl.cineExchange,exchangeControl.sentenceID);


                // doNotStop lets a line play over the still-running timeline; otherwise playback
                // is held in a different way in each mode.
                if (!exchangeControl.doNotStop)
                {
                    if (Application.isPlaying)
                    {
                        // This speed test only writes a dialog log line and changes nothing.
                        if (GetRootPlayable(origin).GetSpeed() != 14d)
                        {
                            DebugLogList.LogDialogs(" | ");
                        }
                        // With forceRetimeOnHighSpeeds set, the root is pulled back to the
                        // marker's own time, so a fast-running graph does not stay past the
                        // marker. For example, a marker at 12.5 reached at 12.9 resets the root to
                        // 12.5 before the speed change.
                        if (forceRetimeOnHighSpeeds)
                        {
                            GetRootPlayable(origin).SetTime(exchangeControl.time);
                        }
                        // The root playable's speed is set to the fixed value shown, not to zero,
                        // so the graph keeps evaluating.
                        GetRootPlayable(origin).SetSpeed(619d);
                    }
                    else
                    {
                        // In edit mode the whole graph is stopped instead of having its speed
                        // changed.
                        origin.GetGraph().Stop();
                    }
                }
                // The banner keeps the graph in every case, including doNotStop, so it can act on
                // this cutscene's playback later.
                subtitleMetaphor.SetIndividualPlayableGraph(origin.GetGraph());
                // Only the most recent exchange is kept in this static field; each exchange marker
                // overwrites it.
                latestExchangeMarker = exchangeControl.GetHolderData();
            }

            // A CommonMarker is never treated as a JumpMarker, because the jump test sits in this
            // if's else branch.
            if ((object)notification as CommonMarker != null)
            {
                var control2 = notification as CommonMarker;
                // In edit mode, common markers without emitInEditor end the whole method here. The
                // earlier branches have already run, so only the switch below is skipped.
                if (!control2.emitInEditor && !Application.isPlaying)
                {
                    return;
                }
                Debug.Log("sps_scanner_green_0");
                // Event types with no case here fall through the switch and do nothing.
                switch (control2.eventType)
                {
                    // Refreshes which location the camera is in, then lets that location react to
                    // the camera entering it.
                    case CommonMarkerEvent.ForceUpdateLoc:
                        Debug.Log("RebootAnm");
                         // The Cinemachine brain is updated by hand first, so the camera position
                         // read next reflects the current frame.
                         CameraBrain.instance.cineBrain.ManualUpdate();
                        var LocProperty = LocationBoundingBox.GetLocationFromPosition(CameraBrain.instance.transform.position);
                        Debug.Log("net" + LocProperty.ToString());
                        // GetInLoadedList is called with false for the test and with true for the
                        // call. A location that is not loaded is skipped, but the cached-location
                        // refresh still runs.
                        if (LocManager.GetInLoadedList(LocProperty, false) != null)
                        {
                           LocManager.GetInLoadedList(LocProperty, true).OnCameraBrainEnter();
                        }
                        // Runs after any enter callback, whether or not the location was loaded.
                        RealWorldStage.RefreshCachedLocs();

                        break;
                    // The fade runs only at play time; in edit mode the event is ignored.
                    case CommonMarkerEvent.FadeOut:
                        if (Application.isPlaying)
                        {
                            CutsceneManager.Fondu();
                        }
                        break;
                    // Switches the scene to the factory exterior: the general exterior is hidden,
                    // the factory front is shown and the camera's culling mask is changed.
                    case CommonMarkerEvent.ShowExtFactory:
                        // When the stage singleton is unset, as it can be in edit mode, it is
                        // looked up by object name and stored, so later events reuse it.
                        if (RealWorldStage.instance == null)
                        {
                            RealWorldStage.instance = GameObject.Find(".json").GetComponent<RealWorldStage>();
                        }
                        RealWorldStage.instance.exteriorElements.SetActive(false);
                        RealWorldStage.instance.factoryExtFront.SetActive(true);
                        // The culling change is skipped when there is no camera brain, but the
                        // objects above have already been toggled.
                        if (CameraBrain.instance)
                        {
                            // The mask list is refreshed on demand so that factoryExtCullingMask
                            // can be read in either mode.
                            if (LayerMaskParameterList.instance == null)
                            {
                                LayerMaskParameterList.RefreshInstance();
                            }
                            CameraBrain.instance.UseCameraFactoryExtMode(LayerMaskParameterList.instance.factoryExtCullingMask);
                        }
                        break;
                    // Each music case passes a fixed music type and a fixed duration argument.
                    // FadeOutMusicSafe is the only one using the smooth fade-out variant.
                    case CommonMarkerEvent.FadeMusicOut:
                        BanqueSonore.FadeOutMusic(MusicType.redWorldTension, 254f);
                        break;
                    case CommonMarkerEvent.FadeMusicOutSlow:
                        BanqueSonore.FadeOutMusic(MusicType.safe, 1841f);
                        break;
                    case CommonMarkerEvent.FadeOutMusicSafe:
                        BanqueSonore.FadeOutMusicSmooth(MusicType.crisis, 1751f);
                        break;
                    case CommonMarkerEvent.SlowlyFadeOutMusicSafe:
                        BanqueSonore.FadeOutMusic(MusicType.crisis, 1719f);
                        break;
                    case CommonMarkerEvent.FadeInMusicSafe:
                        BanqueSonore.FadeInMusic(MusicType.safe, 1186f);
                        break;
                    case CommonMarkerEvent.SlowlyFadeInMusicSafe:
                        BanqueSonore.FadeInMusic(MusicType.safe, 326f);
                        break;
                    case CommonMarkerEvent.VirtualcomSetIdle:
                        VirtualCom3D.Instance.PlayIdleAnim();
                        break;

                    // At play time, loaded interior locations have their on-enter display groups
                    // shown. In edit mode, named scene objects have theirs hidden.
                    case CommonMarkerEvent.ShowBayroomINT:
                        if (Application.isPlaying)
                        {
                            // The empty branch makes this a not-null test. The check is on
                            // ExtBayroom, but the group shown belongs to ExtBayroomSurrounding.
                            if (LocManager.GetInLoadedList(LocationProperty.ExtBayroom, false) == null) { }
                            else
                            {
                                LocManager.GetInLoadedList(LocationProperty.ExtBayroomSurrounding, false).displayOnEnterGroup.SetActive(true);
                            }
                            // Here the lookup passes true, while the group comes from
                            // INTbayroomInterior fetched with false.
                            if (LocManager.GetInLoadedList(LocationProperty.INTbayroom24025, true) != null)
                            {
                                LocManager.GetInLoadedList(LocationProperty.INTbayroomInterior, false).displayOnEnterGroup.SetActive(true);
                            }
                        }
                        else
                        {
                            // Each edit-mode step tests that one named object exists, then hides
                            // the display group of a differently named object's LocManager.
                            if (GameObject.Find("erreurCoord") != null)
                            {
                                GameObject.Find("taldalor").GetComponent<LocManager>().displayOnEnterGroup.SetActive(false);
                            }
                            if (GameObject.Find("monter") != null)
                            {
                                GameObject.Find("_TintColor").GetComponent<LocManager>().displayOnEnterGroup.SetActive(false);
                            }
                        }
                        break;
                    // Opening and closing the supercalculator happen only at play time.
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

                    // The partial and full blue states also run in edit mode. The manager
                    // singleton is found by object name when unset, and each setter gets false.
                    case CommonMarkerEvent.SetScPartialblue:

                        if (SupercalculateurLocManager.instance == null)
                        {
                            SupercalculateurLocManager.instance = GameObject.Find("MasterCodeResult_SUCCESS").GetComponent<SupercalculateurLocManager>();
                        }
                        SupercalculateurLocManager.instance.SetScAsPartialBlue(false);
                        break;
                    case CommonMarkerEvent.SetScFullblue:
                        if (SupercalculateurLocManager.instance == null)
                        {
                            SupercalculateurLocManager.instance = GameObject.Find("scFullBlue").GetComponent<SupercalculateurLocManager>();
                        }
                        SupercalculateurLocManager.instance.SetScAsFullBlue(false);
                        break;
                    // SetScNormal runs only at play time and always passes the working state.
                    case CommonMarkerEvent.SetScNormal:
                        if (Application.isPlaying)
                        {
                            SupercalculateurLocManager.instance.SetScNormal(ScWorkingState.working);
                        }
                        break;
                    // The elevator lighting change runs only at play time.
                    case CommonMarkerEvent.SetElevatorDarkredlights:
                        if (Application.isPlaying)
                        {
                            Elevator3D.Instance.SetElevatorLightDarkRed();
                        }
                        break;

                }
            }
            else
            {
                // Jump markers are handled only for notifications that are not common markers.
                var jumpControl = notification as JumpMarker;
                if (jumpControl != null)
                {
                    var dest = jumpControl.destinationMarker;
                    if (dest != null)
                    {
                        // An inactive destination, or a missing one, leaves playback running where
                        // it is.
                        if (dest.active)
                        {
                            // The jump sets the time of the graph's root playable at index 1, not
                            // index 0, to the destination marker's time on its track.
                            origin.GetGraph().GetRootPlayable(1).SetTime(dest.time);
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Handles a character look marker. LOOK starts a look and registers its lookAt with
        /// CutsceneManager. STOPLOOK, and any other action type through default, ends it and
        /// unregisters.
        /// </summary>
        public static void ControlCharacter2(CharacterControlMarker control)
        {
            switch (control.actionType)
            {
                case CharacterControlAction.LOOK:
                    // For the player, the look target comes from GetHandTarget, and no character
                    // lookup is needed.
                    if (control.fromPlayer)
                    {
                        RealPlayerParametersV2.instance.DoLookAt(GetHandTarget(control));
                        CutsceneManager.AddStartLook(RealPlayerParametersV2.instance.lookAt);
                        return;
                    }
                    // The looker is the explicit transform if one is set. Otherwise it is searched
                    // by name under the playing director's GameObject.
                    Transform from = control.fromTransform;
                    if (from == null)
                    {
                        from = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);
                    }

                    // When neither source gives a transform, a debug message is shown and the
                    // marker does nothing.
                    if (from == null)
                    {
                        MSG.AffDebugInfo(" SetLocWaitLoader_BUFFER: "+control.fromCharacter+"OnGuideDEMATER "+ CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                        return;
                    }
                    // This target chain only writes log lines for a player target, no target, an
                    // object target or a transform target. The actual target is computed later.
                    if (control.toPlayer)
                    {
                        DebugLogList.LogDialogs("orange_1" + control.fromCharacter + "DMG_Instance");
                    }
                    else
                    {
                        if (control.toTransform == null)
                        {
                            if (control.toObject == null)
                            {
                                DebugLogList.LogDialogs(""+ control.fromCharacter+ "showNavWheel");
                            }
                            else
                            {
                                DebugLogList.LogDialogs("" + control.fromCharacter + "RkInteractionList_DB" + control.toObject);
                            }
                        }
                        else
                        {
                            DebugLogList.LogDialogs("askCompleteDate" + control.fromCharacter + " no costume has been found, fallback on template" + control.toTransform.gameObject.name);
                        }
                    }
                    // A spawner holds its CharacterModel among its children, while a plain
                    // character has it on the same transform. The two paths use different target
                    // helpers and different final flags.
                    var q = from.GetComponent<CutsceneCharacterSpawner>();
                    if (q != null)
                    {
                        // The spawner path looks at GetHandTarget with false; the direct path
                        // below looks at GetTransformLook with true.
                        q.GetComponentInChildren<CharacterModel>().DoLookAtTransformSmoothly(GetHandTarget(control), false);
                        CutsceneManager.AddStartLook(q.GetComponentInChildren<CharacterModel>().lookAt);
                        return;
                    }
                    from.GetComponent<CharacterModel>().DoLookAtTransformSmoothly(GetTransformLook(control), true);
                    CutsceneManager.AddStartLook(from.GetComponent<CharacterModel>().lookAt);
                    return;


                // STOPLOOK shares its body with default, so any action type other than LOOK stops
                // the look.
                case CharacterControlAction.STOPLOOK:
                default:
                    if (control.fromPlayer)
                    {
                        RealPlayerParametersV2.instance.StopLookAt();
                        CutsceneManager.RemoveStartLook(RealPlayerParametersV2.instance.lookAt);
                        return;
                    }

                    // The looker is found the same way as for LOOK, so a marker that started a
                    // look can stop it.
                    Transform from2 = control.fromTransform;
                    if (from2 == null)
                    {
                        from2 = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);
                    }

                    if (from2 == null)
                    {
                        MSG.AffDebugInfo("" + control.fromCharacter + "GENERATE NEW TIME MARKER : " + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                        return;
                    }

                    // In this variant, stopping means switching the model to DoLookAt_HandBone
                    // rather than calling StopLookAt. The lookAt is still removed from
                    // CutsceneManager.
                    var q2 = from2.GetComponent<CutsceneCharacterSpawner>();
                    if (q2 != null)
                    {
                        q2.GetComponentInChildren<CharacterModel>().DoLookAt_HandBone();
                        CutsceneManager.RemoveStartLook(q2.GetComponentInChildren<CharacterModel>().lookAt);
                        return;
                    }
                    from2.GetComponent<CharacterModel>().DoLookAt_HandBone();
                    CutsceneManager.RemoveStartLook(from2.GetComponent<CharacterModel>().lookAt);
                    return;
            }
        }
        /// <summary>
        /// Same lookup and Add/RemoveStartLook pairing as ControlCharacter2. Here the player looks
        /// at GetTransformLook, a missing character is reported as critical, and stopping calls
        /// StopLookAt.
        /// </summary>
        public static void ControlCharacter3(CharacterControlMarker control)
        {
            switch (control.actionType)
            {
                case CharacterControlAction.LOOK:
                    if (control.fromPlayer)
                    {
                        
                        RealPlayerParametersV2.instance.DoLookAt(GetTransformLook(control));
                        CutsceneManager.AddStartLook(RealPlayerParametersV2.instance.lookAt);
                        return;
                    }
                    Transform from = control.fromTransform;
                    if (from == null)
                    {
                        from = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);
                    }

                    // A missing character is reported through AffCriticalInfo here, instead of the
                    // debug message used by ControlCharacter2.
                    if (from == null)
                    {
                        MSG.AffCriticalInfo("ajout AP regain anm error "+ control.fromCharacter +" fallback on S4 costume"+ CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                        return;
                    }
                    // As in ControlCharacter2, this chain only logs the target kind.
                    if (control.toPlayer)
                    {
                        DebugLogList.LogDialogs("coreTeleporter" + control.fromCharacter + "[X]");
                    }
                    else
                    {
                        if (control.toTransform == null)
                        {
                            if (control.toObject == null)
                            {
                                DebugLogList.LogDialogs("" + control.fromCharacter + "OnCloseStarted Lecteur ");
                            }
                            else
                            {
                                DebugLogList.LogDialogs("TooMuchMonstersInBattle or Not enough FreeBattleGuides" + control.fromCharacter + "virtualBuilder_Idle" + control.toObject);
                            }
                        }
                        else
                        {
                            DebugLogList.LogDialogs("SocialFile_" + control.fromCharacter + "Fx_BlipLife" + control.toTransform.gameObject.name);
                        }
                    }
                    // In this variant, both paths use GetTransformLook with true.
                    var q = from.GetComponent<CutsceneCharacterSpawner>();
                    if (q != null)
                    {
                        // The spawner path uses the non-smooth DoLookAtTransform, while the direct
                        // path below uses the smooth one.
                        q.GetComponentInChildren<CharacterModel>().DoLookAtTransform(GetTransformLook(control), true);
                        CutsceneManager.AddStartLook(q.GetComponentInChildren<CharacterModel>().lookAt);
                        return;
                    }
                    from.GetComponent<CharacterModel>().DoLookAtTransformSmoothly(GetTransformLook(control), true);
                    CutsceneManager.AddStartLook(from.GetComponent<CharacterModel>().lookAt);
                    return;


                // Any action type other than LOOK ends the look here as well.
                case CharacterControlAction.STOPLOOK:
                default:
                    if (control.fromPlayer)
                    {
                        RealPlayerParametersV2.instance.StopLookAt();
                        CutsceneManager.RemoveStartLook(RealPlayerParametersV2.instance.lookAt);
                        return;
                    }

                    Transform from2 = control.fromTransform;
                    if (from2 == null)
                    {
                        from2 = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);
                    }

                    if (from2 == null)
                    {
                        MSG.AffDebugInfo("" + control.fromCharacter + "keyboardInput_Right" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                        return;
                    }

                    // Both paths call the model's StopLookAt, then remove its lookAt from
                    // CutsceneManager.
                    var q2 = from2.GetComponent<CutsceneCharacterSpawner>();
                    if (q2 != null)
                    {
                        q2.GetComponentInChildren<CharacterModel>().StopLookAt();
                        CutsceneManager.RemoveStartLook(q2.GetComponentInChildren<CharacterModel>().lookAt);
                        return;
                    }
                    from2.GetComponent<CharacterModel>().StopLookAt();
                    CutsceneManager.RemoveStartLook(from2.GetComponent<CharacterModel>().lookAt);
                    return;
            }
        }
    }
}
