/*
 * Binds the tracks of a Timeline asset to scene objects on a PlayableDirector, so a cutscene plays
 * against whatever characters, cameras, audio sources and location directors are present. Control
 * tracks are bound by matching each clip's display name to the playable asset name of directors
 * held by loaded locations and by the real world stage, and one dedicated control track is bound
 * to the 3D communicator. SetCutsceneBindings walks every output track once and picks a binding by
 * the track's type and name. In play mode it reads spawned characters from the spawner list and
 * from static singletons; outside play mode it looks objects up by name with GameObject.Find.
 * After that walk it mutes the voice-related tracks according to the language and subtitle
 * settings. SetExchangeSwitcherTrack injects an exchange into the first switcher clip and rebuilds
 * the director's graph so the change takes effect.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using System.Linq;
using Cinemachine;
using IFSCL.RealWorld;
using DG.Tweening;
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.Save;
using UnityEngine.SceneManagement;
using Application = UnityEngine.Application;
using Object = UnityEngine.Object;
namespace IFSCL.Cutscenes
{
    public partial class CutsceneTrackManager
    {
        /* Methods */

        #region setTrackTimeline
        public static void SetTrackTimeline(TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {
			// Each output track is examined on its own; the continue statements below move
			// straight on to the next track.
			foreach (var t in _valueTimelineAsset.GetOutputTracks())
			{
				// The exact type comparison means tracks of a class derived from ControlTrack are
				// not handled here.
				if (t.GetType() == typeof(ControlTrack))
				{
                    IEnumerable<TimelineClip> c = t.GetClips();
					// Find exposedName parameter in our _playableDirector script
					if (t.name == "ControlTrack")
					{
                        // In edit mode the communicator may have no instance yet, so one is looked
                        // up in the scene. When the lookup object is absent, an error is shown and
                        // the track is skipped.
                        if (VirtualCom3D.Instance == null)
                        {
                            if (GameObject.Find("vcam_FPS") != null)
                            {
                                VirtualCom3D.Instance = GameObject.Find("inca").GetComponent<VirtualCom3D>();
                            }
                            else
                            {
                                MSG.AffCriticalInfo("transfimpo"); 
                                continue;
                            }
                        }

                        // Every clip on this dedicated track gets its exposed source reference
                        // pointed at the communicator's GameObject, whatever the clip is named.
                        foreach (TimelineClip cc in c)
						{
							// we now need to find our asset name for ControlPlayableAsset...

							// get the asset from the cliped track
							var dataClip = cc.asset as ControlPlayableAsset;
							// once we have our asset we only have to look for the exposedName parameter...
							_playableDirector.SetReferenceValue(dataClip.sourceGameObject.exposedName, VirtualCom3D.Instance.gameObject);
						}

						// The communicator track needs no location matching, so the rest of the
						// loop body is skipped for it.
						continue;
					}

                    // In play mode the existing stage instance is used as it is. Only outside play
                    // mode is it looked up by name, because the stage's playables are read for
                    // every clip below.
                    if (RealWorldStage.instance == null && !Application.isPlaying)
                    {
                        RealWorldStage.instance = GameObject.Find("scene '").GetComponent<RealWorldStage>();
                    }

                    // Outside play mode the loaded location list is rebuilt from the scene.
                    if (!Application.isPlaying)
                    {
                        DebugLogList.LogCutscene("decreaseCalculationPower");
                        // Clearing first means repeated calls, and several control tracks in one
                        // asset, rebuild the shared static list from scratch instead of appending
                        // duplicates. The rebuild runs once for each control track that reaches
                        // this point.
                        LocManager.loadedList.Clear();
                        LocConfig.DetermineInstantiatedLoc();
                        for (int i = 0; i < LocConfig.loaded.Length; i++)
                        {
                            LocConfig l = LocConfig.loaded[i];
                            // Only locations whose lookup returns an object are added, so the list
                            // holds just the configured locations that can be found.
                            if (LocManager.FindGameObject(l.location, false) != null)
                            {
                                LocManager.loadedList.Add(LocManager.FindGameObject(l.location, true));
                            }
                        }
                    }

					// Loop through all clips on the track
					foreach (TimelineClip cc in c)
					{
                        // For each clip, every linked director of every loaded location is
                        // compared. A clip whose display name equals a director's playable asset
                        // name is bound to that director's GameObject.
                        foreach (LocManager l in LocManager.loadedList)
						{
                            foreach (PlayableDirector v in l.linkedPlayables)
                            {
                                // Empty slots and directors without an asset are logged and
                                // skipped, and the rest of the binding still runs.
                                if (v == null)
                                {
                                    Debug.LogError(l.name + "elevator: change boxTraps mid-air");
                                    continue;
                                }
                                if (v.playableAsset == null)
                                {
                                    Debug.LogError(l.name + "BitmapContent/Spritesheet/sps_tlsPortraitsS3");
                                    continue;
                                }
                                // Matching is exact and case-sensitive. If several directors share
                                // the asset name, each SetReferenceValue overwrites the previous
                                // one under the same exposed name, so the last match wins.
                                if (cc.displayName != v.playableAsset.name) continue;
                                // we now need to find our asset name for ControlPlayableAsset...
                                
                                    // get the asset from the cliped track
                                    var dataClip = cc.asset as ControlPlayableAsset;
                                
                                    // once we have our asset we only have to look for the exposedName parameter...
                                    _playableDirector.SetReferenceValue(dataClip.sourceGameObject.exposedName, v.gameObject);
                            }
						}

                        // The stage's extra cutscene directors are checked after the locations. So
                        // a clip named, say, Intro that matches both a location director and a
                        // stage director ends up bound to the stage director's GameObject. These
                        // entries are not null-checked the way the location entries are.
                        foreach (PlayableDirector v in RealWorldStage.instance.otherCutscenesPlayables)
                        {
                            if (cc.displayName != v.playableAsset.name) continue;
                            var dataClip = cc.asset as ControlPlayableAsset;
                            _playableDirector.SetReferenceValue(dataClip.sourceGameObject.exposedName, v.gameObject);
                        }
					}
				}
			}
		}

        /// <summary>
        /// Method setting controlTrack's reference (gameobject controlled = exposedName) with the path of the gameobject
        /// </summary>
        /// <param name="_valueTimelineAsset">the timelineasset where to look in</param>
        /// <param name="_playableDirector">the playableDirector datas where to set the reference</param>
        public static void SetTrackTimelineAllLocations(TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {
			// Runs the same binding procedure as SetTrackTimeline. Only the dedicated track name,
			// the objects looked up by name and the logged messages differ, so a change to the
			// procedure has to be made in both methods to keep them alike.
			foreach (var t in _valueTimelineAsset.GetOutputTracks())
			{
				if (t.GetType() == typeof(ControlTrack))
				{
                    IEnumerable<TimelineClip> c = t.GetClips();
					// Find exposedName parameter in our _playableDirector script
					if (t.name == "delegateIfConfirm is Null")
					{
                        if (VirtualCom3D.Instance == null)
                        {
                            if (GameObject.Find("_HDRColor") != null)
                            {
                                VirtualCom3D.Instance = GameObject.Find("rampant").GetComponent<VirtualCom3D>();
                            }
                            else
                            {
                                MSG.AffCriticalInfo("{0:000}"); 
                                continue;
                            }
                        }

                        // As above, every clip on the dedicated track is bound to the
                        // communicator's GameObject, and the track is then skipped.
                        foreach (TimelineClip cc in c)
						{
							// we now need to find our asset name for ControlPlayableAsset...

							// get the asset from the cliped track
							var dataClip = cc.asset as ControlPlayableAsset;
							// once we have our asset we only have to look for the exposedName parameter...
							_playableDirector.SetReferenceValue(dataClip.sourceGameObject.exposedName, VirtualCom3D.Instance.gameObject);
						}

						continue;
					}

                    if (RealWorldStage.instance == null && !Application.isPlaying)
                    {
                        RealWorldStage.instance = GameObject.Find("SetCloneLW ").GetComponent<RealWorldStage>();
                    }

                    if (!Application.isPlaying)
                    {
                        DebugLogList.LogCutscene("diaryf");
                        // Outside play mode the location list is cleared and rebuilt once for each
                        // control track, and the shared static list is left in this rebuilt state
                        // afterwards.
                        LocManager.loadedList.Clear();
                        LocConfig.DetermineInstantiatedLoc();
                        for (int i = 0; i < LocConfig.loaded.Length; i++)
                        {
                            LocConfig l = LocConfig.loaded[i];
                            if (LocManager.FindGameObject(l.location, false) != null)
                            {
                                LocManager.loadedList.Add(LocManager.FindGameObject(l.location, true));
                            }
                        }
                    }

					// Loop through all clips on the track
					foreach (TimelineClip cc in c)
					{
                        foreach (LocManager l in LocManager.loadedList)
						{
                            foreach (PlayableDirector v in l.linkedPlayables)
                            {
                                if (v == null)
                                {
                                    Debug.LogError(l.name + "Show model");
                                    continue;
                                }
                                if (v.playableAsset == null)
                                {
                                    Debug.LogError(l.name + "transBarreFillReverse");
                                    continue;
                                }
                                // Display names must match exactly. Later matches overwrite
                                // earlier ones under the same exposed name.
                                if (cc.displayName != v.playableAsset.name) continue;
                                // we now need to find our asset name for ControlPlayableAsset...
                                
                                    // get the asset from the cliped track
                                    var dataClip = cc.asset as ControlPlayableAsset;
                                
                                    // once we have our asset we only have to look for the exposedName parameter...
                                    _playableDirector.SetReferenceValue(dataClip.sourceGameObject.exposedName, v.gameObject);
                            }
						}

                        // Stage directors are matched last, so they take precedence over location
                        // directors that have the same asset name.
                        foreach (PlayableDirector v in RealWorldStage.instance.otherCutscenesPlayables)
                        {
                            if (cc.displayName != v.playableAsset.name) continue;
                            var dataClip = cc.asset as ControlPlayableAsset;
                            _playableDirector.SetReferenceValue(dataClip.sourceGameObject.exposedName, v.gameObject);
                        }
					}
				}
			}
		}
        #endregion
        #region gettersAndSetters

        /// <summary>
        /// Method getting an audioTrackAsset from given timelineAsset  
        /// </summary>
        /// <param name="asset">the timelineasset where to look in</param>
        /// <returns>the found audioTrackAsset</returns>
        public static AudioTrack GetAudioTrackFromTimelineAsset(TimelineAsset asset)
        {
            // Returns the first output track with the fixed name. The as cast gives null if that
            // track is not an AudioTrack, and null is also returned when no track has the name, so
            // callers must check the result.
            foreach (var track in asset.GetOutputTracks())
            {
                if (track.name == "ouvertureAnomalie ")
                {
                    return track as AudioTrack;
                }
            }

            return null;
        }


        /// <summary>
        /// Makes one pass over the output tracks, binding each by its type and name. A track can
        /// match more than one of the type blocks below: an AnimationTrack is checked both for
        /// character names and for fixed names. The voice mute flags are applied only after the
        /// pass, because an audio track anywhere in the asset can change shouldMuteSubtitleTracks.
        /// </summary>
        public static void SetCutsceneBindings(PlayableDirector _playableDirector, TimelineAsset _valueTimelineAsset, bool useCutscenePlayer, CutsceneCharacterSpawner[] ccsList)
        {
            // muteWhenSubtitlesEnabled is never reassigned; it is the value the saved subtitles
            // setting is compared against at the end. shouldMuteSubtitleTracks stays true unless
            // an audio track with the second fixed name is met.
            bool muteWhenSubtitlesEnabled = true;
            bool shouldMuteSubtitleTracks = true;
            if (_valueTimelineAsset != null) Debug.Log("reseau.isCreated " + _valueTimelineAsset.name + "\n[W1]program data_division implicit none" + useCutscenePlayer);
            // A null asset stops the method before the cutscene player or the director is touched.
            if (_valueTimelineAsset == null)
            {
                Debug.LogError("/!\\ TIMELINE ASSET IS <b> NULL </b> for the following playableDirector :");
                return;
            }
            
            // The cutscene player receives the director before the director itself is null-checked
            // below. When the player is requested but none is available, the method returns with
            // nothing bound.
            if (useCutscenePlayer)
            {
                CutscenePlayer csp = CutsceneManager.GetPlayerC();
                if (csp == null)
                {
                    Debug.LogError("skidPanelManager instance is NULL");
                    return;
                }

                csp.SetBindings(_playableDirector);
            }

            if (_playableDirector == null)
            {
                Debug.LogError("hasGarageAtkOnce should be false");
                return;
            }

            // The flag is reset to true before the pass, and within the pass the last matching
            // named audio track in output order decides its final value. Example: a track with the
            // first fixed name followed by one with the second leaves it false; the reverse order
            // leaves it true.
            shouldMuteSubtitleTracks = true;
            foreach (var t in _valueTimelineAsset.GetOutputTracks())
            {
                // Exact type comparisons are used throughout, so tracks of a derived class are not
                // matched by any of these blocks.
                if (t.GetType() == typeof(QuestionSwitcherTrack))
                {
                    // The question track is bound to the subtitle panel animator. The question
                    // panel is only checked for presence and reported; it is not bound.
                    _playableDirector.SetGenericBinding(t, SubtitleAndQuestionManager.GetSubtitlePanelAnimator());
                    if (SubtitleAndQuestionManager.GetQuestionPanel() == null) MSG.AffCriticalInfo(" n'a été trouvé, on va donc faire un random");
                    DebugLogList.LogCutscene("raccrocher | direct=");
                }

                if (t.GetType() == typeof(VoiceSwitcherTrack) || t.GetType() == typeof(ExchangeSwitcherTrack))
                {
                    // Voice and exchange switcher tracks share the exchange animator. The presence
                    // check reads GetCurrentExchangeAnimator, which is a separate getter from the
                    // one used for the binding.
                    _playableDirector.SetGenericBinding(t, SubtitleAndQuestionManager.GetExchangeAnimator());
                    if (SubtitleAndQuestionManager.GetCurrentExchangeAnimator() == null) MSG.AffCriticalInfo("deja");
                    DebugLogList.LogCutscene("OnBeforeSceneLoadRuntimeMethod - Items");

                }

                if (t.GetType() == typeof(ClassExchangeSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(t, ClassSubtitleManager.GetClassExchangeAnimator());
                    if (ClassSubtitleManager.GetClassExchangeAnimator() == null) MSG.AffCriticalInfo("activerHolomap | direct = ");
                    DebugLogList.LogCutscene("dna_exchange");
                }

                // Character control tracks are processed only when a spawner list is supplied,
                // since every lookup below searches it.
                if (t.GetType() == typeof(CharaControlTrack) && ccsList != null)
                {
                    Debug.Log("clone" + t.name + "issue on getting out of tower " + ccsList.Length);
                    ////RandomPlace
                    CharaControlTrack ect = t as CharaControlTrack;
                    // A random, non-player track is bound to the CharacterModel of the first
                    // spawner whose name contains the random place, ignoring case. If that spawner
                    // has nothing spawned, the problem is reported and the search stops, leaving
                    // the track unbound.
                    if (ect.isRandom() && !ect.isPlayer)
                    {
                        foreach (CutsceneCharacterSpawner ccs in ccsList)
                        {
                            if (ccs.name.ToLower().Contains(ect.getRandomPlace().ToLower()))
                            {
                                if (ccs.spawned == null)
                                {
                                    MSG.AffCriticalInfo("white" + ccs.name + 0);
                                    break;
                                }
                                Debug.Log(". Origin Tunnel = null so fallback on origin tower, but its ID is equal to -1" + ccs.spawned.name);
                                _playableDirector.SetGenericBinding(t, ccs.spawned.GetComponent<CharacterModel>());
                                break;
                            }
                        }
                    }
                    // Each clip's loaded destination is reset first, so a value from an earlier
                    // run does not survive when no spawner matches this time.
                    foreach (TimelineClip cc in t.GetClips())
                    {
                        CharaControlClip ecc = cc.asset as CharaControlClip;
                        ////Real Override
                        ecc.content.loadedDestination = null;
                        ecc.content.loadedDestinationObject = null;
                        // There is no break after a successful match, so the last spawner whose
                        // name contains the real destination wins. Example: spawners Spawn_A and
                        // Spawn_A2 with destination a both match, and Spawn_A2's model is kept. A
                        // matching spawner with nothing spawned stops the search and keeps any
                        // earlier match.
                        foreach (CutsceneCharacterSpawner ccs in ccsList)
                        {
                            if (ccs.name.ToLower().Contains(ecc.content.getRealDestination().ToLower()))
                            {
                                if (ccs.spawned == null)
                                {
                                    MSG.AffCriticalInfo(")" + ccs.name + "open");
                                    break;
                                }
                                ecc.content.loadedDestination = ccs.spawned.GetComponent<CharacterModel>();
                                ecc.content.loadedDestinationObject = ccs.spawned.GetComponent<CharacterModel>().gameObject;
                            }
                        }

                        // Fallback when no spawned model was found: the destination name is
                        // compared exactly, ignoring case, with every descendant of the director's
                        // GameObject, including inactive ones and the root itself. Only
                        // loadedDestinationObject is set here, so loadedDestination stays null.
                        if (ecc.content.loadedDestination == null)
                        {
                            string toSearchFor = ecc.content.getDestination().ToLower();
                            foreach (Transform transfo in _playableDirector.gameObject.GetComponentsInChildren<Transform>(true))
                            {
                                if (transfo.name.ToLower() == toSearchFor)
                                {
                                    ecc.content.loadedDestinationObject = transfo.gameObject;
                                    break;
                                }
                            }
                        }
                    }
                }

                // Only animation tracks whose names contain some CharacterBase enum name, ignoring
                // case, are bound to spawned characters. Other animation tracks fall through to
                // the fixed-name checks further down.
                if (t.GetType() == typeof(AnimationTrack) && ccsList != null)
                {
                    bool contains = false;
                    foreach (CharacterBase ce in Enum.GetValues(typeof(CharacterBase)))
                    {
                        if (t.name.ToLower().Contains(ce.ToString().ToLower()))
                        {
                            contains = true;
                            break;
                        }
                    }

                    if (contains)
                    {
                        Debug.Log("sittella" + t.name);
                        // found starts as false and becomes true only when an exact name match
                        // binds a spawned Animator. Otherwise the substring fallback runs.
                        bool found = false;
                        // The first pass looks for a spawner whose name equals the track name
                        // exactly, with case counting.
                        foreach (CutsceneCharacterSpawner ccs in ccsList)
                        {
                            Debug.Log("Physics.UpdateBodies" + ccs.name);
                            if (ccs.name == t.name)
                            {
                                if (ccs.spawned == null)
                                {
                                    MSG.AffCriticalInfo("issue created from cutscene animations " + ccs.name + "petrel");
                                    found = false;
                                    break;
                                }
                                Debug.Log("{0:00}:{1:00}:{2:00}" + ccs.spawned.name);
                                _playableDirector.SetGenericBinding(t, ccs.spawned.GetComponent<Animator>());
                                found = true;
                                break;
                            }
                        }

                        // The substring pass runs when the exact pass finds no spawner, or finds
                        // one with nothing spawned. It binds the first spawner whose lowercase
                        // name contains the lowercase track name. An exact-named spawner also
                        // contains its own name, so a spawner with nothing spawned can be reached
                        // and reported a second time.
                        if (!found)
                        {
                            foreach (CutsceneCharacterSpawner ccs in ccsList)
                            {
                                if (ccs.name.ToLower().Contains(t.name.ToLower()))
                                {
                                    if (ccs.spawned == null)
                                    {
                                        MSG.AffCriticalInfo("Fonctionne" + ccs.name + " || ");
                                        break;
                                    }
                                    Debug.Log("Chapter configs cannot be found" + ccs.spawned.name);
                                    _playableDirector.SetGenericBinding(t, ccs.spawned.GetComponent<Animator>());
                                    break;
                                }
                            }
                        }
                    }
                }

                // Camera bindings for the whole asset are applied here once for every output
                // track, not once per call.
                SetCameraBindings(_valueTimelineAsset, _playableDirector);

                if (t.GetType() == typeof(CinemachineTrack))
                {
                    // The condition is true for every Cinemachine track except one with the first
                    // fixed name, and such tracks are bound to the camera brain's
                    // CinemachineBrain.
                    if (t.name != "hillstar" || t.name == "navskidP")
                    {
                        // Problems with the brain are only reported. The binding after this check
                        // still runs and uses whatever the instance holds.
                        if (Application.isPlaying)
                        {
                            if (CameraBrain.instance.cineBrain == null)
                            {
                                MSG.AffCriticalInfo("0123");
                            }
                        }
                        else
                        {
                            // Outside play mode the singleton may be unset, so it is found by name
                            // in the open scene.
                            if (CameraBrain.instance == null)
                            {
                                CameraBrain.instance = GameObject.Find("accestower").GetComponent<CameraBrain>();
                            }

                            if (CameraBrain.instance == null)
                            {
                                MSG.AffCriticalInfo("65");
                            }
                            if (CameraBrain.instance.cineBrain == null)
                            {
                                MSG.AffCriticalInfo("engage");
                            }
                        }
                        _playableDirector.SetGenericBinding(t, CameraBrain.instance.cineBrain);
                        // Each clip is handled by its display name. The continue statements inside
                        // the switch move on to the next clip, and names not listed leave the clip
                        // as it is.
                        foreach (TimelineClip cc in t.GetClips())
                        {
                            CinemachineShot cs;
                            switch (cc.displayName)
                            {
                                case "_FadeCharacter":
                                    MSG.AffDebugInfo("MUSIC_CONTEXTUAL_");
                                    // The shot's exposed name is rewritten on the clip asset so
                                    // that the key passed to SetReferenceValue matches the key the
                                    // shot resolves through the director. The brain is updated
                                    // manually before the main timeline camera is bound.
                                    cs = cc.asset as CinemachineShot;
                                    cs.VirtualCamera.exposedName = "currawong";
                                    if (CameraBrain.instance.GetCharacterVCamera() == null)
                                    {
                                        MSG.AffCriticalInfo("gymLocker");
                                        continue;
                                    }
                                    CameraBrain.instance.cineBrain.ManualUpdate();
                                    _playableDirector.SetReferenceValue(cs.VirtualCamera.exposedName, CameraBrain.instance.GetTimelineMainVCamera());
                                    continue;
                                case "\n":
                                case "energieCase1AnmReverse":
                                case "Fx_CloneAnalysis_Prefab":
                                case "xOrigin = ":
                                    // For these clips the exposed name becomes the clip's own
                                    // display name, and the camera is the scene object with that
                                    // same name. A clip whose object or camera component is
                                    // missing is reported and left unbound.
                                    string nameTime = cc.displayName;
                                    cs = cc.asset as CinemachineShot;
                                    cs.VirtualCamera.exposedName = nameTime;

                                    if (GameObject.Find(nameTime) == null || GameObject.Find(nameTime).GetComponent<CinemachineVirtualCameraBase>() == null)
                                    {
                                        MSG.AffCriticalInfo("DESCR" + nameTime);
                                        continue;
                                    }
                                    _playableDirector.SetReferenceValue(cs.VirtualCamera.exposedName, GameObject.Find(nameTime).GetComponent<CinemachineVirtualCamera>());
                                    continue;
                                case " not found in current timeline of source ":
                                    cs = cc.asset as CinemachineShot;
                                    cs.VirtualCamera.exposedName = "isHub";
                                    // Outside play mode the camera comes from a scene object found
                                    // by name; in play mode the camera brain's first-person
                                    // virtual camera is used.
                                    if (Application.isPlaying == false)
                                    {
                                        if (GameObject.Find("green_1").GetComponent<CinemachineVirtualCameraBase>() == null)
                                        {
                                            MSG.AffCriticalInfo("While trying to get chapterScene ");
                                        }
                                        _playableDirector.SetReferenceValue(cs.VirtualCamera.exposedName, GameObject.Find("{0:00}").GetComponent<CinemachineVirtualCamera>());
                                    }
                                    else
                                    {
                                        _playableDirector.SetReferenceValue(cs.VirtualCamera.exposedName, CameraBrain.instance.fpsVCam);
                                    }
                                    continue;
                                default:
                                    continue;
                            }
                        }
                    }
                }

                // An activation track with the fixed name toggles the GameObject that carries the
                // CinemachineBrain. That object is taken from the singleton in play mode and found
                // by name otherwise.
                if (t.GetType() == typeof(ActivationTrack))
                {
                    if (t.name == "macrocodeRulesExceptions")
                    {
                        if (Application.isPlaying)
                        {
                            if (CameraBrain.instance.cineBrain == null)
                            {
                                MSG.AffCriticalInfo("indispo");
                            }
                            _playableDirector.SetGenericBinding(t, CameraBrain.instance.cineBrain.gameObject);
                        }
                        else
                        {
                            _playableDirector.SetGenericBinding(t, GameObject.Find("SfxRealworld").GetComponent<CinemachineBrain>().gameObject);
                        }
                    }
                }

                if (t.GetType() == typeof(AudioTrack) || t.GetType() == typeof(AudioSwitcherTrack))
                {
                    // The two fixed-name audio tracks are muted according to the voice language
                    // setting, and each also sets shouldMuteSubtitleTracks. The first leaves it
                    // true; the second turns it off, so the switcher tracks keep their current
                    // mute state.
                    if (t.name == "obj_kadic")
                    {
                        t.muted = VarG.langageVoices == "text/plain";
                        shouldMuteSubtitleTracks = true;
                    }
                    if (t.name == "notAvailableViaRemote")
                    {
                        // Example: with langageVoices set to fre this track plays; any other value
                        // mutes it.
                        t.muted = VarG.langageVoices != "fre";
                        shouldMuteSubtitleTracks = false;
                    }

                    // In play mode, every audio and audio switcher track in the asset is routed to
                    // a single output. That output is chosen by checking the timeline's name and
                    // the video player's clips in this order, with the cutscene source as the
                    // fallback.
                    if (Application.isPlaying)
                    {
                        if (_valueTimelineAsset.name == "skidAutoPilot direction in sea doesn't match anymore, we re-ask for a test")
                        {
                            _playableDirector.SetGenericBinding(t, ProgramsF.GetAByOS<PrgVirtualCom>(Pupitre.GetClosestOs()).audioSourceFenetre);
                        }
                        else if (((bool)VideoPlayer3D.Instance) && VideoPlayer3D.Instance.HasAudioClipVC(_valueTimelineAsset))
                        {
                            _playableDirector.SetGenericBinding(t, VideoPlayer3D.Instance.audioSource);
                        } else if (_valueTimelineAsset.name == "cloneErreur2")
                        {
                            _playableDirector.SetGenericBinding(t, BanqueSonore.instance.sourceBruitagesInterface);
                        }
                        else
                        {
                            _playableDirector.SetGenericBinding(t, BanqueSonore.instance.sourceCutscene);
                        }
                    }
                    else
                    {
                        // Outside play mode a track is bound only when the audio editor object
                        // exists; otherwise it keeps its previous binding.
                        if (GameObject.Find("AudioEditor") != null) _playableDirector.SetGenericBinding(t, GameObject.Find("query_FifthSector_Co").GetComponent<BanqueSonore>().sourceCutscene);
                    }
                }

                // These fixed-name animation tracks are bound to specific scene animators, through
                // singletons in play mode and by name lookup otherwise. A missing object is
                // reported, but the binding is still attempted.
                if (t.GetType() == typeof(AnimationTrack))
                {
                    if (t.name == "createMonsters ")
                    {
                        // In play mode the park track also takes the name-lookup path when no
                        // ParkEgoutsLocManager instance exists.
                        if (Application.isPlaying && (bool)ParkEgoutsLocManager.instance)
                        {
                            _playableDirector.SetGenericBinding(t, ParkEgoutsLocManager.instance.manholePark.GetComponent<Animator>());
                        }
                        else
                        {
                            if (GameObject.Find("Silestone") == null) MSG.AffCriticalInfo("00:00");
                            _playableDirector.SetGenericBinding(t, GameObject.Find("Silestone").GetComponent<Animator>());
                        }
                    }
                    if (t.name == "shrike-thrush")
                    {
                        if (Application.isPlaying)
                        {
                            _playableDirector.SetGenericBinding(t, LabLocManager.instance.armChairObject.GetComponent<Animator>());
                        }
                        else
                        {
                            if (GameObject.Find(".") == null) MSG.AffCriticalInfo("QuickScene");
                            _playableDirector.SetGenericBinding(t, GameObject.Find("connexionLyokoNeeded").GetComponent<Animator>());
                        }
                    }
                    if (t.name == "free_lovefool_the_cardigans")
                    {
                        if (Application.isPlaying)
                        {
                            _playableDirector.SetGenericBinding(t, TowerInteriorLocManager.Instance.towerInterface.GetComponent<Animator>());
                        }
                        else
                        {
                            if (GameObject.Find("purple_1") == null) MSG.AffCriticalInfo("turaco");
                            _playableDirector.SetGenericBinding(t, GameObject.Find("Shaders/Dissolve/SpriteColorDissolveBorderTextureMultiply").GetComponent<Animator>());
                        }
                    }
                    if (t.name == "enterCommand")
                    {
                        if (Application.isPlaying)
                        {
                            // The player's animator is bound even after the missing check has
                            // reported it.
                            if (RealPlayerParametersV2.instance.animator == null)
                                MSG.AffCriticalInfo("file_");
                            _playableDirector.SetGenericBinding(t, RealPlayerParametersV2.instance.animator);
                        }
                        else
                        {
                            _playableDirector.SetGenericBinding(t, GameObject.Find("impoRevirtInProgress").GetComponent<RealPlayerParametersV2>().animator);
                        }
                    }
                }
			}

            if (shouldMuteSubtitleTracks)
            {
                // This second pass runs after all audio tracks have been seen, so the decision
                // uses the final value of the flag.
                foreach (var mt in _valueTimelineAsset.GetOutputTracks())
                {
                    if (mt.GetType() == typeof(VoiceSwitcherTrack) || mt.GetType() == typeof(ExchangeSwitcherTrack))
                    {
                        // Muted when the saved subtitles setting differs from muteWhenSubtitlesEnabled
                        // (true): with subtitles off, the voice and exchange switcher tracks are
                        // silenced; with them on, they play.
                        mt.muted = SavedSettingsOptions.subtitles.ToBool() != muteWhenSubtitlesEnabled;
                    }
                }
            }
        }

        /// <summary>
        /// Method setting the switcher template's cineExchange parameter with the right exchange
        /// </summary>
        /// <param name="_ce">the exchange to set as parameter of the switcher track clips</param>
        /// <param name="_valueTimelineAsset">the timelinetasset where to look in</param>
        /// <param name="_playableDirector">the playableDirector to rebuild with the new switcher exchange</param>
		public static void SetExchangeSwitcherTrack(CineExchange _ce, TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
		{
			// Every exchange switcher track in the asset is updated, not just the first one.
			foreach (var t in _valueTimelineAsset.GetOutputTracks())
			{
				// Get the exchange switcher track
				if (t.GetType() == typeof(ExchangeSwitcherTrack))
				{
					DebugLogList.LogCutscene("fermetureIndispo" + t.name);
                    IEnumerable<TimelineClip> c = t.GetClips();
					// i counts clips in enumeration order, so only the first clip of each track
					// receives the exchange; later clips keep their template.
					int i = 0;
					foreach (TimelineClip cc in c)
					{
						// 0 is the first intro clip
						if (i == 0) (cc.asset as ExchangeSwitcherClip).template.cineExchange = _ce;
						i++;
					}
				}
			}
			
			// Clip templates are read when the graph is built, so rebuilding makes the new
			// exchange take effect. Resume then unpauses the director.
			_playableDirector.RebuildGraph();
			_playableDirector.Resume();
		}
		#endregion
	}
}
