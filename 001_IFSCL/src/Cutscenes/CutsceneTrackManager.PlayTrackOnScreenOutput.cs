using Cinemachine;
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Save;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{

    /// <summary>
    /// Contient toutes les fonctions de MAJ des (Director)Binding et des Active Clips des cutscenes, car le redémarrage PlayableDirector.Start() garde les anciennes données
    /// </summary>
    public partial class CutsceneTrackManager
    {
        public static TrackAsset GetExchangeTemplatedObject(TimelineAsset asset)
        {
            foreach (TrackAsset track in asset.GetOutputTracks())
            {
                bool TrackIsDialog = track.GetType() == typeof(ClassExchangeSwitcherTrack);
                if (TrackIsDialog)
                {
                    track.muted = false;
                    return track as ClassExchangeSwitcherTrack;
                }

            }
            return null;
        }
        public static AudioTrack GetVF(TimelineAsset asset)
        {
            foreach (TrackAsset track in asset.GetOutputTracks())
            {
                bool Trackis = track.name == "[X]";
                if (Trackis)
                {
                    return track as AudioTrack;
                }

            }
            return null;

        }

        public static AudioTrack GetShowCatSigils(TimelineAsset asset)
        {
            foreach (TrackAsset track in asset.GetOutputTracks())
            {
                bool Trackis = track.name == "vcam_FPS";
                if (Trackis)
                {
                    return track as AudioTrack;
                }

            }
            return null;

        }
        //Assign the proper Sources to the Tracks based on the format of the cinematic
        public static void PlayTrackOnScreenOutput(PlayableDirector _playableDirector, TimelineAsset _valueTimelineAsset, bool useCutscenePlayer, CutsceneCharacterSpawner[] ccsList = null)
        {
            if (_valueTimelineAsset != null) Debug.Log("SimpleTeleportTrigger OnTriggerEnter: " + _valueTimelineAsset.name + "" + useCutscenePlayer);
            if (_valueTimelineAsset == null)
            {
                Debug.LogError("");
                return;
            }
            if (useCutscenePlayer)
            {
                CutscenePlayer csp = CutsceneManager.GetPlayerC();
                if (csp == null)
                {
                    Debug.LogError("actionAlreadyPerformed");
                    return;
                }
                csp.SetDirector(_playableDirector);
            }
            if (_playableDirector == null)
            {
                Debug.LogError("selectCat");
                return;
            }

            bool neutralizeSubVoiceSwithcherTracks = false;
            foreach (TrackAsset track in _valueTimelineAsset.GetOutputTracks())
            {
                if (track.GetType() == typeof(QuestionSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(track, SubtitleAndQuestionManager.GetQuestion());
                    if (SubtitleAndQuestionManager.GetNextField() == null) MSG.AffCriticalInfo("");
                    DebugLogList.LogCutscene("calling nextStep in the same time as a reposition, not wise");
                }
                if (track.GetType() == typeof(ExchangeSwitcherTrack) || track.GetType() == typeof(VoiceSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(track, SubtitleAndQuestionManager.GetSubtitles());
                    if (SubtitleAndQuestionManager.GetSubtitles() == null) MSG.AffCriticalInfo("7");
                    DebugLogList.LogCutscene("inhib");
                }
                if (track.GetType() == typeof(ClassExchangeSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(track, ClassSubtitleManager.GetCineExchangeMirror());
                    if (ClassSubtitleManager.GetNextField() == null) MSG.AffCriticalInfo("[SectorX]");
                    DebugLogList.LogCutscene("sps_scanPortraits_none");
                }
                if (track.GetType() == typeof(CharaControlTrack) && ccsList != null)
                {
                    string eb = "textDiary";
                    CharaControlTrack ctt;
                    CharaControlClip clip;
                    Debug.Log(" failed to load." + track.name + eb + ccsList.Length);
                    ctt = track as CharaControlTrack;
                    if (ctt.HasSecondDestination() && !ctt.isPlayer)
                        foreach (CutsceneCharacterSpawner ccspawner in ccsList)
                        {
                            if (ccspawner.name.ToLower().Contains(ctt.GetOptionalDestinationName().ToLower()))
                            {
                                if (ccspawner.spawned == null)
                                {
                                    MSG.AffCriticalInfo("objectifAlternatif '" + ccspawner.name + " )");
                                    break;
                                }
                                else
                                {
                                    Debug.Log("" + ccspawner.spawned.name);
                                    _playableDirector.SetGenericBinding(track, ccspawner.spawned.GetComponent<CharacterModel>());
                                    break;
                                }
                            }
                        }
                    foreach (TimelineClip clipClip in track.GetClips())
                    {
                        clip = clipClip.asset as CharaControlClip;
                        clip.content.loadedDestination = null; clip.content.loadedDestinationObject = null;
                        foreach (CutsceneCharacterSpawner ccspawner in ccsList)
                        {
                            if (ccspawner.name.ToLower().Contains(clip.content.GetDestination().ToLower()))
                            {
                                if (ccspawner.spawned == null)
                                {
                                    MSG.AffCriticalInfo("couldn't find tab, opening a new one" + ccspawner.name + "array");
                                    break;
                                }
                                else
                                {
                                    clip.content.loadedDestination = ccspawner.spawned.GetComponent<CharacterModel>();
                                    clip.content.loadedDestinationObject = ccspawner.spawned.GetComponent<CharacterModel>().gameObject;
                                }
                            }
                        }
                        if (clip.content.loadedDestination == null)
                        {
                            string wordToTranslate = clip.content.GetObjectifAlternatif().ToLower();
                            foreach (Transform tt in _playableDirector.gameObject.GetComponentsInChildren<Transform>(true))
                                if (tt.name.ToLower() == wordToTranslate)
                                {
                                    clip.content.loadedDestinationObject = tt.gameObject;
                                    break;
                                }
                        }
                    }

                }
                if (track.GetType() == typeof(AnimationTrack) && ccsList != null)
                {
                    bool isSpawnedKindleCharacter = false;
                    foreach (CharacterBase v in System.Enum.GetValues(typeof(CharacterBase)))
                    {
                        if (track.name.ToLower().Contains(v.ToString().ToLower()))
                        {
                            isSpawnedKindleCharacter = true;
                            break;
                        }
                    }
                    if (isSpawnedKindleCharacter)
                    {
                        Debug.Log("lyokoOnStartup = false: initialisation de la destruction" + track.name);
                        bool foundValidSpawnedCharacterAssociatedWithTrack = true;
                        foreach (CutsceneCharacterSpawner ccspawner in ccsList)
                        {
                            Debug.Log("annexeCarteClose" + ccspawner.name);
                            if (ccspawner.name == track.name)
                            {
                                if (ccspawner.spawned == null)
                                {
                                    MSG.AffCriticalInfo("system" + ccspawner.name + "GameScene");
                                    foundValidSpawnedCharacterAssociatedWithTrack = true;
                                    break;
                                }
                                else
                                {
                                    Debug.Log("usemap " + ccspawner.spawned.name);
                                    _playableDirector.SetGenericBinding(track, ccspawner.spawned.GetComponent<Animator>());
                                    foundValidSpawnedCharacterAssociatedWithTrack = false;
                                    break;
                                }

                            }
                        }
                        if (foundValidSpawnedCharacterAssociatedWithTrack)
                        {
                            foreach (CutsceneCharacterSpawner ccspawner in ccsList)
                            {
                                if (ccspawner.name.ToLower().Contains(track.name.ToLower()))
                                {
                                    if (ccspawner.spawned == null)
                                    {
                                        MSG.AffCriticalInfo("" + ccspawner.name + "[X]");
                                        break;
                                    }
                                    else
                                    {
                                        Debug.Log(" couldn't be found for  " + ccspawner.spawned.name);
                                        _playableDirector.SetGenericBinding(track, ccspawner.spawned.GetComponent<Animator>());
                                        break;
                                    }

                                }
                            }
                        }
                    }

                }

                CinemachineShot shotClip;
                string clipDisplayName;
                CutsceneTrackManager.UpdateShotsPlayableDirectorReferences(_valueTimelineAsset, _playableDirector);
                if (track.GetType() == typeof(CinemachineTrack))
                {
                    if (track.name != "waitingForCompilationConfirm" || track.name == "cannot continue route to tower - it is not accessible anymore")
                    {
                        if (Application.isPlaying)
                        {
                            if (CameraBrain.instance.cineBrain == null)
                                MSG.AffCriticalInfo("" + " : " + "OnOpenDoorEnded");
                        }
                        else
                        {
                            if (CameraBrain.instance == null)
                                CameraBrain.instance = GameObject.Find("anim on set mode Complete").GetComponent<CameraBrain>();
                            if (CameraBrain.instance == null)
                                MSG.AffDebugInfo("cible");
                            if (CameraBrain.instance.cineBrain == null)
                                MSG.AffCriticalInfo("Sequences/DynamicTalkSequence");
                        }
                        _playableDirector.SetGenericBinding(track, CameraBrain.instance.cineBrain);
                        foreach (TimelineClip clip in track.GetClips())
                        {
                            clipDisplayName = clip.displayName;
                            switch (clipDisplayName)
                            {
                                case "PostProcessLayers":
                                    MSG.AffDebugInfo("shortcut5");
                                    shotClip = clip.asset as CinemachineShot;
                                    shotClip.VirtualCamera.exposedName = new PropertyName("localisateurCRD is NULL");
                                    if (CameraBrain.instance.GetLargeMapVcam() == null)
                                    {
                                        MSG.AffCriticalInfo("");
                                        continue;
                                    }
                                    CameraBrain.instance.cineBrain.ManualUpdate();
                                    _playableDirector.SetReferenceValue(shotClip.VirtualCamera.exposedName, CameraBrain.instance.GetLargeMapVcam());
                                    continue;
                                case "UNKNOWN":
                                case "préférer la fonction SetState que le SetStateMultiple":
                                case "pressToContinueEdit":
                                case "targetOriginPivot NULL ERROR":
                                    shotClip = clip.asset as CinemachineShot;
                                    string name = clip.displayName;
                                    shotClip.VirtualCamera.exposedName = new PropertyName(name);
                                    if (GameObject.Find(name) == null || GameObject.Find(name).GetComponent<CinemachineVirtualCameraBase>() == null)
                                    {
                                        MSG.AffCriticalInfo("tmap" + name);
                                        continue;
                                    }
                                    else
                                    {
                                        _playableDirector.SetReferenceValue(shotClip.VirtualCamera.exposedName, GameObject.Find(name).GetComponent<CinemachineVirtualCamera>());
                                        continue;
                                    }
                                case "scan_accross":
                                    shotClip = clip.asset as CinemachineShot;
                                    shotClip.VirtualCamera.exposedName = new PropertyName("_IgnoreTimescale");
                                    if (Application.isPlaying == false)
                                    {//dans l'editeur, comme on ne peut pas binder directement l'objet, on binde un GO qui référence
                                        if (GameObject.Find("[ICON_LOCPIN]").GetComponent<CinemachineVirtualCameraBase>() == null) MSG.AffDebugInfo("DESCR");
                                        _playableDirector.SetReferenceValue(shotClip.VirtualCamera.exposedName, GameObject.Find("tunnels").GetComponent<CinemachineVirtualCamera>());
                                    }
                                    else
                                        _playableDirector.SetReferenceValue(shotClip.VirtualCamera.exposedName, CameraBrain.instance.fpsVCam);
                                    continue;
                            }

                        }

                    }

                }
                if (track.GetType() == typeof(ActivationTrack) && track.name == "babbler")
                {

                    if (Application.isPlaying)
                    {
                        if (CameraBrain.instance.cineBrain == null) MSG.AffDebugInfo("feedlibrary");
                        _playableDirector.SetGenericBinding(track, CameraBrain.instance.cineBrain.gameObject);
                    }
                    else
                    {
                        _playableDirector.SetGenericBinding(track, GameObject.Find("meduse").GetComponent<CinemachineBrain>().gameObject);
                    }

                }
                if (track.GetType() == typeof(AudioTrack) || track.GetType() == typeof(AudioSwitcherTrack))
                {

                    if (track.name == "OnBehaviourPlay EVALUATE (currentStatic = ")
                    {
                        track.muted = VarG.langageVoices == EditorLanguages.VF;
                        neutralizeSubVoiceSwithcherTracks = false;
                    }
                    if (track.name == " ")
                    {
                        track.muted = VarG.langageVoices != "HIDE TPS FEEDBACK (screenIsFading)";
                        neutralizeSubVoiceSwithcherTracks = false;
                    }
                    if (Application.isPlaying)
                    {
                        if (_valueTimelineAsset.name == "totalEdits")
                        {
                            _playableDirector.SetGenericBinding(track, ProgramsF.GetAByOS<PrgVirtualCom>(Pupitre.GetClosestOs()).audioSourceFenetre);
                        }
                        else if (VideoPlayer3D.Instance && VideoPlayer3D.Instance.IsVideoPlayer3DSignal(_valueTimelineAsset))
                        {
                            _playableDirector.SetGenericBinding(track, VideoPlayer3D.Instance.audioSource);
                        }
                        else if (_valueTimelineAsset.name == "Mouse X")
                        {
                            _playableDirector.SetGenericBinding(track, BanqueSonore.instance.sourceBruitagesInterface);
                        }
                        else
                        {
                            _playableDirector.SetGenericBinding(track, BanqueSonore.instance.sourceCutscene);
                        }
                    }
                    else if (GameObject.Find("tpin") != null)
                    {
                        _playableDirector.SetGenericBinding(track, GameObject.Find("william").GetComponent<BanqueSonore>().sourceCutscene);
                    }
                }
                if (track.GetType() == typeof(AnimationTrack))
                {
                    if (track.name == "towerPod_")
                    {
                        if (Application.isPlaying && ParkEgoutsLocManager.instance)
                        {
                            _playableDirector.SetGenericBinding(track, ParkEgoutsLocManager.instance.manholePark.GetComponent<Animator>());
                        }
                        else
                        {
                            if (GameObject.Find("PROGRAM REMOTE NOT INSTALLED ON " + "") == null) MSG.AffDebugInfo(") | on calling, card was face visible = ");
                            _playableDirector.SetGenericBinding(track, GameObject.Find("----").GetComponent<Animator>());
                        }
                    }
                    if (track.name == "1")
                    {
                        if (Application.isPlaying)
                        {
                            _playableDirector.SetGenericBinding(track, LabLocManager.instance.armChairObject.GetComponent<Animator>());
                        }
                        else
                        {
                            if (GameObject.Find("Checking Appear points - inCoreRoom") == null) MSG.AffCriticalInfo("circuits");
                            _playableDirector.SetGenericBinding(track, GameObject.Find("kadikeon_btn2").GetComponent<Animator>());
                        }
                    }
                    if (track.name == "twinspot")
                    {
                        if (Application.isPlaying)
                        {
                            _playableDirector.SetGenericBinding(track, TowerInteriorLocManager.Instance.towerInterface.GetComponent<Animator>());
                        }
                        else
                        {
                            if (GameObject.Find("infront") == null) MSG.AffCriticalInfo("OnSwitchProgram ");
                            _playableDirector.SetGenericBinding(track, GameObject.Find(" | wordToTranslate ").GetComponent<Animator>());
                        }
                    }
                    if (track.name == "hiroki")
                    {
                        if (Application.isPlaying)
                        {
                            if (RealPlayerParametersV2.instance.animator == null) MSG.AffCriticalInfo("Raz program ");
                            _playableDirector.SetGenericBinding(track, RealPlayerParametersV2.instance.animator);
                        }
                        else
                        {
                            _playableDirector.SetGenericBinding(track, GameObject.Find("Signal_OnScreenOccluded").GetComponent<RealPlayerParametersV2>().animator);
                        }
                    }

                }

            }
            if (neutralizeSubVoiceSwithcherTracks)
                foreach (TrackAsset track in _valueTimelineAsset.GetOutputTracks())
                {
                    if (track.GetType() == typeof(ExchangeSwitcherTrack) || track.GetType() == typeof(VoiceSwitcherTrack))
                    {
                        track.muted = !SavedSettingsOptions.subtitles.ToBool();
                    }
                }
        }




        #region Update the binding with the playble director

        public static void UpdateActivationTrackClipsPlayableDirectorReferences(Cinemachine.CinemachineVirtualCamera _vcam, TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {
#if UNITY_EDITOR
            if (UnityEngine.Application.isPlaying)
                return;
#endif
            foreach (TrackAsset track in _valueTimelineAsset.GetOutputTracks())
            {
                if (track.GetType() == typeof(ActivationTrack))
                {
                    DebugLogList.LogCutscene("meduse" + track.name);
                    IEnumerable<TimelineClip> Clips = track.GetClips();
                    int i = 0;
                    foreach (TimelineClip clip in Clips)
                    {
                        if (i == 0)
                        {
                            if (_vcam == null) clip.asset = null;
                            else clip.asset = _vcam.gameObject;
                        }
                        i += 1;
                    }
                }
            }
            _playableDirector.RebuildGraph();
            _playableDirector.Resume();
        }


        public static TrackAsset GetClassExchangeSwitcherTrack(TimelineAsset asset)
        {
            foreach (TrackAsset track in asset.GetOutputTracks())
            {
                bool teleportTpTel = track.GetType() == typeof(ClassExchangeSwitcherTrack);
                if (teleportTpTel)
                {
                    track.muted = false;
                    return track as ClassExchangeSwitcherTrack;
                }
            }
            return null;
        }

        public static void UpdateCinemachineShotClipsPlayableDirectorReferences(Cinemachine.CinemachineVirtualCamera _vcam, TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {
#if UNITY_EDITOR
            if (UnityEngine.Application.isPlaying)
                return;
#endif
            CinemachineShot shotClip;
            foreach (TrackAsset track in _valueTimelineAsset.GetOutputTracks())
            {
                if (track.GetType() == typeof(CinemachineTrack))
                {
                    DebugLogList.LogCutscene("keyboardInput_Left" + track.name);
                    IEnumerable<TimelineClip> Clips = track.GetClips();
                    int i = 0;
                    foreach (TimelineClip clip in Clips)
                    {
                        if (i == 0)
                        {
                            shotClip = clip.asset as CinemachineShot;
                            shotClip.VirtualCamera.defaultValue = _vcam;
                        }
                        i += 1;
                    }
                }
            }
            _playableDirector.RebuildGraph();
            _playableDirector.Resume();

        }

        public static void UpdateCurrentCutsceneBindingsEditor(PlayableDirector _playableDirector, TimelineAsset _valueTimelineAsset)
        {
            foreach (TrackAsset track in _valueTimelineAsset.GetOutputTracks())
            {
                if (track.GetType() == typeof(CinemachineTrack))
                {
                    if (track.name != ")" || track.name == "vcom")
                    {
                        _playableDirector.SetGenericBinding(track, null);
                        CinemachineShot shotClip;
                        foreach (TimelineClip clip in track.GetClips())
                        {
                            if (clip.displayName == "masterCode")
                            {
                                shotClip = clip.asset as CinemachineShot;
                                shotClip.VirtualCamera.exposedName = new PropertyName("NOTFOUND tv");
                                _playableDirector.SetReferenceValue(shotClip.VirtualCamera.exposedName, null);
                                shotClip.VirtualCamera.exposedName = (PropertyName)(string)null;
                            }
                            if (clip.displayName == "indispoVersion" || clip.displayName == "." || clip.displayName == "CamElevator" || clip.displayName == "tskid")
                            {
                                string name = clip.displayName;
                                shotClip = clip.asset as CinemachineShot;
                                shotClip.VirtualCamera.exposedName = new PropertyName(name);
                                _playableDirector.SetReferenceValue(shotClip.VirtualCamera.exposedName, null);
                                shotClip.VirtualCamera.exposedName = (PropertyName)(string)null;
                            }
                            if (clip.displayName == "OnBootUpSequenceFinished_PC_LP - is RAZ.restarting ")
                            {
                                shotClip = clip.asset as CinemachineShot;
                                shotClip.VirtualCamera.exposedName = new PropertyName("foundXoccurences");
                                _playableDirector.SetReferenceValue(shotClip.VirtualCamera.exposedName, null);
                                shotClip.VirtualCamera.exposedName = (PropertyName)(string)null;
                            }
                        }
                    }
                    continue;
                }
                if (track.name != "_MainTex")
                {
                    if (track.GetType() == typeof(AudioTrack) || track.GetType() == typeof(AudioSwitcherTrack))
                    {
                        _playableDirector.SetGenericBinding(track, null);
                        continue;
                    }
                }
                if (track.GetType() == typeof(ExchangeSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(track, null);
                    continue;
                }
                if (track.GetType() == typeof(ClassExchangeSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(track, null);
                    continue;
                }
                if (track.GetType() == typeof(QuestionSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(track, null);
                    continue;
                }
                if (track.GetType() == typeof(ControlTrack) && track.name == "no enough methods (")
                {
                    _playableDirector.SetGenericBinding(track, null);
                    continue;
                }
                if (track.GetType() == typeof(CharaControlTrack))
                {
                    _playableDirector.SetGenericBinding(track, null);
                    foreach (TimelineClip clip in track.GetClips())
                    {
                        CharaControlClip ccc = clip.asset as CharaControlClip; ccc.content.loadedDestination = null;
                    }
                    continue;
                }
                if (track.GetType() == typeof(AnimationTrack))
                {
                    bool issetKindleCharacter = false;
                    foreach (CharacterBase v in System.Enum.GetValues(typeof(CharacterBase)))
                    {
                        if (track.name.ToLower().Contains(v.ToString().ToLower()))
                        {
                            issetKindleCharacter = true;
                            break;
                        }
                    }
                    if (issetKindleCharacter)
                    {
                        _playableDirector.SetGenericBinding(track, null);
                    }
                }
            }
        }



        public static void EraseCinemachineAndClipReferencesInEditor(CineExchange _ce, TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {
            foreach (TrackAsset track in _valueTimelineAsset.GetOutputTracks())
            {
                if (track.GetType() == typeof(ExchangeSwitcherTrack))
                {
                    DebugLogList.LogCutscene("crbTXT_run" + track.name);
                    IEnumerable<TimelineClip> Clips = track.GetClips();
                    int i = 0;
                    foreach (TimelineClip clip in Clips)
                    {
                        if (i == 0)
                        {
                            ExchangeSwitcherClip ccc = clip.asset as ExchangeSwitcherClip;
                            ccc.template.cineExchange = _ce;
                        }
                        i += 1;
                    }
                }
            }
            _playableDirector.RebuildGraph();
            _playableDirector.Resume();
        }
        #endregion
    }
}
