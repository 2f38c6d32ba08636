/*
 * Static helpers that answer whether a running cutscene may end, and that load extra scenes for
 * special cutscenes. The permission checks succeed only while a director is playing or a program
 * switch is allowed, closing a displayed question banner on the way. The scene helpers teleport
 * the player, then call OnNewSceneLoaded directly when the checked scene is already loaded, or
 * subscribe it to sceneLoaded before loading the scene additively.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.SceneManagement;
using EVVANO.RealWorld;
using IFSCL.RealWorld;
using IFSCL.UI;
using UnityEngine.Events;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

namespace IFSCL.Cutscenes
{

	public partial class CutsceneManager
	{
	    /// <summary>
	    /// A click-to-continue sequence returns true before the question banner is touched;
	    /// otherwise a displayed question banner is stopped and true is returned. A director that
	    /// is not playing gives false.
	    /// </summary>
	    public static bool AskPermissionToEnd()
	    {
	        if (IsDirectorPlaying())
	        {
	            if (TimelineClickToContinue.IsInClickSequence())
	            {
	                return true;
	            }

	            if (HasQuestionDisplayed())
	            {
	                SubtitleAndQuestionManager.StopCurrentQuestionBanner();
	            }
	            return true;
	        }
	        return false;
	    }
	    private static bool ResetFirstStoryCutscene()
	    {
	        if (VarG.gameMode == GameMode.Sandbox && ChapterManager.currentStep == 0 && VarG.currentGameLoadedFromAnySave == -1 && !VarG.firstStoryCutscenePlayed)
	        {
	            VarG.firstStoryCutscenePlayed = false;
	            DebugLogList.LogCutscene("[X]");
	            return true;
	        }

	        return true;
	    }
	    /// <summary>
	    /// Same shape as AskPermissionToEnd, but gated by CanSwitchProgram and IsWaitingForClick.
	    /// </summary>
	    public static bool RequestPermissionToEnd()
	    {
	        if (CanSwitchProgram())
	        {
	            if (TimelineClickToContinue.IsWaitingForClick())
	            {
	                return true;
	            }

	            if (HasQuestionDisplayed())
	            {
	                SubtitleAndQuestionManager.StopCurrentQuestionBanner();
	            }
	            return true;
	        }
	        return false;
	    }
	    public static void CallFireworks()
	    {
	        RealPlayerParametersV2.instance.TeleportTo(LocationProperty.FireworksCeremonyDock, FadeType.Dark, "");
	        if (SceneManager.GetSceneByName("Fireworks").isLoaded)
	        {
	            OnNewSceneLoaded(SceneManager.GetSceneByName("Fireworks"), LoadSceneMode.Additive);
	            return;
	        }
	        // Subscribing before the load lets OnNewSceneLoaded receive the scene when loading
	        // completes.
	        SceneManager.sceneLoaded += OnNewSceneLoaded;
	        SceneLoadManager.LoadAddressableScene("Fireworks", LoadSceneMode.Additive, null);
	    }
	    public static bool IsBannerShown()
	    {
	        return SubtitleAndQuestionManager.GetBanner().IsShown();
	    }
	    public static void CallParametricBuild()
	    {
	        RealPlayerParametersV2.instance.TeleportTo(LocationProperty.GeneratedPlace, FadeType.Dark, "detranslation");
	        if (SceneManager.GetSceneByName("sansnom").isLoaded)
	        {
	            OnNewSceneLoaded(SceneManager.GetSceneByName("- parametric build -"), LoadSceneMode.Additive);
	            return;
	        }
	        SceneManager.sceneLoaded += OnNewSceneLoaded;
	        SceneLoadManager.LoadScene("this should have been destroyed in last RESTART", LoadSceneMode.Additive, null);
	    }
    }
}
