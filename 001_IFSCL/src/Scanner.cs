/*
 * Models the scanner towers as objects kept in one static list. Each scanner tracks whether it is
 * plugged into the energy supply, which character it holds, its state, its power level and an
 * optional health-scan mode. Plugging a scanner draws its upkeep energy from the jeremie provider
 * and unplugging hands it back; both refresh the scanner and transition programs and the matching
 * scene scanographe. A character goes through ActiverScan or ActiverDevirt, then ActiverTransf
 * once inside, and Vider empties the tower and reopens the scanographe. Static helpers act on the
 * whole list for restarts, virtualisation, devirtualisation lists, save loading and the late
 * scanographe setup that waits for the ScannerLocManager instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using IFSCL.Save;
using IFSCL.Programs;
using IFSCL.RealWorld;

namespace IFSCL {
    /// <summary>
    /// La class Scanner représente les tours de scannerisations dans l'IF.
    /// </summary>
    public class Scanner
    {
        #region Attributs
        /// <summary>
        /// Every constructed scanner is appended here, so positions follow construction order;
        /// GetScanner reads it by position and RAZ_AllByRestart empties it.
        /// </summary>
        public static List<Scanner> liste = new List<Scanner>();

		/// <summary>
		/// Power level: the shown code sets it to 0 when the tower is emptied and to 100 on
		/// transfer or devirtualisation, and IsWorkingAndAvailable requires 0.
		/// </summary>
		public int puissance;

        /// <summary>
        /// True while the scanner is plugged and holding its upkeep energy from the provider.
        /// </summary>
        public bool branchement;
        /// <summary>
        /// When true, Brancher refuses to plug and raises the scannerDamaged anomaly instead.
        /// </summary>
        public bool controlBoxDamaged;

        /// <summary>
        /// nonewait when idle, scanned once a character is assigned, transfer once the character
        /// has entered.
        /// </summary>
        public ScannerState etat;

        /// <summary>
        /// L'identifiant unique du scanner.
        /// </summary>
        public int id;

        /// <summary>
        /// Character occupying the tower, CharacterBase.none when empty; GetScannerByName searches
        /// on this field.
        /// </summary>
        public CharacterBase id_int;

        /// <summary>
        /// Instance code changes it through SetHealthScanMode so the scanner and transition views
        /// refresh; RAZ_AllByRestart writes it directly.
        /// </summary>
        public bool healthScanMode;

        /// <summary>
        /// Energy consumer registered under this scanner's id; Brancher sends it the upkeep amount
        /// and Debrancher returns it.
        /// </summary>
        public EnergieNeeder energyProfile;

        /// <summary>
        /// Scene scanographe taken from ScannerLocManager by id; it stays null until
        /// SetupScanographe runs, which is why several calls test it first.
        /// </summary>
        public Scanographe3D scanographe;
        /// <summary>
        /// True when construction happened before ScannerLocManager existed;
        /// OnScannerLocManagerLoaded uses it to finish the setup.
        /// </summary>
        [UnityEngine.UI.Extensions.ReadOnly] public bool waitForLocScannerLoaded;
        /// <summary>
        /// Health-scan mode to try again once the branch is plugged back; saved with the scanner
        /// (ScannerSubData) (helper real).
        /// </summary>
        public bool tryHealthModeOnReplug;
        #endregion

        /// <summary>
        /// Constructeur de la class.
        /// </summary>
        /// <param name="a">Id du scanneur donné lors de son initialisation</param>
        public Scanner(int a)
        {
            Debug.Log("Scanner initiated, id " + a);
            puissance = 0;
            etat = ScannerState.nonewait;
            controlBoxDamaged = false;
            id = a;
            id_int = CharacterBase.none;
            healthScanMode = false;
            energyProfile = new EnergieNeeder(DepensesEnergetiques.scanner, id, "scanner " + id);
            // Plugs in at once with no feedback (direct); scanographe is still null at this point,
            // so the open step inside Brancher is skipped.
            Brancher(false, true, true);
            // The scanner joins the list even when its id is rejected just below.
            liste.Add(this);

            // Ids up to 2 go on to setup; a larger id shows a critical message and never gets a
            // scanographe.
            if (a > 2)
            {
                MSG.AffCriticalInfo("Too much scanners!");
                return;
            }

            if (ScannerLocManager.Instance == null)
            {
                // Can happens at the first boot when Scanner are created
                // after ScannerLocs
                waitForLocScannerLoaded = true;
            }
            else
            {
                SetupScanographe();
            }
        }

        /// <summary>
        /// Donne un <c>scanner</c> suivant son identifiant.
        /// </summary>
        /// <param name="numero">L'identifiant du <c>scanner</c>.</param>
        /// <returns>Retourne le <c>scanner</c> correspondant.</returns>
        public static Scanner GetScanner(int numero)
        {
            // numero is used as a position in liste, not matched against id; an out-of-range value
            // is logged before the list is indexed.
            if (numero >= Scanner.liste.Count)
            {
                Debug.LogError("ScannerNumber issue, called: " + numero);
            }

            return Scanner.liste[numero];
        }

        /// <summary>
        /// Donne le <c>scanner</c> contenant le personnage indiqué.
        /// </summary>
        /// <param name="_character">Le personnage recherché.</param>
        /// <returns>Le <c>scanner</c> correspondant, ou <c>null</c>.</returns>
        public static Scanner GetScannerByName(CharacterBase _character)
        {
            // Null entries are skipped; passing CharacterBase.none returns the first empty
            // scanner, and the result is null when no scanner holds the character.
            return liste.FirstOrDefault(s => s != null && s.id_int == _character);
        }

        #region SCANNER

        #region SetMethods

        /// <summary>
        /// Define a <c>Scanner</c> with a specific LG.
        /// </summary>
        /// <param name="_character">The LG contained <c>CharacterBase.LyokoTeam</c></param>
        public void ConfirmWanabeTransf(CharacterBase _character)
        {
            id_int = _character;
        }

        #endregion
        #region GetMethods

        public bool AskForEnergy()
        {
            // Compares the provider's stock with the scanner upkeep cost only; nothing is drawn
            // here.
            return Camps.jeremie.energyProvider.HasEnoughEnergy(DepensesEnergetiques.scanner.maintien);
        }

        public bool IsWorkingAndAvailable()
        {
            // A scanner counts as free only when all four hold: idle state, zero power, no
            // occupant and plugged in.
            return etat == ScannerState.nonewait && puissance == 0 && id_int == CharacterBase.none && branchement;
        }

        public static bool IsOneWorkingAndAvailable()
        {
            // Stops at the first free scanner; an empty list returns false.
            bool available = false;
            foreach (Scanner s in liste)
            {
                available = s.IsWorkingAndAvailable();
                if (available)
                {
                    break;
                }
            }
            return available;
        }

        #endregion
        #region MinorMethods

        /// <summary>
        /// Devirtualisation path: the character is put straight into the scanner at full power with
        /// health scan cleared, then the bar and gauges are updated and the scanographe closed.
        /// </summary>
        public void ActiverDevirt(LyokoGuerrier a)
        {
            id_int = a.character;
            SetHealthScanMode(false);

            etat = ScannerState.scanned;
            puissance = 100;
            MSG.AffMultiple(MSG.GetWord("scanner") + " " + MSG.GetWord("activated") + VarG.twoPoints + id_int, OSTarget.SC, MSGcolor.blue);
            ProgramsF.GetA_SC<PrgScanners>().AnimerBarreVirtDevirt(id);
            ProgramsF.GetA_SC<PrgScanners>().UpdateGauges(id, false);
            scanographe.Close(false);

            scanographe.Close(false);
        }

        /// <summary>
        /// Activation du scanographe.
        /// </summary>
        public void ActiverScan(CharacterBase _character, bool andOpen, bool isHealthScan)
        {
            // Unlike ActiverTransf and ActiverDevirt, power is left unchanged here, so the scanner
            // keeps puissance 0 until transfer.
            id_int = _character;
            MSG.AffMultiple(MSG.GetWord("scanner") + " " + MSG.GetWord("activated") + VarG.twoPoints + id_int, OSTarget.SC, MSGcolor.blue);
            etat = ScannerState.scanned;
            SetHealthScanMode(isHealthScan);
            ProgramsF.GetA_SC<PrgScanners>().AnimerBarreVirtDevirt(id);
            // andOpen opens the scanographe with the diffvirt energy action.
            if (andOpen)
            {
                Debug.Log("open scanographe on activated");
                scanographe.Open(false, false, ScannerEnergyAction.diffvirt);
            }
        }

        /// <summary>
        /// The defaults give a silent plug that opens the scanographe; direct suppresses text and
        /// sound.
        /// </summary>
        public void Brancher(bool txtAndAudioFeedback = false, bool doOpen = true, bool direct = false)
        {
            // A damaged control box ends the call before anything else, even for a scanner that is
            // already plugged.
            if (controlBoxDamaged)
            {
                PrgAnomaly.ExecuteComposite("scannerDamaged", OSTarget.SC);
                return;
            }

            if (!branchement)
            {
                // Energy is drawn only when the provider can cover the upkeep; the flag is set
                // before the views and DiffVirtManager are refreshed so they read the new state.
                if (AskForEnergy())
                {
                    Camps.jeremie.energyProvider.SendTo(energyProfile, energyProfile.typeDepense.maintien, false, false);
                    branchement = true;
                    ProgramsF.GetA_SC<PrgTransition>().OnScanographe_Change();
                    if (txtAndAudioFeedback && !direct)
                    {
                        MSG.Aff("powerScanner", OSTarget.SC, MSGcolor.blue);
                        ProgramsF.GetA_SC<PrgScanners>().PlayOneShot(BanqueSonore.instance.data.sonScannerON);
                    }
                    ProgramsF.GetA_SC<PrgScanners>().MajApparencesScanners(false);
                    if (scanographe && doOpen)
                    {
                        scanographe.Open(direct, true, ScannerEnergyAction.none);
                    }
                    DiffVirtManager.OnScanographe_BranchingChange();
                }
                else
                {
                    // Without energy, the not-enough-energy anomaly shows only when feedback is
                    // asked and not direct; otherwise the call ends silently, and in both cases
                    // branchement stays false.
                    if (txtAndAudioFeedback && !direct)
                    {
                        ProgramsF.GetA_SC<PrgScanners>().CompositeAnomaly(MSG.GetWord("notEnoughEnergy"), "");
                    }
                    else
                    {
                        return;
                    }
                }
            }
            else
            {
                // Already plugged: the scanographe is only reopened, with animated feedback when
                // not direct.
                if (scanographe && doOpen)
                {
                    scanographe.Open(direct, !direct, ScannerEnergyAction.none);
                }
            }
        }

        /// <summary>
        /// Appelée par DiffVirtManager.
        /// </summary>
        public void OnDiffvirtTimerEnded()
        {
            scanographe.Close(false);
        }

        public void OnScannerEntered()
        {
            // The occupant is expected to be in the wanabe-transfer state; it is moved from
            // VarG.wanabeTransfListe to VarG.transfertliste before ActiverTransf and the
            // transition program are told.
            LyokoGuerrier a = LyokoGuerrier.GetByCharacter(id_int);
            if (a.IsWanabeTransf())
            {
                VarG.wanabeTransfListe.Remove(id_int);
                VarG.transfertliste.Add(id_int);
                ActiverTransf();
                ProgramsF.GetA_SC<PrgTransition>().OnLwEntersScanographe(a);
            }
            else
            {
                Debug.LogError(id_int + "isn't wanabeTransfer");
            }
        }

        public void ActiverTransf()
        {
            // The activation message shows only when etat is not already scanned, since
            // ActiverScan and ActiverDevirt both show it and set scanned.
            if (etat != ScannerState.scanned)
            {
                MSG.AffMultiple(MSG.GetWord("scanner") + " " + MSG.GetWord("activated") + VarG.twoPoints + id_int, OSTarget.SC, MSGcolor.blue);
            }
            etat = ScannerState.transfer;
            puissance = 100;
            ProgramsF.GetA_SC<PrgScanners>().UpdateGauges(id, false);
            // While the diffvirt procedure is activated the scanographe stays open.
            if (!GestionnaireProcedures.diffvirt.IsActivated())
            {
                scanographe.Close(false);
            }
        }

        public void Debrancher(bool txtAndAudioFeedback = false, bool direct = false)
        {
            // Nothing is done while the application is quitting.
            if (VarG.isQuittingApplication)
            {
                return;
            }

            if (branchement)
            {
                // Unplugging with an occupant raises the scannerUnplugged anomaly but does not
                // empty the tower.
                if (id_int != CharacterBase.none)
                {
                    PrgAnomaly.ExecuteComposite(AnomalyString.scannerUnplugged, OSTarget.SC);
                }

                // Health scan does not survive unplugging; if this occupant is the one selected in
                // the transition program, its view is switched from health scan back to plain
                // scan.
                if (healthScanMode)
                {
                    SetHealthScanMode(false);
                    PrgAnomaly.ExecuteComposite(AnomalyString.healthScanModeLostOnReplugOff, OSTarget.SC);

                    if (ProgramsF.GetA_SC<PrgTransition>().selectedLw == id_int)
                        ProgramsF.GetA_SC<PrgTransition>().HScanToScan(LyokoGuerrier.GetByCharacter(ProgramsF.GetA_SC<PrgTransition>().selectedLw), false);
                }

                // The flag is cleared before OnScanographe_Change so the transition program sees
                // the unplugged state, then the upkeep energy is returned.
                branchement = false;
                ProgramsF.GetA_SC<PrgTransition>().OnScanographe_Change();
                energyProfile.RendreEnergie(true, true);
                ProgramsF.GetA_SC<PrgScanners>().MajApparencesScanners(direct);
                if (txtAndAudioFeedback)
                {
                    ProgramsF.GetA_SC<PrgScanners>().PlayOneShot(BanqueSonore.instance.data.sonScannerOFF);
                    MSG.Aff("depowerScanner", OSTarget.SC, MSGcolor.blue);
                }
                if (scanographe)
                {
                    scanographe.Close(direct);
                }
                DiffVirtManager.OnScanographe_BranchingChange();
            }
            else
            {
                // Already unplugged: only the scanographe is closed.
                if (scanographe)
                {
                    scanographe.Close(direct);
                }
            }
        }

        public void OnLwInsideDies()
        {
            // Health scan is dropped when the occupant dies.
            SetHealthScanMode(false);
        }

        /// <summary>
        /// Cette fonction est appelée lors d'une déscannerisation. Elle vide en données
        /// la tour de scannerisation et ouvre le scanolabo.
        /// </summary>
        /// <param name="_energyAction">Action permettant de reconnaître la raison de l'éjection du scannographe</param>
        /// <param name="_direct">Si <c>true</c> on n'affiche pas de messages ou n'anime pas.</param>
        public void Vider(ScannerEnergyAction _energyAction, bool _direct)
        {
            Debug.Log("(raz) vidageScanner " + id_int);
            // The character is notified before the fields are reset, so OnEmptyingScanner still
            // sees this scanner with its occupant.
            if (id_int != CharacterBase.none)
            {
                LyokoGuerrier.GetByCharacter(id_int).OnEmptyingScanner(this);
            }
            SetHealthScanMode(false);
            puissance = 0;
            etat = ScannerState.nonewait;
            // diffvirt confirms on the scanographe and diffvirt_or_virt_failed reports a failure;
            // other actions skip both.
            if (_energyAction == ScannerEnergyAction.diffvirt)
                scanographe.OnDiffvirtConfirmed();

            if (_energyAction == ScannerEnergyAction.diffvirt_or_virt_failed)
                scanographe.OnVirtFailed();
            // The command box is repaired on every emptying.
            scanographe.commandBox.RepairInstance(true);

            id_int = CharacterBase.none;
            ProgramsF.GetA_SC<PrgScanners>().KillBarreVirt(id);
            ProgramsF.GetA_SC<PrgScanners>().UpdateGauges(id, _direct);
            // The reopen passes the same energy action, for example devirt from
            // Vider_PossibleDevirt, so the scanographe receives the reason for the emptying.
            scanographe.Open(_direct, false, _energyAction);
            ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.UpdateCamCases_LG();
            ProgramsF.GetA_SC<PrgTransition>().graph.stayContent.UpdateScanographesGauges();
        }

        public void SetHealthScanMode(bool onOff)
        {
            // Every health-mode change refreshes the health display for this id and the transition
            // program.
            healthScanMode = onOff;
            ProgramsF.GetA_SC<PrgScanners>().UpdateHealth(id);
            ProgramsF.GetA_SC<PrgTransition>().OnScanographe_Change();
        }

        public void SetupScanographe() {
            // scanographes is indexed by id, so the id must fit that array; the waiting flag is
            // cleared once setup is done.
            scanographe = ScannerLocManager.Instance.scanographes[id];
            scanographe.Init(id);
            waitForLocScannerLoaded = false;
        }
        #endregion
        #region StaticSetters

        /// <summary>
        /// Cette fonction permet d'envoyer vers un scanner les personnages dont l'action sera effectuée.
        /// </summary>
        /// <param name="_character">L'LG à rajouter à la liste des scannés.</param>
        /// <param name="andOpen">Ouvre le scanographe aussi, si <c>true</c>.</param>
        /// <returns>The scanned.</returns>
        public static bool GetScanographeAndCheck(CharacterBase _character, bool andOpen)
        {
            // A result of 99 is treated as no usable scanner; otherwise the character is assigned
            // with health scan off.
            int a = ProgramsF.GetA_SC<PrgScanners>().Return_ScannerUtilisable();
            if (a != 99)
            {
                GetScanner(a).ActiverScan(_character, andOpen, false);
                return true;
            }
            return false;
        }

        #endregion

        #endregion

        #region NOUVELLES_FONCTIONS
        #region VIDER
        /// <summary>
        /// Rebranche tous les scanneurs
        /// </summary>
        public static void RestartALL()
        {
            foreach (Scanner s in liste)
            {
                // Null entries are skipped; each plug is direct, without feedback, and opens the
                // scanographe.
                s?.Brancher(false, true, true);
            }
        }

        /// <summary>
        /// Permet de vider tous les scanneurs transférés qui n'utilisent pas le scan de santé
        /// </summary>
        public static void OnVirt_ViderEnScan()
        {
            // For each scanner, the inner loop stops at the first character of VarG.scanliste that
            // it holds; scanners in health-scan mode keep their occupant.
            foreach (Scanner s in liste)
            {
                foreach (CharacterBase c in VarG.scanliste)
                {
                    if (s.id_int == c && !s.healthScanMode)
                    {
                        s.Vider(ScannerEnergyAction.virt, false);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Vide les scanneurs des personnages en attente de dévirtualisation.
        /// </summary>
        public static void Vider_PossibleDevirt()
        {
            // Runs backwards so removing the current entry does not shift entries not yet visited;
            // with three entries, indices 2, 1 and 0 are checked in that order.
            for (int i = VarG.devirtliste.Count - 1; i >= 0; i--)
            {
                CharacterBase c = VarG.devirtliste[i];
                if (GetScannerByName(c) != null)
                {
                    // A character already in a scanner is emptied only if that scanner is plugged;
                    // otherwise it stays in the list for a later call.
                    if (GetScannerByName(c).branchement)
                    {
                        Debug.Log("REMOVE DEVIRT LIST " + c);
                        GetScannerByName(c).Vider(ScannerEnergyAction.devirt, false);
                        VarG.devirtliste.Remove(c);
                    }
                }
                else
                {
                    // Otherwise a free scanner is taken, the character put in through
                    // ActiverDevirt and emptied at once; with no free scanner (99) or a none
                    // entry, the entry stays.
                    int a = ProgramsF.GetA_SC<PrgScanners>().Return_ScannerUtilisable();
                    if (c != CharacterBase.none && a != 99)
                    {
                        Debug.Log("REMOVE DEVIRT LIST " + c);
                        GetScanner(a).ActiverDevirt(LyokoGuerrier.GetByCharacter(c));
                        GetScanner(a).Vider(ScannerEnergyAction.devirt, false);
                        VarG.devirtliste.Remove(c);
                    }
                }
            }
        }
        #endregion
        #region RAZ
        public static void RAZ_AllByRestart()
        {
            Debug.Log("vraieRAZ_all");
            // Each scanner is unplugged silently, which returns its energy, and its command box
            // repaired before the list is cleared; newly constructed scanners refill it.
            foreach (Scanner s in liste.Where(s => s != null))
            {
                s.Debrancher(false, false);
                s.healthScanMode = false;
                if (s.scanographe)
                {
                    s.scanographe.commandBox.RepairInstance(true);
                }
            }
            liste.Clear();
        }

        #endregion
        #region RAZ_HealthMode
        public static void RazAll_HealthMode_Story()
        {
            // quickCT_DevirtMode is raised only around the loop, so code reached from
            // SetHealthScanMode during it can read it.
            VarG.quickCT_DevirtMode = true;
            foreach (Scanner s in liste)
            {
                s.SetHealthScanMode(false);
            }
            VarG.quickCT_DevirtMode = false;
        }

        #endregion
        #region FIN_MANUELLE_SCANOGRAPHE
        public static void OnTimeSkipped_OrMissionEnded()
        {
            foreach (Scanner s in liste)
            {
                if (s.scanographe)
                {
                    // Only scanners that already have a scanographe get their effects cleared.
                    s.scanographe.ClearEffects();
                }
            }

        }

        #endregion
        #region SAVE
        /// <summary>
        /// Restaure l'état des scanneurs depuis une sauvegarde.
        /// </summary>
        public static void LoadFromSaveGame(ScannerSubData[] data)
        {
            // A null array leaves the scanners unchanged.
            if (data == null)
            {
                return;
            }

            foreach (Scanner s in liste)
            {
                foreach (ScannerSubData d in data)
                {
                    // Saved entries are matched on id, not list position.
                    if (s.id == d.id)
                    {
                        if (d.branch)
                        {
                            // Reloading plugs directly without feedback; the scanographe opens
                            // only when ocs is 0 or 2.
                            s.Brancher(false, d.ocs == 2 || d.ocs == 0, true);
                        }
                        else
                        {
                            s.Debrancher(false, true);
                        }
                        // The occupant is restored from the stored integer after the plug state
                        // has been applied.
                        s.id_int = (CharacterBase)d.id_int;
                    }
                }
            }
        }
        #endregion

        public static void OnScannerLocManagerLoaded()
        {
            foreach (Scanner s in liste)
            {
                // Completes the setup for scanners built before the manager existed.
                if (s.waitForLocScannerLoaded)
                {
                    s.SetupScanographe();
                }
            }
        }
        #endregion
        #region OpenAllScans

        /// <summary>
        /// Ouvre les scanographes des scanners disponibles hors scan de santé.
        /// </summary>
        public static void OpenAll()
        {
            Debug.Log("OpenAll scanographes");
            // Only idle scanners outside health scan are opened; a missing scanographe is reported
            // instead of opened.
            foreach (Scanner s in liste.Where(s => s != null && !s.healthScanMode && s.etat == ScannerState.nonewait))
            {
                if (s.scanographe == null)
                {
                    MSG.AffCriticalInfo("scanner scanograph is null but shouldn't | EntriesCount=" + liste.Count);
                }
                else
                {
                    s.scanographe.Open(false, false, ScannerEnergyAction.none);
                }
            }
        }

        #endregion
    }
}
