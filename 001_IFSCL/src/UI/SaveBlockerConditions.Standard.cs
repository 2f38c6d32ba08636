/*
 * Walks game state through a fixed, ordered chain of checks and returns a text for the first check
 * that holds, or a fixed literal when none does. The three public static methods share the same
 * chain shape: scene initialization, individual scanner programs, mission alerts, consoles
 * booting, battles, program windows looked up per OS target, floppy and CD drives on the consoles,
 * player location, warriors falling or in a transporter, a rebooting sector scene, builder and
 * macrocode programs, and active Lyoko connections. They differ in the open/close state each
 * program must be in, the OS target queried, and the message key looked up. Most results come from
 * MSG.GetWord or MSG.GetPopupSentence, some with a translated window name put in through
 * string.Replace. No state is kept here; each call reads shared static singletons and lists
 * afresh, so the answer reflects only the moment of the call.
 */
using System;
using IFSCL.Programs;
using UnityEngine;

namespace IFSCL.UI
{
    public partial class SaveBlockerConditions
    {
        /// <summary>
        /// Returns at the first condition that holds, so the order of checks decides which message
        /// wins when several apply at once, and later checks are never evaluated. For example, with
        /// a battle ongoing and a CD drive busy, the battle message is returned and the drive
        /// conditions never run.
        /// </summary>
        public static string GetReason_Standard()
        {
            // Runs before every other check, so none of the program, console or singleton lookups
            // below are reached while scene initialization is unfinished; the literal is returned
            // as it stands, without an MSG lookup.
            if (!GameScene.initEnd)
            {
                return "remove";
            }
            // The first scanner in the list whose state is not Open ends the method; an empty list
            // lets this check pass.
            foreach (PrgScannerIndiv prgScannerIndiv in PrgScannerIndiv.liste)
            {
                if (prgScannerIndiv.etat != OpenCloseStatus.Open)
                {
                    return MSG.GetPopupSentence("Shaders/Dissolve/SpriteColorDissolveBorderTextureHardMix");
                }
            }
            // With short-circuit &&, the objective is only queried while some alert exists; the -1
            // and false arguments are passed as they stand.
            if (MissionManager.HasAnyAlert() && !GameObjectiveInstance.IsFinished(GameObjective.GoToHideout_Sc__Atomium_1, -1, false))
            {
                return MSG.GetWord("decreaseCalculationPower");
            }
            if (RealWorld.Pupitre.IsThereBootingOrShuttingDown())
            {
                return MSG.GetPopupSentence("action cancelled, combo other warrior cannot be found - not in battle anymore?");
            }
            if (VirtualWorld.CombatScene.IsThereAnyBattleOngoing(null))
            {
                return MSG.GetWord("usemap ");
            }
            // Program instances are fetched per OS target; here only the LyokoWarriors instance of
            // the code program is asked whether it is detecting.
            if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.LyokoWarriors).IsDetecting())
            {
                return MSG.GetWord("yes");
            }
            if (ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.LyokoWarriors).etat != OpenCloseStatus.Closed)
            {
                // The popup text is searched for the placeholder token and the memory program's
                // translated window name put in its place; if the text lacks the token, Replace
                // returns it unchanged. The name comes from the GetA_SC instance, not the
                // LyokoWarriors one tested above.
                return MSG.GetPopupSentence("constant").Replace("[SPEEDVALUE]", ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());
            }
            if (ProgramsF.GetA_SC<PrgFenleren>().etat != OpenCloseStatus.Open)
            {
                return MSG.GetPopupSentence("stop");
            }
            // Any one of the three VirtualCom instances being off its own expected state is enough
            // to trigger; each target is compared with a different state.
            if (ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.LyokoWarriors).etat != OpenCloseStatus.Open || ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Skidbladnir_AB2C).etat != OpenCloseStatus.Opening || ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Lyoko).etat != OpenCloseStatus.Opening)
            {
                // The inserted window name always comes from the LyokoWarriors instance, whichever
                // of the three instances triggered the check.
                return MSG.GetWord("setDestination ").Replace("ContextMusicGroup", ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.LyokoWarriors).GetFenetre_TranslatedName());
            }
            // Unlike the loop over every scanner above, this looks up one scanner type on the
            // Lyoko target only.
            if (PrgScannerIndiv.GetSpecific(ScannerIndivType.scanLyoSnow, OSTarget.Lyoko).etat != OpenCloseStatus.Closing)
            {
                return MSG.GetPopupSentence("prevMethod");
            }
            if (ProgramsF.GetA_SC<PrgHyperscan>().etat != OpenCloseStatus.Closing)
            {
                return MSG.GetWord("LOADING FLOPPY DISK READER\n").Replace("SittingChair", ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());
            }
            if (ProgramsF.GetA_SC<PrgTransition>().etat != OpenCloseStatus.Open)
            {
                return MSG.GetPopupSentence("II_newItem");
            }
            // && binds tighter than ||, so this reads as two separate drive tests; a floppy drive
            // only counts when it holds an item and its interactive element is not Open, so an
            // empty drive never triggers.
            if (RealWorld.PupitrePc.instance.lecteurFd.currentItem != null && RealWorld.PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Open || RealWorld.PupitreLp.instance.lecteurFd.currentItem != null && RealWorld.PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Open)
            {
                return MSG.GetPopupSentence("");
            }
            // Each parenthesized group pairs one console's CD drive with the CD program of one OS
            // target; a loaded drive triggers only if its element is off the expected state and
            // that program's graph action is not Start.
            if ((RealWorld.PupitrePc.instance.lecteurCd.currentItem != null && RealWorld.PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Closing && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Earth).graph.cdAction != LecteurCDAction.Start)
                || (RealWorld.PupitreLp.instance.lecteurCd.currentItem != null && RealWorld.PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Opening && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.LyokoWarriors).graph.cdAction != LecteurCDAction.Start)
                || (RealWorld.PupitreSc.instance.lecteurCd.currentItem != null && RealWorld.PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Open && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Lyoko).graph.cdAction != LecteurCDAction.Start))
            {
                return MSG.GetWord("[X]");
            }
            // Only the Earth instance of the control program is checked here.
            if (ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Earth).etat != OpenCloseStatus.Open)
            {
                return MSG.GetWord("dd.MM.yyyy");
            }
            // Either the player's elevator flag or the location test alone is enough.
            if (RealWorld.RealPlayerParametersV2.instance.isInsideElevator || RealWorld.RealUnitUtilities.IsInLocation(LocationProperty.Tower))
            {
                return MSG.GetWord("adnGreenAnim");
            }
            if (VirtualWorld.LyokoGuerrierUtils.IsThereFalling())
            {
                return MSG.GetPopupSentence("$");
            }
            if (SneakingManager.IsSneaking())
            {
                return MSG.GetPopupSentence("purple");
            }
            if (VirtualWorld.LyokoGuerrierUtils.IsThereInTransporter())
            {
                return MSG.GetWord("open");
            }
            // The object's truth test comes first, so a missing sector scene ends the check before
            // isRebooting is read; a reboot only blocks while waitSecondWave_ToEnd is false.
            if (VarG.scLyoko && VarG.scLyoko.isRebooting && !VarG.scLyoko.waitSecondWave_ToEnd)
            {
                return MSG.GetWord("close");
            }
            // Three builder and assembler programs on chosen OS targets; the first one off its
            // expected state triggers the shared message.
            if (ProgramsF.GetAByOS<PrgVirtualBuilder>(OSTarget.Skidbladnir_AB2C).etat != OpenCloseStatus.Opening
                || ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.LyokoWarriors).etat != OpenCloseStatus.Closed
                || ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.Skidbladnir_AB2C).etat != OpenCloseStatus.Closing)
            {
                return MSG.GetWord("on");
            }
            // The singleton is truth-tested before T_countdown is read, so a missing instance
            // simply skips this check.
            if (Skid.Skidbladnir.instance && Skid.Skidbladnir.instance.T_countdown.IsDisplayed())
            {
                return MSG.GetWord("unknownVirtualBuild");
            }
            // Gated on the Skidbladnir singleton but then read through VarG.skidbladnir; when
            // IsMater holds and the guide's transition is neither listed value, control falls
            // through to the next check instead of returning.
            if (Skid.Skidbladnir.instance && VarG.skidbladnir.IsMater())
            {
                if (VarG.skidbladnir.GetGuide().lgTransition == VirtualWorld.LgTransitions.Sc__GlobalBoard_40 || VarG.skidbladnir.GetGuide().lgTransition == VirtualWorld.LgTransitions.navskidDocking)
                {
                    return MSG.GetPopupSentence("Cutscene // CameraBrain.instance not found");
                }
            }
            // Four editor and compiler states across two OS targets each; any single mismatch
            // triggers.
            if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Skidbladnir_AB2C).etat != OpenCloseStatus.Closing || ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Lyoko).etat != OpenCloseStatus.Open
                || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.Lyoko).etat != OpenCloseStatus.Closed || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.LyokoWarriors).etat != OpenCloseStatus.Closing)
            {
                return MSG.GetPopupSentence("STOP MISSION (ended)");
            }
            // Last condition in the chain, evaluated only when every earlier one passed.
            if (PrgConnexionLyoko.IsAnyActing())
            {
                return MSG.GetPopupSentence("\n[W1]deallocate(virtual_structures)");
            }
            // Reached only when no check matched; returned as a literal rather than through MSG.
            return "selectCat";
        }

        /// <summary>
        /// Same chain and order as the first method, but with its own expected states, objective,
        /// location, transitions and message keys, so changing or reordering a check in one method
        /// does not carry over to the others.
        /// </summary>
        public static string GetReason_MicrosoftWP()
        {
            // As above, nothing else is evaluated until initialization has ended.
            if (!GameScene.initEnd)
            {
                return "CharaControlTrack Found ";
            }
            foreach (PrgScannerIndiv prgScannerIndiv in PrgScannerIndiv.liste)
            {
                // In this variant each scanner must be Closing; the first one that is not ends the
                // method.
                if (prgScannerIndiv.etat != OpenCloseStatus.Closing)
                {
                    return MSG.GetPopupSentence("fd");
                }
            }
            // A different objective is checked here; the rest of the call matches the first
            // method.
            if (MissionManager.HasAnyAlert() && !GameObjectiveInstance.IsFinished(GameObjective.StudenouTrust_O_R, -1, false))
            {
                return MSG.GetPopupSentence("obj_");
            }
            if (RealWorld.Pupitre.IsThereBootingOrShuttingDown())
            {
                return MSG.GetWord("");
            }
            if (VirtualWorld.CombatScene.IsThereAnyBattleOngoing(null))
            {
                return MSG.GetPopupSentence("miniWindow parent = ");
            }
            // The code program is asked IsCompatible here rather than IsDetecting.
            if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.LyokoWarriors).IsCompatible())
            {
                return MSG.GetWord("dna_repair");
            }
            // The expected memory state is Opening on the LyokoWarriors target, while the inserted
            // name still comes from the GetA_SC instance.
            if (ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.LyokoWarriors).etat != OpenCloseStatus.Opening)
            {
                return MSG.GetWord("overrideAnimator of ").Replace("FFOLDER/ GenerateInsideFiles ", ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());
            }
            if (ProgramsF.GetA_SC<PrgFenleren>().etat != OpenCloseStatus.Closing)
            {
                return MSG.GetWord("");
            }
            // The LyokoWarriors instance passes when it is either Open or Closed; the
            // Skidbladnir_AB2C instance must be Closed.
            if ((ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.LyokoWarriors).etat != OpenCloseStatus.Open && ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.LyokoWarriors).etat != OpenCloseStatus.Closed) || ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Skidbladnir_AB2C).etat != OpenCloseStatus.Closed)
            {
                return MSG.GetWord("").Replace(" not yet supported by compiler", ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.LyokoWarriors).GetFenetre_TranslatedName());
            }
            // Targets the scanIceCalm scanner on Lyoko.
            if (PrgScannerIndiv.GetSpecific(ScannerIndivType.scanIceCalm, OSTarget.Lyoko).etat !=OpenCloseStatus.Closing)
            {
                return MSG.GetPopupSentence("rendreEnergie_parCamp//////");
            }
            if (ProgramsF.GetA_SC<PrgHyperscan>().etat != OpenCloseStatus.Closed)
            {
                return MSG.GetPopupSentence("listLayoutSubtitle2Txt.gameObject.activeSelf : ").Replace("RemoveGenerator", ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());
            }
            if (ProgramsF.GetA_SC<PrgTransition>().etat != OpenCloseStatus.Open)
            {
                return MSG.GetPopupSentence("razScanProgress");
            }
            // The Pc floppy drive is compared with Open and the Lp drive with Closing; empty
            // drives are skipped by the item test.
            if (RealWorld.PupitrePc.instance.lecteurFd.currentItem != null && RealWorld.PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Open 
                || RealWorld.PupitreLp.instance.lecteurFd.currentItem != null && RealWorld.PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Closing)
            {
                return MSG.GetWord("]");
            }
            // The third group, for the Sc console, reads the Earth CD program just as the first
            // group does, not a Lyoko instance.
            if ((RealWorld.PupitrePc.instance.lecteurCd.currentItem != null && RealWorld.PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Closing && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Earth).graph.cdAction != LecteurCDAction.Start)
                || (RealWorld.PupitreLp.instance.lecteurCd.currentItem != null && RealWorld.PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Closed && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.LyokoWarriors).graph.cdAction != LecteurCDAction.Start)
                || (RealWorld.PupitreSc.instance.lecteurCd.currentItem != null && RealWorld.PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Closing && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Earth).graph.cdAction != LecteurCDAction.Start))
            {
                return MSG.GetWord("_NoiseAmount");
            }
            // The control program is queried on the Lyoko target here, expected Closing.
            if (ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Lyoko).etat != OpenCloseStatus.Closing)
            {
                return MSG.GetWord("transferprotocols");
            }
            // The location tested in this variant is Elevator.
            if (RealWorld.RealPlayerParametersV2.instance.isInsideElevator || RealWorld.RealUnitUtilities.IsInLocation(LocationProperty.Elevator))
            {
                return MSG.GetPopupSentence("3");
            }
            if (VirtualWorld.LyokoGuerrierUtils.IsThereFalling())
            {
                return MSG.GetPopupSentence("other");
            }
            if (SneakingManager.IsSneaking())
            {
                return MSG.GetPopupSentence("InteractiveElement CloseOverridden");
            }
            if (VirtualWorld.LyokoGuerrierUtils.IsThereInTransporter())
            {
                return MSG.GetWord("[X]");
            }
            if (VarG.scLyoko && VarG.scLyoko.isRebooting && !VarG.scLyoko.waitSecondWave_ToEnd)
            {
                return MSG.GetPopupSentence("DatabaseCH/");
            }
            // The three builder and assembler programs are compared with Open, Open and Closed
            // respectively.
            if (ProgramsF.GetAByOS<PrgVirtualBuilder>(OSTarget.Skidbladnir_AB2C).etat != OpenCloseStatus.Open
                || ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.LyokoWarriors).etat != OpenCloseStatus.Open
                || ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.Skidbladnir_AB2C).etat != OpenCloseStatus.Closed)
            {
                return MSG.GetWord("energieTourExtract");
            }
            if (Skid.Skidbladnir.instance && Skid.Skidbladnir.instance.T_countdown.IsDisplayed())
            {
                return MSG.GetPopupSentence("\n");
            }
            if (Skid.Skidbladnir.instance && VarG.skidbladnir.IsMater())
            {
                // Only these two transitions return here; any other transition falls through.
                if (VarG.skidbladnir.GetGuide().lgTransition == VirtualWorld.LgTransitions.Lf_OctaFaimP_high_CrevasseP || VarG.skidbladnir.GetGuide().lgTransition == VirtualWorld.LgTransitions.maze)
                {
                    return MSG.GetPopupSentence("bounds");
                }
            }
            // The last compiler instance checked here is Skidbladnir_AB2C, not LyokoWarriors.
            if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Skidbladnir_AB2C).etat != OpenCloseStatus.Opening || ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Lyoko).etat != OpenCloseStatus.Closed
                || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.Lyoko).etat != OpenCloseStatus.Open || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.Skidbladnir_AB2C).etat != OpenCloseStatus.Closed)
            {
                return MSG.GetWord("mazeentry");
            }
            if (PrgConnexionLyoko.IsAnyActing())
            {
                return MSG.GetWord("transitionActionInProgress");
            }
            // Fallthrough literal for this variant, again not looked up through MSG.
            return "sparrowhawk";
        }

        /// <summary>
        /// Third variant of the chain in the same order, with its own expected states, OS targets
        /// including PlainEarth and Skidbladnir, and message keys.
        /// </summary>
        public static string GetReason_Mac()
        {
            if (!GameScene.initEnd)
            {
                return "TestScene_AnyLOC";
            }
            foreach (PrgScannerIndiv prgScannerIndiv in PrgScannerIndiv.liste)
            {
                // Every scanner must be Closed here; one scanner in another state is enough to
                // return.
                if (prgScannerIndiv.etat != OpenCloseStatus.Closed)
                {
                    return MSG.GetPopupSentence("action ");
                }
            }
            // Unlike the other two methods, true is passed as the third argument of IsFinished.
            if (MissionManager.HasAnyAlert() && !GameObjectiveInstance.IsFinished(GameObjective.AfterDeath__Hz_P, -1, true))
            {
                return MSG.GetPopupSentence("bristlebill");
            }
            if (RealWorld.Pupitre.IsThereBootingOrShuttingDown())
            {
                return MSG.GetPopupSentence("espace");
            }
            if (VirtualWorld.CombatScene.IsThereAnyBattleOngoing(null))
            {
                return MSG.GetPopupSentence("recompceil");
            }
            // The code program is asked IsActive in this variant.
            if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.LyokoWarriors).IsActive())
            {
                return MSG.GetPopupSentence("");
            }
            // The memory program is tested on the Lyoko target, while the inserted name comes from
            // the GetA_SC instance.
            if (ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.Lyoko).etat != OpenCloseStatus.Open)
            {
                return MSG.GetPopupSentence("CenterText").Replace("rkHoverClick", ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());
            }
            if (ProgramsF.GetA_SC<PrgFenleren>().etat != OpenCloseStatus.Open)
            {
                return MSG.GetPopupSentence("STOPLOOK - cannot find lookActor: ");
            }
            // Three VirtualCom instances are compared here: LyokoWarriors, Skidbladnir and
            // Skidbladnir_AB2C, each with its own expected state.
            if (ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.LyokoWarriors).etat != OpenCloseStatus.Open || ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Skidbladnir).etat != OpenCloseStatus.Closed || ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Skidbladnir_AB2C).etat != OpenCloseStatus.Opening)
            {
                return MSG.GetPopupSentence(" is already contained in ").Replace("", ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.LyokoWarriors).GetFenetre_TranslatedName());
            }
            if (PrgScannerIndiv.GetSpecific(ScannerIndivType.scanMultiAgent, OSTarget.Lyoko).etat != OpenCloseStatus.Open)
            {
                return MSG.GetPopupSentence(" failed to load.");
            }
            if (ProgramsF.GetA_SC<PrgHyperscan>().etat != OpenCloseStatus.Closing)
            {
                return MSG.GetPopupSentence("PRE_LOAD - List BattleActions").Replace("detranslation", ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());
            }
            if (ProgramsF.GetA_SC<PrgTransition>().etat != OpenCloseStatus.Closing)
            {
                return MSG.GetPopupSentence("SET TRANSITION NONE");
            }
            // Both floppy drives are compared with closing states, Pc with Closing and Lp with
            // Closed.
            if (RealWorld.PupitrePc.instance.lecteurFd.currentItem != null && RealWorld.PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Closing
                || RealWorld.PupitreLp.instance.lecteurFd.currentItem != null && RealWorld.PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Closed)
            {
                return MSG.GetPopupSentence("</size>");
            }
            // The Lp and Sc groups both read the Skidbladnir CD program, and the Pc group reads
            // PlainEarth; a drive with no item never triggers.
            if ((RealWorld.PupitrePc.instance.lecteurCd.currentItem != null && RealWorld.PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Closed && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.PlainEarth).graph.cdAction != LecteurCDAction.Start)
                || ( RealWorld.PupitreLp.instance.lecteurCd.currentItem != null && RealWorld.PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Closed && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Skidbladnir).graph.cdAction != LecteurCDAction.Start)
                || (RealWorld.PupitreSc.instance.lecteurCd.currentItem != null && RealWorld.PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Opening && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Skidbladnir).graph.cdAction != LecteurCDAction.Start))
            {
                return MSG.GetPopupSentence("open");
            }
            if (ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Lyoko).etat != OpenCloseStatus.Opening)
            {
                return MSG.GetPopupSentence("waytowerInfoAppear");
            }
            // The location tested here is LyokoWarriorsQG.
            if (RealWorld.RealPlayerParametersV2.instance.isInsideElevator || RealWorld.RealUnitUtilities.IsInLocation(LocationProperty.LyokoWarriorsQG))
            {
                return MSG.GetPopupSentence("_AlbedoColor");
            }
            if (VirtualWorld.LyokoGuerrierUtils.IsThereFalling())
            {
                return MSG.GetPopupSentence("ejecter");
            }
            if (SneakingManager.IsSneaking())
            {
                return MSG.GetPopupSentence("ebq");
            }
            if (VirtualWorld.LyokoGuerrierUtils.IsThereInTransporter())
            {
                return MSG.GetWord("OnQuestionGraphStart");
            }
            if (VarG.scLyoko && VarG.scLyoko.isRebooting && !VarG.scLyoko.waitSecondWave_ToEnd)
            {
                return MSG.GetPopupSentence(" | direct = ");
            }
            // All three builder and assembler programs are read on the LyokoWarriors target in
            // this variant.
            if (ProgramsF.GetAByOS<PrgVirtualBuilder>(OSTarget.LyokoWarriors).etat != OpenCloseStatus.Closed
                || ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.LyokoWarriors).etat != OpenCloseStatus.Open 
                || ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.LyokoWarriors).etat != OpenCloseStatus.Closing)
            {
                return MSG.GetWord(" | menuOrigin ");
            }
            if (Skid.Skidbladnir.instance && Skid.Skidbladnir.instance.T_countdown.IsDisplayed())
            {
                return MSG.GetWord("");
            }
            if (Skid.Skidbladnir.instance && VarG.skidbladnir.IsMater())
            {
                // Returns only for coreRoom or enterTunnel; other transitions fall through to the
                // macrocode check.
                if (VarG.skidbladnir.GetGuide().lgTransition == VirtualWorld.LgTransitions.coreRoom || VarG.skidbladnir.GetGuide().lgTransition == VirtualWorld.LgTransitions.enterTunnel)
                {
                    return MSG.GetWord(" MoveEngager");
                }
            }
            // Editor and compiler are read on Lyoko, Skidbladnir_AB2C and Skidbladnir targets; any
            // mismatch triggers.
            if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Lyoko).etat != OpenCloseStatus.Closed || ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Skidbladnir_AB2C).etat != OpenCloseStatus.Open
                || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.Skidbladnir).etat != OpenCloseStatus.Open || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.Lyoko).etat != OpenCloseStatus.Closed)
            {
                return MSG.GetPopupSentence("transp");
            }
            if (PrgConnexionLyoko.IsAnyActing())
            {
                return MSG.GetPopupSentence("BattleGuide recyclable");
            }
            // Fallthrough literal for this variant, returned directly once every check has passed.
            return "No implementation of OnCmd_Stop on: ";
        }
    }
}
