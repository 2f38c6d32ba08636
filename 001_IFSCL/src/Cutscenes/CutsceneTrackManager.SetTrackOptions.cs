/*
 * Binds the tracks of a Unity Timeline asset to scene objects before a cutscene plays, and edits
 * those tracks. SetTrackOptions walks every output track and matches each against a series of
 * independent type checks, some also keyed on the track name. It sets generic bindings and exposed
 * reference values on the PlayableDirector, pointing them at managers, spawned characters, the
 * camera brain, audio sources and animators, with one lookup path for play mode and another for
 * the editor. SetTrackOptionsSpecial does the same for control tracks, and the remaining methods
 * rebind cameras, mute, rename or fetch tracks. Director bindings, and changes written to the
 * TimelineAsset itself (muted flags, names, exposed names, clip content fields), stay in place
 * after each call, so a later call sees and overrides them.
 */
using Cinemachine;
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Save;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{
    /// <summary>
    /// Gère les changements faits aux clips et tracks d'un timelineAsset
    /// </summary>
    public partial class CutsceneTrackManager
    {
        /// <summary>
        /// A null ccsList skips the character and character-animation binding below, though the
        /// remaining track types are still handled. When useCutscenePlayer is set, the global
        /// CutscenePlayer binds its own tracks first, and the method stops if there is no player.
        /// </summary>
        public static void SetTrackOptions(PlayableDirector _playableDirector, TimelineAsset _valueTimelineAsset, bool useCutscenePlayer, CutsceneCharacterSpawner[] ccsList)
        {
            if(_valueTimelineAsset != null)
            {
                Debug.Log("PlayOldCutscene" + _valueTimelineAsset.name + "arena" + useCutscenePlayer);
            }
            

            if (_valueTimelineAsset == null)
            {
                Debug.LogError("meduse");
                return;
            }
            // The flag is reset by audio tracks with particular names, and the last such track in
            // track order decides its value. When it is still true after the loop, the final pass
            // sets subtitle track muting from the saved setting; when false, that pass is skipped.
            bool languageFix = true;
            
            if(useCutscenePlayer)
            {
                CutscenePlayer cutscenePlayer = CutsceneManager.GetPlayerC();
                if(cutscenePlayer == null)
                {
                    Debug.LogError("clp");
                    return;
                }
                cutscenePlayer.BindSpecialTracks(_playableDirector);
            }
            
            
            // A null director ends the call before any track is looked at.
            if (_playableDirector == null)
            {
                Debug.LogError("[Singleton] Something went really wrong  - there should never be more than 1 singleton! Reopenning the scene might fix it.");
                return;
            }

            // Tracks are matched by exact GetType equality, so subclasses of these track types
            // fall through every case. One track can enter more than one block: an AnimationTrack
            // is checked both by the character block and by the named-track block further down,
            // and a later SetGenericBinding replaces an earlier one.
            foreach (TrackAsset _trackAssetElement in _valueTimelineAsset.GetOutputTracks())
            {
                if (_trackAssetElement.GetType() == typeof(QuestionSwitcherTrack))
                {
                    // The binding is set even when the singleton is null; the null case is only
                    // reported afterwards.
                    _playableDirector.SetGenericBinding(_trackAssetElement, SubtitleAndQuestionManager.Instance);
                    if (SubtitleAndQuestionManager.Instance == null) MSG.AffCriticalInfo("  /  ");
                    DebugLogList.LogCutscene("masterVolume");

                }
                // Exchange and voice switcher tracks are bound to the same subtitle manager as
                // question tracks.
                if (_trackAssetElement.GetType() == typeof(ExchangeSwitcherTrack) || _trackAssetElement.GetType() == typeof(VoiceSwitcherTrack))
                {

                    _playableDirector.SetGenericBinding(_trackAssetElement, SubtitleAndQuestionManager.Instance);
                    if (SubtitleAndQuestionManager.Instance == null) MSG.AffCriticalInfo("SETTESTTRACK");
                    DebugLogList.LogCutscene("(higher)");
                }

                /// <summary>
                /// le class subtitle manager
                /// </summary>
                if (_trackAssetElement.GetType() == typeof(ClassExchangeSwitcherTrack))
                {
                    // Class exchange tracks use a separate subtitle manager singleton, with the
                    // same report-after-binding pattern.
                    _playableDirector.SetGenericBinding(_trackAssetElement, ClassSubtitleManager.Instance);
                    if (ClassSubtitleManager.Instance == null) MSG.AffCriticalInfo("[X]");
                    DebugLogList.LogCutscene("track found");
                }


                /// <summary>
                /// Les personnages
                /// </summary>
                if (_trackAssetElement.GetType() == typeof(CharaControlTrack) && ccsList != null)
                {
                    // Character control tracks are handled in two passes: the track itself is
                    // bound to a CharacterModel, then each clip gets its own destination resolved.
                    Debug.Log("gameOver_securitybreach" + _trackAssetElement.name + "megatank" + ccsList.Length);
                    CharaControlTrack charaTrack = _trackAssetElement as CharaControlTrack;

                    // SI IL N'EST PAS LE JOUEUR ON TROUVE LE CHARACTER SPAWNER
                    if (charaTrack.HasCharacter() && charaTrack.isPlayer == false)
                    {
                        // Only non-player tracks with a character are bound here. A spawner
                        // matches when its lowercased name contains the track's lowercased display
                        // name, e.g. "Spawner_Alpha" matches display name "alpha". The first match
                        // in array order wins.
                        foreach (CutsceneCharacterSpawner element_ccs in ccsList)
                        {
                            if (element_ccs.name.ToLower().Contains(charaTrack.GetDisplayName().ToLower()))
                            {

                                // If the first matching spawner has no spawned object, the search
                                // stops there and later spawners are not tried, so the track keeps
                                // its previous binding.
                                if (element_ccs.spawned == null) //si on n'a pas trouvé la source de l'animation son du perso
                                {
                                    MSG.AffCriticalInfo("SLOW" + element_ccs.name + "#463137");
                                    break;
                                }
                                Debug.Log("combo" + element_ccs.spawned.name);
                                _playableDirector.SetGenericBinding(_trackAssetElement, element_ccs.spawned.GetComponent<CharacterModel>());
                                break;
                            }
                        }
                    }


                    /// <summary>
                    /// on parcourt les clips sur cette track
                    /// </summary>
                    foreach (TimelineClip _itemClip in _trackAssetElement.GetClips())
                    {
                        // Both destination fields are cleared first so that a reference from an
                        // earlier run does not survive when nothing matches now.
                        CharaControlClip charaClip = _itemClip.asset as CharaControlClip;
                        charaClip.content.loadedDestination = null;
                        charaClip.content.loadedDestinationObject = null;
                        
                        /// trouve l'objet elligible
                        foreach (CutsceneCharacterSpawner element_ccs in ccsList)
                        {
                            // Unlike the track pass, a successful match does not break, so the
                            // last matching spawner in the array wins. A matching spawner with
                            // nothing spawned stops the search and keeps whatever an earlier match
                            // set.
                            if (element_ccs.name.ToLower().Contains(charaClip.content.GetCharacterName().ToLower()))
                            {

                                    
                                if (element_ccs.spawned == null) //si on n'a pas trouvé la source du dialogue
                                {
                                    MSG.AffCriticalInfo("CheckSoundDistanceAndVolume" + element_ccs.name + "W");
                                    break;
                                }

                                charaClip.content.loadedDestination = element_ccs.spawned.GetComponent<CharacterModel>();
                                charaClip.content.loadedDestinationObject = element_ccs.spawned.GetComponent<CharacterModel>().gameObject;
                                    
               
                                    
                            }
                        }



                        // Fallback when no spawner supplied a CharacterModel: every Transform
                        // under the director's GameObject is searched, inactive ones included, for
                        // a name equal to the clip's destination name ignoring case. Only
                        // loadedDestinationObject is set this way, and loadedDestination stays
                        // null. The first hit in hierarchy order is used.
                        if (charaClip.content.loadedDestination == null)
                        {
                            string _name = charaClip.content.GetDestinationName().ToLower();
                            Transform[] _array = _playableDirector.gameObject.GetComponentsInChildren<Transform>(true);
                            foreach (Transform _item in _array)
                            {
                                if (_item.name.ToLower() == _name)
                                {
                                    charaClip.content.loadedDestinationObject = _item.gameObject;
                                    break;
                                }
                            }
                        }
                    }
                }


                //Animations autres que charaControlTrack
                if (_trackAssetElement.GetType() == typeof(AnimationTrack) && ccsList != null)
                {

                    // The flag starts false and the loop sets it true when the track is named
                    // after a character, so the block under it only runs for character tracks.
                    bool exceptionNotFind = false;
                    // Each CharacterBase value name is tested as a case-insensitive substring of
                    // the track name, and the first hit is enough.
                    foreach (var element_ccs in (CharacterBase[])Enum.GetValues(typeof(CharacterBase)))
                    {
                        if (_trackAssetElement.name.ToLower().Contains(element_ccs.ToString().ToLower()))
                        {
                            //on trouve bien la TRACK et
                            exceptionNotFind = true;
                            break;
                        }
                    }

                    if (exceptionNotFind)
                    {
                        Debug.Log("_ScanLineTex" + _trackAssetElement.name);
                        // The flag is cleared whenever a spawner name equals the track name
                        // exactly, whether or not that spawner could be bound. The second pass
                        // below runs only when it is cleared.
                        bool isOK = true;

                        /// on recherche de palyableDirector dans versée d'anims
                        foreach (CutsceneCharacterSpawner element_ccs in ccsList)
                        {
                            Debug.Log("supercomputer (replika in sea) or Hub undefined while ending cryptoSmasher" + element_ccs.name);
                            // This comparison is exact and case-sensitive, unlike the substring
                            // tests elsewhere in this method.
                            if (element_ccs.name == _trackAssetElement.name)
                            {
                                if (element_ccs.spawned == null) //si on n'a pas trouvé la source de l'animation son du perso
                                {
                                    MSG.AffCriticalInfo("skidIsUnderAttack" + element_ccs.name + "diffvirt");
                                    isOK = false;
                                    break;
                                }
                                Debug.Log("codeblockSelection" + element_ccs.spawned.name);
                                _playableDirector.SetGenericBinding(_trackAssetElement, element_ccs.spawned.GetComponent<Animator>());
                                isOK = false;
                                break;
                            }
                        }

                        if (!isOK)
                        {
                            // Second pass: the first spawner whose lowercased name contains the
                            // lowercased track name is bound. If that spawner differs from the
                            // exact match, its Animator replaces the binding made just above.
                            foreach (CutsceneCharacterSpawner element_ccs in ccsList)
                            {
                                if (element_ccs.name.ToLower().Contains(_trackAssetElement.name.ToLower()))
                                {

                                    if (element_ccs.spawned == null) //si on n'a pas trouvé la source de l'animation son du perso
                                    {
                                        MSG.AffCriticalInfo("OZCAN" + element_ccs.name + "_trueOrFakeBuildCodeNum");
                                        break;
                                    }
                                    Debug.Log("scanner" + element_ccs.spawned.name);
                                    _playableDirector.SetGenericBinding(_trackAssetElement, element_ccs.spawned.GetComponent<Animator>());
                                    break;
                                }
                            }
                        }
                    }

                }
                // Runs once for every output track in the loop, whatever the track's type, and is
                // given the whole timeline and the director each time.
                SetTrackOptionsControl(_valueTimelineAsset, _playableDirector);

                if (_trackAssetElement.GetType() == typeof(CinemachineTrack))
                {
                    // The condition holds for any name except "CMcam": for "CMcam" the first test
                    // is false and so is the second.
                    if (_trackAssetElement.name != "CMcam" || _trackAssetElement.name == "distance")
                    {
                        if (Application.isPlaying)
                        {

                            // In play mode a missing brain is only reported, and the binding below
                            // still runs.
                            if (CameraBrain.instance.cineBrain == null)
                            {
                                MSG.AffCriticalInfo(" ");
                            }
                        }
                        else
                        {
                            // In the editor, the camera brain is looked up by GameObject name and
                            // stored in the static instance, so later calls reuse it without
                            // searching again.
                            if (CameraBrain.instance == null)
                            {
                                //load cameraBrain
                                CameraBrain.instance = GameObject.Find("purple_1")?.GetComponent<CameraBrain>();
                            }
                            if (CameraBrain.instance == null)
                            {
                                MSG.AffCriticalInfo("gardien non détruit par le fenleren car il utilise son pouvoir");
                                // With no brain even after the lookup, the rest of this track's
                                // handling is skipped and the loop moves to the next track.
                                continue;
                            }

                            if (CameraBrain.instance.cineBrain == null)
                            {
                                MSG.AffCriticalInfo("CONNEXIONLYOKO ");

                            }
                        }
                        // The binding is made even after the errors above have been reported. A
                        // missing brain therefore leaves the track bound to null.
                        _playableDirector.SetGenericBinding(_trackAssetElement, CameraBrain.instance.cineBrain);

                        foreach (var _itemClip in _trackAssetElement.GetClips())
                        {

                            // Clips are picked by display name, and any clip whose name is not
                            // listed keeps its exposed reference untouched.
                            switch (_itemClip.displayName)
                            {
                                case "TALDALOR DO REGAIN PV":
                                    MSG.AffDebugInfo("activated");
                                    var cinematicClip1 = _itemClip.asset as CinemachineShot;
                                    // The exposed name is replaced with a fixed key, and the FPS
                                    // virtual camera is then stored on the director under that
                                    // key.
                                    cinematicClip1.VirtualCamera.exposedName = new PropertyName("cryptoCompleted");
                                    if (CameraBrain.instance.GetFpsVCam() == null)
                                    {
                                        MSG.AffCriticalInfo(" cannot be completed. Already completed");
                                        // Inside the switch, continue moves on to the next clip of
                                        // this track, not the next track.
                                        continue;
                                    }
                                    // The brain is updated manually once before the FPS camera is
                                    // assigned.
                                    CameraBrain.instance.cineBrain.ManualUpdate();

                                    _playableDirector.SetReferenceValue(cinematicClip1.VirtualCamera.exposedName, CameraBrain.instance.GetFpsVCam());
                                    break;
                                case "Open":
                                case "navskid":
                                case "currentPlayerWorld: ":
                                case "sandgrouse":
                                    var cinematicClip = _itemClip.asset as CinemachineShot;
                                    // The exposed name is set to the clip's display name, and the
                                    // camera is looked up as a scene GameObject with that same
                                    // name. For a clip named "Open", the key becomes "Open" and
                                    // the object "Open" is searched for.
                                    cinematicClip.VirtualCamera.exposedName = new PropertyName(_itemClip.displayName);
                                    if (GameObject.Find(_itemClip.displayName) == null || GameObject.Find(_itemClip.displayName).GetComponent<CinemachineVirtualCameraBase>() == null)
                                    {
                                        MSG.AffCriticalInfo("carthage" + _itemClip.displayName);
                                        // A missing object or missing camera component skips this
                                        // clip only.
                                        continue;
                                    }
                                    _playableDirector.SetReferenceValue(cinematicClip.VirtualCamera.exposedName, GameObject.Find(_itemClip.displayName).GetComponent<CinemachineVirtualCamera>());
                                    break;
                                case " to ":
                                    cinematicClip = _itemClip.asset as CinemachineShot;
                                    cinematicClip.VirtualCamera.exposedName = new PropertyName(" / fromXanaCode:");
                                    // In the editor the camera comes from a scene object found by
                                    // name, and the check above only reports without stopping. In
                                    // play mode it is the brain's fpsVCam field.
                                    if (Application.isPlaying == false)
                                    {
                                        if (GameObject.Find("[X]").GetComponent<CinemachineVirtualCameraBase>() == null)
                                        {
                                            MSG.AffCriticalInfo("{0:00}/{1:000}");
                                        }
                                        _playableDirector.SetReferenceValue(cinematicClip.VirtualCamera.exposedName, GameObject.Find("programNotCompiledBefore").GetComponent<CinemachineVirtualCamera>());


                                    }
                                    else
                                    {
                                        _playableDirector.SetReferenceValue(cinematicClip.VirtualCamera.exposedName, CameraBrain.instance.fpsVCam);

                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                if (_trackAssetElement.GetType() == typeof(ActivationTrack))
                {
                    // An activation track with this name is bound to the GameObject that carries
                    // the CinemachineBrain, so that object is switched on and off by the track's
                    // clips.
                    if (_trackAssetElement.name == "- ")
                    {
                        if (Application.isPlaying)
                        {
                            // A null brain is reported, but the next line still reads its
                            // gameObject.
                            if (CameraBrain.instance.cineBrain == null)
                            {
                                MSG.AffCriticalInfo("DatabaseCH/");
                            }
                            _playableDirector.SetGenericBinding(_trackAssetElement, CameraBrain.instance.cineBrain.gameObject);
                        }
                        else
                        {
                            // Editor path: the brain is found through a named scene object instead
                            // of the CameraBrain singleton.
                            _playableDirector.SetGenericBinding(_trackAssetElement, GameObject.Find("ae.cv").GetComponent<CinemachineBrain>().gameObject);
                        }

                    }
                }
                if (_trackAssetElement.GetType() == typeof(AudioTrack) || _trackAssetElement.GetType() == typeof(AudioSwitcherTrack))
                {
                    if (_trackAssetElement.name == "build. ")
                    {
                        // Track muting follows the selected voice language, and which of these two
                        // names appears last in track order decides languageFix.
                        _trackAssetElement.muted = VarG.langageVoices == "montecharges";
                        languageFix = true;
                    }
                    if (_trackAssetElement.name == "verdin")
                    {
                        _trackAssetElement.muted = VarG.langageVoices != "pl-PL";
                        languageFix = false;
                    }

                    if (Application.isPlaying)
                    {
                        // The audio source is chosen in this order: a timeline with a particular
                        // name, then a timeline claimed by the 3D video player, then another named
                        // timeline, and otherwise the default cutscene source.
                        if (_valueTimelineAsset.name == "[C_AFRICA]")
                        {
                            // The source is the window audio of the virtual comm program on the
                            // closest OS.
                            _playableDirector.SetGenericBinding(_trackAssetElement, ProgramsF.GetAByOS<PrgVirtualCom>(Pupitre.GetClosestOs()).audioSourceFenetre);
                        }
                        else if (VideoPlayer3D.Instance && VideoPlayer3D.Instance.IsVideoPlayerTimeline(_valueTimelineAsset))
                        {
                            _playableDirector.SetGenericBinding(_trackAssetElement, VideoPlayer3D.Instance.audioSource);

                        }
                        else if (_valueTimelineAsset.name == "incorrectValue")
                        {
                            _playableDirector.SetGenericBinding(_trackAssetElement, BanqueSonore.instance.sourceBruitagesInterface);
                        }
                        else
                        {
                            _playableDirector.SetGenericBinding(_trackAssetElement, BanqueSonore.instance.sourceCutscene);
                        }
                    }
                    else
                    {
                        // In the editor, the binding is only made when a GameObject named
                        // "CameraBrain" exists. The source itself is read from the BanqueSonore
                        // component of another object found by name.
                        if (GameObject.Find("CameraBrain") != null)
                        {
                            _playableDirector.SetGenericBinding(_trackAssetElement, GameObject.Find("gameOver_lostLw").GetComponent<BanqueSonore>().sourceCutscene);
                        }
                    }
                }
                // Named animation tracks are bound to location-manager objects in play mode and to
                // scene objects found by name in the editor. These bindings override any binding
                // the character block set earlier for the same track.
                if (_trackAssetElement.GetType() == typeof(AnimationTrack))
                {
                    if (_trackAssetElement.name == "Abstract3D_VirtualWorld")
                    {
                        // Both conditions are needed. In play mode without that manager, the
                        // editor-style scene lookup is used instead.
                        if (Application.isPlaying && ParkEgoutsLocManager.instance)
                        {
                            _playableDirector.SetGenericBinding(_trackAssetElement, ParkEgoutsLocManager.instance.manholePark.GetComponent<Animator>());
                        }
                        else
                        {
                            // A missing object is only reported, and the binding line still runs.
                            if (GameObject.Find(">>>>>>>TargetSkid") == null)
                            {
                                MSG.AffCriticalInfo("windowsFenlerenStep24");
                            }
                            _playableDirector.SetGenericBinding(_trackAssetElement, GameObject.Find("isTurning").GetComponent<Animator>());
                        }
                    }
                    if (_trackAssetElement.name == "instance is NULL")
                    {
                        if (Application.isPlaying)
                        {
                            // Play mode binds the armchair Animator held by the lab location
                            // manager.
                            _playableDirector.SetGenericBinding(_trackAssetElement, LabLocManager.instance.armChairObject.GetComponent<Animator>());
                        }
                        else
                        {
                            if (GameObject.Find("totalFictionalTime") == null)
                            {
                                MSG.AffCriticalInfo("<color=orange>RAZ_STEP_3</color>");
                            }
                            _playableDirector.SetGenericBinding(_trackAssetElement, GameObject.Find("_EmissionColor").GetComponent<Animator>());
                            //cible l'objet Animator du fauteuil de la fenleren
                        }
                    }

                    if (_trackAssetElement.name == "</color>")
                    {
                        if (Application.isPlaying)
                        {
                            // Play mode uses the tower interior manager's interface object.
                            _playableDirector.SetGenericBinding(_trackAssetElement, TowerInteriorLocManager.Instance.towerInterface.GetComponent<Animator>());
                        }
                        else
                        {
                            if (GameObject.Find("reset") == null)
                            {
                                MSG.AffCriticalInfo("mainAxisLocked");
                            }
                            _playableDirector.SetGenericBinding(_trackAssetElement, GameObject.Find("TowerInterface").GetComponent<Animator>());
                        }
                    }


                    if (_trackAssetElement.name == "\n")
                    {
                        if (Application.isPlaying)
                        {
                            // A null player animator is reported and still bound, which leaves the
                            // track bound to null.
                            if (RealPlayerParametersV2.instance.animator == null)
                            {
                                MSG.AffCriticalInfo("gardien");
                            }
                            _playableDirector.SetGenericBinding(_trackAssetElement, RealPlayerParametersV2.instance.animator);
                        }
                        else
                        {
                            // In the editor, the animator is read from a RealPlayerParametersV2
                            // component on a scene object found by name.
                            _playableDirector.SetGenericBinding(_trackAssetElement, GameObject.Find("\n").GetComponent<RealPlayerParametersV2>().animator);
                            //cible l'objet Animator PLAYER dans la liste de réalpersonnages d'editor
                        }
                    }

                }
            }

            if (languageFix)
            {
                // A second walk over all output tracks, done after every binding.
                foreach (TrackAsset _trackAssetElement in _valueTimelineAsset.GetOutputTracks())
                {
                    if (_trackAssetElement.GetType() == typeof(ExchangeSwitcherTrack) || _trackAssetElement.GetType() == typeof(VoiceSwitcherTrack))
                    {
                        // Exchange and voice tracks are muted when the saved subtitles option is
                        // off and unmuted when it is on.
                        _trackAssetElement.muted = !SavedSettingsOptions.subtitles.ToBool();
                    }
                }
            }
        }

        /// <summary>
        /// Binds control track clips to the GameObjects whose playables they drive, by setting
        /// exposed references on the director. A control track with one particular name sends every
        /// clip to the VirtualCom3D object. Every other control track matches each clip's display
        /// name against the playable asset names of loaded locations and of RealWorldStage.
        /// </summary>
        public static void SetTrackOptionsSpecial(TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {
            foreach (TrackAsset _trackAssetElement in _valueTimelineAsset.GetOutputTracks())
            {
                if (_trackAssetElement.GetType() == typeof(ControlTrack))
                {
                    ControlPlayableAsset cpa;
                    IEnumerable<TimelineClip> _clipList = _trackAssetElement.GetClips();
                    if (_trackAssetElement.name == "alreadyMaxGlyphsAdded")
                    {
                        //avant de bind la cutscene, on s'assure que virtualcom3D.instance est bien instancé
                        if (VirtualCom3D.Instance == null)
                        {
                            if (GameObject.Find("appelEnergie ignored as we are doing a raz") == null)
                            {
                                MSG.AffCriticalInfo("skidbladnir");
                            }
                            else
                            {
                                VirtualCom3D.Instance = GameObject.Find("BehindNamedEvent").GetComponent<VirtualCom3D>();
                            }

                        }

                        foreach (var _itemClip in _clipList)
                        {
                            cpa = _itemClip.asset as ControlPlayableAsset;
                            // Every clip on this track gets the same GameObject under its own
                            // sourceGameObject key.
                            _playableDirector.SetReferenceValue(cpa.sourceGameObject.exposedName, VirtualCom3D.Instance.gameObject);
                        }
                    }
                    else
                    {

                        if (RealWorldStage.instance == null && Application.isPlaying == false)
                        {
                            // In the editor, the stage singleton is filled from a named scene
                            // object when missing.
                            RealWorldStage.instance = GameObject.Find("object not found").GetComponent<RealWorldStage>();
                        }
                        if (Application.isPlaying == false)
                        {
                            DebugLogList.LogCutscene("xana_spectreAnmEnd");
                            // In the editor, the loaded location list is rebuilt from scratch: it
                            // is cleared, the configs are reloaded, and each config location that
                            // FindGameObject finds is added. FindGameObject is called twice per
                            // found entry.
                            LocManager.loadedList.Clear();
                            LocConfig.GetAll();
                            foreach (var i in LocConfig.loaded)
                            {
                                if (LocManager.FindGameObject(i.location, false) != null) LocManager.loadedList.Add(LocManager.FindGameObject(i.location, false));
                            }
                        }

                        foreach (var _itemClip in _clipList)
                        {
                            foreach (var i in LocManager.loadedList)
                            {
                                // Null playables, and playables without an asset, are logged and
                                // skipped so that one bad entry does not stop the scan.
                                foreach (var j in i.linkedPlayables)
                                {
                                    if (j == null)
                                    {
                                        Debug.LogError(i.name + "_mini");
                                        continue;
                                    }
                                    if (j.playableAsset == null)
                                    {
                                        Debug.LogError(i.name + LocalizableLanralor.CutsceneTrackManager.SetTrackOptionsSpecial_playableDirector_playableAsset);
                                        continue;
                                    }
                                    // Each match sets the reference, and nothing breaks out, so
                                    // the last matching playable across all locations wins.
                                    if (_itemClip.displayName == j.playableAsset.name)
                                    {
                                        cpa = _itemClip.asset as ControlPlayableAsset;
                                        _playableDirector.SetReferenceValue(cpa.sourceGameObject.exposedName, j.gameObject);
                                    }
                                }
                            }
                            // The stage playables are checked after the locations, so a match here
                            // overrides a location match for the same clip.
                            foreach (var i in RealWorldStage.instance.otherCutscenesPlayables)
                            {
                                if (_itemClip.displayName == i.playableAsset.name)
                                {
                                    cpa = _itemClip.asset as ControlPlayableAsset;
                                    _playableDirector.SetReferenceValue(cpa.sourceGameObject.exposedName, i.gameObject);

                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets muted to _onOff on every track whose exact type is QuestionSwitcherTrack, and
        /// leaves every other track type unchanged.
        /// </summary>
        public static void MUTESubtitleTrack(bool _onOff, TimelineAsset asset)
        {
            foreach (TrackAsset _trackAssetElement in asset.GetOutputTracks())
            {

                if (_trackAssetElement.GetType() == typeof(QuestionSwitcherTrack))
                {
                    _trackAssetElement.muted = _onOff;

                }
            }
        }



        //bind vcam to activationtraclk of timeline
        public static void BindActivationTracks(CinemachineVirtualCamera _vcam, TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {

            // Each activation track is bound once, when its first clip is seen; the counter only
            // limits the binding to that first iteration. A track with three clips is bound once,
            // and a track with no clips is left as it was.
            IEnumerable<TimelineClip> _clipList;
            foreach (TrackAsset _trackAssetElement in _valueTimelineAsset.GetOutputTracks())
            {
                if (_trackAssetElement.GetType() == typeof(ActivationTrack))
                {
                    DebugLogList.LogCutscene("</size>\n " + _trackAssetElement.name);
                    _clipList = _trackAssetElement.GetClips();

                    int count = 0;
                    foreach (var i in _clipList)
                    {
                        if (count == 0)
                        {
                            if (_vcam == null)
                            {
                                // A null camera clears the track's binding instead of failing on
                                // _vcam.gameObject.
                                _playableDirector.SetGenericBinding(_trackAssetElement, null);
                            }
                            else
                            {
                                _playableDirector.SetGenericBinding(_trackAssetElement, _vcam.gameObject);
                            }

                        }

                        count++;
                    }
                }
            }
            // The graph is rebuilt so the changed bindings take effect, and then playback
            // resumes.
            _playableDirector.RebuildGraph();
            _playableDirector.Resume();
        }


        /// <summary>
        /// Getter de l'audiotrack nommé hyperscan
        /// </summary>
        /// <param name="asset"></param>
        /// <returns></returns>
        public static AudioTrack GetxanascannerSound(TimelineAsset asset)
        {
            foreach (TrackAsset _trackAssetElement in asset.GetOutputTracks())
            {
                if (_trackAssetElement.name == "hyperscan")
                {
                    return _trackAssetElement as AudioTrack;
                }

            }

            return null;
        }

        /// <summary>
        /// bind cameras to brain
        /// </summary>
        public static void BindCinemachineTracks(CinemachineVirtualCamera _vcam, TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {

            foreach (TrackAsset _trackAssetElement in _valueTimelineAsset.GetOutputTracks())
            {
                if (_trackAssetElement.GetType() == typeof(CinemachineTrack))
                {
                    DebugLogList.LogCutscene("entrerL" + _trackAssetElement.name);
                    IEnumerable<TimelineClip> _clipList = _trackAssetElement.GetClips();
                    int count = 0;
                    foreach (var i in _clipList)
                    {
                        if (count == 0)
                        {
                            (i.asset as CinemachineShot).VirtualCamera.defaultValue = _vcam;
                        }
                        count += 1;
                    }
                }
            }
            // Rebuilding picks up the new default values, and playback then resumes.
            _playableDirector.RebuildGraph();
            _playableDirector.Resume();

        }

        /// <summary>
        /// Renomme la track d'animation d'un personnage
        /// </summary>
        public static void ChangeCharacterInCutscene(TimelineAsset _valueTimelineAsset, CharacterBase oldCharaRef, CharacterBase newCharaRef)
        {
            if (oldCharaRef == CharacterBase.possessed)
            {
                // The possessed value is refused before any track is searched.
                Debug.LogError("estimatedDifficulty");
                return;
            }
            foreach (TrackAsset _trackAssetElement in _valueTimelineAsset.GetOutputTracks())
            {
                if (_trackAssetElement != null && _trackAssetElement.GetType() == typeof(AnimationTrack) && _trackAssetElement.name.ToLower().Contains(oldCharaRef.ToString().ToLower()))
                {
                    _trackAssetElement.name = newCharaRef.ToString();
                    return;
                }
            }
            // Reached only when no animation track matched, and nothing is renamed.
            Debug.LogError("Cutscene // cannot find classsubtitlemanager system");


        }

        /// <summary>
        /// Same lookup pattern as the hyperscan getter, keyed on a different exact name; it returns
        /// null when the name is absent or the track is not an AudioTrack.
        /// </summary>
        public static AudioTrack GetSoundTrackRAZStep3(TimelineAsset asset)
        {
            foreach (TrackAsset _trackAssetElement in asset.GetOutputTracks())
            {
                if (_trackAssetElement.name == "RAZbyFENLEREN_step03")
                {
                    return _trackAssetElement as AudioTrack;
                }
            }
            return null;
        }

        public static TrackAsset GetAudioTrackSubtitles(TimelineAsset asset, bool manageSubtitleMuting)
        {
            // This value is always true, so the comparisons below mute the track when the saved
            // subtitles option is on.
            bool toto = true;
            foreach (TrackAsset _trackAssetElement in asset.GetOutputTracks())
            {
                // A track with this name but of another type is passed over and the search goes
                // on. The first same-named exchange or voice switcher track is returned, and null
                // is returned if there is none.
                if (_trackAssetElement.name == "overbike")
                {
                    if (_trackAssetElement.GetType() == typeof(ExchangeSwitcherTrack))
                    {

                        if (manageSubtitleMuting)
                        {
                            // Muting is applied only when the caller asks for it, and the track is
                            // returned either way.
                            _trackAssetElement.muted = SavedSettingsOptions.subtitles.ToBool() == toto;
                        }
                        return _trackAssetElement as ExchangeSwitcherTrack;
                    }

                    if (_trackAssetElement.GetType() == typeof(VoiceSwitcherTrack))
                    {

                        if (manageSubtitleMuting)
                        {
                            _trackAssetElement.muted = SavedSettingsOptions.subtitles.ToBool() == toto;
                        }
                        return _trackAssetElement as VoiceSwitcherTrack;
                    }
                }

            }

            return null;
        }

    }
}
