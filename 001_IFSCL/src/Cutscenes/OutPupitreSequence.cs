/*
 * Base class for cutscene sequences that run outside the Pupitre. PrepareCam moves the sequence to
 * the player, can copy settings from the location's reference camera onto its own virtual camera,
 * and records the chair and Pupitre in use. OnEndingSequence reads those records to restore the
 * player, may send a bye call, then hides the sequence and runs the completion callback. Call
 * PrepareCam first, or there is nothing to restore.
 */
using EVVANO.RealWorld;
using UnityEngine;
using Cinemachine;
using UnityEngine.UI;
using IFSCL.Programs;
using IFSCL.RealWorld;
using UnityEngine.Events;

namespace IFSCL.Cutscenes
{
    public abstract class OutPupitreSequence : MonoBehaviour
    {
        public CinemachineVirtualCamera cmv;

        public OSTarget calledFromOS;
        public Pupitre wasInPupitre;
        public Chair wasOnChair;
        public bool isDynamicTalk;
        public GameObject container;
        public CutsceneContainer cutsceneContainer;

        public delegate void CompleteAction();

        public CompleteAction delegateComplete;

        public virtual void Awake()
        {
            // Starts with no playable asset attached to the linked director.
            if (cutsceneContainer.linkedDirector)
                cutsceneContainer.linkedDirector.playableAsset = null;
        }

        public virtual void OnEndingSequence()
        {
            DebugLogList.LogCutscene("OnEndingSequence!");

            // Restores the player only if PrepareCam recorded a chair.
            if (wasOnChair != null)
                RealPlayerParametersV2.OnEndDynamicTalk_DiaryWriting_OrCutscene(wasOnChair, wasInPupitre);

            // The bye call is sent only for dynamic talks, and only while neither the white check
            // nor the reboot program blocks it.
            if (wasInPupitre != null && !FenlerenCore.IsWhiteOn()
             && !ProgramsF.GetA_SC<PrgReboot>().IsRunning() && isDynamicTalk)
            {
                ProgramsF.GetAByOS<PrgVirtualCom>(wasInPupitre.infos.osTarget)
                         .ExecuteCall_Indiv(CallType.bye);
            }
            if (cutsceneContainer && cutsceneContainer.linkedDirector)
                cutsceneContainer.linkedDirector.playableAsset = null;

            // Clearing the records stops a later end without PrepareCam from restoring stale
            // state.
            wasInPupitre = null;
            wasOnChair = null;

            gameObject.SetActive(false);
            container.SetActive(false);

            // The delegate is cleared before it is invoked, so it fires once. A callback that sets
            // a new delegate keeps it.
            var del = delegateComplete;
            delegateComplete = null;
            if (del != null)
                del();
        }

        public void PrepareCam(bool enableCMV,
                               bool resetPosToPlayer = true,
                               bool copyPos = true,
                               bool copyLookAt = true)
        {
            if (resetPosToPlayer)
                transform.position = RealPlayerParametersV2.instance.gameObject.transform.position;

            cmv.gameObject.SetActive(enableCMV);
            gameObject.SetActive(true);

            if (enableCMV)
            {
                // The far clip plane is always copied. Position and look-at are copied only when
                // their flags ask for it.
                CinemachineVirtualCamera dependingVCMA
                    = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetLocationCached(), false)
                                .GetOutPupitreCamRef();

                cmv.m_Lens.FarClipPlane = dependingVCMA.m_Lens.FarClipPlane;

                if (copyPos)
                    cmv.transform.position = dependingVCMA.transform.position;

                if (copyLookAt)
                    cmv.m_LookAt = RealPlayerParametersV2.instance.gameObject.transform;
            }

            wasOnChair = RealPlayerParametersV2.instance.currentChair;
            wasInPupitre = Pupitre.GetCurrentlyUsed();
        }

        /// <summary>
        /// The sequence whose file is shown last (set by EchoesSequence.Show) (helper real).
        /// </summary>
        public static OutPupitreSequence current;

        /// <summary>
        /// True while any of the three sequence types is playing.
        /// </summary>
        public static bool IsAnyPlaying_OntoTPS()
        {
            return DynamicTalkSequence.IsPlaying() || DiaryWritingSequence.IsPlaying()
                || WorkingSequence.IsPlaying();
        }
    }
}
