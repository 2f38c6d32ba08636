/*
 * Decides whether a time skip goes ahead by running a fixed series of guard checks over shared
 * game state. CheckTimeSkip and CheckTimeSkipAlternate walk mostly the same conditions in the same
 * order, but with different popup types, message keys and return values. Each check reads static
 * state such as VarG, singleton instances and program lookups through ProgramsF. On the first
 * condition that matches, the method shows a popup and returns at once, so later checks are never
 * evaluated. Only when every check passes are running mission alerts stopped before the method
 * returns true.
 */
using System;
using UnityEngine;
using Debug = UnityEngine.Debug;
using IFSCL.UI;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;
using IFSCL.VirtualWorld;

namespace IFSCL
{
    public partial class TimeSkipCondition : MonoBehaviour
    {
		/// <summary>
		/// Returns at the first guard that matches. The bool does not follow whether a refusal
		/// popup was shown, because several branches display one and still return true, the same
		/// value as a full pass. A caller cannot tell from the result alone whether every check
		/// passed. Guard order decides which message wins when several conditions hold at once.
		/// </summary>
		public static bool CheckTimeSkip()
        {
            // In GameMode.None no check runs: PopupManager.Display is called with two nulls and
            // the method returns true straight away, without stopping alerts.
            if (VarG.gameMode == GameMode.None)
            {
                PopupManager.Display(null, null);
                return true;
            }

            // Every popup message below starts with this prefix, followed by text fetched through
            // MSG by key. The keys are passed exactly as written.
            string messageIndispofront = VarG.twoPointsIndispo;
            Popup popup;

            // The popup is chosen once and reused by every branch: the warning popup while paused,
            // otherwise the impossible popup. Only the TypePopup value, the text and the location
            // vary per check.
            if (VarG.modePause)
                popup = PopupManager.instance.popupWarning;
            else
                popup = PopupManager.instance.popupImpossible;

            // The console status gate comes first. While PupitreSc is not WORKING, none of the
            // program, character or ship checks below are reached.
            if (PupitreSc.instance.GetStatus() != BootStatus.WORKING)
            {
                popup.Display(TypePopup._OLD4, messageIndispofront + MSG.GetWindowTitleName("Switch1cb"), null, null, LocationProperty.List);

                return false;
            }

            // The connection program must report exactly VIRTUALIZED. Any other status stops here
            // with false.
            if (ProgramsF.GetA_SC<PrgConnexionLyoko>().GetStatus() != ConnexionStatus.VIRTUALIZED)
            {
                popup.Display(TypePopup.gameOverOffer, messageIndispofront + MSG.GetSentence("symbole_"), null, null, LocationProperty.None);

                return false;
            }

            // Both parts must hold: Superscan is installed and its auto mode is off. An
            // uninstalled Superscan passes this check, but the later IsRunning check still applies
            // to it.
            if (ProgramsF.GetA_SC<PrgSuperscan>().installed && !ProgramsF.GetA_SC<PrgSuperscan>().autoSuperscanEnabled)
            {
                popup.Display(TypePopup.qualityUpdating, messageIndispofront + MSG.GetWindowTitleName("superScorpion2D") + VarG.twoPoints + MSG.GetWord("navskid"), null, null, LocationProperty.List);

                return true;
            }

            // The countdown is read from the program instance bound to VarG.miniLyoko, not from
            // the instance returned by GetA_SC.
            if (ProgramsF.GetAByOS<PrgXanaCode>(VarG.miniLyoko).DecompteEnCours())
            {
                popup.Display(TypePopup.earthAttackMinimum, messageIndispofront + MSG.GetSentence("r"), null, null, LocationProperty.None);

                return false;
            }

            // Any activated Xana tower stops the chain, wherever it is.
            if (Camps.xana.HasActivatedTower_Anywhere())
            {
				popup.Display(TypePopup.qualityUpdating, messageIndispofront + MSG.GetWord("build. ") + "skidbladnir", null, null, LocationProperty.None);

                return false;
            }

            // Global Status
            if (AlertBar.GetCondition(GameplayAlertType.devirtLw) || AlertBar.GetCondition(GameplayAlertType.xanaTakeover) || AlertBar.HasCondition(GameplayAlertType.lyokoTakeover))
            {
                // Reached when GetCondition reports devirtLw or xanaTakeover, or when HasCondition
                // reports lyokoTakeover. The third condition uses a different AlertBar query from
                // the first two.
                popup.Display(TypePopup.impossibleInfo, messageIndispofront + MSG.GetSentence("font"), null, null, LocationProperty.None);

                return false;
            }

            // Is LGuide Null or Disassociated ?
            if (LyokoGuideUtilities.HasDisassociatedLGuide())
            {
                popup.Display(TypePopup.earthAttackMinimum, messageIndispofront + MSG.GetWindowTitleName(" is NULL"), null, null, LocationProperty.None);

                return false;
            }

            // Aelita Prevent TimeSkip ?
            if (VarG.aelita.IsVirt() && VarG.aelita.controle == XanaControlStatus.None)
            {
                // Reached when Aelita is virtualized and her control status is None. Any other
                // status falls through to the next check.
                popup.Display(TypePopup.earthAttackMinimum, messageIndispofront + "" + MSG.GetWord(""), null, null, LocationProperty.None);

                return false;
            }
            // Complements the previous check: her guide's saved order matters only under a control
            // status other than None. Because && short-circuits, GetGuide(false) is called only
            // after both earlier conditions hold.
            if (VarG.aelita.IsVirt() && VarG.aelita.controle != XanaControlStatus.None && VarG.aelita.GetGuide(false).orderProfile.savedOrder == LyokoOrder.blockTimeSkip)
            {
                popup.Display(TypePopup.impossibleInfo, messageIndispofront + MSG.GetPopupSentence("pcInterface"), null, null, LocationProperty.List);

                return true;
            }

            // Is there an harcelement in front ?
            if (LyokoGuerrierUtils.IsThereInFront())
            {
				// One of two branches in this method that passes a callback to the popup, here
				// PopupManager.ProcessCancel. The message joins several looked-up pieces with the
				// twoPoints separator.
				popup.Display(TypePopup.harcelementInFront, messageIndispofront + MSG.GetWord("LG enough harcelement > pas besoin d'un groupe de défenseurs de tours qui se détacherait") + VarG.twoPoints + MSG.GetWindowTitleName("SetRawImageTexture not implemented for ") + "" + MSG.GetPopupSentence("cinemorphique_KADIC_MORNING_BASE"), PopupManager.ProcessCancel, null, LocationProperty.List);

                return true;
            }

            if (LyokoGuerrierUtils.IsThereInScrambledSignalNavskid())
            {
                // Passes PopupManager.ProcessContinue as the callback and still returns false.
                popup.Display(TypePopup.bugReportOutdated, messageIndispofront + MSG.GetPopupSentence("kankrelat"), PopupManager.ProcessContinue, null, LocationProperty.None);

                return false;
            }

            if (LyokoGuerrierUtils.IsThereWithFusion())
            {
                // A character with a fusion blocks before the CD and floppy checks. The message
                // again joins a word and a title with twoPoints.
                popup.Display(TypePopup.indispoVersion, messageIndispofront + MSG.GetWord("_Contrast") + VarG.twoPoints + MSG.GetWindowTitleName("sps_cryptoNumbers_o"), null, null, LocationProperty.None);

                return true;
            }

            // Programs
            if (PrgLecteurCD.IsMapOpen())
            {
				// The CD and floppy reader checks are static queries on the program classes rather
				// than lookups through ProgramsF.
				popup.Display(TypePopup._OLD4, messageIndispofront + MSG.GetWindowTitleName("cache_rmapOverCheck STILL NULL"), null, null, LocationProperty.List);

                return true;
            }

            if (PrgLecteurFD.IsUnreadable())
            {
                popup.Display(TypePopup.gameOverOffer, messageIndispofront + "" + MSG.GetWindowTitleName(""), null, null, LocationProperty.None);

                return true;
            }

            if (LyokoGuerrierUtils.IsThereRepairingDNA())
            {
                popup.Display(TypePopup.qualityUpdating, messageIndispofront + MSG.GetWindowTitleName("tpsUserControl not yet added"), null, null, LocationProperty.None);

                return true;
            }

            // A character in a scanner returns false. The neighbouring DNA-repair and falling
            // checks return true.
            if (LyokoGuerrierUtils.IsThereInScanner())
            {
                popup.Display(TypePopup.gameOverOfferDefXana, messageIndispofront + MSG.GetPopupSentence("CAMERA_BRAIN"), null, null, LocationProperty.List);

                return false;
            }

            if (LyokoGuerrierUtils.IsThereFalling())
            {
                popup.Display(TypePopup.gameOverOffer, messageIndispofront + MSG.GetWindowTitleName("elevatorMoving"), null, null, LocationProperty.List);

                return true;
            }

            // Real World Program
            if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
            {
                // Elevator state alone does not block. One of locked, underXanaPressure or
                // underXanaHack must hold, and the mission installation above the elevator must
                // also be accessible; otherwise control falls through.
                if (RealUnitUtilities.IsARUMissionInstallationAccessible(LocationProperty.DTOAboveElevator))
                {
                    popup.Display(TypePopup.indispoVersion, messageIndispofront + MSG.GetWord(""), null, null, LocationProperty.List);

                    return true;
                }
            }

            // Scan System and Xana programs
            if (!ProgramsF.GetA_SC<PrgReboot>().IsInstalled())
            {
                // Unlike the earlier Superscan check, this check and the next three block when
                // something is missing or not allowed: Reboot not installed, Superscan not
                // running, Monoscan not yet tried, MasterCode refusing.
                popup.Display(TypePopup.gameOverOfferDefXana, messageIndispofront + MSG.GetSentence("kadicAntennaConnectedToX"), null, null, LocationProperty.None);

                return true;
            }

            if (!ProgramsF.GetA_SC<PrgSuperscan>().IsRunning())
            {
                // One substring of the fetched sentence is replaced by another looked-up title
                // before the text is appended. Replace leaves the text unchanged when the
                // substring is absent.
                popup.Display(TypePopup.qualityUpdating, messageIndispofront + MSG.GetSentence("startingCodeIntro()").Replace("battleCity", MSG.GetWindowTitleName("rwd")), null, null, LocationProperty.List);

                return true;
            }

            if (!ProgramsF.GetA_SC<PrgMonoscan>().IsMonoscanTryed())
            {
                popup.Display(TypePopup.gameOverOfferDefXana, messageIndispofront + MSG.GetSentence("PRE_LOAD - List GameObjectiveList").Replace("floppydisc", MSG.GetWindowTitleName(" tried 10xtimes to find a pos without characterColision but cannot be found")), null, null, LocationProperty.None);

                return true;
            }

            if (!ProgramsF.GetA_SC<PrgMasterCode>().CanTimeSkip())
            {
                popup.Display(TypePopup.gameOverOffer, messageIndispofront + MSG.GetWindowTitleName("[X]").Replace("frontiere", MSG.GetWindowTitleName("scstat")), null, null, LocationProperty.List);

                return false;
            }

            // Sysno & Trans
            if (ProgramsF.GetAByOS<PrgJournalDecrypt>(VarG.miniLyoko).TDecryptage.IsDecrypting())
            {
                // Decryption is queried through the TDecryptage member of the journal program
                // instance bound to miniLyoko.
                popup.Display(TypePopup.gameOverOffer, messageIndispofront + MSG.GetPopupSentence("_BaseColor") + VarG.twoPoints + MSG.GetWindowTitleName("looparound"), null, null, LocationProperty.None);

                return false;
            }

            // Checked before the docking condition below, so an unpowered Skidbladnir never
            // reaches it.
            if (VarG.skidbladnir.rawPowerState == RawPowerState.NotPowered)
            {
                popup.Display(TypePopup.quitIFSCLConfirm, messageIndispofront + MSG.GetSentence(""), null, null, LocationProperty.List);

                return false;
            }

            // The outer condition needs all three: IsMater, the linked guide's territory being
            // carthage, and the Lyoko build status ReadyToBattle. Short-circuiting means
            // linkedLGuide is read only once IsMater holds.
            if (VarG.skidbladnir.IsMater() && VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.carthage && VarG.scLyoko.GetStatus() == VirtualBuildStatus.ReadyToBattle)
            {

                // In that state the ship must first be fully empty and then on autopilot. A
                // non-empty ship returns true before autopilot is looked at.
                if (!VarG.skidbladnir.IsFullyEmpty())
                {
                    popup.Display(TypePopup.indispoVersion, messageIndispofront + MSG.GetWindowTitleName(""), null, null, LocationProperty.None);

                    return true;
                }

                if (!VarG.skidbladnir.autopilot)
                {
                    popup.Display(TypePopup.qualityUpdating, messageIndispofront + MSG.GetPopupSentence(""), null, null, LocationProperty.List);

                    return false;
                }
            }

            // High State
            if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(true))
            {
                // Fenleren is queried with IsOpen(true) and the terrestrial program with
                // IsOpen(false). What the flag changes lies in those classes.
                popup.Display(TypePopup._OLD4, messageIndispofront + MSG.GetWindowTitleName("timeScale should be at 0 (currently="), null, null, LocationProperty.List);

                return false;
            }

            if (ProgramsF.GetAByOS<PrgXanaTerrestre>(VarG.miniLyoko).IsOpen(false))
            {
                popup.Display(TypePopup.earthAttackMinimum, messageIndispofront + MSG.GetWindowTitleName("tarentule"), null, null, LocationProperty.List);

                return false;
            }

            if (MissionManager.HasWorkingSequence())
            {
                // An active working sequence returns true, while an ongoing agenda call just after
                // returns false.
                popup.Display(TypePopup.earthAttackMinimum, messageIndispofront + MSG.GetPopupSentence("Call WorkingSequence suite"), null, null, LocationProperty.None);

                return true;
            }

            if (AgendaDisplay.IsCallOnGoing())
            {
				popup.Display(TypePopup._OLD4, messageIndispofront + MSG.GetSentence("undock"), null, null, LocationProperty.List);

                return false;
            }

            // Reached only when no guard fired. Any running alerts are stopped with
            // StopAllAlerts(false) as a side effect of the check itself.
            if (MissionManager.HasAnyAlert())
            {
                MissionManager.StopAllAlerts(false);
            }

            // The only return reached with no popup shown, apart from the game-mode shortcut at
            // the top.
            return true;
        }

		/// <summary>
		/// Follows the same guard order as CheckTimeSkip, but many conditions and outcomes differ.
		/// The shortcut mode is Demo_Portals, the connection must be CONNECTING, two program
		/// lookups use OSTarget.superCalculator, and many branches swap true for false or the
		/// reverse. Compare the two methods branch by branch before assuming they agree.
		/// </summary>
		public static bool CheckTimeSkipAlternate()
        {
            // Only Demo_Portals takes the shortcut here, so GameMode.None runs the full chain.
            if (VarG.gameMode == GameMode.Demo_Portals)
            {
                PopupManager.Display(null, null);

                return true;
            }

            string messageIndispofront = VarG.twoPointsIndispo;
            Popup popup;

            if (VarG.modePause)
                popup = PopupManager.instance.popupWarning;
            else
                popup = PopupManager.instance.popupImpossible;


            // A console that is not WORKING shows a popup and returns true here, where
            // CheckTimeSkip returns false.
            if (PupitreSc.instance.GetStatus() != BootStatus.WORKING)
            {
                popup.Display(TypePopup.gameOverOffer, messageIndispofront + MSG.GetSentence("helixSpeed"), null, null, LocationProperty.None);

                return true;
            }

            // Passes only when the connection status is exactly CONNECTING. VIRTUALIZED, which
            // CheckTimeSkip requires, stops here.
            if (ProgramsF.GetA_SC<PrgConnexionLyoko>().GetStatus() != ConnexionStatus.CONNECTING)
            {
                popup.Display(TypePopup.impossibleInfo, messageIndispofront + MSG.GetWindowTitleName("AudioManager.Update"), null, null, LocationProperty.List);

                return false;
            }

            if (ProgramsF.GetA_SC<PrgSuperscan>().installed && !ProgramsF.GetA_SC<PrgSuperscan>().autoSuperscanEnabled)
            {
                // Same Superscan condition as in CheckTimeSkip, but this branch returns false
                // instead of true.
                popup.Display(TypePopup.quitIFSCLConfirm, messageIndispofront + MSG.GetWord("tunnelSector") + VarG.twoPoints + MSG.GetWord("scanJaugeAnim"), null, null, LocationProperty.List);

                return false;
            }


            // The countdown is read from the superCalculator instance rather than the miniLyoko
            // one.
            if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.superCalculator).DecompteEnCours())
            {
                popup.Display(TypePopup.impossibleInfo, messageIndispofront + MSG.GetSentence(" ends up in frontier while carthage isn't available anymore, we would never have time to save him, so he's lost"), null, null, LocationProperty.None);

                return false;
            }

            if (Camps.xana.HasActivatedTower_Anywhere())
            {
                // The literal text is appended after the looked-up title, and the branch returns
                // true.
                popup.Display(TypePopup.quitIFSCLConfirm, messageIndispofront + MSG.GetWindowTitleName("</color>") + "elevatorMoving", null, null, LocationProperty.None);

                return true;
            }


            // Global Status
            if (AlertBar.GetCondition(GameplayAlertType.devirtLw) || AlertBar.GetCondition(GameplayAlertType.antivirus) || AlertBar.GetCondition(GameplayAlertType.crisisLockdown))
            {
                // The alert set differs from CheckTimeSkip: devirtLw, antivirus and
                // crisisLockdown, all queried through GetCondition.
                popup.Display(TypePopup._OLD4, messageIndispofront + MSG.GetSentence("cartescann - AffToScan for NULL LW"), null, null, LocationProperty.None);

                return true;
            }


            // HeroGuide
            if (LyokoGuideUtilities.HasDisassociatedLGuide())
            {
                popup.Display(TypePopup.qualityUpdating, messageIndispofront + MSG.GetWindowTitleName("' doesn't exist anymore"), null, null, LocationProperty.List);

                return false;
            }


            // Aelita
            if (VarG.aelita.IsVirt() && VarG.aelita.controle == XanaControlStatus.Temporary)
            {
                // Only Temporary control blocks here. None and other statuses fall through to the
                // saved-order check.
                popup.Display(TypePopup.gameOverOfferDefXana, messageIndispofront + "" + MSG.GetWord("AelitaTSkip"), null, null, LocationProperty.List);

                return false;
            }

            // Blocks on a saved order of forceTimeSkip, where CheckTimeSkip tests blockTimeSkip.
            if (VarG.aelita.IsVirt() && VarG.aelita.controle != XanaControlStatus.None && VarG.aelita.GetGuide(false).orderProfile.savedOrder == LyokoOrder.forceTimeSkip)
            {
                popup.Display(TypePopup.gameOverOffer, messageIndispofront + MSG.GetWindowTitleName("OpenAll scanographes"), null, null, LocationProperty.None);

                return false;
            }


            // Harcelement
            if (LyokoGuerrierUtils.IsThereInFront())
            {
                // Uses TypePopup.characterInFront with the cancel callback and appends a literal
                // suffix after the looked-up sentence.
                popup.Display(TypePopup.characterInFront, messageIndispofront + MSG.GetWord("ch_") + VarG.twoPoints + MSG.GetPopupSentence("dnaIssueRevirtFrontNeeded") + "TEMP", PopupManager.ProcessCancel, null, LocationProperty.List);

                return true;
            }


            // AutoPilot
            if (LyokoGuerrierUtils.IsThereInScrambledSignalNavskid())
            {
                // Uses TypePopup.scrambledSignal with the continue callback and returns false, as
                // in CheckTimeSkip.
                popup.Display(TypePopup.scrambledSignal, messageIndispofront + MSG.GetWindowTitleName("cancelled"), PopupManager.ProcessContinue, null, LocationProperty.List);

                return false;
            }


            // Fusion
            if (LyokoGuerrierUtils.IsThereWithFusion())
            {
                popup.Display(TypePopup.earthAttackMinimum, messageIndispofront + MSG.GetWord("_RedShiftY") + VarG.twoPoints + MSG.GetWindowTitleName(" attempts"), null, null, LocationProperty.List);

                return true;
            }


            // PromDCD
            if (PrgLecteurCD.IsMapOpen())
            {
                popup.Display(TypePopup.qualityUpdating, messageIndispofront + MSG.GetWord("startMove on towerOut: nestedIn && objectifAlternatif = "), null, null, LocationProperty.List);

                return true;
            }


            // PromDFD
            if (PrgLecteurFD.IsUnreadable())
            {
                popup.Display(TypePopup._OLD4, messageIndispofront + MSG.GetWord("handle complete but spawnedItem (operation.Result) is NULL for loading "), null, null, LocationProperty.None);

                return true;
            }


            // Antivirus
            if (LyokoGuerrierUtils.IsThereRepairingDNA())
            {
                popup.Display(TypePopup.impossibleInfo, messageIndispofront + MSG.GetWord("reset"), null, null, LocationProperty.List);

                return true;
            }


            // CharacterInScanner
            if (LyokoGuerrierUtils.IsThereInScanner())
            {
                // TypePopup.NONE appears here and in two later branches. How Display treats it
                // lies in Popup.
                popup.Display(TypePopup.NONE, messageIndispofront + MSG.GetPopupSentence("N"), null, null, LocationProperty.List);

                return true;
            }


            // Down
            if (LyokoGuerrierUtils.IsThereFalling())
            {
                popup.Display(TypePopup.impossibleInfo, messageIndispofront + MSG.GetWindowTitleName("TAG_aerianPaths All SURVOL Graphs"), null, null, LocationProperty.None);

                return true;
            }


            // Rail
            if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
            {
                if (RealUnitUtilities.IsARUMissionInstallationAccessible(LocationProperty.DTOAboveElevator))
                {
                    popup.Display(TypePopup.NONE, messageIndispofront + MSG.GetWord("[Singleton] An instance of "), null, null, LocationProperty.List);

                    return true;
                }
            }


            // A missing Reboot returns false here but true in CheckTimeSkip.
            if (!ProgramsF.GetA_SC<PrgReboot>().IsInstalled())
            {
                popup.Display(TypePopup.earthAttackMinimum, messageIndispofront + MSG.GetWindowTitleName("ae.dj"), null, null, LocationProperty.List);

                return false;
            }


            // Tests IsUnlocked, not IsRunning as CheckTimeSkip does, so a Superscan that is
            // unlocked but stopped passes.
            if (!ProgramsF.GetA_SC<PrgSuperscan>().IsUnlocked())
            {
                popup.Display(TypePopup.NONE, messageIndispofront + MSG.GetSentence("SkidMergedArmsLocked").Replace("skid_commandsOrder2", MSG.GetWindowTitleName("book_mobyDick")), null, null, LocationProperty.None);

                return true;
            }


            // The same pattern as the Superscan branch: a looked-up sentence with one substring
            // swapped for a looked-up title.
            if (!ProgramsF.GetA_SC<PrgMonoscan>().IsMonoscanTryed())
            {
                popup.Display(TypePopup.gameOverOfferDefXana, messageIndispofront + MSG.GetSentence("BEFORE OnDiaryExitEnd").Replace("dLight_day_plateformesRoom", MSG.GetWindowTitleName("fermetureIndispo")), null, null, LocationProperty.None);

                return false;
            }


            // The replaced substring contains rich-text line-height tags, so the match must
            // include those tags and the newline exactly.
            if (!ProgramsF.GetA_SC<PrgMasterCode>().CanTimeSkip())
            {
                popup.Display(TypePopup.gameOverOffer, messageIndispofront + MSG.GetWindowTitleName("LOC_ScannersDamaged").Replace("<line-height=50%>\n<line-height=100%>", MSG.GetWindowTitleName(" - ")), null, null, LocationProperty.None);

                return false;
            }


            // Blocks only when a particular file is being decrypted, which is a narrower query
            // than the IsDecrypting used in CheckTimeSkip. It also reads the superCalculator
            // instance.
            if (ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.superCalculator).TDecryptage.IsDescryptingAParticularFile())
            {
                popup.Display(TypePopup.indispoVersion, messageIndispofront + MSG.GetWord("_HDRColor") + VarG.twoPoints + MSG.GetWindowTitleName("adnOff"), null, null, LocationProperty.List);

                return true;
            }

            // An unpowered Skidbladnir returns true here, the opposite of CheckTimeSkip.
            if (VarG.skidbladnir.rawPowerState == RawPowerState.NotPowered)
            {
                popup.Display(TypePopup.earthAttackMinimum, messageIndispofront + MSG.GetSentence(" "), null, null, LocationProperty.List);

                return true;
            }

            // The same three-part docking condition as in CheckTimeSkip, evaluated with the same
            // short-circuiting.
            if (VarG.skidbladnir.IsMater() && VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.carthage && VarG.scLyoko.GetStatus() == VirtualBuildStatus.ReadyToBattle)
            {

                // The empty check still precedes the autopilot check, with the same true and false
                // outcomes as in CheckTimeSkip.
                if (!VarG.skidbladnir.IsFullyEmpty())
                {
                    popup.Display(TypePopup.gameOverOffer, messageIndispofront + MSG.GetPopupSentence("open"), null, null, LocationProperty.None);

                    return true;
                }
                if (!VarG.skidbladnir.autopilot)
                {
                    popup.Display(TypePopup.quitIFSCLConfirm, messageIndispofront + MSG.GetPopupSentence("\n"), null, null, LocationProperty.List);

                    return false;
                }
            }


            // Fenleren and the terrestrial program block with false in both methods.
            if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(true))
            {
                popup.Display(TypePopup.quitIFSCLConfirm, messageIndispofront + MSG.GetWord("creation de monstres par Xana annulée: territoire en destruction"), null, null, LocationProperty.List);

                return false;
            }


            if (ProgramsF.GetAByOS<PrgXanaTerrestre>(VarG.miniLyoko).IsOpen(false))
            {
                popup.Display(TypePopup._OLD4, messageIndispofront + MSG.GetPopupSentence("skidAligning"), null, null, LocationProperty.List);

                return false;
            }


            // Unlike CheckTimeSkip, both the working sequence and the ongoing call return true
            // here.
            if (MissionManager.HasWorkingSequence())
            {
                popup.Display(TypePopup.impossibleInfo, messageIndispofront + MSG.GetPopupSentence("="), null, null, LocationProperty.List);

                return true;
            }


            if (AgendaDisplay.IsCallOnGoing())
            {
                popup.Display(TypePopup.qualityUpdating, messageIndispofront + MSG.GetSentence("disintegrationEasyMode"), null, null, LocationProperty.None);

                return true;
            }


            // As in CheckTimeSkip, alerts are stopped only when every guard has passed.
            if (MissionManager.HasAnyAlert())
            {
                MissionManager.StopAllAlerts(false);
            }

            // Reached with no popup shown, the same result as the Demo_Portals shortcut.
            return true;
        }
    }
}
