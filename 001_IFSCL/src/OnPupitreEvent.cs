/*
 * Scene objects that each watch one console condition, chosen by pupitreEvent, and react once when
 * it holds. Start registers the object in the static liste and starts a polling coroutine. The two
 * diary-save events instead wait for a PrgDiaryTextWriter delegate before polling. CheckResolve
 * tests CheckCondition every half second and re-tests it after delay. When the condition is
 * confirmed, Resolve calls every EventResultAction and deactivates the object. When a savegame
 * loads, LoadFromSavegame deactivates saved-inactive objects by UUID, or buffers UUIDs not yet
 * registered so that their Start hides them later; RAZ_FromRestart empties both static lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using IFSCL.UI;
using IFSCL.RealWorld;
using MalbersAnimations;
using DG.Tweening;
using IFSCL.Programs;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using System.Collections;
using IFSCL.Save;

namespace IFSCL
{
    public class OnPupitreEvent : MonoBehaviour
    {

        /// <summary>
        /// Registry of instances that have run Start, pruned in OnDestroy and searched by GetByUUID
        /// and InterceptClickAelita; being static, it outlives the objects until RAZ_FromRestart
        /// clears it.
        /// </summary>
        public static readonly List<OnPupitreEvent> liste = new List<OnPupitreEvent>();
        /// <summary>
        /// UUIDs that LoadFromSavegame could not match in liste at load time; the matching object
        /// consumes its entry in Start and deactivates itself instead of registering.
        /// </summary>
        public static List<string> bufferLoadedAsInactive = new List<string>();

        /// <summary>
        /// Console whose drives and programs most cases of CheckCondition read; a few cases ignore
        /// it.
        /// </summary>
        public OSTarget osTarget;
        /// <summary>
        /// Compared with the activation of the Monoscan's scanned tower in
        /// hasMonoscanActivatedTower.
        /// </summary>
        public Camp camp = Camp.NONE;
        /// <summary>
        /// Key matched against the saved inactive list in LoadFromSavegame, GetByUUID and Start.
        /// </summary>
        public string UUID = "";
        /// <summary>
        /// Program whose window state the onWindow* cases check.
        /// </summary>
        public ProgramConfigName program;
        /// <summary>
        /// Disc type required by the CD/FD cases; in onCdInside and onFdInside, NONE accepts any
        /// disc.
        /// </summary>
        public CdContentType cdContentType;
        public PupitreEvents pupitreEvent;

        /// <summary>
        /// Actions run in array order by Resolve.
        /// </summary>
        public EventResultAction[] eventResults;
        private ProgramsF prg;
        /// <summary>
        /// Handle to the running CheckResolve, kept so StartCC and OnDisable can stop it and only
        /// one poller runs per object.
        /// </summary>
        Coroutine CheckResolveCC;

        /// <summary>
        /// Confirmation wait between the two CheckCondition calls; a value of 0 is replaced by 0.1
        /// in CheckResolve.
        /// </summary>
        [Tooltip("delay in seconds")]
        public float delay;

        /// <summary>
        /// Unity calls OnEnable before Start on first activation, so Start runs twice then; the
        /// Contains check, the -=/+= pairs and StartCC's stop-before-start keep that from
        /// duplicating registration, subscriptions or pollers.
        /// </summary>
        private void OnEnable()
        {
            Debug.Log("Start CC again");
            Start();
        }
        void OnDisable()
        {
            HideTooltip();

            Debug.Log("pupitreEvent " + this.name + " disabled");
            // Halts polling while inactive; OnEnable restarts it through Start.
            if (CheckResolveCC != null)
                StopCoroutine(CheckResolveCC);
        }

        //Called by the restart methode to avoid memory overused
        public static void RAZ_FromRestart()
        {
            // After clearing, GetByUUID finds nothing until objects run Start again, and no
            // buffered UUID survives into the new run.
            liste.Clear();
            bufferLoadedAsInactive.Clear();
        }

        /// <summary>
        /// Two-step confirmation: the condition must be true, then still true after delay. With
        /// delay 2, a true check at t is re-checked at t+2; if it has turned false, the loop waits
        /// 0.5 s and starts over. The loop ends once the object is deactivated.
        /// </summary>
        public IEnumerator CheckResolve()
        {
            // This writes the field, so later runs see 0.1 rather than 0, and confirmation always
            // waits a little.
            if (this.delay == 0)
                this.delay = 0.1f;
            while (this.gameObject.activeSelf)
            {
                if (this.CheckCondition())
                {
                    yield return new WaitForSeconds(this.delay);
                    if (this.CheckCondition())
                    {
                        // Resolve deactivates the object, and yield break ends this coroutine as
                        // well.
                        this.Resolve();
                        yield break;
                    }
                }
                yield return new WaitForSeconds(0.5f);
            }
        }
        public void Start()
        {
            // A saved-inactive object hides itself and removes its UUID, so each buffered entry is
            // used once; in this branch the object is not added to liste and no poller starts.
            if (bufferLoadedAsInactive.Contains(UUID))
            {
                this.gameObject.SetActive(false);
                bufferLoadedAsInactive.Remove(UUID);
            }
            else
            {
                // Diary events do not poll yet; the handler starts polling when the writer fires.
                // Removing before adding keeps exactly one subscription even when Start repeats.
                if (pupitreEvent == PupitreEvents.OnOpeningDiarySave)
                {
                    PrgDiaryTextWriter.OpenSaveWindowDelegate -= OnWindowSaveDiary_Open;
                    PrgDiaryTextWriter.OpenSaveWindowDelegate += OnWindowSaveDiary_Open;
                }
                else if (pupitreEvent == PupitreEvents.onSaveDiaryComplete)
                {
                    PrgDiaryTextWriter.SaveCompleteDelegate -= OnDiary_SaveComplete;
                    PrgDiaryTextWriter.SaveCompleteDelegate += OnDiary_SaveComplete;
                }
                else
                {
                    StartCC();
                }

                if (liste.Contains(this) == false)
                    liste.Add(this);
            }
        }

        private void OnDestroy()
        {
            HideTooltip();

            // Keeps liste from holding destroyed objects that GetByUUID or InterceptClickAelita
            // would otherwise reach.
            if (liste.Contains(this))
            {
                liste.Remove(this);
            }
        }

        /// <summary>
        /// CheckCondition returns true for OnOpeningDiarySave, so the object resolves about delay
        /// seconds after the save window opens; unsubscribing makes this a one-shot trigger.
        /// </summary>
        public void OnWindowSaveDiary_Open()
        {
            Debug.Log("OnWindowSaveDiary_Open");
            StartCC();
            PrgDiaryTextWriter.OpenSaveWindowDelegate -= OnWindowSaveDiary_Open;
        }
        /// <summary>
        /// Same one-shot pattern: onSaveDiaryComplete is always true in CheckCondition, so
        /// resolution follows the save completing by the confirmation delay.
        /// </summary>
        public void OnDiary_SaveComplete()
        {
            StartCC();
            PrgDiaryTextWriter.SaveCompleteDelegate -= OnDiary_SaveComplete;
        }

        //especially called by superscan program
        public void StartCC()
        {
            // Unity's overloaded equality makes this true for a destroyed object still referenced,
            // for example through a stale delegate, so the method reports it and returns before
            // calling StartCoroutine on it.
            if (this == null)
            {
                MSG.AffCriticalInfo("object OnPupitreEvent is Null. Called from old object that has been destroyed ? (by restart?)");
                return;
            }
            Debug.Log("StartCC " + this.gameObject.name);
            if (CheckResolveCC != null)
            {
                StopCoroutine(CheckResolveCC);
            }
            CheckResolveCC = StartCoroutine(CheckResolve());
        }

        /// <summary>
        /// Check for any condition bound to the current GameObject
        /// </summary>
        /// <returns>Statement condition is True or False</returns>
        bool CheckCondition()
        {
            try
            {
                switch (this.pupitreEvent)
                {
                    // Gating for this event is done by the delegate subscription in Start, so the
                    // condition itself is unconditional.
                    case PupitreEvents.OnOpeningDiarySave:
                        Debug.Log("CheckResolve for OnWindowSaveDiary_Open => waitForSeconds(" + delay.ToString() + ")");
                        return true;
                    // Never true here, so polling alone never resolves this event.
                    case PupitreEvents.onShutdown:
                        return false;
                    // True only while a disc is loaded, the tray is not called to open, the CD
                    // program is burning, and the selected type equals cdContentType.
                    case PupitreEvents.isBurningCd:
                        if (Pupitre.GetByOS(this.osTarget).lecteurCd.currentItem != null)
                            if (Pupitre.GetByOS(this.osTarget).lecteurCd.calledToOpen == false)
                                if (ProgramsF.GetAByOS<PrgLecteurCD>(this.osTarget).graph.cdAction == CdAction.burning)
                                    if (ProgramsF.GetAByOS<PrgLecteurCD>(this.osTarget).graph.selectedType == this.cdContentType)
                                        return true;
                        return false;
                    case PupitreEvents.isMonoscanScanning:
                        if (ProgramsF.GetAByOS<PrgMonoscan>(this.osTarget).IsOpen(true))
                            if (ProgramsF.GetAByOS<PrgMonoscan>(this.osTarget).graph.scanningStatus != ScanningStatus.isNotScanning)
                                return true;
                        return false;
                    case PupitreEvents.hasMonoscanActivatedTower:
                        if (ProgramsF.GetAByOS<PrgMonoscan>(this.osTarget).IsOpen(true))
                            if (ProgramsF.GetAByOS<PrgMonoscan>(this.osTarget).graph.scannedTower != null)
                                if (ProgramsF.GetAByOS<PrgMonoscan>(this.osTarget).graph.scannedTower.activation == this.camp)
                                    return true;
                        return false;
                    // Like isBurningCd with the installing action, and it also requires the CD
                    // program window to be open.
                    case PupitreEvents.isInstallingCd:
                        if (Pupitre.GetByOS(this.osTarget).lecteurCd.currentItem != null)
                            if (Pupitre.GetByOS(this.osTarget).lecteurCd.calledToOpen == false)
                                if (ProgramsF.GetAByOS<PrgLecteurCD>(this.osTarget).graph.cdAction
                                    == CdAction.installing)
                                    if (ProgramsF.GetAByOS<PrgLecteurCD>(this.osTarget).graph.selectedType == this.cdContentType)
                                        if (ProgramsF.GetAByOS<PrgLecteurCD>(this.osTarget).IsOpen(true))
                                            return true;
                        return false;
                    // Ignores cdContentType: any of the four listed types qualifies, provided the
                    // CD is playing and Multiagent is open and propagating.
                    case PupitreEvents.isMultiagentRunning:
                        if (Pupitre.GetByOS(this.osTarget).lecteurCd.currentItem != null)
                            if (Pupitre.GetByOS(this.osTarget).lecteurCd.calledToOpen == false)
                                if (ProgramsF.GetAByOS<PrgLecteurCD>(this.osTarget).graph.cdAction
                                    == CdAction.playing)
                                    if ((ProgramsF.GetAByOS<PrgLecteurCD>(this.osTarget).graph.selectedType == CdContentType.antiXana)
                                        || (ProgramsF.GetAByOS<PrgLecteurCD>(this.osTarget).graph.selectedType == CdContentType.antiXanaMk2)
                                        || (ProgramsF.GetAByOS<PrgLecteurCD>(this.osTarget).graph.selectedType == CdContentType.antiXanaMk13)
                                        || (ProgramsF.GetAByOS<PrgLecteurCD>(this.osTarget).graph.selectedType == CdContentType.marabounta))
                                        if (ProgramsF.GetAByOS<PrgMultiagent>(osTarget).IsOpen(true))
                                            if (ProgramsF.GetAByOS<PrgMultiagent>(osTarget).graph.isPropagating)
                                                return true;
                        return false;
                    case PupitreEvents.isBlueRttpRunning:
                        // Requires the Fenleren program open in blue mode while the RTTP is not
                        // frozen.
                        if (ProgramsF.GetAByOS<PrgFenleren>(this.osTarget).IsOpen(true))
                            if (ProgramsF.GetAByOS<PrgFenleren>(this.osTarget).currentColor == RvColorType.blue)
                                if (VarG.otherData.isRttpFreezed == false)
                                    return true;
                        return false;
                    case PupitreEvents.isNetHackConfigured:
                        if (VarG.otherData.netHack_configDone == true)
                            return true;
                        return false;
                    // Always reads the SC console, whatever osTarget is set to.
                    case PupitreEvents.hasNetControlTarget:
                        // True once a non-empty target identifier has been set.
                        if (ProgramsF.GetAByOS<PrgNetControl>(OSTarget.SC).graph.targetIdentifier != "")
                            return true;
                        return false;
                    case PupitreEvents.hasUsedNetControl:
                        // True while the reuse timer is running, that is, shortly after a use.
                        if (ProgramsF.GetAByOS<PrgNetControl>(OSTarget.SC).time_TillReuse.IsRUNNING())
                            return true;
                        return false;
                    // True when a disc is present and it is either not being installed or is of
                    // another type; with no disc it is false. Example: installing a disc whose
                    // type differs from cdContentType gives true.
                    case PupitreEvents.isNotInstallingCd:
                        if (Pupitre.GetByOS(this.osTarget).lecteurCd.currentItem != null)
                            if ((ProgramsF.GetAByOS<PrgLecteurCD>(this.osTarget).graph.cdAction
                                != CdAction.installing)
                                || (ProgramsF.GetAByOS<PrgLecteurCD>(this.osTarget).graph.selectedType != this.cdContentType))
                                return true;
                        return false;
                    // Floppy equivalent of onCdInside, reading the floppy drive and the
                    // PrgLecteurFD selection.
                    case PupitreEvents.onFdInside:
                        if (Pupitre.GetByOS(this.osTarget).lecteurFd.currentItem != null)
                            if (Pupitre.GetByOS(this.osTarget).lecteurFd.calledToOpen == false)
                                if ((this.cdContentType == CdContentType.NONE)
                                    || ((this.cdContentType != CdContentType.NONE)
                                        && (ProgramsF.GetAByOS<PrgLecteurFD>(this.osTarget).graph.selectedType
                                            == this.cdContentType)))
                                    return true;
                        return false;
                    case PupitreEvents.onCdInside:
                        if (Pupitre.GetByOS(this.osTarget).lecteurCd.currentItem != null)
                            if (Pupitre.GetByOS(this.osTarget).lecteurCd.calledToOpen == false)
                                if ((this.cdContentType == CdContentType.NONE)
                                   || ((this.cdContentType != CdContentType.NONE)
                                       && (ProgramsF.GetAByOS<PrgLecteurCD>(this.osTarget).graph.selectedType
                                           == this.cdContentType)))
                                    return true;
                        return false;
                    case PupitreEvents.onFdRemoved:
                        // Also true immediately if the floppy drive is already empty when polling
                        // starts.
                        if (Pupitre.GetByOS(this.osTarget).lecteurFd.currentItem == null)
                            return true;
                        return false;
                    case PupitreEvents.onInsideScreen:
                        // True while the console in use is osTarget.
                        if (Pupitre.GetCurrentlyUsedOS() == osTarget)
                            return true;
                        return false;
                    case PupitreEvents.onOutsideScreen:
                        // True whenever the camera is not in console mode.
                        if (CameraBrain.instance.realCameraType != RealCameraType.pupitre)
                            return true;
                        return false;
                    case PupitreEvents.onTransfStarted:
                        if (BarreTransfert.movedUp == true)
                            return true;
                        return false;
                    case PupitreEvents.onLwBeingScanned:
                        if (VirtualWorld.LyokoGuerrierUtils.IsThereBeingScanned() == true)
                            return true;
                        return false;
                    case PupitreEvents.onVmapSelectAelita:
                        // Requires Aelita virtualized and the SC VMap showing the territory of her
                        // guide.
                        if (VarG.aelita.IsVirt())
                            if (ProgramsF.GetA_SC<PrgVMap>().displayedTerritoire == VarG.aelita.GetGuide(true).GetTerritoire())
                                return true;
                        return false;
                    case PupitreEvents.onDisplayingBootScreen:
                        if (Pupitre.GetByOS(this.osTarget).GetStatus() == BootStatus.booting)
                            return true;
                        return false;
                    case PupitreEvents.xanaTowerLocated:
                        // Superscan is checked before Monoscan; either one having a scanned tower
                        // activated by XANA is enough.
                        if (ProgramsF.GetAByOS<PrgSuperscan>(this.osTarget).installed)
                            if (ProgramsF.GetAByOS<PrgSuperscan>(this.osTarget).GetScannedTower(false) != null)
                                if (ProgramsF.GetAByOS<PrgSuperscan>(this.osTarget).GetScannedTower(false).IsActivatedBy(Camp.XANA))
                                    return true;
                        if (ProgramsF.GetAByOS<PrgMonoscan>(this.osTarget).installed)
                            if (ProgramsF.GetAByOS<PrgMonoscan>(this.osTarget).GetScannedTower() != null)
                                if (ProgramsF.GetAByOS<PrgMonoscan>(this.osTarget).GetScannedTower().IsActivatedBy(Camp.XANA))
                                    return true;
                        return false;
                    case PupitreEvents.onPupitreBoot:
                        if (Pupitre.GetByOS(this.osTarget).GetStatus() == BootStatus.booted)
                            return true;
                        return false;
                    case PupitreEvents.xanaTowerDeactivated:
                        // Global test: no XANA tower active in any location, whatever osTarget is.
                        if (Camps.xana.HasActivatedTower_Anywhere() == false)
                            return true;
                        return false;
                    case PupitreEvents.onOpenCdCall:
                        if (Pupitre.GetByOS(this.osTarget).lecteurCd.calledToOpen == true)
                            return true;
                        return false;
                    case PupitreEvents.onWindowOpen:
                        // The three window cases grow stricter: open, then not open, then not open
                        // and no longer closing.
                        return ProgramsF.GetAByOS(osTarget, program).IsOpen(false);
                    case PupitreEvents.onWindowCloseStarted:
                        return !ProgramsF.GetAByOS(osTarget, program).IsOpen(false);
                    case PupitreEvents.onWindowCloseComplete:
                        return !ProgramsF.GetAByOS(osTarget, program).IsOpen(false) && !ProgramsF.GetAByOS(osTarget, program).IsClosing();
                    case PupitreEvents.onSaveDiaryComplete:
                        return true;
                }


            }
            catch
            {
                // The message names the object and event so a failing condition can be traced;
                // execution then reaches return false.
                MSG.AffCriticalInfo("error on trying to check condition for pupitreEvent " + this.gameObject.name + "/" + this.pupitreEvent.ToString());
            }


            return false;
        }

        /// <summary>
        /// Trigger this event => Call all its eventResults
        /// Called by the CC while checking its condition is true
        /// </summary>
        public void Resolve()
        {
            // Outside play mode nothing runs and the object stays active.
            if (Application.isPlaying == false)
                return;

            Debug.Log("OnPupitreEvent " + this.pupitreEvent.ToString() + " Resolve Called");
            foreach (EventResultAction act in eventResults)
            {
                act.Call(this.name, false);
            }
            // Deactivation stops this object's polling and triggers OnDisable; OnEnable restarts
            // it later if the object is reactivated.
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// Acts only when the shared tooltip currently targets this transform: it resets the
        /// material colour, clears the target and hides the tooltip. It expects a MeshRenderer on
        /// this object in that case.
        /// </summary>
        void HideTooltip()
        {
            if (RealWorldCanvas.instance)                    //on détruit l'afficheur d'info en cours
                if (RealWorldCanvas.instance.cursorTooltipTarget == this.transform)
                {
                    this.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color32(190, 40, 60, 255));
                    RealWorldCanvas.instance.cursorTooltipTarget = null;
                    RealWorldCanvas.instance.tooltip.Hide(true);
                }
        }

        //Appelé seulement au loading d'une sauvegarde scénario
        //Aide à définir quels objets de la scène doivent être chargé SetActive(false)
        public static void LoadFromSavegame(PupitreEventData data)
        {
            // A null save record leaves every object as it is.
            if (data == null)
                return;
            foreach (string c in data.inactive)
            {
                OnPupitreEvent event0 = null;
                // Null or empty strings skip the lookup; any UUID not found is buffered for Start
                // to consume.
                if (c != "" && c != null)
                    event0 = OnPupitreEvent.GetByUUID(c);
                if (event0 != null)
                    event0.gameObject.SetActive(false);
                else
                    bufferLoadedAsInactive.Add(c);
            }
        }

        /// <summary>
        /// Linear scan returning the first match, or null; only objects that have run Start and are
        /// not yet destroyed can be found.
        /// </summary>
        public static OnPupitreEvent GetByUUID(string c)
        {
            foreach (OnPupitreEvent child in liste)
            {
                if (child.UUID == c)
                {
                    return child;
                }
            }
            return null;
        }

        /// <summary>
        /// Resolves only the first active and enabled onAelitaClickTalk object and reports true so
        /// the caller can treat the click as handled; since CheckCondition has no case for this
        /// event, this is its only trigger.
        /// </summary>
        public static bool InterceptClickAelita()
        {
            foreach (OnPupitreEvent evnt in liste)
            {
                if (evnt.isActiveAndEnabled)
                    if (evnt.pupitreEvent == PupitreEvents.onAelitaClickTalk)
                    {
                        evnt.Resolve();
                        return true;
                    }
            }
            return false;
        }
    }
}
