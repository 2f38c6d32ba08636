/*
 * Part of the working sequence: a signal handler that starts feedback and opens input, a static
 * query on the shared instance's container, and a static study-start event.
 */
using UnityEngine;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using System;
using Cinemachine;
using UnityEngine.Timeline;
using IFSCL.Cutscenes;
using TMPro;
namespace IFSCL.RealWorld
{
    public partial class WorkingSequence : SequenceTemplate
    {
        public string resultObjectName = "";


        /// <summary>
        /// Starts the feedback coroutine with a zero argument and keeps its handle in
        /// ShowFeedbackCC, then sets inputAvailable, all in the same frame.
        /// </summary>
        public void Signal_OnReadyToQuit() {
            Debug.Log("SIGNAL onReadyToQuit");
            ShowFeedbackCC=StartCoroutine(ShowFeedback(0f));
            inputAvailable = true;
        }



        public static bool IsOverWorking()
        {
            // No instance counts as over, so callers never wait on a sequence that cannot run.
            if (instance == null) return true;
            // With an instance, the answer is whether its container is active in the hierarchy, so
            // a container under an inactive parent reads false.
            return instance.container.activeInHierarchy;
        }

        #region  FUTURE CHECK EVENT

        public static event OnStudyStartedDelegate StudyStartedDelegate;

        #endregion
    }
}
