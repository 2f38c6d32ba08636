/*
 * Defines a MonoBehaviour base class whose many hooks are empty virtual methods, each taking an
 * andSelect flag, so a subclass overrides only the hooks it needs and every other call does
 * nothing. Beside them are non-virtual, parameterless wrappers that call one hook with the flag
 * fixed to true or false. Because the wrappers dispatch virtually, a subclass override runs
 * whichever wrapper is used to reach it. The wrapper's name suffix does not always predict the
 * flag it passes, so read the body before rebinding one. No method in this class reads either
 * field.
 */
using UnityEngine;

namespace IFSCL
{
    /// <summary>
    /// Base behaviour for a step. With no overrides, every hook and wrapper here returns without
    /// effect.
    /// </summary>
    public class StepBehaviour : MonoBehaviour
    {
        /// <summary>
        /// Public fields are serialized by Unity anyway, so this reference is assigned in the
        /// Inspector. No method in this class reads it.
        /// </summary>
        [SerializeField]
        public OverScene overScene;
        
        /// <summary>
        /// Starts false and is hidden from the Inspector. No method in this class ever changes or
        /// checks it.
        /// </summary>
        [HideInInspector] public bool beingDestroyed = false;

        /// <summary>
        /// Hooks declared with a default, like this one, treat a bare call as andSelect true, so
        /// Play() behaves the same as PlayAndSelect(). Hooks without a default, such as Moved, need
        /// the flag stated at every call.
        /// </summary>
        public virtual void Play(bool andSelect = true)
        {
        }

        /// <summary>
        /// Wrappers like this one take no arguments and pick the flag themselves, so callers that
        /// cannot pass a bool can still reach a hook.
        /// </summary>
        public void ResumeAndSelect()
        {
            Resume(true);
        }

        public virtual void Moved(bool andSelect)
        {
        }

        /// <summary>
        /// Passes false. StopFromMenu passes false as well, while StopAndSelect passes true.
        /// </summary>
        public void StopFromButton()
        {
            Stop(false);
        }

        public void SwitchToWithoutSelect()
        {
            SwitchTo(false);
        }

        public virtual void ContentUpdated(bool andSelect = true)
        {
        }

        public virtual void OpenHelpUI(bool andSelect = true)
        {
        }

        public virtual void Locked(bool andSelect)
        {
        }

        public virtual void Complete(bool andSelect = true)
        {
        }

        public virtual void ParentChanged(bool andSelect)
        {
        }

        public virtual void SiblingDestroyed(bool andSelect)
        {
        }

        /// <summary>
        /// RefreshWithoutSelect passes false, but RefreshFromButton and RefreshFromMenu both pass
        /// true. Changing one of these values alters behaviour only for callers bound to that
        /// wrapper.
        /// </summary>
        public void RefreshWithoutSelect()
        {
            Refresh(false);
        }

        public void CancelPreviewWithoutSelect()
        {
            CancelPreview(false);
        }

        /// <summary>
        /// Despite the Notify name, this only forwards to the ContentUpdated hook with false and
        /// raises nothing else.
        /// </summary>
        public void NotifyContentUpdated()
        {
            ContentUpdated(false);
        }

        public virtual void Duplicated(bool andSelect)
        {
        }

        public virtual void OpenBeforeSaveChangedUI(bool andSelect)
        {
        }

        public virtual void Shown(bool andSelect)
        {
        }

        public void RefreshFromButton()
        {
            Refresh(true);
        }

        public void CloseAndSelect()
        {
            Close(true);
        }

        public void OpenAndSelect()
        {
            Open(true);
        }

        public virtual void Collapsed(bool andSelect)
        {
        }

        public virtual void Highlight(bool andSelect = true)
        {
        }

        public virtual void Restart(bool andSelect = true)
        {
        }

        public virtual void Pause(bool andSelect = true)
        {
        }

        public virtual void EditDestroyed(bool andSelect)
        {
        }

        public virtual void SwitchTo(bool andSelect = true)
        {
        }

        public virtual void Init(bool andSelect = true)
        {
        }

        public virtual void Activated(bool andSelect)
        {
        }

        public void CancelEditFromButton()
        {
            CancelEdit(false);
        }

        public void PreviewAndSelect()
        {
            Preview(true);
        }

        public virtual void Prepare(bool andSelect = true)
        {
        }

        public virtual void Selected(bool andSelect)
        {
        }

        public virtual void Show(bool andSelect = true)
        {
        }

        public void EditAndSelect()
        {
            Edit(true);
        }

        /// <summary>
        /// Reaches the same Show hook as ShowAndSelect, but with the flag set to false.
        /// </summary>
        public void ShowFromCutsceneTester()
        {
            Show(false);
        }

        public void PlayAndSelect()
        {
            Play(true);
        }

        public virtual void Deactivated(bool andSelect)
        {
        }

        public virtual void Unlocked(bool andSelect)
        {
        }

        public virtual void HideAfterClosing(bool andSelect)
        {
        }

        public virtual void Focus(bool andSelect = true)
        {
        }

        public virtual void ShowBeforeChange(bool andSelect = true)
        {
        }

        public virtual void SetLoad(bool andSelect)
        {
        }

        public void OpenSpawnUIAndSelect()
        {
            OpenSpawnUI(true);
        }

        public virtual void SwitchFrom(bool andSelect = true)
        {
        }

        public virtual void ChildAdded(bool andSelect)
        {
        }

        public virtual void ShowAfterClosing(bool andSelect)
        {
        }

        public virtual void Loaded(bool andSelect)
        {
        }

        public virtual void SaveChanged(bool andSelect)
        {
        }

        public void SwitchFromAndSelect()
        {
            SwitchFrom(true);
        }

        public virtual void ApplyChanges(bool andSelect = true)
        {
        }

        public virtual void SaveSpawns(bool andSelect = true)
        {
        }

        public void OpenHelpUIAndSelect()
        {
            OpenHelpUI(true);
        }

        public virtual void Close(bool andSelect = true)
        {
        }

        /// <summary>
        /// Behaves the same as CancelEditFromButton; both pass false.
        /// </summary>
        public void CancelEditFromMenu()
        {
            CancelEdit(false);
        }

        public virtual void SetEdit(bool andSelect)
        {
        }

        public virtual void StopObserve(bool andSelect)
        {
        }

        public void CloseHelpUIAndSelect()
        {
            CloseHelpUI(true);
        }

        public virtual void Refresh(bool andSelect = true)
        {
        }

        public virtual void SetPreviewMode(bool andSelect)
        {
        }

        public void InitWithoutSelect()
        {
            Init(false);
        }

        public virtual void Renamed(bool andSelect)
        {
        }

        public void ShowAndSelect()
        {
            Show(true);
        }

        public virtual void SetCurrentChanged(bool andSelect)
        {
        }

        /// <summary>
        /// Passes the same value as StopFromButton, so the two differ only in which caller uses
        /// them.
        /// </summary>
        public void StopFromMenu()
        {
            Stop(false);
        }

        public virtual void Begin(bool andSelect = true)
        {
        }

        public virtual void CancelPreview(bool andSelect = true)
        {
        }

        public virtual void PreviewReplaced(bool andSelect)
        {
        }

        public virtual void ShowAfterChange(bool andSelect)
        {
        }

        public virtual void Deselected(bool andSelect)
        {
        }

        public virtual void Stop(bool andSelect = true)
        {
        }

        public virtual void Hidden(bool andSelect)
        {
        }

        public virtual void OpenSpawnUI(bool andSelect = true)
        {
        }

        public void UpdateBrokenReferenceAndSelect()
        {
            UpdateBrokenReference(true);
        }

        /// <summary>
        /// Unlike SwitchToWithoutSelect, both SwitchToFromMenu and SwitchToFromButton pass true.
        /// </summary>
        public void SwitchToFromMenu()
        {
            SwitchTo(true);
        }

        public void OpenHelpUIWithoutSelect()
        {
            OpenHelpUI(false);
        }

        public virtual void ResetSpawns(bool andSelect = true)
        {
        }

        public void StartObserveWithoutSelect()
        {
            StartObserve(false);
        }

        public void OpenWithoutSelect()
        {
            Open(false);
        }

        public virtual void ShowSpawns(bool andSelect)
        {
        }

        public virtual void ResumeObserver(bool andSelect)
        {
        }

        /// <summary>
        /// EditFromButton, EditFromMenu and EditFromShortcut all pass false. Only EditAndSelect
        /// passes true.
        /// </summary>
        public void EditFromButton()
        {
            Edit(false);
        }

        public virtual void CancelEdit(bool andSelect = true)
        {
        }

        public virtual void ParentWillChange(bool andSelect)
        {
        }

        public virtual void ChildRemoved(bool andSelect)
        {
        }

        public void StopAndSelect()
        {
            Stop(true);
        }

        public void RefreshFromMenu()
        {
            Refresh(true);
        }

        public void PreviewWithoutSelect()
        {
            Preview(false);
        }

        public virtual void Expanded(bool andSelect)
        {
        }

        /// <summary>
        /// Forwards to ResetSpawns with true. The plain ResetSpawns() call does the same, because
        /// its parameter defaults to true.
        /// </summary>
        public void ResetSpawnsAndSelect()
        {
            ResetSpawns(true);
        }

        public void EditFromMenu()
        {
            Edit(false);
        }

        public virtual void Open(bool andSelect = true)
        {
        }

        public virtual void ShowIfEditChanged(bool andSelect)
        {
        }

        public virtual void Unloaded(bool andSelect)
        {
        }

        public virtual void UpdateOnCanvasChange(bool andSelect)
        {
        }

        public void PlayWithoutSelect()
        {
            Play(false);
        }

        /// <summary>
        /// Each hook in this class is an empty body, so an override does not need to call base to
        /// keep any behaviour.
        /// </summary>
        public virtual void UpdateBrokenReference(bool andSelect = true)
        {
        }

        public virtual void Preview(bool andSelect = true)
        {
        }

        public virtual void Validate(bool andSelect = true)
        {
        }

        public virtual void SkipStep(bool andSelect = true)
        {
        }

        public virtual void Resume(bool andSelect = true)
        {
        }

        public virtual void SiblingChanged(bool andSelect)
        {
        }

        public virtual void CloseHelpUI(bool andSelect = true)
        {
        }

        public virtual void Edit(bool andSelect = true)
        {
        }

        /// <summary>
        /// Gives the same result as EditFromButton and EditFromMenu. The separate names only tell
        /// callers apart.
        /// </summary>
        public void EditFromShortcut()
        {
            Edit(false);
        }

        public void SwitchToFromButton()
        {
            SwitchTo(true);
        }

        public virtual void StartObserve(bool andSelect = true)
        {
        }

        /// <summary>
        /// The last of the wrappers; it passes true to SaveSpawns, so a subclass override of
        /// SaveSpawns sees the select request.
        /// </summary>
        public void SaveSpawnsAndSelect()
        {
            SaveSpawns(true);
        }
    }
}
