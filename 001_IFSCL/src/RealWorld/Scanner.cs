/*
 * Models each real-world scanner as a plain object that holds its charge, plug state, occupant and
 * health-scan flag, and keeps every instance in the static liste. Each scanner is paired with a
 * Scanographe3D from ScannerLocManager. This happens at construction, or later through
 * OnScannerLocManagerLoaded if the manager isn't loaded yet. Plugging draws maintenance energy
 * from the energy provider and opens the scanographe. Unplugging returns that energy, closes the
 * scanographe and can lose a character who is mid-devirtualization. Occupants move through scanned
 * (ActiverScan, ActiverDevirt), transfer (OnScannerEntered to ActiverTransf) and emptying (Vider)
 * states, and UI, transition and anomaly reactions are raised through ProgramsBridge delegates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IFSCL.Save;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI.Extensions;

namespace IFSCL.RealWorld
{
    public class Scanner
    {
        public static List<Scanner> liste = new List<Scanner>();

        /// <summary>
        /// Charge percentage: 0 when idle and 100 after ActiverTransf or ActiverDevirt.
        /// ScannerUIContainer animates its gauge toward this value.
        /// </summary>
        public int puissance;
        public bool branchement;
        /// <summary>
        /// While set, Brancher refuses to plug and raises a scannerDamaged anomaly instead.
        /// </summary>
        public bool controlBoxDamaged;
        /// <summary>
        /// Vider resets this to nonewait. ActiverScan and ActiverDevirt set scanned, and
        /// ActiverTransf sets transfer.
        /// </summary>
        public ScannerState etat;
        /// <summary>
        /// Used as the index into ScannerLocManager.scanographes. GetScanner indexes liste by
        /// position instead, so the two agree only when scanners are constructed in id order.
        /// </summary>
        public int id;
        /// <summary>
        /// Occupant; CharacterBase.none means empty. Change it through SetIdInt so the scanographe
        /// is notified.
        /// </summary>
        public CharacterBase id_int;
        public bool healthScanMode;
        public EnergieNeeder energyProfile;
        public Scanographe3D scanographe;
        /// <summary>
        /// Set when the constructor ran before ScannerLocManager existed, and cleared once
        /// SetupScanographe binds the scanographe.
        /// </summary>
        [ReadOnly] public bool waitForLocScannerLoaded;
        /// <summary>
        /// Set by Debrancher when unplugging drops health-scan mode. The next successful Brancher
        /// then re-enables health scan instead of opening, and SetIdInt(none) clears the flag.
        /// </summary>
        public bool tryHealthModeOnReplug;

        public Scanner(int a)
        {
            Debug.Log("Scanner initiated, id " + a);
            puissance = 0;
            etat = ScannerState.nonewait;
            controlBoxDamaged = false;
            id = a;
            id_int = CharacterBase.none;
            healthScanMode = false;
            energyProfile = new EnergieNeeder(DepensesEnergetiques.scanner,
                id, $"scanner {id}");

            // branchement is still false and scanographe still null here, so the scanner tries to
            // plug itself without opening anything. direct suppresses the feedback.
            Brancher(false,
                true,
                true /*pas de délais*/);

            // The scanner is registered before the count check, so a scanner with id 3 or more
            // still appears in liste but returns below without a scanographe.
            liste.Add(this);

            if (a > 2)
            {
                MSG.AffCriticalInfo("Too much scanners!");
                return;
            }

            // Defers binding until OnScannerLocManagerLoaded runs.
            if (ScannerLocManager.Instance == null)
            {
                waitForLocScannerLoaded = true;
                return;
            }

            SetupScanographe();
        }

        public void SetupScanographe()
        {
            // id must be a valid index into scanographes; Init gives the 3D scanographe this
            // scanner's id.
            scanographe = ScannerLocManager.Instance.scanographes[id];
            scanographe.Init(id);
            waitForLocScannerLoaded = false;
        }

        public static void OnScannerLocManagerLoaded()
        {
            foreach (var scanner in liste)
            {
                if (scanner.waitForLocScannerLoaded)
                {
                    scanner.SetupScanographe();
                }
            }
        }

        /// <summary>
        /// A pending transfer request moves the character's name out of wanabeTransfListe and the
        /// character itself into transfertliste before the transfer starts. In any other case the
        /// method only logs an error, and only when the character isn't lying inert in any scanner.
        /// </summary>
        public void OnScannerEntered()
        {
            var lg = LyokoGuerrier.GetByCharacter(id_int);
            if (lg.IsWanabeTransf())
            {
                VarG.wanabeTransfListe.Remove(id_int.ToString());
                VarG.transfertliste.Add(id_int);
                ActiverTransf();
                ProgramsBridge.transitionOnLwEntersScanographe?.Invoke(lg);
            }
            else
            {
                if (lg.realGuide.isInertInScanner == -1)
                {
                    Debug.LogError($"{id_int} isn't wanabeTransfer (inertInScanner = {lg.realGuide.isInertInScanner}");
                }
            }
        }

        public void OnLwInsideDies()
        {
            SetHealthScanMode(false);
        }

        public static void OpenAll()
        {
            Debug.Log("OpenAll scanographes");
            // Only idle scanners that are not in health-scan mode are opened, with no energy
            // action.
            foreach (var scanner in liste.Where(s => s != null && !s.healthScanMode && s.etat == ScannerState.nonewait))
            {
                if (scanner.scanographe == null)
                {
                    MSG.AffCriticalInfo("scanner scanograph is null but shouldn't"
                                       + " | EntriesCount=" + liste.Count);
                }
                else
                {
                    scanner.scanographe.Open(false, false, ScannerEnergyAction.none);
                }
            }
        }

        /// <summary>
        /// Unplugs each scanner and repairs its command box, then drops every entry, so scanners
        /// must be constructed again after a restart.
        /// </summary>
        public static void RazAll_FromRestart()
        {
            Debug.Log("vraieRAZ_all");
            foreach (var scanner in liste.Where(s => s != null))
            {
                scanner.Debrancher();
                scanner.healthScanMode = false;
                if (scanner.scanographe)
                {
                    scanner.scanographe.commandBox.RepairInstance(true);
                }
            }

            liste.Clear();
        }

        public static void RestartALL()
        {
            foreach (var s in liste)
            {
                s?.Brancher(false, true, true);
            }
        }

        /// <summary>
        /// Stops at the first scanner that is working and available; an empty liste gives false.
        /// </summary>
        public static bool IsOneWorkingAndAvailable()
        {
            var ok = false;
            foreach (var s in liste)
            {
                ok = s.IsWorkingAndAvailable();
                if (ok)
                {
                    break;
                }
            }

            return ok;
        }

        public bool IsWorkingAndAvailable()
        {
            if (scanographe == null)
            {
                MSG.AffCriticalInfo($"scanographe of scanner {id} is null but shouldn't");
                return false;
            }

            // Available means idle, zero charge, no occupant, plugged in, and the scanographe not
            // in the middle of opening or closing.
            return etat == ScannerState.nonewait &&
                   puissance == 0 &&
                   id_int == CharacterBase.none &&
                   branchement &&
                   scanographe.openCloseStatus != OpenCloseStatus.opening_or_closing;
        }

        public static Scanner GetScanner(int numero)
        {
            // Out-of-range numbers are only logged here; the liste[numero] read that follows then
            // throws.
            if (numero >= liste.Count)
            {
                Debug.LogError("ScannerNumber issue, called: " + numero);
            }

            return liste[numero];
        }

        /// <summary>
        /// A character lying inert in a scanner is resolved through that scanner's number first.
        /// Otherwise the first scanner with this occupant is returned, or null if there is none.
        /// </summary>
        public static Scanner GetScannerByName(CharacterBase _character)
        {
            var lg = LyokoGuerrier.GetByCharacter(_character);
            if (lg != null && lg.realGuide.isInertInScanner != -1)
            {
                return GetScanner(lg.realGuide.isInertInScanner);
            }

            return liste.FirstOrDefault(s => s != null && s.id_int == _character);
        }

        public void Brancher(bool txtAndAudioFeedback = false, bool doOpen = true, bool direct = false)
        {
            Debug.Log($"doBrancher | doOpen = {doOpen} id_int = {id_int}");
            if (controlBoxDamaged)
            {
                ProgramsBridge.anomalyExecuteCompositeStr?.Invoke("scannerDamaged", OSTarget.sys);
                return;
            }

            // Plugging path: energy is checked before anything changes, and branchement is set
            // only after the maintenance cost has been sent.
            if (!branchement)
            {
                if (AskForEnergy())
                {
                    Camps.jeremie.energyProvider.SendTo(energyProfile, energyProfile.typeDepense.maintien, false, false);
                    branchement = true;
                    ProgramsBridge.transitionOnScanographeChange?.Invoke();
                    if (txtAndAudioFeedback && !direct)
                    {
                        MSG.Aff("powerScanner", OSTarget.sys, MSGcolor.blue);
                        ProgramsBridge.scannersPlayOneShot?.Invoke(Singleton<BanqueSonore>.Instance.data.sonScannerON);
                    }

                    ProgramsBridge.scannersMajApparences?.Invoke(false);
                    if (scanographe && doOpen)
                    {
                        // This reduces to opening unless an occupant is present and a health-mode
                        // restore is pending. In that case SetHealthScanMode(true) below runs
                        // instead.
                        if ((id_int != CharacterBase.none && !tryHealthModeOnReplug)
                            || id_int == CharacterBase.none)
                        {
                            scanographe.Open(direct, true, ScannerEnergyAction.none);
                        }
                    }

                    if (tryHealthModeOnReplug && id_int != CharacterBase.none)
                    {
                        SetHealthScanMode(true);
                    }

                    // The pending flag is cleared on every successful plug, whether or not it was
                    // used.
                    tryHealthModeOnReplug = false;
                    
                    ProgramsBridge.diffVirtOnScanographeBranchingChange?.Invoke(id);
                    return;
                }

                // Not enough energy: branchement stays false, and only a non-direct call that asks
                // for feedback reports it.
                if (txtAndAudioFeedback && !direct)
                {
                    ProgramsBridge.scannersCompAnomaly?.Invoke(MSG.GetWord("notEnoughEnergy"), "",
                        ReadmeCat.lwsState);
                }
            }
            else
            {
                // Already plugged: only an idle scanographe is reopened, with !direct passed as
                // the second argument.
                if (scanographe && doOpen && etat == ScannerState.nonewait)
                {
                    scanographe.Open(direct, !direct, ScannerEnergyAction.none);
                }
            }
        }

        public void Debrancher(bool txtAndAudioFeedback = false, bool direct = false)
        {
            // During application quit nothing is unplugged, so no game over, energy return or UI
            // update is triggered.
            if (VarG.isQuittingApplication)
            {
                return;
            }
            if (branchement)
            {
                // Unplugging while the occupant is devirtualizing loses them: game over for that
                // character, emptying with scannerUnplugLost (which stops Vider from reopening,
                // since the close below follows), and a memoryCacheXlost anomaly naming them.
                if (id_int != CharacterBase.none && LyokoGuerrier.GetByCharacter(id_int).IsInDevirt())
                {
                    var lw = LyokoGuerrier.GetByCharacter(id_int);
                    lw.ScannerLost_GameOver(true);
                    
                    Vider(ScannerEnergyAction.scannerUnplugLost, false);
                    ProgramsBridge.anomalyExecuteCompositeStr2?.Invoke(MSG.GetAnomaly("memoryCacheXlost").Replace("[X]", lw.nomTraduit), "", OSTarget.sys);
                }
                else
                {
                    if (id_int != CharacterBase.none && !LyokoGuerrier.GetByCharacter(id_int).isPlayer)
                    {
                        ProgramsBridge.anomalyExecuteComposite?.Invoke(AnomalyString.scannerUnplugged, OSTarget.sys);
                    }

                    // Losing power drops health-scan mode. If the transition view has this
                    // character selected, it switches back to normal scan, and
                    // tryHealthModeOnReplug marks health mode to be restored on the next Brancher.
                    if (healthScanMode)
                    {
                        SetHealthScanMode(false);
                        ProgramsBridge.anomalyExecuteComposite?.Invoke(AnomalyString.healthScanModeLostOnReplugOff, OSTarget.sys);
                        if (ProgramsBridge.transitionSelectedLwName.Invoke().Equals(id_int))
                        {
                            ProgramsBridge.transitionHScanToScan?.Invoke(
                                LyokoGuerrier.GetByCharacter(
                                    ProgramsBridge.transitionSelectedLwName.Invoke()));
                        }

                        tryHealthModeOnReplug = true;
                    }
                }

                branchement = false;
                ProgramsBridge.transitionOnScanographeChange?.Invoke();
                // Returns the maintenance energy that Brancher sent.
                energyProfile.GiveBackEnergy(true, true);
                ProgramsBridge.scannersMajApparences?.Invoke(direct);
                if (txtAndAudioFeedback)
                {
                    ProgramsBridge.scannersPlayOneShot?.Invoke(Singleton<BanqueSonore>.Instance.data.sonScannerOFF);
                    MSG.Aff("depowerScanner", OSTarget.sys, MSGcolor.blue);
                }

                if (scanographe)
                {
                    scanographe.Close(direct);
                }

                ProgramsBridge.diffVirtOnScanographeBranchingChange?.Invoke(id);
            }
            else
            {
                // Already unplugged: an optional "already performed" message is shown, but the
                // scanographe is still closed.
                if (txtAndAudioFeedback)
                {
                    MSG.Aff("actionAlreadyPerformed", OSTarget.sys, MSGcolor.yellow);
                }

                if (scanographe)
                {
                    scanographe.Close(direct);
                }
            }
        }

        public bool AskForEnergy()
        {
            // Only compares available energy with the maintenance cost; nothing is reserved here.
            return Camps.jeremie.energyProvider.HasEnoughEnergy(DepensesEnergetiques.scanner.maintien);
        }

        public void ConfirmWanabeTransf(CharacterBase _character)
        {
            Debug.Log("Scanner " + id + " confirmWanabeTransf " + _character);
            SetIdInt(_character);
        }

        public void ActiverTransf()
        {
            // The "enabled" message is skipped when the scanner is already in the scanned state,
            // because ActiverScan or ActiverDevirt showed it.
            if (etat != ScannerState.scanned)
            {
                MSG.AffMultiple(MSG.GetWord("scanner") + " " + MSG.GetWord("enabled") + VarG.twoPoints +
                              id_int, OSTarget.sys, MSGcolor.blue);
            }

            etat = ScannerState.transfer;
            puissance = 100;
            ProgramsBridge.scannersUpdateGauges?.Invoke(id, false);

            // Closing is skipped while the diffvirt procedure is active; OnDiffvirtTimerEnded
            // closes the scanographe unconditionally.
            if (!ProgramsBridge.proceduresDiffvirtIsActivated.Invoke())
            {
                scanographe.Close(false);
            }

            GameSituationInformer.instance?.OnTransitionStateUpdated();
        }

        public void OnDiffvirtTimerEnded()
        {
            scanographe.Close(false);
        }

        public static bool GetScanographeAndCheck(CharacterBase _character, bool andOpen)
        {
            // A returned number other than 99 is used as a scanner index and that scanner scans
            // the character without health mode. A return of 99 makes this method return false
            // with nothing activated.
            var numero_ScannerUtilisable = ProgramsBridge.scannersReturnUtilisable.Invoke();
            if (numero_ScannerUtilisable != 99)
            {
                GetScanner(numero_ScannerUtilisable).ActiverScan(_character, andOpen, false);
                return true;
            }

            return false;
        }

        public void ActiverScan(CharacterBase _character, bool andOpen, bool isHealthScan)
        {
            // The occupant is set before the message so the message shows the new character. The
            // charge is left unchanged here.
            SetIdInt(_character);

            MSG.AffMultiple(MSG.GetWord("scanner") + " " + MSG.GetWord("enabled") + VarG.twoPoints +
                          id_int, OSTarget.sys, MSGcolor.blue);
            etat = ScannerState.scanned;
            SetHealthScanMode(isHealthScan);
            ProgramsBridge.scannersAnimerBarreVirtDevirt?.Invoke(id);

            if (andOpen)
            {
                Debug.Log("open scanographe on activated");
                scanographe.Open(false, false, ScannerEnergyAction.diffvirt);
            }
        }

        public void SetHealthScanMode(bool onOff)
        { 
            // Ignored while RAZ.restarting, so restarts don't fire notifications.
            if (RAZ.restarting)
            {
                return;
            }
            
            // The flag is written only on a change, but the UI and transition notifications below
            // fire on every call.
            if (healthScanMode != onOff)
            {
                Debug.Log($"scanograph {id_int} setHealthScanMode => {onOff}");
                healthScanMode = onOff;
            }

            ProgramsBridge.scannersUpdateHealth?.Invoke(id);
            ProgramsBridge.transitionOnScanographeChange?.Invoke();
            GameSituationInformer.instance?.OnTransitionStateUpdated();
        }

        /// <summary>
        /// Empties scanners whose occupant is still listed for scan or transfer, skipping any in
        /// health-scan mode.
        /// </summary>
        public static void OnCloseTransition()
        {
            OnVirt_ViderEnScan();
            OnVirt_ViderEnTransf();
        }

        public static void OnVirt_ViderEnScan()
        {
            var sctrouveEnScan =
                liste.Where(sc => VarG.scanliste.Any(a => sc.id_int == a && !sc.healthScanMode)).ToList();
            foreach (var sc in sctrouveEnScan)
            {
                sc.Vider(ScannerEnergyAction.virtCancelled, false);
            }
        }

        public static void OnVirt_ViderEnTransf()
        {
            var sctrouveEnTransf = liste.Where(sc =>
                VarG.transfertliste.Any(a => sc.id_int == a && !sc.healthScanMode)).ToList();
            foreach (var sc in sctrouveEnTransf)
            {
                sc.Vider(ScannerEnergyAction.virtCancelled, false);
            }
        }

        public static void OnTimeSkipped_OrMissionEnded()
        {
            // Only scanners with a bound scanographe are cleared.
            foreach (var s in liste.Where(sc => sc.scanographe))
            {
                s.scanographe.ClearEffects();
            }
        }

        public static void Vider_PossibleDevirt()
        {
            // Walks devirtliste backward so that removing entries inside the loop doesn't shift
            // unvisited ones. For example, with [A, B], B is handled at i = 1 and A at i = 0.
            for (var i = VarG.devirtliste.Count - 1; i >= 0; i--)
            {
                var charname = VarG.devirtliste[i];
                // A character already in a plugged scanner is emptied there. A character in an
                // unplugged scanner stays in the list.
                if (GetScannerByName(charname) != null)
                {
                    if (GetScannerByName(charname).branchement)
                    {
                        Debug.Log("REMOVE DEVIRT LIST " + charname);
                        GetScannerByName(charname).Vider(ScannerEnergyAction.devirt, false);
                        VarG.devirtliste.Remove(charname);
                    }
                }
                else
                {
                    // A character with no scanner is placed in the usable scanner and then emptied
                    // straight away. If there is no usable scanner, the entry stays for a later
                    // call.
                    var numero_ScannerUtilisable =
                        ProgramsBridge.scannersReturnUtilisable.Invoke();
                    if (charname != CharacterBase.none && numero_ScannerUtilisable != 99)
                    {
                        Debug.Log("REMOVE DEVIRT LIST " + charname);
                        GetScanner(numero_ScannerUtilisable).ActiverDevirt(LyokoGuerrier.GetByCharacter(charname));
                        GetScanner(numero_ScannerUtilisable).Vider(ScannerEnergyAction.devirt, false);
                        VarG.devirtliste.Remove(charname);
                    }
                }
            }
        }

        public void Vider(ScannerEnergyAction _energyAction, bool _direct)
        {
            Debug.Log($"(raz) vidageScanner {_energyAction} | ID = {id_int} | IDScanner = {id}");
            // The occupant is notified through OnEmptyingScanner before SetIdInt(none) clears
            // id_int.
            if (id_int != CharacterBase.none)
            {
                // For these two actions, a character whose inert body lies in this scanner keeps
                // it occupied, and the method returns with nothing reset.
                if (_energyAction == ScannerEnergyAction.exitOnOpenReactivate
                    || _energyAction == ScannerEnergyAction.virtCancelled)
                {
                    if (LyokoGuerrier.GetByCharacter(id_int).realGuide.isInertInScanner == id)
                    {
                        Debug.Log("Cannot Empty scanner, empty body inside " + id_int);
                        return;
                    }
                }

                LyokoGuerrier.GetByCharacter(id_int).OnEmptyingScanner(this);
            }

            SetHealthScanMode(false);
            puissance = 0;
            etat = ScannerState.nonewait;
            // From here on scanographe is dereferenced without a check, so Vider needs a bound
            // scanographe.
            if (_energyAction == ScannerEnergyAction.diffvirt)
            {
                scanographe.OnDiffvirtConfirmed();
            }

            if (_energyAction == ScannerEnergyAction.diffvirt_or_virt_failed)
            {
                scanographe.OnVirtFailed();
            }

            scanographe.commandBox.RepairInstance(true);
            SetIdInt(CharacterBase.none);
            // During quit the state is reset, but UI updates and reopening are skipped.
            if (VarG.isQuittingApplication)
            {
                return;
            }

            ProgramsBridge.scannersKillBarreVirt?.Invoke(id);
            ProgramsBridge.scannersUpdateGauges?.Invoke(id, _direct);

            // Reopens after emptying except for exitOnOpenReactivate and scannerUnplugLost. For
            // example, virt and devirt reopen, passing the action on to Open.
            if (_energyAction != ScannerEnergyAction.exitOnOpenReactivate &&
                _energyAction != ScannerEnergyAction.scannerUnplugLost)
            {
                scanographe.Open(_direct, false, _energyAction);
            }

            Debug.Log($"UpdateCamCases_LG {id_int}");
            ProgramsBridge.transitionUpdateCamCasesLG?.Invoke();
            Debug.Log($"UpdateScanographesGauges {id_int}");
            ProgramsBridge.transitionUpdateScanographesGauges?.Invoke();
        }

        public void ActiverDevirt(LyokoGuerrier a)
        {
            // Places the character at full charge in the scanned state, with health mode off, and
            // closes the scanographe.
            SetIdInt(a.character);
            SetHealthScanMode(false);
            etat = ScannerState.scanned;
            puissance = 100;
            MSG.AffMultiple(MSG.GetWord("scanner") + " " + MSG.GetWord("enabled") + VarG.twoPoints +
                          id_int, OSTarget.sys, MSGcolor.blue);

            ProgramsBridge.scannersAnimerBarreVirtDevirt?.Invoke(id);
            ProgramsBridge.scannersUpdateGauges?.Invoke(id, false);
            scanographe.Close(false);
            scanographe.Close(false);
        }

        public void SetIdInt(CharacterBase aCharacter)
        {
            id_int = aCharacter;
            // Clearing the occupant also drops any pending health-mode restore.
            if (aCharacter == CharacterBase.none)
            {
                tryHealthModeOnReplug = false;
            }
            
            // The scanographe is always notified, so it must be bound by SetupScanographe before
            // any call.
            scanographe.OnInsideChanged();
        }

        public static void RazStory_HealthScanMode()
        {
            // VarG.quickCT_DevirtMode is true only while every scanner's health mode is switched
            // off and its notifications fire.
            VarG.quickCT_DevirtMode = true;
            foreach (var sc in liste)
            {
                sc.SetHealthScanMode(false);
            }

            VarG.quickCT_DevirtMode = false;
        }

        public static void LoadFromGameSave(ScannerSubData[] data)
        {
            if (data == null)
            {
                return;
            }

            // Saved entries are matched to live scanners by id, not by list position; entries with
            // no matching scanner are ignored.
            foreach (var saveScanner in liste)
            {
                foreach (var scSub in data)
                {
                    if (saveScanner.id == scSub.id)
                    {
                        // The pending-restore flag is restored before plugging so that Brancher
                        // sees it. Plug state is applied with direct set, and opening happens only
                        // when the saved ocs is 0 or 2.
                        saveScanner.tryHealthModeOnReplug = scSub.tryHealthModeOnReplug;
                        if (scSub.branch)
                        {
                            saveScanner.Brancher(false, scSub.ocs == 2 || scSub.ocs == 0, true);
                        }
                        else
                        {
                            saveScanner.Debrancher(false, true);
                        }
                        // The occupant is restored last, after the plug state.
                        saveScanner.SetIdInt((CharacterBase) scSub.id_int);
                    }
                }
            }
        }

        public static void OnVirt_Determiner(string _nom)
        {
            // Matches the occupant by its enum name string. The first match is emptied with the
            // virt action, which also reopens its scanographe.
            var sctrouveTransf = liste.FirstOrDefault(sc => _nom == sc.id_int.ToString());
            if (sctrouveTransf != null)
            {
                sctrouveTransf.Vider(ScannerEnergyAction.virt, false);
            }
        }
    }
}
