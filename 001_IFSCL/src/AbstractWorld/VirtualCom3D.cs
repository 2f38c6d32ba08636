/*
 * Drives a 3D character overlay for a virtual communication window by jumping a Timeline to named
 * markers while fading a shader property and a post-processing volume. DisplayAelita finds the
 * marker for a call type, remembers the program window that plays its sounds, and either restarts
 * or halts an idle coroutine. WaitForTalkInput checks the shared stopCr flag before each of its
 * scheduled calls. HideAelita reverses the fade, and the bye animation callback closes the program
 * windows.
 */
using System.Collections;
using System.Collections.Generic;
using IFSCL.Programs;
using EVVANO.RealWorld;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.UI;
using IFSCL.RealWorld;
using IFSCL.UI;
using UnityEngine.Rendering;
using DG.Tweening;
using IFSCL;
using Random = UnityEngine.Random;

namespace IFSCL.AbstractWorld
{
    public class VirtualCom3D : Camera3D_Manager
    {
        /// <summary>
        /// Assigned in Awake, so the most recently awakened instance is the one reachable here.
        /// </summary>
        public static VirtualCom3D Instance;

        public Image rawImg;
        public Volume ppVolume;
        public PlayableDirector playableDirector;
        public CallType latestCallType;
        public TimelineAsset timelineAelitaTalk;
        /// <summary>
        /// When true, WaitForTalkInput skips its remaining scheduled calls; it does not end the
        /// coroutine by itself.
        /// </summary>
        public bool stopCr;
        public AudioClip sfxShow;
        public AudioClip sfxHide;

        Coroutine co;

        /// <summary>
        /// Assigned only in DisplayAelita; the non-direct fades in both DisplayAelita and
        /// HideAelita play their sounds through it.
        /// </summary>
        PrgVirtualCom lastInstance;

        public override void Awake()
        {
            Instance = this;

            // A _FadeCharacter value of 0 means hidden and 1 means shown, so the character starts
            // hidden with the volume off.
            rawImg.material.SetFloat("_FadeCharacter", 0);
            ppVolume.enabled = false;
            ppVolume.weight = 0;
            latestCallType = CallType.none;
            base.Awake();
        }
        public void LoadFromSaveGame(double _time)
        {
            // Resumes the timeline at the saved time and then restarts the idle schedule.
            playableDirector.time = _time; //last timeline marker
            playableDirector.RebuildGraph();
            playableDirector.Play();
            OnHelloStart();
        }
        public void OnFaceClick()
        {
            if (RadialMenuV2.IsDisplayed()) return;
            // The schedule is stopped before the intercept check, so even an intercepted click
            // ends it.
            if (co == null && latestCallType == CallType.hello) Debug.LogError("co shouldn't be null");
            if (co != null) StopCoroutine(co);
            stopCr = true;

            if (OnPupitreEvent.InterceptClickAelita()) return;
            if (timelineAelitaTalk == null) Debug.LogError("timelineAelitaTalk undefined");
            
            DynamicTalkSequence.CallInstance(timelineAelitaTalk, null);
        }

        public void OnHelloStart()
        {

            // The coroutine always starts; when the story constant is on, stopCr is set to true,
            // so every scheduled call is skipped.
            co = StartCoroutine(WaitForTalkInput());

            if (StoryConstantList.GetREF(StoryConstantType.vcomCloseLocked).IsOn())
            {
                stopCr = true;
            }
            else
            {
                stopCr = false;
            }
           
        }

        public void ANM_OnHelloComplete()
        {
            if (!Application.isPlaying) return;
        }

        public void ANM_OnByeComplete()
        {
            if (!Application.isPlaying) return;
            // Closes the window on the current OS and also on the SC target.
            ProgramsF.GetAByOS<PrgVirtualCom>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()).CloseWin();
            ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.SC).CloseWin();
            ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.SC).CloseWin();
        }

        public void HideAelita(bool direct = false)
        {
            if (!Application.isPlaying) return;
            // Skips the fade when already hidden; the non-direct path fades the material over 1s
            // while the volume rises over 0.5s, falls over 1.5s, and is then disabled.
            if (rawImg.material.GetFloat("_FadeCharacter") != 0)
            {
                ppVolume.enabled = true;
                if (direct)
                {
                    rawImg.material.SetFloat("_FadeCharacter", 0);
                    ppVolume.weight = 1f;
                }
                else
                {

                    lastInstance.PlayOneShot(sfxHide);
                    rawImg.material.DOFloat(0, "_FadeCharacter", 1f);
                    DOTween.To(() => ppVolume.weight, x => ppVolume.weight = x, 1, .5f).OnComplete(() =>
                    {
                        DOTween.To(() => ppVolume.weight, x => ppVolume.weight = x, 0f, 1.5f).OnComplete(() => { ppVolume.enabled = false; });
                    });
                }
            }
            // Hiding always stops the idle schedule, whether or not a fade ran.
            if (co != null) StopCoroutine(co);
            stopCr = true;

        }

        public IEnumerator WaitForTalkInput()
        {
            // Cumulative times after start: sleep at 12s, awake at 22s, none at 25s, byeBored at
            // 29s, hello at 37s, bye at 41s, and sleep at 57s.
            yield return new WaitForSeconds(12f);
            if (!stopCr) DisplayAelita(true, CallType.sleep, lastInstance);

            yield return new WaitForSeconds(10f);
            if (!stopCr) DisplayAelita(true, CallType.awake, lastInstance);

            yield return new WaitForSeconds(3f);
            if (!stopCr) DisplayAelita(true, CallType.none, lastInstance);

            yield return new WaitForSeconds(4f);
            if (!stopCr) DisplayAelita(false, CallType.byeBored, lastInstance);

            yield return new WaitForSeconds(8f);
            if (!stopCr) DisplayAelita(false, CallType.hello, lastInstance);

            yield return new WaitForSeconds(4f);
            if (!stopCr) DisplayAelita(false, CallType.bye, lastInstance);

            yield return new WaitForSeconds(16f);
            if (!stopCr) DisplayAelita(true, CallType.sleep, lastInstance);
        }

        public void DisplayAelita(bool direct, CallType _callType, PrgVirtualCom prg)
        {
            lastInstance = prg;
            TimelineAsset timelineAsset = playableDirector.playableAsset as TimelineAsset;
            IFSCL.Cutscenes.CutsceneTrackManager.AssignBindings(playableDirector, timelineAsset, false);

            Debug.Log("aelita call Type: " + _callType);
           
            var tracks= timelineAsset.GetRootTrack(0);
            var _marks = tracks.GetMarkers();

            // The first marker whose text contains the call type name wins, so "bye" also matches
            // a marker containing "byeBored" if that marker comes first. If nothing matches, the
            // timeline time is left unchanged, but latestCallType is still updated.
            foreach (IMarker item in _marks)
            {
                if (item.ToString().Contains(_callType.ToString()))
                {
                    Debug.Log("found _callType :" + _callType);

                    playableDirector.time =item.time; //last timeline marker
                    playableDirector.RebuildGraph();
                    playableDirector.Play();

                    break;
                }
            }
           
            latestCallType = _callType;

            //Resets the coRoutine
            if (co != null) StopCoroutine(co);
            // A hello restarts the idle schedule; any other call type stops it.
            if (_callType == CallType.hello) OnHelloStart();
            else stopCr = true;

            // Skips the fade when already shown; otherwise the material fades in over 1.5s with
            // the same volume flash as in HideAelita.
            if (rawImg.material.GetFloat("_FadeCharacter") != 1)
            {
                ppVolume.enabled = true;
                if (direct)
                {
                    rawImg.material.SetFloat("_FadeCharacter", 1);
                    ppVolume.weight = 1f;
                }
                else
                {
                    rawImg.material.DOFloat(1, "_FadeCharacter", 1.5f);
                    lastInstance.PlayOneShot(sfxShow);
                    DOTween.To(() => ppVolume.weight, x => ppVolume.weight = x, 1f, .5f).OnComplete(() =>
                    {
                        DOTween.To(() => ppVolume.weight, x => ppVolume.weight = x, 0f, 1.5f).OnComplete(() => { ppVolume.enabled = false; });
                    });
                }
            }
        }

        public bool IsPlayingBye()
        {
            // Both bye variants count, so callers treat a bored goodbye the same as a normal one.
            return latestCallType == CallType.bye || latestCallType == CallType.byeBored;
        }

        public void PlayIdleAnim()
        {
            IEnumerable<IMarker> _marks = (playableDirector.playableAsset as TimelineAsset).GetRootTrack(0).GetMarkers();
            foreach (IMarker item in _marks)
            {
                // Uses the same contains-based marker lookup as DisplayAelita, but with a fixed
                // marker name and without changing latestCallType or the coroutine.
                if (item.ToString().Contains("loopWaitCodeMarker"))
                {
                    playableDirector.time = item.time; //last timeline marker
                    playableDirector.RebuildGraph();
                    playableDirector.Play();

                    break;
                }
            }
        }

        public void Interrupt()
        {
            // Leaves stopCr unchanged, unlike OnFaceClick and HideAelita.
            if (co != null) StopCoroutine(co);

        }

        public void HideAelita_FromTimeline()
        {
            HideAelita();
        }
    }
}
