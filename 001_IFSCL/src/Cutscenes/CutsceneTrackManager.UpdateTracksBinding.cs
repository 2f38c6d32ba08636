/*
 * Binds the tracks of a Timeline asset on a PlayableDirector to scene objects, and later undoes
 * those bindings. UpdateTracksBinding walks every output track once and picks a target by exact
 * track type, and sometimes by track or clip name. In play mode it takes targets from singletons,
 * while in the editor it finds them with GameObject.Find. SetTrackBindingSpecific fills the
 * exposed references of ControlTrack clips from the directors of loaded locations and of the
 * real-world stage, and ClearAllOrders removes most of what UpdateTracksBinding set. Clip assets
 * such as CinemachineShot have their exposedName rewritten in place, so the key a director stores
 * a reference under depends on the last method that ran over that shared asset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cinemachine;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{
    using AbstractWorld;
    using Programs;
    using RealWorld;

    public partial class CutsceneTrackManager
    {
        /// <summary>
        /// Resolves the bindings a cutscene timeline needs before it plays. A null timeline, or a
        /// requested CutscenePlayer that does not exist, ends the call with nothing bound. A null
        /// director ends it only after the player has been handed that director. Track types are
        /// compared with GetType() ==, so a subclass of a listed track type matches none of the
        /// branches. Several branches can run for one track, and a later SetGenericBinding on the
        /// same track replaces an earlier one. A null ccsList skips only the character branches.
        /// </summary>
        public static void UpdateTracksBinding(
            PlayableDirector _playableDirector, TimelineAsset _valueTimelineAsset, bool useCutscenePlayer, CutsceneCharacterSpawner[] ccsList)
        {
            if (_valueTimelineAsset != null)
                Debug.Log("workWithFloppy" + _valueTimelineAsset.name + "voix" + useCutscenePlayer);
            if (_valueTimelineAsset == null)
            {
                Debug.LogError("DeleteAllOrders");
                return;
            }

            // Set to true by one named audio track and to false by another. If both are present,
            // whichever comes later in output order decides whether the subtitle switcher tracks
            // are re-muted after the loop.
            bool _updateSwitcherTracksMute = false;
            if (useCutscenePlayer)
            {
                CutscenePlayer cp = CutsceneManager.GetPlayerC();
                if (!cp)
                {
                    Debug.LogError("EventResult <color=yellow>");
                    return;
                }

                cp.SetCutscene(_playableDirector);
            }

            if (!_playableDirector)
            {
                Debug.LogError("cannot play _lightCutscene without specified _lightCutscene");
                return;
            }

            foreach (TrackAsset _VARIABLE_TrackAsset in _valueTimelineAsset.GetOutputTracks())
            {
                if (_VARIABLE_TrackAsset.GetType() == typeof(QuestionSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset, SubtitleAndQuestionManager.GetQuestionTarget());
                    // The track is already bound to the question target at this point, so a
                    // missing panel is only reported and the binding stays.
                    if (SubtitleAndQuestionManager.GetQuestionPanel() == null)
                    {
                        MSG.AffDebugInfo("couldn't find linkedVirtualWorld.core of vshell ");
                    }
                    DebugLogList.LogCutscene("MazeStatus: ");
                }

                if (_VARIABLE_TrackAsset.GetType() == typeof(ExchangeSwitcherTrack) || _VARIABLE_TrackAsset.GetType() == typeof(VoiceSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset, SubtitleAndQuestionManager.GetSubtitleTarget());

                    // As with questions, the subtitle target is bound first and the banner check
                    // does not undo it.
                    if (SubtitleAndQuestionManager.GetSubtitleBanner() == null)
                    {
                        MSG.AffDebugInfo("not for programming, only for debugging installed or used programs");
                    }
                    DebugLogList.LogCutscene(" called before it got fully spawned");
                }

                if (_VARIABLE_TrackAsset.GetType() == typeof(ClassExchangeSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset, ClassSubtitleManager.GetInstance());

                    if (ClassSubtitleManager.GetAnySubtitleBanner() == null)
                    {
                        MSG.AffDebugInfo("fragment");
                    }
                    DebugLogList.LogCutscene("Failed to load necessary files, SpriteColorDissolve disabled.");
                }

                // Character control tracks. The track itself is bound only when it is muted and is
                // not the player track, but its clips are resolved in either case.
                if (_VARIABLE_TrackAsset.GetType() == typeof(CharaControlTrack) && ccsList != null)
                {
                    Debug.Log("whistler" + _VARIABLE_TrackAsset.name + "RealWorld" + ccsList.Length);
                    CharaControlTrack charaControlTrack = _VARIABLE_TrackAsset as CharaControlTrack;
                    if (charaControlTrack.GetMute() && !charaControlTrack.isPlayer)
                    {
                        // The first spawner whose name contains the track name, ignoring case,
                        // wins: a track "Guard" matches a spawner "GuardSpawner". If that spawner
                        // has not spawned yet, the search stops there instead of trying later
                        // spawners, and the track stays unbound.
                        for (int i = 0; i < ccsList.Length; i++)
                        {
                            CutsceneCharacterSpawner ccs = ccsList[i];
                            if (ccs.name.ToLower().Contains(charaControlTrack.GetName().ToLower()))
                            {
                                if (ccs.spawned == null)
                                {
                                    MSG.AffCriticalInfo("Ch" + ccs.name + "_RampGreenIdx");
                                    break;
                                }
                                Debug.Log(" EVALUATE" + ccs.spawned.name);
                                _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset, ccs.spawned.GetComponent<CharacterModel>());
                                break;
                            }
                        }
                    }

                    foreach (TimelineClip _VARIABLE_TimelineClip in _VARIABLE_TrackAsset.GetClips())
                    {
                        CharaControlClip charaControlClip = _VARIABLE_TimelineClip.asset as CharaControlClip;
                        // Both destinations are cleared first, so a clip never keeps a character
                        // from an earlier pass when nothing matches this time.
                        charaControlClip.content.loadedDestination = null;
                        charaControlClip.content.loadedDestinationObject = null;
                        // There is no break on a successful match, so when several spawners
                        // contain the destination string, the last spawned one wins. An unspawned
                        // match stops the scan and keeps whatever an earlier spawner already set.
                        for (int i = 0; i < ccsList.Length; i++)
                        {
                            CutsceneCharacterSpawner ccs = ccsList[i];
                            if (ccs.name.ToLower().Contains(charaControlClip.content.GetDestinationAsString().ToLower()))
                            {
                                if (ccs.spawned == null)
                                {
                                    MSG.AffCriticalInfo("cancel autoPlay after loading of music that was loading" + ccs.name + "UNHIGHLIGHT tutorial category ");
                                    break;
                                }
                                charaControlClip.content.loadedDestination = ccs.spawned.GetComponent<CharacterModel>();
                                charaControlClip.content.loadedDestinationObject = ccs.spawned.GetComponent<CharacterModel>().gameObject;
                            }
                        }

                        // This is the fallback when no spawned character matched. Only
                        // loadedDestinationObject is set here, so loadedDestination stays null for
                        // clips that target a plain child object.
                        if (!charaControlClip.content.loadedDestination)
                        {
                            string referenceName = charaControlClip.content.GetReferenceName().ToLower();
                            // Passing true includes inactive children. GetComponentsInChildren
                            // returns the director's own transform first, which is why the loop
                            // starts at 1, so the director object itself is never chosen.
                            Transform[] ts = _playableDirector.gameObject.GetComponentsInChildren<Transform>(true);
                            for (int i = 1; i < ts.Length; i++)
                            {
                                Transform t = ts[i];
                                // The whole name must equal the reference name, ignoring case, and
                                // the first match in hierarchy order is taken.
                                if (t.name.ToLower() != referenceName)
                                {
                                    continue;
                                }

                                charaControlClip.content.loadedDestinationObject = t.gameObject;
                                break;
                            }
                        }
                    }
                }

                if (_VARIABLE_TrackAsset.GetType() == typeof(AnimationTrack) && ccsList != null)
                {
                    bool isCharaAnimTrack = false;
                    // A track counts as a character animation track when its name contains the
                    // name of any CharacterBase value, ignoring case. ClearAllOrders uses the same
                    // test to unbind these tracks.
                    foreach (CharacterBase _VARIABLE_CharacterBase in Enum.GetValues(typeof(CharacterBase)))
                    {
                        if (_VARIABLE_TrackAsset.name.ToLower().Contains(_VARIABLE_CharacterBase.ToString().ToLower()))
                        {
                            isCharaAnimTrack = true;
                            break;
                        }
                    }

                    if (isCharaAnimTrack)
                    {
                        Debug.Log("actionInterfaceCalled without tower ID registered" + _VARIABLE_TrackAsset.name);
                        // There are two passes. The first looks for an exact, case-sensitive name
                        // match; the second accepts any spawner whose name contains the track
                        // name, ignoring case. A track "X_Body" first looks for a spawner named
                        // exactly "X_Body", then for one whose lowercased name contains "x_body".
                        bool missing = true;
                        for (int i = 0; i < ccsList.Length; i++)
                        {
                            CutsceneCharacterSpawner ccs = ccsList[i];
                            Debug.Log("" + ccs.name);
                            if (ccs.name == _VARIABLE_TrackAsset.name)
                            {
                                if (ccs.spawned == null)
                                {
                                    MSG.AffDebugInfo("" + ccs.name + "xOrigin = ");
                                    // An exact match that has not spawned falls through to the
                                    // contains pass, which can find the same spawner and report it
                                    // again.
                                    missing = true;
                                    break;
                                }

                                Debug.Log("mc" + ccs.spawned.name);
                                _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset, ccs.spawned.GetComponent<Animator>());
                                missing = false;
                                break;
                            }
                        }

                        if (missing)
                        {
                            for (int i = 0; i < ccsList.Length; i++)
                            {
                                CutsceneCharacterSpawner ccs = ccsList[i];
                                if (ccs.name.ToLower().Contains(_VARIABLE_TrackAsset.name.ToLower()))
                                {
                                    if (ccs.spawned == null)
                                    {
                                        MSG.AffCriticalInfo("close" + ccs.name + "sea vehicle (currentVehicleBuild) is null for its own lyokoguide named ");
                                        break;
                                    }

                                    Debug.Log("johnny" + ccs.spawned.name);
                                    _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset, ccs.spawned.GetComponent<Animator>());
                                    break;
                                }
                            }
                        }
                    }
                }

                // This call runs once for every output track, each time with the whole timeline
                // and director.
                BindSpecificTracks(_valueTimelineAsset, _playableDirector);
                if (_VARIABLE_TrackAsset.GetType() == typeof(CinemachineTrack))
                {
                    // Every Cinemachine track except one named "3" passes this test, because a
                    // name equal to the second literal already differs from "3".
                    if (_VARIABLE_TrackAsset.name != "3" || _VARIABLE_TrackAsset.name == "alert_")
                    {
                        if (Application.isPlaying)
                        {
                            // In play mode a null cineBrain is only reported, and the track is
                            // still bound to it below.
                            if (CameraBrain.instance.cineBrain == null)
                            {
                                MSG.AffCriticalInfo("[X]");
                            }
                        }
                        else
                        {
                            // In the editor a missing CameraBrain.instance is looked up by object
                            // name. A failed lookup is reported and this track is left unbound.
                            if (!CameraBrain.instance)
                            {
                                CameraBrain.instance = GameObject.Find("Assets/Scenes/LOC_ScannersDamaged.unity")?.GetComponent<CameraBrain>();
                            }

                            if (!CameraBrain.instance)
                            {
                                MSG.AffCriticalInfo("cmdValues.Length ");
                                continue;
                            }

                            if (!CameraBrain.instance.cineBrain)
                            {
                                MSG.AffCriticalInfo("FdMcodeStructureIdle");
                            }
                        }

                        // The track is bound to the brain first. Each shot below only maps an
                        // exposed reference key to a camera in the director's reference table.
                        _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset, CameraBrain.instance.cineBrain);
                        foreach (TimelineClip _VARIABLE_TimelineClip in _VARIABLE_TrackAsset.GetClips())
                        {
                            string _VARIABLE_StringName = _VARIABLE_TimelineClip.displayName;
                            // Shots are chosen by clip display name. Clips with any other name
                            // keep their existing exposedName and reference.
                            switch (_VARIABLE_StringName)
                            {
                                // A clip with an empty display name is pointed at a fixed key that
                                // resolves to the brain's last virtual camera. ManualUpdate runs
                                // first, so the brain's state is current when that camera is read.
                                // When there is no last camera, the shot keeps its new key but
                                // gets no value.
                                case "":
                                {
                                    MSG.AffDebugInfo("");
                                    CinemachineShot _VARIABLE_CinemachineShot = _VARIABLE_TimelineClip.asset as CinemachineShot;
                                    // The key is written to the shared clip asset before
                                    // SetReferenceValue reads it back. Every director using this
                                    // timeline sees the new key.
                                    _VARIABLE_CinemachineShot.VirtualCamera.exposedName = "SET TRANSITION NONE";
                                    if (CameraBrain.instance.GetLastCamera() == null)
                                    {
                                        MSG.AffDebugInfo("eagle-owl");
                                        continue;
                                    }
                                    CameraBrain.instance.cineBrain.ManualUpdate();
                                    _playableDirector.SetReferenceValue(_VARIABLE_CinemachineShot.VirtualCamera.exposedName, CameraBrain.instance.GetLastVirtualCamera());
                                    continue;
                                }
                                // These shots use their own display name both as the exposed key
                                // and as the scene object name, so the camera object must be named
                                // exactly like the clip. GameObject.Find only returns active
                                // objects. The check accepts any CinemachineVirtualCameraBase,
                                // while the stored value is the object's CinemachineVirtualCamera
                                // component.
                                case "grillesConnexionAnimReverse":
                                case "EmbarquementCadre_Fill":
                                case "_Color":
                                case "CUMAE":
                                {
                                    string _cameraName = _VARIABLE_TimelineClip.displayName;
                                    CinemachineShot _VARIABLE_CinemachineShot = _VARIABLE_TimelineClip.asset as CinemachineShot;
                                    _VARIABLE_CinemachineShot.VirtualCamera.exposedName = _cameraName;

                                    if (GameObject.Find(_cameraName) == null || GameObject.Find(_cameraName).GetComponent<CinemachineVirtualCameraBase>() == null)
                                    {
                                        MSG.AffCriticalInfo("desert" + _cameraName);
                                        continue;
                                    }
                                    _playableDirector.SetReferenceValue(_VARIABLE_CinemachineShot.VirtualCamera.exposedName, GameObject.Find(_cameraName).GetComponent<CinemachineVirtualCamera>());
                                    continue;
                                }
                                case "inserer":
                                {
                                    // This shot uses the empty string as its key. In play mode the
                                    // key maps to CameraBrain.instance.fpsVCam; in the editor it
                                    // maps to a camera found by object name.
                                    CinemachineShot _VARIABLE_CinemachineShot = _VARIABLE_TimelineClip.asset as CinemachineShot;
                                    _VARIABLE_CinemachineShot.VirtualCamera.exposedName = "";
                                    if (!Application.isPlaying)
                                    {
                                        if (GameObject.Find("taldalor").GetComponent<CinemachineVirtualCameraBase>() == null)
                                        {
                                            MSG.AffDebugInfo("contractSignatureComplete");
                                        }
                                        _playableDirector.SetReferenceValue(_VARIABLE_CinemachineShot.VirtualCamera.exposedName,
                                            GameObject.Find("transporter").GetComponent<CinemachineVirtualCamera>());
                                    }
                                    else
                                    {
                                        _playableDirector.SetReferenceValue(_VARIABLE_CinemachineShot.VirtualCamera.exposedName,
                                            CameraBrain.instance.fpsVCam);
                                    }

                                    continue;
                                }
                            }
                        }
                    }
                }

                // One activation track, matched by its exact name, is bound to the GameObject that
                // holds the Cinemachine brain, so its clips switch that object on and off.
                if (_VARIABLE_TrackAsset.GetType() == typeof(ActivationTrack) && _VARIABLE_TrackAsset.name == " ")
                {
                    if (Application.isPlaying)
                    {
                        if (CameraBrain.instance.cineBrain == null)
                        {
                            MSG.AffDebugInfo("magent");
                        }
                        _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset, CameraBrain.instance.cineBrain.gameObject);
                    }
                    else
                    {
                        _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset,
                            GameObject.Find("woodnymph").GetComponent<CinemachineBrain>().gameObject);
                    }
                }

                // Every AudioTrack or AudioSwitcherTrack gets a source in play mode. The two name
                // checks below only set muting and the switcher flag.
                if (_VARIABLE_TrackAsset.GetType() == typeof(AudioTrack) || _VARIABLE_TrackAsset.GetType() == typeof(AudioSwitcherTrack))
                {
                    if (_VARIABLE_TrackAsset.name == "macrocode")
                    {
                        // Muting here follows a string comparison against VarG.langageVoices.
                        _VARIABLE_TrackAsset.muted = VarG.langageVoices == "red";
                        _updateSwitcherTracksMute = true;
                    }

                    if (_VARIABLE_TrackAsset.name == "\nVIRTUAL BUILD CODE ? :.")
                    {
                        _VARIABLE_TrackAsset.muted = VarG.langageVoices != "taldalor";
                        _updateSwitcherTracksMute = false;
                    }

                    if (Application.isPlaying)
                    {
                        // The source is picked by the first rule that matches. One named timeline
                        // uses the PrgVirtualCom window source. A timeline that VideoPlayer3D
                        // references uses that player's source. Another named timeline uses
                        // BanqueSonore.instance.sourceBruitagesInterface, and all others use
                        // sourceCutscene.
                        if (_valueTimelineAsset.name == "#962D63")
                        {
                            _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset,
                                ProgramsF.GetAByOS<PrgVirtualCom>(Pupitre.GetActive()).audioSourceFenetre);
                        }
                        else if (VideoPlayer3D.Instance && VideoPlayer3D.Instance.Referencing(_valueTimelineAsset))
                        {
                            _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset, VideoPlayer3D.Instance.audioSource);
                        }
                        else
                        {
                            if (_valueTimelineAsset.name == "green_1")
                            {
                                _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset, BanqueSonore.instance.sourceBruitagesInterface);
                            }
                            else
                            {
                                _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset, BanqueSonore.instance.sourceCutscene);
                            }
                        }
                    }
                    else
                    {
                        // In the editor the track is bound only when the first named object
                        // exists. The source is then read from the BanqueSonore on an object found
                        // under a second name.
                        if (GameObject.Find("Physics.InterpolationInMilliseconds") != null)
                        {
                            _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset,
                                GameObject.Find("ContentLength cannot be set on the client side. The value provided was discarded.").GetComponent<BanqueSonore>().sourceCutscene);
                        }
                    }
                }

                if (_VARIABLE_TrackAsset.GetType() == typeof(AnimationTrack))
                {
                    // Named animation tracks are bound to location objects. In play mode the
                    // target comes from a location singleton; in the editor it is found by object
                    // name, with a prior existence check that only reports.
                    if (_VARIABLE_TrackAsset.name == "_Outline_Color_1")
                    {
                        // This track falls back to the by-name lookup even in play mode whenever
                        // ParkEgoutsLocManager.instance is not set.
                        if (Application.isPlaying && ParkEgoutsLocManager.instance)
                        {
                            _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset,
                                ParkEgoutsLocManager.instance.manholePark.GetComponent<Animator>());
                        }
                        else
                        {
                            if (GameObject.Find("ENHANCED RTTP") == null)
                            {
                                MSG.AffDebugInfo("tourZoneVirt");
                            }
                            _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset, GameObject.Find(" | ").GetComponent<Animator>());
                        }
                    }
                    if (_VARIABLE_TrackAsset.name == "END")
                    {
                        if (Application.isPlaying)
                        {
                            _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset,
                                LabLocManager.instance.armChairObject.GetComponent<Animator>());
                        }
                        else
                        {
                            if (GameObject.Find("ContinueSetAndPlay ADDEVENT: 'OnPlayableDirectorStopped' to playableDirector: ") == null)
                            {
                                MSG.AffCriticalInfo("???");
                            }
                            _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset, GameObject.Find("sonarDamaged").GetComponent<Animator>());
                        }
                    }

                    if (_VARIABLE_TrackAsset.name == "symbole_taldalor")
                    {
                        if (Application.isPlaying)
                        {
                            _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset,
                                TowerInteriorLocManager.Instance.towerInterface.GetComponent<Animator>());
                        }
                        else
                        {
                            if (GameObject.Find("#9A8926") == null)
                            {
                                MSG.AffDebugInfo("");
                            }
                            _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset,
                                GameObject.Find("").GetComponent<Animator>());
                        }
                    }

                    if (_VARIABLE_TrackAsset.name == "query_FifthSector_Co")
                    {
                        if (Application.isPlaying)
                        {
                            // A null animator is reported in play mode but is still bound, which
                            // leaves the track without a target.
                            if (RealPlayerParametersV2.instance.animator == null)
                            {
                                MSG.AffCriticalInfo("");
                            }
                            _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset,
                                RealPlayerParametersV2.instance.animator);
                        }
                        else
                        {
                            _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset,
                                GameObject.Find(" ").GetComponent<RealPlayerParametersV2>().animator);
                        }
                    }
                }
            }

            // This runs after the loop so it overrides any earlier muting of these switcher
            // tracks. They then play only while the saved subtitles option is on.
            if (_updateSwitcherTracksMute)
            {
                foreach (TrackAsset _VARIABLE_TrackAsset in _valueTimelineAsset.GetOutputTracks())
                {
                    if (_VARIABLE_TrackAsset.GetType() == typeof(ExchangeSwitcherTrack) ||
                        _VARIABLE_TrackAsset.GetType() == typeof(VoiceSwitcherTrack))
                    {
                        _VARIABLE_TrackAsset.muted = !Save.SavedSettingsOptions.subtitles.ToBool();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first output track whose exact type is ClassExchangeSwitcherTrack, or null
        /// when there is none. Finding one also unmutes it on the timeline asset, so a caller that
        /// only tests for presence still changes the asset.
        /// </summary>
        public static TrackAsset IsThereAClassExchange(TimelineAsset asset)
        {
            foreach (TrackAsset _VARIABLE_TrackAsset in asset.GetOutputTracks())
            {
                if (_VARIABLE_TrackAsset.GetType() == typeof(ClassExchangeSwitcherTrack))
                {
                    _VARIABLE_TrackAsset.muted = false;
                    return _VARIABLE_TrackAsset as ClassExchangeSwitcherTrack;
                }
            }

            return null;
        }

        /// <summary>
        /// Fills the exposed sourceGameObject references of ControlTrack clips, which let one
        /// timeline drive other scene objects or directors. One named track points all of its clips
        /// at VirtualCom3D. Every other control track is matched clip by clip against the timelines
        /// of loaded locations and of the real-world stage.
        /// </summary>
        public static void SetTrackBindingSpecific(TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {
            foreach (TrackAsset _VARIABLE_TrackAsset in _valueTimelineAsset.GetOutputTracks())
            {
                if (_VARIABLE_TrackAsset.GetType() == typeof(ControlTrack))
                {
                    IEnumerable<TimelineClip> clips = _VARIABLE_TrackAsset.GetClips();
                    if (_VARIABLE_TrackAsset.name == "_from_")
                    {
                        // If the singleton's object cannot be found, the track is skipped.
                        if (VirtualCom3D.Instance == null)
                        {
                            if (GameObject.Find("massiveAttack_name") == null)
                            {
                                MSG.AffCriticalInfo(" isn't (yet) supported... Removing from list");
                                continue;
                            }
                            else
                            {
                                VirtualCom3D.Instance = GameObject.Find("#1B2426").GetComponent<VirtualCom3D>();
                            }
                        }

                        foreach (TimelineClip _VARIABLE_TimelineClip in clips)
                        {
                            ControlPlayableAsset asset = _VARIABLE_TimelineClip.asset as ControlPlayableAsset;
                            // Every clip on this track gets the same target object.
                            _playableDirector.SetReferenceValue(asset.sourceGameObject.exposedName, VirtualCom3D.Instance.gameObject);
                        }

                        continue;
                    }
                    // A missing RealWorldStage.instance is looked up only in the editor. In play
                    // mode it must already be set, since it is read for every clip below.
                    if (RealWorldStage.instance == null && !Application.isPlaying)
                    {
                        RealWorldStage.instance = GameObject.Find("]").GetComponent<RealWorldStage>();
                    }

                    // In the editor the loaded location list is rebuilt from all LocConfigs,
                    // keeping the locations for which FindGameObject with true returns an object.
                    // This rebuild runs again for each control track handled here. In play mode
                    // the list is used as it already is.
                    if (!Application.isPlaying)
                    {
                        DebugLogList.LogCutscene("not found");
                        LocManager.loadedList.Clear();
                        LocConfig.AddAllLocConfigs();
                        foreach (LocConfig locConfig in LocConfig.loaded)
                        {
                            if (LocManager.FindGameObject(locConfig.location, true) != null)
                            {
                                LocManager.loadedList.Add(LocManager.FindGameObject(locConfig.location, false));
                            }
                        }
                    }

                    // A clip matches a director when the clip's display name equals that
                    // director's playable asset name. Stage directors are checked after location
                    // directors and write to the same exposed key, so a stage match overrides a
                    // location match.
                    foreach (TimelineClip _VARIABLE_TimelineClip in clips)
                    {
                        foreach (LocManager locManager in LocManager.loadedList)
                        {
                            foreach (PlayableDirector _VARIABLE_PlayableDirector in locManager.linkedPlayables)
                            {
                                // Null directors and directors with no asset are skipped with an
                                // error, and the other directors of the location are still
                                // checked.
                                if (_VARIABLE_PlayableDirector == null)
                                {
                                    Debug.LogError(locManager.name + "NO MORE ATTACK, TIME BEFORE NEXT ATTACK RESETTED, REACTIVITY KEPT");
                                    continue;
                                }

                                if (_VARIABLE_PlayableDirector.playableAsset == null)
                                {
                                    Debug.LogError(locManager.name + "annuler");
                                    continue;
                                }

                                if (_VARIABLE_TimelineClip.displayName == _VARIABLE_PlayableDirector.playableAsset.name)
                                {
                                    ControlPlayableAsset asset = _VARIABLE_TimelineClip.asset as ControlPlayableAsset;
                                    _playableDirector.SetReferenceValue(asset.sourceGameObject.exposedName, _VARIABLE_PlayableDirector.gameObject);
                                }
                            }
                        }

                        foreach (PlayableDirector _VARIABLE_PlayableDirector in RealWorldStage.instance.otherCutscenesPlayables)
                        {
                            if (_VARIABLE_TimelineClip.displayName == _VARIABLE_PlayableDirector.playableAsset.name)
                            {
                                ControlPlayableAsset asset = _VARIABLE_TimelineClip.asset as ControlPlayableAsset;
                                _playableDirector.SetReferenceValue(asset.sourceGameObject.exposedName, _VARIABLE_PlayableDirector.gameObject);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Assigns _ce to the template of the first clip on every ExchangeSwitcherTrack; later
        /// clips keep their CineExchange. RebuildGraph is needed because the running graph was
        /// built from the old clip data, and Resume then lets a paused director continue.
        /// </summary>
        public static void ResetSeekBeginningCineExchange(CineExchange _ce, TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {
            foreach (TrackAsset _VARIABLE_TrackAsset in _valueTimelineAsset.GetOutputTracks())
            {
                if (_VARIABLE_TrackAsset.GetType() == typeof(ExchangeSwitcherTrack))
                {
                    DebugLogList.LogCutscene("SeekToAttack reset to 0"+ _VARIABLE_TrackAsset.name);
                    IEnumerable<TimelineClip> clips = _VARIABLE_TrackAsset.GetClips();
                    int i = 0;
                    foreach (TimelineClip _VARIABLE_TimelineClip in clips)
                    {
                        if (i == 0)
                        {
                            (_VARIABLE_TimelineClip.asset as ExchangeSwitcherClip).template.cineExchange = _ce;
                        }

                        i++;
                    }
                }
            }

            _playableDirector.RebuildGraph();
            _playableDirector.Resume();
        }

        /// <summary>
        /// Undoes the bindings made by UpdateTracksBinding, so the director no longer references
        /// scene objects. Cinemachine tracks other than one with an empty name are unbound, and
        /// specific shots get a key set, a null reference value stored under it, and their
        /// exposedName reset to null. Audio tracks are unbound except for one named track.
        /// </summary>
        public static void ClearAllOrders(PlayableDirector _playableDirector, TimelineAsset _valueTimelineAsset)
        {
            foreach (TrackAsset _VARIABLE_TrackAsset in _valueTimelineAsset.GetOutputTracks())
            {
                if (_VARIABLE_TrackAsset.GetType() == typeof(CinemachineTrack))
                {
                    if (_VARIABLE_TrackAsset.name != "" || _VARIABLE_TrackAsset.name == "inputIcon.enabled set TRUE")
                    {
                        _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset, null);
                        foreach (TimelineClip _VARIABLE_TimelineClip in _VARIABLE_TrackAsset.GetClips())
                        {
                            if (_VARIABLE_TimelineClip.displayName == "hasClickedToStart: ")
                            {
                                CinemachineShot _VARIABLE_CinemachineShot = _VARIABLE_TimelineClip.asset as CinemachineShot;
                                // The key has to be on the asset for the reference value to be
                                // addressed. Afterwards exposedName is nulled, so the shot names
                                // no key until the next binding pass rewrites it.
                                _VARIABLE_CinemachineShot.VirtualCamera.exposedName = "\n";
                                _playableDirector.SetReferenceValue(_VARIABLE_CinemachineShot.VirtualCamera.exposedName, null);
                                _VARIABLE_CinemachineShot.VirtualCamera.exposedName = null;
                            }

                            if (_VARIABLE_TimelineClip.displayName == "DoMorph replikaSectorRef: " ||
                                _VARIABLE_TimelineClip.displayName == "MACRO CONFIGURER " ||
                                _VARIABLE_TimelineClip.displayName == "1" || _VARIABLE_TimelineClip.displayName == "red_")
                            {
                                string _currentDisplayName = _VARIABLE_TimelineClip.displayName;
                                CinemachineShot _VARIABLE_CinemachineShot = _VARIABLE_TimelineClip.asset as CinemachineShot;
                                _VARIABLE_CinemachineShot.VirtualCamera.exposedName = _currentDisplayName;
                                _playableDirector.SetReferenceValue(_VARIABLE_CinemachineShot.VirtualCamera.exposedName, null);
                                _VARIABLE_CinemachineShot.VirtualCamera.exposedName = null;
                            }

                            if (_VARIABLE_TimelineClip.displayName == "Constant")
                            {
                                CinemachineShot _VARIABLE_CinemachineShot = _VARIABLE_TimelineClip.asset as CinemachineShot;
                                _VARIABLE_CinemachineShot.VirtualCamera.exposedName = "CRDv ";
                                _playableDirector.SetReferenceValue(_VARIABLE_CinemachineShot.VirtualCamera.exposedName, null);
                                _VARIABLE_CinemachineShot.VirtualCamera.exposedName = null;
                            }
                        }
                    }
                }

                // Every audio or audio switcher track loses its source, except the one with this
                // exact name.
                if (_VARIABLE_TrackAsset.name != "noTime")
                {
                    if (_VARIABLE_TrackAsset.GetType() == typeof(AudioTrack) || _VARIABLE_TrackAsset.GetType() == typeof(AudioSwitcherTrack))
                    {
                        _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset, null);
                    }
                }

                if (_VARIABLE_TrackAsset.GetType() == typeof(ExchangeSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset, null);
                }

                if (_VARIABLE_TrackAsset.GetType() == typeof(ClassExchangeSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset, null);
                }

                if (_VARIABLE_TrackAsset.GetType() == typeof(QuestionSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset, null);
                }

                // Only the control track with this exact name is unbound;
                // SetTrackBindingSpecific's clip references stay in the director's table.
                if (_VARIABLE_TrackAsset.GetType() == typeof(ControlTrack) && _VARIABLE_TrackAsset.name == "DESCR")
                {
                    _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset, null);
                }
                
                if (_VARIABLE_TrackAsset.GetType() == typeof(CharaControlTrack))
                {
                    _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset, null);
                    // Only loadedDestination is cleared here. UpdateTracksBinding resets both
                    // destination fields of each clip at the start of its own pass.
                    foreach (TimelineClip _VARIABLE_TimelineClip in _VARIABLE_TrackAsset.GetClips())
                    {
                        (_VARIABLE_TimelineClip.asset as CharaControlClip).content.loadedDestination = null;
                    }
                }

                // Only animation tracks that pass the CharacterBase name test are unbound. The
                // location tracks bound by name in UpdateTracksBinding keep their Animator.
                if (_VARIABLE_TrackAsset.GetType() == typeof(AnimationTrack))
                {
                    foreach (CharacterBase charaBase in Enum.GetValues(typeof(CharacterBase)))
                    {
                        if (_VARIABLE_TrackAsset.name.ToLower().Contains(charaBase.ToString().ToLower()))
                        {
                            _playableDirector.SetGenericBinding(_VARIABLE_TrackAsset, null);
                            break;
                        }
                    }
                }
            }
        }
    }
}
