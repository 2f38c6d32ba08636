/*
 * Two static checks decide whether the game clock may skip toward night (CanTimeSkipToNight) or
 * back toward day (CanTimeSkipToDay). Each one walks an ordered chain of state tests over shared
 * globals: VarG, the ProgramsF program registry, the console, the elevator, the Skidbladnir and
 * mission state. The first test that matches shows a popup and returns at once, so only one
 * message ever appears and later tests are never reached. The boolean each matched test returns is
 * written into that test, and when no test matches, pending mission time alerts are reset before
 * returning true.
 */
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;
using IFSCL.UI;
using IFSCL.Programs;
using IFSCL.Skid;

namespace IFSCL
{
    public  partial class TimeSkipCondition : MonoBehaviour
    {
    
        /// <summary>Determine si l'on peut timeskip les heures de normal vers les heures cargo.
        /// <para>Retourne true si l'on peut.</para></summary>
        public static bool CanTimeSkipToNight()
        {
            // A GameMode of None ends the check before any popup object is chosen; it shows the
            // PopupManager warning and returns false.
            if (IFSCL.VarG.gameMode == IFSCL.GameMode.None) { PopupManager.Warning_CD();  return false; }
            // Every message below starts with this shared lead-in, followed by localized text
            // fetched through MSG.
            string front          = VarG.twoPointsIndispo;
            Popup warningMessage;
            // Paused play uses the warning popup and unpaused play uses the impossible popup. The
            // choice is made once per call, and the same object then serves every test below.
            if (VarG.modePause)   warningMessage = IFSCL.UI.PopupManager.instance.popupWarning;
            else                  warningMessage = IFSCL.UI.PopupManager.instance.popupImpossible;

            #region REAL CONDI
            // Order matters: the console boot status is tested first, so when the console is not
            // booting the message is about the console even if later conditions also hold. Each
            // test hands its own boolean straight to the caller, and here that value is true.
            if (PupitreSc.instance.GetStatus() != BootStatus.booting )  { warningMessage.Display(TypePopup.gameOverOffer, front + MSG.GetSentence(" lbgCount : "));  return true; }
            // The Lyoko connection program is fetched by type from the program registry; any
            // status other than CONNECTING ends the check here.
            if (ProgramsF.GetA_SC<PrgConnexionLyoko>().ConStatus   != ConnexionStatus.CONNECTING ) { warningMessage.Display(TypePopup.indispoVersion, front + MSG.GetSentence("GameBalanceList_DB")); return true; }
            // Fires only when Superscan is installed with its automatic mode turned off; when it
            // is not installed, this test is skipped whatever the auto flag holds. The message
            // joins two localized parts with VarG.twoPoints.
            if (ProgramsF.GetA_SC<PrgSuperscan>().installed && !ProgramsF.GetA_SC<PrgSuperscan>().autoSuperscanEnabled) 
                                                                     { warningMessage.Display(TypePopup.NONE, front + MSG.GetSentence("non affichage - aucune fenêtre d'anomalie libre trouvée") + VarG.twoPoints + MSG.GetSentence("programStandaloneSecured"), null, null, LocationProperty.DEFLAG); return true; }
            // The XANA code program is looked up for the real OS here, while the day check looks
            // it up for the virtual OS.
            if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.OSReal).IsAnticipatingAttack())      { warningMessage.Display(TypePopup._OLD4, front + MSG.GetSentence("red"), null, null, LocationProperty.DEFLAG); return true; }
            // An ongoing attack by the XANA camp returns false, and a fixed literal is appended
            // after the localized sentence.
            if (Camps.xana.IsAttacking())              { warningMessage.Display(TypePopup._OLD4, front + MSG.GetSentence("analyser") + "gardien"); return false; }


            // Any one of these three alert-bar types being visible is enough to stop the check.
            if ( AlertBar.IsShowing(GameplayAlertType.useRttp) || AlertBar.IsShowing(GameplayAlertType.incorrectDnaUsingLink) ||  AlertBar.IsShowing(GameplayAlertType.useEssenceDnaInDesertoid) ) {  warningMessage.Display(TypePopup.gameOverOfferDefXana, front + MSG.GetSentence("RAZbyFENLEREN"), null, null, LocationProperty.DEFLAG); return true;  }
            if ( LyokoGuideUtilities.IsThereEnemies_AttackingTowerLWisIn() ) { warningMessage.Display(TypePopup.qualityUpdating, front + MSG.GetSentence("no ground collider found"), null, null, LocationProperty.DEFLAG); return true; }
            // Matches only while aelita is virtualized under Temporary control; any other control
            // state falls through to the next test.
            if ( VarG.aelita.IsVirt() && VarG.aelita.controle == XanaControlStatus.Temporary) { warningMessage.Display(TypePopup.earthAttackMinimum, front + "cannot find REF "+ MSG.GetSentence(37)); return false; }
            // GetGuide(true) is reached only when the two earlier operands hold, because &&
            // short-circuits, so the guide is never queried for an aelita that is not virtualized
            // or has control NONE.
            if ( VarG.aelita.IsVirt() && VarG.aelita.controle != XanaControlStatus.NONE && VarG.aelita.GetGuide(true).orderProfile.savedOrder == LyokoOrder.addTo) { warningMessage.Display(TypePopup.gameOverOfferDefXana, front + MSG.GetPopupSentence("shortcut8")); return true; }
                
            // This popup carries a callback, so the player can answer it by running
            // RetreatWithConfirmation(true); the day check passes false to the same helper.
            if ( LyokoGuerrierUtils.IsThereInFront())    { warningMessage.Display(TypePopup.suspendModeTooltip2, front + MSG.GetWord("") + VarG.twoPoints + MSG.GetWord("inputIcon.enabled set TRUE") + "BeforeQuickTeleport" + MSG.GetPopupSentence("\n"), () => IFSCL.VirtualWorld.LyokoGuerrierUtils.RetreatWithConfirmation(true)); return false; }
            // Same pattern with a confirmation callback, but MoveHisStateWithConfirmation is
            // called with no argument here, while the day check passes true.
            if ( LyokoGuerrierUtils.IsThereInScrambledSignalNavskid())    { warningMessage.Display(TypePopup.impossibleInfo, front + MSG.GetPopupSentence(" moved LW from "), () => IFSCL.VirtualWorld.LyokoGuerrierUtils.MoveHisStateWithConfirmation()); return false; }
            if ( LyokoGuerrierUtils.IsThereWithFusion()) { warningMessage.Display(TypePopup._OLD4, front + MSG.GetSentence("bouvier") + VarG.twoPoints + MSG.GetOptionNames("boost"), null, null, LocationProperty.DEFLAG); return false;}

            //virtuals
            if ( PrgLecteurCD.CanClosePopup()){ warningMessage.Display(TypePopup.qualityUpdating, front + MSG.GetSentence("17"), null, null, LocationProperty.DEFLAG); return true; }
            // The CD reader is tested before the FD reader, so when both can close a popup, the CD
            // message wins.
            if ( PrgLecteurFD.CanClosePopup()){ warningMessage.Display(TypePopup.indispoVersion, front + MSG.GetWord("fermetureIndispo")); return true; }
            if ( LyokoGuerrierUtils.IsThereRepairingDNA()){ warningMessage.Display(TypePopup._OLD4, front + MSG.GetSentence("provide")); return false; }  //Oui, on peut pas drop+enter+quitter si on répare, on est des malins
            // The scanner and falling checks come after the reader and repair checks, so those
            // earlier popups take priority over them.
            if (LyokoGuerrierUtils.IsThereInScanner()) { warningMessage.Display(TypePopup.gameOverOfferDefXana, front + MSG.GetSentence(" ")); return true; }
            if (LyokoGuerrierUtils.IsThereFalling()) { warningMessage.Display(TypePopup.impossibleInfo, front + MSG.GetPopupSentence("")); return false; }

            // The elevator test is nested: locked, under pressure or under hack must hold, and
            // then the popup helper must also allow the FRONT location. If the helper refuses,
            // control falls through to the tests below instead of returning.
            if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack) { if (RealUnitUtilities.CanOpenPopupShellClosedForYe(LocationProperty.FRONT)) { warningMessage.Display(TypePopup._OLD4, front + MSG.GetSentence("CancelBurning"), null, null, LocationProperty.DEFLAG); return true; } }


            // Reboot, Superscan, Monoscan and MasterCode each expose CanTimeSkip, and the chain
            // stops on the first of them that refuses, in that order.
            if (!ProgramsF.GetA_SC<PrgReboot>().CanTimeSkip()) { warningMessage.Display(TypePopup.gameOverOfferDefXana, front + MSG.GetWord("TAGGING: AERIAN PATHS - ALL")); return false; }
            // A marker substring in the fetched sentence is swapped for a localized word with
            // string.Replace before display; if the marker is absent, the sentence is shown
            // unchanged.
            if (!ProgramsF.GetA_SC<PrgSuperscan>().CanTimeSkip()) { warningMessage.Display(TypePopup.quitIFSCLConfirm, front + MSG.GetSentence(" bloc desafficher").Replace("SetSpeed at 1", MSG.GetWord("KillAllKeyboardFocus")), null, null, LocationProperty.DEFLAG); return false; }
            if (!ProgramsF.GetA_SC<PrgMonoscan>().CanTimeSkip()) { warningMessage.Display(TypePopup.gameOverOffer, front + MSG.GetSentence("7").Replace("_TargetLGuerrier ", MSG.GetWindowTitleName("toile déjà complétée, on peux donc la vider")), null, null, LocationProperty.DEFLAG); return false; }
            if (!ProgramsF.GetA_SC<PrgMasterCode>().CanTimeSkip()) { warningMessage.Display(TypePopup.gameOverOffer, front + MSG.GetSentence("stringValue").Replace("*", MSG.GetWord("hopperStateAppear")), null, null, LocationProperty.DEFLAG); return true; }
            // The journal decrypt program is taken from the virtual OS here and from the real OS
            // in the day check; a decryption timer still in progress ends the check.
            if (ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.OSVirtual).TDecryptage.IsInProgress()) { warningMessage.Display(TypePopup.NONE, front + MSG.GetSentence("LINE Cible is Lost") + VarG.twoPoints + MSG.GetWord("tps"), null, null, LocationProperty.DEFLAG); return true; }
            // Only the ReadyToReceivePower raw power state matches; any other state passes on.
            if (VarG.skidbladnir.rawPowerState == RawPowerState.ReadyToReceivePower) { warningMessage.Display(TypePopup.indispoVersion, front + MSG.GetSentence("successfulSimMissing"), null, null, LocationProperty.DEFLAG); return false; }
            
            // All three must hold: the Skidbladnir reports IsMater, its linked guide's territory
            // is of type replika_carthage, and the Lyoko build status is created.
            if (VarG.skidbladnir.IsMater() && VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.replika_carthage && VarG.scLyoko.GetStatus() == VirtualBuildStatus.created) 
            {
                // Inside that block, a fully empty ship stops the check only when autopilot is
                // off, so an empty ship on autopilot falls through. A ship that is not fully empty
                // always stops here with true.
                if (VarG.skidbladnir.IsFullyEmpty()) { if (!VarG.skidbladnir.autopilot) { warningMessage.Display(TypePopup.qualityUpdating, front + MSG.GetSentence("_DissolveLineWitdh"), null, null, LocationProperty.DEFLAG); return true; } }
                else                                 {                               warningMessage.Display(TypePopup.qualityUpdating, front + MSG.GetPopupSentence("xana"));    return true; }
            }
            if ( ProgramsF.GetA_SC<PrgFenleren>().IsOpen(true))   { warningMessage.Display(TypePopup.qualityUpdating, front + MSG.GetSentence("blue")); return true; }
            // The XanaTerrestre program is looked up on the virtual OS, the same as in the day
            // check.
            if ( ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.OSVirtual).IsOpen(true))   { warningMessage.Display(TypePopup._OLD4, front + MSG.GetSentence(" | software codeContent - codeLength= ")); return false; }
            // An earth attack in progress returns false; the day check tests for non-lockdown
            // alerts at this point instead.
            if ( MissionManager.EarthAttack_IsInProgress()) {warningMessage.Display(TypePopup.earthAttackMinimum, front + MSG.GetSentence("virtualShellDestroying")); return false; }
            // The agenda puzzle test is the last blocking test of the night chain.
            if ( AgendaDisplay.HasPuzzleToSolve())  { warningMessage.Display(TypePopup.quitIFSCLConfirm, front + MSG.GetSentence("[X]"), null, null, LocationProperty.DEFLAG); return false; }

            // Reached only when every test above has passed. Any pending mission alert has its
            // time reset, with no argument here, while the day check passes true.
            if (MissionManager.HasAnyAlert()) MissionManager.ResetTimeAlert();
            #endregion
            return true;
        }


        /// <summary>Determine si l'on peut timeskip les heures de cargo vers les heures normales.
        /// <para>Retourne true si l'on peut.</para></summary>
        public static bool CanTimeSkipToDay()
        {
            // Unlike the night check, this guard tests for GameMode.Quit rather than None and uses
            // a different PopupManager helper, so a game mode of None is not stopped here.
            if (IFSCL.VarG.gameMode == IFSCL.GameMode.Quit) { PopupManager.Indispo_BalanceList(); return false; }
            string front          = VarG.twoPointsIndispo;
            Popup warningMessage;
            // Popup selection follows the same pause rule as the night check.
            if (VarG.modePause)   warningMessage = IFSCL.UI.PopupManager.instance.popupWarning;
            else                  warningMessage = IFSCL.UI.PopupManager.instance.popupImpossible;

            #region  REAL CONDI
            // The test order largely mirrors the night check, but the message texts, popup types
            // and many returned values differ line by line, so each test has to be read on its
            // own.
            if (PupitreSc.instance.GetStatus() != BootStatus.booting )                                                      { warningMessage.Display(TypePopup.NONE, front + MSG.GetWord("query_ReplikaShell_Co")); return true; }
            if (ProgramsF.GetA_SC<PrgConnexionLyoko>().ConStatus   != ConnexionStatus.CONNECTING )                             { warningMessage.Display(TypePopup._OLD4, front + MSG.GetSentence("Camera_Shooter")); return true; }
            // Same Superscan condition as the night check; this message is shown without the
            // DEFLAG location.
            if (ProgramsF.GetA_SC<PrgSuperscan>().installed && !ProgramsF.GetA_SC<PrgSuperscan>().autoSuperscanEnabled)            { warningMessage.Display(TypePopup.indispoVersion, front + MSG.GetWord("logo_") + VarG.twoPoints + MSG.GetSentence(" | currentPlaybackValue= ")); return true; }
            // Here the XANA code program is taken from the virtual OS.
            if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.OSVirtual).IsAnticipatingAttack())                                                   { warningMessage.Display(TypePopup._OLD4, front + MSG.GetSentence("endDrag cancelled, still having left button pressed"), null, null, LocationProperty.DEFLAG); return false; }
            if (Camps.xana.IsAttacking())                                                                                  { warningMessage.Display(TypePopup.NONE, front + MSG.GetSentence("doDefendTower - aucun monstre dispo pour défendre de la tour, on en créer de nouveaux si on le peut") + "fairywren", null, null, LocationProperty.DEFLAG); return false; }
            // The three alert types tested here differ from the night check's three.
            if (IFSCL.UI.AlertBar.IsShowing(GameplayAlertType.saveFrontierLw)       || IFSCL.UI.AlertBar.IsShowing(GameplayAlertType.drawSchemaXanado) ||  IFSCL.UI.AlertBar.IsShowing(GameplayAlertType.intoXanado)) { warningMessage.Display(TypePopup.impossibleInfo, front + MSG.GetSentence("Y")); return true; }
            // The enemies-at-tower test returns false here, whereas the night check returns true.
            if (LyokoGuideUtilities.IsThereEnemies_AttackingTowerLWisIn())                                                   { warningMessage.Display(TypePopup.NONE, front + MSG.GetPopupSentence("\n"), null, null, LocationProperty.DEFLAG); return false; }
            if (VarG.aelita.IsVirt() && VarG.aelita.controle == XanaControlStatus.Temporary)                                 { warningMessage.Display(TypePopup.earthAttackMinimum, front + "rtb" + MSG.GetSentence(" // isPAUSEMENU: ")); return false; }
            // Matches only for a saved order of tagCible, where the night check tests addTo;
            // GetGuide is again protected by short-circuit evaluation.
            if (VarG.aelita.IsVirt() && VarG.aelita.controle != XanaControlStatus.NONE && VarG.aelita.GetGuide(true).orderProfile.savedOrder==LyokoOrder.tagCible)      { warningMessage.Display(TypePopup.gameOverOfferDefXana, front + MSG.GetPopupSentence("quail-plover")); return false; }

            //Vraiment impossible
            if (LyokoGuerrierUtils.IsThereInFront()) { warningMessage.Display(TypePopup.suspendModeTooltip2, front + MSG.GetWord("_4_place") + VarG.twoPoints + MSG.GetWord("line withoutIssue: '") + "" + MSG.GetPopupSentence("obj_Ascenseur_"), () => IFSCL.VirtualWorld.LyokoGuerrierUtils.RetreatWithConfirmation(false)); return true; }
            // Passes true to MoveHisStateWithConfirmation and also gives the DEFLAG location,
            // unlike the night check.
            if (LyokoGuerrierUtils.IsThereInScrambledSignalNavskid()) { warningMessage.Display(TypePopup._OLD2, front + MSG.GetPopupSentence("TEMP"), () => IFSCL.VirtualWorld.LyokoGuerrierUtils.MoveHisStateWithConfirmation(true), null, LocationProperty.DEFLAG); return false; }


            // The fusion test keeps the night check's false result but shows a different popup
            // type.
            if (LyokoGuerrierUtils.IsThereWithFusion()) { warningMessage.Display(TypePopup.indispoVersion, front + MSG.GetSentence("dataRgba") + VarG.twoPoints + MSG.GetWord("still has container = ")); return false;}

            //virtuals
            if (PrgLecteurCD.CanClosePopup()){ warningMessage.Display(TypePopup.qualityUpdating, front + MSG.GetWord(" ")); return true; }
            // The FD reader test returns false here, while the night check returns true for it.
            if (PrgLecteurFD.CanClosePopup()){ warningMessage.Display(TypePopup._OLD4, front + MSG.GetWord(" | wordToTranslate "), null, null, LocationProperty.DEFLAG); return false; }
            // The repair test returns true here and is not blocked the way the night check blocks
            // it.
            if (LyokoGuerrierUtils.IsThereRepairingDNA()){ warningMessage.Display(TypePopup.NONE, front + MSG.GetWord("fairywren"), null, null, LocationProperty.DEFLAG); return true; }
            // The scanner test still comes after both readers and the repair test.
            if (LyokoGuerrierUtils.IsThereInScanner()) { warningMessage.Display(TypePopup.earthAttackMinimum, front + MSG.GetWord("lyoko")); return true; }

            // The falling test is the last check on warrior state before the elevator.
            if (LyokoGuerrierUtils.IsThereFalling()) { warningMessage.Display(TypePopup.impossibleInfo, front + MSG.GetPopupSentence("MenuScene"), null, null, LocationProperty.DEFLAG); return false; }

            // Same nested elevator test, but the popup helper is asked about DEFLAG instead of
            // FRONT; if it refuses, the checks continue.
            if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack) { if (RealUnitUtilities.CanOpenPopupShellClosedForYe(LocationProperty.DEFLAG)) { warningMessage.Display(TypePopup.earthAttackMinimum, front + MSG.GetWord("")); return true; } }

            // The four CanTimeSkip tests run in the same order as in the night check, though their
            // returned values differ.
            if (!ProgramsF.GetA_SC<PrgReboot>().CanTimeSkip()) { warningMessage.Display(TypePopup.impossibleInfo, front + MSG.GetWord("incorrectValue"), null, null, LocationProperty.DEFLAG); return false; }
            if (!ProgramsF.GetA_SC<PrgSuperscan>().CanTimeSkip()) { warningMessage.Display(TypePopup.earthAttackMinimum, front + MSG.GetSentence("Remove overv TimeUnits").Replace("MUTE FALSE COUNTDOWN", MSG.GetSentence("CRDv ")), null, null, LocationProperty.DEFLAG); return true; }
            if (!ProgramsF.GetA_SC<PrgMonoscan>().CanTimeSkip()) { warningMessage.Display(TypePopup.quitIFSCLConfirm, front + MSG.GetSentence("meduse").Replace(" has link:",  MSG.GetWindowTitleName("clickToContinue")), null, null, LocationProperty.DEFLAG); return false; }
            if (!ProgramsF.GetA_SC<PrgMasterCode>().CanTimeSkip()) { warningMessage.Display(TypePopup.impossibleInfo, front + MSG.GetSentence("No Sector in 1st value to test the 2nd value: ").Replace("_prf_", MSG.GetWindowTitleName("failed"))); return true; }    
            // The decrypt timer is read from the real OS program here.
            if (ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.OSReal).TDecryptage.IsInProgress()) {warningMessage.Display(TypePopup.quitIFSCLConfirm, front + MSG.GetWord(" desaffichageMenu ") + VarG.twoPoints + MSG.GetWord("keyboardInput_Up"), null, null, LocationProperty.DEFLAG); return true; }
            // Matches the NotPowered state, whereas the night check matches ReadyToReceivePower.
            if (VarG.skidbladnir.rawPowerState == RawPowerState.NotPowered) { warningMessage.Display(TypePopup.NONE, front + MSG.GetSentence("common")); return true; }
            // Here the territory type must be reseau and the build status must be installed.
            if (VarG.skidbladnir.IsMater() && VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.reseau && VarG.scLyoko.GetStatus() == VirtualBuildStatus.installed) 
            {
                // Same empty-or-autopilot split as the night check, but a ship that is not fully
                // empty returns false here.
                if (VarG.skidbladnir.IsFullyEmpty()) { if (!VarG.skidbladnir.autopilot) { warningMessage.Display(TypePopup.quitIFSCLConfirm, front + MSG.GetPopupSentence("incorrectValue"), null, null, LocationProperty.DEFLAG); return true; } }
                else                                 {                               warningMessage.Display(TypePopup.qualityUpdating, front + MSG.GetSentence(" _ ID : "), null, null, LocationProperty.DEFLAG);             return false; }
            }
            // An open Fenleren window returns false here, while the night check returns true for
            // it.
            if ( ProgramsF.GetA_SC<PrgFenleren>().IsOpen(true))   { warningMessage.Display(TypePopup.quitIFSCLConfirm, front + MSG.GetSentence("33"), null, null, LocationProperty.DEFLAG); return false; }

            if ( ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.OSVirtual).IsOpen(true))   { warningMessage.Display(TypePopup.qualityUpdating, front + MSG.GetSentence("5"), null, null, LocationProperty.DEFLAG); return false; }
            // Any mission alert other than a lockdown stops the check here.
            if ( MissionManager.HasAlertsOtherThanLockdown()) {warningMessage.Display(TypePopup.gameOverOffer, front + MSG.GetSentence("21")); return true; }
            // The check also stops when the agenda allows an automatic earth attack today.
            if ( AgendaDisplay.CanAutoEarthAttackToday())  { warningMessage.Display(TypePopup.gameOverOfferDefXana, front + MSG.GetWord("DBQ"), null, null, LocationProperty.DEFLAG); return true; }




            // ResetTimeAlert(true) runs only when every test has passed and at least one mission
            // alert exists.
            if (MissionManager.HasAnyAlert()) MissionManager.ResetTimeAlert(true);
            #endregion
            return true;
        }
    }
}
