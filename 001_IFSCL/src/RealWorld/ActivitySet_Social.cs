/*
 * Holds the data for one social activity in the scene: its social file, an optional shop, an
 * interactive object, a cutscene and a virtual camera. PlayActivityAndSetLatest stores the set in
 * the static latest field, records the chosen action types and plays the set's cutscene.
 * CompleteLatest later calls OnCompleteActivity on that same stored set, so the two calls must
 * come in that order. Completion checks the stored actions, hides the interactive element and
 * passes the actions to UiMeterManager to change the meters. On Start, every RandomBehaviour below
 * the object is randomized, including inactive ones.
 */
using System;
using System.Linq;
using Cinemachine;
using IFSCL.Cutscenes;
using IFSCL.Database;
using IFSCL.UI;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Serialization;

namespace IFSCL.RealWorld
{
    public abstract class ActivitySet_Social : MonoBehaviour
    {
        /// <summary>
        /// Written by PlayActivityAndSetLatest and read by CompleteLatest, so an activity must be
        /// played before CompleteLatest is called.
        /// </summary>
        public static ActivitySet_Social latest;
        
        public SocialFile socialFile;
        public InteractiveGeneric linkedShop;

        public GameObject interactiveElement;
        public CutsceneContainer cutscene;
        
        public CinemachineVirtualCamera cmv;
        [FormerlySerializedAs("cameraTarget")] public GameObject cmvTarget;

        /// <summary>
        /// Not serialized; it is filled at runtime by PlayActivityAndSetLatest and read when the
        /// activity completes.
        /// </summary>
        [NonSerialized] public SocialActionType[] socialActionsSelected;
        
        [UsedImplicitly]
        public bool IsInfirmary()
        {
            return socialFile?.identifiant == SocialType.yolandAsk;
        }
        
        public bool IsEchoes()
        {
            return socialFile?.identifiant == SocialType.kadicEchoes;
        }

        public void OnValidate()
        {
            // Renames the object in the editor from the social type, for example
            // ActivitySet_Social_kadicEchoes; with no social file the suffix is empty.
            name = $"{nameof(ActivitySet_Social)}_{socialFile?.identifiant}";
        }


        void Start()
        {
            Randomize();
        }

        public virtual void Randomize()
        {
            foreach (var br in GetComponentsInChildren<RandomBehaviour>(true))
            {
                br.Randomize();
            }
        }


        public virtual void OnCompleteActivity()
        {
            // A missing or empty action list stops completion with a critical message before any
            // meter changes.
            if (socialActionsSelected == null || (socialActionsSelected).Length == 0)
            {
                MSG.AffCriticalInfo($"latestSocialActionSelected shouldn't be null");
                return;
            }

            if ((socialActionsSelected).Any(x => x == SocialActionType.none))
            {
                MSG.AffCriticalInfo($"latestSocialActionSelected shouldn't contain none");
                return;
            }

            // Unity object truthiness applies, so this is skipped when no element is assigned or
            // the element was destroyed.
            if (interactiveElement)
            {
                interactiveElement.SetActive(false);
            }
            
            UiMeterManager.GainOrLoseMetersMultiple(socialActionsSelected, true);
        }


        public static void PlayActivityAndSetLatest(ActivitySet_Social set, SocialActionType[] socialActionTypes)
        {
            latest = set;
            latest.socialActionsSelected = socialActionTypes;
            
            if (latest.cutscene)
            {
                latest.cutscene.DirectPlayRuntime();
            }
        }

        public static void CompleteLatest()
        {
            latest.OnCompleteActivity();
        }
        
        [UsedImplicitly]
        bool HasCompleteActivityEvent()
        {
            if (IsEchoes())
            {
                return true;
            }
            
            // The echoes activity always counts; any other activity counts only when its cutscene
            // has a completion event of type completeLatestActivity.
            return cutscene != null && cutscene.onCompleteEvents.FirstOrDefault(x => x.resultType == EventResult.completeLatestActivity) != null;
        }

        public void TeleportHere()
        {
            gameObject.SetActive(true);
            RealPlayer.instance.TeleportTo(LocationBoundingBox.GetInsidePos(transform.position), FadeType.None, "");
        }
    }
}
