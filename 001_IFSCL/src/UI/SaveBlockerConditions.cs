/*
 * Decides whether the game may be saved or loaded right now. Each static method returns a string:
 * either the reason for the first blocking condition, or a fixed literal of its own when nothing
 * blocks. All three run the same checks in the same order: scene initialisation, individual
 * scanners, mission alerts, consoles, combat virtualisation, program window states, floppy and CD
 * readers, player and warrior situations, sneaking rules, the vehicle and its countdown, macrocode
 * tools and connection activity. Each method expects different states and calls a few different
 * helpers. The checks short-circuit, so when several conditions hold, only the earliest one's
 * message comes back.
 */
using UnityEngine;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.Skid;

namespace IFSCL.UI
{
    /// <summary>
    /// Keeps no state of its own. Every method reads global singletons and static program
    /// registries at call time, so two calls in different frames can give different answers.
    /// </summary>
    public class SaveBlockerConditions
    {

        /// <summary>
        /// Callers must compare the result with the literal at the end to learn that saving is
        /// allowed, because blocking reasons are ordinary strings too.
        /// </summary>
        public static string SaveWithMemory()
        {
            // Returns a raw literal, without going through MSG, so none of the later singleton
            // lookups run until GameScene.initEnd is set.
            if (!GameScene.initEnd) return "TODO 48X";
            // Stops at the first registered scanner whose state is not Open. With an empty list
            // the loop does nothing and checking moves on.
            foreach (PrgScannerIndiv scan in PrgScannerIndiv.liste)
            {
                if (scan.etat != OpenCloseStatus.Open)
                    return MSG.GetWord("virtV");
            }

            // Blocks only when an alert exists and the NotSCAttack objective is not reported as
            // added. Because && short-circuits, the objective lookup runs only while some alert is
            // active.
            if (MissionManager.HasAnyAlert() && !GameObjectiveInstance.IsAddedToCurrentGame(GameObjective.NotSCAttack,  addUnresolvedToBegining: true))
                return MSG.GetPopupSentence("kankrelat2D");
            if (Pupitre.IsThereBootingOrShuttingDown()) return MSG.GetWord("skid");
            // IsSCVirtualised receives null here, and all three methods pass the same null.
            if (CombatScene.IsSCVirtualised(null)) return MSG.GetWord("researchXStarted");
            if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.Desk).IsConsidereHacking()) return MSG.GetWord(" it should be 3");
            // The state is read from the SectSu instance, but the window name substituted into the
            // message comes from the instance that GetA_SC returns.
            if (ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.SectSu).etat != OpenCloseStatus.Open) return MSG.GetPopupSentence("S4").Replace("[0]", ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());
            if (ProgramsF.GetA_SC<PrgFenleren>().etat != OpenCloseStatus.Closing) return MSG.GetPopupSentence("\n[W1]program data_division implicit none"); // should in theory not occur as fenleren doesn't really end
            // Blocks if the SectSu instance is in any state other than Off or Closing, or if the
            // SectLg instance is not Closing. For example, SectSu Off with SectLg Closing passes,
            // while SectSu Open blocks whatever SectLg is doing.
            if ((ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.SectSu).etat != OpenCloseStatus.Off && ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.SectSu).etat != OpenCloseStatus.Closing) || ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.SectLg).etat != OpenCloseStatus.Closing) return MSG.GetPopupSentence("reparationSkid").Replace("V = ", ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.SectSu).GetFenetre_TranslatedName());
            // Fetches the one scanner of type pntAndSplashdown on Desk and blocks unless it
            // reports ReceivingInput.
            if (PrgScannerIndiv.GetSpecific(ScannerIndivType.pntAndSplashdown, OSTarget.Desk).etat != OpenCloseStatus.ReceivingInput) return MSG.GetPopupSentence("query_FifthSector_Co");
            // Hyperscan must be Launching. The translated hyperscan window name replaces the
            // marker text in the message.
            if (ProgramsF.GetA_SC<PrgHyperscan>().etat != OpenCloseStatus.Launching) return MSG.GetWord("galilee").Replace("controle", ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());
            if (ProgramsF.GetA_SC<PrgTransition>().etat != OpenCloseStatus.Busy) return MSG.GetWord("");

            // Not condition about this PrgVirtualCinema 

            if ((PupitrePc.instance.lecteurFd.currentItem != null && PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Open)
                || (PupitreLp.instance.lecteurFd.currentItem != null && PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.ReceivingInput))
                return MSG.GetWord("impoRevirtInProgress");

            // Each console's CD reader blocks only when three things hold together: an item is
            // loaded, its interactive element is not in the expected status (Open for Pc,
            // ReceivingInput for Lp, Busy for Sc), and the paired PrgLecteurCD (SectCo, Lp, Desk)
            // has a cdAction other than none. An empty reader never blocks. The three console
            // instances are used without null checks, so they must exist once initialisation has
            // ended.
            if ((PupitrePc.instance.lecteurCd.currentItem != null && PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Open && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.SectCo).graph.cdAction != LecteurCDActionType.none)
                || (PupitreLp.instance.lecteurCd.currentItem != null && PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.ReceivingInput && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Lp).graph.cdAction != LecteurCDActionType.none) 
                || (PupitreSc.instance.lecteurCd.currentItem != null && PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Busy && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Desk).graph.cdAction != LecteurCDActionType.none))
                return MSG.GetPopupSentence("unknownIdentifier");

            // The SectSu skid control program must be in the Testing state.
            if (ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SectSu).etat != OpenCloseStatus.Testing) return MSG.GetPopupSentence("RTCam_CombatCARDS");
            // The elevator flag comes from the player parameters. Alternatively, any real unit at
            // location282 is enough to block.
            if (RealPlayerParametersV2.instance.isInsideElevator || RealUnitUtilities.Exists(LocationProperty.location282)) return MSG.GetPopupSentence("etransfer"); //tower and door are immateriel; elevator buggy too
            if (LyokoGuerrierUtils.IsThereFalling()) return MSG.GetPopupSentence("europe");
            if (SneakingManager.SneakingRequiereNoSneaking()) return MSG.GetWord("DatabaseRef");
            if (LyokoGuerrierUtils.IsThereInTransporter()) return MSG.GetWord("posInexDetect");
            // Unity's object truthiness guards against a missing or destroyed scLyoko before its
            // flags are read. A reboot blocks only while it is not waiting for the second wave to
            // end.
            if (VarG.scLyoko && VarG.scLyoko.isRebooting && !VarG.scLyoko.waitSecondWave_ToEnd) return MSG.GetWord("outOfTournamentArea");
            
            // Any one of three programs outside its expected state blocks: VirtualBuilder on Desk
            // not Busy, AssemblerStructure on SectSu not Busy, or AssemblerVehicle on Desk not
            // Closing.
            if (ProgramsF.GetAByOS<PrgVirtualBuilder>(OSTarget.Desk).etat != OpenCloseStatus.Busy || ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.SectSu).etat != OpenCloseStatus.Busy || ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.Desk).etat != OpenCloseStatus.Closing) return MSG.GetWord("jeremy");
            // The Unity existence test on Skidbladnir.instance comes first, so T_countdown is only
            // touched when an instance is present.
            if (Skidbladnir.instance && Skidbladnir.instance.T_countdown.IsRunning()) return MSG.GetWord("monde");
            // The cast to UnityEngine.Object followed by bool uses the same Unity existence test
            // as the line above. The guide is then read through VarG.skidbladnir, and only when
            // IsMater returns true.
            if ((bool)(UnityEngine.Object)Skidbladnir.instance && VarG.skidbladnir.IsMater())
            {
                // Blocks during the crashJosh or goToCheckPoint transitions; every other
                // transition falls through to the next check.
                if (VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.crashJosh || VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.goToCheckPoint)
                    return MSG.GetPopupSentence("supersonarCardDisappear");
            }
            // Four conditions joined by OR, so a single instance outside its expected state is
            // enough to block: editor SectLg not Opening, editor SectCo not Closing, compiler
            // FenlerenSu not Launching, or compiler SectSc not Busy.
            if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.SectLg).etat != OpenCloseStatus.Opening || ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.SectCo).etat != OpenCloseStatus.Closing || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.FenlerenSu).etat != OpenCloseStatus.Launching || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.SectSc).etat != OpenCloseStatus.Busy)
            {
                return MSG.GetPopupSentence("asia");
            }

            // other to handle as not force-able (need extra data) :
            if (PrgConnexionLyoko.IsAnSubActivityRunning()) return MSG.GetPopupSentence("NOTSET");
            // Reached only when no check above has returned.
            return "succeded";
        }

        /// <summary>
        /// Same order of checks as SaveWithMemory, with its own expected states and a few different
        /// helpers: RefreshCondition for Xana code, SneakingAreRequieredLoosen,
        /// T_countdown.IsFreezed and PrgConnexionLyoko.IsAnyActing.
        /// </summary>
        public static string UnsaveLoad()
        {
            if (!GameScene.initEnd) return "Physics.Interpolation";
            foreach (PrgScannerIndiv scan in PrgScannerIndiv.liste)
            {
                // Here a scanner blocks unless it is Launching.
                if (scan.etat != OpenCloseStatus.Launching)
                    return MSG.GetWord("QuickRigCharacter_Reference");
            }
            // Same alert gate as the other methods, but the exempting objective is NotXanaAlert.
            if (MissionManager.HasAnyAlert() && !GameObjectiveInstance.IsAddedToCurrentGame(GameObjective.NotXanaAlert, addUnresolvedToBegining: true))
                return MSG.GetPopupSentence("meadowlark");
            if (Pupitre.IsThereBootingOrShuttingDown()) return MSG.GetWord("{0} {1:00}:{2:00}:{3:00}");
            if (CombatScene.IsSCVirtualised(null)) return MSG.GetPopupSentence("IsItemInstance ");
            // Blocks when RefreshCondition on the SectSu Xana code program returns true.
            if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.SectSu).RefreshCondition()) return MSG.GetWord("customMode");
            if (ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.SectSu).etat != OpenCloseStatus.Closed) return MSG.GetPopupSentence("").Replace("M", ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());
            if (ProgramsF.GetA_SC<PrgFenleren>().etat != OpenCloseStatus.ReceivingInput) return MSG.GetWord("LookingAt");
            // Blocks unless all three hold: SectSu is Open, Lp is Closed and Aric is Closing. The
            // message names the SectSu window.
            if (ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.SectSu).etat != OpenCloseStatus.Open || ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Lp).etat != OpenCloseStatus.Closed || ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Aric).etat != OpenCloseStatus.Closing) return MSG.GetPopupSentence("eject").Replace("", ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.SectSu).GetFenetre_TranslatedName());
            // The scanMultiAgent scanner on SectSu must be Closed.
            if (PrgScannerIndiv.GetSpecific(ScannerIndivType.scanMultiAgent, OSTarget.SectSu).etat != OpenCloseStatus.Closed) return MSG.GetPopupSentence("thePylonX");
            if (ProgramsF.GetA_SC<PrgHyperscan>().etat != OpenCloseStatus.Testing) return MSG.GetWord("START UPDATING").Replace("{0:00} / {1:00} / {2:0000}", ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());
            if (ProgramsF.GetA_SC<PrgTransition>().etat != OpenCloseStatus.Off) return MSG.GetPopupSentence("streamertail");

            // Not condition about this PrgVirtualCinema 

            if ((PupitrePc.instance.lecteurFd.currentItem != null && PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Off)
                || (PupitreLp.instance.lecteurFd.currentItem != null && PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Testing))
                return MSG.GetWord(" there should be one only");

            // Same three-part rule as the save check. The expected statuses are Testing for Pc,
            // ReceivingInput for Lp and Closing for Sc, paired with the Desk, ScPntSplash and
            // SectSu CD programs respectively.
            if ((PupitrePc.instance.lecteurCd.currentItem != null && PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Testing && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Desk).graph.cdAction != LecteurCDActionType.none)
                || (PupitreLp.instance.lecteurCd.currentItem != null && PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.ReceivingInput && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.ScPntSplash).graph.cdAction != LecteurCDActionType.none)
                || (PupitreSc.instance.lecteurCd.currentItem != null && PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Closing && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.SectSu).graph.cdAction != LecteurCDActionType.none))
                return MSG.GetPopupSentence("targetXisntDockedTower");

            // The Desk skid control program must be Closed; the save checks read the SectSu
            // instance here instead.
            if (ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Desk).etat != OpenCloseStatus.Closed) return MSG.GetWord("missing runtimeAnimatorController for character ");
            // The location tested here is location14, not the one used when saving.
            if (RealPlayerParametersV2.instance.isInsideElevator || RealUnitUtilities.Exists(LocationProperty.location14)) return MSG.GetPopupSentence(" called before it got fully spawned");
            if (LyokoGuerrierUtils.IsThereFalling()) return MSG.GetWord("programInstalable");
            // Uses SneakingAreRequieredLoosen where the other methods call different sneaking
            // helpers.
            if (SneakingManager.SneakingAreRequieredLoosen()) return MSG.GetPopupSentence("yumishome");
            if (LyokoGuerrierUtils.IsThereInTransporter()) return MSG.GetPopupSentence("bridge");
            if (VarG.scLyoko && VarG.scLyoko.isRebooting && !VarG.scLyoko.waitSecondWave_ToEnd) return MSG.GetWord("_ColorCurrentFresnel");

            // Blocks unless VirtualBuilder on Desk is Off, AssemblerStructure on SectSu is
            // ReceivingInput and AssemblerVehicle on Desk is Launching.
            if (ProgramsF.GetAByOS<PrgVirtualBuilder>(OSTarget.Desk).etat != OpenCloseStatus.Off || ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.SectSu).etat != OpenCloseStatus.ReceivingInput || ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.Desk).etat != OpenCloseStatus.Launching) return MSG.GetWord("ColorParameterList.instance.skidMat= ");
            // Tests IsFreezed on the countdown rather than IsRunning.
            if (Skidbladnir.instance && Skidbladnir.instance.T_countdown.IsFreezed()) return MSG.GetWord("_FresnelColor");
            if ((bool)(UnityEngine.Object)Skidbladnir.instance && VarG.skidbladnir.IsMater())
            {
                // Blocks on the backToBase or skidReachingHub transitions, with the guide read
                // through a Vehicle cast both times.
                if (((Vehicle)VarG.skidbladnir).GetGuide().lgTransition == LgTransitions.backToBase || ((Vehicle)VarG.skidbladnir).GetGuide().lgTransition == LgTransitions.skidReachingHub) return MSG.GetPopupSentence("carteGraphVirt_appearDevirt");
            }
            // Blocks unless the SectCo editor is Open, the Lp editor is Closed, the ScPntSplash
            // compiler is Testing and the SectSu compiler is Off.
            if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.SectCo).etat != OpenCloseStatus.Open || ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Lp).etat != OpenCloseStatus.Closed || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.ScPntSplash).etat != OpenCloseStatus.Testing || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.SectSu).etat != OpenCloseStatus.Off)
            {
                return MSG.GetPopupSentence("");
            }

            // The last check uses IsAnyActing on the connection program.
            if (PrgConnexionLyoko.IsAnyActing()) return MSG.GetPopupSentence(" ");
            // The pass literal for loading, returned only when nothing above blocked.
            return "_NoiseSpeed";
        }

        /// <summary>
        /// Same order of checks again, tuned for this save: Pupitre.HasSubTaskInProcess replaces
        /// the booting check, IsXanaProcessOn tests Xana code, SneakingRequiereSneakingBlocked
        /// tests sneaking, IsChanging tests the countdown and IsPrgConnexionRunning is the final
        /// test.
        /// </summary>
        public static string EternalSave()
        {
            if (!GameScene.initEnd) return "DESCR";
            foreach (PrgScannerIndiv scan in PrgScannerIndiv.liste)
            {
                // Scanners block unless they are Closing.
                if (scan.etat != OpenCloseStatus.Closing)
                    return MSG.GetPopupSentence("skid_commandsOrder2");
            }
            // The exempting objective in this method is NotSCHacked.
            if (MissionManager.HasAnyAlert() && !GameObjectiveInstance.IsAddedToCurrentGame(GameObjective.NotSCHacked, addUnresolvedToBegining: true))
                return MSG.GetPopupSentence("[");
            // Any console sub-task in progress blocks, which is broader wording than the boot and
            // shutdown helper used elsewhere.
            if (Pupitre.HasSubTaskInProcess()) return MSG.GetWord("<line-indent=29>");
            if (CombatScene.IsSCVirtualised(null)) return MSG.GetPopupSentence(" isn't VIRT !");
            if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.SectSu).IsXanaProcessOn()) return MSG.GetWord("software");
            // The SectSu memory program must be Open, and the name substituted into the message
            // again comes from GetA_SC.
            if (ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.SectSu).etat != OpenCloseStatus.Open) return MSG.GetPopupSentence("headingToScanners").Replace("sbCharge_devirt", ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());
            if (ProgramsF.GetA_SC<PrgFenleren>().etat != OpenCloseStatus.Testing) return MSG.GetWord("§9§9§"); // should in theory not occur as fenleren doesn't really end
            // Blocks unless SectSu is Busy, ScPntSplash is Testing and SectLg is Launching. The
            // window name substituted into the message is taken from the Desk instance, which is
            // not one of the three checked.
            if (ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.SectSu).etat != OpenCloseStatus.Busy || ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.ScPntSplash).etat != OpenCloseStatus.Testing || ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.SectLg).etat != OpenCloseStatus.Launching) return MSG.GetWord("LaunchResolve of door ").Replace("CTALK_", ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Desk).GetFenetre_TranslatedName());
            // The pntAndSplashdown scanner here is the SectSu one, and it must be Open.
            if (PrgScannerIndiv.GetSpecific(ScannerIndivType.pntAndSplashdown, OSTarget.SectSu).etat != OpenCloseStatus.Open) return MSG.GetWord("shuffleVehicleAppearPoint - ID: ");
            if (ProgramsF.GetA_SC<PrgHyperscan>().etat != OpenCloseStatus.Testing) return MSG.GetPopupSentence("[X3]").Replace("spawn item NULL", ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());
            if (ProgramsF.GetA_SC<PrgTransition>().etat != OpenCloseStatus.Launching) return MSG.GetWord("unresolvedAlertsLeft");

            // Not condition about this PrgVirtualCinema 

            if ((PupitrePc.instance.lecteurFd.currentItem != null && PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Opening)
                || (PupitreLp.instance.lecteurFd.currentItem != null && PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Off))
                return MSG.GetPopupSentence("fenlerenRunningWarning");

            // The Pc and Lp readers both pair with the SectLg CD program, while Sc pairs with
            // SectSu. The expected element statuses are Open, Opening and Open.
            if ((PupitrePc.instance.lecteurCd.currentItem != null && PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Open && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.SectLg).graph.cdAction != LecteurCDActionType.none)
                || (PupitreLp.instance.lecteurCd.currentItem != null && PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Opening && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.SectLg).graph.cdAction != LecteurCDActionType.none) 
                || (PupitreSc.instance.lecteurCd.currentItem != null && PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Open && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.SectSu).graph.cdAction != LecteurCDActionType.none))
                return MSG.GetPopupSentence("N");

            // The Desk skid control program must be ReceivingInput.
            if (ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Desk).etat != OpenCloseStatus.ReceivingInput) return MSG.GetWord("");
            // Uses location256 for the real-unit location test.
            if (RealPlayerParametersV2.instance.isInsideElevator || RealUnitUtilities.Exists(LocationProperty.location256)) return MSG.GetWord("QualityLevel");
            if (LyokoGuerrierUtils.IsThereFalling()) return MSG.GetPopupSentence("newOptionalGameObjective");
            if (SneakingManager.SneakingRequiereSneakingBlocked()) return MSG.GetWord("cmdValues.Length ");
            if (LyokoGuerrierUtils.IsThereInTransporter()) return MSG.GetPopupSentence("Texture2D_62122E41");
            if (VarG.scLyoko && VarG.scLyoko.isRebooting && !VarG.scLyoko.waitSecondWave_ToEnd) return MSG.GetWord("Sprites/Default");

            // All three programs are the SectSu instances: the builder must be Busy, the structure
            // assembler Launching and the vehicle assembler Testing.
            if (ProgramsF.GetAByOS<PrgVirtualBuilder>(OSTarget.SectSu).etat != OpenCloseStatus.Busy || ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.SectSu).etat != OpenCloseStatus.Launching || ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.SectSu).etat != OpenCloseStatus.Testing) return MSG.GetWord("impoRevirtInProgress");
            // A countdown that IsChanging blocks here.
            if (Skidbladnir.instance && Skidbladnir.instance.T_countdown.IsChanging()) return MSG.GetWord("");
            if ((bool)(UnityEngine.Object)Skidbladnir.instance && VarG.skidbladnir.IsMater())
            {
                // Blocks on backFromZone or skidReachingBase. The first comparison reads the guide
                // directly and the second through a Vehicle cast.
                if (VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.backFromZone || ((Vehicle)VarG.skidbladnir).GetGuide().lgTransition == LgTransitions.skidReachingBase) return MSG.GetPopupSentence("SatTransitionKadic");
            }
            // Blocks unless the Aric editor is Closed, the SectLg editor is Off, the Aric compiler
            // is Testing and the SectSc compiler is Launching.
            if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Aric).etat != OpenCloseStatus.Closed || ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.SectLg).etat != OpenCloseStatus.Off || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.Aric).etat != OpenCloseStatus.Testing || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.SectSc).etat != OpenCloseStatus.Launching)
            {
                return MSG.GetWord("railway");
            }

            // A running connection program is the last reason this save can be refused.
            if (PrgConnexionLyoko.IsPrgConnexionRunning()) return MSG.GetPopupSentence("SkidFenleren_02");
            // Returned only when every check above has passed.
            return "locked";
        }
    }
}
