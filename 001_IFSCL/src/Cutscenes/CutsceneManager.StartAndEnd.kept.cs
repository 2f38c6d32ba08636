/*
 * Handles the stop of a cutscene's PlayableDirector and holds the static state the cutscene
 * manager shares between calls. OnPlayableDirectorStopped picks the effective end fade for the
 * ending container, updates the forceFadeOutOnNextCT and forceFadeSlowOnNextCT flags that carry
 * over to the next container, and, when the result is no fade, finishes the cutscene right away.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.Video;
using IFSCL.UI;
using IFSCL.RealWorld.Inventory;
using IFSCL.RealWorld;
using IFSCL.Programs;

namespace IFSCL.Cutscenes
{
    public partial class CutsceneManager
    {

        public static void OnPlayableDirectorStopped(PlayableDirector _playableDirector)
        {
            cutscenePlayer.OnEnding();
            CursorManager.Check();

            CutsceneContainer _endingCT = CONTAINER;
            cutsceneEnding_CT = _endingCT;

            // The fade becomes None when the container ends on Dark with no transition text, or
            // when a fade-out was forced onto this container; e.g. fadeEnd Dark with
            // toEndHasTransitionText 0 gives None, while Dark with 1 keeps Dark.
            FadeType _asotrCT = ((cutsceneEnding_CT.fadeEnd == FadeType.Dark && cutsceneEnding_CT.toEndHasTransitionText == 0) || forceFadeOutOnNextCT) ? FadeType.None : cutsceneEnding_CT.fadeEnd;
            // The slow-fade flag is cleared unless a forced fade-out is pending.
            if (!forceFadeOutOnNextCT) forceFadeSlowOnNextCT = false;

            if (_asotrCT == FadeType.None)
            {
                // A container whose exact type is LightCutsceneContainer and needs no fade returns
                // here and skips FinishCutscene.
                if (cutsceneEnding_CT == null || cutsceneEnding_CT.GetType() == typeof(LightCutsceneContainer)) return;
            }

            // A dark ending while a QuickScene instance exists makes the next container fade
            // slowly.
            if(!forceFadeOutOnNextCT && cutsceneEnding_CT.fadeEnd == FadeType.Dark && QuickScene.instance != null)
            {
                CutsceneManager.forceFadeSlowOnNextCT = true;
            }

            if (_asotrCT == FadeType.None)
            {
                // The cutscene ends at once: the game is restored and the container's completion
                // events run, unless a skip already did it. (The other version's end routine,
                // OnCutsceneEnded, and its loading-step callback stay out of the build in
                // CutsceneManager.StartAndEnd.repeats.cs; FinishCutscene does that work here.)
                if (_CONTAINER != null) FinishCutscene();
            }
        }

        #region Variables
        public static bool cutsceneStarted;

        //Previous Position?
        static Pupitre wasInPupitre;
        static Chair wasOnChair;

        public static CutsceneContainer _CONTAINER;

        public static bool forceFadeOutOnNextCT;
        public static bool forceFadeSlowOnNextCT;

        /// <summary>
        /// Reads fall back to CutsceneContainer.GetInstance with a warning when _CONTAINER tests
        /// false; the setter writes _CONTAINER directly.
        /// </summary>
        public static CutsceneContainer CONTAINER
        {
            get
            {
                if (_CONTAINER) return _CONTAINER;
                else
                {
                    Debug.LogWarning("Issue AFFECTATION CONTAINER?");
                    return CutsceneContainer.GetInstance;
                }
            }

            set { _CONTAINER = value; }
        }

        static CutsceneContainer cutsceneEnding_CT;
        #endregion
    }

}
