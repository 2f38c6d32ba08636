/*
 * Routes Timeline notifications to game systems. OnNotify casts the notification to each marker
 * type in turn, handles the first match and returns, so one notification runs at most one branch.
 * Character look markers go to HandleCharacterControlNotif, which finds the acting character and
 * starts or stops its look-at, registering it with CutsceneManager; GetCharacterTarget finds the
 * look target the same way. Many branches split on Application.isPlaying: in play mode they use
 * singleton instances, and in the editor they find objects by name or stop the graph. Exchange
 * markers play a subtitle, can pause the timeline and store the marker's camera text in
 * latestExchangeMarker.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using IFSCL;
using IFSCL.RealWorld;
using MalbersAnimations;
using TMPro;

namespace IFSCL.Cutscenes
{
    //Ceci permet de recevoir une notification de la timeline.
    public partial class MegaReceiver : MonoBehaviour, INotificationReceiver
    {

        /// <summary>
        /// Finds the transform a character should look at. When toPlayer is set it is the player's
        /// animator head bone; otherwise the explicit toTransform is used, or an object named by
        /// toObject is searched for. A spawner gives its child model's head bone, a bare
        /// CharacterModel gives its transformBone, and any other object gives its own transform.
        /// The result is null when nothing can be resolved.
        /// </summary>
        public static Transform GetCharacterTarget(CharacterControlMarker control)
        {

            if (control.toPlayer)
            {
                return RealWorld.RealPlayerParametersV2.instance.animator.GetBoneTransform(HumanBodyBones.Head);
            }
            else
            {
                Transform toBoneReplika = control.toTransform;
                if (toBoneReplika == null)
                {
                    // The name search starts from the object holding the cutscene's
                    // PlayableDirector, so the target must sit somewhere under that object in the
                    // hierarchy.
                    toBoneReplika = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.toObject);
                }
                if (toBoneReplika != null)
                {
                    CutsceneCharacterSpawner toBoneReplikaSpawner = toBoneReplika.GetComponent<CutsceneCharacterSpawner>();
                    if (toBoneReplikaSpawner != null)
                    {
                        // GetComponentInChildren also checks the spawner's own object before its
                        // children, so a model placed directly on the spawner is found too.
                        CharacterModel whenpool = toBoneReplikaSpawner.GetComponentInChildren<CharacterModel>();
                        if (whenpool != null)
                        {
                            return whenpool.GetHeadBone();
                        }
                        else
                        {
                            MSG.AffDebugInfo("battleState " + toBoneReplikaSpawner.name);
                        }
                        // A spawner without a model returns null after logging; it does not fall
                        // through to the plain-transform case below.
                        return null;
                    }
                    else
                    {
                        if (toBoneReplika.GetComponent<CharacterModel>())
                        {
                            return toBoneReplika.GetComponent<CharacterModel>().transformBone;
                        }
                        // Any scene object with neither a spawner nor a CharacterModel can still
                        // serve as a target through its own transform.
                        return toBoneReplika.transform;

                    }
                }
                return null;
            }
        }

        /// <summary>
        /// The marker types are tested with as-casts in a fixed order. Each matching branch
        /// returns, and a notification matching none of the types is ignored.
        /// </summary>
        public static void OnNotify(Playable origin, INotification notification, object context) {


            CharacterControlMarker charControl = notification as CharacterControlMarker;

            if (charControl != null) {
                HandleCharacterControlNotif(charControl);
                return;
            }


            AmbianceControlMarker ambianceControl = notification as AmbianceControlMarker;
            if (ambianceControl != null)
            {
                // Play mode uses the AmbianceManager singleton without the skybox. In the editor
                // the manager is fetched from a named scene object instead, and the skybox is
                // changed as well.
                if (Application.isPlaying)
                {
                    AmbianceManager.instance.ChangeSkyAndWeather(ambianceControl.skyType, ambianceControl.weatherType, skybox: false);
                }
                else
                {
                    GameObject.Find("_DissolveDistance").GetComponent<AmbianceManager>().ChangeSkyAndWeather(ambianceControl.skyType, ambianceControl.weatherType, skybox: true);
                }
                return;
            }

            InterfaceControlMarker interfaceControl = notification as InterfaceControlMarker;

            if (interfaceControl != null)
            {
                OsEvent.OnEventHappens(interfaceControl.eventType, interfaceControl.osTarget, interfaceControl.direct, interfaceControl.programC, interfaceControl.anchorPos, interfaceControl.valueInt, interfaceControl.location, interfaceControl.callType);
                return;
            }

            ExchangeMarker exchange = notification as ExchangeMarker;
            if (exchange != null)
            {
                Debug.Log("_ColorCurrentFresnel");
                // Non-permanent subtitle entries are unloaded before this exchange's sentence is
                // played from the bank.
                var textBank = SubtitleAndQuestionManager.GetTextBank();
                textBank.UnloadNonPermanentSubtitleBanque();
                textBank.PlaySubtitle(exchange.cineExchange, exchange.sentenceID);
                // Unless doNotStop is set, the timeline halts at the marker. Play mode does this
                // by setting root playable 0's speed to zero, and the editor does it by stopping
                // the whole graph.
                if (!exchange.doNotStop)
                {
                    if (Application.isPlaying)
                    {
                        if (GetMainRootPlayable(origin).GetSpeed() != 397.0)
                        {
                            DebugLogList.LogDialogs(" not active in hierarchy");
                        }
                        // The retime step moves root playable 1, while the pause below acts on
                        // root playable 0. Both use the same marker time source.
                        if (forceRetimeOnHighSpeeds)
                        {
                            //permet de finalement choper le comportement pour actionner au temps "exact" de la cutscene.
                            GetSecondaryRootPlayable(origin).SetTime(exchange.time);
                        }
                        GetMainRootPlayable(origin).SetSpeed(0);
                    }
                    else
                    {
                        origin.GetGraph().Stop();
                    }
                }
                // The subtitle is activated against the graph even when doNotStop lets playback
                // continue.
                textBank.ActivateSubtitle(origin.GetGraph());
                // latestExchangeMarker is static state shared by the class, and each exchange
                // marker overwrites it.
                latestExchangeMarker = exchange.GetCameraText();
                return;
            }

            CommonMarker commonEvent = notification as CommonMarker;
            if (commonEvent != null)
            {
                // Outside play mode a common marker runs only if emitInEditor is set. Even then,
                // cases that check Application.isPlaying again do nothing in the editor.
                if (!commonEvent.emitInEditor && !Application.isPlaying)
                {
                    return;
                }
                Debug.Log(": ");
                switch (commonEvent.eventType)
                {
                    // The order matters here. The Cinemachine brain is updated by hand first, so
                    // the camera position used for the location lookup is current. Then the loaded
                    // location for that position gets OnCameraBrainEnter, and finally the stage
                    // applies the camera's location.
                    case CommonMarkerEvent.ForceUpdateLoc:
                        Debug.Log("initialize");
                        //on force le raycast du cam brain
                        //on met à jour toutes les locs loads 
                        CameraBrain.instance.cineBrain.ManualUpdate();
                        LocationProperty loc = LocationBoundingBox.GetLocation(CameraBrain.instance.transform.position);
                        Debug.Log("youcanCountMarabounta" + loc.ToString());
                        // The location may not be loaded; in that case only the stage-wide apply
                        // below runs.
                        if (LocManager.GetInLoadedList(loc) != null)
                        {
                            LocManager.GetInLoadedList(loc).OnCameraBrainEnter();
                        }
                        //puis on force l'application de la loc de la caméra
                        RealWorldStage.ApplyCameraBrainLocation();
                        break;
                    case CommonMarkerEvent.FadeOut:
                        if (Application.isPlaying)
                        {
                            CutsceneManager.FadeOut();
                        }
                        break;
                    case CommonMarkerEvent.ShowExtFactory:
                        // In the editor the stage singleton may be unset, so it is found by name
                        // and cached into RealWorldStage.instance, which later markers then reuse.
                        if (RealWorldStage.instance == null)
                        {
                            RealWorldStage.instance = GameObject.Find("frTower").GetComponent<RealWorldStage>();
                        }
                        RealWorldStage.instance.exteriorElements.SetActive(true);
                        RealWorldStage.instance.factoryExtFront.SetActive(true);
                        // The culling mask is switched only when a camera brain exists. The
                        // layer-mask asset is loaded first if its singleton is still empty.
                        if (CameraBrain.instance)
                        {
                            if (LayerMaskParameterList.instance == null)
                            {
                                LayerMaskParameterList.GetFromAsset();
                            }
                            CameraBrain.instance.SetCullingMask(LayerMaskParameterList.instance.factoryExtCullingMask);
                        }
                        break;
                    case CommonMarkerEvent.FadeMusicOut:
                        // Ambiance fades use the first two durations, safe music the rest; the
                        // Slowly variants pass larger values than their plain counterparts.
                        BanqueSonore.FadeOutMusic(MusicType.ambiance, 470);
                        break;
                    case CommonMarkerEvent.FadeMusicOutSlow:
                        BanqueSonore.FadeOutMusic(MusicType.ambiance, 815);
                        break;
                    case CommonMarkerEvent.FadeOutMusicSafe:
                        BanqueSonore.FadeOutMusic(MusicType.safe, 486);
                        break;
                    case CommonMarkerEvent.SlowlyFadeOutMusicSafe:
                        BanqueSonore.FadeOutMusic(MusicType.safe, 1654);
                        break;
                    // Fade-ins act only on safe music. Each plain and slow pair differs just in
                    // the value it passes.
                    case CommonMarkerEvent.FadeInMusicSafe:
                        BanqueSonore.FadeInMusic(MusicType.safe, 317);
                        break;
                    case CommonMarkerEvent.SlowlyFadeInMusicSafe:
                        BanqueSonore.FadeInMusic(MusicType.safe, 895);
                        break;
                    case CommonMarkerEvent.VirtualcomSetIdle:
                        // This event has no Application.isPlaying check, so it runs in the editor
                        // too, through the VirtualCom3D singleton.
                        AbstractWorld.VirtualCom3D.Instance.FallbackToNormalMockup();
                        break;
                    // ---------------------- BEGIN APPARTEMENT EVENT --------------------------
                    case CommonMarkerEvent.ShowBayroomINT:
                        // The two modes differ in what they change. At runtime the exterior group
                        // is hidden and the apartment interior group is shown. In the editor both
                        // lookups only hide groups, and the object tested for existence differs
                        // from the object whose LocManager is changed.
                        if (Application.isPlaying)
                        {
                            // At runtime the groups come from loaded locations; the check and the
                            // changed location differ in each pair, so a group is only toggled
                            // when both of them are loaded.
                            if (LocManager.GetInLoadedList(LocationProperty.gaz, false) != null && LocManager.GetInLoadedList(LocationProperty.exteriorVillageComplex, true) != null)
                            {
                                LocManager.GetInLoadedList(LocationProperty.exteriorVillageComplex, true).displayOnEnterGroup.SetActive(false);
                            }
                            if (LocManager.GetInLoadedList(LocationProperty.appartementHall, true) != null && LocManager.GetInLoadedList(LocationProperty.appartementInt, false) != null)
                            {
                                LocManager.GetInLoadedList(LocationProperty.appartementInt, false).displayOnEnterGroup.SetActive(true);
                            }
                        }
                        else
                        {
                            if (GameObject.Find("sunbittern") != null)
                            {
                                GameObject.Find("crd").GetComponent<LocManager>().displayOnEnterGroup.SetActive(false);
                            }
                            if (GameObject.Find("terminalInputShow") != null)
                            {
                                GameObject.Find(" | ").GetComponent<LocManager>().displayOnEnterGroup.SetActive(false);
                            }
                        }
                        break;
                    // ---------------------- BEGIN SUPERCALC EVENT --------------------------
                    //Commentaire post ouverture Lyoko, ces events seront déclenchés aussi en dehors des cutscenes. Il suffit de trouver une gestion différente selon le mode.
                    case CommonMarkerEvent.ScOpen:
                        // Opening and closing run only in play mode and pass manualCall: true.
                        if (Application.isPlaying)
                        {
                            SupercalculateurLocManager.instance.OuvrirSc(manualCall: true);
                        }
                        break;
                    case CommonMarkerEvent.ScClose:
                        if (Application.isPlaying)
                        {
                            SupercalculateurLocManager.instance.FermerSc(manualCall: true);
                        }
                        break;
                    case CommonMarkerEvent.SetScPartialblue:
                        // The colour markers also work in the editor. When the singleton is null
                        // it is found by name and cached before the colour is applied.
                        if (SupercalculateurLocManager.instance == null)
                        {
                            SupercalculateurLocManager.instance = GameObject.Find("fileRecovered").GetComponent<SupercalculateurLocManager>();
                        }
                        SupercalculateurLocManager.instance.SetScAsPartialBlue();
                        break;
                    case CommonMarkerEvent.SetScFullblue:
                        if (SupercalculateurLocManager.instance == null)
                        {
                            SupercalculateurLocManager.instance = GameObject.Find("\n<color=red>").GetComponent<SupercalculateurLocManager>();
                        }
                        SupercalculateurLocManager.instance.SetScAsFullBlue();
                        break;
                    case CommonMarkerEvent.SetScNormal:
                        // The working state is only set at runtime, unlike the colour markers
                        // above.
                        if (Application.isPlaying)
                        {
                            SupercalculateurLocManager.instance.SetWorkingStatus(ScWorkingState.working);
                        }
                        break;
                    case CommonMarkerEvent.SetElevatorDarkredlights:
                        // The elevator lights change only in play mode, through the Elevator3D
                        // singleton.
                        if (Application.isPlaying)
                        {
                            Elevator3D.Instance.SetElevatorLightDarkRed();
                        }
                        break;
                }

                // Event types without a case fall out of the switch and are ignored. The return
                // keeps the jump check below from running.
                return;
            }

            JumpMarker jJumpMarker = notification as JumpMarker;
            if (jJumpMarker != null)
            {
                // A jump needs a destination marker that is non-null and active. The main root
                // playable's time is then set to that marker's time, so playback continues from
                // there.
                var d = jJumpMarker.destinationMarker;
                if (d != null && d.active)
                {
                    origin.GetGraph().GetRootPlayable(0).SetTime(d.time);
                }
            }


        }

        /// <summary>
        /// Root playable 0 of the origin's graph is the one that exchange markers pause by setting
        /// its speed.
        /// </summary>
        private static Playable GetMainRootPlayable(Playable origin)
        {
            return origin.GetGraph().GetRootPlayable(0);
        }

        /// <summary>
        /// Root playable 1 of the same graph is used here for the retime step before an exchange
        /// pause.
        /// </summary>
        private static Playable GetSecondaryRootPlayable(Playable origin)
        {
            return origin.GetGraph().GetRootPlayable(1);
        }

        /// <summary>
        /// LOOK starts a look-at, and every other action type stops one. Each start registers the
        /// character's lookAt with CutsceneManager.AddStartLook, and each stop removes it with
        /// RemoveStartLook, so the two calls stay paired for the same object. The acting character
        /// is resolved like the target in GetCharacterTarget: the player, an explicit
        /// fromTransform, or a name search under the director's object.
        /// </summary>
        public static void HandleCharacterControlNotif(CharacterControlMarker control)
        {
            var actionType = control.actionType;
            if(actionType == CharacterControlAction.LOOK)
            {
                if (control.fromPlayer)
                {
                    // The player's look target comes from GetHeadBoneTarget, not from
                    // GetCharacterTarget.
                    RealWorld.RealPlayerParametersV2.instance.DoLookAt(GetHeadBoneTarget(control));
                    CutsceneManager.AddStartLook(RealWorld.RealPlayerParametersV2.instance.lookAt);
                }
                else
                {
                    Transform fromBoneReplika = control.fromTransform;
                    if (fromBoneReplika == null)
                    {
                        fromBoneReplika = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);
                    }

                    if (fromBoneReplika != null)
                    {

                        // This chain only logs which kind of target was given; it does not change
                        // how the look is performed.
                        if (control.toPlayer)
                        {
                            DebugLogList.LogDialogs("noTime" + control.fromCharacter + " we create those dates now");
                        }
                        else if (control.toTransform == null)
                        {
                            if (control.toObject == null)
                            {
                                DebugLogList.LogDialogs("manta" + control.fromCharacter + "high_fem");
                            }
                            else
                            {
                                DebugLogList.LogDialogs("coordonneesbipolaires" + control.fromCharacter + "runtime" + control.toObject);
                            }
                        }
                        else
                        {
                            DebugLogList.LogDialogs("Elevator_boxTrapOpening - sub Side OPEN " + control.fromCharacter + "towerActivationNeeded" + control.toTransform.gameObject.name);
                        }
                        // A spawned character gets an immediate DoLookAtTransform toward
                        // GetCharacterTarget's result. A bare CharacterModel instead uses
                        // SmoothDoLookAtTransform toward GetHeadBoneTarget's result.
                        CutsceneCharacterSpawner replikaSpawner = fromBoneReplika.GetComponent<CutsceneCharacterSpawner>();
                        if (replikaSpawner != null)
                        {
                            replikaSpawner.GetComponentInChildren<CharacterModel>().DoLookAtTransform(GetCharacterTarget(control), false);
                            CutsceneManager.AddStartLook(replikaSpawner.GetComponentInChildren<CharacterModel>().lookAt);
                        }
                        else
                        {
                            fromBoneReplika.GetComponent<CharacterModel>().SmoothDoLookAtTransform(GetHeadBoneTarget(control), false);
                            CutsceneManager.AddStartLook(fromBoneReplika.GetComponent<CharacterModel>().lookAt);
                        }
                    }
                    else
                    {
                        // When the acting character cannot be found, a critical message names it
                        // and the director object, and no look is started or registered.
                        MSG.AffCriticalInfo("dispo" + control.fromCharacter + "white-eye" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                    }
                }
            }
            else
            {
                if (control.fromPlayer)
                {
                    RealWorld.RealPlayerParametersV2.instance.StopLookAt();
                    CutsceneManager.RemoveStartLook(RealWorld.RealPlayerParametersV2.instance.lookAt);
                }
                else
                {
                    // Stopping resolves the character the same way as starting, so a stop marker
                    // must name the same character or transform as its matching look marker.
                    Transform fromBoneReplika = control.fromTransform;
                    if (fromBoneReplika == null)
                    {
                        fromBoneReplika = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);
                    }
                    if (fromBoneReplika != null)
                    {
                        CutsceneCharacterSpawner replikaSpawner = fromBoneReplika.GetComponent<CutsceneCharacterSpawner>();
                        if (replikaSpawner != null)
                        {
                            // The model's look-at is stopped before its lookAt is removed from
                            // CutsceneManager.
                            replikaSpawner.GetComponentInChildren<CharacterModel>().StopLookAt();
                            CutsceneManager.RemoveStartLook(replikaSpawner.GetComponentInChildren<CharacterModel>().lookAt);
                        }
                        else
                        {
                            fromBoneReplika.GetComponent<CharacterModel>().StopLookAt();
                            CutsceneManager.RemoveStartLook(fromBoneReplika.GetComponent<CharacterModel>().lookAt);
                        }
                    }
                    else
                    {
                        // A missing character on stop is reported only as debug info, unlike the
                        // critical message on start.
                        MSG.AffDebugInfo("blue" + control.fromCharacter + "[X]" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                    }
                }
            }

        }
    }
}
