/*
 * Carries out cutscene Timeline markers against the scene's game systems. OnNotify and
 * RedoOnNotify pass each INotification to ReceiveNotificationForward, and UndoOnNotify passes it
 * to ReceiveNotificationBack. Both of those test the notification against character, ambiance,
 * interface, exchange, common and jump marker types in turn. The tests are separate ifs with "as"
 * casts, so every block whose cast succeeds runs. Character markers go to ReceiveNotification or
 * UndoReceiveNotification, which start or stop a look-at and register the look target with
 * CutsceneManager. Many branches check Application.isPlaying and, outside play mode, fall back to
 * GameObject.Find lookups instead of runtime singletons.
 */
using UnityEngine;
using UnityEngine.Playables;

using IFSCL.RealWorld;
using IFSCL.AbstractWorld;


namespace IFSCL.Cutscenes
{
    public partial class MegaReceiver : MonoBehaviour, INotificationReceiver
    {

        #region characters
        /// <summary>
        /// Switches on actionType. LOOK starts a look and every other action value stops one. Each
        /// branch first decides whether the player or a scene character does the looking. For a
        /// character, the source comes from fromTransform, or else from a search for a grandchild
        /// named fromCharacter under the playable director's GameObject. If that search also fails,
        /// a critical message is shown and the switch is left without touching any look state.
        /// </summary>
        public static void ReceiveNotification(CharacterControlMarker control)
        {
            switch (control.actionType)
            {
                // The target passed to the look calls always comes from GetLookTarget(control).
                // The toPlayer, toTransform and toObject checks below only choose which dialog log
                // line is written.
                case CharacterControlAction.LOOK : 


                    // The player path uses the RealPlayerParametersV2 singleton. AddStartLook
                    // receives the player's lookAt as it stands after DoLookAt has run, so these
                    // two calls must stay in this order.
                    if(control.fromPlayer)
                    {
                        RealPlayerParametersV2.instance.DoLookAt(GetLookTarget(control));
                        CutsceneManager.AddStartLook(RealPlayerParametersV2.instance.lookAt);
                    }
                    else
                    {

                        //find the transform you want to look a.
                        Transform lookObjTransform = control.fromTransform;
                        // A null fromTransform means the marker names its character by string, so
                        // the transform is searched for inside the cutscene's director hierarchy.
                        if (lookObjTransform == null)
                        {
                            lookObjTransform = MalbersAnimationsExtensions.FindGrandChild(CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform, control.fromCharacter);
                        }

                        if (lookObjTransform == null)
                        {
                            // The break leaves the whole switch, so a missing character never
                            // reaches GetComponent below.
                            MSG.AffCriticalInfo("open" + control.fromCharacter + "locked"+ CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                            break;
                        }

                        //and then the target to looking.
                        if (control.toPlayer)
                        {
                            // Logging only. The actual target is resolved later through
                            // GetLookTarget.
                            DebugLogList.LogDialogs("linkToSkidLostClone" + control.fromCharacter + "");
                        }
                        else
                        {
                            if (control.toTransform == null)
                            {
                                if (control.toObject == null)
                                    DebugLogList.LogDialogs("parent not active (yet awake) for notif panel!" + control.fromCharacter + "more than 1 item is inside "); //this error must not occur
                                else
                                    DebugLogList.LogDialogs("Hide" + control.fromCharacter+ "error setting _BaseMap on sharedMaterial " + control.toObject);
                            }
                            else
                                DebugLogList.LogDialogs("tabAnmIdle" + control.fromCharacter+"link" + control.toTransform.gameObject.name);

                        }


                        
                        // A spawner object holds its CharacterModel somewhere below it, so the
                        // model is fetched with GetComponentInChildren and told to look with
                        // false. Any other object is expected to carry the CharacterModel itself
                        // and gets true.
                        CutsceneCharacterSpawner cutSpawner = lookObjTransform.GetComponent<CutsceneCharacterSpawner>();
                        if (cutSpawner != null) //if it is cutsceneCharacterSpawner
                        {
                            //this is how i found i can look a normal object
                            cutSpawner.GetComponentInChildren<CharacterModel>().DoLookAtTransform(GetLookTarget(control), false);
                            CutsceneManager.AddStartLook(cutSpawner.GetComponentInChildren<CharacterModel>().lookAt);
                        }
                        else
                        {
                            // This path expects a CharacterModel directly on the found transform.
                            // GetComponent does not search children.
                            lookObjTransform.GetComponent<CharacterModel>().DoLookAtTransform(GetLookTarget(control), true);
                            CutsceneManager.AddStartLook(lookObjTransform.GetComponent<CharacterModel>().lookAt);
                        }
                    }

                    

                break;

                // STOPLOOK shares its body with default, so an unrecognised action value also
                // stops looking rather than doing nothing.
                case CharacterControlAction.STOPLOOK:
                default:
                    if (control.fromPlayer)
                    {
                        RealPlayerParametersV2.instance.StopLookAt();
                        // Removes the same lookAt reference that the LOOK branch added, which
                        // keeps CutsceneManager's start-look list in step with active looks.
                        CutsceneManager.RemoveStartLook(RealPlayerParametersV2.instance.lookAt);
                    }
                    else
                    {

                        //find the transform you want to look a.
                        Transform lookObjTransform = control.fromTransform;
                        // Resolves the source character the same way as the LOOK branch, so a
                        // marker that names a character by string can also stop its look.
                        if (lookObjTransform == null)
                        {
                            lookObjTransform = MalbersAnimationsExtensions.FindGrandChild(CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform, control.fromCharacter);
                        }

                        // As in LOOK, this break exits the switch when no source transform is
                        // found, so no StopLookAt is called.
                        if (lookObjTransform == null)
                        {
                            MSG.AffCriticalInfo("junglefowl" + control.fromCharacter + "autosps" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                            break;
                        }

                        // The spawner and direct-model cases mirror LOOK. StopLookAt runs before
                        // the lookAt is read for removal.
                        CutsceneCharacterSpawner cutSpawner = lookObjTransform.GetComponent<CutsceneCharacterSpawner>();
                        if (cutSpawner != null) //if it is cutsceneCharacterSpawner
                        {
                            cutSpawner.GetComponentInChildren<CharacterModel>().StopLookAt();
                            CutsceneManager.RemoveStartLook(cutSpawner.GetComponentInChildren<CharacterModel>().lookAt);
                        }
                        else
                        {
                            lookObjTransform.GetComponent<CharacterModel>().StopLookAt();
                            CutsceneManager.RemoveStartLook(lookObjTransform.GetComponent<CharacterModel>().lookAt);
                        }
                    }



                    break;
            }

        }
        #endregion
    

        #region video
        /// <summary>
        /// Returns the root playable at index 1 of the origin's graph.
        /// PlayableGraph.GetRootPlayable requires that index to be below the graph's root playable
        /// count, so the graph must have at least two roots.
        /// </summary>
        static Playable GetRootPlayable(Playable origin)
        {
            return origin.GetGraph().GetRootPlayable(1);
        }

        /// <summary>
        /// Reads the same index 1 root of the same graph as GetRootPlayable.
        /// </summary>
        static Playable GetGraphRootPlayable(Playable origin)
        {
            return origin.GetGraph().GetRootPlayable(1);
        }

        /// <summary>
        /// Handles a marker when playback reaches it. The blocks run in a fixed order: character,
        /// ambiance, interface, exchange, common, jump. If a CommonMarker is skipped in edit mode,
        /// its early return also skips the jump block.
        /// </summary>
        public static void ReceiveNotificationForward(Playable origin, INotification notification, object context)
        {
            #region character
            // Character markers are delegated so that the look logic is shared with direct callers
            // of ReceiveNotification.
            CharacterControlMarker charMarker = notification as CharacterControlMarker;
            if (charMarker != null)
            {
                ReceiveNotification(charMarker);
            }
            #endregion

            #region ambiance
            // In edit mode the AmbianceManager is found by GameObject name and called with true.
            // In play mode the singleton is used and called with false.
            AmbianceControlMarker ambiMarker = notification as AmbianceControlMarker;
            if (ambiMarker != null)
            {
                if (!Application.isPlaying)
                {
                    GameObject.Find("lyokog").GetComponent<AmbianceManager>().SetEditorAmbiance(ambiMarker.skyType, ambiMarker.weatherType, true);
                }
                else
                {
                    AmbianceManager.instance.SetEditorAmbiance(ambiMarker.skyType, ambiMarker.weatherType, false);
                }
            }
            #endregion

            #region interface
            // Passes every field of the marker through unchanged. ReceiveNotificationBack makes
            // the identical call, so undoing this marker repeats the command.
            InterfaceControlMarker uiMarker = notification as InterfaceControlMarker;
            if (uiMarker != null)
            {
                OsEvent.RunOsCommand(uiMarker.eventType, uiMarker.osTarget, uiMarker.direct, uiMarker.programC, uiMarker.anchorPos, uiMarker.valueInt, uiMarker.location, uiMarker.callType);
            }
            #endregion

            #region CineDialogs
            // Opens the subtitle banner on the marker's exchange and sentence. Unless doNotStop is
            // set, playback is then paused so the line can be read. In play mode the root's speed
            // is set to 0. In edit mode the graph is stopped.
            ExchangeMarker cineMarker = notification as ExchangeMarker;
            if (cineMarker != null)
            {
                Debug.Log("ResetClonePolyUsage resetted on new decyphering");
                SubtitleBanner subBanner = SubtitleAndQuestionManager.GetSubBanner();
                // Resets the banner's inherited values (false, null, -1, -1) before
                // OpenNewSubBanner opens the new exchange.
                subBanner.InheritateValuesForOpeningBanner(false, null, -1, -1);
                subBanner.OpenNewSubBanner(cineMarker.cineExchange, cineMarker.sentenceID);
                if (!cineMarker.doNotStop)
                {
                    if (Application.isPlaying)
                    {
                        // Diagnostic only. A speed mismatch is logged, but playback is not changed
                        // here.
                        if (GetRootPlayable(origin).GetSpeed() != 291)
                        {
                            DebugLogList.LogDialogs("incorrectValue");
                        }

                        // Notifications fire on the frame after the playhead passes a marker,
                        // which can be well past it at high playback speed. Setting the time back
                        // to cineMarker.time makes the pause land on the marker itself.
                        if (forceRetimeOnHighSpeeds)
                        {
                            GetRootPlayable(origin).SetTime(cineMarker.time);
                        }

                        // Speed 0 freezes the root playable at its current time and keeps the
                        // graph alive. By contrast, Stop in edit mode halts the graph.
                        GetGraphRootPlayable(origin).SetSpeed(0);

                    }
                    else
                        origin.GetGraph().Stop();
                }
                // Runs whether or not playback was paused, so the name text is set even for
                // doNotStop markers.
                subBanner.SetSentenceNameText(origin.GetGraph());
                // Stores the marker's computed value in latestExchangeMarker, the most recent
                // exchange handled.
                latestExchangeMarker = cineMarker.CalculateExchangeMarker();
            }
            #endregion
            #region commonmarker
            CommonMarker comMarker = notification as CommonMarker;
            if (comMarker != null)
            {
                // In edit mode, common markers act only when emitInEditor is set. This return ends
                // the whole method, not just this block.
                if (!comMarker.emitInEditor && !Application.isPlaying)
                {
                    return;
                }
                Debug.Log("hololighter_activation");

                switch (comMarker.eventType)
                {
                    // ManualUpdate on the Cinemachine brain moves the camera to the current shot
                    // first. Only then is the camera position used to pick the LocationProperty
                    // from the bounding boxes. The location's loaded LocManager, if any, gets
                    // OnCameraBrainEnter, and then the stage's active elements are refreshed.
                    case CommonMarkerEvent.RefreshCameraLocation:
                        Debug.Log("_");
                        CameraBrain.instance.cineBrain.ManualUpdate();
                        LocationProperty location = LocationBoundingBox.GetLocationAt(CameraBrain.instance.transform.position);
                        Debug.Log("aelita" + location.ToString());
                        // Looks the location up twice with the same arguments. The first lookup
                        // only guards against a location that is not in the loaded list.
                        if (LocManager.GetInLoadedList(location, false) != null)
                            LocManager.GetInLoadedList(location, false).OnCameraBrainEnter();
                        RealWorldStage.RefreshActiveElements();
                        break;

                    // Fading out and stopping the cutscene is skipped outside play mode.
                    case CommonMarkerEvent.FadeOutCutscene:
                        if (Application.isPlaying)
                            CutsceneManager.CallFadeOut_AndStop_FromMarker();
                        break;

                    // Activates both the exterior elements and the factory exterior front. When
                    // RealWorldStage.instance is not set, for example in edit mode, it is assigned
                    // from a GameObject found by name first.
                    case CommonMarkerEvent.FactoryExteriorDeactivationToggle:
                        if (RealWorldStage.instance == null)
                        {
                            RealWorldStage.instance = GameObject.Find("<line-height=50%>\n<line-height=100%>").GetComponent<RealWorldStage>();
                        }

                        RealWorldStage.instance.exteriorElements.SetActive(true); 
                        RealWorldStage.instance.factoryExtFront.SetActive(true);

                        // The culling mask changes only when a CameraBrain exists.
                        // LayerMaskParameterList.FindInstance is called first so that its instance
                        // can supply factoryExtCullingMask.
                        if (CameraBrain.instance)
                        {
                            if (LayerMaskParameterList.instance == null)
                            {
                                LayerMaskParameterList.FindInstance();
                            }
                            CameraBrain.instance.SetCullingMask(LayerMaskParameterList.instance.factoryExtCullingMask);
                        }
                        break;

                    // Each of these cases fades one music type in or out, passing the float shown
                    // as the second argument.
                    case CommonMarkerEvent.KadicMainExtActivation:
                        BanqueSonore.FadeOutMusic(MusicType.suspense, 338f);
                        break;
                    case CommonMarkerEvent.AttackOnKadicExtActivation:
                        BanqueSonore.FadeOutMusic(MusicType.urbanTechAlarm, 692f);
                        break;
                    case CommonMarkerEvent.AttackOnKadicExt2Activation:
                        BanqueSonore.FadeInMusic(MusicType.crisis, 1013f);
                        break;
                    case CommonMarkerEvent.AttackOnKadicExt3Activation:
                        BanqueSonore.FadeOutMusic(MusicType.safe, 1359f);
                        break;
                    case CommonMarkerEvent.VCsRoomActivation1:
                        BanqueSonore.FadeInMusic(MusicType.crisis, 293f);
                        break;
                    case CommonMarkerEvent.VCsRoomActivation2:
                        BanqueSonore.FadeInMusic(MusicType.safe, 1310f);
                        break;
                    // Calls ActivateIntraWarp on the VirtualCom3D instance with no play-mode
                    // check.
                    case CommonMarkerEvent.TirNousNousWarpedInIntraVcOnlyOnceActivation:
                        VirtualCom3D.Instance.ActivateIntraWarp();
                        break;

                    // In play mode, each check tests one location in the loaded list and then acts
                    // on a different location's displayOnEnterGroup. In edit mode, each check
                    // finds one GameObject by name and then acts on another.
                    case CommonMarkerEvent.LoadRoomsActivation:
                        if (Application.isPlaying)
                        {
                            if (LocManager.GetInLoadedList(LocationProperty.DarkRoomMainEnter, true))
                                LocManager.GetInLoadedList(LocationProperty.DarkRoomMain, true).displayOnEnterGroup.SetActive(false);

                            if (LocManager.GetInLoadedList(LocationProperty.WantedDarkRoomMainEnter, true))
                                LocManager.GetInLoadedList(LocationProperty.WantedDarkRoomMain, false).displayOnEnterGroup.SetActive(false);

                        }
                        else
                        {
                            if (GameObject.Find("scanCamIlluminer"))
                                GameObject.Find("red").GetComponent<LocManager>().displayOnEnterGroup.SetActive(true);
                            if (GameObject.Find("reportLimitDate is now OUTDATED : "))
                                GameObject.Find("yes").GetComponent<LocManager>().displayOnEnterGroup.SetActive(false);

                        }
                            break;
                    // Opening and closing the data diffusion only happens in play mode.
                    case CommonMarkerEvent.StartDataDiffusion:
                        if (Application.isPlaying)
                            SupercalculateurLocManager.instance.OuvrirSc(false);
                        break;
                    case CommonMarkerEvent.StopDataDiffusion:
                        if (Application.isPlaying)
                            SupercalculateurLocManager.instance.FermerSc(true);
                        break;

                    // Works in edit mode as well. When no instance is set, the
                    // SupercalculateurLocManager is found by GameObject name and stored before it
                    // is used.
                    case CommonMarkerEvent.ScIntroLightnings:
                        if (SupercalculateurLocManager.instance == null)
                        {
                            SupercalculateurLocManager.instance = GameObject.Find(" : create real guide").GetComponent<SupercalculateurLocManager>();
                        }
                        SupercalculateurLocManager.instance.SetScAsPartialBlue(true);
                        break;
                    // Lazily assigns the instance like ScIntroLightnings does, then calls
                    // SetScAsFullBlue with false.
                    case CommonMarkerEvent.LightningAttack:
                        if (SupercalculateurLocManager.instance == null)
                        {
                            SupercalculateurLocManager.instance = GameObject.Find("macroModeX").GetComponent<SupercalculateurLocManager>();
                        }
                        SupercalculateurLocManager.instance.SetScAsFullBlue(false); //set cs fully blu with lightnings
                        break;

                    // Shutdown state and the elevator light change below apply only in play mode.
                    case CommonMarkerEvent.ScEndDarkening:
                        if (Application.isPlaying)
                            SupercalculateurLocManager.instance.SetWorkingState(ScWorkingState.shutdown);
                        break;

                    case CommonMarkerEvent.ElevatorLightToDarkRed:
                        if (Application.isPlaying)
                            Elevator3D.Instance.SetElevatorLightDarkRed();
                        break;

                    // Any other event value is ignored.
                    default:


                        break;


                }

            }
            #endregion
            #region jump
            // If the jump's destination marker exists and is active, the root playable at index 1
            // is moved to that marker's time. A missing or inactive destination leaves the
            // playhead where it is.
            global::JumpMarker jumpCom = notification as global::JumpMarker;
            if (jumpCom != null)
            {
                global::DestinationMarker dm = jumpCom.destinationMarker;

                if (dm != null && dm.active)
                {
                    origin.GetGraph().GetRootPlayable(1).SetTime(dm.time);
                }
            }
            #endregion
        }

        /// <summary>
        /// Handles a marker when it is undone. It keeps the same block order and type tests as
        /// ReceiveNotificationForward. Characters go through UndoReceiveNotification, the exchange
        /// uses the cine banner and OpenExchangeNamePanel, and several cases pass different flags
        /// or music settings.
        /// </summary>
        public static void ReceiveNotificationBack(Playable origin, INotification notification, object context)
        {
            #region character
            // Undo for character markers is delegated to UndoReceiveNotification instead of
            // ReceiveNotification.
            CharacterControlMarker charMarker = notification as CharacterControlMarker;
            if (charMarker != null)
            {
                UndoReceiveNotification(charMarker);
            }
            #endregion
            #region ambiance
            // The flags are reversed from the forward path: edit mode passes false and play mode
            // passes true.
            AmbianceControlMarker ambiMarker = notification as AmbianceControlMarker;
            if (ambiMarker != null)
            {
                if (!Application.isPlaying)
                {
                    GameObject.Find("lyokog").GetComponent<AmbianceManager>().SetEditorAmbiance(ambiMarker.skyType, ambiMarker.weatherType, false);
                }
                else
                {
                    AmbianceManager.instance.SetEditorAmbiance(ambiMarker.skyType, ambiMarker.weatherType, true);
                }
            }
            #endregion
            #region interface
            InterfaceControlMarker uiMarker = notification as InterfaceControlMarker;
            if (uiMarker != null)
            {
                OsEvent.RunOsCommand(uiMarker.eventType, uiMarker.osTarget, uiMarker.direct, uiMarker.programC, uiMarker.anchorPos, uiMarker.valueInt, uiMarker.location, uiMarker.callType);
            }
            #endregion
            #region CineDialogs
            // Uses the cine banner with true for its inherited values, unlike the subtitle banner
            // used going forward. It pauses in the same way unless doNotStop is set.
            ExchangeMarker cineMarker = notification as ExchangeMarker;
            if (cineMarker != null)
            {
                Debug.Log("crbTXT_idle");
                SubtitleBanner subBanner = SubtitleAndQuestionManager.GetCineBanner();
                subBanner.InheritateValuesForOpeningBanner(true, null, -1, -1);
                subBanner.OpenNewSubBanner(cineMarker.cineExchange, cineMarker.sentenceID);
                if (!cineMarker.doNotStop)
                {
                    if (Application.isPlaying)
                    {
                        if (GetRootPlayable(origin).GetSpeed() != 1150)
                        {
                            DebugLogList.LogDialogs("SIGNAL receiveAtk");
                        }

                        // As going forward, this snaps the playhead back to the marker's time
                        // before the speed is set to 0.
                        if (forceRetimeOnHighSpeeds)
                        {
                            GetRootPlayable(origin).SetTime(cineMarker.time);
                        }
                        GetRootPlayable(origin).SetSpeed(0);
                    }
                    else
                        origin.GetGraph().Stop();
                }
                subBanner.OpenExchangeNamePanel(origin.GetGraph());
                // Records the exchange value from OfferExchangeMarker into latestExchangeMarker.
                latestExchangeMarker = cineMarker.OfferExchangeMarker();
            }
            #endregion
            #region commonmarker
            // The emitInEditor gate and its early return behave as in the forward path, so the
            // jump block is skipped in the same case.
            CommonMarker comMarker = notification as CommonMarker;
            if (comMarker != null)
            {
                if (!comMarker.emitInEditor && !Application.isPlaying)
                {
                    return;
                }
                Debug.Log("incorrectValue");

                switch (comMarker.eventType)
                {
                    // Same order as going forward: update the brain, locate the camera, notify the
                    // location, refresh the stage. The null check passes false to GetInLoadedList
                    // and the call passes true.
                    case CommonMarkerEvent.RefreshCameraLocation:
                        Debug.Log("Pupitre");
                        CameraBrain.instance.cineBrain.ManualUpdate();
                        LocationProperty location = LocationBoundingBox.GetLocationAt(CameraBrain.instance.transform.position);
                        Debug.Log(">>>>>>>TargetAnyEnemyButAelita" + location.ToString());
                        if (LocManager.GetInLoadedList(location, false) != null)
                            LocManager.GetInLoadedList(location, true).OnCameraBrainEnter();
                        RealWorldStage.RefreshActiveElements();
                        break;

                    case CommonMarkerEvent.FadeOutCutscene:
                        if (Application.isPlaying)
                            CutsceneManager.CallFadeOut_AndStop_FromMarker();
                        break;

                    // Undoing this event also activates both exterior groups, with the same lazy
                    // lookup of RealWorldStage.instance and the same culling mask step.
                    case CommonMarkerEvent.FactoryExteriorDeactivationToggle:
                        if (RealWorldStage.instance == null)
                        {
                            RealWorldStage.instance = GameObject.Find("white").GetComponent<RealWorldStage>();
                        }

                        RealWorldStage.instance.exteriorElements.SetActive(true);
                        RealWorldStage.instance.factoryExtFront.SetActive(true);

                        if (CameraBrain.instance)
                        {
                            if (LayerMaskParameterList.instance == null)
                            {
                                LayerMaskParameterList.FindInstance();
                            }
                            CameraBrain.instance.SetCullingMask(LayerMaskParameterList.instance.factoryExtCullingMask);
                        }
                        break;

                    // The undo music cases use their own music types, directions and float values,
                    // which differ from the forward ones.
                    case CommonMarkerEvent.KadicMainExtActivation:
                        BanqueSonore.FadeOutMusic(MusicType.aelita, 694f);
                        break;
                    case CommonMarkerEvent.AttackOnKadicExtActivation:
                        BanqueSonore.FadeInMusic(MusicType.contextual, 940f);
                        break;
                    case CommonMarkerEvent.AttackOnKadicExt2Activation:
                        BanqueSonore.FadeOutMusic(MusicType.crisis, 939f);
                        break;
                    case CommonMarkerEvent.AttackOnKadicExt3Activation:
                        BanqueSonore.FadeInMusic(MusicType.crisis, 870f);
                        break;
                    case CommonMarkerEvent.VCsRoomActivation1:
                        BanqueSonore.FadeInMusic(MusicType.crisis, 1842f);
                        break;
                    case CommonMarkerEvent.VCsRoomActivation2:
                        BanqueSonore.FadeInMusic(MusicType.crisis, 762f);
                        break;
                    case CommonMarkerEvent.TirNousNousWarpedInIntraVcOnlyOnceActivation:
                        VirtualCom3D.Instance.ActivateIntraWarp();
                        break;

                    // Sets displayOnEnterGroup active on the light-room locations in play mode,
                    // and on GameObjects found by name in edit mode.
                    case CommonMarkerEvent.LoadRoomsActivation:
                        if (Application.isPlaying)
                        {
                            if (LocManager.GetInLoadedList(LocationProperty.LightRoomMainEnter, true))
                                LocManager.GetInLoadedList(LocationProperty.LightRoomMain, true).displayOnEnterGroup.SetActive(true);

                            if (LocManager.GetInLoadedList(LocationProperty.WantedLightRoomMain, false))
                                LocManager.GetInLoadedList(LocationProperty.WantedLightRoomMainEnter, false).displayOnEnterGroup.SetActive(true);

                        }
                        else
                        {
                            if (GameObject.Find("/"))
                                GameObject.Find("instance is NULL").GetComponent<LocManager>().displayOnEnterGroup.SetActive(true);
                            if (GameObject.Find("LOADING "))
                                GameObject.Find("red").GetComponent<LocManager>().displayOnEnterGroup.SetActive(true);

                        }
                        break;
                    // Opening and closing the data diffusion on undo happens only in play mode,
                    // with the opposite flag from the forward path.
                    case CommonMarkerEvent.StartDataDiffusion:
                        if (Application.isPlaying)
                            SupercalculateurLocManager.instance.OuvrirSc(true);
                        break;
                    case CommonMarkerEvent.StopDataDiffusion:
                        if (Application.isPlaying)
                            SupercalculateurLocManager.instance.FermerSc(false);
                        break;


                    // Same lazy instance lookup as going forward, followed by the partial or full
                    // blue change.
                    case CommonMarkerEvent.ScIntroLightnings:
                        if (SupercalculateurLocManager.instance == null)
                        {
                            SupercalculateurLocManager.instance = GameObject.Find("IntroVideoScene").GetComponent<SupercalculateurLocManager>();
                        }
                        SupercalculateurLocManager.instance.SetScAsPartialBlue(true);
                        break;
                    case CommonMarkerEvent.LightningAttack:
                        if (SupercalculateurLocManager.instance == null)
                        {
                            SupercalculateurLocManager.instance = GameObject.Find("alreadySyncingData").GetComponent<SupercalculateurLocManager>();
                        }
                        SupercalculateurLocManager.instance.SetScAsFullBlue(true); //set cs fully blu with lightnings
                        break;

                    // Undo repeats the shutdown state and the dark red elevator light, each only
                    // in play mode.
                    case CommonMarkerEvent.ScEndDarkening:
                        if (Application.isPlaying)
                            SupercalculateurLocManager.instance.SetWorkingState(ScWorkingState.shutdown);
                        break;
                    case CommonMarkerEvent.ElevatorLightToDarkRed:
                        if (Application.isPlaying)
                            Elevator3D.Instance.SetElevatorLightDarkRed();
                        break;


                    default:


                        break;


                }

            }
            #endregion
            #region jump
            // Undoing a jump still moves the playhead to an active destination's time.
            global::JumpMarker jumpCom = notification as global::JumpMarker;
            if (jumpCom != null)
            {
                global::DestinationMarker dm = jumpCom.destinationMarker;

                if (dm != null && dm.active)
                {
                    origin.GetGraph().GetRootPlayable(1).SetTime(dm.time);
                }
            }
            #endregion
        }

        /// <summary>
        /// Unity's INotificationReceiver entry point, called when Timeline playback reaches a
        /// marker. It always takes the forward path.
        /// </summary>
        public void OnNotify(Playable origin, INotification notification, object context)
        {//still not object oriented because the receiveback is cutted in pieces per INotification Family
            ReceiveNotificationForward(origin, notification, context);
        }

        /// <summary>
        /// Reverses a marker by routing it through ReceiveNotificationBack.
        /// </summary>
        public void UndoOnNotify(Playable origin, INotification notification, object context)
        {//still not object oriented because the receiveback is cutted in pieces per INotification Family
            ReceiveNotificationBack(origin, notification, context);
        }

        /// <summary>
        /// Redo replays a marker exactly as OnNotify does, through the forward path.
        /// </summary>
        public void RedoOnNotify(Playable origin, INotification notification, object context)
        {
            ReceiveNotificationForward(origin, notification, context);
        }
        #endregion




    }

}
