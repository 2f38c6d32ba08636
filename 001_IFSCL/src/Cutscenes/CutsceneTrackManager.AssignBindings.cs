/*
 * Looks up scene objects and attaches them to the tracks of a Timeline asset through a
 * PlayableDirector, so a cutscene drives the live subtitle banners, spawned characters, cameras,
 * audio sources and props. AssignBindings walks every output track once and chooses a target by
 * exact track type and often by track or clip name, using manager singletons in play mode and
 * GameObject.Find lookups in edit mode. Character tracks need the spawners' spawned objects to
 * exist before the call. The helpers below change clip contents or mute tracks on the same asset,
 * and two of them then rebuild and resume the director so the change takes effect.
 */
using IFSCL.AbstractWorld;
using IFSCL.RealWorld;
using IFSCL.Programs;

using UnityEngine;
using UnityEngine.Timeline;
using UnityEngine.Playables;
using System;
using System.Linq;
using System.Collections.Generic;


using Cinemachine;


namespace IFSCL.Cutscenes{
    public partial class CutsceneTrackManager{

        //////////////////////////////////////////////////////////
        /// MAIN //
        //////////////////////////////////////////////////////////
        public static void AssignBindings(PlayableDirector _playableDirector, TimelineAsset _valueTimelineAsset, bool useCutscenePlayer, CutsceneCharacterSpawner[] ccsList){
            if (_valueTimelineAsset != null){
                Debug.Log("ASSIGN BINDINGS " + _valueTimelineAsset.name + " | useCutscenePlayer = " + useCutscenePlayer.ToString());
            }

            // A null timeline stops the method before any binding or mute state is touched.
            if (_valueTimelineAsset == null){
                Debug.LogError("MISSING TIMELINE ASSET");
                return;
            }
            // Set when an AUDIO_EN or AUDIO_FR track is met; it triggers the subtitle mute pass
            // after the main loop.
            bool bugC;

            CutscenePlayer cutscenePlayer;
            // The cutscene player is fetched and given the director only when requested; without
            // it the whole method stops.
            if (useCutscenePlayer){
                cutscenePlayer = CutsceneManager.GetPlayerC();
                if (cutscenePlayer == null){
                    Debug.LogError("cutscenePlayer couldn't be found! missing TestScene_AnyLoc ?");
                    return;
                }
                cutscenePlayer.SetDirector(_playableDirector);
            }

            if (_playableDirector == null){
                Debug.LogError("_playableDirector is NULL");
                return;
            }

            

            bugC = false;
            foreach (TrackAsset trAsset in _valueTimelineAsset.GetOutputTracks()){
                // Track kinds are matched with exact GetType equality, so a subclass of any of
                // these track types falls through every branch.
                if (trAsset.GetType() == typeof(QuestionSwitcherTrack)){
                    // The binding is set even when the banner lookup returns null; the missing
                    // banner is only reported afterwards.
                    _playableDirector.SetGenericBinding(trAsset, SubtitleAndQuestionManager.GetQuestionBanner());
                    if (SubtitleAndQuestionManager.GetQuestionBanner() == null){
                        MSG.AffCriticalInfo("Cutscene // cannot find question banner");
                    }
                    DebugLogList.LogCutscene("SET QUESTION");
                }
                if (trAsset.GetType() == typeof(ExchangeSwitcherTrack) || trAsset.GetType() == typeof(VoiceSwitcherTrack)){
                    _playableDirector.SetGenericBinding(trAsset, SubtitleAndQuestionManager.GetAnySubtitleBanner());
                    if (SubtitleAndQuestionManager.GetAnySubtitleBanner() == null){
                        MSG.AffCriticalInfo("Cutscene // cannot find subtitlemanager system");
                    }
                    DebugLogList.LogCutscene("SET SUBS");
                }
                // Class exchange tracks use a separate subtitle manager from the exchange and
                // voice tracks above.
                if (trAsset.GetType() == typeof(ClassExchangeSwitcherTrack)){
                    _playableDirector.SetGenericBinding(trAsset, ClassSubtitleManager.GetAnySubtitleBanner());
                    if (ClassSubtitleManager.GetAnySubtitleBanner() == null){
                        MSG.AffCriticalInfo("Cutscene // cannot find classsubtitlemanager system");
                    }
                    DebugLogList.LogCutscene("SET CLASSSUBS");
                }

                /////////////////
                /// CHARACTER ///
                /////////////////
                //CHARA CONTROLER CLIP & TRACK READ
                if (trAsset.GetType() == typeof(CharaControlTrack) && ccsList != null){
                    Debug.Log("CharaControlTrack Found " + trAsset.name + " | ccsListOutsideContainerCount is " + ccsList.Length);
                    CharaControlTrack cctrack = trAsset as CharaControlTrack;

                    // Player tracks and tracks missing parameters get no binding, but their clips
                    // still have destinations resolved below. The first spawner whose name
                    // contains the track's string value, ignoring case, is used; for example a
                    // value "b" matches a spawner named "Spawn_B_01".
                    if (cctrack.HasAllParams() && !cctrack.isPlayer){
                        foreach (CutsceneCharacterSpawner ccs in ccsList){
                            if (ccs.name.ToLower().Contains(cctrack.GetStringValue().ToLower())){

                                // A matching spawner that has not spawned yet ends the search, so
                                // the track stays unbound even if a later spawner would also
                                // match.
                                if (ccs.spawned == null){
                                    MSG.AffCriticalInfo("ccs.spawned " + ccs.name + " called before it got fully spawned");
                                    break;
                                }
                                
                                Debug.Log("Set Binding with CharacterModel " + ccs.spawned.name);
                                _playableDirector.SetGenericBinding(trAsset, ccs.spawned.GetComponent<CharacterModel>()); 
                                break;
                            }
                        }
                    }

                    //ASSIGN POSITIONS
                    foreach (TimelineClip cglip in trAsset.GetClips()){
                        CharaControlClip ccc = cglip.asset as CharaControlClip;

                        // Destinations are cleared first so a reference left from an earlier
                        // binding never survives when no match is found this time.
                        ccc.content.loadedDestination = null;
                        ccc.content.loadedDestinationObject = null;

                        // No break after a match, so when several spawners contain the destination
                        // name the last spawned one wins; an unspawned match stops the scan and
                        // keeps whatever was found before it.
                        foreach (CutsceneCharacterSpawner ccs in ccsList){
                            if (ccs.name.ToLower().Contains(ccc.content.GetDestinationNameToLoadIt().ToLower())){
                                

                                if (ccs.spawned == null){
                                    MSG.AffCriticalInfo("ccs.spawned " + ccs.name + " called before it got fully spawned");
                                    break;
                                }

                                ccc.content.loadedDestination = ccs.spawned.GetComponent<CharacterModel>();
                                ccc.content.loadedDestinationObject = ccs.spawned.GetComponent<CharacterModel>().gameObject;
                            }
                        }
                        
                        // Fallback for destinations that are not characters: search the director's
                        // own hierarchy, inactive children included, for an exact case-insensitive
                        // name match. Only the GameObject is set here, so loadedDestination stays
                        // null.
                        if (ccc.content.loadedDestination == null){
                            string findName = ccc.content.GetDestinationNameToLoadIt().ToLower();
                            foreach (Transform mirecup in _playableDirector.gameObject.GetComponentsInChildren<Transform>(true)){
                                if (mirecup.name.ToLower() == findName){
                                    
                                    ccc.content.loadedDestinationObject = mirecup.gameObject;
                                    break;
                                }
                            }
                        }
                    }
                }

                //CHARA ANIMATION TRACK
                if (trAsset.GetType() == typeof(AnimationTrack) && ccsList != null){//track isnt character control anymore


                    // Only animation tracks whose name contains some CharacterBase member name,
                    // ignoring case, are treated as character tracks; the rest fall through to the
                    // prop checks further down.
                    bool isCharaName = false;
                    foreach (CharacterBase one in Enum.GetValues(typeof(CharacterBase))){
                        if (trAsset.name.ToLower().Contains(one.ToString().ToLower())){
                            isCharaName = true;
                            break;
                        }
                    }
                    if (isCharaName){


                        Debug.Log("Set Binding with track " + trAsset.name);

                        bool hasFound = false;

                        // First pass: exact, case-sensitive equality between spawner name and
                        // track name.
                        foreach (CutsceneCharacterSpawner ccs in ccsList){


                            Debug.Log("ccsList " + ccs.name);
                            if (ccs.name == trAsset.name){

                                if (ccs.spawned == null){
                                    MSG.AffCriticalInfo("ccs.spawned " + ccs.name + " called before it got fully spawned");
                                    // An unspawned exact match still counts as found, so the
                                    // looser second pass does not bind the track to a different
                                    // spawner.
                                    hasFound = true;
                                    break;
                                }
                                Debug.Log("Set Binding with CharacterSpawn " + ccs.spawned.name);
                                _playableDirector.SetGenericBinding(trAsset, ccs.spawned.GetComponent<Animator>());
                                hasFound = true; break;
                            }
                        }
                        if (!hasFound){
                            // Second pass: the spawner name contains the track name, ignoring
                            // case; for example track "b" matches spawner "Spawn_B". The first
                            // such spawner wins.
                            foreach (CutsceneCharacterSpawner ccs in ccsList){

                                if (ccs.name.ToLower().Contains(trAsset.name.ToLower())){
                                    
                                    if (ccs.spawned == null){
                                        MSG.AffCriticalInfo("ccs.spawned " + ccs.name + " called before it got fully spawned");
                                        break;
                                    }
                                    Debug.Log("Set Binding with CharacterSpawn " + ccs.spawned.name);
                                    _playableDirector.SetGenericBinding(trAsset, ccs.spawned.GetComponent<Animator>());
                                    break;
                                }
                            }
                        }
                    }
                }



                //////////////////////
                /// CAMERA BRAIN /////
                //////////////////////
                AssignBindingsControlTrack(_valueTimelineAsset, _playableDirector);

                if (trAsset.GetType() == typeof(CinemachineTrack)){
                    // Tracks named exactly "NOREBIND" keep their authored binding and clip camera
                    // references.
                    if (trAsset.name != "NOREBIND" || trAsset.name == "CAMERA_BRAIN"){//INTERACTIONS_NOREBIND
                        if (Application.isPlaying){
                            if (IFSCL.RealWorld.CameraBrain.instance.cineBrain == null){
                                MSG.AffCriticalInfo("Cutscene // CameraBrain.instance.cineBrain not found");
                            }
                        }
                        else{
                            // In edit mode the static instance may be unset, so it is found by the
                            // GameObject name "CameraBrain" and stored for later calls.
                            if (IFSCL.RealWorld.CameraBrain.instance == null){
                                IFSCL.RealWorld.CameraBrain.instance = GameObject.Find("CameraBrain").GetComponent<IFSCL.RealWorld.CameraBrain>();
                            }
                            if (IFSCL.RealWorld.CameraBrain.instance == null){
                                MSG.AffCriticalInfo("Cutscene // CameraBrain.instance not found");
                            }
                            if (IFSCL.RealWorld.CameraBrain.instance.cineBrain == null){
                                MSG.AffCriticalInfo("Cutscene // CameraBrain.instance.cineBrain not found");
                            }

                        }

                        // The track drives the CinemachineBrain; each clip's virtual camera is
                        // then resolved through the director's exposed reference table, keyed by
                        // the exposed name written on the clip asset.
                        _playableDirector.SetGenericBinding(trAsset, IFSCL.RealWorld.CameraBrain.instance.cineBrain);
                        foreach (TimelineClip clip in trAsset.GetClips()){
                            
                            // Clips are routed by display name; any name not listed keeps the
                            // camera reference it already has.
                            switch (clip.displayName){
                                

                                case "gameplay":
                                    MSG.AffDebugInfo("clip.displayName == gameplay FOUND");
                                    CinemachineShot cshot = clip.asset as CinemachineShot;
                                    // The shared clip asset gets a fixed exposed name, and the
                                    // director maps that name to whichever virtual camera is
                                    // current at this moment.
                                    cshot.VirtualCamera.exposedName = new PropertyName("vcam_GAMEPLAY");
                                    
                                    
                                    if (IFSCL.RealWorld.CameraBrain.instance.GetCurrentVCam() == null){
                                        MSG.AffCriticalInfo("Cutscene // cant find current Gameplay Cam");
                                        // continue inside the switch moves on to the next clip,
                                        // not the next track.
                                        continue;
                                    }
                                    
                                    
                                    // The brain is updated once by hand before the current
                                    // gameplay camera is read and stored in the director.
                                    IFSCL.RealWorld.CameraBrain.instance.cineBrain.ManualUpdate();


                                    _playableDirector.SetReferenceValue(cshot.VirtualCamera.exposedName, IFSCL.RealWorld.CameraBrain.instance.GetCurrentVCam());
                                    
                                    
                                    continue;//avoid clip double
                                    
                                
                                case "vCam_bridge":
                                case "vCam_bridgeR":
                                case "vcam_woodsRoad":
                                case "vcam_TempleMain":
                                
                                    string cam_name = clip.displayName;

                                     cshot = clip.asset as CinemachineShot;
                                    // For these scene cameras the exposed name equals the clip's
                                    // display name, which also has to be the name of the scene
                                    // object.
                                    cshot.VirtualCamera.exposedName = new PropertyName(cam_name);//not from prefab

                                    // GameObject.Find sees only active objects, so an inactive
                                    // camera is reported as missing and the clip keeps its
                                    // previous reference. The check looks for the base component
                                    // but the stored value is CinemachineVirtualCamera.
                                    if ((GameObject.Find(cam_name) == null) || (GameObject.Find(cam_name).GetComponent<CinemachineVirtualCameraBase>() == null)){
                                        MSG.AffCriticalInfo("Cutscene Binding Assignment // cant find " + "CinemachineTrack base of name: " + cam_name);
                                        continue;
                                    }
                                    _playableDirector.SetReferenceValue(cshot.VirtualCamera.exposedName, GameObject.Find(cam_name).GetComponent<CinemachineVirtualCamera>());

                                    continue;//avoid clip double

                                case "vcam_FPS":
                                    cshot = clip.asset as CinemachineShot;
                                    // The exposed name differs from the clip name; edit mode
                                    // resolves it to the scene object "vcam_FPS", play mode to the
                                    // camera brain's fpsVCam.
                                    cshot.VirtualCamera.exposedName = new PropertyName("vcam_FPS_CAM");

                                    if (!Application.isPlaying){
                                        if (GameObject.Find("vcam_FPS").GetComponent<CinemachineVirtualCameraBase>() == null){
                                            MSG.AffCriticalInfo("Cutscene // cant Find base");
                                        }
                                        _playableDirector.SetReferenceValue(cshot.VirtualCamera.exposedName, GameObject.Find("vcam_FPS").GetComponent<CinemachineVirtualCamera>());
                                    }
                                    else{
                                        _playableDirector.SetReferenceValue(cshot.VirtualCamera.exposedName, IFSCL.RealWorld.CameraBrain.instance.fpsVCam);
                                    }
                                    
                                    continue;//avoid clip double
                                
                                default:
                                    
                                    break;

                            }
                        }


                    }
                    // A Cinemachine track is never checked against the later branches, whether or
                    // not it was rebound.
                    continue;
                }

                // Binds the brain's GameObject so this activation track can switch the camera
                // brain on and off.
                if (trAsset.GetType() == typeof(ActivationTrack) && trAsset.name == "CAMERA_BRAIN"){


                    if (Application.isPlaying){
                        if (IFSCL.RealWorld.CameraBrain.instance.cineBrain == null){
                            MSG.AffCriticalInfo("Cutscene // CameraBrain.instance.cineBrain");
                        }
                        _playableDirector.SetGenericBinding(trAsset, IFSCL.RealWorld.CameraBrain.instance.cineBrain.gameObject);
                    }
                    else{
                        _playableDirector.SetGenericBinding(trAsset, GameObject.Find("CameraBrain").GetComponent<CinemachineBrain>().gameObject);
                    }
                }

                if (trAsset.GetType() == typeof(AudioTrack) || trAsset.GetType() == typeof(AudioSwitcherTrack)){//old, serializeField instance still works
                    // Exactly one language track plays: AUDIO_EN is muted when the voice language
                    // is "fr", and AUDIO_FR is muted in every other case.
                    if (trAsset.name == "AUDIO_EN"){
                        trAsset.muted = (VarG.langageVoices == "fr");
                        bugC = true;
                    }

                    if (trAsset.name == "AUDIO_FR"){
                        trAsset.muted = (VarG.langageVoices != "fr");
                        bugC = true;
                    }

                    if (Application.isPlaying){
                        // The audio target is chosen by timeline name: "VirtualCom" uses the
                        // window audio source of the program on the OS returned by
                        // Pupitre.GetClosestOs, a video player timeline uses the video player's
                        // source, "SFX" uses the interface effects source, and anything else uses
                        // the cutscene source.
                        if (_valueTimelineAsset.name == "VirtualCom"){
                            _playableDirector.SetGenericBinding(trAsset, ProgramsF.GetAByOS<PrgVirtualCom>(Pupitre.GetClosestOs()).audioSourceFenetre);
                        }
                        else if (IFSCL.AbstractWorld.VideoPlayer3D.Instance && IFSCL.AbstractWorld.VideoPlayer3D.Instance.IsVideoPlayerTimeline(_valueTimelineAsset)){
                            _playableDirector.SetGenericBinding(trAsset, IFSCL.AbstractWorld.VideoPlayer3D.Instance.audioSource);
                        }
                        else if (_valueTimelineAsset.name == "SFX"){
                            _playableDirector.SetGenericBinding(trAsset, BanqueSonore.instance.sourceBruitagesInterface);
                        }
                        else{
                            _playableDirector.SetGenericBinding(trAsset, BanqueSonore.instance.sourceCutscene);
                        }
                    }
                    else{
                        // In edit mode the track stays unbound when no "OverallAudio" object is
                        // present.
                        if (GameObject.Find("OverallAudio") != null){
                            _playableDirector.SetGenericBinding(trAsset, GameObject.Find("OverallAudio").GetComponent<BanqueSonore>().sourceCutscene);
                        }
                    }
                    // Audio tracks skip the prop animation checks.
                    continue;
                }

                /////////////////////////
                /// 3D OBJECT ANIMATIONS
                /////////////////////////
                //––––––––––– PARK EGOUTS 
                if (trAsset.GetType() == typeof(AnimationTrack)){
                    // Props are found through their location managers in play mode and by scene
                    // object name in edit mode. Only the manhole also falls back to the name
                    // lookup in play mode, when its manager instance is absent.
                    if (trAsset.name == "MANHOLEPARK"){
                        if (Application.isPlaying && ParkEgoutsLocManager.instance){
                            _playableDirector.SetGenericBinding(trAsset, ParkEgoutsLocManager.instance.manholePark.GetComponent<Animator>());
                        }
                        else{
                            if (GameObject.Find("manholePark") == null){
                                MSG.AffCriticalInfo("Cutscene // cannot find manholePark");
                            }
                            _playableDirector.SetGenericBinding(trAsset, GameObject.Find("manholePark").GetComponent<Animator>());
                        }
                    }
                    //––––––––––– LAB
                    if (trAsset.name == "ARMCHAIR"){
                        if (Application.isPlaying){
                            _playableDirector.SetGenericBinding(trAsset, LabLocManager.instance.armChairObject.GetComponent<Animator>());
                        }
                        else{
                            if (GameObject.Find("armchair_lab") == null){
                                MSG.AffCriticalInfo("Cutscene // cannot find armchair_lab");
                            }
                            _playableDirector.SetGenericBinding(trAsset, GameObject.Find("armchair_lab").GetComponent<Animator>());
                        }
                    }
                    //––––––––––– TOWER
                    if (trAsset.name == "TOWERINTERFACE"){
                        if (Application.isPlaying){
                            _playableDirector.SetGenericBinding(trAsset, TowerInteriorLocManager.Instance.towerInterface.GetComponent<Animator>());
                        }
                        else{
                            if (GameObject.Find("TowerInterface") == null){
                                MSG.AffCriticalInfo("Cutscene // cannot find TowerInterface");
                            }
                            _playableDirector.SetGenericBinding(trAsset, GameObject.Find("TowerInterface").GetComponent<Animator>());
                        }
                    }

                    // The real player's animator comes from its parameters singleton in play mode
                    // and from the "RealPlayer" object in edit mode.
                    if (trAsset.name == "REAL_PLAYER"){
                        if (Application.isPlaying){
                            if (IFSCL.RealWorld.RealPlayerParametersV2.instance.animator == null){
                                MSG.AffCriticalInfo("Cutscene // RealPlayerParametersV2.instance.animator");
                            }
                            _playableDirector.SetGenericBinding(trAsset, IFSCL.RealWorld.RealPlayerParametersV2.instance.animator);
                        }
                        else{
                            _playableDirector.SetGenericBinding(trAsset, GameObject.Find("RealPlayer").GetComponent<IFSCL.RealWorld.RealPlayerParametersV2>().animator);
                        }
                    }
                }
            }

            // Runs only when a language audio track was found; exchange and voice subtitle tracks
            // are then muted when the saved subtitle option is off, otherwise their mute state is
            // left as it was.
            if (bugC){
                foreach (TrackAsset trAsset in _valueTimelineAsset.GetOutputTracks()){
                    if (trAsset.GetType() == typeof(ExchangeSwitcherTrack) || trAsset.GetType() == typeof(VoiceSwitcherTrack)){
                        trAsset.muted = !IFSCL.Save.SavedSettingsOptions.subtitles.ToBool();
                    }
                }
            }
            

        }

        ////////////////////////////////////////////
        /// SUBMODULES
        /// Essentials
        ////////////////////////////////////////////
        



        public static void SetCinemachineFromCamera(CinemachineVirtualCamera _vcam, TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector){
            // Writes the given camera as the default value of the first clip on every Cinemachine
            // track, which is used when the director holds no value for that clip's exposed name;
            // later clips are left unchanged.
            foreach (TrackAsset trAsset in _valueTimelineAsset.GetOutputTracks()){
                if (trAsset.GetType() == typeof(CinemachineTrack)){
                    DebugLogList.LogCutscene("PRE_LOAD - LayerMaskSet" + trAsset.name);
                    IEnumerable<TimelineClip> ite = trAsset.GetClips();

                    int increment = 0;
                    foreach (var clip in ite){
                        if (increment == 0){
                            (clip.asset as CinemachineShot).VirtualCamera.defaultValue = _vcam;
                        }

                        increment++;
                    }
                }
            }
            // Rebuilding makes the director create its playables again from the edited clips, and
            // Resume restarts playback after it.
            _playableDirector.RebuildGraph();
            _playableDirector.Resume();
        }


        /// <summary>
        /// Puts the given exchange into the template of the first clip on every exchange switcher
        /// track, then rebuilds and resumes the director so the change is used. Later clips keep
        /// their own exchange.
        /// </summary>
        public static void SetHopperState(CineExchange _ce, TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector){
            foreach (TrackAsset trAsset in _valueTimelineAsset.GetOutputTracks()){
                if (trAsset.GetType() == typeof(ExchangeSwitcherTrack)){
                    DebugLogList.LogCutscene("hopperStateAppear" + trAsset.name);
                    IEnumerable<TimelineClip> ite = trAsset.GetClips();

                    int increment = 0;
                    foreach (var clip in ite){
                        if(increment == 0){
                            (clip.asset as ExchangeSwitcherClip).template.cineExchange = _ce;
                        }
                        increment++;
                    }
                }
            }
            _playableDirector.RebuildGraph();
            _playableDirector.Resume();
        }

        /// <summary>
        /// Passing true mutes every question track and false unmutes it, despite the on/off name.
        /// The director is not rebuilt here.
        /// </summary>
        public static void ChangeQuestTrackState(bool _onOff, TimelineAsset asset){
            foreach (TrackAsset trAsset in asset.GetOutputTracks()){
                if (trAsset.GetType() == typeof(QuestionSwitcherTrack)){
                    trAsset.muted = _onOff;
                }
            }
        }

        /// <summary>
        /// Returns the first output track named exactly "kankrelat", or null when there is none or
        /// when that track is not an AudioTrack.
        /// </summary>
        public static AudioTrack GetComMainTrack(TimelineAsset asset){
            foreach (TrackAsset trAsset in asset.GetOutputTracks()){
                if (trAsset.name == "kankrelat"){
                    return trAsset as AudioTrack;
                }
            }
            return null;
        }

        /// <summary>
        /// Same lookup as above for the track named exactly "compilationOverlay".
        /// </summary>
        public static AudioTrack GetComCompilTrack(TimelineAsset asset){
            foreach (TrackAsset trAsset in asset.GetOutputTracks()){
                if (trAsset.name == "compilationOverlay"){
                    return trAsset as AudioTrack;
                }
            }
            return null;
        }

        //without exchange currently
        public static void AssignBindings(PlayableDirector _playableDirector, TimelineAsset _valueTimelineAsset, bool useCutscenePlayer = true){
            // Passes no spawners, so character control and character animation tracks are left
            // unbound and their clip destinations are not resolved.
            AssignBindings(_playableDirector, _valueTimelineAsset, useCutscenePlayer, null);
        }

        /// <summary>
        /// Same behaviour as the overload above: a null spawner list.
        /// </summary>
        public static void AssignBindingsAlternate(PlayableDirector _playableDirector, TimelineAsset _valueTimelineAsset, bool useCutscenePlayer = true){
            AssignBindings(_playableDirector, _valueTimelineAsset, useCutscenePlayer, null);
        }

        public static void ChangeCharacterNameOnAnim(TimelineAsset _valueTimelineAsset, CharacterBase oldCharaRef, CharacterBase newCharaRef){

            // The none member is refused because it names no character to search for.
            if (oldCharaRef == CharacterBase.none){
                Debug.LogError("_BaseTex");
                return;
            }

            foreach (TrackAsset trAsset in _valueTimelineAsset.GetOutputTracks()){
                if (trAsset != null && trAsset.GetType() == typeof(AnimationTrack)){
                    // Only the first animation track whose name contains the old character name,
                    // ignoring case, is renamed. Its whole name becomes the new member name; for
                    // example "Anim_A_walk" becomes "B". The next AssignBindings call then matches
                    // spawners against that new name.
                    if (trAsset.name.ToLower().Contains(oldCharaRef.ToString().ToLower())){
                        trAsset.name = newCharaRef.ToString();
                        return;
                    }
                }
            }
            // Reached only when no animation track contained the old name, so nothing was renamed.
            Debug.LogError("obj_bridgefactory_from_city");
        }
    }
}
