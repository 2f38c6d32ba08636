/*
 * Runs a window program that moves a multi-agent entity through transfer, scan and virtualization.
 * Each command checks the state stored on the graph component before moving it forward. Transfer
 * spends energy and hands off to the graph, scanning is delegated to a scanner program whose
 * completion lands in OnCompleteScannerIndiv, and virtualization starts propagation.
 * Initialisation must run before any command, because it fetches the graph. The restoredFromSave
 * flag ties savegame loading to the open lifecycle.
 */
using IFSCL.Save;
using UnityEngine;

#pragma warning disable 0436

namespace IFSCL.Programs
{
    public class PrgMultiagent : ProgramsF
    {
        public FMultiagentPrefab graph;
        /// <summary>
        /// Must be set before the window opens, since OnOpenStarted picks the energy cost from it.
        /// It is cleared to NONE once closing finishes.
        /// </summary>
        public CdContentType multiAgentSource;
        /// <summary>
        /// Set by the pre-open load. OnOpenStarted reads it to skip the state reset, and
        /// OnOpenFinished clears it instead of auto-running the command.
        /// </summary>
        private bool restoredFromSave;

        public PrgMultiagent(params object[] args) : base(args)
        {
        }

        public void OnCmd_Scan()
        {
            // Scanning is only allowed after a transfer. In any other state it prints a grey
            // notice and leaves the state unchanged.
            if (graph.state != MultiAgentState.transfered)
            {
                AffSentence("entityTransferRequired",
                    MSGcolor.grey);
            }
            else
            {
                // The state becomes scanning before the scanner starts, so a second scan command
                // is refused until the scan completes.
                graph.state = MultiAgentState.scanning;
                PushFront(false);
                PrgScannerIndiv.GetSpecific(ScannerIndivType.scanMultiAgent, OSTarget.SC)
                    .graph.SetLinkedAction(this, true);
                PrgScannerIndiv.GetSpecific(ScannerIndivType.scanMultiAgent, OSTarget.SC).Execution(true, false);
            }
        }

        public void SetMultiAgentSource(CdContentType _multiAgentSource)
        {
            multiAgentSource = _multiAgentSource;
        }

        public void OnCmd_Virt()
        {
            // Only a scanned entity can be virtualized, so the order is transfer, then scan, then
            // virtualize.
            if (graph.state != MultiAgentState.scanned)
            {
                AffSentence("entityScanRequired",
                    MSGcolor.grey);
            }
            else
            {
                graph.state = MultiAgentState.virt;
                // The [X] placeholder takes the enum name, so an antiXanaMk2 source shows the text
                // "antiXanaMk2".
                AffMultiple(
                    MSG.GetSentence("entityXVirtualized").Replace("[X]", multiAgentSource.ToString()),
                    MSGcolor.blue);
                graph.StartPropagate();
            }
        }

        public void OnCmd_Transfer()
        {
            // Only the none state is handled. Transfer in any later state does nothing.
            switch (graph.state)
            {
                case MultiAgentState.none:
                    graph.code.gameObject.SetActive(true);
                    // When recalibration is required, the status window opens and the graph shows
                    // its issue look. No energy is requested and the state stays none, so transfer
                    // can be tried again.
                    if (PrgScStatus.IsConfirmCalibrationRequired())
                    {
                        AffSentence("circuitsRecalibrationRequired", MSGcolor.red);
                        ProgramsF.GetA_SC<PrgScStatus>().OpenWin(true, false);
                        graph.sourceIssue.SetActive(true);
                        graph.code.color = graph.codeColorIssue;
                        graph.chargePurple.SetActive(false);
                    }
                    else
                    {
                        // If the energy request fails, the method returns before CallTransfer and
                        // the state is left as none.
                        if (!AskForEnergyAndSEND(true))
                            return;
                        graph.CallTransfer();
                    }
                    break;
            }
        }

        public override void OnCompleteScannerIndiv()
        {
            // Completing the scan sets scanned, which unlocks OnCmd_Virt.
            graph.state = MultiAgentState.scanned;
            AffMultiple(MSG.GetSentence("entityXScanned")
                    .Replace("[X]", multiAgentSource.ToString()),
                MSGcolor.blue);
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FMultiagentPrefab>();
            // Default profile only. OnOpenStarted replaces it based on the source.
            energyProfile = new EnergieNeeder(DepensesEnergetiques.antiXana_mk13, 0, "");
        }

        public override void OnOpenFinished()
        {
            graph.SetSourceTXT(multiAgentSource.ToString());
            // A restored window keeps its saved progress instead of re-running the command.
            // Clearing the flag here makes the next ordinary open auto-run again.
            if (restoredFromSave)
                restoredFromSave = false;
            else
                OnCmd_Exe();
        }

        /// <summary>
        /// Resets state to none, unless restored from a savegame, and picks the energy cost from the
        /// source type before the window finishes opening, so the source must be set first;
        /// OnOpenFinished then runs the command at once unless restored. An unknown source only logs
        /// and keeps the previous energy profile.
        /// </summary>
        public override void OnOpenStarted()
        {
            if (!restoredFromSave)
            {
                graph.isPropagating = false;
                graph.state = MultiAgentState.none;
            }
            graph.OnOpenStarted();
            switch (multiAgentSource)
            {
                case CdContentType.marabounta:
                    energyProfile = new EnergieNeeder(DepensesEnergetiques.marabounta, 0, "");
                    break;
                case CdContentType.antiXana:
                    energyProfile = new EnergieNeeder(DepensesEnergetiques.antiXana_proto, 0, "");
                    break;
                case CdContentType.antiXanaMk2:
                    energyProfile = new EnergieNeeder(DepensesEnergetiques.antiXana_mk2, 0, "");
                    break;
                case CdContentType.antiXanaMk13:
                    IFSCL.RealWorld.SupercCircuitsManager.Instance.SetRequiredConfig(IFSCL.RealWorld.SupercCircuitsManager.Instance.config_sc_antiXanaMk13);
                    energyProfile = new EnergieNeeder(DepensesEnergetiques.antiXana_mk13, 0, "");
                    break;
                default:
                    MSG.AffCriticalInfo("couldn't find multiAgentSource data " + multiAgentSource.ToString());
                    break;
            }
        }

        public override void OnCloseFinished()
        {
            // If the source is not set again before the next open, OnOpenStarted falls to its
            // default branch, logs, and keeps the previous profile.
            multiAgentSource = CdContentType.NONE;
            base.OnCloseFinished();
        }

        public override void OnCloseStarted(bool direct)
        {
            graph.OnCloseStarted();
            // Closing returns the energy held by the current profile.
            energyProfile.RendreEnergie(true, true);
        }

        /// <summary>
        /// Restores source, state and propagation before the window opens; OnOpenStarted still runs
        /// afterwards but skips its reset of state and propagation for a restored window.
        /// </summary>
        public override void Load_Param_FromSavegame_PRE_OPEN(ProgramsFData data)
        {
            base.Load_Param_FromSavegame_PRE_OPEN(data);
            multiAgentSource = (CdContentType) data.multiAgentSource;
            graph.state = (MultiAgentState) data.multiAgentState;
            graph.isPropagating = data.multiAgentPropagating;
            restoredFromSave = true;
        }

        public override void Load_Param_FromSavegame(ProgramsFData data)
        {
            base.Load_Param_FromSavegame(data);
            // If loading leaves the window closed, the flag is cleared so it cannot carry over
            // into a later, unrelated open.
            if (!IsOpen()) restoredFromSave = false;
        }
    }
}
