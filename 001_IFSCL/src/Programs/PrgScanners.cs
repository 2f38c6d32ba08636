/*
 * Runs the scanners window: it keeps a list of selected scanner indices, shows them as highlighted
 * borders on the window's scanner panels, and switches every selected scanner on or off on
 * request. The constructor publishes selection and open-state delegates on ProgramsBridge so other
 * code can query or change the selection. CheckCMDmultiple turns "scanners" console commands into
 * calls on the instance returned by GetA_SC. OnOpenStarted links each panel to a scanner index and
 * sets init before refreshing gauges and highlights, because gauge updates do nothing while init
 * is false.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.Programs
{
    public class PrgScanners : ProgramsF
    {
        public FScannersPrefab graph;
        public List<int> selectedIds = new List<int>();
        public bool init;

        public PrgScanners(params object[] args) : base(args)
        {
            // The field initializer has already created selectedIds, so this delegate is bound to
            // that list object; Clear elsewhere keeps the same object, so the delegate stays
            // valid.
            ProgramsBridge.scannersIsSelected = selectedIds.Contains;
            ProgramsBridge.scannersSelectionner = Selectionner;
            ProgramsBridge.scannersDeselectionner = Deselectionner;
            ProgramsBridge.scannersIsOpen = () => IsOpen(false);
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);

            graph = (FScannersPrefab)fenetreGameObject.GetComponent(typeof(FScannersPrefab));
        }

        public void Selectionner(int _iScanner, bool _deselectOthers)
        {
            // If the window is closed, a message is shown and the selection is left unchanged.
            if (!GetA_SC<PrgScanners>().IsOpen())
            {
                GestionnaireProcedures.Msg_pas_init_sansNom();
                return;
            }

            // The index is zero-based but shown one-based, so index 0 is announced as "scanner 1".
            AffMultiple(MSG.GetWord("scanner") + " " + (_iScanner + 1).ToString() + " " + MSG.GetWord("selected"), MSGcolor.blue);

            // With _deselectOthers the selection ends up holding only this index; otherwise the
            // index is added once, with no duplicates. The message and sound still play if it was
            // already selected.
            if (_deselectOthers) { selectedIds.Clear(); selectedIds.Add(_iScanner); }
            else if (!selectedIds.Contains(_iScanner)) selectedIds.Add(_iScanner);

            UpdateSelectedStates();
            GetA_SC<PrgScanners>().PlayOneShot(BanqueSonore.instance.data.sonScannerSELECT);
        }
        public void Deselectionner(int _iScanner)
        {
            if (!GetA_SC<PrgScanners>().IsOpen())
            {
                GestionnaireProcedures.Msg_pas_init_sansNom();
                return;
            }

            // Deselecting an index that is not selected does nothing and shows no message.
            if (selectedIds.Contains(_iScanner))
            {
                AffMultiple(MSG.GetWord("scanner") + " " + (_iScanner + 1).ToString() + " " + MSG.GetWord("deselected"), MSGcolor.blue);
                selectedIds.Remove(_iScanner);
                UpdateSelectedStates();
                GetA_SC<PrgScanners>().PlayOneShot(BanqueSonore.instance.data.sonScannerSELECT);
            }
        }

        /// <summary>
        /// -1 means no scanner is selected. An exception thrown while fetching or switching the
        /// scanner is caught and reported as a critical message.
        /// </summary>
        private void CallSelect(bool _onOff, int _indexSelection = -1)
        {
            if (_indexSelection != -1)
            {
                try
                {
                    if (_onOff == true) { Scanner.GetScanner(_indexSelection).Brancher(true, true, false); }
                    else { Scanner.GetScanner(_indexSelection).Debrancher(true, false); }
                }
                catch
                {
                    MSG.AffCriticalInfo("error acting CallSelect " + _indexSelection);
                }
            }
            else
            {
                Aff("noScannerSelected", MSGcolor.grey);
            }
        }

        public int GetTotalScannerLibres() { int n = 0; foreach (var cc in Scanner.liste) { if (cc.IsWorkingAndAvailable()) n++; } return n; }
        public int Return_ScannerUtilisable()
        {
            // The loop reaches i = 3 only to report that none is free, so only indices 0–2 are
            // tested. 99 is the "none available" result.
            for (int i = 0; i <= 3; i++)
            {
                if (i >= 3) { Aff("noScannerAvailable", MSGcolor.grey); return 99; }
                if (Scanner.GetScanner(i).IsWorkingAndAvailable()) return i;
            }
            return 99;
        }
        public int Return_scannerid(CharacterBase _character)
        {
            // r defaults to 0 when none of the first three scanners match.
            int r = 0;
            for (int i = 0; i < 3; i += 1)
            {
                if (Scanner.GetScanner(i).id_int == _character) { r = i; break; }
            }
            return r;
        }

        public override void OnCloseFinished()
        {
            // Clearing on close means the window always reopens with nothing selected.
            selectedIds.Clear();
            base.OnCloseFinished();
        }

        public override void Raz_FromRestart() { }

        public void SelectionAction(bool activ)
        {
            if (GetA_SC<PrgScanners>().IsOpen())
            {
                // Each selected index gets the same on/off call. The selection is kept afterwards,
                // so the highlights stay on.
                for (int i = 0; i < selectedIds.Count; i++) CallSelect(activ, selectedIds[i]);
                UpdateSelectedStates();
            }
            else GestionnaireProcedures.Msg_pas_init_sansNom();
        }

        // select updates
        public void UpdateSelectedStates()
        {
            foreach (ScannerUIContainer sc in graph.scannersListe)
            {
                try
                {
                    // The highlight effect plays only when a border goes from hidden to shown, so
                    // repeated refreshes do not replay it. Panels with no matched scanner are
                    // unhighlighted.
                    if (sc.scannerMatch != null && selectedIds.Contains(sc.scannerMatch.id))
                    {
                        if (!sc.selectedStateBorder.activeSelf)
                        {
                            sc.fxSelection.Play("selectScannerFx");
                            sc.selectedStateBorder.SetActive(true);
                        }
                    }
                    else if (sc.selectedStateBorder.activeSelf)
                    {
                        sc.selectedStateBorder.SetActive(false);
                    }
                }
                catch
                {
                    // Each panel is handled in its own try, so a failing panel does not stop the
                    // rest from refreshing.
                    MSG.AffCriticalInfo("error acting UpdateSelectedStates");
                }
            }
        }

        public void MajApparencesScanners(bool direct = false)
        {
            if (!GetA_SC<PrgScanners>().IsOpen()) return;
            for (int i = 0; i < graph.scannersListe.Count; i++) { UpdateGauges(i, direct); }
        }

        /// <summary>
        /// Before OnOpenStarted sets init, this does nothing even if the window is open.
        /// </summary>
        public void UpdateGauges(int nc = 0, bool direct = false) { if (init && IsOpen()) { graph.scannersListe[nc].UpdateGauges(direct); } }

        public void UpdateHealth(int index)
        {
            if (IsOpen()) { graph.scannersListe[index].UpdateHealthInfo(); }
        }

        public void AnimerBarreVirtDevirt(int nc)
        {
            // The bar is made visible even while the window is closed, but its animation only
            // starts when the window is open.
            graph.scannersListe[nc].barre_virt.gameObject.SetActive(true);
            if (!IsOpen()) return;
            graph.scannersListe[nc].barre_virt.Play("barrettesJaunesRougeAnim");
        }
        public void KillBarreVirt(int nc)
        {
            graph.scannersListe[nc].barre_virt.gameObject.SetActive(false);
        }

        public void SelectionnerALL()
        {
            if (IsOpen())
            {
                // Adds indices 0–2 while keeping any earlier selection. Each call shows its own
                // message and plays the sound.
                for (int i = 0; i < 3; i++) Selectionner(i, false);
            }
            else GestionnaireProcedures.Msg_pas_init_sansNom();
        }

        // ===== CMD Listener =====
        public static bool CheckCMDmultiple(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            // Returning false means the command was not handled here.
            if (!ProgramsF.IsUsingScOrBranchedLp()) return false;

            if (cutDebut != "scanners") return false;

            var outClass = ProgramsF.GetA_SC<PrgScanners>();

            // A bare "scanners" is passed to ExecuteOrClose. Min/max subcommands are then checked
            // before the two-word cases.
            if (cmdValues.Length == 1) { outClass.ExecuteOrClose(); return true; }
            if (outClass.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return true; }
            if (cmdValues.Length == 2)
            {
                // While this story flag is on, every two-word subcommand is answered with the
                // anomaly. For example, "scanners 2" otherwise becomes Selectionner(1, true),
                // selecting only the second scanner.
                if (StoryConstantList.GetREF(StoryConstantType.prgScannersBroke).IsOn()) { outClass.CompositeAnomaly(AnomalyString.scannerUnavailable); return true; }
                switch (cutValeur0)
                {
                    case "exe": outClass.OnCmd_Exe(); return true;
                    case "all": outClass.SelectionnerALL(); return true;
                    case "1": outClass.Selectionner(0, true); return true;
                    case "2": outClass.Selectionner(1, true); return true;
                    case "3": outClass.Selectionner(2, true); return true;
                    case "off": outClass.SelectionAction(false); return true;
                    case "on": outClass.SelectionAction(true); return true;
                }
            }
            return false;
        }

        public override void OnOpenStarted()
        {
            if (IsOpen())
            {
                // The start points are staggered so the three green bars do not animate in step.
                graph.scannersListe[0].barre_green.Play("RedToGreen", -1, 0f);
                graph.scannersListe[1].barre_green.Play("RedToGreen", -1, 0.3f);
                graph.scannersListe[2].barre_green.Play("RedToGreen", -1, 0.6f);
            }
            var t = 0f;
            foreach (var c in graph.scannersListe)
            {
                // t counts panels, so panel k is linked to scanner k. aA = (k+1)/10 offsets each
                // panel's circles; for the first panel, aA = 0.1, so the circles start at 0.1,
                // 0.45 and 0.7.
                c.SetMatchingScanner((int)t);
                var aA = (t + 1f) / 10f;
                if (IsOpen())
                {
                    c.cercleanim0.Play("cercleAnimGros2", -1, 0f + aA);
                    c.cercleanim1.Play("cercleAnimGros2", -1, 0.35f + aA);
                    c.cercleanim2.Play("cercleAnimGros2", -1, 0.6f + aA);
                }
                t++;
                c.UpdateHealthInfo();
            }
            // init must be set before this call, or UpdateGauges would skip every panel.
            init = true; MajApparencesScanners(true);
            UpdateSelectedStates();
        }
    }
}
