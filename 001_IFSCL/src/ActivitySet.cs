/*
 * Base component for one activity scene. A static latest reference marks the current set.
 * PlayLatestActivity stores the chosen social actions on it and plays its cutscene. CompleteLatest
 * later checks those actions, hides the interactive element and applies the actions to the meters,
 * so SetLatest must come before both calls.
 */
using System.Linq;
using IFSCL.Cutscenes;
using IFSCL.RealWorld;
using IFSCL.UI;
using JetBrains.Annotations;
using UnityEngine;

namespace IFSCL {
public abstract class ActivitySet : MonoBehaviour {
    public GameObject interactiveElement;

    [CanBeNull]
    public CutsceneContainer cutscene;

    /// <summary>
    /// Shared by every instance; only SetLatest writes it, and the static play and complete methods
    /// read it.
    /// </summary>
    public static ActivitySet latest;

    public SocialFile socialFile;

    public GameObject cameraTarget;
    public SocialActionType[] socialActionsSelected;

    public static void SetLatest(ActivitySet _c) {
        latest = _c;
    }

    void Start() {
        Randomize();
    }

    public virtual void Randomize() {
        // The true argument includes inactive children, so disabled parts of the set are
        // randomized as well.
        foreach (var r in GetComponentsInChildren<RandomBehaviour>(true)) {
            r.Randomize();
        }
    }

    public virtual void SetBefore() {
        if (interactiveElement) {
            interactiveElement.SetActive(true);
        }
    }

    public virtual void OnCompleteActivity() {
        // Both checks return before any change, so after a rejected call the interactive element
        // stays active and no meters move.
        if (!socialActionsSelected.Any()) {
            MSG.AffCriticalInfo("latestSocialActionSelected shouldn't be null");
            return;
        }

        if (socialActionsSelected.Any(x => x == SocialActionType.none)) {
            MSG.AffCriticalInfo("latestSocialActionSelected shouldn't contain none");
            return;
        }

        if (interactiveElement) {
            interactiveElement.SetActive(false);
        }

        UiMeterManager.GainOrLoseMetersMultiple(socialActionsSelected, true);
    }

    public static void PlayLatestActivity(SocialActionType[] socialActionTypes) {
        if (latest != null) {
            latest.socialActionsSelected = socialActionTypes;
            // Without a cutscene the actions are still stored, but nothing plays.
            if (latest.cutscene != null) {
                latest.cutscene.DirectPlayRuntime();
            }
        }
    }

    public static void CompleteLatest() {
        latest.OnCompleteActivity();
    }

    [UsedImplicitly]
    bool HasCompleteActivityEvent() {
        // True only when a cutscene exists and one of its completion events has the
        // completeLatestActivity result.
        if (cutscene != null) {
            return cutscene.onCompleteEvents.FirstOrDefault(x => x.resultType == EventResult.completeLatestActivity) !=
                   null;
        }

        return false;
    }

    public void TeleportHere() {
        gameObject.SetActive(true);
        // Teleports the player, with no fade, to a point that LocationBoundingBox derives from
        // this set's position.
        RealPlayerParametersV2.instance.TeleportTo(LocationBoundingBox.GetInsidePos(transform.position), FadeType.None, "");
    }
}
}
