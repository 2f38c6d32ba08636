/*
 * Drives the player animator's flags for kneeling, stress, tightrope walking ("Funambule"),
 * carrying a case or box, and listening. uniqueAnimParameter tracks the single exclusive pose.
 * That field carries the pose through a save load, a controller reset and a costume change.
 * OnSetCostume records the pose and any held item before the model changes, and OnLoaded
 * reattaches the item and replays the pose. The animator and model are read through
 * RealPlayer.instance on every access, so they follow its current model.
 */
using UnityEngine;
using Cinemachine;
using IFSCL.Save;
using IFSCL.RealWorld;
using DG.Tweening;
using IFSCL;

namespace IFSCL.RealWorld {
public class RealPlayerAnimStates : MonoBehaviour
{
    Animator animator { get { return RealPlayer.instance.animator; } }
    CharacterModel charaModel { get { return RealPlayer.instance.GetCharacterModel(); } }

    /// <summary>
    /// Held item remembered across a costume change. OnLoaded hands it to the new model and clears
    /// this field.
    /// </summary>
    [SerializeField] HandleSpawn previousHandledItem;

    /// <summary>
    /// Only one exclusive pose is tracked at a time; setting a new one overwrites the old one.
    /// </summary>
    public UniqueAnimParam uniqueAnimParameter;
    public bool stressForced;

    public void OnKneel()
    {
        animator.SetBool("Kneel", true);
    }
    public void OnUnKneel()
    {
        animator.SetBool("Kneel", false);
    }

    public void SetStressForced(bool onOff) {
        stressForced = onOff;
        UpdateStress();
    }

    public void UpdateStress() {
        // Stress is all or nothing: 1 when forced, when the threat level is above zero, or when
        // the music AI asks for it, and 0 otherwise.
        if (stressForced || RealXanaIA.GetPlayerThreatLevel() > 0f || MissionMusicAI.instance.IsStressAnimRequired()) {
            animator.SetFloat("Stress", 1f);
        }else {
            animator.SetFloat("Stress", 0f);
        }
    }

    public void OnFunambule()
    {
        animator.SetBool("Funambule", true);
    }

    public bool IsFunambule() {
        return animator.GetBool("Funambule");
    }

    public void OnUnFunambule()
    {
        animator.SetBool("Funambule", false);
    }

    public void OnHoldingCase(bool direct = false)
    {
        uniqueAnimParameter = UniqueAnimParam.holdingCase;
        animator.SetBool("HoldingCase", true);

        if (direct)
        {
            // With direct set, the state jumps straight to its end (normalized time 1) instead of
            // playing through.
            animator.Play("HoldingCase", -1, 1f);
        }
    }

    public void OnHoldingBox(bool direct = false)
    {
        uniqueAnimParameter = UniqueAnimParam.holdingBox;
        animator.SetBool("HoldingBox", true);

        if (direct)
        {
            animator.Play("HoldingBox", -1, 1f);
        }
    }

    public void OnUnHoldingCase()
    {
        // Does nothing unless the current pose is holdingCase. With no model, it returns early and
        // leaves both the flag and the pose set.
        if (uniqueAnimParameter == UniqueAnimParam.holdingCase)
        {


            if (charaModel == null)
            {
                return;
            }

            if (charaModel.itemHandle != null)
            {
                charaModel.itemHandle.Unspawn_RepositionBack();
                charaModel.itemHandle = null;
            }

            animator.SetBool("HoldingCase", false);
            uniqueAnimParameter = UniqueAnimParam.none;
        }
    }

    public void OnTpsControllerReset() {
        // Replays only the holding poses, at their end frame; funambule and listening are not
        // reapplied here.
        switch (uniqueAnimParameter)
        {
            case UniqueAnimParam.holdingCase:
                OnHoldingCase(true);
                break;
            case UniqueAnimParam.holdingBox:
                OnHoldingBox(true);
                break;
        }
    }

    public void LoadFromGameSave(RealPlayerData data) {

        SetStressForced(data.stressForced);

        // The saved pose is an integer cast back to the enum. none and listeningConv set nothing.
        switch ((UniqueAnimParam)data.uniqueAnimParam)
        {
            case UniqueAnimParam.holdingBox:
                OnHoldingBox();
                break;

            case UniqueAnimParam.holdingCase:
                OnHoldingCase();
                break;

            case UniqueAnimParam.funambule:
                OnFunambule();
                break;
        }
    }

    public void OnLoaded() {
        if (previousHandledItem != null) {
            DebugLogList.LogRealPlayer("RETARGET HANDLE");
            charaModel.itemHandle = previousHandledItem;
            previousHandledItem = null;
        }

        if (charaModel.itemHandle)
        {
            charaModel.itemHandle.SetPositionUpdate();
        }

		if (uniqueAnimParameter == UniqueAnimParam.holdingCase){OnHoldingCase();}
		if (uniqueAnimParameter == UniqueAnimParam.holdingBox) { OnHoldingBox(); }
        if (uniqueAnimParameter == UniqueAnimParam.funambule) { OnFunambule(); }
	}

    public void OnSetCostume() {
        if (charaModel && charaModel.itemHandle) {
            DebugLogList.LogRealPlayer("ITEM HANDLE Detected");
            // The held item is saved before it is told its model is gone, so OnLoaded can reattach
            // it.
            previousHandledItem = charaModel.itemHandle;
            charaModel.itemHandle.OnCharacterModelHandling_IsDestroyed();
        }

        // Later checks win, so if both HoldingCase and Funambule are true, funambule is recorded.
        // HasParameter skips animators that lack a flag.
        uniqueAnimParameter = UniqueAnimParam.none;
        if (animator.HasParameter("HoldingCase") && animator.GetBool("HoldingCase")) { uniqueAnimParameter = UniqueAnimParam.holdingCase; }
        if (animator.HasParameter("HoldingBox") && animator.GetBool("HoldingBox")) { uniqueAnimParameter = UniqueAnimParam.holdingBox; }
        if (animator.HasParameter("Funambule") && animator.GetBool("Funambule")) { uniqueAnimParameter = UniqueAnimParam.funambule; }
    }

    public void UpdateMeshRenderer_Visibility(bool isFPS) {

        if (charaModel.itemHandle == null || charaModel.itemHandle.objectToSpawn == null) { return; }
        

        // First person hides every renderer of the held object, including inactive ones; third
        // person shows them again.
        if (isFPS) {
            foreach (var item in charaModel.itemHandle.objectToSpawn.GetComponentsInChildren<Renderer>(true))
            {
                item.enabled = false;
            }
        }
        else {
            foreach (var item in charaModel.itemHandle.objectToSpawn.GetComponentsInChildren<Renderer>(true))
            {
                item.enabled = true;
            }
        }
    }

    public void OnListeningStart() {
        // Listening starts only when no other pose is active, so it never overrides holding or
        // tightrope walking.
        if (uniqueAnimParameter == UniqueAnimParam.none && animator.HasParameter("ListeningConv")) {
            uniqueAnimParameter = UniqueAnimParam.listeningConv;
            animator.SetBool("ListeningConv", true);
        }
    }

    public void OnListeningEnd()
    {
        if (uniqueAnimParameter == UniqueAnimParam.listeningConv && animator.HasParameter("ListeningConv"))
        {
            uniqueAnimParameter = UniqueAnimParam.none;
            // With no model, the pose is cleared but the animator flag is left set.
            if (this.charaModel == null) {
                return;
            }

            animator.SetBool("ListeningConv", false);
        }
    }
}
}
