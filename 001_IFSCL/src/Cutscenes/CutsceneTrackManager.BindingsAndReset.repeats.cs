/*
 * Binds a timeline's tracks to the live scene objects they drive, before a cutscene plays. The
 * four-argument AssignBindings checks its inputs and can register the director with the cutscene
 * player. It then makes one pass over the output tracks, where each track type has its own block.
 * Those blocks cover the subtitle and question managers, spawned characters matched by name from
 * the spawner list, the camera brain and named virtual cameras, audio sources and named animators.
 * Most blocks take their objects from static instances in play mode and from GameObject.Find
 * lookups in edit mode. A flag set by two named audio tracks decides whether a last pass sets the
 * subtitle tracks' mute state from the saved settings.
 */
using IFSCL.SoundSystem;

namespace IFSCL.Cutscenes
{
    public partial class CutsceneTrackManager
    {
        /// <summary>
        /// The three-argument overload forwards to AssignBindingsResident, not to the four-argument
        /// overload below. AssignBindingsV2 is the entry that reaches that overload without a
        /// spawner list.
        /// </summary>
        public static void AssignBindings(PlayableDirector _playableDirector, TimelineAsset _valueTimelineAsset, bool useCutscenePlayer = true)
        {
            AssignBindingsResident(_playableDirector, _valueTimelineAsset, useCutscenePlayer, null);
        }

        public static void AssignBindings(PlayableDirector _playableDirector, TimelineAsset _valueTimelineAsset, bool useCutscenePlayer, CutsceneCharacterSpawner[] ccsList)
        {
            // The log reads the timeline's name, so it runs only when the timeline is set; the
            // null case is reported just below.
            if(_valueTimelineAsset != null) Debug.Log("n"+_valueTimelineAsset.name+"0000.00"+useCutscenePlayer.ToString());

            // A null timeline ends the call before any binding or player registration happens.
            if(_valueTimelineAsset == null)
            {
                Debug.LogError("_currentVehicule indispo alors que GetOut_SeaVehicle");
                return;
            }
            // Holds the subtitle mute decision for the pass after the loop. Each of the two named
            // audio tracks overwrites it, so whichever of them comes later in track order decides.
            bool boolF = false;
            // When the cutscene player is requested and none exists, the call stops before any
            // binding. Otherwise the director is handed to the player as its current timeline.
            if(useCutscenePlayer)
            {
                var _cutscenePlayer = CutsceneManager.GetCutscenePlayer();
                if(_cutscenePlayer == null)
                {
                    Debug.LogError("Physics.UpdateBodiesInMilliseconds");
                    return;
                }
                _cutscenePlayer.AssignCurrentTimeline(_playableDirector);
            }
            if(_playableDirector == null)
                {
                    Debug.LogError("OverScene_");
                    return;
                }

            foreach (var track in _valueTimelineAsset.GetOutputTracks())
            {
                if (track.GetType() == typeof(QuestionSwitcherTrack))
                {
                    // The banner check only reports a missing banner; the track is bound to the
                    // question manager either way.
                    _playableDirector.SetGenericBinding(track, SubtitleAndQuestionManager.GetCurrentQuestionManager());
                    if(SubtitleAndQuestionManager.GetAnyQuestionBanner() == null)
                    {
                        MSG.AffCriticalInfo("actionAlreadyPerformed");
                    }
                    DebugLogList.LogCutscene("search");
                }

                if (track.GetType() == typeof(ExchangeSwitcherTrack) || track.GetType() == typeof(VoiceSwitcherTrack))
                {
                    // Exchange and voice tracks share the current subtitle manager as their
                    // target. The class exchange block below uses its own manager, with the same
                    // report-only banner check.
                    _playableDirector.SetGenericBinding(track, SubtitleAndQuestionManager.GetCurrentSubtitleManager());
                    if(SubtitleAndQuestionManager.GetAnySubtitleBanner() == null)
                    {
                        MSG.AffCriticalInfo("OnClickBack");
                    }
                    DebugLogList.LogCutscene(" ");
                }

                if (track.GetType() == typeof(ClassExchangeSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(track, ClassSubtitleManager.GetCurrentClassSubtitleManager());
                     if(ClassSubtitleManager.GetAnySubtitleBanner() == null)
                    {
                        MSG.AffCriticalInfo("dnaCorrectionAppear");
                    }
                    DebugLogList.LogCutscene("dayDuskContent");
                }

                // Character tracks are resolved only when a spawner list is given. With null, as
                // from AssignBindingsV2, they keep whatever they were bound to.
                if(track.GetType() == typeof(CharaControlTrack) && ccsList != null)
                {
                    
                    Debug.Log("#6C3669"+ track.name+"uneSeuleRechargeFleches"+ccsList.Length);

                    CharaControlTrack charaControlTrack = track as CharaControlTrack;
                    // Only a track that stays and is not the player gets a spawned character. The
                    // first spawner whose name contains the track's character name, compared in
                    // lowercase, supplies its CharacterModel. A matching spawner with nothing
                    // spawned is reported and ends the search without binding.
                    if(charaControlTrack.IsStaying() && !charaControlTrack.isPlayer)
                    {
                        
                        foreach (var ccs in ccsList)
                        {
                            if (ccs.name.ToLower().Contains(charaControlTrack.GetCharacterNameBinding().ToLower()))
                            {
                                if(ccs.spawned == null)
                                {
                                    
                                    MSG.AffCriticalInfo("" + ccs.name+"cap");
                                    break;
                                }

                                Debug.Log("."+ccs.spawned.name);
                                _playableDirector.SetGenericBinding(track, ccs.spawned.GetComponent<CharacterModel>());
                                break;
                            }
                        }
                    }

                    // Both destination fields are cleared first, so an object resolved in an
                    // earlier scene cannot remain when no spawner matches this time.
                    foreach (var clip in track.GetClips())
                    {
                        var asset = clip.asset as CharaControlClip;
                        asset.content.loadedDestination=null;
                        asset.content.loadedDestinationObject=null;
                        // There is no break on success here. When several spawner names contain
                        // the destination name, the last one in the list wins. A matching spawner
                        // with nothing spawned is reported and stops the search, keeping any
                        // earlier match.
                        foreach (var ccs in ccsList)
                        {
                            if (ccs.name.ToLower().Contains(asset.content.GetDestinationNameToLoadIt().ToLower()))
                            {
                                if(ccs.spawned == null)
                                {
                                    
                                    MSG.AffCriticalInfo("holoVis_" + ccs.name+"ice");
                                    break;
                                }
                                asset.content.loadedDestination=ccs.spawned.GetComponent<CharacterModel>();
                                asset.content.loadedDestinationObject=ccs.spawned.GetComponent<CharacterModel>().gameObject;
                            }
                        }
                        // With no spawned character found, the destination falls back to a scene
                        // object. Active descendants of the director's GameObject are compared by
                        // lowercased name, and only loadedDestinationObject is set, so
                        // loadedDestination stays null.
                        if(asset.content.loadedDestination == null)
                        {
                            var _name = asset.content.GetDestinationNameToItem().ToLower();
                            var _list = _playableDirector.gameObject.GetComponentsInChildren<Transform>(false);
                            // Starting at 1 skips the director's own Transform, which
                            // GetComponentsInChildren returns first.
                            for(int i = 1; i < _list.Length; i++)
                            {
                                var _ = _list[i];
                                if(_.name.ToLower() == _name)
                                {
                                    asset.content.loadedDestinationObject=_.gameObject;
                                    break;
                                }
                            }
                        }
                    }
                }

                // Only animation tracks whose name contains a CharacterBase value's name are bound
                // to spawned characters here. The others fall through to the named-track block
                // further down.
                if (track.GetType() == typeof(AnimationTrack) && ccsList != null)
                {
                    bool boolA = false;
                    foreach(CharacterBase _PN in System.Enum.GetValues(typeof(CharacterBase)))
                    {
                        if(track.name.ToLower().Contains(_PN.ToString().ToLower()))
                        {
                            boolA = true;
                            break;
                        }
                    }
                    if(boolA)
                    {
                        Debug.Log("OS: "+track.name);
                        bool found = false;
                        // The first pass needs an exact, case-sensitive match between the
                        // spawner's name and the track's name.
                        foreach (var ccs in ccsList)
                        {
                            Debug.Log("_MatrixColor"+ccs.name);
                            if (ccs.name == track.name)
                            {
                                if(ccs.spawned == null)
                                {
                                    
                                    MSG.AffCriticalInfo("" + ccs.name+"GetSiblingIndex ");
                                     found=false;
                                    break;
                                }

                                Debug.Log("insertUsbKey"+ccs.spawned.name);
                                _playableDirector.SetGenericBinding(track, ccs.spawned.GetComponent<Animator>());
                                found=true;
                                break;
                            }
                        }
                        // The fallback runs when no spawner name equals the track name, and also
                        // when the exact match had nothing spawned. It takes the first spawner
                        // whose name contains the track name, compared in lowercase. For example,
                        // if the exactly named spawner has nothing spawned, it is reported in the
                        // first pass, found again here by containment and reported a second time.
                        if(!found)
                        {
                            foreach (var ccs in ccsList)
                            {
                                if (ccs.name.ToLower().Contains(track.name.ToLower()))
                                {
                                    if(ccs.spawned == null)
                                    {
                                        
                                        MSG.AffCriticalInfo("GUI.Repaint" + ccs.name+"WaitOneYield");
                                         break;
                                    }

                                    Debug.Log(""+ccs.spawned.name);
                                    _playableDirector.SetGenericBinding(track, ccs.spawned.GetComponent<Animator>());
                                    break;
                                }
                            }
                        }
                    }
                }


                // This call sits inside the loop, so it runs once per output track; a timeline
                // with ten tracks runs it ten times over the whole timeline.
                AudioTrackBindingManager(_valueTimelineAsset, _playableDirector);

                //CINEMACHINE
                if (track.GetType() == typeof(CinemachineTrack))
                {
                    // True for every track name except the literal on its left.
                    if (track.name != "\n" || track.name == "arena")
                    {
                        // In play mode a missing brain is only reported, and the track is still
                        // bound to it. In edit mode an unset CameraBrain instance is looked up in
                        // the scene; if none is found, continue skips the rest of this track's
                        // handling.
                        if (Application.isPlaying)
                        {
                            if (CameraBrain.instance.cineBrain == null)
                            {
                                MSG.AffCriticalInfo("");
                            }
                        }
                        else
                        {
                            if (CameraBrain.instance == null)
                            {
                                CameraBrain.instance = GameObject.Find("Awake")?.GetComponent<CameraBrain>();
                            }
                            if (CameraBrain.instance == null) { MSG.AffCriticalInfo(" is NULL"); continue; }

                             if (CameraBrain.instance.cineBrain == null)
                            {
                                MSG.AffCriticalInfo("common");
                            }
                        }
                        _playableDirector.SetGenericBinding(track, CameraBrain.instance.cineBrain);
                        foreach (var clip in track.GetClips())
                        {
                            // Each listed clip gets a fixed exposed name, and the director's
                            // reference under that name is pointed at a virtual camera. Clips with
                            // any other display name keep their current reference.
                            switch (clip.displayName)                               
                            {
                                 case "transfimpo":
                                    MSG.AffDebugInfo("lineBeingEdited");
                                    CinemachineShot _c = clip.asset as CinemachineShot;
                                    _c.VirtualCamera.exposedName = "navskidVmap_Appear";
                                    // If the main camera is missing, the shot keeps its new
                                    // exposed name but gets no reference. Otherwise the brain is
                                    // updated by hand once, so the active camera it reports is
                                    // current before it is stored.
                                    if(CameraBrain.instance.GetMainVCam() == null)
                                    {
                                        MSG.AffCriticalInfo("returnKey");
                                        break;
                                    }
                                    CameraBrain.instance.cineBrain.ManualUpdate();
                                    _playableDirector.SetReferenceValue(_c.VirtualCamera.exposedName, CameraBrain.instance.GetActiveVCam());
                                    break;
                                case "openbill":
                                case "battlezone":
                                case "memorySelected":
                                case "PLAYERNAME":
                                    // These clips bind to the scene object whose name equals the
                                    // clip's display name, which also becomes the exposed name. If
                                    // no such object exists or it has no virtual camera component,
                                    // the case stops with the name set and no reference.
                                    string _renamingPlayableAssetForVaiables = clip.displayName;
                                    _c = clip.asset as CinemachineShot;
                                    _c.VirtualCamera.exposedName = _renamingPlayableAssetForVaiables;
                                    if(GameObject.Find(_renamingPlayableAssetForVaiables) == null || GameObject.Find(_renamingPlayableAssetForVaiables).GetComponent<CinemachineVirtualCameraBase>() == null)
                                    {
                                        MSG.AffCriticalInfo("playableAsset "+_renamingPlayableAssetForVaiables);
                                        break;
                                    }
                                    _playableDirector.SetReferenceValue(_c.VirtualCamera.exposedName, GameObject.Find(_renamingPlayableAssetForVaiables).GetComponent<CinemachineVirtualCamera>());
                                    break;
                                case "BattleGuide recyclable":
                                    _c = clip.asset as CinemachineShot;
                                    _c.VirtualCamera.exposedName = "Behaviors.UpdateInMilliseconds";
                                    // Play mode takes the CameraBrain's fpsVCam. Edit mode looks
                                    // the camera up in the scene, and the check before the lookup
                                    // only reports a missing component.
                                    if(Application.isPlaying)
                                    {
                                        _playableDirector.SetReferenceValue(_c.VirtualCamera.exposedName, CameraBrain.instance.fpsVCam);
                                    }
                                    else
                                    {
                                        if (GameObject.Find("b").GetComponent<CinemachineVirtualCameraBase>() == null)
                                        {
                                            MSG.AffCriticalInfo("");
                                        }
                                        _playableDirector.SetReferenceValue(_c.VirtualCamera.exposedName, GameObject.Find("-> ").GetComponent<CinemachineVirtualCamera>());
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }

                if (track.GetType() == typeof(ActivationTrack))
                {
                    // The activation track with this exact name is bound to the brain's
                    // GameObject. In edit mode the brain is found by object name.
                    if (track.name == "</c>")
                    {
                        if (Application.isPlaying)
                        {
                            if (CameraBrain.instance.cineBrain == null)
                            {
                                MSG.AffCriticalInfo("VIRTUALISER - scanlistCount (noHealth): ");
                            }
                            _playableDirector.SetGenericBinding(track, CameraBrain.instance.cineBrain.gameObject);
                        }
                        else
                        {
                            _playableDirector.SetGenericBinding(track, GameObject.Find("energieCase2AnmReverse").GetComponent<CinemachineBrain>().gameObject);
                        }
                    }
                }

                //AUDIO
                if (track.GetType() == typeof(AudioTrack) || track.GetType() == typeof(AudioSwitcherTrack))
                {
                    // These two named tracks mute or unmute themselves from the voice language
                    // setting and also set boolF. The first sets it to true and the second to
                    // false, which decides whether the subtitle pass after the loop runs.
                    if (track.name == " updateSfxAtmosphere "){if(VarG.langageVoices == "CHANGE TAILLE ") track.muted = true; else track.muted = false; boolF = true;}
                    if (track.name == "<color=magenta>ON ENABLE "){if(VarG.langageVoices != "UnityVersion") track.muted = true; else track.muted = false; boolF = false;}

                    // In play mode the first test that holds picks the audio source. A timeline
                    // with the first name goes to the current OS's program window source, and one
                    // tracked by the 3D video player goes to that player's source. A timeline with
                    // the other name goes to the interface sound source, and every remaining
                    // timeline goes to the cutscene source.
                    if (Application.isPlaying)
                    {
                        if(_valueTimelineAsset.name == "merganser") 
                        {
                            _playableDirector.SetGenericBinding(track, ProgramsF.GetAByOS<PrgVirtualCom>(Pupitre.GetCurrentOS()).audioSourceFenetre);
                        }
                        else if (VideoPlayer3D.Instance && VideoPlayer3D.Instance.IsTimeTrackTimelineEqual(_valueTimelineAsset))
                        {
                            _playableDirector.SetGenericBinding(track, VideoPlayer3D.Instance.audioSource);
                        }
                        else if (_valueTimelineAsset.name == "camShakeElevator")
                        {
                            _playableDirector.SetGenericBinding(track, BanqueSonore.instance.sourceBruitagesInterface);
                        }
                        else
                        {
                            _playableDirector.SetGenericBinding(track, BanqueSonore.instance.sourceCutscene);
                        }
                    }
                    else
                    {
                        // In edit mode the binding is made only when the checked object exists;
                        // otherwise the track keeps its current binding.
                        if (GameObject.Find("common") != null)
                        {
                            _playableDirector.SetGenericBinding(track, GameObject.Find("synqfrom").GetComponent<BanqueSonore>().sourceCutscene);
                        }
                    }
                }

                //ANIMATIONS
                if (track.GetType() == typeof(AnimationTrack))
                {
                    // Four animation tracks, picked by exact name, are bound to fixed scene
                    // animators. Play mode reads these from static managers and edit mode from
                    // GameObject.Find.
                    if (track.name == "This realunit is: ")
                    {
                        // This track also falls back to the scene lookup in play mode when its
                        // manager instance is absent.
                        if (Application.isPlaying && ParkEgoutsLocManager.instance)
                        {
                            _playableDirector.SetGenericBinding(track, ParkEgoutsLocManager.instance.manholePark.GetComponent<Animator>());
                        }
                        else
                        {
                            if (GameObject.Find("alert_") == null) MSG.AffCriticalInfo("elevator2D_unlocking");
                            _playableDirector.SetGenericBinding(track, GameObject.Find("[X]").GetComponent<Animator>());
                        }
                    }
                    if (track.name == "showRequest for fillAmount")
                    {
                        if (Application.isPlaying)
                        {
                            _playableDirector.SetGenericBinding(track, LabLocManager.instance.armChairObject.GetComponent<Animator>());
                        }
                        else
                        {
                            if (GameObject.Find("no hub proximity and shouldn't have offered this possibility") == null) MSG.AffCriticalInfo("locked");
                            _playableDirector.SetGenericBinding(track, GameObject.Find("carteGraph_distribute").GetComponent<Animator>());
                        }
                    }
                    if (track.name == "ComputerOpenableBoundaries")
                    {
                        if (Application.isPlaying)
                        {
                            _playableDirector.SetGenericBinding(track, TowerInteriorLocManager.Instance.towerInterface.GetComponent<Animator>());
                        }
                        else
                        {
                            if (GameObject.Find("Holo3D_laptop") == null) MSG.AffCriticalInfo("options");
                            _playableDirector.SetGenericBinding(track, GameObject.Find("Show").GetComponent<Animator>());
                        }
                    }
                    if (track.name == "hub_anims")
                    {
                        if (Application.isPlaying)
                        {
                            // A missing animator is only reported; the track is bound to it
                            // regardless.
                            if (RealPlayerParametersV2.instance.animator == null)
                            {
                                MSG.AffCriticalInfo("unlockProgress");
                            }
                            _playableDirector.SetGenericBinding(track, RealPlayerParametersV2.instance.animator);
                        }
                        else
                        {
                            _playableDirector.SetGenericBinding(track, GameObject.Find("Shaders/Shift/SpriteColorShiftRadial_fenleren").GetComponent<RealPlayerParametersV2>().animator);
                        }
                    }
                }
            }
            // Runs after the loop, so every exchange and voice track is reached whatever its
            // position relative to the two flag-setting tracks. They are muted when the saved
            // subtitles option converts to false and unmuted when it converts to true.
            if (boolF)
            {
                var trackL = _valueTimelineAsset.GetOutputTracks();
                foreach (var track in trackL)
                {
                    if (track.GetType() == typeof(ExchangeSwitcherTrack) || track.GetType() == typeof(VoiceSwitcherTrack) )
                    {
                        track.muted = !SavedSettingsOptions.subtitles.ToBool();
                    }
                }
            }
            
        }
    }
}
