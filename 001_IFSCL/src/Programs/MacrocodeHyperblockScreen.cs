/*
 * Each public method with a body writes a fixed label followed by the GameObject's name to the
 * Unity console, then jumps any DOTween tweens running on rect straight to their end state. The
 * methods share nothing but rect, so they can be called in any order, and a call with no active
 * tween only logs. They differ only in their label and in whether completing the tweens also fires
 * their callbacks.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static UnityEngine.RectTransform;
using IFSCL.Programs;
using Sirenix.OdinInspector;

namespace IFSCL.Programs
{
    public class MacrocodeHyperblockScreen : Sirenix.OdinInspector.SerializedMonoBehaviour
    {
        [SerializeField] public UnityEngine.UI.Image HL;
        /// <summary>
        /// Only tweens whose target is this RectTransform are completed by the methods below;
        /// tweens on other objects keep running.
        /// </summary>
        [SerializeField] public RectTransform rect;

        [SerializeField] public FMacrocodeEditeurPrefab link;

        public void LogNoFarClip()
        {
            Debug.Log("noFarClip" + base.name);
            // Passing true makes DOTween run the completed tweens' callbacks, such as OnComplete,
            // as if they had finished on their own.
            rect.DOComplete(true);
        }

        public void Reserved11()
        {
        }

        public void LogTchagra()
        {
            Debug.Log("tchagra" + base.name);
            // Passing false snaps the tweens to their end values without running any of their
            // callbacks.
            rect.DOComplete(false);
        }

        public void LogTabSelectOn()
        {
            Debug.Log("tabSelectON" + base.name);
            rect.DOComplete(true);
        }

        public void Hide()
        {
            Debug.Log("CallHide " + base.name);
            rect.DOComplete(true);
        }

        public void Reserved3()
        {
        }

        public void Reserved16()
        {
        }

        public void LogParenthesis()
        {
            Debug.Log(")" + base.name);
            rect.DOComplete(false);
        }

        public void Reserved6()
        {
        }

        public void LogSkidHitPrefab()
        {
            Debug.Log("Fx_SkidHit_Prefab" + base.name);
            rect.DOComplete(true);
        }

        public void Show()
        {
        }

        public void LogUnloadScene()
        {
            Debug.Log("couldn't unload scene named " + base.name);
            rect.DOComplete(true);
        }

        public void Reserved2()
        {
        }

        public void Reserved13()
        {
        }

        public void LogGameScene()
        {
            Debug.Log("GameScene" + base.name);
            rect.DOComplete(false);
        }

        public void LogWaitLoadSkinnedMeshes()
        {
            Debug.Log("WaitLoad: skinnedMeshes" + base.name);
            rect.DOComplete(false);
        }

        public void Reserved8()
        {
        }

        public void LogGatherTeam()
        {
            Debug.Log("gatherTeam" + base.name);
            // Like LogGameScene, this completes the tweens silently, so no completion callbacks
            // fire.
            rect.DOComplete(false);
        }

        public void Reserved14()
        {
        }
    }
}
