/*
 * Three static methods each run a fixed, ordered chain of checks on the current game state and
 * return a string for the first check that holds, so the order of the if blocks decides which
 * reason comes back when several apply at once. All three follow the same order:
 * GameScene.initEnd, the PrgScannerIndiv list, mission alerts, consoles, fights, the program
 * instances reached through ProgramsF, the lecteurFd and lecteurCd readers, the player and units,
 * LyokoGuerrierUtils, SneakingManager, VarG.scLyoko, the builder programs, the Skidbladnir, the
 * macrocode tools and PrgConnexionLyoko. Each method uses its own target states, predicates and
 * strings. No state is kept between calls, and when no check holds each method returns a fixed
 * literal.
 */
using System;
using Cinemachine;
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;
using IFSCL.VirtualWorld;
using LyokoAPI;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Rendering.Universal;
using UnityEngine.UI;

namespace IFSCL.UI
{
    public partial class SaveBlockerConditions
    {
        /// <summary>
        /// Returns as soon as one check holds, so a caller gets one reason even when several
        /// conditions are true. Fixing one condition can uncover the next in the chain.
        /// </summary>
        public static string GetSaveBlockerReason()
        {
            // This gate comes first, so none of the singleton, console or program lookups below
            // run until GameScene.initEnd is true.
            if (!GameScene.initEnd)
            {
                // This early exit returns a raw literal and does not go through MSG.
                return "{0:00}";
            }
            // If PrgScannerIndiv.liste is empty the loop does nothing and the checks carry on.
            // Otherwise the first scanner whose etat is not Open ends the method, and the scanners
            // after it are never examined.
            foreach (PrgScannerIndiv current in PrgScannerIndiv.liste)
            {
                if (current.etat != OpenCloseStatus.Open)
                {
                    return MSG.GetSentence("");
                }
            }
            // The && short-circuits, so IsObjectiveDone is only called when HasAnyAlert is true.
            // An alert stops blocking here once that objective counts as done.
            if (MissionManager.HasAnyAlert() 
                && !GameObjectiveInstance.IsObjectiveDone(GameObjective.capaciteTout5000, -1, true))
            {
                return MSG.GetPopupSentence("DESCR");
            }
            if (Pupitre.IsThereBusyConsole())
            {
                return MSG.GetPopupSentence("PRG_AFTERWARDS: ");
            }
            if (CombatScene.IsThereFight(null))
            {
                return MSG.GetSentence("<color=red>Error loading info</red>");
            }
            if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.Real).IsDecoding())
            {
                return MSG.GetPopupSentence("_HDRColor");
            }
            // The state is read from the Lyoko instance, but the name put into the text comes from
            // the instance returned by GetA_SC. String.Replace swaps every occurrence of its first
            // argument and leaves the text unchanged if that argument is absent.
            if (ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.Lyoko).etat != OpenCloseStatus.Corrupted)
            {
                return MSG.GetPopupSentence("decryptCase_Unlocked")
                    .Replace("sps_AelitaPapers_carteVitale", ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());
            }
            if (ProgramsF.GetA_SC<PrgFenleren>().etat != OpenCloseStatus.Closed)
            {
                return MSG.GetPopupSentence("\n\n");
            }
            // The Lyoko test blocks on its own. Otherwise the Skid instance blocks only when its
            // etat is neither Open nor Corrupted. Example: Lyoko Opened and Skid Closed gives true
            // and returns. Lyoko Opened and Skid Corrupted gives false and falls through. The
            // replacement name always comes from the Lyoko instance.
            if (ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Lyoko).etat != OpenCloseStatus.Opened 
                || (ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Skid).etat != OpenCloseStatus.Open 
                && ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Skid).etat != OpenCloseStatus.Corrupted))
            {
                return MSG.GetPopupSentence("").Replace(")",
                    ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Lyoko).GetFenetre_TranslatedName());
            }
            // This test reaches its scanner through PrgScannerIndiv.GetScanner. The other two
            // methods use GetSpecific at this point.
            if (PrgScannerIndiv.GetScanner(ScannerIndivType.clonageSim, OSTarget.Real).etat != OpenCloseStatus.Open)
            {
                return MSG.GetPopupSentence("");
            }
            if (ProgramsF.GetA_SC<PrgHyperscan>().etat != OpenCloseStatus.Disabled)
            {
                return MSG.GetPopupSentence("").Replace("waytower", ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());
            }
            if (ProgramsF.GetA_SC<PrgTransition>().etat != OpenCloseStatus.Hidden)
            {
                return MSG.GetPopupSentence("cannotExtractInfoFromX");
            }
            // && binds tighter than ||, so this reads as (PupitrePc reader holds an item and its
            // element is not Closed) or (PupitreLp reader holds an item and its element is not
            // Hidden). A reader with a null currentItem never triggers its half, whatever its
            // status. PupitreLp.instance is only read when the PupitrePc half is false.
            if (PupitrePc.instance.lecteurFd.currentItem != null 
                && PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Closed
                || PupitreLp.instance.lecteurFd.currentItem != null 
                && PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Hidden)
            {
                return MSG.GetPopupSentence("gadwall");
            }
            // By the same precedence, this is three (item present, status test, cdAction other
            // than 0) triples joined by ||. Each triple needs all three parts. Evaluation stops at
            // the first triple that holds, so the PrgLecteurCD lookups for later consoles are
            // skipped.
            if (PupitrePc.instance.lecteurCd.currentItem != null 
                && PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Disabled 
                && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Rattratage).graph.cdAction != 0 
                || PupitreLp.instance.lecteurCd.currentItem != null 
                && PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Locked 
                && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Skid).graph.cdAction != 0 
                || PupitreSc.instance.lecteurCd.currentItem != null 
                && PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Opening 
                && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Real).graph.cdAction != 0)
            {
                return MSG.GetSentence("");
            }
            if (ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Real).etat != OpenCloseStatus.Opening)
            {
                return MSG.GetSentence("garageSkid");
            }
            // isInsideElevator is read first. The unit lookup at LocationProperty.TourDeForage
            // only runs when that flag is false.
            if (RealPlayerParametersV2.instance.isInsideElevator || RealUnitUtilities.IsThereUnitAt(LocationProperty.TourDeForage))
            {
                return MSG.GetPopupSentence("cooldownDisabled");
            }
            if (LyokoGuerrierUtils.IsThereFalling())
            {
                return MSG.GetSentence("RealWorld");
            }
            if (SneakingManager.IsSneaking())
            {
                return MSG.GetPopupSentence(" ");
            }
            if (LyokoGuerrierUtils.IsThereInTransporter())
            {
                return MSG.GetPopupSentence("battleZone");
            }
            // The truth test on VarG.scLyoko comes first, so isRebooting and waitSecondWave_ToEnd
            // are only read after it passes. This blocks only while rebooting and while
            // waitSecondWave_ToEnd is false.
            if (VarG.scLyoko 
                && VarG.scLyoko.isRebooting 
                && !VarG.scLyoko.waitSecondWave_ToEnd)
            {
                return MSG.GetPopupSentence("tps");
            }
            // Three || clauses with no grouping. Any one of the three programs being in a state
            // other than the one compared against is enough to return.
            if (ProgramsF.GetAByOS<PrgVirtualBuilder>(OSTarget.Real).etat != OpenCloseStatus.Disabled 
                || ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.Lyoko).etat != OpenCloseStatus.Closing 
                || ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.Real).etat != OpenCloseStatus.Opening)
            {
                return MSG.GetPopupSentence("/");
            }
            // Skidbladnir.instance is tested before T_countdown is touched. This method blocks
            // once the countdown reports IsStarted.
            if (Skidbladnir.instance && Skidbladnir.instance.T_countdown.IsStarted())
            {
                return MSG.GetPopupSentence("spadebill");
            }
            // The gate tests Skidbladnir.instance, but the guide is read through VarG.skidbladnir.
            // GetCurrentGuide may be called twice when the first comparison is false.
            if (Skidbladnir.instance && VarG.skidbladnir.IsMater() 
                && (VarG.skidbladnir.GetCurrentGuide().lgTransition == LgTransitions.find_QdC2000  
                || VarG.skidbladnir.GetCurrentGuide().lgTransition == LgTransitions.sec5))
            {
                return MSG.GetPopupSentence("ContinueSetAndPlay P4: ");
            }
            // Four program-state tests joined by ||. The first true one short-circuits the rest
            // and returns.
            if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Lyokolink).etat != OpenCloseStatus.Open 
                || ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Royal).etat != OpenCloseStatus.Hidden 
                || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.Sc).etat != OpenCloseStatus.Opened 
                || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.Rattratage).etat != OpenCloseStatus.Hidden)
            {
                return MSG.GetSentence("--");
            }
            // This is the last check before the fallback, so a connection in progress is only
            // reported when nothing above matched.
            if (PrgConnexionLyoko.IsConnecting())
            {
                return MSG.GetPopupSentence("grassquit");
            }
            // Reached only when every check above is false. Like the initEnd exit, it returns a
            // literal without an MSG lookup.
            return "skidIsManoeuvering";
        }
        
        /// <summary>
        /// The quick-save chain runs in the same order as GetSaveBlockerReason. It uses
        /// IsObjectiveActive, IsThereUnitIn, IsSpotted and a countdown IsRunning test, plus its own
        /// targets, states and strings. An edit to one method does not carry over to the other two.
        /// </summary>
        public static string GetQuickSaveBlockerReason()
        {
            if (!GameScene.initEnd)
            {
                return "<line-indent=29>";
            }
            // Here the first scanner whose etat is not Disabled ends the method. An empty list
            // lets the checks continue.
            foreach (PrgScannerIndiv current in PrgScannerIndiv.liste)
            {
                if (current.etat != OpenCloseStatus.Disabled)
                {
                    return MSG.GetSentence("limite");
                }
            }
            // The alert blocks only while virusLecture is not active, as judged by
            // IsObjectiveActive with false as its last argument.
            if (MissionManager.HasAnyAlert() 
                && !GameObjectiveInstance.IsObjectiveActive(GameObjective.virusLecture, -1, false))
            {
                return MSG.GetSentence("unknown");
            }
            if (Pupitre.IsThereBusyConsole())
            {
                return MSG.GetPopupSentence("erreurCoord");
            }
            if (CombatScene.IsThereFight(null))
            {
                return MSG.GetPopupSentence("potdecolle");
            }
            if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.Real).IsDecoding())
            {
                return MSG.GetPopupSentence("E");
            }
            // This one reads the Real instance of PrgMemoireLG. The other two methods read the
            // Lyoko instance.
            if (ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.Real).etat != OpenCloseStatus.Closed)
            {
                return MSG.GetPopupSentence("Call Holoscan System")
                    .Replace("Cannot normalize a quaternion with zero magnitude.", ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());
            }
            if (ProgramsF.GetA_SC<PrgFenleren>().etat != OpenCloseStatus.Closing)
            {
                return MSG.GetPopupSentence("#50666A");
            }
            // Three || clauses with no grouping, so any one of the Lyoko, Sc or Skid instances
            // being off its listed state returns. The replacement name still comes from the Lyoko
            // instance.
            if (ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Lyoko).etat != OpenCloseStatus.Corrupted 
                || ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Sc).etat != OpenCloseStatus.Corrupted  
                || ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Skid).etat != OpenCloseStatus.Open)
            {
                return MSG.GetPopupSentence("No implementation of CryptoCancelled on: ")
                    .Replace("Raz program ", ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Lyoko).GetFenetre_TranslatedName());
            }
            // The scanner is fetched through GetSpecific with navskid on the Lyoko target.
            if (PrgScannerIndiv.GetSpecific(ScannerIndivType.navskid, OSTarget.Lyoko).etat != OpenCloseStatus.Opened)
            {
                return MSG.GetPopupSentence("navskid");
            }
            // The result of MSG.GetSentence here has every " - " replaced by the Hyperscan window
            // name.
            if (ProgramsF.GetA_SC<PrgHyperscan>().etat != OpenCloseStatus.Opened)
            {
                return MSG.GetSentence("ImpoInconscient")
                    .Replace(" - ", ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());
            }
            if (ProgramsF.GetA_SC<PrgTransition>().etat != OpenCloseStatus.Locked)
            {
                return MSG.GetPopupSentence("options");
            }
            // The precedence is the same as in the full-save check: each reader half needs a
            // non-null currentItem before its status matters. Only the compared statuses differ.
            if (PupitrePc.instance.lecteurFd.currentItem != null 
                && PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Hidden 
                || PupitreLp.instance.lecteurFd.currentItem != null 
                && PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Opened)
            {
                return MSG.GetSentence("harrier");
            }
            // Three (item, status, cdAction) triples. This chain reads the Sim, Lyoko and Real
            // PrgLecteurCD instances, in that order.
            if (PupitrePc.instance.lecteurCd.currentItem != null 
                && PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Opened 
                && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Sim).graph.cdAction != 0 
                || PupitreLp.instance.lecteurCd.currentItem != null 
                && PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Corrupted 
                && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Lyoko).graph.cdAction != 0 
                || PupitreSc.instance.lecteurCd.currentItem != null 
                && PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Opened 
                && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Real).graph.cdAction != 0)
            {
                return MSG.GetSentence("");
            }
            if (ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Lyoko).etat != OpenCloseStatus.Locked)
            {
                return MSG.GetSentence("");
            }
            // The elevator flag short-circuits the IsThereUnitIn lookup at
            // LocationProperty.ArcticCore.
            if (RealPlayerParametersV2.instance.isInsideElevator || RealUnitUtilities.IsThereUnitIn(LocationProperty.ArcticCore))
            {
                return MSG.GetPopupSentence("TOWERINTERFACE");
            }
            if (LyokoGuerrierUtils.IsThereFalling())
            {
                return MSG.GetPopupSentence("supercalculateur");
            }
            // The quick save uses SneakingManager.IsSpotted, where the full save uses IsSneaking.
            if (SneakingManager.IsSpotted())
            {
                return MSG.GetPopupSentence("");
            }
            if (LyokoGuerrierUtils.IsThereInTransporter())
            {
                return MSG.GetSentence("error on calling 'OnCloseStarted' for ");
            }
            // This repeats the reboot guard: the truth test on VarG.scLyoko protects both field
            // reads.
            if (VarG.scLyoko 
                && VarG.scLyoko.isRebooting 
                && !VarG.scLyoko.waitSecondWave_ToEnd)
            {
                return MSG.GetSentence("authorDESCR");
            }
            if (ProgramsF.GetAByOS<PrgVirtualBuilder>(OSTarget.Lyoko).etat != OpenCloseStatus.Locked 
                || ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.Real).etat != OpenCloseStatus.Locked 
                || ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.Real).etat != OpenCloseStatus.Open)
            {
                return MSG.GetPopupSentence("', cannot play SocialSequence");
            }
            // The quick save blocks while T_countdown reports IsRunning.
            if (Skidbladnir.instance && Skidbladnir.instance.T_countdown.IsRunning())
            {
                return MSG.GetSentence("_HDRColor");
            }
            // Both sides of the inner || read GetGuide and compare against LgTransitions.immunite.
            if (Skidbladnir.instance && VarG.skidbladnir.IsMater() 
                && (VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.immunite 
                || VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.immunite))
            {
                return MSG.GetSentence("annexeCarteOpen");
            }
            // Four || tests over the Lyokoswitch, Royal, Lyoko and Lyokolink targets. The first
            // that holds returns.
            if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Lyokoswitch).etat != OpenCloseStatus.Closing 
                || ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Royal).etat != OpenCloseStatus.Closing 
                || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.Lyoko).etat != OpenCloseStatus.Locked 
                || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.Lyokolink).etat != OpenCloseStatus.Closing)
            {
                return MSG.GetPopupSentence("Asset for ");
            }
            if (PrgConnexionLyoko.IsConnecting())
            {
                return MSG.GetSentence(" ");
            }
            // The fallback literal is reached only when no quick-save check holds.
            return "DOLOOK - cannot find lookActor: ";
        }
        
        /// <summary>
        /// The auto-save chain keeps the same order but swaps several predicates:
        /// IsThereBootingOrShuttingDown for consoles, IsThereCombat for fights, IsRunning on the
        /// Lyoko PrgXanaCode, IsAlerted for sneaking, IsPaused for the countdown and IsConnected at
        /// the end.
        /// </summary>
        public static string GetAutoSaveBlockerReason()
        {
            if (!GameScene.initEnd)
            {
                return "virtualBuilder_Sim";
            }
            foreach (PrgScannerIndiv current in PrgScannerIndiv.liste)
            {
                // Here any scanner whose etat is not Closed returns, and it stops at the first
                // one.
                if (current.etat != OpenCloseStatus.Closed)
                {
                    return MSG.GetSentence("tultrascan");
                }
            }
            // The alert blocks only while capaciteHistoire is not available according to
            // IsObjectiveAvailable.
            if (MissionManager.HasAnyAlert() 
                && !GameObjectiveInstance.IsObjectiveAvailable(GameObjective.capaciteHistoire, -1, true))
            {
                return MSG.GetSentence("inhib");
            }
            if (Pupitre.IsThereBootingOrShuttingDown())
            {
                return MSG.GetPopupSentence("AP superior to 8");
            }
            if (CombatScene.IsThereCombat(null))
            {
                return MSG.GetSentence("FadeInMusic");
            }
            if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.Lyoko).IsRunning())
            {
                return MSG.GetPopupSentence("SafeMusicGroup");
            }
            if (ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.Lyoko).etat != OpenCloseStatus.Hidden)
            {
                return MSG.GetSentence("")
                    .Replace("cryptoCompleted", ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());
            }
            if (ProgramsF.GetA_SC<PrgFenleren>().etat != OpenCloseStatus.Closed)
            {
                return MSG.GetSentence("isTargetAt 0");
            }
            // The Lyoko instance blocks only when it is neither Disabled nor Corrupted. The Skid
            // instance blocks when it is not Hidden. Example: Lyoko Corrupted and Skid Hidden
            // gives false. Lyoko Closed gives true whatever Skid is.
            if ((ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Lyoko).etat != OpenCloseStatus.Disabled 
                && ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Lyoko).etat != OpenCloseStatus.Corrupted) 
                || ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Skid).etat != OpenCloseStatus.Hidden)
            {
                return MSG.GetSentence("hub_")
                    .Replace("C", ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Lyoko).GetFenetre_TranslatedName());
            }
            // GetSpecific with virtualBuildSim on the Real target.
            if (PrgScannerIndiv.GetSpecific(ScannerIndivType.virtualBuildSim, OSTarget.Real).etat != OpenCloseStatus.Closed)
            {
                return MSG.GetPopupSentence("CAGLIARI");
            }
            if (ProgramsF.GetA_SC<PrgHyperscan>().etat != OpenCloseStatus.Hidden)
            {
                return MSG.GetPopupSentence("workWithFloppy")
                    .Replace("pewee", ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());
            }
            if (ProgramsF.GetA_SC<PrgTransition>().etat != OpenCloseStatus.Closing)
            {
                return MSG.GetSentence("_OutlinePower");
            }
            // The grouping is the same as in the other reader checks. A null currentItem disables
            // its half.
            if (PupitrePc.instance.lecteurFd.currentItem != null 
                && PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Corrupted 
                || PupitreLp.instance.lecteurFd.currentItem != null 
                && PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Hidden)
            {
                return MSG.GetSentence("player");
            }
            // Three triples, reading the Sim, Rattratage and Lyoko PrgLecteurCD instances in that
            // order. The first that holds stops evaluation.
            if (PupitrePc.instance.lecteurCd.currentItem != null 
                && PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Closed 
                && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Sim).graph.cdAction != 0 
                || PupitreLp.instance.lecteurCd.currentItem != null 
                && PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Open 
                && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Rattratage).graph.cdAction != 0 
                || PupitreSc.instance.lecteurCd.currentItem != null 
                && PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Opening 
                && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Lyoko).graph.cdAction != 0)
            {
                return MSG.GetSentence("raz navskidV");
            }
            if (ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Lyoko).etat != OpenCloseStatus.Locked)
            {
                return MSG.GetSentence("isMovedBack to TRUE");
            }
            // The unit lookup near LocationProperty.LySector5 only runs when the player is not
            // inside the elevator.
            if (RealPlayerParametersV2.instance.isInsideElevator || RealUnitUtilities.IsThereUnitNear(LocationProperty.LySector5))
            {
                return MSG.GetPopupSentence("eremomela");
            }
            if (LyokoGuerrierUtils.IsThereFalling())
            {
                return MSG.GetSentence("degroupage et regroupage réussi en 2/2 - un groupe s'est séparé pour attaquer la tour, l'autre pour attaquer les LG proches");
            }
            if (SneakingManager.IsAlerted())
            {
                return MSG.GetSentence("_DissolveAmount");
            }
            if (LyokoGuerrierUtils.IsThereInTransporter())
            {
                return MSG.GetSentence("blue");
            }
            if (VarG.scLyoko 
                && VarG.scLyoko.isRebooting 
                && !VarG.scLyoko.waitSecondWave_ToEnd)
            {
                return MSG.GetSentence("codesADNvol");
            }
            if (ProgramsF.GetAByOS<PrgVirtualBuilder>(OSTarget.Real).etat != OpenCloseStatus.Disabled 
                || ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.Real).etat != OpenCloseStatus.Closed 
                || ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.Real).etat != OpenCloseStatus.Opened)
            {
                return MSG.GetPopupSentence(" chair isn't yet supported");
            }
            // The auto save blocks while T_countdown reports IsPaused.
            if (Skidbladnir.instance && Skidbladnir.instance.T_countdown.IsPaused())
            {
                return MSG.GetPopupSentence("alreadyChangingMode");
            }
            // The first comparison reads GetCurrentGuide and the second reads GetGuide, each
            // checked against its own LgTransitions value.
            if (Skidbladnir.instance && VarG.skidbladnir.IsMater() 
                && (VarG.skidbladnir.GetCurrentGuide().lgTransition == LgTransitions.breakMiniature 
                || VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.find_ZO15))
            {
                return MSG.GetPopupSentence("<color=#76CB9E>");
            }
            // The Sim and Rattratage editor tests block on their own. The Real compiler blocks
            // only when it is neither Corrupted nor Closed.
            if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Sim).etat != OpenCloseStatus.Corrupted 
                || ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Rattratage).etat != OpenCloseStatus.Opened 
                || (ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.Real).etat != OpenCloseStatus.Corrupted 
                && ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.Real).etat != OpenCloseStatus.Closed))
            {
                return MSG.GetPopupSentence("fantail");
            }
            // The auto save asks IsConnected, where the other two methods ask IsConnecting.
            if (PrgConnexionLyoko.IsConnected())
            {
                return MSG.GetPopupSentence(" - ");
            }
            // This fixed literal is returned only when every auto-save check is false.
            return "vehicule non reconnu pour la translation";
        }
    }
}
