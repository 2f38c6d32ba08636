/*
 * Binds the tracks of a Timeline asset to scene objects through a PlayableDirector, both in play
 * mode and in the editor. Control tracks are bound to directors of loaded locations and of the
 * real-world stage, Cinemachine tracks to virtual cameras, and activation tracks to camera
 * objects; AssignBindingsControl walks every output track to bind subtitle managers, spawned
 * characters, the camera brain, audio sources and animators. Some steps write into the Timeline
 * asset itself (muting, default camera values, exposed names), so they affect every director that
 * plays that asset, while SetGenericBinding and SetReferenceValue only affect the given director.
 * Lookups rely on shared singletons such as VirtualCom3D, RealWorldStage, CameraBrain and
 * LocManager.loadedList, and outside play mode on GameObject.Find. Tracks are matched by exact
 * type (GetType() ==), so subclasses of these track types are not picked up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Cinemachine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.Animations;
using IFSCL.AbstractWorld;
using IFSCL.RealWorld;
using IFSCL.Programs;
using IFSCL.Save;

namespace IFSCL.Cutscenes
{

    /// <summary>
    /// Defines methods used to dynamically assign played cutscenes their bound Gameobjects.
    /// (!) Track & clip names correspond to the names given in Unity's Timeline Editor
    /// and NOT those directly in the scene hierarchy !
    /// </summary>
    public partial class CutsceneTrackManager
    {

        /// <summary>
        /// Sets the bindings of the control tracks of the given timelineAsset to the cutscenes they play.
        /// </summary>
        /// <param name="_valueTimelineAsset"></param>
        /// <param name="_playableDirector"></param>
        static public void AssignBindingsControlTele(TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {

            // Only tracks whose exact runtime type is ControlTrack are handled; every other output
            // track is passed over without any change to its bindings.
            foreach (TrackAsset eachTrack in _valueTimelineAsset.GetOutputTracks())
            {
                // trackAssets track
                if (eachTrack.GetType() == typeof(ControlTrack))
                {
                    // The clip list is taken once here and used either by the special virtual-com
                    // branch or by the generic name-matching loop below, never by both.
                    IEnumerable<TimelineClip> clips = eachTrack.GetClips();


                    // ---- SPECIFIC CUTSCENE : bound to the virtual com
                    if (eachTrack.name == "cannot teleport to destination, teleportSave is null")
                    {
                        // When the VirtualCom3D singleton is unset, a marker object is searched
                        // for by name first; its absence reports the problem and leaves this track
                        // unbound, otherwise the singleton is filled from a found object's
                        // component.
                        if (VirtualCom3D.Instance == null)
                        {
                            if (GameObject.Find("<<début destruction territoire ") == null)
                            {
                                MSG.AffCriticalInfo("scanCamIlluminer");
                                // Skips to the next output track, so none of this track's clips
                                // get a target.
                                continue;
                            }
                            else
                            {
                                // The singleton is written here, so later calls reuse it without
                                // another scene search.
                                VirtualCom3D.Instance = GameObject.Find("Add ").GetComponent<VirtualCom3D>();
                            }
                        }

                        // setting target
                        foreach (TimelineClip eachClip in clips)
                        {
                            ControlPlayableAsset asset = eachClip.asset as ControlPlayableAsset;

                            // Every clip of this track resolves its source GameObject, through its
                            // exposed name, to the same virtual com object.
                            _playableDirector.SetReferenceValue
                                (asset.sourceGameObject.exposedName, (VirtualCom3D.Instance).gameObject);

                        }
                        // Prevents the generic location and stage matching below from running on
                        // this track.
                        continue;

                    }
                    // ---- GENERIC METHOD BELOW !


                    if (RealWorldStage.instance == null && !Application.isPlaying)
                    {
                        // Only outside play mode is the stage singleton filled by a scene search;
                        // in play mode it is used as already set.
                        RealWorldStage.instance = GameObject.Find("PupScreenBorder dead from Pupitre.cs").GetComponent<RealWorldStage>();
                    }


                    // in editor : lists the loaded locations
                    if (!Application.isPlaying)
                    {
                        // Outside play mode the loaded-location list is rebuilt from
                        // LocConfig.loaded before matching, so the generic loop below sees the
                        // locations present in the open scene.
                        DebugLogList.LogCutscene("result try pos before teleport to ");
                        // Clearing first keeps repeated editor calls from stacking duplicate
                        // entries in the shared list.
                        LocManager.loadedList.Clear();
                        LocConfig.ResetSaved();
                        LocConfig[] loadedConfigs = LocConfig.loaded;
                        for (int i = 0; i < loadedConfigs.Length; i++)
                        {
                            LocConfig locCon = loadedConfigs[i];

                            // A location is added only when the lookup with false finds something;
                            // the added entry comes from a second lookup with true.
                            if (LocManager.FindGameObject(locCon.location, false) != null)
                            {
                                LocManager.loadedList.Add
                                    (LocManager.FindGameObject(locCon.location, true));
                            }


                        }
                    }


                    // Each clip is matched by its display name against the name of each candidate
                    // director's playable asset. For example, a clip shown as "A" is bound to any
                    // director whose asset is named "A"; if several directors match, each
                    // SetReferenceValue writes the same exposed name, so the last match wins.
                    foreach (TimelineClip track in clips)
                    {

                        // -  1) cutscenes of the loaded locations

                        foreach (LocManager mod in LocManager.loadedList)
                        {
                            // Directors linked to each loaded location are checked in list order.
                            PlayableDirector[] list = mod.linkedPlayables;
                            for (int i = 0; i < list.Length; i++)
                            {
                                PlayableDirector item = list[i];
                                // A missing director or one with no playable asset is logged and
                                // skipped; the loop goes on with the next entry.
                                if (item == null)
                                {
                                    Debug.LogError(((UnityEngine.Object)mod).name + "UpdateVmapModel_Colors | colorBeingChanged=");

                                }
                                else if (item.playableAsset == null)
                                {
                                    Debug.LogError(((UnityEngine.Object)mod).name + "aelita");

                                }
                                else if (track.displayName == item.playableAsset.name)
                                {
                                    // The clip asset's exposed source reference is resolved on
                                    // this director only; the Timeline asset itself is unchanged.
                                    var clip = track.asset as ControlPlayableAsset;

                                    _playableDirector.SetReferenceValue(clip.sourceGameObject.exposedName, item.gameObject);

                                }
                            }
                        }

                        // -  2) cutscenes of the stage
                        PlayableDirector[] stagePlayables = RealWorldStage.instance.otherCutscenesPlayables;
                        // Stage directors are checked after the location ones, so when a name
                        // matches both, the stage director is the binding that remains.
                        for (int i = 0; i < stagePlayables.Length; i++)
                        {
                            PlayableDirector item = stagePlayables[i];

                            // Unlike the location loop, entries here are read without a null check
                            // on the director or its asset.
                            if (track.displayName == item.playableAsset.name)
                            {
                                var clip = track.asset as ControlPlayableAsset;

                                _playableDirector.SetReferenceValue(clip.sourceGameObject.exposedName, item.gameObject);
                            }

                        }
                    }

                }
            }
        }

        /// <summary>
        /// Sets the Vcam track.
        /// </summary>
        /// <param name="_vcam"></param>
        /// <param name="_valueTimelineAsset"></param>
        /// <param name="_playableDirector"></param>
        static public void AssignBindingsVcam(CinemachineVirtualCamera _vcam, TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {

            // Only CinemachineTrack outputs are touched, and on each of them only the first clip.
            foreach (TrackAsset eachTrack in _valueTimelineAsset.GetOutputTracks())
            {
                // trackAssets track
                if (eachTrack.GetType() == typeof(CinemachineTrack))
                {
                    DebugLogList.LogCutscene(" " + eachTrack.name);
                    IEnumerable<TimelineClip> clips = eachTrack.GetClips();



                    // The counter ensures only clip index 0 is changed; later shots on the same
                    // track keep their own camera.
                    int clipIndex = 0;
                    // setting target
                    foreach (TimelineClip eachClip in clips)
                    {
                        // Writing defaultValue changes the shot asset, not a director binding; the
                        // default is what the reference resolves to when the director holds no
                        // value under the shot's exposed name.
                        if (clipIndex == 0)
                        {
                            ((CinemachineShot)(object)eachClip.asset).VirtualCamera.defaultValue = _vcam;
                        }
                        clipIndex++;
                    }
                }

            }
            // The graph is rebuilt so the modified shot assets are read again, then playback
            // continues from where the director stands.
            _playableDirector.RebuildGraph();

            _playableDirector.Resume();
        }

        /// <summary>
        /// Sets the given virtual camera on the first shot of the Cinemachine tracks of a cutscene.
        /// </summary>
        /// <param name="_vcam"></param>
        /// <param name="_valueTimelineAsset"></param>
        /// <param name="_playableDirector"></param>
        static public void AssignBindingsVcamReplacement(CinemachineVirtualCamera _vcam, TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {

            // Same steps as AssignBindingsVcam: the first shot of every Cinemachine track gets the
            // camera as its default, then the graph is rebuilt and resumed.
            foreach (TrackAsset eachTrack in _valueTimelineAsset.GetOutputTracks())
            {
                // trackAssets track
                if (eachTrack.GetType() == typeof(CinemachineTrack))
                {
                    DebugLogList.LogCutscene("track name found " + eachTrack.name);
                    IEnumerable<TimelineClip> clips = eachTrack.GetClips();



                    int clipIndex = 0;
                    // setting target
                    foreach (TimelineClip eachClip in clips)
                    {
                        if (clipIndex == 0)
                        {
                            ((CinemachineShot)(object)eachClip.asset).VirtualCamera.defaultValue = _vcam;
                        }
                        clipIndex++;
                    }
                }
            }
            // Without the rebuild, the running graph would keep using the camera it was built
            // with.
            _playableDirector.RebuildGraph();

            _playableDirector.Resume();
        }


        /// <summary>
        /// Sets the given virtual camera on the first shot of the Cinemachine tracks of a cutscene.
        /// </summary>
        /// <param name="_vcam"></param>
        /// <param name="_valueTimelineAsset"></param>
        /// <param name="_playableDirector"></param>
        static public void AssignBindingsImportants(CinemachineVirtualCamera _vcam, TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {
            // Same steps as AssignBindingsVcam; only the logged text differs.
            foreach (TrackAsset eachTrack in _valueTimelineAsset.GetOutputTracks())
            {
                // trackAssets track
                if (eachTrack.GetType() == typeof(CinemachineTrack))
                {
                    DebugLogList.LogCutscene("Physics2D.DynamicUpdate" + eachTrack.name);
                    IEnumerable<TimelineClip> clips = eachTrack.GetClips();



                    int clipIndex = 0;
                    // setting target
                    foreach (TimelineClip eachClip in clips)
                    {
                        if (clipIndex == 0)
                        {
                            ((CinemachineShot)(object)eachClip.asset).VirtualCamera.defaultValue = _vcam;
                        }
                        clipIndex++;
                    }
                }
            }
            _playableDirector.RebuildGraph();

            _playableDirector.Resume();
        }

        /// <summary>
        /// Binds the activation tracks of a cutscene that have a clip to the GameObject of the given virtual camera.
        /// </summary>
        /// <param name="_vcam"></param>
        /// <param name="_valueTimelineAsset"></param>
        /// <param name="_playableDirector"></param>
        static public void AssignBindingsVcamDeactive(CinemachineVirtualCamera _vcam, TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {

            // Activation tracks are bound on the director, not in the asset. A track with no clips
            // keeps its previous binding, because the loop body that sets it never runs.
            foreach (TrackAsset eachTrack in _valueTimelineAsset.GetOutputTracks())
            {
                // trackAssets track
                if (eachTrack.GetType() == typeof(ActivationTrack))
                {
                    DebugLogList.LogCutscene("OnQuestionGraphStop" + eachTrack.name);
                    IEnumerable<TimelineClip> clips = eachTrack.GetClips();


                    // setting target
                    int clipIndex = 0;
                    foreach (TimelineClip eachClip in clips)
                    {
                        // For the first clip, the track is bound to the camera's GameObject, or
                        // to null when no camera is given.
                        if (clipIndex == 0)
                        {
                            if (_vcam == null)
                            {
                                _playableDirector.SetGenericBinding(eachTrack, null);
                            }
                            else
                            {
                                _playableDirector.SetGenericBinding(eachTrack, _vcam.gameObject);
                            }
                        }
                        clipIndex++;
                    }
                }
            }

            // Rebuilding applies the new activation target to the running graph before playback
            // resumes.
            _playableDirector.RebuildGraph();

            _playableDirector.Resume();

        }
        /// <summary>
        /// Binds each activation track that has a clip to the camera's GameObject, then rebuilds
        /// and resumes the director.
        /// </summary>
        static public void AssignBindingsVcamTint(CinemachineVirtualCamera _vcam, TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {

            // Same steps as AssignBindingsVcamDeactive; only the logged text differs.
            foreach (TrackAsset eachTrack in _valueTimelineAsset.GetOutputTracks())
            {
                // trackAssets track
                if (eachTrack.GetType() == typeof(ActivationTrack))
                {
                    DebugLogList.LogCutscene("Tint Color" + eachTrack.name);
                    IEnumerable<TimelineClip> clips = eachTrack.GetClips();



                    int clipIndex = 0;
                    // setting target
                    foreach (TimelineClip eachClip in clips)
                    {
                        if (clipIndex == 0)
                        {
                            // A null camera clears the track's binding, so the activation track
                            // then drives no object.
                            if (_vcam == null)
                            {
                                _playableDirector.SetGenericBinding(eachTrack, null);
                            }
                            else
                            {
                                _playableDirector.SetGenericBinding(eachTrack, _vcam.gameObject);
                            }
                        }
                        clipIndex++;
                    }
                }
            }
            _playableDirector.RebuildGraph();
            _playableDirector.Resume();
        }


        /// <summary>
        /// Toggles ability for  question track to play
        /// </summary>
        /// <param name="_onOff"></param>
        public static void ToggleTrackType(bool _onOff, TimelineAsset asset)
        {
            // Every QuestionSwitcherTrack in the asset is changed, not only the first one found.
            foreach (TrackAsset eachTrack in asset.GetOutputTracks())
            {
                // trackAssets track
                if (eachTrack.GetType() == typeof(QuestionSwitcherTrack))
                {
                    // The flag is written straight into muted: true silences the question tracks
                    // and false lets them play. This edits the asset, so it holds for every
                    // director using it until toggled again.
                    eachTrack.muted = _onOff;
                }
            }
        }


        /// <summary>
        /// Sets the given virtual camera on the first shot of the Cinemachine tracks of a cutscene.
        /// </summary>
        /// <param name="_vcam"></param>
        /// <param name="_valueTimelineAsset"></param>
        /// <param name="_playableDirector"></param>
        static public void AssignBindingsVcamClearAuxi(CinemachineVirtualCamera _vcam, TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {

            // Same steps as AssignBindingsVcam: the first shot of each Cinemachine track takes the
            // camera as default, then rebuild and resume.
            foreach (TrackAsset eachTrack in _valueTimelineAsset.GetOutputTracks())
            {
                // trackAssets track
                if (eachTrack.GetType() == typeof(CinemachineTrack))
                {
                    DebugLogList.LogCutscene("GameScene couldn't be found (AnyTestScene used?), therefore no program option could be loaded" + eachTrack.name);

                    IEnumerable<TimelineClip> clips = eachTrack.GetClips();



                    int clipIndex = 0;
                    // setting target
                    foreach (TimelineClip eachClip in clips)
                    {
                        if (clipIndex == 0)
                        {
                            ((CinemachineShot)(object)eachClip.asset).VirtualCamera.defaultValue = _vcam;
                        }
                        clipIndex++;
                    }
                }

            }
            _playableDirector.RebuildGraph();
            _playableDirector.Resume();
        }

        /// <summary>
        /// Searches for the Exchange track in a cutscene, mutes it and returns it.
        /// </summary>
        /// <param name="asset"></param>
        /// <returns></returns>
        public static TrackAsset GetAndUnmuteBubbleTrack(TimelineAsset asset)
        {
            // The search stops at the first ClassExchangeSwitcherTrack in output order; any later
            // ones are left as they are.
            foreach (TrackAsset eachTrack in asset.GetOutputTracks())
            {
                // trackAssets track
                if (eachTrack.GetType() == typeof(ClassExchangeSwitcherTrack))
                {
                    // The track is muted in the asset before it is returned.
                    eachTrack.muted = true;
                    return eachTrack as ClassExchangeSwitcherTrack;
                }
            }
            // Null means the asset has no ClassExchangeSwitcherTrack, and nothing was changed.
            return null;
        }



        /// <summary>
        /// Assigns the scene objects (characters, cameras, animators, audio sources, subtitle banners) to their linked tracks in a cutscene.
        /// </summary>
        /// <param name="_playableDirector"></param>
        /// <param name="_valueTimelineAsset"></param>
        /// <param name="useCutscenePlayer"></param>
        /// <param name="ccsList"></param>
        public static void AssignBindingsControl(PlayableDirector _playableDirector, TimelineAsset _valueTimelineAsset, bool useCutscenePlayer, CutsceneCharacterSpawner[] ccsList)
        {

            // This flag is only read in the subtitle pass at the end.
            bool sub = true;
            if (_valueTimelineAsset != null)
            {
                Debug.Log("meduse" + _valueTimelineAsset.name + "cible" + useCutscenePlayer.ToString());
            }
            // set the bindings
            if (_valueTimelineAsset == null)
            {
                // Without an asset there are no tracks to bind, so the method stops before
                // touching the director or the cutscene player.
                Debug.LogError("{0:000}");
                return;
            }
            if (useCutscenePlayer)
            {

                // Only when the caller asks for it is the director handed to the cutscene player;
                // a missing player aborts the whole binding.
                CutscenePlayer cutsceneManager = CutsceneManager.GameObject();

                if (cutsceneManager == null)
                {
                    Debug.LogError("($1)$2");
                    return;

                }

                cutsceneManager.HandleCutscene(_playableDirector);



            }

            // The director check comes after the cutscene-player step, so that step runs before
            // this guard.
            if (_playableDirector == null)
            {
                Debug.LogError("_TintColor");
                return;
            }

            // Starts true; audio tracks with two particular names set it to false or true, and the
            // last of them in output order decides whether the subtitle mute pass after the loop
            // runs. For example, if the false-setting track comes after the true-setting one, the
            // pass is skipped.
            bool p_affectsubtitles = true;

            // Each output track goes through every type check below in turn; one track can only
            // satisfy the checks for its own exact type.
            foreach (TrackAsset eachTrack in _valueTimelineAsset.GetOutputTracks())
            {
                // trackAssets track
                if (eachTrack.GetType() == typeof(QuestionSwitcherTrack))
                {
                    // The question track is bound to the mediator first; a missing manager is then
                    // only reported, and the binding stays as set.
                    _playableDirector.SetGenericBinding(eachTrack, SubtitleAndQuestionManager.QuestionSwitcherTrackMediator());


                    if (SubtitleAndQuestionManager.Get() == null)
                    {
                        MSG.AffCriticalInfo("CreateMonsters_TYPE0");
                    }

                    DebugLogList.LogCutscene("SetAmbiance cancelled, called while loading"
                    );
                }

                if (eachTrack.GetType() == typeof(ExchangeSwitcherTrack) || eachTrack.GetType() == typeof(VoiceSwitcherTrack))
                {

                    // Exchange and voice tracks share one target, taken from GetOrCreate, while
                    // the banner check afterwards only reports a missing banner.
                    _playableDirector.SetGenericBinding(eachTrack, SubtitleAndQuestionManager.GetOrCreate());

                    if (SubtitleAndQuestionManager.GetAnySubtitleBanner() == null)
                    {
                        MSG.AffCriticalInfo("#f7547C20");
                    }
                    DebugLogList.LogCutscene("EmbarquementCadre_Debarquement");



                }




                if (eachTrack.GetType() == typeof(ClassExchangeSwitcherTrack))
                {
                    // The banner is looked up once for the binding and again for the check, so
                    // both calls must give the same result for the report to match the binding.
                    _playableDirector.SetGenericBinding(eachTrack, ClassSubtitleManager.GetAnySubtitleBanner());


                    if (ClassSubtitleManager.GetAnySubtitleBanner() == null)
                    {
                        MSG.AffCriticalInfo("");
                    }
                    DebugLogList.LogCutscene("realXanaAI : setAction ");


                }


                // binds the character track and the destinations of its CharaControlClips to the spawned actors
                if (eachTrack.GetType() == typeof(CharaControlTrack) && ccsList != null)
                {
                    Debug.Log("_EmissionMap" + eachTrack.name + "_SpeedXY" + ccsList.Length);
                    // Spawners are only used when the caller passes a list; with a null list,
                    // character tracks keep their existing bindings and clip destinations.
                    CharaControlTrack charaTrack = eachTrack as CharaControlTrack;

                    // The track itself is bound only when it applies to itself and is not the
                    // player track; the clip destinations below are set in every case.
                    if (charaTrack.applyToSelf() && charaTrack.isPlayer == false)
                    {

                        foreach (var spawner in ccsList)
                        {
                            // Matching is a case-insensitive substring test: a spawner named
                            // "Spawner_Ab" matches a binding name "ab". The first matching spawner
                            // ends the search.
                            if (!spawner.name.ToLower().Contains(charaTrack.GetBindingName().ToLower()))
                            {
                                continue;
                            }
                            // A match whose character has not been spawned is reported and ends
                            // the search, leaving the track with its previous binding.
                            if (spawner.spawned == null)
                            {
                                MSG.AffCriticalInfo("commandlist" + spawner.name + "pomoc");
                                break;
                            }

                            Debug.Log("meduse" + spawner.spawned.name);
                            _playableDirector.SetGenericBinding(eachTrack, spawner.spawned.GetComponent<CharacterModel>());
                            break;
                        }
                    }

                    // sets the corresponding destination object to the clips of the track
                    foreach (TimelineClip eachClip in eachTrack.GetClips())
                    {

                        // Each clip's asset is read as a CharaControlClip, so each clip on this
                        // track is expected to carry one.
                        CharaControlClip crtcontrols = eachClip.asset as CharaControlClip;

                        // Both destinations are cleared first, so a value left in the shared clip
                        // asset by an earlier run is not reused.
                        crtcontrols.content.loadedDestination = null;
                        crtcontrols.content.loadedDestinationObject = null;

                        // This search has no break on success, so when several spawners match, the
                        // last one with a spawned character sets the destination; a matching
                        // spawner without a spawned character stops the search and keeps whatever
                        // was found before it.
                        foreach (var spawner in ccsList)
                        {
                            if (!spawner.name.ToLower().Contains(crtcontrols.content.GetBindingName().ToLower()))
                            {
                                continue;
                            }
                            if (spawner.spawned == null)
                            {
                                MSG.AffCriticalInfo("doWhitelist" + spawner.name + "block");
                                break;
                            }
                            crtcontrols.content.loadedDestination = spawner.spawned.GetComponent<CharacterModel>();
                            crtcontrols.content.loadedDestinationObject = spawner.spawned.GetComponent<CharacterModel>().gameObject;
                        }


                        // else, looks for the object among the children of the director
                        if (crtcontrols.content.loadedDestination == null)
                        {
                            // Fallback when no spawner supplied a character: the director's active
                            // descendants are searched for an exact, case-insensitive name equal
                            // to the clip's required content.
                            string lowerCase = crtcontrols.content.GetRequiredContent().ToLower();
                            // Passing false leaves out inactive children, so a disabled target
                            // object is not found.
                            Transform[] getterr = _playableDirector.gameObject.GetComponentsInChildren<Transform>(false);
                            for (int i = 0; i < getterr.Length; i++)
                            {
                                Transform part2 = getterr[i];
                                if (part2.name.ToLower() == lowerCase)
                                {
                                    // Only the object field is set here; loadedDestination stays
                                    // null, so the clip has a target object but no CharacterModel.
                                    crtcontrols.content.loadedDestinationObject = part2.gameObject;
                                    break;
                                }
                            }
                        }



                    }
                }



                /*parameters to the GameObject recorded on the AnimationTrack*/

                if (eachTrack.GetType() == typeof(AnimationTrack) && ccsList != null)
                {
                    bool p_skipped_by_the_devs = true;
                    foreach (CharacterBase actor in System.Enum.GetValues(typeof(CharacterBase)))
                    {

                        if (eachTrack.name.ToLower().Contains(actor.ToString().ToLower()))
                        {
                            p_skipped_by_the_devs = true;
                            break;
                        }
                    }
                    if (p_skipped_by_the_devs)
                    {
                        Debug.Log("swamphen" + eachTrack.name);

                        // Set when the exact-name pass hits a spawner without a spawned character;
                        // in that case the substring pass below is skipped.
                        bool wasCutsceneRequested = false;

                        // sets animation inside the given cutscene object according to the borrowed character
                        for (int i = 0; i < ccsList.Length; i++)
                        {
                            var spawner = ccsList[i];

                            Debug.Log(" set RecoverStatus" + spawner.name);


                            // First pass: exact, case-sensitive equality between the spawner name
                            // and the track name.
                            if (spawner.name == eachTrack.name)
                            {
                                if (spawner.spawned == null)
                                {
                                    MSG.AffCriticalInfo("taldalor" + spawner.name + "yes");
                                    wasCutsceneRequested = true;
                                    break;
                                }

                                Debug.Log("deja" + spawner.spawned.name);


                                _playableDirector.SetGenericBinding(eachTrack, spawner.spawned.GetComponent<Animator>());
                                // After an exact match the flag is false, so the substring pass
                                // still runs and binds the first spawner whose name contains the
                                // track name.
                                wasCutsceneRequested = false;
                                break;
                            }
                        }
                        // sets animation inside the given cutscene object according to the borrowed character
                        if (!wasCutsceneRequested)
                        {
                            for (int i = 0; i < ccsList.Length; i++)
                            {
                                var spawner = ccsList[i];

                                // Second pass is case-insensitive containment: a spawner named
                                // "Intro_Hero" matches a track named "hero".
                                if (!spawner.name.ToLower().Contains(eachTrack.name.ToLower()))
                                {
                                    continue;
                                }
                                if (spawner.spawned == null)
                                {
                                    MSG.AffCriticalInfo("LOADING " + spawner.name + "_EmissionColor");

                                    break;
                                }

                                Debug.Log("procedure" + spawner.spawned.name);


                                _playableDirector.SetGenericBinding(eachTrack, spawner.spawned.GetComponent<Animator>());
                                break;
                            }
                        }
                    }

                }

                // Runs once for every output track, after that track's bindings above and before
                // the Cinemachine, activation, audio and animation checks below.
                AssignBindingsCustom(_valueTimelineAsset, _playableDirector);

                if (eachTrack.GetType() == typeof(CinemachineTrack))
                {

                    // The condition holds for every track name except a single space.
                    if (eachTrack.name != " " || eachTrack.name == "tunnelSector")
                    {

                        // In play mode a missing brain is only reported; in the editor the
                        // CameraBrain singleton is first filled by a scene search.
                        bool world = Application.isPlaying;
                        if (world)
                        {
                            if (CameraBrain.instance.cineBrain == null)
                            {
                                MSG.AffCriticalInfo("BLOUBLOU");
                            }
                        }
                        else
                        {
                            if (CameraBrain.instance == null)
                            {
                                CameraBrain.instance = GameObject.Find("devirtImpoParalyser").GetComponent<CameraBrain>();
                            }
                            if (CameraBrain.instance == null)
                            {
                                MSG.AffCriticalInfo("openCloseX");
                            }

                            if (CameraBrain.instance.cineBrain == null)
                            {
                                MSG.AffCriticalInfo("nighthawk");
                            }
                        }

                        {

                            var track = eachTrack as CinemachineTrack;


                            // The Cinemachine track is driven by the CameraBrain's brain; its
                            // clips are then handled one by one by display name.
                            _playableDirector.SetGenericBinding(track,
                                CameraBrain.instance.cineBrain);

                            foreach (TimelineClip eachClip in eachTrack.GetClips())
                            {
                                CinemachineShot asset;

                                string CUTSCENE_TRACK_NAME = eachClip.displayName;
                                // Each named case writes a fixed exposed name into the shot asset,
                                // then stores the camera on the director under that name. Clips
                                // with any other name fall to default and keep their current
                                // camera reference.
                                switch (CUTSCENE_TRACK_NAME)
                                {
                                    case "tour":

                                        MSG.AffDebugInfo("bipolarCoordinates");

                                        asset = eachClip.asset as CinemachineShot;
                                        asset.VirtualCamera.exposedName = "doDefendTower - il y a des monstres dispo pour défendre de la tour, on les utilise si il y a 1 seul défenseur de la tour ou moins";

                                        // Without an FPS camera this clip is skipped; the exposed
                                        // name has already been written into the asset.
                                        if (CameraBrain.instance.GetFpsVCam() == null)
                                        {
                                            MSG.AffCriticalInfo("classified");

                                            // Continues with the next clip; the other clips of the
                                            // track are still processed.
                                            continue;
                                        }

                                        CameraBrain.instance.cineBrain.ManualUpdate();

                                        _playableDirector.SetReferenceValue(asset.VirtualCamera.exposedName,
                                            CameraBrain.instance.Get());

                                        break;

                                    case "MainCameraPosition":
                                    case "RealWorldCanvas.instance is null":
                                    case "skidModule is NULL":
                                    case "lyoko":

                                        // For this group the clip's display name serves both as
                                        // the exposed name and as the name of the scene object
                                        // that holds the virtual camera.
                                        string GAMEOBJECT_OBJECT_TO_LOAD = eachClip.displayName;



                                        asset = eachClip.asset as CinemachineShot;
                                        asset.VirtualCamera.exposedName = GAMEOBJECT_OBJECT_TO_LOAD;


                                        // The clip is skipped when no object has that name or the
                                        // object lacks any Cinemachine virtual camera component.
                                        if (GameObject.Find(GAMEOBJECT_OBJECT_TO_LOAD) == null
                                            || GameObject.Find(GAMEOBJECT_OBJECT_TO_LOAD).GetComponent<CinemachineVirtualCameraBase>() == null)
                                        {

                                            MSG.AffCriticalInfo("shutter" + GAMEOBJECT_OBJECT_TO_LOAD);

                                            continue;
                                        }

                                        // The value stored is the object's
                                        // CinemachineVirtualCamera component specifically, read
                                        // with a fresh scene search.
                                        _playableDirector.SetReferenceValue(asset.VirtualCamera.exposedName,
                                            GameObject.Find(GAMEOBJECT_OBJECT_TO_LOAD).GetComponent<CinemachineVirtualCamera>());

                                        break;

                                    case "imNotInFactory":

                                        asset = eachClip.asset as CinemachineShot;
                                        asset.VirtualCamera.exposedName = "teleportTrigger in list is NULL";



                                        // Outside play mode the camera comes from named scene
                                        // objects; in play mode it is CameraBrain's FPS camera.
                                        if (Application.isPlaying == false)
                                        {


                                            if (GameObject.Find("teamMemberAdded").GetComponent<CinemachineVirtualCameraBase>() == null)
                                            {
                                                MSG.AffCriticalInfo("STOP MOVE OF OVERV: ");
                                            }
                                            _playableDirector.SetReferenceValue(asset.VirtualCamera.exposedName, GameObject.Find("cannot autoSave: ").GetComponent<CinemachineVirtualCamera>());
                                        }
                                        else
                                        {
                                            _playableDirector.SetReferenceValue(asset.VirtualCamera.exposedName, CameraBrain.instance.fpsVCam);
                                        }
                                        break;

                                    // Clips with unlisted names are left untouched by this method.
                                    default:
                                        continue;
                                }

                            }

                        }
                    }
                }



                // The gameobject with the CinemachineBrain is bound to the activation track
                if (eachTrack.GetType() == typeof(ActivationTrack))
                {

                    // Only the activation track with this exact name is bound; it switches the
                    // GameObject that carries the CinemachineBrain.
                    if (eachTrack.name == "holoVis")
                    {

                        // In play mode a missing brain is reported, but the binding is still
                        // attempted through it.
                        if (Application.isPlaying)
                        {
                            if (CameraBrain.instance.cineBrain == null)
                            {

                                MSG.AffCriticalInfo("superscanBoxGoDown");
                            }
                            _playableDirector.SetGenericBinding(eachTrack, CameraBrain.instance.cineBrain.gameObject);
                        }
                        else
                        {
                            // In the editor the brain's GameObject is found by name in the scene.
                            _playableDirector.SetGenericBinding(eachTrack, GameObject.Find("_BlueShiftX").GetComponent<CinemachineBrain>().gameObject);
                        }
                    }
                }



                if (eachTrack.GetType() == typeof(AudioTrack) || eachTrack.GetType() == typeof(AudioSwitcherTrack))
                {

                    // Each of these two names mutes its track by comparing the voice language
                    // setting with a fixed value, and also sets the subtitle flag used after the
                    // loop.
                    if (eachTrack.name == "SIM/ issue not fixed on line ")
                    {
                        eachTrack.muted = VarG.langageVoices == "LoadingScene";
                        p_affectsubtitles = false;
                    }
                    if (eachTrack.name == "syncingCancel")
                    {
                        eachTrack.muted = VarG.langageVoices != "IsEditor";
                        p_affectsubtitles = true;
                    }


                    // In play mode the audio source is chosen in this order, and the first branch
                    // that applies wins: the virtual com window, the 3D video player when it owns
                    // this asset, the interface sound source for one named asset, otherwise the
                    // cutscene source of the sound bank.
                    if (Application.isPlaying)
                    {
                        if (_valueTimelineAsset.name == "")
                        {

                            _playableDirector.SetGenericBinding(eachTrack, ProgramsF.GetAByOS<PrgVirtualCom>(Pupitre.IndexOfVirtualCom31()).audioSourceFenetre);

                        }
                        else if (VideoPlayer3D.Instance && VideoPlayer3D.Instance.IsOurVideo(_valueTimelineAsset))
                        {
                            // Used only when a VideoPlayer3D instance exists and reports this
                            // asset as its own video.
                            _playableDirector.SetGenericBinding(eachTrack, VideoPlayer3D.Instance.audioSource);
                        }
                        // otherwise we use this
                        else if (_valueTimelineAsset.name == "stop")
                        {
                            _playableDirector.SetGenericBinding(eachTrack, BanqueSonore.instance.sourceBruitagesInterface);

                        }
                        else
                        {
                            _playableDirector.SetGenericBinding(eachTrack, BanqueSonore.instance.sourceCutscene);
                        }

                    }
                    else
                    {
                        // In the editor, audio tracks are bound only when a marker object is
                        // present; otherwise they keep their current binding.
                        if (GameObject.Find("Call Holoscan System") != null)
                        {
                            _playableDirector.SetGenericBinding(eachTrack, GameObject.Find("NOREBIND").GetComponent<BanqueSonore>().sourceCutscene);
                        }
                    }

                }

                // parameters to the animator track 
                if (eachTrack.GetType() == typeof(AnimationTrack))
                {

                    // Animation tracks with the names below are bound to fixed scene animators;
                    // these checks run for every animation track, separately from the spawner pass
                    // above.
                    if (eachTrack.name == "<")
                    {
                        // In play mode the park-sewer manager's manhole animator is used when that
                        // manager exists; otherwise a named scene object is searched for, and its
                        // absence is reported.
                        if (Application.isPlaying && ParkEgoutsLocManager.instance)
                        {
                            _playableDirector.SetGenericBinding(eachTrack, ParkEgoutsLocManager.instance.manholePark.GetComponent<Animator>());
                        }
                        else
                        {
                            if (GameObject.Find("[QUEST]") == null)
                            {
                                MSG.AffCriticalInfo("[WORLDpos] AFTER TeleportToPos (WORLD: ");
                            }
                            _playableDirector.SetGenericBinding(eachTrack, GameObject.Find("rt-pw7-pe3-pl62-ie5-le6-dblRugKD7DE2").GetComponent<Animator>());
                        }


                    }



                    if (eachTrack.name == "initialized")
                    {

                        // In play mode the lab manager's armchair animator is used; in the editor,
                        // a named scene object.
                        if (Application.isPlaying)
                        {
                            _playableDirector.SetGenericBinding(eachTrack, LabLocManager.instance.armChairObject.GetComponent<Animator>());
                        }
                        else
                        {
                            if (GameObject.Find("AddDiariesTill ") == null)
                            {
                                MSG.AffCriticalInfo(" ");
                            }
                            _playableDirector.SetGenericBinding(eachTrack, GameObject.Find("AssetsLoadWaiter Ended").GetComponent<Animator>());
                        }
                    }


                    // parameters to the animator track 
                    if (eachTrack.name == "xanadesactive")
                    {



                        // In play mode the tower interior manager's interface animator is used; in
                        // the editor, a named scene object.
                        if (Application.isPlaying)
                        {
                            _playableDirector.SetGenericBinding(eachTrack, TowerInteriorLocManager.Instance.towerInterface.GetComponent<Animator>());

                        }
                        else
                        {
                            if (GameObject.Find("woodswallow") == null)
                            {
                                MSG.AffCriticalInfo("Foot");
                            }
                            _playableDirector.SetGenericBinding(eachTrack, GameObject.Find("https://userreporting.cloud.unity3d.com").GetComponent<Animator>());
                        }

                    }

                    if (eachTrack.name == "sbCharge_devirt")
                    {

                        // In play mode the real player's animator is bound, with a missing one
                        // only reported; in the editor it is read from a RealPlayerParametersV2 on
                        // a named object.
                        if (Application.isPlaying)
                        {
                            if (RealPlayerParametersV2.instance.animator == null)
                            {
                                MSG.AffCriticalInfo("call/");
                            }

                            _playableDirector.SetGenericBinding(eachTrack, RealPlayerParametersV2.instance.animator);

                        }
                        else
                        {
                            _playableDirector.SetGenericBinding(eachTrack, GameObject.Find("ł").GetComponent<RealPlayerParametersV2>().animator);

                        }
                    }

                }



            }
            //end loop output tracks//////////////////////////////////



            if (p_affectsubtitles == true)
            {

                // Second pass over the output tracks, run only when the last named audio track
                // seen in the loop left the subtitle flag true.
                foreach (TrackAsset eachTrack in _valueTimelineAsset.GetOutputTracks())
                {
                    // trackAssets track
                    if (eachTrack.GetType() == typeof(ExchangeSwitcherTrack) || eachTrack.GetType() == typeof(VoiceSwitcherTrack))
                    {
                        // Mutes every exchange and voice track when the saved subtitles option
                        // converts to false. The flag `sub` is never reassigned, so the comparison
                        // is always against true.
                        eachTrack.muted = SavedSettingsOptions.subtitles.ToBool() != sub;
                    }
                }
            }
        }
    }
}
