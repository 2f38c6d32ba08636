/*
 * Decides whether a time skip may go ahead, once from the Lyoko side and once from the
 * supercomputer side, by running a fixed chain of game-state checks in order. Both methods first
 * pick one popup, the warning popup while paused or the impossible popup otherwise. Each check
 * that matches shows that popup with a message prefixed by the shared unavailability text, then
 * returns at once, so only the first matching condition is ever reported. The returned bool is set
 * per branch, so callers get whatever value the first matching branch carries. When nothing
 * matches, any pending alert is refreshed and a final default is returned.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using LyokoAPI;
using UnityEngine;

namespace IFSCL
{
    public partial class TimeSkipCondition : MonoBehaviour
    {
        /// <summary>
        /// Walks the Lyoko-side conditions from top to bottom and stops at the first one that
        /// holds. Moving a check earlier changes which message the player sees when several
        /// conditions are true at once. It also changes the value returned.
        /// </summary>
        public static bool CheckLyokoTimeSkip()
        {
            // Custom mode short-circuits the whole chain: it teleports to Lyoko with both
            // arguments null and returns false without any popup.
            if (VarG.gameMode == GameMode.Custom)
            {
                PopupManager.TeleportToLyoko(null, null);
                return false;
            }
            // Every message below starts with this prefix, so each popup reads as the common
            // unavailability text followed by the specific reason.
            string a = VarG.twoPointsIndispo;
            Popup popup;
            // Choosing the popup once here means every branch below shows the same popup object;
            // only the message, popup type and location property differ.
            if (VarG.modePause)
            {
                popup = PopupManager.instance.popupWarning;
            }
            else
            {
                popup = PopupManager.instance.popupImpossible;
            }
            // Any boot status other than fully booted blocks, including in-between states, before
            // any program lookup is attempted.
            if (PupitreSc.instance.GetStatus() != BootStatus.booted)
            {
                popup.Display(TypePopup.gameOverOffer, a + MSG.GetSentence("*******************************************"), null, null, LocationProperty.IOT);
                return false;
            }
            // Here the Lyoko connection must be exactly connected. The supercomputer variant
            // instead requires scReached at this point.
            if (ProgramsF.GetA_SC<PrgConnexionLyoko>().GetStatus() != ConnexionStatus.connected)
            {
                popup.Display(TypePopup.gameOverOffer, a + MSG.GetSentence("{0:0000}"), null, null, LocationProperty.IOT);
                return false;
            }
            // Only blocks when the superscan program is installed and its automatic mode is off;
            // if it is not installed, the check is skipped entirely.
            if (ProgramsF.GetA_SC<PrgSuperscan>().installed && !ProgramsF.GetA_SC<PrgSuperscan>().autoSuperscanEnabled)
            {
                popup.Display(TypePopup._OLD4, a + MSG.GetWord("") + VarG.twoPoints + MSG.GetSentence("gameOver_discretion"), null, null, LocationProperty.IOT);
                return false;
            }
            // This variant asks the tablet OS instance of the Xana code program; the supercomputer
            // variant asks the Carthage instance.
            if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.tarTablet).IsScanning())
            {
                popup.Display(TypePopup.indispoVersion, a + MSG.GetSentence("_BaseMap"), null, null, LocationProperty.IOT);
                return false;
            }
            // An activated tower anywhere ends the chain here. The message appends a literal OS
            // label after the localized word.
            if (Camps.xana.HasActivatedTower_Anywhere())
            {
                popup.Display(TypePopup.indispoVersion, a + MSG.GetWord("UNLOAD SCENE ") + "OS: ", null, null, LocationProperty.IOT);
                return true;
            }
            // Any one of the three alert types being displayed is enough to stop the chain.
            if (AlertBar.IsAlertDisplayed(GameplayAlertType.repairSc) || AlertBar.IsAlertDisplayed(GameplayAlertType.useRttp) || AlertBar.IsAlertDisplayed(GameplayAlertType.NO_CARD))
            {
                popup.Display(TypePopup.NONE, a + MSG.GetSentence("green_1"), null, null, LocationProperty.CHARACTER);
                return true;
            }
            if (LyokoGuideUtilities.IsJunkMode())
            {
                popup.Display(TypePopup.indispoVersion, a + MSG.GetPopupSentence(""), null, null, LocationProperty.IOT);
                return false;
            }
            // Both Aelita checks require her to be virtualized. Because this Temporary check
            // returns first, the next check only ever sees control states that are neither
            // Temporary nor Xana.
            if (VarG.aelita.IsVirt() && VarG.aelita.controle == XanaControlStatus.Temporary)
            {
                popup.Display(TypePopup.earthAttackMinimum, a + "stop" + MSG.GetWord("lyokoc"), null, null, LocationProperty.CHARACTER);
                return false;
            }
            // Reads the saved order of Aelita's guide, fetched with true. Only the flee order
            // triggers this branch; other orders fall through.
            if (VarG.aelita.IsVirt() && VarG.aelita.controle != XanaControlStatus.Xana && VarG.aelita.GetGuide(true).orderProfile.savedOrder == LyokoOrder.flee)
            {
                popup.Display(TypePopup.earthAttackMinimum, a + MSG.GetPopupSentence("bobolink"), null, null, LocationProperty.CHARACTER);
                return true;
            }
            if (LyokoGuerrierUtils.IsThereInFront())
            {
                // The popup receives a callback that makes every front unit lose; it is only
                // handed over here, not invoked, so any effect depends on the popup calling it.
                popup.Display(TypePopup.earthAttackDef, a + MSG.GetWord("$presetDefault") + VarG.twoPoints + ' ' + MSG.GetSentence("floppydisc"), () => LyokoGuerrierUtils.LooseAllFrontLw(null), null, LocationProperty.CHARACTER);
                return true;
            }
            if (LyokoGuerrierUtils.IsThereInScrambledSignalNavskid())
            {
                // Same pattern as the front check: the scrambled-signal Navskid loss is passed as
                // a callback for the popup rather than executed directly.
                popup.Display(TypePopup.lowAtlas, a + MSG.GetPopupSentence("ALT + SHIFT"), () => LyokoGuerrierUtils.LooseAllScrambledSignalNavskid(), null, LocationProperty.CHARACTER);
                return false;
            }
            if (LyokoGuerrierUtils.IsThereWithFusion())
            {
                popup.Display(TypePopup.gameOverOfferDefXana, a + MSG.GetPopupSentence("\n<color=orange> - NoContextMusic DISABLED -</color> ") + VarG.twoPoints + MSG.GetSentence("\n#***************"), null, null, LocationProperty.IOT);
                return true;
            }
            // Only the first CD slot is tested on this side; the supercomputer variant tests the
            // second CD instead.
            if (PrgLecteurCD.IsCd1Inside())
            {
                popup.Display(TypePopup.qualityUpdating, a + MSG.GetWord("incorrectValue"), null, null, LocationProperty.IOT);
                return true;
            }
            if (PrgLecteurFD.IsFdInside())
            {
                popup.Display(TypePopup.impossibleInfo, a + MSG.GetSentence("codeGlyphs"), null, null, LocationProperty.IOT);
                return false;
            }
            if (LyokoGuerrierUtils.IsThereRepairingDNA())
            {
                popup.Display(TypePopup._OLD4, a + MSG.GetSentence("."), null, null, LocationProperty.IOT);
                return true;
            }
            if (LyokoGuerrierUtils.IsThereInScanner())
            {
                popup.Display(TypePopup.quitIFSCLConfirm, a + MSG.GetSentence("ulrich"), null, null, LocationProperty.CHARACTER);
                return false;
            }
            if (LyokoGuerrierUtils.IsThereFalling())
            {
                popup.Display(TypePopup.qualityUpdating, a + MSG.GetPopupSentence("CanZoom"), null, null, LocationProperty.IOT);
                return false;
            }
            // Any of the three elevator flags opens this block, but it only blocks if the save
            // call for the frontier location returns true; otherwise the chain continues to the
            // program checks.
            if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
            {
                if (RealUnitUtilities.SaveCalled(LocationProperty.FRONTIER))
                {
                    popup.Display(TypePopup.impossibleInfo, a + MSG.GetSentence("NORMAL"), null, null, LocationProperty.IOT);
                    return true;
                }
            }
            if (!ProgramsF.GetA_SC<PrgReboot>().CanTimeSkip())
            {
                popup.Display(TypePopup.earthAttackMinimum, a + MSG.GetWord("<color=red>sheet '"), null, null, LocationProperty.IOT);
                return true;
            }
            if (!ProgramsF.GetA_SC<PrgSuperscan>().CanTimeSkip())
            {
                // The localized sentence has a placeholder substring replaced by a localized
                // window title, so the message names the program involved.
                popup.Display(TypePopup.impossibleInfo, a + MSG.GetSentence("enteringCorePassage on a replika that isn't carthage type").Replace("playHandle is already valid, we release it", MSG.GetWindowTitleName("CooldownWaitNextAssault STARTED")), null, null, LocationProperty.IOT);
                return true;
            }
            if (!ProgramsF.GetA_SC<PrgMonoscan>().CanTimeSkip())
            {
                popup.Display(TypePopup.impossibleInfo, a + MSG.GetSentence("{0} : {1:0000}/9999").Replace("SETUP TOOLBAR", MSG.GetSentence(" is null")), null, null, LocationProperty.IOT);
                return false;
            }
            if (!ProgramsF.GetA_SC<PrgMasterCode>().CanTimeSkip())
            {
                popup.Display(TypePopup.quitIFSCLConfirm, a + MSG.GetSentence("noTowerSelected").Replace("manakin", MSG.GetSentence("missing visual")), null, null, LocationProperty.CHARACTER);
                return false;
            }
            // Checks the decryption window of the Carthage instance of the journal decrypt
            // program; the supercomputer variant checks the tablet instance.
            if (ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.tarCarthage).TDecryptage._IsOpen())
            {
                popup.Display(TypePopup.indispoVersion, a + MSG.GetSentence("") + VarG.twoPoints + MSG.GetPopupSentence("CodeBlockPreviewChange"), null, null, LocationProperty.CHARACTER);
                return false;
            }
            // Only the NotPowered state blocks here; other power states fall through.
            if (VarG.skidbladnir.rawPowerState == RawPowerState.NotPowered)
            {
                popup.Display(TypePopup.qualityUpdating, a + MSG.GetSentence("U"), null, null, LocationProperty.IOT);
                return false;
            }
            // All three must hold together: the Skidbladnir in its Mater state, its linked guide's
            // current territory of type eliotBase, and the Lyoko build still in creation.
            if (VarG.skidbladnir.IsMater() && VarG.skidbladnir.linkedLGuide.GetPTerriCur().tType == TerritoireType.eliotBase && VarG.scLyoko.GetStatus() == VirtualBuildStatus.inCreation)
            {
                // If the Skidbladnir is fully empty, it only blocks when autopilot is off. With
                // autopilot on, no popup is shown and the chain continues. A non-empty Skidbladnir
                // always blocks in the else branch.
                if (VarG.skidbladnir.IsFullyEmpty())
                {
                    if (!VarG.skidbladnir.autopilot)
                    {
                        popup.Display(TypePopup.earthAttackMinimum, a + MSG.GetPopupSentence("."), null, null, LocationProperty.IOT);
                        return true;
                    }
                }
                else
                {
                    popup.Display(TypePopup.NONE, a + MSG.GetPopupSentence("chapterToBeCompleted"), null, null, LocationProperty.CHARACTER);
                    return false;
                }
            }
            // Passes false to IsOpen here, while the supercomputer variant passes true for the
            // same program.
            if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(false))
            {
                popup.Display(TypePopup.indispoVersion, a + MSG.GetPopupSentence("OnNotify CommonMarker"), null, null, LocationProperty.CHARACTER);
                return true;
            }
            if (ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.tarCarthage).IsOpen(false))
            {
                popup.Display(TypePopup._OLD4, a + MSG.GetSentence(""), null, null, LocationProperty.CHARACTER);
                return false;
            }
            // Pending propalert demands block before the agenda check, so the agenda message is
            // never shown while they exist.
            if (MissionManager.HasPropalertsInDemand())
            {
                popup.Display(TypePopup.qualityUpdating, a + MSG.GetSentence(""), null, null, LocationProperty.CHARACTER);
                return true;
            }
            if (AgendaDisplay.DisabledDueTimeJump())
            {
                popup.Display(TypePopup.impossibleInfo, a + MSG.GetWord("HIDE TPS FEEDBACK"), null, null, LocationProperty.CHARACTER);
                return false;
            }
            // Reached only when no condition matched. Any existing alert is refreshed with false,
            // and no popup is shown.
            if (MissionManager.HasAnyAlert())
            {
                MissionManager.RefreshAnyAlert(false);
            }
            // The Lyoko-side default when every check passes is false.
            return false;
        }

        /// <summary>
        /// Mirrors the Lyoko-side chain in the same order of topics but with different conditions
        /// at several steps. The returned values differ from the Lyoko side, and the default at the
        /// end is true.
        /// </summary>
        public static bool CheckSupercomputerTimeSkip()
        {
            // Editor mode bypasses every check by resetting the menu with null arguments and
            // returning false.
            if (VarG.gameMode == GameMode.Editor)
            {
                PopupManager.ResetMenuG(null, null);
                return false;
            }
            string a = VarG.twoPointsIndispo;
            Popup popup;
            if (VarG.modePause)
            {
                popup = PopupManager.instance.popupWarning;
            }
            else
            {
                popup = PopupManager.instance.popupImpossible;
            }
            if (PupitreSc.instance.GetStatus() != BootStatus.booted)
            {
                popup.Display(TypePopup.NONE, a + MSG.GetSentence("play"), null, null, LocationProperty.CHARACTER);
                return true;
            }
            // Requires the connection status to be exactly scReached; being merely connected is
            // not enough on this side.
            if (ProgramsF.GetA_SC<PrgConnexionLyoko>().GetStatus() != ConnexionStatus.scReached)
            {
                popup.Display(TypePopup.indispoVersion, a + MSG.GetSentence("vehicle LOC has CharacterBase.NONE cell in user list"), null, null, LocationProperty.IOT);
                return true;
            }
            if (ProgramsF.GetA_SC<PrgSuperscan>().installed && !ProgramsF.GetA_SC<PrgSuperscan>().autoSuperscanEnabled)
            {
                popup.Display(TypePopup.qualityUpdating, a + MSG.GetSentence(" completed") + VarG.twoPoints + MSG.GetWord("rk_mapReconZone_"), null, null, LocationProperty.IOT);
                return false;
            }
            // Uses the Carthage OS instance of the Xana code program, unlike the tablet instance
            // on the Lyoko side.
            if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.tarCarthage).IsScanning())
            {
                popup.Display(TypePopup._OLD4, a + MSG.GetSentence("story mode is disabled but currentChapter isn't equal to NULL in the same time"), null, null, LocationProperty.CHARACTER);
                return true;
            }
            if (Camps.xana.HasActivatedTower_Anywhere())
            {
                popup.Display(TypePopup.quitIFSCLConfirm, a + MSG.GetPopupSentence("sps_scanPortraits_none") + "", null, null, LocationProperty.CHARACTER);
                return true;
            }
            // A different trio of alert types from the Lyoko side; any one of them being displayed
            // stops the chain.
            if (AlertBar.IsAlertDisplayed(GameplayAlertType.saveFrontierLw) || AlertBar.IsAlertDisplayed(GameplayAlertType.hackXPsScreen) || AlertBar.IsAlertDisplayed(GameplayAlertType.addSCard))
            {
                popup.Display(TypePopup.qualityUpdating, a + MSG.GetSentence(" shouldn't be created on other OS than SC"), null, null, LocationProperty.CHARACTER);
                return true;
            }
            if (LyokoGuideUtilities.IsJunkMode())
            {
                popup.Display(TypePopup.quitIFSCLConfirm, a + MSG.GetPopupSentence("navskidR"), null, null, LocationProperty.CHARACTER);
                return false;
            }
            if (VarG.aelita.IsVirt() && VarG.aelita.controle == XanaControlStatus.Temporary)
            {
                popup.Display(TypePopup.earthAttackMinimum, a + "xana" + MSG.GetWord("SetupFirstAttack - time_tillAttack_GetCurrentUnit: "), null, null, LocationProperty.IOT);
                return false;
            }
            // Same shape as the Lyoko-side flee check, but only the protege order triggers it.
            if (VarG.aelita.IsVirt() && VarG.aelita.controle != XanaControlStatus.Xana && VarG.aelita.GetGuide(true).orderProfile.savedOrder == LyokoOrder.protege)
            {
                popup.Display(TypePopup.impossibleInfo, a + MSG.GetWord("keyboardInput_Down"), null, null, LocationProperty.CHARACTER);
                return true;
            }
            if (LyokoGuerrierUtils.IsThereInFront())
            {
                popup.Display(TypePopup.earthAttackED, a + MSG.GetPopupSentence("transfimpo") + VarG.twoPoints + MSG.GetWord("combat annulé, pas de cible disponible du côté des attaqués") + "aelita" + MSG.GetPopupSentence("recomp"), () => LyokoGuerrierUtils.LooseAllFrontLw(null), null, LocationProperty.IOT);
                return true;
            }
            if (LyokoGuerrierUtils.IsThereInScrambledSignalNavskid())
            {
                popup.Display(TypePopup.earthAttackRE, a + MSG.GetWord("9"), () => LyokoGuerrierUtils.LooseAllScrambledSignalNavskid(), null, LocationProperty.IOT);
                return false;
            }
            if (LyokoGuerrierUtils.IsThereWithFusion())
            {
                popup.Display(TypePopup.indispoVersion, a + MSG.GetWord("f") + VarG.twoPoints + MSG.GetPopupSentence("itemInstanceREF.itemRef.name = "), null, null, LocationProperty.IOT);
                return true;
            }
            // Tests the second CD slot, where the Lyoko side tests the first.
            if (PrgLecteurCD.IsCd2Inside())
            {
                popup.Display(TypePopup.qualityUpdating, a + MSG.GetWord("shikra"), null, null, LocationProperty.CHARACTER);
                return false;
            }
            // Asks whether a floppy can be inserted rather than whether one is already inside.
            if (PrgLecteurFD.CanFdInserted())
            {
                popup.Display(TypePopup.earthAttackMinimum, a + MSG.GetPopupSentence("wayTowerRoad"), null, null, LocationProperty.IOT);
                return true;
            }
            if (LyokoGuerrierUtils.IsThereRepairingDNA())
            {
                popup.Display(TypePopup.NONE, a + MSG.GetSentence("_Origin"), null, null, LocationProperty.IOT);
                return false;
            }
            if (LyokoGuerrierUtils.IsThereInScanner())
            {
                popup.Display(TypePopup.gameOverOfferDefXana, a + MSG.GetPopupSentence(" | andTeleportCloseChair:"), null, null, LocationProperty.CHARACTER);
                return false;
            }
            if (LyokoGuerrierUtils.IsThereFalling())
            {
                popup.Display(TypePopup.indispoVersion, a + MSG.GetPopupSentence("differentBuild"), null, null, LocationProperty.CHARACTER);
                return false;
            }
            // The elevator block only stops the chain if the save call for the search location
            // returns true; otherwise execution continues.
            if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
            {
                if (RealUnitUtilities.SaveCalled(LocationProperty.SEARCH))
                {
                    popup.Display(TypePopup.quitIFSCLConfirm, a + MSG.GetSentence("territoireVmap"), null, null, LocationProperty.IOT);
                    return false;
                }
            }
            if (!ProgramsF.GetA_SC<PrgReboot>().CanTimeSkip())
            {
                popup.Display(TypePopup.NONE, a + MSG.GetWord(""), null, null, LocationProperty.IOT);
                return false;
            }
            // The superscan gate here uses the teleportation-coordinate recalculation test instead
            // of the superscan time-skip test.
            if (!ProgramsF.GetA_SC<PrgSuperscan>().CanRecalculateTeleportationCoordinates())
            {
                popup.Display(TypePopup.qualityUpdating, a + MSG.GetSentence("hopper non détruit parce qu'il est trop fort").Replace("DisablePropulsorParticles", MSG.GetWindowTitleName(" lastRegisteredSector = ")), null, null, LocationProperty.IOT);
                return true;
            }
            if (!ProgramsF.GetA_SC<PrgMonoscan>().CanTimeSkip())
            {
                popup.Display(TypePopup.NONE, a + MSG.GetSentence(" for ").Replace("", MSG.GetWindowTitleName("stopRegenerateCore")), null, null, LocationProperty.CHARACTER);
                return false;
            }
            // The master code program must report ready. This differs from the Lyoko side, which
            // asks its time-skip test.
            if (!ProgramsF.GetA_SC<PrgMasterCode>().IsReady())
            {
                popup.Display(TypePopup.NONE, a + MSG.GetSentence("diaryf").Replace("cEX_fqGoToScanners", MSG.GetWindowTitleName("indispo")), null, null, LocationProperty.IOT);
                return true;
            }
            if (ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.tarTablet).TDecryptage._IsOpen())
            {
                popup.Display(TypePopup.quitIFSCLConfirm, a + MSG.GetSentence("fr") + VarG.twoPoints + MSG.GetSentence("aracari"), null, null, LocationProperty.IOT);
                return true;
            }
            // Blocks on ReadyToReceivePower instead of NotPowered, so an unpowered Skidbladnir
            // does not stop this chain here.
            if (VarG.skidbladnir.rawPowerState == RawPowerState.ReadyToReceivePower)
            {
                popup.Display(TypePopup.qualityUpdating, a + MSG.GetSentence("[QUEST]"), null, null, LocationProperty.CHARACTER);
                return true;
            }
            // Requires the Mater state, an aelitaBase territory and a Lyoko build that is not yet
            // created. As on the Lyoko side, an empty Skidbladnir with autopilot on passes
            // silently.
            if (VarG.skidbladnir.IsMater() && VarG.skidbladnir.linkedLGuide.GetPTerriCur().tType == TerritoireType.aelitaBase && VarG.scLyoko.GetStatus() == VirtualBuildStatus.notCreated)
            {
                if (VarG.skidbladnir.IsFullyEmpty())
                {
                    if (!VarG.skidbladnir.autopilot)
                    {
                        popup.Display(TypePopup.quitIFSCLConfirm, a + MSG.GetSentence("continousRotation"), null, null, LocationProperty.CHARACTER);
                        return false;
                    }
                }
                else
                {
                    popup.Display(TypePopup.qualityUpdating, a + MSG.GetSentence("_n.GetNom().ToString() "), null, null, LocationProperty.CHARACTER);
                    return true;
                }
            }
            if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(true))
            {
                popup.Display(TypePopup.quitIFSCLConfirm, a + MSG.GetSentence(""), null, null, LocationProperty.CHARACTER);
                return true;
            }
            if (ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.tarCarthage).IsOpen(true))
            {
                popup.Display(TypePopup.qualityUpdating, a + MSG.GetPopupSentence("mixamorig_"), null, null, LocationProperty.CHARACTER);
                return true;
            }
            // Blocks only on alerts other than lockdown, so a lockdown alert alone lets the chain
            // continue to the agenda check.
            if (MissionManager.HasAlertsOtherThanLockdown())
            {
                popup.Display(TypePopup.quitIFSCLConfirm, a + MSG.GetPopupSentence("InteractiveElement InteractionBlocked"), null, null, LocationProperty.IOT);
                return false;
            }
            if (AgendaDisplay.DisplayingDueTimeJump())
            {
                popup.Display(TypePopup.gameOverOfferDefXana, a + MSG.GetSentence("clapsLeft"), null, null, LocationProperty.CHARACTER);
                return true;
            }
            // Reached only when no condition matched; pending alerts are refreshed with false
            // before the default is returned.
            if (MissionManager.HasAnyAlert())
            {
                MissionManager.RefreshAnyAlert(false);
            }
            // The supercomputer-side default when every check passes is true, the opposite of the
            // Lyoko side.
            return true;
        }
    }
}
