/*
 * Runs two static checks before a skid walk-down step. Each check is an ordered chain of
 * game-state tests that stops at the first match, shows a message on a popup and returns that
 * branch's bool. Both checks read shared global state: VarG, the ProgramsF program registry, the
 * alert bar, the mission manager and scene singletons such as Elevator3D and PupitreSc. The popup
 * is picked once at the start: popupWarning while VarG.modePause is set, otherwise
 * popupImpossible. Order matters, because a test that matches hides every later test; moving one
 * changes both the message shown and the value returned.
 */
using UnityEngine;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;

namespace IFSCL
{
    public partial class TimeSkipCondition : MonoBehaviour
    {
        /// <summary>
        /// Returns the bool written in the first branch whose test matches; some blocking branches
        /// return true and others false, so callers get a per-case value. Example: with boot status
        /// reached and the Lyoko connection CONNECTED, but Superscan installed with automatic mode
        /// off, the third test fires, shows its message and returns false without evaluating
        /// anything after it.
        /// </summary>
        public static bool CondSkidWalkDownContinue()
        {
            // In episodeXANA mode no test runs: PopupManager.Display is called with two nulls and
            // the method returns true before any popup is chosen or any singleton is touched.
            if (VarG.gameMode == GameMode.episodeXANA)
            {
                PopupManager.Display(null, null);
                return true;
            }

            // Every message below starts with this prefix string; several also put VarG.twoPoints
            // between two looked-up words.
            string twoPointsSymbol = VarG.twoPointsIndispo;
            Popup popup;
            // The pause flag is read only here, so all messages from one call go to the same popup
            // even if pause changes during the chain.
            if (VarG.modePause) popup = PopupManager.instance.popupWarning;
            else popup = PopupManager.instance.popupImpossible;
            // Only the exact status reached passes; every other boot status stops the chain here
            // with false.
            if (PupitreSc.instance.GetStatus() != BootStatus.reached)
            {
                popup.PopupMode(TypePopup.impossibleInfo, twoPointsSymbol + MSG.GetWord("\n"));
                return false;
            }
            // Only CONNECTED passes; any other connection status returns false before any later
            // program or alert test is reached.
            if (ProgramsF.GetA_SC<PrgConnexionLyoko>().GetStatus() != ConnexionStatus.CONNECTED)
            {
                popup.PopupMode(TypePopup.earthAttackMinimum, twoPointsSymbol + MSG.GetWord("close"));
                return false;
            }
            // Blocks only when Superscan is installed and its automatic mode is off; if it is not
            // installed, the && short-circuits and the auto flag is never read.
            if (ProgramsF.GetA_SC<PrgSuperscan>().installed && !ProgramsF.GetA_SC<PrgSuperscan>().autoSuperscanEnabled)
            {
                popup.Display(TypePopup.NONE, twoPointsSymbol + MSG.GetWord("ALREADY OVER BUTTON, fix force selection ") + VarG.twoPoints + MSG.GetWord("combinat"));
                return false;
            }
            // Queries the XANA-targeted code program; the start check queries the ABOLITION
            // instance instead.
            if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.XANA).IsAnticipatingAttack())
            {
                popup.PopupMode(TypePopup.gameOverOfferDefXana, twoPointsSymbol + MSG.GetWord("AffNotFilledBlue_AndSet"));
                return false;
            }
            if (Camps.xana.HasActivatedTower_Anywhere())
            {
                popup.PopupMode(TypePopup._OLD4, twoPointsSymbol + MSG.GetWord("'") + "exe");
                return false;
            }
            // Any one of the three alert types is enough; they are checked left to right with
            // short-circuit OR.
            if (AlertBar.IsAlert(GameplayAlertType.saveFrontierLw) || 
                AlertBar.IsAlert(GameplayAlertType.protectDiaryDecypher) || 
                AlertBar.IsAlert(GameplayAlertType.lockedDurationXana))
            {
                popup.PopupMode(TypePopup._OLD4, twoPointsSymbol + MSG.GetWord("incorrectValue"));
                return true;
            }
            if (LyokoGuideUtilities.IsThereInAwake())
            {
                popup.PopupMode(TypePopup.gameOverOffer, twoPointsSymbol + MSG.GetWord("setPilot_"));
                return true;
            }
            // Aelita must be virtualised for this test and the next. Temporary control is caught
            // here first, so the saved-order test below only sees control states that are neither
            // None nor Temporary.
            if (VarG.aelita.IsVirt() && VarG.aelita.controle == XanaControlStatus.Temporary)
            {
                popup.PopupMode(TypePopup.gameOverOffer, twoPointsSymbol + "params_default" + MSG.GetWord("open"));
                return true;
            }
            // GetGuide(true) is only called once Aelita is known to be virtualised and controlled,
            // because the && operands evaluate left to right and stop at the first false.
            if (VarG.aelita.IsVirt() && VarG.aelita.controle != XanaControlStatus.None &&
                VarG.aelita.GetGuide(true).orderProfile.savedOrder == LyokoOrder.Raptor)
            {
                popup.PopupMode(TypePopup.gameOverOfferDefXana, twoPointsSymbol + MSG.GetPopupSentence("isLocating = "));
                return false;
            }
            if (LyokoGuerrierUtils.IsThereInFront())
            {
                // Unlike most branches, this one hands the popup a callback,
                // PopupManager.OnAgreedWhenForbidSkidWalkTransferBecauseIsInFront, along with the
                // message. The message joins three looked-up words, twoPoints and a literal.
                popup.PopupMode(TypePopup.alertIncorrectValue, twoPointsSymbol + MSG.GetWord("<size=120%>IFSCL CONFIG</size>\nCycle ") +
                    VarG.twoPoints + MSG.GetWord("echecFinalisationSkid") + "DF_day4500" + MSG.GetWord("insert"), PopupManager.OnAgreedWhenForbidSkidWalkTransferBecauseIsInFront);
                return false;
            }
            if (LyokoGuerrierUtils.IsThereInScrambledSignalNavskid())
            {
                // Also passes a callback, here the scrambled-signal variant, so both navskid
                // transfer refusals route through PopupManager handlers.
                popup.PopupMode(TypePopup.alertNoFree, twoPointsSymbol + MSG.GetPopupSentence("Elevator_boxTrapOpen"), PopupManager.OnAgreedWhenForbidSkidWalkTransferScrambledSignal);
                return false;
            }
            if (LyokoGuerrierUtils.IsThereWithFusion())
            {
                popup.PopupMode(TypePopup._OLD4, 
                    twoPointsSymbol + MSG.GetWord("TourRelocalizationPoint_0") + VarG.twoPoints + MSG.GetWord("BattleActionList_DB"));
                return true;
            }
            if (PrgLecteurCD.IsShowingAlbum())
            {
                popup.Display(TypePopup.earthAttackMinimum, twoPointsSymbol + MSG.GetWord("Ą"));
                return false;
            }
            // One-line guard: while the FD reader is running, its message is shown and true is
            // returned.
            if (PrgLecteurFD.IsRunning()) { popup.PopupMode(TypePopup.impossibleInfo, twoPointsSymbol + MSG.GetWord("")); return true; }
            if (LyokoGuerrierUtils.IsThereRepairingDNA())
            {
                popup.PopupMode(TypePopup.gameOverOfferDefXana, twoPointsSymbol + MSG.GetWord("C"));
                return false;
            }
            if (LyokoGuerrierUtils.IsThereInScanner())
            {
                popup.PopupMode(TypePopup.indispoVersion, twoPointsSymbol + MSG.GetPopupSentence("jabiru"));
                return false;
            }
            if (LyokoGuerrierUtils.IsThereFalling())
            {
                popup.Display(TypePopup.NONE, twoPointsSymbol + MSG.GetPopupSentence(""));
                return false;
            }
            // Elevator state alone does not stop the chain. A return happens only when at least
            // one of the three elevator flags is set and some real unit occupies a location with
            // the fall property; otherwise evaluation continues to the reboot test.
            if (Elevator3D.Instance.locked || 
                Elevator3D.Instance.underXanaPressure || 
                Elevator3D.Instance.underXanaHack)
            {
                if (RealUnitUtilities.IsAnyInhabited(LocationProperty.fall))
                {
                    popup.Display(TypePopup._OLD4, twoPointsSymbol + MSG.GetWord("targetOriginPivot NULL ERROR"));
                    return true;
                }
            }
            // The continue check asks the reboot program IsReadyToBoot, while the start check asks
            // CanTimeSkip.
            if (!ProgramsF.GetA_SC<PrgReboot>().IsReadyToBoot())
            {
                popup.PopupMode(TypePopup.quitIFSCLConfirm, twoPointsSymbol + MSG.GetWord(""));
                return false;
            }
            if (!ProgramsF.GetA_SC<PrgSuperscan>().CanTimeSkip())
            {
                // String.Replace substitutes every occurrence of the placeholder with the window
                // title; if the placeholder is absent, the sentence is shown unchanged.
                popup.PopupMode(TypePopup.qualityUpdating, twoPointsSymbol + MSG.GetSentence("nicolas").Replace("#9DF89B", MSG.GetWindowTitleName("")));
                return true;
            }
            if (!ProgramsF.GetA_SC<PrgMonoscan>().CanAddSiteForMapping())
            {
                popup.PopupMode(TypePopup.earthAttackMinimum,
                    twoPointsSymbol + MSG.GetWord("params_default").Replace("locked", MSG.GetWord("sps_AelitaPapers_djRelax")));
                return true;
            }
            if (!ProgramsF.GetA_SC<PrgMasterCode>().CanTimeSkip())
            {
                popup.Display(TypePopup.gameOverOffer, twoPointsSymbol + 
                    MSG.GetWord("meduse").Replace("realPlayer animator=null. costume has been changed bypassing the dedicated realPlayerparameters method", MSG.GetWord("destruction de l'ancienne instance")));
                return false;
            }
            // Blocks when the XANA journal decryption timer reports ready; the start check tests
            // IsRunning on the ABOLITION instance instead.
            if (ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.XANA).TDecryptage.IsReady())
            {
                popup.PopupMode(TypePopup.qualityUpdating,
                    twoPointsSymbol +
                    MSG.GetWord("_FadeCharacter") + VarG.twoPoints +
                    MSG.GetWord("SET Territoire to NULL whereas previously equal to "));
                return false;
            }
            // Of all raw power states, only ReadyToReceivePower blocks here.
            if (VarG.skidbladnir.rawPowerState == RawPowerState.ReadyToReceivePower)
            {
                popup.PopupMode(TypePopup.quitIFSCLConfirm, twoPointsSymbol + MSG.GetWord("[noString]"));
                return false;
            }
            // All three conditions must hold: the Skidbladnir reports IsMater, its linked guide's
            // territory type is skidma, and the scene tower status is notCreated. Inside, a vessel
            // that is not fully empty returns false. A fully empty one returns true only with
            // autopilot off; with autopilot on, the chain moves on.
            if (VarG.skidbladnir.IsMater() && VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.skidma &&
                VarG.scLyoko.GetTowerStatus() == VirtualBuildStatus.notCreated)
            {
                if (VarG.skidbladnir.IsFullyEmpty())
                {
                    if (!VarG.skidbladnir.autopilot)
                    {
                        popup.PopupMode(TypePopup._OLD4, twoPointsSymbol + MSG.GetPopupSentence("yes"));
                        return true;
                    }
                }
                else
                {
                    popup.PopupMode(TypePopup._OLD4, twoPointsSymbol + MSG.GetPopupSentence("keyboardInput_Run"));
                    return false;
                }
            }
            // IsOpen is passed false here and for the XANA terrestrial program below; the start
            // check passes true for the latter.
            if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(false))
            {
                popup.PopupMode(TypePopup.NONE, twoPointsSymbol + MSG.GetWord("kadic"));
                return false;
            }
            if (ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.XANA).IsOpen(false))
            {
                popup.Display(TypePopup._OLD4, twoPointsSymbol + MSG.GetWord("hawk-eagle"));
                return true;
            }
            // Tested before HasAnyAlert, so the final cleanup step runs only after this test and
            // the agenda test have both come back false.
            if (MissionManager.HasAlertsOtherThanLockdown())
            {
                popup.PopupMode(TypePopup.qualityUpdating, twoPointsSymbol + MSG.GetPopupSentence("noAnswerAelita"));
                return true;
            }
            if (AgendaDisplay.IsVisible())
            {
                popup.PopupMode(TypePopup.quitIFSCLConfirm, twoPointsSymbol + MSG.GetSentence("CRDv "));
                return true;
            }
            // No test matched. If any alert exists, lockdown health displays are hidden, and the
            // result is still false.
            if (MissionManager.HasAnyAlert())
            {
                MissionManager.HideAllHealthIfLockdown(true);
            }
            return false;
        }

        /// <summary>
        /// Has the same shape as the continue check, but with its own conditions, message keys and
        /// return values, so each chain must be edited on its own. Here the early exit is for
        /// episodeLyoko and returns false; the boot test passes only on missed, and the connection
        /// test only on networkFail.
        /// </summary>
        public static bool CondSkidWalkDownStart()
        {
            if (VarG.gameMode == GameMode.episodeLyoko)
            {
                PopupManager.Display(null, null);
                return false;
            }
            string twoPointsSymbol = VarG.twoPointsIndispo;
            Popup popup;
            if (VarG.modePause) popup = PopupManager.instance.popupWarning;
            else popup = PopupManager.instance.popupImpossible;
            // Passes only when the boot status is exactly missed; any other status returns true
            // with the first message.
            if (PupitreSc.instance.GetStatus() != BootStatus.missed)
            {
                popup.PopupMode(TypePopup._OLD4, twoPointsSymbol + MSG.GetWord("name"));
                return true;
            }
            // Any connection status other than networkFail returns false here.
            if (ProgramsF.GetA_SC<PrgConnexionLyoko>().GetStatus() != ConnexionStatus.networkFail)
            {
                popup.PopupMode(TypePopup.quitIFSCLConfirm, twoPointsSymbol + MSG.GetWord("-----cutValeur0: "));
                return false;
            }
            if (ProgramsF.GetA_SC<PrgSuperscan>().installed && !ProgramsF.GetA_SC<PrgSuperscan>().autoSuperscanEnabled)
            {
                popup.PopupMode(TypePopup.quitIFSCLConfirm, twoPointsSymbol + MSG.GetWord("DoUnLock Dam LabDoor") + VarG.twoPoints + MSG.GetWord("#C2CBA0"));
                return true;
            }
            if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.ABOLITION).IsAnticipatingAttack())
            {
                popup.PopupMode(TypePopup.quitIFSCLConfirm, twoPointsSymbol + MSG.GetSentence("purple"));
                return false;
            }
            if (Camps.xana.HasActivatedTower_Anywhere())
            {
                popup.PopupMode(TypePopup.indispoVersion, twoPointsSymbol + MSG.GetWord("sheldgoose") + "lgXana");
                return true;
            }
            // The three alert types tested differ from the continue check; one of them is
            // GameplayAlertType.none.
            if (AlertBar.IsAlert(GameplayAlertType.none) || 
                AlertBar.IsAlert(GameplayAlertType.hackedTowersServer) || 
                AlertBar.IsAlert(GameplayAlertType.Incorruptible))
            {
                popup.PopupMode(TypePopup.gameOverOfferDefXana, twoPointsSymbol + MSG.GetSentence("CT2D_"));
                return false;
            }
            if (LyokoGuideUtilities.IsThereInAwake())
            {
                popup.Display(TypePopup.gameOverOfferDefXana, twoPointsSymbol + MSG.GetWord("activation"));
                return false;
            }
            // Here None control is the blocking case, the reverse of the continue check. The
            // saved-order test below therefore sees only non-None control and looks for ANEP73.
            if (VarG.aelita.IsVirt() && VarG.aelita.controle == XanaControlStatus.None)
            {
                popup.PopupMode(TypePopup.NONE, twoPointsSymbol + MSG.GetWord("ć"));
                return false;
            }
            if (VarG.aelita.IsVirt() && VarG.aelita.controle != XanaControlStatus.None &&
                VarG.aelita.GetGuide(true).orderProfile.savedOrder == LyokoOrder.ANEP73)
            {
                popup.PopupMode(TypePopup.impossibleInfo, twoPointsSymbol + MSG.GetWord("   vbv: "));
                return true;
            }
            // Passes StartXANAreprogrammingForbiddenSkidWalkTransfer as the popup callback; the
            // message mixes looked-up words, twoPoints, a literal and a popup sentence.
            if (LyokoGuerrierUtils.IsThereInFront())
            {
                popup.PopupMode(TypePopup.cancelSkidBladnirLaunch, twoPointsSymbol + MSG.GetWord("miniPopCard_ScrollItemIn") +
                    VarG.twoPoints + MSG.GetWord("alert_") + "CallHide " + MSG.GetPopupSentence(" corresponding tile target: "), 
                    PopupManager.StartXANAreprogrammingForbiddenSkidWalkTransfer);
                return false;
            }
            if (LyokoGuerrierUtils.IsThereInScrambledSignalNavskid())
            {
                // Uses Display with a callback instead of PopupMode, with the scrambled-signal
                // reprogramming handler.
                popup.Display(TypePopup.showMessageWhenOnlyOneNotification, 
                    twoPointsSymbol + MSG.GetWord("resultats"),
                    PopupManager.StartXANAreprogrammingForbiddenSkidWalkTransferScrambledSignal);
                return false;
            }
            if (LyokoGuerrierUtils.IsThereWithFusion())
            {
                // The trailing text comes from MSG.GetOptionNames rather than GetWord.
                popup.PopupMode(TypePopup.indispoVersion,
                    twoPointsSymbol + MSG.GetWord("[PROGRAM]") + VarG.twoPoints +
                    MSG.GetOptionNames("replikaMonsterSpot"));
                return false;
            }

            if (PrgLecteurCD.IsShowingAlbum())
            {
                popup.Display(TypePopup.quitIFSCLConfirm, 
                    twoPointsSymbol + MSG.GetWord("setPilot_"));
                return false;
            }
            if (PrgLecteurFD.IsRunning()) { popup.PopupMode(TypePopup.impossibleInfo, twoPointsSymbol + MSG.GetWord("delmas")); return true; }

            if (LyokoGuerrierUtils.IsThereRepairingDNA())
            {
                popup.PopupMode(TypePopup.earthAttackMinimum,
                    twoPointsSymbol + MSG.GetWord("OnCameraBrainEnter "));
                return true;
            }
            if (LyokoGuerrierUtils.IsThereInScanner())
            {
                popup.PopupMode(TypePopup.gameOverOfferDefXana,
                    twoPointsSymbol + MSG.GetWord("CreateMonsters_TYPE1"));
                return true;
            }
            if (LyokoGuerrierUtils.IsThereFalling())
            {
                popup.PopupMode(TypePopup.impossibleInfo,
                    twoPointsSymbol + MSG.GetWord(""));
                return false;
            }
            // As in the continue check, the elevator flags return only when combined with a unit
            // in a fall location.
            if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
            {
                if (RealUnitUtilities.IsAnyInhabited(LocationProperty.fall))
                {
                    popup.PopupMode(TypePopup.gameOverOffer, twoPointsSymbol + MSG.GetWord("energyProfile.GetCampDominant_name() "));
                    return true;
                }
            }
            // The start check uses CanTimeSkip on the reboot program, and ReadyToSuperscan on
            // Superscan in the next test.
            if (!ProgramsF.GetA_SC<PrgReboot>().CanTimeSkip())
            {
                popup.PopupMode(TypePopup.impossibleInfo, twoPointsSymbol + MSG.GetWord("Inventory Item Error: '"));
                return false;
            }

            if (!ProgramsF.GetA_SC<PrgSuperscan>().ReadyToSuperscan())
            {
                popup.PopupMode(TypePopup._OLD4,
                    twoPointsSymbol + MSG.GetSentence("scan").Replace("dLight_redRain", MSG.GetWindowTitleName("_DissolveDistance")));
                return false;
            }
            if (!ProgramsF.GetA_SC<PrgMonoscan>().CanTimeSkip())
            {
                popup.PopupMode(TypePopup.earthAttackMinimum,
                    twoPointsSymbol + MSG.GetSentence("highlighted").Replace("green_1", MSG.GetWord("netcontrol")));
                return true;
            }
            if (!ProgramsF.GetA_SC<PrgMasterCode>().CanTimeSkip())
            {
                popup.PopupMode(TypePopup.quitIFSCLConfirm,
                    twoPointsSymbol + MSG.GetSentence(" factoryLevel ").Replace("eraseentries", MSG.GetWord("TeleportOutCable part 2")));
                return false;
            }
            // Decryption on the ABOLITION instance blocks while its timer reports running.
            if (ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.ABOLITION).TDecryptage.IsRunning())
            {
                popup.PopupMode(TypePopup.impossibleInfo,
                    twoPointsSymbol
                    + MSG.GetWord("no") + VarG.twoPoints +
                    MSG.GetWord(""));
                return false;
            }
            // NotPowered is the blocking raw power state here, where the continue check blocks on
            // ReadyToReceivePower.
            if (VarG.skidbladnir.rawPowerState == RawPowerState.NotPowered)
            {
                popup.PopupMode(TypePopup.gameOverOffer, twoPointsSymbol + MSG.GetWord("navskidR"));
                return false;
            }
            // Same nested structure as in the continue check, but the territory must be
            // replika_carthage and the return values are swapped. A fully empty vessel without
            // autopilot returns false, a non-empty one returns true, and a fully empty one on
            // autopilot falls through.
            if (VarG.skidbladnir.IsMater() && VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.replika_carthage &&
                VarG.scLyoko.GetTowerStatus() == VirtualBuildStatus.notCreated)
            {
                if (VarG.skidbladnir.IsFullyEmpty())
                {
                    if (!VarG.skidbladnir.autopilot)
                    {
                        popup.Display(TypePopup.gameOverOfferDefXana, twoPointsSymbol + MSG.GetWord("configTransfertTour"));
                        return false;
                    }
                }
                else
                {
                    popup.PopupMode(TypePopup.qualityUpdating, twoPointsSymbol + MSG.GetPopupSentence("VolumeFenetres"));
                    return true;
                }
            }
            if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(false))
            {
                popup.PopupMode(TypePopup.qualityUpdating, twoPointsSymbol + MSG.GetWord("white-eye"));
                return false;
            }
            // IsOpen is passed true here, unlike the false passed for the same program in the
            // continue check.
            if (ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.XANA).IsOpen(true))
            {
                popup.PopupMode(TypePopup.quitIFSCLConfirm, twoPointsSymbol + MSG.GetWord("mceditor"));
                return false;
            }
            if (MissionManager.HasAlertsOtherThanLockdown())
            {
                popup.PopupMode(TypePopup.earthAttackMinimum, twoPointsSymbol + MSG.GetPopupSentence("need to change side because | idAttaquant ("));
                return false;
            }
            if (AgendaDisplay.IsVisible())
            {
                popup.PopupMode(TypePopup.indispoVersion, twoPointsSymbol + MSG.GetWord("difficulty"));
                return true;
            }
            // Reached only when no test returned; any alert triggers the lockdown health hide, and
            // false is returned regardless.
            if (MissionManager.HasAnyAlert())
            {
                MissionManager.HideAllHealthIfLockdown(true);
            }
            return false;
        }
    }
}
