/*
 * Drives the agenda overlay where the player plans a study, code or research session by choosing
 * one location and one subject. Setup stores the purpose and item tag that Show then reads to fill
 * the two button listers, so it has to run first. Selection callbacks record the study and code
 * choices in per-purpose string fields, then refresh the warning text, the launch button and the
 * meter previews. Those fields are not cleared on Show or Hide, so Show re-clicks the last saved
 * pair when it is still listed. OnLaunchBtnClick fades the screen out, closes the agenda and hands
 * the choice to WorkingSequence.Call.
 */
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using System.Collections.Generic;
using System.Linq;

using IFSCL.Programs;

using UnityEngine;
using TMPro;
using DG.Tweening;

namespace IFSCL.UI
{
    /// <summary>
    /// L'overlay agenda méthode nouvelle version (MULTIPLES CHOIX)
    /// </summary>
    public class AgendaMultipleOverlay : AgendaWaitOverlay
    {
        #region STATIC
        /// <summary>
        /// Static access point set in Awake, so it holds whichever instance awoke last.
        /// </summary>
        public static AgendaMultipleOverlay Instance;
        #endregion

        #region INTERNALS
        /// <summary>
        /// Lists the candidate subjects, which are inventory items for study or code and research
        /// subjects for research.
        /// </summary>
        public ButtonLister buttonLister_subjects;
        public ButtonLister buttonLister_locations;
        /// <summary>
        /// Chosen by Setup and read by Show, the selection callbacks, the meter preview and the
        /// launch step.
        /// </summary>
        public DestinationPurpose destinationPurpose;
        /// <summary>
        /// Filter passed to InventoryManager.GetPossessedItemList when Show builds the study or
        /// code subject list.
        /// </summary>
        public ItemTag currentItemTag;
        /// <summary>
        /// Shown by Show only when the study or code subject list ends up empty; the research path
        /// never shows it.
        /// </summary>
        public GameObject nothingToDo;
        public TextMeshProUGUI nothingToDoTXT;
        /// <summary>
        /// The four saved strings keep the last choice for each mode, with "" meaning nothing
        /// saved; locations are stored as their ToString text.
        /// </summary>
        public string planCodeSavedLoc = "";
        public string planCodeSavedSubject = "";
        public string planStudySavedLoc = "";
        public string planStudySavedSubject = "";
        public UiMeterType uiMeterPurpose;
        #endregion

        #region PROPRIETIES
        /// <summary>
        /// Raccourci vers l'instance singleton qui gère le système de mètres horizontaux
        /// </summary>
        public UiMeterGroup uiMeterGroup => AgendaDisplay.instance.uiMeterGroup;
        #endregion

        /// <summary>
        /// Only registers the singleton.
        /// </summary>
        public override void Awake()
        {
            Instance = this;
        }

        #region REPEATED CALLED METHODS

        /// <summary>
        /// Uses the same mission and XANA-code checks as UpdateBtnAndWarning, so a refusal here
        /// matches the warning on screen.
        /// </summary>
        public bool CanStart()
        {
            // Any mission state, or the SC XANA code program anticipating an attack, blocks the
            // start before the selection is even checked.
            if (MissionManager.started || MissionManager.isStarting || ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.SC).IsAnticipatingAttack())
            {
                //On est en mission
                return false;
            }

            return IsThereMinimumSelected();
        }
        #endregion

        #region REFRESH COLORS
        /// <summary>
        /// Picks one warning in priority order: the mission warning first, then the
        /// missing-selection warning, otherwise it clears the message.
        /// </summary>
        private void UpdateBtnAndWarning()
        {
            if (MissionManager.started || MissionManager.isStarting || ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.SC).IsAnticipatingAttack())
            {
                //On est en mission
                AgendaDisplay.instance.waitWidget.warningMsg.SetActive(true);
                AgendaDisplay.instance.waitWidget.warningMsgTXT.text = MSG.GetSentence("cannotStartSessionBcMissionWarning").UppercaseFirst();
            }
            else if (!IsThereMinimumSelected())
            {
                //On ne peut pas démarrer l'activité
                AgendaDisplay.instance.waitWidget.warningMsg.SetActive(true);
                AgendaDisplay.instance.waitWidget.warningMsgTXT.text = MSG.GetSentence("cannotStartSessionWarning").UppercaseFirst();
            }
            else
            {
                AgendaDisplay.instance.waitWidget.warningMsg.SetActive(false);
                AgendaDisplay.instance.waitWidget.warningMsgTXT.text = "";
            }

            // Runs in every branch so the launch button follows the warning state.
            AgendaDisplay.instance.UpdateLaunchClockBtn();
        }

        /// <summary>
        /// Previews how much of each meter the planned session would use.
        /// </summary>
        private void UpdateMetersRequest()
        {
            //Déterminer l'effort que va demander cette session
            float pendingInspirationConsumption = 0;
            float pendingVitalityConsumption = 0;
            float pendingDiscretionConsumption = 0;

            // The location count is read from the locations lister. When either selection
            // is empty, every cost stays 0 and the gauges hide.
            if (buttonLister_subjects.GetSelectedSubject().Length != 0
                && buttonLister_locations.GetSelectedLocation().Length != 0)
            {
                // Only inspiration gets a cost, taken from the current game-balance value for the
                // mode; research and other purposes keep every cost at 0.
                switch (destinationPurpose)
                {
                    case DestinationPurpose.planStudySession:
                        //Mode Etude

                        //Calculer l'inspiration requise pour cette session d'étude
                        pendingInspirationConsumption =
                            GameBalanceList.GetREF(GameBalanceType.studySessionInspirationCost, false).GetCurrentValue();
                        break;
                    case DestinationPurpose.planCodeSession:
                        //Mode Code
                        //Calculer l'inspiration requise pour cette session de codage
                        pendingInspirationConsumption =
                            GameBalanceList.GetREF(GameBalanceType.codeSessionInspirationCost, false).GetCurrentValue();
                        break;
                    default:
                        break;
                }

            }

            // Gauges take a fraction of 8 units, so a cost of 2 shows as 2 / 8 = 0.25 and a cost
            // of 8 fills the gauge.
            uiMeterGroup.inspirationMeter.gauge.ShowOrHideRequest(pendingInspirationConsumption / 8f, true);
            uiMeterGroup.discretionMeter.gauge.ShowOrHideRequest(pendingDiscretionConsumption / 8f, true);
            uiMeterGroup.vitalityMeter.gauge.ShowOrHideRequest(pendingVitalityConsumption / 8f, true);
            //Désactiver les requêtes qui ne sont pas sollicitées
            uiMeterGroup.discretionMeter.SetVisibility(pendingDiscretionConsumption != 0);
            uiMeterGroup.inspirationMeter.SetVisibility(pendingInspirationConsumption != 0);
            uiMeterGroup.vitalityMeter.SetVisibility(pendingVitalityConsumption != 0);
        }
        #endregion

        #region SHOW & HIDE METHODS
        /// <summary>
        /// Rebuilds both lists for the current purpose, then restores the saved choice for study
        /// and code.
        /// </summary>
        public override void Show()
        {
            gameObject.SetActive(true);
            nothingToDo.SetActive(false);
            // The message key is built from the enum name, for example
            // "nothingToDo_planStudySession".
            nothingToDoTXT.text = MSG.GetSentence("nothingToDo_" + destinationPurpose.ToString());
            LocationProperty[] locations;

            List<InventoryItemInstance> inventorySubjects;

            switch (destinationPurpose)
            {

                case DestinationPurpose.planStudySession:
                case DestinationPurpose.planCodeSession:
                    // Study and code share one location list, limited to locations whose
                    // CanStudyOrCodeNow returns true.
                    locations = LocConfig.loaded.Where(x => x.CanStudyOrCodeNow()).Select(x => x.location).ToArray();

                    // The true flag marks these callbacks as location events, so they update the
                    // saved location rather than the saved subject.
                    buttonLister_locations.Populate(
                        locations,
                        (btl) => SaveSubjectAndUpdate(btl, destinationPurpose, true),
                        (btl) => RemoveSubjectAndUpdate(btl, destinationPurpose, true)
                        );

                    inventorySubjects = new List<InventoryItemInstance>();

                    foreach (var item in InventoryManager.GetPossessedItemList(currentItemTag))
                    {
                        switch (destinationPurpose)
                        {
                            case DestinationPurpose.planStudySession:
                                // A study subject must have the study feature and not be studied
                                // yet.
                                if (item.item.hasStudyFeature == true && item.isStudied == false)
                                {
                                    inventorySubjects.Add(item);
                                }
                                break;
                            case DestinationPurpose.planCodeSession:
                                // A code subject needs a SoftwareCode entry for its program code
                                // type whose status is still needsCodeSession.
                                if (SoftwareCode.GetByEnum(item.item.programCodeType, true) != null &&
                                    SoftwareCode.GetByEnum(item.item.programCodeType, false).codingStatus == CodingStatus.needsCodeSession)
                                {
                                    inventorySubjects.Add(item);
                                }
                                break;
                            default:
                                break;
                        }
                    }

                    // The subject lister is still populated even when empty, so the message
                    // appears above an empty list.
                    if (inventorySubjects.Count == 0)
                    {
                        nothingToDo.SetActive(true);
                    }

                    buttonLister_subjects.Setup(BtnListerType.unique, BtnListerObjectType.inventoryItem);
                    buttonLister_subjects.Populate(
                        inventorySubjects.ToArray(),
                        (btl) => SaveSubjectAndUpdate(btl, destinationPurpose, false),
                        (btl) => RemoveSubjectAndUpdate(btl, destinationPurpose, false)
                        );
                    break;
                // Research callbacks only refresh the warning: no choice is saved, so no preset is
                // restored and the meter preview is not refreshed.
                case DestinationPurpose.planResearchSession:
                    //MODE RECHERCHE
                    //On affiche une série de localisations de recherche
                    locations = LocConfig.loaded.Where(x => x.canResearch).Select(x => x.location).ToArray();
                    //On affiche une série de sujets de recherche
                    buttonLister_locations.Populate(
                        locations,
                        (_) => UpdateBtnAndWarning(),
                        (_) => UpdateBtnAndWarning()
                        );
                    ISequenceFile[] researchSubjects = ResearchSubject.liste.ToArray<ISequenceFile>();
                    buttonLister_subjects.Setup(BtnListerType.unique, BtnListerObjectType.researchSubject);
                    buttonLister_subjects.Populate(
                        researchSubjects,
                        (a) => UpdateBtnAndWarning(),
                        (a) => UpdateBtnAndWarning()
                        );
                    break;
                default:
                    break;
            }

            //APPLICATION DU PRESET, si on y avait déjà participé.

            switch (destinationPurpose)
            {
                case DestinationPurpose.planStudySession:
                    // Reselection goes through the button's own OnClick, as a player click would;
                    // a saved entry no longer offered, such as an item studied since, leaves that
                    // side unselected.
                    if (planStudySavedSubject != "" && buttonLister_subjects.GetInList_Subject(planStudySavedSubject) != null)
                    {
                        buttonLister_subjects.GetInList_Subject(planStudySavedSubject).OnClick();
                    }

                    // The location is restored after the subject, each independently, so one can
                    // come back without the other.
                    if (planStudySavedLoc != "" && buttonLister_locations.GetInList_Location(planStudySavedLoc) != null)
                    {
                        buttonLister_locations.GetInList_Location(planStudySavedLoc).OnClick();
                    }
                    break;
                case DestinationPurpose.planCodeSession:
                    if (planCodeSavedSubject != "" && buttonLister_subjects.GetInList_Subject(planCodeSavedSubject) != null)
                    {
                        buttonLister_subjects.GetInList_Subject(planCodeSavedSubject).OnClick();
                    }

                    if (planCodeSavedLoc != "" && buttonLister_locations.GetInList_Location(planCodeSavedLoc) != null)
                    {
                        buttonLister_locations.GetInList_Location(planCodeSavedLoc).OnClick();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Resetting the meter group stops the cost preview from staying visible after the overlay
        /// closes.
        /// </summary>
        public override void Hide(bool direct = false)
        {
            uiMeterGroup.ResetToDefault();
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Launches with the first selected location and subject and aborts silently when the
        /// subject text is empty.
        /// </summary>
        public override void OnLaunchBtnClick()
        {
            LocationProperty location = buttonLister_locations.GetSelectedLocation()[0];
            string subject = buttonLister_subjects.GetSelectedSubject()[0];

            if (subject == "")
            {
                return;
            }

            //On lance le fondu en blanc
            MenuBasePause.pauseInstance.fadeAgenda.alpha = 0;
            MenuBasePause.pauseInstance.fadeAgenda.gameObject.SetActive(true);
            MenuBasePause.pauseInstance.fadeAgenda.gameObject.transform.SetAsLastSibling();
            // Fades to opaque over one second; SetUpdate(true) runs the tween independently of
            // Time.timeScale, so it progresses even while game time is stopped.
            MenuBasePause.pauseInstance.fadeAgenda.DOFade(1, 1).SetUpdate(true).OnComplete(() =>
            {
                // Once fully white, the steps switch to a dark fade, close the agenda, lift its
                // freeze time, hide the white overlay and only then start the session.
                FadeManager.instance.DoFadeIn(FadeType.Dark, 0f, null);
                //A partir d'ici, l'agenda est terminé.
                AgendaDisplay.instance.HideOverlay(true);
                //On supprime le freeze time de l'agenda
                GameSceneTime.DisableFreezeTime_Start(false);
                MenuBasePause.pauseInstance.fadeAgenda.gameObject.SetActive(false);
                //On applique l'action
                WorkingSequence.Call(location, destinationPurpose, subject, -1);
            });
        }
        #endregion


        /// <summary>
        /// Clears a saved choice only when it matches the deselected button, so deselecting another
        /// entry keeps the saved one.
        /// </summary>
        private void RemoveSubjectAndUpdate(ButtonListerObject btl, DestinationPurpose _destinationPurpose, bool isLocation)
        {
            switch (_destinationPurpose)
            {
                case DestinationPurpose.planStudySession:
                    if (isLocation == true)
                    {
                        // Compares with the same ToString form that SaveSubjectAndUpdate stores.
                        if (planStudySavedLoc == btl.location.ToString())
                        {
                            planStudySavedLoc = "";
                        }
                    }
                    else
                    {
                        if (planStudySavedSubject == btl.subjectName)
                        {
                            planStudySavedSubject = "";
                        }
                    }
                    break;
                case DestinationPurpose.planCodeSession:
                    if (isLocation == true)
                    {
                        if (planCodeSavedLoc == btl.location.ToString())
                        {
                            planCodeSavedLoc = "";
                        }
                    }
                    else
                    {
                        if (planCodeSavedSubject == btl.subjectName)
                        {
                            planCodeSavedSubject = "";
                        }
                    }
                    break;
                default:
                    break;
            }

            // Refresh runs for every purpose, even where nothing is saved.
            UpdateBtnAndWarning();
            UpdateMetersRequest();
        }


        /// <summary>
        /// Overwrites the saved location or subject for study and code, so the latest click wins;
        /// other purposes only refresh.
        /// </summary>
        private void SaveSubjectAndUpdate(ButtonListerObject btl, DestinationPurpose _destinationPurpose, bool isLocation)
        {
            switch (_destinationPurpose)
            {
                case DestinationPurpose.planStudySession:
                    if (isLocation == true)
                    {
                        planStudySavedLoc = btl.location.ToString();
                    }
                    else
                    {
                        planStudySavedSubject = btl.subjectName;
                    }
                    break;
                case DestinationPurpose.planCodeSession:
                    if (isLocation == true)
                    {
                        planCodeSavedLoc = btl.location.ToString();
                    }
                    else
                    {
                        planCodeSavedSubject = btl.subjectName;
                    }
                    break;
                default:
                    break;
            }

            UpdateBtnAndWarning();
            UpdateMetersRequest();
        }

        /// <summary>
        /// Must run before Show; itemTag defaults to ItemTag.NONE.
        /// </summary>
        public void Setup(DestinationPurpose dp, ItemTag itemTag = ItemTag.NONE)
        {
            destinationPurpose = dp;
            currentItemTag = itemTag;
        }

        /// <summary>
        /// True only when at least one subject and one location are selected.
        /// </summary>
        public bool IsThereMinimumSelected()
        {
            return buttonLister_subjects.GetTotalSelected() > 0 && buttonLister_locations.GetTotalSelected() > 0;
        }

        /// <summary>
        /// Returns the slot gap a session would take, or 0 when either selection is empty or the
        /// purpose is not study or code.
        /// </summary>
        public int GetUnitSlotGapRequest()
        {
            int unitGap = 0;

            if (buttonLister_subjects.GetSelectedSubject().Length != 0
                && buttonLister_locations.GetSelectedLocation().Length != 0)
            {
                switch (destinationPurpose)
                {
                    case DestinationPurpose.planStudySession:
                        // The cast truncates the balance value, so 2.7 becomes 2.
                        unitGap = (int)GameBalanceList.GetREF(GameBalanceType.studySessionUnitGapRequest, false).GetCurrentValue();
                        break;
                    case DestinationPurpose.planCodeSession:
                        unitGap = (int)GameBalanceList.GetREF(GameBalanceType.codeSessionUnitGapRequest, false).GetCurrentValue();
                        break;
                    default:
                        break;
                }
            }

            return unitGap;
        }

        #region DEBUG
        /// <summary>
        /// Writes the first selected location and subject to the Unity console.
        /// </summary>
        public void PrintSubject()
        {
            if (buttonLister_subjects.GetSelectedLocation().Length != 0)
            {
                Debug.Log(buttonLister_locations.GetSelectedLocation()[0]);
            }
            if (buttonLister_subjects.GetSelectedSubject().Length != 0)
            {
                Debug.Log(buttonLister_subjects.GetSelectedSubject()[0]);
            }
        }

        #endregion
    }
}
