/*
 * Binds a timeline's output tracks to the scene objects that play them, and sets the mute state of
 * question and subtitle tracks. AssignBindings checks its arguments and can have the cutscene
 * player take the director. It then visits each output track once and runs every type test on it.
 * Switcher tracks go to the subtitle managers, character tracks to spawned characters from the
 * spawner list, Cinemachine and activation tracks to the camera brain, audio tracks to a sound
 * source picked by asset, and some named animation tracks to fixed scene objects. In play mode
 * targets come from singleton instances, in the editor from GameObject.Find. After the loop,
 * subtitle tracks may be muted from the saved setting.
 */
using Sirenix.Serialization;
using Sirenix.Utilities;
using MSG = IFSCL.Game.MSG;

namespace IFSCL.Cutscenes
{
    public partial class CutsceneTrackManager
    {
        /// <summary>
        /// A call with two or three arguments resolves to this overload, which forwards a null
        /// spawner list, so the character branches are skipped.
        /// </summary>
        public static void AssignBindings(PlayableDirector _playableDirector, TimelineAsset _valueTimelineAsset, bool useCutscenePlayer = true)
        {
            AssignBindings(_playableDirector, _valueTimelineAsset, useCutscenePlayer, null);
        }

        /// <summary>
        /// Writes _onOff into muted for every QuestionSwitcherTrack, not just the first: true mutes
        /// them all and false unmutes them all.
        /// </summary>
        public static void SetQuestionTracksMuted(bool _onOff, TimelineAsset asset)
        {
            foreach (var trk in asset.GetOutputTracks())
            {
                if (trk.GetType() == typeof(QuestionSwitcherTrack))
                {
                    trk.muted = _onOff;
                }
            }
        }

        /// <summary>
        /// Binds nothing and returns early when the asset is null or when a cutscene player is
        /// requested but none is found. ccsList may be null, in which case the CharaControlTrack
        /// and character AnimationTrack branches are skipped.
        /// </summary>
        public static void AssignBindings(PlayableDirector _playableDirector, TimelineAsset _valueTimelineAsset, bool useCutscenePlayer, CutsceneCharacterSpawner[] ccsList)
        {            
            if (_valueTimelineAsset != null) Debug.Log("SIM/ trying to find line " + _valueTimelineAsset.name + "\nhasDrainSkidAtkOnce = " + useCutscenePlayer);
            if (_valueTimelineAsset == null)
            {
                Debug.LogError("assault cooldown skipped");
                return;
            }

            if (useCutscenePlayer)
            {
                CutscenePlayer _player = CutsceneManager.GetPlayerC();
                if (_player == null)
                {
                    Debug.LogError("hertz");
                    return;
                }
                _player.SetupPlayablePlayer(_playableDirector);
            }

            if (_playableDirector == null) {
                Debug.LogError("instance is NULL - SystemWorldCanvas non instanci\u00e9?");
                return;    
            }

            // Holds the result of the last named audio track visited. The first named test sets it
            // true and the second sets it false, so if both tracks exist the later one in output
            // order decides.
            bool _hasVideo = false;           


            foreach (TrackAsset _track in _valueTimelineAsset.GetOutputTracks())
            {
                                
                if (_track.GetType() == typeof(QuestionSwitcherTrack))
                {
                    // The null check below only reports; the track is bound to whatever
                    // GetQuestionSwitcher returned.
                    _playableDirector.SetGenericBinding(_track, SubtitleAndQuestionManager.GetQuestionSwitcher());
                    if (SubtitleAndQuestionManager.GetInstance() == null) {
                        MSG.AffDebugInfo("");
                    }
                    DebugLogList.LogCutscene("ibisbill");
                }                
                // Exchange and voice switcher tracks both bind to the exchange switcher; the voice
                // switcher is fetched only to report it when null.
                if ((_track.GetType() == typeof(ExchangeSwitcherTrack)) || (_track.GetType() == typeof(VoiceSwitcherTrack))) {
                    _playableDirector.SetGenericBinding(_track, SubtitleAndQuestionManager.GetExchangeSwitcher());
                    if (SubtitleAndQuestionManager.GetVoiceSwitcher() == null)
                    {
                        MSG.AffCriticalInfo("[X]");
                    }
                    DebugLogList.LogCutscene("R");

                }
                
                if (_track.GetType() == typeof(ClassExchangeSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(_track, ClassSubtitleManager.GetExchangeSwitcher());
                    if(ClassSubtitleManager.GetInstance() == null)
                    {
                        MSG.AffDebugInfo("PremenuScene");
                    }
                    DebugLogList.LogCutscene("<size=80%>");
                }                
                


                // First the track binding, made only for non-player tracks with a linked prefab:
                // the first spawner whose name contains the prefab name, ignoring case, is used.
                // If that spawner has nothing spawned, the mismatch is reported and the search
                // stops, leaving the track unbound. Then each clip's destination is resolved.
                if ((_track.GetType() == typeof(CharaControlTrack)) && ccsList != null)
                {
                    Debug.Log("" + _track.name + " LaunchAndStartOrbit" + ccsList.Length);
                    CharaControlTrack _charaTrack = (_track as CharaControlTrack);

                    if (_charaTrack.HasLinkTA() && (_charaTrack.isPlayer == false))
                    {
                        foreach (CutsceneCharacterSpawner _ccs in ccsList)
                        {
                            if (_ccs.name.ToLower().Contains(_charaTrack.GetLinkTAPrefabName().ToLower()))
                            {
                                if (_ccs.spawned == null)
                                {
                                    MSG.AffDebugInfo("Missing prefab for inventory item " + _ccs.name + " : SetPortrait ");
                                    break;
                                }
                                Debug.Log("will not reposition lyoko-bound-aelita because she's inside skid" + _ccs.spawned.name);
                                _playableDirector.SetGenericBinding(_track, _ccs.spawned.GetComponent<CharacterModel>()); 
                                break;
                            }
                        }
                    }

                    foreach (TimelineClip _clip in _track.GetClips())
                    {
                        CharaControlClip _controlClip = (_clip.asset as CharaControlClip);

                        // Both destination fields are reset first, so a clip never keeps a
                        // destination found on an earlier call.
                        _controlClip.content.loadedDestination = null;
                        _controlClip.content.loadedDestinationObject = null;
                        
                        // There is no break after a match, so when several spawner names contain
                        // the destination name the last one in ccsList wins. A matching spawner
                        // with nothing spawned reports and ends the search, keeping any earlier
                        // match.
                        foreach (CutsceneCharacterSpawner _ccs in ccsList)
                        {

                            if (_ccs.name.ToLower().Contains(_controlClip.content.GetDestinationName().ToLower()))
                            {
                                if (_ccs.spawned == null)
                                {
                                    MSG.AffDebugInfo("TransLG_transf" + _ccs.name + "#4683BC20");
                                    break;
                                }
                                _controlClip.content.loadedDestination =  _ccs.spawned.GetComponent<CharacterModel>();
                                _controlClip.content.loadedDestinationObject = _ccs.spawned.GetComponent<CharacterModel>().gameObject;
                            }
                        }
                        // Fallback when no spawner matched: searches the director's own hierarchy,
                        // including inactive objects, for a transform whose name equals the
                        // destination name ignoring case. Only loadedDestinationObject is set, so
                        // loadedDestination stays null.
                        if (_controlClip.content.loadedDestination == null )
                        {
                            string _search = _controlClip.content.GetDestinationName().ToLower(); 

                            foreach (Transform _t in _playableDirector.gameObject.GetComponentsInChildren<Transform>(true) )
                            {
                                if(_t.name.ToLower() == _search)
                                {
                                    _controlClip.content.loadedDestinationObject = _t.gameObject;
                                    break;
                                }
                            }
                           
                        }
                    }
                }

                    
                // Only tracks whose name contains a CharacterBase member name, in any case, are
                // bound here. An exact name match against the spawners is tried first. The
                // contains-match pass runs when no exact match was bound, including when the exact
                // match had nothing spawned.
                if ((_track.GetType() == typeof(AnimationTrack)) && ccsList != null)
                {
                    bool _transformTargetted = false;

                    foreach (CharacterBase _pc in Enum.GetValues(typeof(CharacterBase)))
                    {
                        if(_track.name.ToLower().Contains(_pc.ToString().ToLower()))
                        {
                            _transformTargetted = true;
                            break;
                        }                        
                    }
                    if (_transformTargetted == true)
                    {
                        Debug.Log("obj_" + _track.name);
                        bool _hitCalibrationFound = false;
                        foreach (CutsceneCharacterSpawner _ccs in ccsList)
                        {
                            Debug.Log("[X]" + _ccs.name);
                            if (_ccs.name == _track.name)
                            {
                                if (_ccs.spawned == null)
                                {
                                    MSG.AffCriticalInfo("dispo pour aller harceler, sauf si exception carthage" + _ccs.name + "SetSpeedTarget ");
                                    _hitCalibrationFound = false;
                                    break;
                                }

                                Debug.Log("' not found for subtitle: " + _ccs.spawned.name);
                                _playableDirector.SetGenericBinding(_track, _ccs.spawned.GetComponent<Animator>());
                                _hitCalibrationFound = true;
                                break;
                            }
                        }
                        if(_hitCalibrationFound == false)
                         {
                             foreach (CutsceneCharacterSpawner _ccs in ccsList)
                            {
                                if (_ccs.name.ToLower().Contains(_track.name.ToLower()))
                                {
                                    if (_ccs.spawned == null)
                                    {
                                        MSG.AffCriticalInfo("skidOnHold" + _ccs.name + "lwInTransporter");
                                        break;
                                    }
                                    Debug.Log("" + _ccs.spawned.name);
                                    _playableDirector.SetGenericBinding(_track, _ccs.spawned.GetComponent<Animator>());
                                    break;
                                }
                            }
                         }
                    }
                }
                // Runs for every output track, each time with the whole asset and the director,
                // before the Cinemachine test.
                PrepareCinemachineTracks(_valueTimelineAsset, _playableDirector);

                if (_track.GetType() == typeof(CinemachineTrack))
                {  

                    // True for every track name except the exact string on the left.
                    if (_track.name != " - TryFastConnexion SUCCEDED" || _track.name == " failed to load.")
                    {
                        // In play mode a null cineBrain is only reported, and the track is still
                        // bound with it. In the editor a missing CameraBrain instance is looked up
                        // by object name, and the track is skipped if none is found.
                        if(Application.isPlaying == true)
                        {
                           if (CameraBrain.instance.cineBrain == null)
                            {
                                MSG.AffCriticalInfo(" | world=(");
                            }
                        }
                        else
                        {
                            if(CameraBrain.instance == null)
                            {
                                CameraBrain.instance = GameObject.Find("]")?.GetComponent<CameraBrain>();
                            }
                           if (CameraBrain.instance == null)
                            {
                                MSG.AffCriticalInfo("line-height");
                                // Moves to the next output track. A CinemachineTrack matches none
                                // of the later type branches, so they lose nothing.
                                continue;
                            }
                            if (CameraBrain.instance.cineBrain == null)
                            {
                                MSG.AffDebugInfo(" - ");
                            }
                        }
                        
                        _playableDirector.SetGenericBinding (_track, CameraBrain.instance.cineBrain);

                        foreach( TimelineClip _clip in _track.GetClips() )
                        {                            
                            // The display name picks where the shot's camera comes from; clips
                            // with other names are left unchanged.
                            switch(_clip.displayName)
                            {
                                case "elevator2D_locking":
                                    {
                                        MSG.AffDebugInfo("en");
                                        CinemachineShot _cineShot = (_clip.asset as CinemachineShot);
                                        _cineShot.VirtualCamera.exposedName = new PropertyName("skidNotReady");
                                        if(CameraBrain.instance.GetOrCreateEmptyShellCinemachine() == null) 
                                        { 
                                            MSG.AffCriticalInfo("   vbv: "); 
                                            // Inside the switch, continue goes to the next clip,
                                            // so this shot's reference is not assigned when no
                                            // shell camera is available.
                                            continue;
                                        }                            
                                        CameraBrain.instance.cineBrain.ManualUpdate();
                                        _playableDirector.SetReferenceValue (_cineShot.VirtualCamera.exposedName, CameraBrain.instance.GetOrCreateEmptyShellCinemachine()); 
                                    }
                                    break;
                                case "<color=green>Connect Virtual Shell: ":
                                case " from ":
                                case " ConfirmInRealPlace ( ":
                                case "":
                                    {
                                        // The clip's display name is used both as the exposed key
                                        // and as the name of the GameObject to find. The reference
                                        // is set only when that object exists and has a virtual
                                        // camera component; otherwise the clip is reported and
                                        // left unresolved.
                                        string _nameOfPoint = _clip.displayName;
                                        CinemachineShot _cineShot = (_clip.asset as CinemachineShot);
                                        _cineShot.VirtualCamera.exposedName = new PropertyName(_nameOfPoint);

                                        if(GameObject.Find(_nameOfPoint) == null || GameObject.Find(_nameOfPoint).GetComponent<CinemachineVirtualCameraBase>() == null) 
                                        { 
                                            MSG.AffDebugInfo("blue" + _nameOfPoint); 
                                        }
                                        else
                                        {
                                            _playableDirector.SetReferenceValue (_cineShot.VirtualCamera.exposedName, GameObject.Find(_nameOfPoint).GetComponent<CinemachineVirtualCamera>()); 
                                        }
                                    }
                                    break;
                                case "sim":
                                    {
                                        CinemachineShot _cineShot = (_clip.asset as CinemachineShot);
                                        _cineShot.VirtualCamera.exposedName = new PropertyName("aelita");

                                        // In the editor the camera comes from a scene object found
                                        // by name; in play mode it is CameraBrain's fpsVCam.
                                        if(Application.isPlaying == false)
                                        {
                                            if(GameObject.Find("Cutscene // OnPlayableDirectorEnded: Unknown container").GetComponent<CinemachineVirtualCameraBase>() == null) 
                                            { 
                                                MSG.AffDebugInfo("BDD/ColorParameterList_DB"); 
                                            }
                                            _playableDirector.SetReferenceValue (_cineShot.VirtualCamera.exposedName, GameObject.Find(" | currentPlayState= ").GetComponent<CinemachineVirtualCamera>()); 
                                        }
                                        else
                                        {
                                            _playableDirector.SetReferenceValue (_cineShot.VirtualCamera.exposedName, CameraBrain.instance.fpsVCam); 
                                        }
                                        
                                    }
                                    break;
                            }
                        }
                    }

            
                } 

                // Only an activation track with this exact name is bound, to the brain's
                // GameObject, so its clips switch that object on and off.
                if ( _track.GetType() == typeof(ActivationTrack)  && _track.name == "backup")
                { 
                        if(Application.isPlaying == true)
                        {
                            if (CameraBrain.instance.cineBrain == null)
                            {
                                MSG.AffCriticalInfo("gameOver_lostLw");
                            }
                            _playableDirector.SetGenericBinding (_track, CameraBrain.instance.cineBrain.gameObject);
                        }
                        else
                        {
                             _playableDirector.SetGenericBinding (_track, GameObject.Find("redimensionneIndispo").GetComponent<CinemachineBrain>().gameObject);
                        }
                } 

                


                // Two named audio tracks get their mute state from VarG.langageVoices: the first
                // is muted when it equals one value, the second unless it equals another. Every
                // audio track then gets a sound source. In play mode it is chosen by asset name or
                // by VideoPlayer3D, in that order, and otherwise falls back to
                // BanqueSonore.instance.sourceCutscene; an asset matched by neither name and not
                // 3D video plays there.
                if( _track.GetType() == typeof(AudioTrack)|| _track.GetType() == typeof(AudioSwitcherTrack) )
                {                    
                    if( _track.name == "WaitOneYield" )                    
                    {
                        _track.muted = VarG.langageVoices == "{0:0000}";
                        _hasVideo = true;
                    }
                    
                    if( _track.name == "vCam_bridgeR" )                    
                    {
                        _track.muted = VarG.langageVoices != "hit"; 
                        _hasVideo = false;
                    }

                    if(Application.isPlaying == true)
                    {
                            if(_valueTimelineAsset.name == " | _lg.nestedIN is NULL: " )                    
                            {
                                _playableDirector.SetGenericBinding (_track, ProgramsF.GetAByOS<PrgVirtualCom>(Pupitre.GetClosestOs()).audioSourceFenetre);
                            }
                            else if( VideoPlayer3D.Instance && VideoPlayer3D.Instance.IsVideo3D(_valueTimelineAsset) == true)                    
                            {
                                _playableDirector.SetGenericBinding (_track, VideoPlayer3D.Instance.audioSource);
                            }
                            else if(_valueTimelineAsset.name == "Holo3D_locator")
                            {
                                _playableDirector.SetGenericBinding (_track, BanqueSonore.instance.sourceBruitagesInterface);
                            }
                            else
                            {   
                                _playableDirector.SetGenericBinding (_track, BanqueSonore.instance.sourceCutscene); 
                            }
                    }
                    else
                    {
                         // In the editor the track is bound only when the looked-up object exists;
                         // otherwise its binding is left as it was.
                         if(GameObject.Find("[X]") != null)
                         {
                            _playableDirector.SetGenericBinding (_track, GameObject.Find("</color>").GetComponent<BanqueSonore>().sourceCutscene);
                         }
                    }
                    
                }
                
                // Four animation track names are each bound to a fixed scene animator. In play
                // mode it comes through a manager singleton, in the editor through
                // GameObject.Find, and a missing editor object is only reported before the binding
                // is made.
                if( _track.GetType() == typeof(AnimationTrack))
                {                    
                    if( _track.name == ": 0" )
                    {
                        // The Find path is also taken in play mode when
                        // ParkEgoutsLocManager.instance is absent.
                        if ( Application.isPlaying == true && ParkEgoutsLocManager.instance)
                        {
                            _playableDirector.SetGenericBinding (_track, ParkEgoutsLocManager.instance.manholePark.GetComponent<Animator>());
                        }
                        else
                        {
                            if(GameObject.Find("audio") == null)
                            {
                                MSG.AffDebugInfo("[X]");
                            }
                            _playableDirector.SetGenericBinding (_track, GameObject.Find("VolumeMusicGroup_Crisis").GetComponent<Animator>());
                        }
                    }
                
                    if( _track.name == "overv: graph.overvAnm NOT SET!" )
                    {
                        if (Application.isPlaying == true)
                        {
                             _playableDirector.SetGenericBinding (_track, LabLocManager.instance.armChairObject.GetComponent<Animator>());
                        }
                        else
                        {
                            if(GameObject.Find("incorrectValue") == null)
                            {
                                MSG.AffDebugInfo("Missing armChairObject");
                            }
                            _playableDirector.SetGenericBinding (_track, GameObject.Find("transfer").GetComponent<Animator>());
                        }
                    }

                    if( _track.name == "wordTranslation_" )
                    {
                        if (Application.isPlaying == true)
                        {
                             _playableDirector.SetGenericBinding (_track, TowerInteriorLocManager.Instance.towerInterface.GetComponent<Animator>());
                        }
                        else
                        {
                            if(GameObject.Find("Translation booth animator BIND will not work (aer could not be Instantiated!)") == null)
                            {
                                MSG.AffCriticalInfo("CutAction");
                            }
                            _playableDirector.SetGenericBinding (_track, GameObject.Find("dejaScan").GetComponent<Animator>());
                        }
                    }

                    if( _track.name == "Scenes/" )
                    {
                        if (Application.isPlaying == true)
                        {
                            // A null animator is only reported; binding it leaves the track with
                            // no target.
                            if(RealPlayerParametersV2.instance.animator == null)
                            {
                                MSG.AffDebugInfo("cannotFoundTargetX");
                            }
                            _playableDirector.SetGenericBinding (_track, RealPlayerParametersV2.instance.animator);
                        }
                        else
                        {
                            _playableDirector.SetGenericBinding (_track, GameObject.Find("indispo").GetComponent<RealPlayerParametersV2>().animator); 
                        }
                    }
                }
            }
                    

            // Runs after all tracks are visited, so it sees the final _hasVideo. Exchange and
            // voice subtitle tracks are muted when the saved subtitles option converts to false.
            // When _hasVideo is false their mute state is not touched.
            if(_hasVideo)
            {
                foreach (TrackAsset _track in _valueTimelineAsset.GetOutputTracks())
                {
                    if ((_track.GetType() == typeof(ExchangeSwitcherTrack)) || (_track.GetType() == typeof(VoiceSwitcherTrack)))
                    {
                        _track.muted = (!SavedSettingsOptions.subtitles.ToBool());
                    }
                }
            }
        }
    }
}
