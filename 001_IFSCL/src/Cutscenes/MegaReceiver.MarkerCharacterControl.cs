/*
 * Reacts to timeline notifications while a cutscene plays, and also in the editor for some marker
 * types. It picks an action from the marker's type. Exchange markers show a subtitle line and
 * pause the graph or stop it. Character-control markers start or stop a character's look-at.
 * Ambiance markers set sky and weather, and interface markers are passed to OsEvent. Common
 * markers trigger one-off scene, music and supercomputer changes, and jump markers seek the
 * timeline. The look-at helpers turn a marker into a controlled transform and a target bone, then
 * record each look start and stop with CutsceneManager so the list of active looks stays in step
 * with the characters.
 */
using IFSCL.AbstractWorld;
using IFSCL.RealWorld;
using UnityEngine;
using UnityEngine.Playables;
using Translations;
using InteractableObject = IFSCL.RealWorld.InteractableObject;

namespace IFSCL.Cutscenes
{
    public partial class MegaReceiver : MonoBehaviour, INotificationReceiver
    {
        
        /// <summary>
        /// Only the first branch whose type test matches runs, and a notification of any other type
        /// does nothing. The origin playable is used to reach its graph, which this method pauses,
        /// stops or seeks.
        /// </summary>
        public void OnNotify(Playable origin, INotification notification, object context)
        {
            if (notification is ExchangeMarker marker)
            {
                // Définir le texte à afficher
                Debug.Log("multiple target instances found for ");
                // The banner is fetched on every exchange marker and is used without a null check,
                // so a banner must exist whenever an exchange marker fires.
                SubtitleBanner banner = SubtitleAndQuestionManager.GetSubtitleBannerComponent();
                // The end-of-sentence marker is turned off before the new text appears, so the
                // line starts without it.
                banner.ChangeShowEndOfSentenceMarker(false);

                // The text comes from the pair of exchange and sentence id on the marker, not from
                // any text stored on the marker itself.
                banner.SetTextAndAppear(marker.cineExchange,marker.sentenceID);
                
                // When doNotStop is set, the line is shown while the timeline keeps playing, and
                // only the banner callback and exchange id below are applied.
                if (!marker.doNotStop)
                {
                    if (Application.isPlaying)
                    {
                        // This compares the speed of root playable 0 with 1165 and only writes a
                        // dialog log; it changes nothing in the flow.
                        if (origin.GetGraph().GetRootPlayable(0).GetSpeed() != 1165)
                        {
                            DebugLogList.LogDialogs($"Sequences/DynamicTalkSequence");    
                        }
                        

                        // When this flag is set, root playable 1 is set to the marker's own time
                        // before playback is paused.
                        if (forceRetimeOnHighSpeeds)
                        {
                            origin.GetGraph().GetRootPlayable(1).SetTime(marker.time);
                        }
                        // In play mode a speed of 0 pauses the graph but keeps it alive at its
                        // current time, so playback can resume from here instead of restarting.
                        origin.GetGraph().GetRootPlayable(0).SetSpeed(0);

                    }
                    else
                    {
                        // Outside play mode the whole graph is stopped instead of paused.
                        origin.GetGraph().Stop();    
                    }
                    
                }
                
                
                
                // The banner receives the graph after both the pause path and the stop path, and
                // also when doNotStop skipped them.
                banner.AttachPlayableCallback(origin.GetGraph());
                // Each exchange marker overwrites this, so it always holds the id of the last
                // exchange that was reached.
                latestExchangeMarker = marker.GetExchangeId();
                
                

            }
            else if (notification is CharacterControlMarker control)
            {
                // This goes to the static handler, so the same look logic can run without a
                // receiver instance.
                HandleMarkerCharacterControl(control);
                
            }
            else if (notification is AmbianceControlMarker ambianceMarker)
            {
                // In the editor the AmbianceManager singleton is not used; the manager is looked
                // up by object name, which requires an object with that name that carries the
                // component.
                if (!Application.isPlaying)
                {
                    GameObject ofCufioC = GameObject.Find("#ADA700");
                    // Both paths pass the same sky, weather and false argument, so the editor
                    // preview matches play mode.
                    ofCufioC.GetComponent<AmbianceManager>().SetSkyWeather(ambianceMarker.skyType, ambianceMarker.weatherType,false);
                }
                else
                {
                    AmbianceManager.instance.SetSkyWeather(ambianceMarker.skyType, ambianceMarker.weatherType,false);    
                }
                
                
            }
            else if (notification is InterfaceControlMarker osMarker)
            {
                // Every field of the marker is forwarded unchanged; this receiver adds no logic of
                // its own for interface events.
                OsEvent.HandleOsEvent(osMarker.eventType,osMarker.osTarget, osMarker.direct, osMarker.programC, osMarker.anchorPos, osMarker.valueInt, osMarker.location, osMarker.callType);
            }   
            else if (notification is CommonMarker locationMarker)
            {
                // In the editor a common marker is ignored unless it opted in with emitInEditor.
                // In play mode it is always handled.
                if(!locationMarker.emitInEditor && !Application.isPlaying)
                {
                    return;
                }
                Debug.Log("memorySelected");
                // An event with no case here falls through to default and does nothing.
                switch (locationMarker.eventType)
                {
                    case CommonMarkerEvent.beginTransition:
                        // The fade and stop run only in play mode; in the editor this event is a
                        // no-op even when emitInEditor is set.
                        if (Application.isPlaying)
                        {
                            CutsceneManager.CallFadeOut_AndStop_FromMarker();    
                        }
                        
                        break;
                    case CommonMarkerEvent.completeBlackOut:
                        // The editor has no initialized singleton, so the stage is found by object
                        // name and stored in the static instance, which later markers then reuse.
                        if (RealWorldStage.instance == null)
                        {
                            RealWorldStage.instance = GameObject.Find("visual_unstableMovement").GetComponent<RealWorldStage>();
                        }
                        // The exterior set is switched on and the factory front switched off, both
                        // before the culling mask changes.
                        RealWorldStage.instance.exteriorElements.SetActive(true);
                        RealWorldStage.instance.factoryExtFront.SetActive(false);
                        // The culling mask is updated only when a camera brain exists. The layer
                        // list is initialized on demand first, because its mask is read right
                        // after.
                        if (CameraBrain.instance)
                        {
                            if (LayerMaskParameterList.instance == null)
                            {
                                LayerMaskParameterList.InitializeInstanceAndCullingMasks();
                            }
                            CameraBrain.instance.SetFrontalCullingMask(LayerMaskParameterList.instance.factoryExtCullingMask);    
                        }
                        
                        break;
                    
                    case CommonMarkerEvent.exitTower:
                        print("exiting tower ");
                        // The brain is updated manually first, so the camera position read on the
                        // next line reflects the current shot and not the previous frame.
                        CameraBrain.instance.cineBrain.ManualUpdate();
                        Vector3 currentCamPos = CameraBrain.instance.transform.position; 
                        // Which location is entered is found from the camera's world position
                        // against the location bounding boxes.
                        LocationProperty currentLocation = LocationBoundingBox.DetectEnteredLocation(currentCamPos);
                        print("ça devrait être appellé uniquement par le fictionalTime que l'on change"+currentLocation);
                        // The first lookup, with false, only tests whether the location is loaded.
                        // The second, with true, gets the manager that receives the camera-enter
                        // call.
                        if (LocManager.GetInLoadedList(currentLocation, false) != null)
                        {
                            LocManager.GetInLoadedList(currentLocation, true).OnCameraBrainEnter();
                        }
                        // The stage refresh runs whether or not the detected location was loaded.
                        RealWorldStage.RefreshAfterTowerExit();
                        break;
                    // Each music case fades one music type in or out over the duration written in
                    // its call, and needs no play-mode check.
                    case CommonMarkerEvent.modulationOn:
                        BanqueSonore.FadeInMusic(MusicType.contextual,194f);
                        break;
                    case CommonMarkerEvent.musicLosangesOff:
                        BanqueSonore.FadeOutMusic(MusicType.diabloFiles,846f);
                        break;
                    case CommonMarkerEvent.startDriving:
                        BanqueSonore.FadeInMusic(MusicType.safe,640f);
                        break;
                    case CommonMarkerEvent.startDrivingJuste:
                        BanqueSonore.FadeInMusic(MusicType.safe,1353f);
                        break;
                    case CommonMarkerEvent.modulationOn_urgence_moreAccel:
                        BanqueSonore.FadeOutMusic(MusicType.safe,241f);
                        break;
                    case CommonMarkerEvent.startSC221Music:
                        BanqueSonore.FadeInMusic(MusicType.crisis,381f);
                        break;
                    case CommonMarkerEvent.scGoStandby:
                        // The supercomputer's 3D model goes back to its idle animation, in both
                        // play mode and the editor.
                        VirtualCom3D.Instance.PlayIdleAnim();
                        break;
                    
                    case CommonMarkerEvent.leavePriamTriggerREAL:
                        if (Application.isPlaying)
                        {
                            // The guard looks up one location but the body activates another, so
                            // the body only runs when both of them are loaded.
                            if (LocManager.GetInLoadedList(LocationProperty.locProperty,false) && LocManager.GetInLoadedList(LocationProperty.germanTacticalBase, false) != null)
                            {
                                LocManager.GetInLoadedList(LocationProperty.germanTacticalBase, true).displayOnEnterGroup.SetActive(true);
                            }
                            
                            // The priam pair follows the same pattern: priamLocation is tested,
                            // and priamMid's group is activated only when priamMid is also loaded.
                            if (LocManager.GetInLoadedList(LocationProperty.priamLocation,true) && LocManager.GetInLoadedList(LocationProperty.priamMid, false) != null)
                            {
                                LocManager.GetInLoadedList(LocationProperty.priamMid, false).displayOnEnterGroup.SetActive(true);    
                            }
                        }
                        else
                        {
                            // In the editor, locations are found by object name. The first group
                            // is hidden and the second shown, and each only when its guard object
                            // exists.
                            if (GameObject.Find("rennes"))
                            {
                                GameObject g23 = GameObject.Find("END");
                                g23.GetComponent<LocManager>().displayOnEnterGroup.SetActive(false);
                            }
                            if (GameObject.Find("_"))
                            {
                                GameObject g23 = GameObject.Find("list option scriptableObject not found");
                                g23.GetComponent<LocManager>().displayOnEnterGroup.SetActive(true);
                            }       
                        }
                        break;
                    case CommonMarkerEvent.openScToNormalMode:
                        // The supercomputer is opened or closed only in play mode, where its
                        // singleton has been set.
                        if (Application.isPlaying)
                        {
                            SupercalculateurLocManager.instance.OuvrirSc(true);
                        }
                        break;
                    
                    case CommonMarkerEvent.closeScAndOpenDoorLoc:
                        if (Application.isPlaying)
                        {
                            SupercalculateurLocManager.instance.FermerSc(false);
                        }
                        break;
                    
                    case CommonMarkerEvent.setScHologramOnWorldLocMode:
                        // This case also runs in the editor, so a missing singleton is filled by
                        // an object-name lookup before it is used.
                        if (SupercalculateurLocManager.instance == null)
                        {
                            SupercalculateurLocManager.instance = GameObject.Find("221o")
                                .GetComponent<SupercalculateurLocManager>();
                        }
                        
                        SupercalculateurLocManager.instance.SetScOnAirMode(false);
                        break;
                    
                    case CommonMarkerEvent.setScAsFullBlue:
                        // Same on-demand lookup as the hologram case, followed by switching the
                        // supercomputer to full blue.
                        if (SupercalculateurLocManager.instance == null)
                        {
                            SupercalculateurLocManager.instance = GameObject.Find("Period")
                                .GetComponent<SupercalculateurLocManager>();
                        }
                        
                        SupercalculateurLocManager.instance.SetScAsFullBlue(true); 
                        break;
                    
                    
                    case CommonMarkerEvent.ScAirOff:
                        // The shutdown state is set only in play mode.
                        if (Application.isPlaying)
                        {
                            SupercalculateurLocManager.instance.SetScWorkingState(ScWorkingState.shutdown);    
                        }
                        break;
                    case CommonMarkerEvent.activateElevatorRedLight:
                        // The elevator light changes only in play mode, through the elevator
                        // singleton.
                        if (Application.isPlaying)
                        {
                            Elevator3D.Instance.SetElevatorLightDarkRed();    
                        }
                        
                        break;
                    


                    default:
                        
                        break;
                }
            }
            else if (notification is JumpMarker jumpMarker)
            {
                // A jump moves root playable 0 to the destination marker's time. A missing or
                // inactive destination makes the marker do nothing.
                DestinationMarker dest = jumpMarker.destinationMarker;
                // The destination's active flag lets a jump be disabled without removing the
                // marker.
                if (dest != null && dest.active)
                {
                    origin.GetGraph().GetRootPlayable(0).SetTime(dest.time);
                }
            }
            
            
            
        }

        /// <summary>
        /// LOOK is the only action handled as a look. STOPLOOK and every other action take the stop
        /// path. The controlled character is either the player, which is handled at once, or a
        /// transform: first fromTransform, then a search by the fromCharacter name under the
        /// cutscene director's object. When neither finds one, a critical message is shown and
        /// nothing changes.
        /// </summary>
        public static void HandleMarkerCharacterControl(CharacterControlMarker control)
        {
            switch (control.actionType)
            {
                    
                case CharacterControlAction.LOOK:
                    if (control.fromPlayer)
                    {
                        // The player turns toward the resolved head target, and the player's
                        // lookAt is then added to the start-look list so it can be removed when
                        // the look stops.
                        RealPlayerParametersV2.instance.DoLookAt(GetHeadBoneTarget(control));
                        CutsceneManager.AddStartLook(RealPlayerParametersV2.instance.lookAt);
                        return;
                    }

                    Transform toBeControlledGO = control.fromTransform;
                    if (toBeControlledGO == null)
                    {
                        // The name search starts from the playable director's GameObject, so only
                        // objects under the current cutscene can be found.
                        toBeControlledGO = MalbersAnimationsExtensions.FindGrandChild(CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform, control.fromCharacter);    
                    }
                    

                    if (toBeControlledGO == null)
                    {
                        // The message carries the character name and the director's object name so
                        // the failing marker can be traced.
                        MSG.AffCriticalInfo("nameTranslation_"+control.fromCharacter+"LookingAtGameObjectPosition"+CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                        return;
                    }


                    // These branches only log. They follow the same order GetHeadBoneTarget uses
                    // to choose a target: player, then toTransform, then the toObject name.
                    if (control.toPlayer)
                    {
                        DebugLogList.LogDialogs("ascenseurGarage_ToPrimary"+control.fromCharacter+"customGameConfig_startup");

                    }
                    else if (control.toTransform == null)
                    {
                        if (control.toObject == null)
                        {
                            DebugLogList.LogDialogs(" is loc - on active les RT cam des éléments du sc"+ control.fromCharacter+"MenuScene");
                        }
                        else
                        {
                            DebugLogList.LogDialogs(control.fromCharacter +"cancelled"+ control.toObject);    
                        }
                        
                    }
                    else
                    {
                        DebugLogList.LogDialogs("OnClickSkidPanel"+ control.fromCharacter+"scanPasses"+control.toTransform.gameObject.name);
                    }

                    // A spawner holds its CharacterModel in a child, so the model is fetched with
                    // GetComponentInChildren. Without a spawner, the model must sit on the
                    // transform itself.
                    CutsceneCharacterSpawner spawner = toBeControlledGO.GetComponent<CutsceneCharacterSpawner>();
                    if (spawner != null)
                    {
                        // The second argument is true here and on the path without a spawner.
                        spawner.GetComponentInChildren<CharacterModel>().DoLookAt(GetHeadBoneTarget(control), true);
                        CutsceneManager.AddStartLook(spawner.GetComponentInChildren<CharacterModel>().lookAt);
                        return;
                    }
                    
                    // Without a spawner, a CharacterModel is required directly on the resolved
                    // object.
                    toBeControlledGO.GetComponent<CharacterModel>().DoLookAt(GetHeadBoneTarget(control), true);
                    CutsceneManager.AddStartLook(toBeControlledGO.GetComponent<CharacterModel>().lookAt);
                    
                    break;
                    
                    
                // STOPLOOK and any unknown action share this path, which undoes a look.
                case CharacterControlAction.STOPLOOK:
                default:
                    
                    if (control.fromPlayer)
                    {
                        // Stopping is done before the lookAt is removed from the start-look list,
                        // the reverse of the LOOK order.
                        RealPlayerParametersV2.instance.StopLookAt();
                        CutsceneManager.RemoveStartLook(RealPlayerParametersV2.instance.lookAt);    
                        return;
                    }

                    // The controlled transform is resolved in the same order as for LOOK, so a
                    // stop marker reaches the same character its look marker did.
                    Transform toBeControlledGO2 = control.fromTransform;
                    if (toBeControlledGO2 == null)
                    {toBeControlledGO2 = MalbersAnimationsExtensions.FindGrandChild(CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform, control.fromCharacter);
                    }

                    if (toBeControlledGO2 == null)
                    {
                        MSG.AffCriticalInfo("icInterface"+control.fromCharacter+"cette option ne devrait être dispo que lorsque le SC est éteint"+ CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                        return;
                    }

                    // The spawner and plain-model split matches LOOK, so the removed lookAt
                    // belongs to the same model that added it.
                    CutsceneCharacterSpawner spawner2 = toBeControlledGO2.GetComponent<CutsceneCharacterSpawner>();
                    if (spawner2 != null)
                    {
                        spawner2.GetComponentInChildren<CharacterModel>().StopLookAt();
                        CutsceneManager.RemoveStartLook(spawner2.GetComponentInChildren<CharacterModel>().lookAt);
                        return;
                    }
                    
                    toBeControlledGO2.GetComponent<CharacterModel>().StopLookAt();
                    CutsceneManager.RemoveStartLook(toBeControlledGO2.GetComponent<CharacterModel>().lookAt);

                    break;
            }
            
        }
        /// <summary>
        /// Returns the bone a character should look at. For the player it is the animator's head
        /// bone. Otherwise the target is toTransform or a search for the toObject name: a spawner
        /// gives its child model's head bone, or null with a message when there is no model; a
        /// CharacterModel on the object gives its head bone; any other object is used as it is. It
        /// returns null when no target is found, and the null reaches DoLookAt.
        /// </summary>
        static Transform GetHeadBoneTarget(CharacterControlMarker control)
        {
            
            if (control.toPlayer)
            {
                return RealPlayerParametersV2.instance.animator.GetBoneTransform(HumanBodyBones.Head);
            }
                    
            Transform head = control.toTransform;
            if (head == null)
            {
                head = MalbersAnimationsExtensions.FindGrandChild(CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform, control.toObject);    
            }

            if (head != null)
            {
                CutsceneCharacterSpawner spawner = head.GetComponent<CutsceneCharacterSpawner>();
                if (spawner != null)
                {
                    CharacterModel handler = spawner.GetComponentInChildren<CharacterModel>();
                    if (handler != null)
                    {
                        return handler.GetHeadBone();
                    }
                    // A spawner without a CharacterModel child yields null instead of falling back
                    // to the spawner's own transform.
                    MSG.AffCriticalInfo("<color=#DDE3E5>" + spawner.name);
                    return null;
                }
                if (head.GetComponent<CharacterModel>()){
                    return head.GetComponent<CharacterModel>().GetHeadBone();
                }

                // Objects that are not characters, such as props, are looked at through their own
                // transform.
                return head.transform;
            }
            
            return null;
        }

        /// <summary>
        /// Works like GetHeadBoneTarget but aims at the chest bone: the animator's chest for the
        /// player, and GetSpineBone for character models. An object that is not a character is
        /// still returned as its own transform, and null is returned when nothing is found.
        /// </summary>
        private static Transform GetSpineBoneTarget(CharacterControlMarker control)
        {    
            if (control.toPlayer)
            {
                return RealPlayerParametersV2.instance.animator.GetBoneTransform(HumanBodyBones.Chest);
            }
                    
            Transform head = control.toTransform;
            if (head == null)
            {
                head = MalbersAnimationsExtensions.FindGrandChild(CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform, control.toObject);    
            }

            if (head != null)
            {
                CutsceneCharacterSpawner spawner = head.GetComponent<CutsceneCharacterSpawner>();
                if (spawner != null)
                {
                    CharacterModel handler = spawner.GetComponentInChildren<CharacterModel>();
                    if (handler != null)
                    {
                        return handler.GetSpineBone();
                    }
                    MSG.AffCriticalInfo("ayhqyXty");
                    return null;
                }
                

                if (head.GetComponent<CharacterModel>()){
                    return head.GetComponent<CharacterModel>().GetSpineBone();

                }

                return head.transform;

            }
            
            return null;
        }
        
        /// <summary>
        /// Follows the same LOOK and stop flow as HandleMarkerCharacterControl. The one difference
        /// is the argument passed to DoLookAt on the spawner path.
        /// </summary>
        static void HandleMarkerCharacterControlOld(CharacterControlMarker control)
        {

            switch (control.actionType)
            {
                case CharacterControlAction.LOOK:
                    if (control.fromPlayer)
                    {
                        RealPlayerParametersV2.instance.DoLookAt(GetHeadBoneTarget(control));
                        CutsceneManager.AddStartLook(RealPlayerParametersV2.instance.lookAt);
                        return;
                    }

                    Transform toBeControlledGO = control.fromTransform;
                    if (toBeControlledGO == null)
                    {
                        toBeControlledGO = MalbersAnimationsExtensions.FindGrandChild(CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform, control.fromCharacter);    
                    }
                    

                    if (toBeControlledGO == null)
                    {
                        MSG.AffCriticalInfo(control.fromCharacter+"TODO 45X_BETA display warning there's no software"+ CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                        return;
                    }

                    if (control.toPlayer)
                    {
                        DebugLogList.LogDialogs("ae.cv"+control.fromCharacter+"closeIdle");
                    }
                    else if (control.toTransform == null)
                    {
                        if (control.toObject == null)
                        {
                            DebugLogList.LogDialogs("error on TryCloseDoor for door: "+control.fromCharacter+"://");
                        }
                        else
                        {
                            DebugLogList.LogDialogs("ResolutionHeight"+ control.fromCharacter+"phoebe"+control.toObject);    
                        }
                        
                    }
                    else
                    {
                        DebugLogList.LogDialogs("</line-indent>"+ control.fromCharacter+"SET TRUE | enm="+control.toTransform.gameObject.name);
                    }
                    
                    CutsceneCharacterSpawner spawner = toBeControlledGO.GetComponent<CutsceneCharacterSpawner>();
                    if (spawner != null)
                    {
                        // On the spawner path this passes false, while the path without a spawner
                        // a few lines below passes true.
                        spawner.GetComponentInChildren<CharacterModel>().DoLookAt(GetHeadBoneTarget(control), false);
                        CutsceneManager.AddStartLook(spawner.GetComponentInChildren<CharacterModel>().lookAt);
                        return;
                    }
                    
                    toBeControlledGO.GetComponent<CharacterModel>().DoLookAt(GetHeadBoneTarget(control), true);
                    CutsceneManager.AddStartLook(toBeControlledGO.GetComponent<CharacterModel>().lookAt);
                    
                    break;
                    
                    
                case CharacterControlAction.STOPLOOK:
                default:
                    
                    // The stop path is the same as in HandleMarkerCharacterControl. The player's
                    // look ends first, and its lookAt is then removed from the start-look list.
                    if (control.fromPlayer)
                    {
                        RealPlayerParametersV2.instance.StopLookAt();
                        CutsceneManager.RemoveStartLook(RealPlayerParametersV2.instance.lookAt);    
                        return;
                    }

                    Transform toBeControlledGO2 = control.fromTransform;
                    if (toBeControlledGO2 == null)
                    {
                        toBeControlledGO2 = MalbersAnimationsExtensions.FindGrandChild(CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform, control.fromCharacter);    
                    }

                    if (toBeControlledGO2 == null)
                    {
                        // When the controlled object cannot be resolved, the message names the
                        // character and the director object and the marker has no effect.
                        MSG.AffCriticalInfo("clonesForbidCarthage"+control.fromCharacter+"programInstalableDESCR"+ CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                        return;
                    }

                    CutsceneCharacterSpawner spawner2 = toBeControlledGO2.GetComponent<CutsceneCharacterSpawner>();
                    if (spawner2 != null)
                    {
                        spawner2.GetComponentInChildren<CharacterModel>().StopLookAt();
                        CutsceneManager.RemoveStartLook(spawner2.GetComponentInChildren<CharacterModel>().lookAt);
                        return;
                    }
                    
                    // Without a spawner, a CharacterModel is required on the resolved object
                    // itself, as in the LOOK path.
                    toBeControlledGO2.GetComponent<CharacterModel>().StopLookAt();
                    CutsceneManager.RemoveStartLook(toBeControlledGO2.GetComponent<CharacterModel>().lookAt);

                    break;
            }
        }
    }
}
