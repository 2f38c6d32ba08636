/*
 * Decides whether a requested time skip may go ahead by running one fixed chain of guard checks
 * against global game state: program statuses, Lyoko units, the Skidbladnir, alerts and the
 * agenda. The first check that fails shows a single popup with its reason and returns false, so
 * the order of checks decides which reason the player sees when several apply. Two of the checks
 * put up a popup that offers to abandon the units involved, through a callback. When every check
 * passes, any remaining mission alert is stopped and true is returned.
 */
using UnityEngine;
using IFSCL.UI;
using IFSCL.RealWorld;
using IFSCL.Programs;
using IFSCL.Skid;
using IFSCL.VirtualWorld;
namespace IFSCL
{
    /// <summary>
    /// Class used when Time Skip is requested.
    /// </summary>
    public partial class TimeSkipCondition : MonoBehaviour
    {
        /// <summary>
        /// When time skip is requested: checks every blocking condition and tells the player why the skip is impossible.
        /// </summary>
        public static bool Try()
        {
            // Story mode is refused before a popup is chosen, with its own popup, so none of the
            // later checks run in that mode.
            if (VarG.gameMode == GameMode.Story)
            {
                PopupManager.DisplayFutureOnlyPopup();
                return false;
            }
            // Every reason message below starts with this header, so each popup reads as header
            // plus a short cause.
            string invalidReasonHeader = VarG.twoPointsIndispo;
            Popup selectedPopup;
            // While VarG.modePause is set the warning popup is used, otherwise the impossible
            // popup; all later Display and Hide calls go to whichever one was picked here.
            if (VarG.modePause)
            {
                selectedPopup = PopupManager.instance.popupWarning;
            }
            else
            {
                selectedPopup = PopupManager.instance.popupImpossible;
            }

            // The console must be fully booted; any other BootStatus value blocks, including
            // states that are still in progress.
            if (PupitreSc.instance.GetStatus() != BootStatus.booted)
            {
                selectedPopup.Display(TypePopup.impossibleInfo, invalidReasonHeader + MSG.GetSentence("pupitreScBootNeeded"));
                return false;
            }
            if (ProgramsF.GetA_SC<PrgConnexionLyoko>().GetStatus() != ConnexionStatus.CONNECTED)
            {
                selectedPopup.Display(TypePopup.impossibleInfo, invalidReasonHeader + MSG.GetSentence("connexionLyokoNeeded"));
                return false;
            }
            // This only blocks when Superscan is installed and its auto mode is off; if it is not
            // installed at all, the check passes.
            if (ProgramsF.GetA_SC<PrgSuperscan>().installed && !ProgramsF.GetA_SC<PrgSuperscan>().autoSuperscanEnabled)
            {
                selectedPopup.Display(TypePopup.impossibleInfo, invalidReasonHeader + MSG.GetWord("autosps") + VarG.twoPoints + MSG.GetWord("disconnected"));
                return false;
            }
            if (ProgramsF.GetA_SC<PrgXanaCode>().IsAnticipatingAttack())
            {
                selectedPopup.Display(TypePopup.impossibleInfo, invalidReasonHeader + MSG.GetSentence("towerBeingActivatedByXana"));
                return false;
            }
            if(Camps.xana.HasActivatedTower_Anywhere())
            {
                selectedPopup.Display(TypePopup.impossibleInfo, invalidReasonHeader + MSG.GetWord("tourActivePar") + ": Xana");
                return false;
            }
            // Any one of the three Skidbladnir defence alert types is enough to block.
            if(AlertBar.GetCondition(GameplayAlertType.defendSkid) || AlertBar.GetCondition(GameplayAlertType.defendSkidReplika) || AlertBar.GetCondition(GameplayAlertType.defendSkidScyphozoa))
            {
                selectedPopup.Display(TypePopup.impossibleInfo, invalidReasonHeader + MSG.GetSentence("skidIsUnderAttack"));
                return false;
            }
            if(LyokoGuideUtilities.IsThereEnemies_AttackingTowerLWisIn())
            {
                selectedPopup.Display(TypePopup.impossibleInfo, invalidReasonHeader + MSG.GetPopupSentence("LWinsideAttackedTower"));
                return false;
            }
            if (VarG.aelita.IsVirt()) //Avoid softlocking
            {
                // A Temporary control state blocks at once. Other non-None states block only when
                // the guide's saved order is destroySector. A None state passes.
                if (VarG.aelita.controle == XanaControlStatus.Temporary)
                {
                    selectedPopup.Display(TypePopup.impossibleInfo, invalidReasonHeader + "Aelita: " + MSG.GetWord("xanafied")); return false;
                }
                if (VarG.aelita.controle != XanaControlStatus.None)
                {
                    if (VarG.aelita.GetGuide().orderProfile.savedOrder == LyokoOrder.destroySector)
                    {
                        selectedPopup.Display(TypePopup.impossibleInfo, invalidReasonHeader + MSG.GetPopupSentence("aelitaMightBlowUpSector"));
                        return false;
                    }
                }
            }
            if (LyokoGuerrierUtils.IsThereInFront())
            {
                // Unlike the plain refusals, this popup offers to abandon the units. The callback
                // hides the popup and then removes every front unit. It does not call Try again,
                // so this request still returns false and the player has to ask for the skip a
                // second time.
                selectedPopup.Display(TypePopup.offerAbandonUnit, invalidReasonHeader + MSG.GetWord("lyokog") + VarG.twoPoints + MSG.GetWord("infront") + "\n" + MSG.GetPopupSentence("abandonLW"),
                    () =>
                    {
                        selectedPopup.Hide();
                        LyokoGuerrierUtils.LooseAllFrontLw();
                    });
                return false;
            }
            if (LyokoGuerrierUtils.IsThereInScrambledSignalNavskid())
            {
                // This follows the same abandon-offer pattern as the front-unit check, but acts on
                // units in a navskid whose signal is scrambled.
                selectedPopup.Display(TypePopup.offerAbandonUnit, invalidReasonHeader + MSG.GetPopupSentence("offerAbandonLostSignalNavskid"),
                    () =>
                    {
                        selectedPopup.Hide();
                        LyokoGuerrierUtils.LooseAllScrambledSignalNavskid();
                    });
                return false;
            }
            if (LyokoGuerrierUtils.IsThereWithFusion())
            {
                selectedPopup.Display(TypePopup.impossibleInfo, invalidReasonHeader + MSG.GetWord("lyokog") + VarG.twoPoints + MSG.GetOptionNames("dnaFusionV"));
                return false;
            }
            if (PrgLecteurCD.IsTherePreparingLaunch())
            {
                selectedPopup.Display(TypePopup.impossibleInfo, invalidReasonHeader + MSG.GetWord("cdBeingLoaded"));
                return false;
            }
            if (PrgLecteurFD.IsTherePreparingLaunch())
            {
                selectedPopup.Display(TypePopup.impossibleInfo, invalidReasonHeader + MSG.GetWord("fdBeingLoaded"));
                return false;
            }
            if (LyokoGuerrierUtils.IsThereRepairingDNA())
            {
                selectedPopup.Display(TypePopup.impossibleInfo, invalidReasonHeader + MSG.GetWord("dnaBeingRepaired"));
                return false;
            }
            if (LyokoGuerrierUtils.IsThereInScanner())
            {
                selectedPopup.Display(TypePopup.impossibleInfo, invalidReasonHeader + MSG.GetPopupSentence("scannerBeingUsed"));
                return false;
            }
            if (LyokoGuerrierUtils.IsThereFalling())
            {
                selectedPopup.Display(TypePopup.impossibleInfo, invalidReasonHeader + MSG.GetPopupSentence("LWfalling"));
                return false;
            }
            // Any of the three elevator states blocks only while a real unit is at the superc
            // location; with nobody there, a locked elevator does not stop the skip.
            if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
            {
                if (RealUnitUtilities.IsThere_InLocation(LocationProperty.superc))
                {
                    selectedPopup.Display(TypePopup.impossibleInfo, invalidReasonHeader + MSG.GetWord("LWlockedInsideScRoom"));
                    return false;
                }
            }
            // Reboot, Superscan, Monoscan and MasterCode each decide for themselves through
            // CanTimeSkip. The three research programs share one sentence, with "[X]" replaced by
            // that program's window title.
            if (!ProgramsF.GetA_SC<PrgReboot>().CanTimeSkip())
            {
                selectedPopup.Display(TypePopup.impossibleInfo, invalidReasonHeader + MSG.GetWord("rebootInProgress"));
                return false;
            }
            if (!ProgramsF.GetA_SC<PrgSuperscan>().CanTimeSkip())
            {
                selectedPopup.Display(TypePopup.impossibleInfo, invalidReasonHeader + MSG.GetSentence("researchXInProgress").Replace("[X]", MSG.GetWindowTitleName("superscan")));
                return false;
            }
            if (!ProgramsF.GetA_SC<PrgMonoscan>().CanTimeSkip())
            {
                selectedPopup.Display(TypePopup.impossibleInfo, invalidReasonHeader + MSG.GetSentence("researchXInProgress").Replace("[X]", MSG.GetWindowTitleName("monoscan")));
                return false;
            }
            if (!ProgramsF.GetA_SC<PrgMasterCode>().CanTimeSkip())
            {
                selectedPopup.Display(TypePopup.impossibleInfo, invalidReasonHeader + MSG.GetSentence("researchXInProgress").Replace("[X]", MSG.GetWindowTitleName("masterCode")));
                return false;
            }
            // The decryption timer blocks only while it is running, not merely because the program
            // exists.
            if (ProgramsF.GetA_SC<PrgJournalDecrypt>().TDecryptage.IsRunning())
            {
                selectedPopup.Display(TypePopup.impossibleInfo, invalidReasonHeader + MSG.GetWord("decryptage") + VarG.twoPoints + MSG.GetWord("activated"));
                return false;
            }
            // A Skidbladnir waiting for energy input blocks, whatever its location.
            if (VarG.skidbladnir.rawPowerState == RawPowerState.ReadyToReceivePower)
            {
                selectedPopup.Display(TypePopup.impossibleInfo, invalidReasonHeader + MSG.GetSentence("skidWaitForEnergyInput"));
                return false;
            }
            // The sea-safety check applies only when IsMater is true, the linked guide's territory
            // is reseau and scLyoko is created. Inside that case, an empty ship blocks only when
            // autopilot is off, while a ship that is not empty blocks whatever the autopilot
            // setting.
            if (VarG.skidbladnir.IsMater())
            {
                if (VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.reseau)
                {
                    if (VarG.scLyoko.GetStatus() == VirtualBuildStatus.created)
                    {
                        if (VarG.skidbladnir.IsFullyEmpty())
                        {
                            if (!VarG.skidbladnir.autopilot)
                            {
                                selectedPopup.Display(TypePopup.impossibleInfo, invalidReasonHeader + MSG.GetPopupSentence("skidNotSafeInSeaUseAP"));
                                return false;
                            }
                        }
                        else
                        {
                            selectedPopup.Display(TypePopup.impossibleInfo, invalidReasonHeader + MSG.GetPopupSentence("skidNotSafeInSeaWithLW"));
                            return false;
                        }
                    }
                }
            }
            // An open Fenleren window blocks the skip, whether or not it is doing anything.
            if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen())
            {
                selectedPopup.Display(TypePopup.impossibleInfo, invalidReasonHeader + MSG.GetWord("fenlerenInUse"));
                return false;
            }
            if (ProgramsF.GetA_SC<PrgXanaTerrestre>().IsOpen())
            {
                selectedPopup.Display(TypePopup.impossibleInfo, invalidReasonHeader + MSG.GetPopupSentence("cannotAccelerateTime"));
                return false;
            }
            // Alerts other than lockdown block the skip. An alert that this check does not count
            // is allowed through to the stop call at the end.
            if (MissionManager.HasAlertsOtherThanLockdown())
            {
                selectedPopup.Display(TypePopup.impossibleInfo, invalidReasonHeader + MSG.GetPopupSentence("unresolvedAlertsLeft"));
                return false;
            }
            // The skip is also refused on any day where the agenda reports that an automatic Earth
            // attack can happen.
            if (AgendaDisplay.CanAutoEarthAttackToday())
            {
                selectedPopup.Display(TypePopup.impossibleInfo, invalidReasonHeader + MSG.GetSentence("xanaIsAboutToAttack"));
                return false;
            }
            // All checks have passed at this point, so any alert still present is stopped before
            // returning; given the earlier check, it can only be one that
            // HasAlertsOtherThanLockdown did not count.
            if (MissionManager.HasAnyAlert())
                MissionManager.StopIt(false);


            // True only reports that no condition blocks the skip; this method does not carry out
            // the skip itself.
            return true;
        }
    }
}
