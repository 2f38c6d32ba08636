/*
 * Shows one gameplay alert as a UI bar: whether it is visible follows a per-alert-type condition
 * read from global game state, and its text is a localized message looked up under "alert_" plus
 * the enum name. Setup configures a bar from a GameplayAlertREF record, and DoCheck re-evaluates
 * GetCondition and switches the GameObject on or off through Display. On each off-to-on
 * transition, Display asks RealWorldCanvas for a quick alert and updates MissionManager flags.
 * Fake hiding is a separate layer: it fades a bar out while leaving it active, and
 * OnAlertsBarChanged reapplies it to every bar in QuickAlertsManager. The same component also
 * serves as a corner notification and shows a tooltip on hover.
 */
using UnityEngine;
using TMPro;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace IFSCL.UI {
public class AlertBar : MonoBehaviour {
    public GameObject timeContainer;
        public TextMeshProUGUI orderTxt;
        /// <summary>
        /// Selects the condition, the localization keys and the tooltip, and is assigned by Setup
        /// or DisplayAsCornerNotif.
        /// </summary>
        public GameplayAlertType tooltipType;
        [HideInInspector]
        public ReadmeCat readmeCatLinked;
        /// <summary>
        /// Optional and null-checked in Setup; it is shown only when running in the editor.
        /// </summary>
        public GameObject shields;

        public Vector3 tooltipOffset = Vector3.zero;

        /// <summary>
        /// Toggled from the reference's timeLimit in Setup only; DisplayAsCornerNotif does not
        /// touch it.
        /// </summary>
        public GameObject sandclockPart;
        /// <summary>
        /// Fake hiding works through this group's alpha rather than by deactivating the GameObject.
        /// </summary>
        public CanvasGroup canvasGroup;
        /// <summary>
        /// Every call to Display turns this off, while corner mode turns it on for alert types that
        /// would be fake-hidden.
        /// </summary>
        public GameObject hiddenInfo;

#region BASIC DISPLAY MANAGER

        /// <summary>
        /// Refreshes the localized label, for example useRttp reads key "alert_useRttp" with its
        /// first letter uppercased; crisisLockdown is skipped, so its text is left as it is.
        /// </summary>
        public void TranslateTextTest()
        {
            if (tooltipType == GameplayAlertType.crisisLockdown)
            {
                return;
            }

            orderTxt.text = StringExtensions.UppercaseFirst(MSG.GetAlert("alert_" + tooltipType.ToString()));
        }

        public void CheckFakeHide()
        {
            if(ShouldbeFakeHide(tooltipType))
            {
                DoFakeHide(true);
            }
            else 
            {
                DoFakeHide(false);
            }
        }

        /// <summary>
        /// A devirtLw alert is suppressed while any XANA tower counts as active, whether on Lyoko
        /// or on Replika, but aelitaEvenSaferTower is suppressed only for a Lyoko tower. Every
        /// other type returns false.
        /// </summary>
        public static bool ShouldbeFakeHide(GameplayAlertType alertType)
        {
            if(alertType == GameplayAlertType.devirtLw)
            {
                if(activeLyokoXanaTower || activeReplikaXanaTower)
                {
                    return true;
                }
            }

            if(alertType == GameplayAlertType.aelitaEvenSaferTower && activeLyokoXanaTower)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Alert types without a case here fall through to false, and defendSkidCytato is
        /// hard-wired to false.
        /// </summary>
        public static bool GetCondition(GameplayAlertType alertType)
        {
            switch (alertType)
            {
                case GameplayAlertType.crisisLockdown:
                    // In Story mode, lockdown is shown only while other alerts exist; in every
                    // other mode it stays up for as long as the mission has started.
                    if(VarG.gameMode == GameMode.Story)
                    {
                        return MissionManager.HasAlertsOtherThanLockdown();
                    }
                    else 
                    {
                        return MissionManager.started;
                    }
                // The meteor danger check splits useRttp from useRttpMeteor, so at most one of the
                // two can be true at the same time.
                case GameplayAlertType.useRttp:
                return !activeLyokoXanaTower && !activeReplikaXanaTower && FenlerenCore.instance.isNeeded && RealMapItem.IsDanger(RealMapItemType.meteor) == false;
                case GameplayAlertType.useRttpMeteor:
                return !activeLyokoXanaTower && !activeReplikaXanaTower && FenlerenCore.instance.isNeeded && RealMapItem.IsDanger(RealMapItemType.meteor);
                case GameplayAlertType.completeLyokoMissionNoATK:
                return StoryConstantREF.GetByEnum(StoryConstantType.completeLyokoMission).IsOn();
                case GameplayAlertType.saveFrontierLw:
                return LyokoGuerrierUtils.IsThereInFront();
                case GameplayAlertType.findScrambledNavskid:
                return LyokoGuerrierUtils.IsThereInScrambledSignalNavskid();
                case GameplayAlertType.stabilizeLwHealth:
                return LyokoGuerrierUtils.IsThereDestabilized(true);
                case GameplayAlertType.protectDiaryDecypher:
                // The null check on tourDecryptage comes first, so the IsActivatedBy and timer
                // calls are only reached when it exists.
                return ProgramsF.GetA_SC<Programs.PrgJournalDecrypt>().tourDecryptage != null && ProgramsF.GetA_SC<Programs.PrgJournalDecrypt>().tourDecryptage.IsActivatedBy(Camp.JEREMIE) && ProgramsF.GetA_SC<Programs.PrgJournalDecrypt>().TDecryptage.IsRunning();
                case GameplayAlertType.issueOn5thSector:
                // This case and defendCore share the same enemy test and differ only on whether
                // the shell is connected.
                return VarG.scLyoko.IsShellConnected() == false && (LyokoGuideUtilities.IsThereEnemies_InCarthagePos(CarthagePos.coreRoom) || LyokoGuideUtilities.IsThereEnemies_TargettingCore());
                case GameplayAlertType.defendCore:
                return VarG.scLyoko.IsShellConnected() && (LyokoGuideUtilities.IsThereEnemies_InCarthagePos(CarthagePos.coreRoom) || LyokoGuideUtilities.IsThereEnemies_TargettingCore());
                case GameplayAlertType.defendCoreAnthozoa:
                return VarG.scLyoko.IsShellConnected() && VarG.scLyoko.core.IsDrained();
                case GameplayAlertType.deactivateLyokoTower:
                return activeLyokoXanaTower;
                case GameplayAlertType.deactivateReplikaTower:
                return activeReplikaXanaTower;
                case GameplayAlertType.repairSc:
                return SupercTemperature.instance != null && SupercTemperature.instance.GetWorkingCooldown()==false;
                // Returns false only when the lock is on, or when nobody is in the virtual world,
                // no scan is possible (procedure inactive or scan count at or below 0), nobody is
                // in a scanner and nobody is devirtualizing. Example: nobody virtualized,
                // procedure inactive, empty scanners, one warrior devirtualizing gives true.
                case GameplayAlertType.devirtLw:
                {
                    if(StoryConstantREF.GetByEnum(StoryConstantType.devirtLwAlertLocked).IsOn())
                    {
                        return false;
                    }

                    // This flag is true whenever Aelita is not bound to Earth, and it is passed as
                    // the first argument of the virtual-world check.
                    bool alls = !LyokoGuerrierUtils.aelitaBoundToEarth;
                    if(LyokoGuerrierUtils.IsThereInVirtualWorld(alls, true, null, false)==false)
                    {
                        if(GestionnaireProcedures.virt.IsActivated() == false || LyokoGuerrierUtils.GetScanCountNoHealth() <= 0)
                        {
                            if(LyokoGuerrierUtils.IsThereInScanner()==false)
                            {
                                return LyokoGuerrierUtils.IsThereInDevirt();
                            }
                        }
                    }

                    return true;
                }
                case GameplayAlertType.defendSkidCytato:
                return false;
                case GameplayAlertType.defendSkid:
                // Skidbladnir.instance is null-checked before IsMater, and the territory
                // comparison is evaluated only when enemies are in the garage with the Skid.
                return Skidbladnir.instance != null && Skidbladnir.instance.IsMater() && (LyokoGuideUtilities.IsThereEnemies_InGarageWithSkid() && Skidbladnir.instance.linkedLGuide.GetTerritoire() == VarG.carthageParam);
                case GameplayAlertType.defendSkidReplika:
                return Skidbladnir.instance != null && Skidbladnir.instance.IsMater() && (LyokoGuideUtilities.IsThereEnemies_AttackingSkid_OnReplikaGround() && Skidbladnir.instance.linkedLGuide.GetSuperc().IsReplika());
                case GameplayAlertType.defendSkidScyphozoa:
                return Skidbladnir.instance != null && Skidbladnir.instance.IsMater() && Skidbladnir.instance.IsSkidbladnirDrained();
                case GameplayAlertType.sectorBeingDestroyed:
                return VarG.scLyoko.IsThereSectorChangingStatus(false) && LyokoGuerrierUtils.IsThereInDestroyingSector();
                case GameplayAlertType.lwInMaze:
                return LyokoGuerrierUtils.IsThereAlliesInMaze();
                case GameplayAlertType.escapeSkidFromWorld:
                // The null check is on Skidbladnir.instance, while the territory is read through
                // VarG.skidbladnir.
                return Skidbladnir.instance != null && Skidbladnir.instance.IsMater() && VarG.skidbladnir.GetGuide().GetTerritoire().GetStatus() == VirtualBuildStatus.inDestruction;
                case GameplayAlertType.lwStuckInScanner:
                return LyokoGuerrierUtils.IsThereStuckInScanner();
                case GameplayAlertType.surviveAssaults:
                return !RealXanaIA.AreAllGone();
                case GameplayAlertType.incompleteDna:
                return LyokoGuerrierUtils.IsThereWithIncompleteDna();
                case GameplayAlertType.aelitaTempXanafied:
                return VarG.aelita.IsVirt() && VarG.aelita.controle == XanaControlStatus.Temporary;
                case GameplayAlertType.aelitaSafeTower:
                // The checks run in order and each one exits early: being in a tower already gives
                // false before the Replika and supercomputer tests are reached.
                if(LyokoGuerrierUtils.aelitaBoundToEarth)
                {
                    return false;
                }
                if(VarG.aelita.IsVirt() == false)
                {
                    return false;
                }
                else if(VarG.aelita.controle != XanaControlStatus.None)
                {
                    return false;
                }
                else if(VarG.aelita.GetGuide(true).inTour)
                {
                    return false;
                }
                else if(VarG.aelita.IsTranslatedOnReplika())
                {
                    return true;
                }
                else if(VarG.aelita.GetGuide(true).GetSuperc() != VarG.scLyoko && VarG.scLyoko.GetStatus() != VirtualBuildStatus.normal)
                {
                    return true;
                }
                else 
                {
                    return false;
                }
                // After the three disqualifying checks, any single danger sign gives true: not
                // alone in the tower, supersmoked, fall timer running, waiting in the sea for the
                // hopper, nested in "taldalor", or her tower under attack.
                case GameplayAlertType.aelitaEvenSaferTower:
                {
                    if(LyokoGuerrierUtils.aelitaBoundToEarth)
                    {
                        return false;
                    }

                    if(VarG.aelita.IsVirt()==false)
                    {
                        return false;
                    }

                    if(VarG.aelita.controle != XanaControlStatus.None)
                    {
                        return false;
                    }

                    if(VarG.aelita.IsAloneInTower(true)==false)
                    {
                        return true;
                    }

                    if(VarG.aelita.GetGuide(true).IsSupersmoked())
                    {
                        return true;
                    }

                    if(VarG.aelita.GetGuide(true).T_chute.IsRunning())
                    {
                        return true;
                    }

                    if(VarG.aelita.GetGuide(true).lgTransition == LgTransitions.waitInSeaForHopper)
                    {
                        return true;
                    }

                    if(VarG.aelita.GetGuide(true).IsNested())
                    {
                        if(VarG.aelita.GetGuide(true).nestedIN.nom == "taldalor")
                        {
                            return true;
                        }
                    }

                    if(LyokoGuideUtilities.IsThereEnemies_AttackingTowerLWisIn(VarG.aelita))
                    {
                        return true;
                    }

                    // Being targeted counts only when she is outside a tower; if nothing else
                    // applies, her battle state decides.
                    if(VarG.aelita.GetGuide(true).inTour==false)
                    {
                        if(LyokoGuideUtilities.IsThereEnemies_TargettingLW(VarG.aelita))
                        {
                            return true;
                        }
                    }

                    return VarG.aelita.GetGuide(true).battleProfile.inBattle;
                }
            }

            return false;
        }

        public void DoCheck()
        {
            Display(GetCondition(tooltipType));
            
            // The lockdown label is not overwritten from the alert key here, just as in
            // TranslateTextTest.
            if(tooltipType != GameplayAlertType.crisisLockdown)
            {
                orderTxt.text = StringExtensions.UppercaseFirst(MSG.GetAlert("alert_" + tooltipType.ToString()));
            }


            // A one-shot notice outside Story mode. It fires when the mission has fully started,
            // only lockdown remains, at least one alert has appeared since the start, and the
            // notice has not been shown yet. Display re-arms it whenever a new alert appears.
            if(VarG.gameMode != GameMode.Story && MissionManager.started && MissionManager.isStarting == false && MissionManager.HasAlertsOtherThanLockdown()==false && MissionManager.hasOneAlertSinceMissionStarted && !MissionManager.hasDisplayedNoMoreAlertsOnce)
            {
                RealWorldCanvas.instance.TryDisplayNoMoreAlerts();
                MissionManager.hasDisplayedNoMoreAlertsOnce = true;
            }
        }

        /// <summary>
        /// Comparing activeSelf before and after SetActive means the quick alert and the flag
        /// updates happen only on a hidden-to-shown change, not on every DoCheck while the bar
        /// stays visible.
        /// </summary>
        public void Display(bool _onOff)
        {
            hiddenInfo.gameObject.SetActive(false);
            bool  previousState = gameObject.activeSelf;
            gameObject.SetActive(_onOff);

            if(previousState == false && gameObject.activeSelf == true)
            {
                RealWorldCanvas.instance.TryDisplayQuickAlert(tooltipType);
                MissionManager.hasDisplayedNoMoreAlertsOnce = false;
                MissionManager.hasOneAlertSinceMissionStarted = true;
            }
        }
#endregion

#region CORNER NOTIF MANAGER

        /// <summary>
        /// Only fills content and hiddenInfo; it changes neither the active state nor the alpha,
        /// unlike Display and DoFakeHide.
        /// </summary>
        public void DisplayAsCornerNotif(GameplayAlertType _tooltipType)
        {
            Debug.Log("DisplayQuickAlert " + _tooltipType.ToString());
            if(ShouldbeFakeHide(_tooltipType))
            {
                hiddenInfo.SetActive(true);
            }
            else 
            {
                hiddenInfo.SetActive(false);
            }

            tooltipType = _tooltipType;
            readmeCatLinked = GameplayAlertREF.GetByEnum(_tooltipType).readmeCat;
            timeContainer.SetActive(GameplayAlertREF.GetByEnum(_tooltipType).timeLimit);
            orderTxt.text = StringExtensions.UppercaseFirst(MSG.GetAlert("alert_" + _tooltipType.ToString()));
        }

#endregion

        /// <summary>
        /// The tooltip opens only when the "alertDESCR_" text is non-empty or a readme category is
        /// linked; otherwise hovering does nothing.
        /// </summary>
        public void OnPointerEnter(BaseEventData bed)
        {
            if(MSG.GetAlert("alertDESCR_" + tooltipType.ToString()) != "" || readmeCatLinked != ReadmeCat.none)
            {
                RealWorldCanvas.instance.tooltip.Display(GetComponent<RectTransform>(), tooltipOffset, MSG.GetAlert("alertDESCR_" + tooltipType.ToString()), TooltipColor.red, readmeCatLinked, false, gameObject, true, false, false);
            }
        }

        /// <summary>
        /// Hides the tooltip without checking whether this bar opened it.
        /// </summary>
        public void OnPointerExit(UnityEngine.EventSystems.BaseEventData bed)
        {
            RealWorldCanvas.instance.tooltip.Hide(true);
        }

        
#region Utilities

        /// <summary>
        /// Also renames the GameObject, for example to "alertBar_defendCore". The none type clears
        /// the readme link, the timer and the label instead of looking up a reference.
        /// </summary>
        public void Setup(GameplayAlertREF _ref)
        {
            tooltipType = _ref.obj;
            sandclockPart.SetActive(_ref.timeLimit);
            name = "alertBar_" + _ref.obj.ToString();
            

            if(tooltipType==GameplayAlertType.none)
            {
                this.readmeCatLinked = ReadmeCat.none;
                timeContainer.SetActive(false);
                orderTxt.text = "";
            }
            else 
            {
                this.readmeCatLinked = GameplayAlertREF.GetByEnum(tooltipType).readmeCat;
                timeContainer.SetActive(GameplayAlertREF.GetByEnum(tooltipType).timeLimit);
                orderTxt.text = StringExtensions.UppercaseFirst(MSG.GetAlert("alert_" + tooltipType.ToString()));
            }

            if(Application.isEditor)
            {
                if(shields){
                    shields.SetActive(true);
                }
            }
            else 
            {
                if(shields){
                    shields.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Computed on every access from the tower state, so it is never cached between checks.
        /// </summary>
        public static bool activeLyokoXanaTower 
        {
            get
            {
                return Tour.IsThereActiveInsideLyoko(Camp.XANA);
            }
        }

        /// <summary>
        /// An active XANA tower outside Lyoko counts only while the Skidbladnir is in Replika.
        /// </summary>
        public static bool activeReplikaXanaTower 
        {
            get 
            {
                return Tour.IsThereActiveOutsideLyoko(Camp.XANA) && VarG.skidbladnir.IsInReplika();
            }
        }

        /// <summary>
        /// Must run after the alert set changes, because tower state alone does not refresh the
        /// fade of bars that are already shown.
        /// </summary>
        public static void OnAlertsBarChanged()
        {
            foreach(AlertBar tab in QuickAlertsManager.Instance.bars)
            {
                tab.CheckFakeHide();
            }
        }

        /// <summary>
        /// Needs a LayoutElement on the same GameObject. Setting ignoreLayout removes the faded bar
        /// from layout so the others close the gap, while the object stays active and DoCheck keeps
        /// working. The alpha checks skip the work when the requested state is already applied.
        /// </summary>
        public void DoFakeHide(bool onOff)
        {
            if(onOff)
            {
                if(canvasGroup.alpha != 0)
                {
                    canvasGroup.alpha = 0;
                    this.gameObject.GetComponent<LayoutElement>().ignoreLayout = true;
                }
            }
            else
            {
                if(canvasGroup.alpha != 1)
                {
                    canvasGroup.alpha = 1;
                    this.gameObject.GetComponent<LayoutElement>().ignoreLayout = false;
                }
            }
        }
#endregion
    }
}
