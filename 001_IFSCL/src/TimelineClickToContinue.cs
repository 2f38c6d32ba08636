/*
 * Lets a key press end the running cutscene through whichever instance updated last. Each active
 * instance claims the static pointer every frame. The static key handler forwards to that
 * instance, which hides the linked camera and asks CutsceneManager to skip or end the current
 * cutscene. KillCurrent deactivates the instance and clears the pointer.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Playables;
using IFSCL.Cutscenes;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Timeline;



/// <summary>
/// Pause a timeline until a key is pressed
/// </summary>
public class TimelineClickToContinue : MonoBehaviour
{
    /// <summary>
    /// Set by Update each frame and cleared only by KillCurrent; with several active instances, the
    /// one that updated last wins.
    /// </summary>
    public static TimelineClickToContinue latestInstance;

    public bool directKill = false;

    private void Update()
    {
        if (latestInstance != this)
        {
            latestInstance = this;
        }
        // Checked every frame, so once set it tears down the parent cutscene on the next Update.
        if (directKill)
        {
            GetComponentInParent<CutscenePlayer>().GetDirector(false).Stop();
            GetComponentInParent<CutscenePlayer>().GetDirector(false).playableAsset = null;
            GetComponentInParent<CameraLink>().cam.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
    }

    public static bool OnSomeKeyPress()
    {
        // Returns false before any instance has run Update, or after KillCurrent.
        if (latestInstance == null) return false;

        return latestInstance.OnSomeKeyPress_Instance();
    }
    public bool OnSomeKeyPress_Instance()
    {
        if (GetComponentInParent<PlayableDirector>() == null)
        {
            Debug.LogError("playableDirector not found for " + name);
        }
        if (GetComponentInParent<CameraLink>() == null)
        {
            Debug.LogError("playableDirector not found for " + name);
        }
        else
        {
            GetComponentInParent<CameraLink>().cam.gameObject.SetActive(false);
        }
        CutsceneManager.SkipOrEndCurrent(true, false, false);
        return true;
    }

    public static void KillCurrent()
    {
        if (latestInstance != null)
        {
            latestInstance.gameObject.SetActive(false);
            // Cleared so later key presses return false until another instance runs Update.
            latestInstance = null;
        }
    }
}
