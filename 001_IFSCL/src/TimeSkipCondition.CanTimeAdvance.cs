/*
 * Decides, through two static checks run in a fixed order, whether game time may advance and
 * whether it may be reversed. Each method first picks a popup by pause mode. It then tests game
 * state one condition at a time: VarG globals, program instances from ProgramsF, alert and mission
 * managers, the elevator and the Skidbladnir. The first condition that holds shows its message,
 * built from a shared prefix and an MSG lookup, and ends the method with that branch's own result,
 * so earlier checks shadow later ones. Custom game mode exits both methods before any popup is
 * chosen.
 */
using UnityEngine;
using System;
using IFSCL.UI;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using IFSCL.Skid;
using Translations;
using Random = UnityEngine.Random;

namespace IFSCL
{
    public partial class TimeSkipCondition : MonoBehaviour
    {

        /// <summary>
        /// Returns the result of the first check that matches; if none does, it reaches the
        /// MissionManager alert step and then the final return of false. Moving a check changes
        /// which message is shown and which result is returned when several conditions hold at
        /// once.
        /// </summary>
        public static bool CanTimeAdvance()
        {
            // Custom mode leaves before PopupManager.instance, PupitreSc.instance or any program
            // is touched, so none of them is read in that mode; OutProject runs and false is
            // returned.
            if (VarG.gameMode == GameMode.Custom) { PopupManager.OutProject();return false; }

            // The prefix is copied into a local string once and placed before every message below.
            string twoPointsIndispo = $"{VarG.twoPointsIndispo}";
            // In pause mode the warning popup carries every message of this method, otherwise the
            // impossible popup does; every later Display call goes to this choice.
            Popup outPopup;
            if (VarG.modePause) { outPopup = PopupManager.instance.popupWarning; }
            else { outPopup = PopupManager.instance.popupImpossible; }

            // This gate passes only when the console status is shuttingDown; any other boot status
            // shows a message and returns false.
            if (PupitreSc.instance.GetStatus() != BootStatus.shuttingDown)
            {
                outPopup.Display(TypePopup._OLD4, $"{twoPointsIndispo}{MSG.GetWord("clapsLeft")}");
                return false;
            }

            // The Lyoko connection program must report the free state; any other connection status
            // stops the checks here.
            if (ProgramsF.GetA_SC<PrgConnexionLyoko>().GetStatus() != ConnexionStatus.free)
            {
                outPopup.Display(TypePopup.impossibleInfo, $"{twoPointsIndispo}{MSG.GetSentence("<color=cyan>LaunchNewTurn</color> - idAttaquant: ")}");
                return false;
            }
            // Blocks only when Superscan is installed with its automatic mode off; an uninstalled
            // Superscan passes here and is handled by the later Installed() check.
            if (ProgramsF.GetA_SC<PrgSuperscan>().installed && !ProgramsF.GetA_SC<PrgSuperscan>().autoSuperscanEnabled)
            {
                outPopup.Display(TypePopup.gameOverOffer, $"{twoPointsIndispo}{MSG.GetWord("latestSoloTower is null")}{VarG.twoPoints}{MSG.GetSentence("addressRequested")}");
                return false;
            }
            // The XANA code program is fetched per OS target (the shared OS) rather than through
            // the single-instance GetA_SC getter.
            if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.sharedOS).Activated())
            {
                outPopup.Display(TypePopup.gameOverOffer, $"{twoPointsIndispo}{MSG.GetSentence("meduse")}",null,null,LocationProperty.secondary);
                return false;
            }
            // An activated tower anywhere shows its message and returns true, so none of the later
            // conditions is tested.
            if (Camps.xana.HasActivatedTower_Anywhere())
            {
                outPopup.Display(TypePopup.impossibleInfo, $"{twoPointsIndispo}{MSG.GetWord("ouverture")}");
                return true;
            }
            // Two alert types are tested with CheckCondition and the missile display with
            // GetCondition; any one of the three is enough to block.
            if (AlertBar.CheckCondition(GameplayAlertType.deactivateLyokoTower) ||
                AlertBar.CheckCondition(GameplayAlertType.defActivateLyokoTower) ||
                AlertBar.GetCondition(GameplayAlertType.displayMissiles))
            {
                outPopup.Display(TypePopup.impossibleInfo, $"{twoPointsIndispo}{MSG.GetSentence("terrain")}");
                return false;
            }
            if (LyokoGuideUtilities.IsThereEnemies_AttackingTowerLWisIn())
            {
                outPopup.Display(TypePopup.indispoVersion, $"{twoPointsIndispo}{MSG.GetPopupSentence("_2D")}",null,null,LocationProperty.secondary);
                return true;
            }
            // Together with the next check this splits a virtualized aelita by control status:
            // controle None returns false here, and only non-None statuses reach the saved-order
            // test below.
            if (VarG.aelita.IsVirt()&&VarG.aelita.controle==XanaControlStatus.None)
            {
                outPopup.Display(TypePopup.indispoVersion, $"{twoPointsIndispo}, degats reçus: {MSG.GetSentence("{0:0000}")}");
                return false;
            }
            // Reached only if the previous test failed, so a virtualized aelita here has a
            // controle other than None; it also needs the guide's saved order to be gotoFinish to
            // return true.
            if (VarG.aelita.IsVirt() && VarG.aelita.controle != XanaControlStatus.None && VarG.aelita.GetGuide().orderProfile.savedOrder  == LyokoOrder.gotoFinish)
            {
                outPopup.Display(TypePopup._OLD4, $"{twoPointsIndispo}{MSG.GetSentence("initial")}",null,null,LocationProperty.secondary);
                return true;
            }
            if (LyokoGuerrierUtils.IsThereInFront())
            {
                // PositionDebugControl is passed as the third Display argument, as NavskidControl
                // is at the next check; the remaining checks leave that slot null or omit it.
                outPopup.Display(TypePopup.gameOverOffer, $"{twoPointsIndispo}{MSG.GetSentence("skidbladnir")}{VarG.twoPoints}{MSG.GetSentence("ultimate")}){MSG.GetSentence("Save commonGameData")}",PositionDebugControl,null,LocationProperty.secondary);
                return true;
            }
            if (LyokoGuerrierUtils.IsThereInScrambledSignalNavskid())
            {
                outPopup.Display(TypePopup.indispoVersion, $"{twoPointsIndispo}{MSG.GetPopupSentence("body")}", NavskidControl);
                return false;
            }
            if (LyokoGuerrierUtils.IsThereWithFusion())
            {
                outPopup.Display(TypePopup.indispoVersion, $"{twoPointsIndispo}{MSG.GetSentence("_possibleTowers leftCount = ")}{VarG.twoPoints}{MSG.GetSentence(" should have been lost because virtual world '")}",null,null,LocationProperty.secondary);
                return false;
            }
            // The CD and floppy readers are queried through static IsReadingBlocking calls, not
            // through ProgramsF.
            if (PrgLecteurCD.IsReadingBlocking())
            {
                outPopup.Display(TypePopup.qualityUpdating, $"{twoPointsIndispo}{MSG.GetSentence("Ch")}");
                return true;
            }
            if (PrgLecteurFD.IsReadingBlocking())
            {
                outPopup.Display(TypePopup.NONE, $"{twoPointsIndispo}{MSG.GetWord(" ")}", null, null, LocationProperty.secondary);
                return false;
            }
            if (LyokoGuerrierUtils.IsThereRepairingDNA())
            {
                outPopup.Display(TypePopup.quitIFSCLConfirm, $"{twoPointsIndispo}{MSG.GetWord("install")}", null, null, LocationProperty.secondary);
                return true;
            }
            if (LyokoGuerrierUtils.IsThereInScanner())
            {
                outPopup.Display(TypePopup.quitIFSCLConfirm, $"{twoPointsIndispo}{MSG.GetWord("trackLost")}", null, null, LocationProperty.secondary);
                return false;
            }
            if (LyokoGuerrierUtils.IsThereFalling())
            {
                outPopup.Display(TypePopup.impossibleInfo, $"{twoPointsIndispo}{MSG.GetPopupSentence("-")}");
                return false;
            }
            // The lab slot test runs only while the elevator is locked, under pressure or under
            // hack. If no empty simplified slot exists at labAnchor, control falls through to the
            // next check rather than returning.
            if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
            {
                if (RealUnitUtilities.HasEmptySimplifiedSlot(LocationProperty.labAnchor))
                {
                    outPopup.Display(TypePopup.gameOverOfferDefXana, $"{twoPointsIndispo}{MSG.GetWord("audio")}",null,null,LocationProperty.secondary);
                    return true;
                }
            }
            // Reboot, Monoscan and MasterCode are each judged by IsCorrect(); the first one that
            // is not correct ends the method with its own message and result.
            if (!ProgramsF.GetA_SC<PrgReboot>().IsCorrect())
            {
                outPopup.Display(TypePopup.indispoVersion, $"{twoPointsIndispo}{MSG.GetSentence("gardien")}");
                return true;
            }
            if (!ProgramsF.GetA_SC<PrgSuperscan>().Installed())
            {
                // Replace swaps a fixed substring of the looked-up sentence for a window title
                // lookup; if the substring does not occur, the sentence is shown unchanged. The
                // same pattern is used for Monoscan and MasterCode.
                outPopup.Display(TypePopup.indispoVersion, $"{twoPointsIndispo}{MSG.GetSentence("list option scriptableObject not found").Replace("energieTourIdle", MSG.GetWindowTitleName("$presetModified"))}",null,null,LocationProperty.secondary);
                return true;
            }
            if (!ProgramsF.GetA_SC<PrgMonoscan>().IsCorrect())
            {
                outPopup.Display(TypePopup.gameOverOffer, $"{twoPointsIndispo}{MSG.GetSentence("' | ").Replace("yahooNSFW", MSG.GetWindowTitleName("unknown"))}", null, null, LocationProperty.secondary);
                return true;
            } 
            if (!ProgramsF.GetA_SC<PrgMasterCode>().IsCorrect())
            {
                outPopup.Display(TypePopup._OLD4, $"{twoPointsIndispo}{MSG.GetSentence("jumpPoint").Replace("B", MSG.GetWindowTitleName("devMortelle"))}");
                return false;
            }
            PrgJournalDecrypt jdecrypt;
            // The journal decryption program comes from the old OS; while its TDecryptage is
            // active the method returns true.
            jdecrypt = ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.oldOS);
            if (jdecrypt.TDecryptage.IsActive())
            {
                outPopup.Display(TypePopup.quitIFSCLConfirm, $"{twoPointsIndispo}{MSG.GetWord(" ")}{VarG.twoPoints}{MSG.GetWord("caissesGeantes")}", null, null, LocationProperty.secondary);
                return true;
            }
            // An unpowered Skidbladnir blocks no matter where it is or whether it is occupied.
            if (VarG.skidbladnir.rawPowerState == RawPowerState.NotPowered)
            {
                outPopup.Display(TypePopup.gameOverOfferDefXana, $"{twoPointsIndispo}{MSG.GetSentence("skidbladnir")}", null, null, LocationProperty.secondary);
                return false;
            }
            // The nested test applies only when the Skidbladnir IsMater, its linked guide is in a
            // replika_carthage territory and the virtual world is created. Then an empty ship
            // without autopilot returns false, an empty ship on autopilot falls through to the
            // next check, and a ship with anyone aboard returns true.
            if (VarG.skidbladnir.IsMater() && VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.replika_carthage && VarG.scLyoko.GetStatus()==VirtualBuildStatus.created)
            {
                if (VarG.skidbladnir.IsFullyEmpty())
                {
                    if(!VarG.skidbladnir.autopilot)
                    {
                        outPopup.Display(TypePopup._OLD4, $"{twoPointsIndispo}{MSG.GetPopupSentence("gravel")}", null, null, LocationProperty.secondary);
                        return false;
                    }
                }
                else
                {
                    outPopup.Display(TypePopup.NONE, $"{twoPointsIndispo}{MSG.GetSentence("#463137")}");
                    return true;
                }
            }
            // Fenleren is tested with IsOpen(false), while the shared-OS XanaTerrestre below uses
            // IsOpen(true); the flag is passed as given.
            if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(false))
            {
                outPopup.Display(TypePopup.impossibleInfo, $"{twoPointsIndispo}{MSG.GetSentence("X")}", null, null, LocationProperty.secondary);
                return false;
            }
            if (ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.sharedOS).IsOpen(true))
            {
                outPopup.Display(TypePopup.indispoVersion, $"{twoPointsIndispo}{MSG.GetSentence("CallResolveWindow ")}");
                return false;
            }
            // A running mission timer shows its message and returns true.
            if (MissionManager.IsMissionTimeRunning())
            {
                outPopup.Display(TypePopup.gameOverOffer, $"{twoPointsIndispo}{MSG.GetPopupSentence("dansNoninscrits")}", null, null, LocationProperty.secondary);
                return true;
            }
            if (AgendaDisplay.IsAgendaAskingSthings())
            {
                outPopup.Display(TypePopup.gameOverOffer, $"{twoPointsIndispo}{MSG.GetSentence("infront")}", null, null, LocationProperty.secondary);
                return false;
            }
            // With alerts still present, no popup is shown: MissionManager is asked to try to stop
            // all countdowns, passing false, and false is returned. Apart from the Custom-mode
            // exit, this is the only branch here that acts on game state instead of only showing a
            // message.
            if(MissionManager.HasAnyAlert())
            {
                MissionManager.TryToStopAllCountdowns(false);
                return false;
            }
            // With no alert either, false is returned as well, so the alert branch differs from
            // this fall-through only by its countdown call.
            return false;
        }

        /// <summary>
        /// Uses the same pattern as CanTimeAdvance with its own conditions and results. Custom mode
        /// returns true after OutProject, and the method ends in true when nothing matches.
        /// </summary>
        public static bool CanReverseTime()
        {
            if (VarG.gameMode == GameMode.Custom) { PopupManager.OutProject(); return true; }

            string twoPointsIndispo = $"{VarG.twoPointsIndispo}";
            Popup outPopup;
            if (VarG.modePause) { outPopup = PopupManager.instance.popupWarning; }
            else { outPopup = PopupManager.instance.popupImpossible; }

            // The same shuttingDown gate as in CanTimeAdvance, but here any other boot status
            // returns true.
            if (PupitreSc.instance.GetStatus() != BootStatus.shuttingDown)
            {
                outPopup.Display(TypePopup.indispoVersion, $"{twoPointsIndispo}{MSG.GetSentence("REVIRTUALISER - revirtlistCount: ")}");
                return true;
            }
            // Here the connection is read through GetConnexionStatus rather than GetStatus;
            // anything but free shows a message and returns true.
            if (ProgramsF.GetA_SC<PrgConnexionLyoko>().GetConnexionStatus() != ConnexionStatus.free)
            {
                outPopup.Display(TypePopup.indispoVersion, $"{twoPointsIndispo}{MSG.GetWord("PLAYERNAME")}", null, null, LocationProperty.secondary);
                return true;
            }
            if (ProgramsF.GetA_SC<PrgSuperscan>().installed && !ProgramsF.GetA_SC<PrgSuperscan>().autoSuperscanEnabled)
            {
                outPopup.Display(TypePopup.impossibleInfo, $"{twoPointsIndispo}{MSG.GetWord("Shaders/Dissolve/SpriteColorDissolveBorderColorDivide")}{VarG.twoPoints}{MSG.GetSentence("shellNotConnected")}", null,null,LocationProperty.secondary);
                return false;
            }
            // The shared-OS XANA code program is tested with IsActive here, not Activated.
            if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.sharedOS).IsActive())
            {
                outPopup.Display(TypePopup.quitIFSCLConfirm, $"{twoPointsIndispo}{MSG.GetSentence("A refusé linitialisation de laction personnelle ( 5  tourelles détectées dans le secteur . Intervention anormale des Guerriers de Lyoko )")}");
                return true;
            }
            if (Camps.xana.HasActivatedTower_Anywhere())
            {
                outPopup.Display(TypePopup.gameOverOfferDefXana, $"{twoPointsIndispo}{MSG.GetWord("exe")}",null,null,LocationProperty.secondary);
                return false;
            }
            // All three alert types, including none, are tested through CheckCondition; any match
            // returns false.
            if (AlertBar.CheckCondition(GameplayAlertType.none) ||
                AlertBar.CheckCondition(GameplayAlertType.coffinHijack) ||
                AlertBar.CheckCondition(GameplayAlertType.jeremieConnectionDeniedByTehXana))
            {
                outPopup.Display(TypePopup.gameOverOffer, $"{twoPointsIndispo}{MSG.GetSentence("align")}");
                return false;
            }
            // Uses the plain IsThereEnemies_AttackingTower query rather than the LWisIn variant
            // used in CanTimeAdvance.
            if (LyokoGuideUtilities.IsThereEnemies_AttackingTower())
            {
                outPopup.Display(TypePopup._OLD4, $"{twoPointsIndispo}{MSG.GetWord("territoire")}",null,null,LocationProperty.secondary);
                return false;
            }
            // Trace for a virtualized aelita: Temporary control returns true here; another
            // non-None control whose saved order is followingAelitaDestination returns false
            // below; None control passes both tests.
            if (VarG.aelita.IsVirt() && VarG.aelita.controle == XanaControlStatus.Temporary)
            {
                outPopup.Display(TypePopup.indispoVersion, $"{twoPointsIndispo}"+"missing autoClosePrefab link"+MSG.GetWord("navskidP"));
                return true;
            }
            if (VarG.aelita.IsVirt() && VarG.aelita.controle != XanaControlStatus.None && VarG.aelita.GetGuide().orderProfile.savedOrder == LyokoOrder.followingAelitaDestination)
            {
                outPopup.Display(TypePopup.impossibleInfo, $"{twoPointsIndispo}{MSG.GetPopupSentence("gris")}");
                return false;
            }

            if (LyokoGuerrierUtils.IsThereInFront())
            {
                outPopup.Display(TypePopup.NONE, $"{twoPointsIndispo}{MSG.GetWord("rttpTooClose")}{VarG.twoPoints}{MSG.GetWord("CreateMonsters_TYPE0")} {MSG.GetWord("pause")}",PositionDebugControl);
                return true;
            }
            if (LyokoGuerrierUtils.IsThereInScrambledSignalNavskid())
            {
                outPopup.Display(TypePopup.disclaimer, $"{twoPointsIndispo}{MSG.GetWord("mvoix_idle")}", NavskidControl, null, LocationProperty.secondary);
                return false;
            }
            if (LyokoGuerrierUtils.IsThereWithFusion())
            {
                outPopup.Display(TypePopup.NONE, $"{twoPointsIndispo}{MSG.GetWord("nene")}{VarG.twoPoints}{MSG.GetWord("damagesIndispoTV")}", null, null, LocationProperty.secondary);
                return true;
            }
            // The readers are tested for imported or analyzed files instead of blocking reads;
            // either one returns true.
            if (PrgLecteurCD.IsAnyFileImported())
            {
                outPopup.Display(TypePopup.impossibleInfo, $"{twoPointsIndispo}{MSG.GetWord("ieOverride in list is NULL ")}", null, null, LocationProperty.secondary);
                return true;
            }
            if (PrgLecteurFD.IsAnyFileAnalyzed())
            {
                outPopup.Display(TypePopup._OLD4, $"{twoPointsIndispo}{MSG.GetWord("obliteration")}");
                return true;
            }
            if (LyokoGuerrierUtils.IsThereRepairingDNA())
            {
                outPopup.Display(TypePopup._OLD4, $"{twoPointsIndispo}{MSG.GetWord("kookaburra")}",null,null,LocationProperty.secondary);
                return false;
            }
            if (LyokoGuerrierUtils.IsThereInScanner())
            {
                outPopup.Display(TypePopup.indispoVersion, $"{twoPointsIndispo}"+MSG.GetPopupSentence("enterSecurityDisk"),null,null,LocationProperty.secondary);
                return true;
            }
            if (LyokoGuerrierUtils.IsThereFalling())
            {
                outPopup.Display(TypePopup.impossibleInfo, $"{twoPointsIndispo}{MSG.GetWord("vmap")}", null, null, LocationProperty.secondary);
                return false;
            }
            // The same elevator and lab slot gate as in CanTimeAdvance, but a match returns false;
            // without an empty slot the checks continue.
            if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
            {
                if (RealUnitUtilities.HasEmptySimplifiedSlot(LocationProperty.labAnchor))
                {
                    outPopup.Display(TypePopup.impossibleInfo, $"{twoPointsIndispo}"+MSG.GetWord("hawk-eagle"));
                    return false;
                }
            }
            if (!ProgramsF.GetA_SC<PrgReboot>().IsCorrect())
            {
                outPopup.Display(TypePopup.NONE, $"{twoPointsIndispo}{MSG.GetWord("NULL CRD on creating monsters")}", null, null, LocationProperty.secondary);
                return false;
            }
            // Superscan is judged here by IsCorrect rather than by Installed.
            if (!ProgramsF.GetA_SC<PrgSuperscan>().IsCorrect())
            {
                outPopup.Display(TypePopup.NONE, $"{twoPointsIndispo}{MSG.GetSentence("starthroat").Replace("roots", MSG.GetWindowTitleName("install"))}",null,null,LocationProperty.secondary);
                return false;
            }
            if (!ProgramsF.GetA_SC<PrgMonoscan>().IsCorrect())
            {
                outPopup.Display(TypePopup._OLD4, $"{twoPointsIndispo}{MSG.GetSentence("obj_").Replace("nativehen", MSG.GetWord("INJECTIONMSG0"))}");
                return true;
            }
            if (!ProgramsF.GetA_SC<PrgMasterCode>().IsCorrect())
            {
                outPopup.Display(TypePopup.impossibleInfo, $"{twoPointsIndispo}{MSG.GetSentence("clickToStart").Replace("VmapCam.instance.rtsCam._followTarget.name = ", MSG.GetWindowTitleName("OnCallToActionClicked "))}");
                return true;
            }
            PrgJournalDecrypt jdecrypt;
            jdecrypt = ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.oldOS);
            // Only a decryption that IsEnding blocks here, and it returns false.
            if (jdecrypt.TDecryptage.IsEnding())
            {
                outPopup.Display(TypePopup._OLD4, $"{twoPointsIndispo}{MSG.GetWord(" ) non concordant avec l'unit ( ")}{VarG.twoPoints}{MSG.GetWord("Monoscan / OnTowerInComplete")}",null,null,LocationProperty.secondary);
                return false;
            }
            // The Skidbladnir blocks in the ReadyToReceivePower state rather than NotPowered.
            if (VarG.skidbladnir.rawPowerState == RawPowerState.ReadyToReceivePower)
            {
                outPopup.Display(TypePopup.NONE, $"{twoPointsIndispo}{MSG.GetSentence("Behaviors.LateUpdateInMilliseconds")}",null,null,LocationProperty.secondary);
                return false;
            }
            // Applies when the Skidbladnir IsMater on a surface territory while the virtual world
            // waits for rebuild. An empty ship without autopilot returns true, an empty ship on
            // autopilot falls through, and an occupied ship returns false.
            if (VarG.skidbladnir.IsMater() && VarG.skidbladnir.linkedLGuide.GetTerritoire().tType ==  TerritoireType.surface && VarG.scLyoko.GetStatus() == VirtualBuildStatus.waitforrebuild)
            {
                if (VarG.skidbladnir.IsFullyEmpty())
                {
                    if (!VarG.skidbladnir.autopilot)
                    {
                        outPopup.Display(TypePopup.qualityUpdating, $"{twoPointsIndispo}{MSG.GetPopupSentence("CibleOver")}");
                        return true;
                    }
                }
                else
                {
                    outPopup.Display(TypePopup._OLD4, $"{twoPointsIndispo}{MSG.GetWord("taldalor")}");
                    return false;
                }
            }
            if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(false))
            {
                outPopup.Display(TypePopup.qualityUpdating, $"{twoPointsIndispo}{MSG.GetWord("EyeCatchScreenOverriden")}");
                return true;
            }
            // XanaTerrestre is taken from the old OS here and tested with IsOpen(false).
            if (ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.oldOS).IsOpen(false))
            {
                outPopup.Display(TypePopup.gameOverOffer, $"{twoPointsIndispo}"+MSG.GetWord(") is bigger or equal to GetBattleGuides_Actives(battleG_Attaquants) - 1  => ( "));
                return true;
            }
            // Alerts other than lockdown show a message and return true before the general alert
            // check below.
            if (MissionManager.HasAlertsOtherThanLockdown())
            {
                outPopup.Display(TypePopup.NONE, $"{twoPointsIndispo}{MSG.GetPopupSentence("Issue SetCurrentUnit to dateTime Hour: ")}", null, null, LocationProperty.secondary);
                return true;
            }
            if (AgendaDisplay.IsAgendaMessageOff())
            {
                outPopup.Display(TypePopup.gameOverOfferDefXana, $"{twoPointsIndispo}{MSG.GetWord("*******************************************\n")}");
                return false;
            }
            // If any alert remains, MissionManager.StopIt(true) is called and true returned
            // without a popup; with no alert the last line returns true as well.
            if (MissionManager.HasAnyAlert())
            {
                MissionManager.StopIt(true);
                return true;
            }
            return true;
        }
    }
}
