using System;
using Cinemachine;
using IFSCL.Cutscenes;
using IFSCL.UI;
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using IFSCL.RealWorld.Inventory;
namespace IFSCL.RealWorld
{
    public partial class WorkingSequence : SequenceTemplate
    {
        public static WorkingSequence instance;
        public GameObject container, containerNext;
        
        public TextMeshProUGUI congratsTXT, titleTXT;
        public TrackAsset _trackBrain;
        
        public GameObject resultItemContainer;
        public DestinationPurpose latePurpose;
        public string lateSubject;
        public WorkingPosition currentWP;

        /// <summary>
        /// True only while a registered instance exists and its container is active in the
        /// hierarchy.
        /// </summary>
        public static bool isActive()
        {
            return instance != null && instance.container.activeInHierarchy;
        }

        /// <summary>
        /// Called from a timeline signal while the screen is covered, so the player is moved to the
        /// exit and the book and laptop props are hidden without the swap being seen.
        /// </summary>
        public void Signal_OnScreenOccluded()
        {
            Debug.Log("Signal_OnScreenOccluded");
            
            if (Application.isPlaying)
            {
                // Only runs in play mode, because RealPlayerParametersV2.instance is a runtime
                // singleton and timeline previews in the editor also reach this method.
                RealPlayerParametersV2.instance.OnStudySessionEndsOccludeScreen(currentWP.exitObj);
            
                if (currentWP.bookMeshRenderer)
                    currentWP.bookMeshRenderer.gameObject.SetActive(false); //We WERE Reading
            
                //We WERE Working
                if (currentWP.laptopMesh)
                    currentWP.laptopMesh.SetActive(false);
            }
        }

        /// <summary>
        /// Fires the occlusion and completion signals together, then fades out from dark.
        /// </summary>
        void ClearAllAtOnce()
        {
            Signal_OnScreenOccluded();
            Signal_OnComplete();
            FadeManager.instance.DoFadeOut(FadeType.Dark, 1f, null, 0f);
            
            Debug.Log("working sequence result : failure");
        }

        /// <summary>
        /// In play mode a second instance removes this component and keeps the existing singleton;
        /// outside play mode the latest one wins.
        /// </summary>
        public void InitSingleton()
        {
            if (Application.isPlaying && instance)
            {
                Destroy(this);
                return;
            }
            instance = this;
        }

        /// <summary>
        /// The base sequence end runs first, then the async end handling.
        /// </summary>
        public override void EndSequence()
            {
                base.EndSequence();
                ClearAtEnd3();
            }
        
    }
}
