/*
 * Models a CD or floppy reader tray on a console or laptop: it holds one current inventory item,
 * spawns that item's object inside objectContainer, and opens or closes through its
 * interactiveElement. When a close animation finishes with an item inside, the item goes to the
 * drive program that ProgramsF.GetAByOS finds for osTarget. When an open starts, that program is
 * told the item is leaving. calledToOpen and the CallOpenDelayedCC coroutine coordinate CallOpen,
 * CallClose and CallCloseDirect. UpdateButtonLight colours the tray button from the boot status of
 * the console named by pupitreType. Each tray that runs Start joins the static listeTrays, which
 * DoesAnyTrayContains searches.
 */
using IFSCL.Programs;
using IFSCL.Save;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using DG.Tweening;

namespace IFSCL.RealWorld.Inventory
{
    public partial class Lecteur : InteractiveElementLink
    {
        /// <summary>
        /// pupitreType picks the console whose boot status drives the button light. osTarget picks
        /// whose drive programs are notified; SetItem, CallOpen and OnOpenStarted skip them when it
        /// is NONE.
        /// </summary>
        public PupitreType pupitreType;
        public OSTarget osTarget;
        public LecteurType lecteurType;

        /// <summary>
        /// HDR emission colours for the button: closed and empty, open or pulse start, and the
        /// colour a closed tray holding an item pulses towards.
        /// </summary>
        [ColorUsage(showAlpha: false, hdr: true)]
        public Color color_ClosedEmpty;
        [ColorUsage(showAlpha: false, hdr: true)]
        public Color color_OpenReady;
        [ColorUsage(showAlpha: false, hdr: true)]
        public Color color_ItemInside;

        /// <summary>
        /// readStartSfx is played as a one-shot on readingAudioSource when a closed tray hands an
        /// item to its drive program.
        /// </summary>
        public AudioSource readingAudioSource;
        public AudioClip readStartSfx;
        public AudioClip readLoopSfx;
        public AudioClip readEndSfx;

        /// <summary>
        /// Null while empty. SetItem assigns it only after the item's object has finished spawning.
        /// </summary>
        public InventoryItemInstance currentItem;

        /// <summary>True while the reader holds an item.</summary>
        public bool HasCurrentItem()
        {
            return currentItem != null;
        }
        /// <summary>
        /// objectContainer parents the spawned item object, and its InteractiveElement and Collider
        /// are found by searching the container's children. selectItemInteractZone is active only
        /// after SetItem was given an item.
        /// </summary>
        public GameObject objectContainer;
        public GameObject selectItemInteractZone;
        public MeshRenderer buttonMesh;
        public Material buttonMat;
        /// <summary>
        /// Active while the console is unusable (see UpdateButtonLight). While active, opening an
        /// empty tray and both close calls do not animate.
        /// </summary>
        public IE_Override overrideUnusable;
        public InteractiveElement switchInteractor;
        public bool hasExternalSlider;
        /// <summary>
        /// Handle of the pending CallOpenDelayed coroutine, kept so a new open or a close can stop
        /// it before it fires.
        /// </summary>
        Coroutine CallOpenDelayedCC;
        /// <summary>
        /// Set when an open with an item is requested. Cleared by both close calls and by OnEnable.
        /// </summary>
        public bool calledToOpen;

        /// <summary>
        /// Every tray that has run Start. Nothing here removes entries, so destroyed trays may
        /// remain; DoesAnyTrayContains skips them through the null check.
        /// </summary>
        public static List<Lecteur> listeTrays = new List<Lecteur>();

        /// <summary>
        /// Counts interactive elements under objectContainer, inactive ones included. More than one
        /// is reported as a critical message listing their names, e.g. two items give "A | B | ".
        /// Either way the button light is refreshed.
        /// </summary>
        private void ReportMultipleItems()
        {
            if (objectContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 1)
            {
                string text = "";
                InteractiveElement[] componentsInChildren = objectContainer.GetComponentsInChildren<InteractiveElement>(true);
                foreach (InteractiveElement entity in componentsInChildren)
                {
                    text = text + entity.name + " | ";
                }
                MSG.AffCriticalInfo("more than 1 item is inside " + base.name + " those are :" + text);
            }
            UpdateButtonLight();
        }


        /// <summary>
        /// Same check as ReportMultipleItems but counting only active children; SetItem runs it
        /// after spawning an object.
        /// </summary>
        private void ReportActiveItems()
        {
            if (objectContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 1)
            {
                string text = "";
                InteractiveElement[] componentsInChildren = objectContainer.GetComponentsInChildren<InteractiveElement>(false);
                foreach (InteractiveElement entity in componentsInChildren)
                {
                    text = text + entity.name + "fastdevirt";
                }
                MSG.AffCriticalInfo("OnNotify CommonMarker" + name + "descendreVehiculeWasInTour" + text);
            }
            UpdateButtonLight();
        }

        /// <summary>
        /// Replaces the tray's content. The previous object is removed first when asked, then
        /// currentItem is cleared. If the instance carries an item, its object is spawned,
        /// configured for the reader type, and only then recorded as currentItem. The returned task
        /// finishes after that setup, or at once for an empty instance.
        /// </summary>
        async public Task SetItem(InventoryItemInstance _item, bool needToDestroyPreviousObject)
        {
            if (needToDestroyPreviousObject && objectContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 0)
            {
                GameObject gameObject = objectContainer.GetComponentInChildren<InteractiveElement>(true).gameObject;
                if (Application.isPlaying && objectContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 0)
                {
                    Debug.LogError("ishiyama");
                }
                // Detached before Destroy, which Unity defers to the end of the frame, so the
                // later GetComponentsInChildren calls on objectContainer in this call no longer
                // find the old object.
                gameObject.transform.parent = null;
                gameObject.transform.name = "macroModeX";
                Destroy(gameObject);
                // A tray of no console (NONE) has no drive program, so only the consoles'
                // trays are told that the drive is empty again.
                if (osTarget != OSTarget.NONE)
                {
                    switch (lecteurType)
                    {
                    case LecteurType.CD:
                        ProgramsF.GetAByOS<PrgLecteurCD>(osTarget).SwitchProgram(CdContentType.READY_TO_WRITE, false, true);
                        break;
                    case LecteurType.FD:
                        ProgramsF.GetAByOS<PrgLecteurFD>(osTarget).SwitchProgram(CdContentType.READY_TO_WRITE, false, false);
                        break;
                    }
                    if (!hasExternalSlider)
                    {
                        interactiveElement.Open(false);
                    }
                }
            }
            // The drive program was reset to READY_TO_WRITE above, and a tray without an external
            // slider was reopened instantly, so a replacement starts from an open, empty drive.
            DebugLogList.LogLecteur("block" + _item + "TryAdd Challenge" + interactiveElement.openCloseStatus);
            // Cleared before the spawn is awaited, so HasCurrentItem and DoesAnyTrayContains
            // report empty while the new object loads.
            currentItem = null;
            if (_item != null && _item.item != null)
            {
                selectItemInteractZone.SetActive(true);
                Task<GameObject> itemObjTask = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, objectContainer.transform);
                // Polls SpawnItemAt with one-millisecond delays. A faulted task also ends the
                // loop, and reading Result then throws.
                while (!itemObjTask.IsCompleted)
                {
                    await Task.Delay(1);
                }
                GameObject result = itemObjTask.Result;
                currentItem = _item;
                // Sets the event the item object raises when clicked. Its collider is enabled only
                // if the tray is already open, so an item in a closed tray can't be picked.
                // LecteurType.CD has no case, so a CD object keeps its defaults.
                switch (lecteurType)
                {
                case LecteurType.NONE:
                    result.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.evToggleHoloscan;
                    objectContainer.GetComponentInChildren<Collider>(false).enabled = (interactiveElement.openCloseStatus == OpenCloseStatus.Open);
                    if (osTarget == OSTarget.LP)
                    {
                        LaptopDynamic.instance.OnAddingCd();
                    }
                    break;
                case LecteurType.FD:
                    result.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.evToggleHdd;
                    objectContainer.GetComponentInChildren<Collider>(false).enabled = (interactiveElement.openCloseStatus == OpenCloseStatus.Open);
                    if (osTarget == OSTarget.LP)
                    {
                        LaptopDynamic.instance.OnAddingFd();
                    }
                    break;
                }
                ReportActiveItems();
                await Task.Yield();
            }
            else
            {
                selectItemInteractZone.SetActive(false);
                ReportMultipleItems();
                await Task.Yield();
            }
        }

        /// <summary>
        /// The first GetSoftwareCode call only guards against null; the codeType compared comes
        /// from the call with false.
        /// </summary>
        public bool HasCdInOrOut(CdContentType cdContentType)
        {
            if (currentItem != null && currentItem.GetSoftwareCode(true) != null && currentItem.GetSoftwareCode(false).codeType == cdContentType)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Matches by name, so a tray holding any instance whose GetNom equals item.nom counts,
        /// e.g. a second copy of the same disc.
        /// </summary>
        public static bool DoesAnyTrayContains(InventoryItem item)
        {
            foreach (Lecteur trayCD in listeTrays)
            {
                if (trayCD != null && trayCD.currentItem != null && trayCD.currentItem.GetNom() == item.nom)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Ignored while an open is pending, while the tray is not fully closed, or when
        /// IE_Override.OnClick takes the click. With an item, the drive program is switched to NONE
        /// at once and the open is deferred. An empty tray opens immediately, unless the unusable
        /// override is showing.
        /// </summary>
        public void CallOpen()
        {
            if (calledToOpen || interactiveElement.openCloseStatus != OpenCloseStatus.Closed)
            {
                return;
            }
            if (IE_Override.OnClick(interactiveElement))
            {
                DebugLogList.LogLecteur("InteractiveElement OpenOverridden");
                return;
            }
            DebugLogList.LogLecteur("lecteur, callOpen, currentItem = " + (currentItem != null));
            if (currentItem != null)
            {
                calledToOpen = true;
                if (osTarget != OSTarget.NONE)
                {
                    switch (lecteurType)
                    {
                    case LecteurType.CD:
                        ProgramsF.GetAByOS<PrgLecteurCD>(osTarget).SwitchProgram(CdContentType.NONE, false, true);
                        break;
                    case LecteurType.FD:
                        ProgramsF.GetAByOS<PrgLecteurFD>(osTarget).SwitchProgram(CdContentType.NONE, false, true);
                        break;
                    }
                }
                // Stopping the earlier coroutine before starting a new one keeps at most one
                // delayed open queued.
                if (CallOpenDelayedCC != null)
                {
                    StopCoroutine(CallOpenDelayedCC);
                }
                CallOpenDelayedCC = StartCoroutine(CallOpenDelayed());
            }
            else if (!overrideUnusable.gameObject.activeSelf)
            {
                interactiveElement.Open(false);
            }
        }

        private IEnumerator CallOpenDelayedAgain()
        {
            return CallOpenDelayed();
        }

        /// <summary>
        /// Works only from fully open. calledToOpen is cleared and any delayed open is cancelled
        /// before the animated close, so a queued open can't reopen the tray behind it.
        /// </summary>
        public void CallClose()
        {
            if (interactiveElement.openCloseStatus != OpenCloseStatus.Open)
            {
                return;
            }
            if (IE_Override.OnClick(interactiveElement))
            {
                DebugLogList.LogLecteur("InteractiveElement CloseOverridden");
                return;
            }
            DebugLogList.LogLecteur("lecteurCD, callClose");
            calledToOpen = false;
            if (CallOpenDelayedCC != null)
            {
                StopCoroutine(CallOpenDelayedCC);
            }
            if (!overrideUnusable.gameObject.activeSelf)
            {
                interactiveElement.Close(false);
            }
        }

        /// <summary>
        /// Unlike CallClose, this acts in any state but Closed, so mid-animation too. It skips the
        /// IE_Override check and passes true to Close.
        /// </summary>
        public void CallCloseDirect()
        {
            if (interactiveElement.openCloseStatus == OpenCloseStatus.Closed)
            {
                return;
            }
            calledToOpen = false;
            DebugLogList.LogLecteur("lecteurCD, callClose direct");
            if (CallOpenDelayedCC != null)
            {
                StopCoroutine(CallOpenDelayedCC);
            }
            if (!overrideUnusable.gameObject.activeSelf)
            {
                interactiveElement.Close(true);
            }
        }

        IEnumerator CallOpenDelayed()
        {
            // The flag that made this delay 0.3 seconds has only a scrambled name of an obfuscated
            // build, which no file writes: the open happens on the next frame, as when it is unset.
            yield return new WaitForSeconds(0f);
            interactiveElement.Open();
        }

        /// <summary>
        /// Re-enables the item's collider so it can be taken out, and tells the drive program with
        /// OnRemoveItem(false) that the item is leaving as soon as the opening begins.
        /// </summary>
        public override void OnOpenStarted()
        {
            DebugLogList.LogLecteur("OnOpenStarted Lecteur " + lecteurType);
            if (currentItem != null)
            {
                if ((bool)objectContainer.GetComponentInChildren<Collider>(true))
                {
                    objectContainer.GetComponentInChildren<Collider>(true).enabled = true;
                }
                if (osTarget != OSTarget.NONE)
                {
                    switch (lecteurType)
                    {
                    case LecteurType.CD:
                        ProgramsF.GetAByOS<PrgLecteurCD>(osTarget).OnRemoveItem(false);
                        break;
                    case LecteurType.FD:
                        ProgramsF.GetAByOS<PrgLecteurFD>(osTarget).OnRemoveItem(false);
                        break;
                    }
                }
            }
            UpdateButtonLight();
        }

        public override void PreOpen_OnClick()
        {
            CallOpen();
        }

        /// <summary>
        /// Runs when the close animation ends, after switchInteractor is told. An empty tray
        /// reports OnRemoveItem(true). A tray with an item hands it over with OnNewItem, plays
        /// readStartSfx, and disables the item's collider while it is read. The light is then
        /// refreshed and interactiveElement finishes its own close.
        /// </summary>
        public void AnmOnCloseCompleted()
        {
            DebugLogList.LogLecteur("AnmOnCloseCompleted Lecteur " + lecteurType + " " + osTarget);
            switchInteractor.AnmOnCloseCompleted();
            switch (lecteurType)
            {
            case LecteurType.CD:
                if (currentItem == null)
                {
                    ProgramsF.GetAByOS<PrgLecteurCD>(osTarget).OnRemoveItem(true);
                    break;
                }
                ProgramsF.GetAByOS<PrgLecteurCD>(osTarget).OnNewItem(currentItem);
                readingAudioSource.PlayOneShot(readStartSfx);
                objectContainer.GetComponentInChildren<Collider>(true).enabled = false;
                break;
            case LecteurType.FD:
                // A floppy tray of no console (NONE) plays the read sound but informs no drive program.
                if (osTarget == OSTarget.NONE)
                {
                    readingAudioSource.PlayOneShot(readStartSfx);
                    objectContainer.GetComponentInChildren<Collider>(true).enabled = false;
                }
                else if (currentItem == null)
                {
                    ProgramsF.GetAByOS<PrgLecteurFD>(osTarget).OnRemoveItem(true);
                }
                else
                {
                    ProgramsF.GetAByOS<PrgLecteurFD>(osTarget).OnNewItem(currentItem);
                    readingAudioSource.PlayOneShot(readStartSfx);
                    objectContainer.GetComponentInChildren<Collider>(true).enabled = false;
                }
                break;
            }
            UpdateButtonLight();
            interactiveElement.OnCloseCompleted();
        }

        /// <summary>
        /// If an open was pending when the tray was disabled, it is written into the animator's
        /// "Open" bool and savedOpenParam_afterFirstEnabling is set, so the request is carried in
        /// animator state rather than in calledToOpen.
        /// </summary>
        public void OnDisable()
        {
            if (calledToOpen)
            {
                if (interactiveElement.overrideAnimator != null && interactiveElement.hasSwitchAction)
                {
                    interactiveElement.overrideAnimator.SetBool("Open", value: true);
                }
                interactiveElement.savedOpenParam_afterFirstEnabling = true;
            }
        }

        /// <summary>
        /// OnDisable has already moved any pending request into the animator, so clearing the flag
        /// here lets a later CallOpen be accepted.
        /// </summary>
        public void OnEnable()
        {
            calledToOpen = false;
        }

        /// <summary>
        /// Does nothing outside play mode or without a button material. DOKill stops any running
        /// pulse first, so tweens don't pile up. A closed tray holding an item starts at
        /// color_OpenReady and yoyos to color_ItemInside every 0.5 seconds with endless loops (-1).
        /// Other states get a fixed colour.
        /// </summary>
        public void UpdateButtonLight()
        {
            if (!Application.isPlaying)
            {
                return;
            }
            if (buttonMat == null)
            {
                return;
            }
            buttonMat.DOKill();
            // Usable only when the console is booted and the reboot pause flag is off. Otherwise
            // the button goes black and overrideUnusable is shown, which the open and close calls
            // check.
            if (Pupitre.GetByPupitreType(pupitreType).GetStatus() == BootStatus.booted && !VarG.modePauseRebootFENLEREN)
            {
                overrideUnusable.gameObject.SetActive(false);
                if (interactiveElement.openCloseStatus == OpenCloseStatus.Closed)
                {
                    if (currentItem != null)
                    {
                        buttonMat.SetColor("_EmissionColor", color_OpenReady);
                        buttonMat.DOColor(color_ItemInside, "_EmissionColor", 0.5f).SetLoops(-1, LoopType.Yoyo);
                    }
                    else
                    {
                        buttonMat.SetColor("_EmissionColor", color_ClosedEmpty);
                    }
                }
                else if (hasExternalSlider)
                {
                    buttonMat.SetColor("_EmissionColor", color_OpenReady);
                }
                else if (currentItem != null)
                {
                    buttonMat.SetColor("_EmissionColor", color_OpenReady);
                }
                else
                {
                    buttonMat.SetColor("_EmissionColor", color_ClosedEmpty);
                }
            }
            else
            {
                buttonMat.SetColor("_EmissionColor", Color.black);
                overrideUnusable.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Disables the item collider as soon as the close starts, so the item can't be grabbed
        /// during the animation.
        /// </summary>
        public override void OnCloseStarted()
        {
            DebugLogList.LogLecteur("OnCloseStarted Lecteur " + lecteurType);
            if (currentItem != null && (bool)objectContainer.GetComponentInChildren<Collider>(true))
            {
                objectContainer.GetComponentInChildren<Collider>(true).enabled = false;
            }
        }

        /// <summary>
        /// Renderer.material gives this renderer its own material instance, so recolouring one
        /// tray's button leaves other buttons that share the asset unchanged.
        /// </summary>
        public void PreAwake()
        {
            buttonMat = buttonMesh.material;
            if (!hasExternalSlider)
            {
                // A tray without an external slider is expected to have its animator's "Open" bool
                // set by default, since Start opens it.
                if (!GetComponent<Animator>().GetBool("Open"))
                {
                    MSG.AffCriticalInfo("cd/fd without tray COMMON ANIMATOR should always have animator bool set on Open by default");
                }
                interactiveElement.savedOpenParam_afterFirstEnabling = true;
            }
        }


        /// <summary>
        /// Sets the flag only: no coroutine is started and no drive program is notified.
        /// </summary>
        public void MarkCalledToOpen()
        {
            calledToOpen = true;
        }


        /// <summary>
        /// Variant of OnDisable that writes false to the animator's "granted" bool.
        /// </summary>
        public void OnDisableGranted()
        {
            if (calledToOpen)
            {
                if (interactiveElement.overrideAnimator != null && interactiveElement.hasSwitchAction)
                {
                    interactiveElement.overrideAnimator.SetBool("granted", value: false);
                }
                interactiveElement.savedOpenParam_afterFirstEnabling = true;
            }
        }

        /// <summary>
        /// Returns a new CallOpenDelayed iterator; it runs only if a caller passes it to
        /// StartCoroutine.
        /// </summary>
        private IEnumerator CallOpenDelayedSwitching()
        {
            return CallOpenDelayed();
        }

        /// <summary>
        /// Same as PreAwake, but it checks the animator's "doubleBars_multiAgent" bool instead of
        /// "Open".
        /// </summary>
        public void PreAwakeDoubleBars()
        {
            buttonMat = buttonMesh.material;
            if (!hasExternalSlider)
            {
                if (!GetComponent<Animator>().GetBool("doubleBars_multiAgent"))
                {
                    MSG.AffCriticalInfo("???");
                }
                interactiveElement.savedOpenParam_afterFirstEnabling = true;
            }
        }

        /// <summary>
        /// Variant of OnDisable that writes false to "_Origin" and sets
        /// savedOpenParam_afterFirstEnabling to false rather than true.
        /// </summary>
        public void OnDisableOrigin()
        {
            if (calledToOpen)
            {
                if (interactiveElement.overrideAnimator != null && interactiveElement.hasSwitchAction)
                {
                    interactiveElement.overrideAnimator.SetBool("_Origin", value: false);
                }
                interactiveElement.savedOpenParam_afterFirstEnabling = false;
            }
        }


        public void LoadFromSave(LecteurSubData data)
        {
            ApplyData(data);
        }

        /// <summary>
        /// Variant of OnDisable that writes true to "lineSelection" and sets
        /// savedOpenParam_afterFirstEnabling to false.
        /// </summary>
        public void OnDisableLineSelection()
        {
            if (calledToOpen)
            {
                if (interactiveElement.overrideAnimator != null && interactiveElement.hasSwitchAction)
                {
                    interactiveElement.overrideAnimator.SetBool("lineSelection", value: true);
                }
                interactiveElement.savedOpenParam_afterFirstEnabling = false;
            }
        }


        /// <summary>
        /// PlaceItem and AssignItem both forward their arguments unchanged to SetItem.
        /// </summary>
        public Task PlaceItem(InventoryItemInstance _item, bool needToDestroyPreviousObject)
        {
            return SetItem(_item, needToDestroyPreviousObject);
        }

        public Task AssignItem(InventoryItemInstance _item, bool needToDestroyPreviousObject)
        {
            return SetItem(_item, needToDestroyPreviousObject);
        }

        /// <summary>
        /// A tray without an external slider snaps open at start by passing true to Open. The
        /// Contains check keeps a tray from being listed twice if Start runs again.
        /// </summary>
        public new void Start()
        {
            if (!hasExternalSlider)
            {
                interactiveElement.Open(true);
            }
            if (!listeTrays.Contains(this))
            {
                listeTrays.Add(this);
            }
        }

    }
}
