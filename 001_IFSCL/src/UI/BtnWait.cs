/*
 * Agenda button for one DestinationPurpose that opens the agenda overlay on click and shows a
 * hover hint. Update recolours the icon every frame from story lock constants or the game mode.
 * The pointer handlers then read that colour as the button's enabled state: white means available,
 * grey means not. The stayInPosition button instead toggles a skip-time flag and shows it through
 * icon transparency.
 */
using IFSCL.Database;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace IFSCL.UI
{
    public class BtnWait : MonoBehaviour, IPointerClickHandler, IEventSystemHandler, IPointerEnterHandler, IPointerExitHandler
    {
        public DestinationPurpose purpose;
        public AgendaDisplay agendaDisplay;
        public Image icon;

        public GameObject hint;

        /// <summary>
        /// Outside the editor the stayInPosition button is deactivated at start, so in builds it
        /// never receives pointer events or Update calls.
        /// </summary>
        public void Awake()
        {

            hint.SetActive(false);

            if (purpose == DestinationPurpose.stayInPosition && !Application.isEditor)
            {
                this.gameObject.SetActive(false);
            }
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            agendaDisplay.HideWaitHover();
        }

        /// <summary>
        /// stayInPosition shows no hover. For every other purpose, a white icon shows the normal
        /// wait hover, and any other colour shows the 'noTime' sentence instead.
        /// </summary>
        public void OnPointerEnter(PointerEventData eventData)
        {

            if (purpose == DestinationPurpose.stayInPosition)
            {
                return;
            }

            if (VarG.gameMode == GameMode.Story)
            {
                if (icon.color == Color.white)
                {
                    agendaDisplay.ShowWaitHover(purpose);
                }
                else
                {
                    agendaDisplay.ShowWaitHover_NotYet(MSG.GetSentence("noTime"));
                }

                return;
            }

            if (purpose == DestinationPurpose.planMission)
            {
                if (icon.color == Color.white)
                {
                    agendaDisplay.ShowWaitHover(purpose);
                }
                else
                {
                    agendaDisplay.ShowWaitHover_NotYet(MSG.GetSentence("noTime"));
                }
            }
            else
            {
                if (icon.color == Color.white)
                {
                    agendaDisplay.ShowWaitHover(purpose);
                }
                else
                {
                    agendaDisplay.ShowWaitHover_NotYet(MSG.GetSentence("noTime"));
                }
            }


        }

        /// <summary>
        /// stayInPosition toggles skipTimeStayInPosition except in story mode, and never opens the
        /// overlay.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {

            if (purpose == DestinationPurpose.stayInPosition)
            {
                if (VarG.gameMode != GameMode.Story)
                {
                    VarG.otherData.skipTimeStayInPosition = !VarG.otherData.skipTimeStayInPosition;
                }

                return;
            }

            // In story mode only a grey icon, set by Update from the lock constants, blocks the
            // click. Outside story mode, builds allow only planMission and show the 'futurePart'
            // popup for other purposes, while the editor lets every purpose through.
            if (VarG.gameMode == GameMode.Story)
            {
                if (icon.color == Color.grey)
                {
                    return;
                }
            }
            else
            {
                if (purpose != DestinationPurpose.planMission)
                {
                    if (!Application.isEditor)
                    {
                        PopupManager.DisplayImpossible(TypePopup.futurePart);
                        return;
                    }
                }

            }

            MenuBasePause.pauseInstance.ShowAgendaOverlay(purpose);


        }

        /// <summary>
        /// Waits until the scene has finished initialising and skips while a restart is in
        /// progress, so the lock constants and game data are not read before they are ready.
        /// </summary>
        public void Update()
        {
            if(!GameScene.initEnd || RAZ.restarting)
            {
                return;
            }

            // Each planning purpose is grey while its lock constant is on. Any other purpose keeps
            // its current colour in story mode.
            if (VarG.gameMode == GameMode.Story)
            {
                switch (purpose)
                {
                    case DestinationPurpose.planCodeSession:
                        if (StoryConstantList.GetREF(StoryConstantType.codeProgramLocked).IsOn())
                        {
                            icon.color = Color.grey;
                        }
                        else
                        {
                            icon.color = Color.white;
                        }
                        break;

                    case DestinationPurpose.planStudySession:

                        if (StoryConstantList.GetREF(StoryConstantType.studyBookLocked).IsOn())
                        {
                            icon.color = Color.grey;
                        }
                        else
                        {
                            icon.color = Color.white;
                        }
                        break;

                    case DestinationPurpose.planResearchSession:

                        if (StoryConstantList.GetREF(StoryConstantType.researchSubjectLocked).IsOn())
                        {
                            icon.color = Color.grey;
                        }
                        else
                        {
                            icon.color = Color.white;
                        }
                        break;

                    case DestinationPurpose.planMission:

                        if (StoryConstantList.GetREF(StoryConstantType.menuCreateMissionLocked).IsOn())
                        {
                            icon.color = Color.grey;
                        }
                        else
                        {
                            icon.color = Color.white;
                        }
                        break;



                    default:
                        break;
                }
            }
            else
            {
                // Outside story mode, builds grey out every purpose except planMission, matching
                // the popup shown by OnPointerClick. The editor keeps all of them white.
                if (!Application.isEditor && purpose != DestinationPurpose.planMission)
                {
                    icon.color = Color.grey;
                }
                else
                {
                    icon.color = Color.white;
                }

            }

            // Full opacity signals that skipping is on, and 0.1 that it is off.
            if (purpose == DestinationPurpose.stayInPosition)
            {
                if (VarG.otherData.skipTimeStayInPosition)
                {
                    icon.SetTransparency(1);
                }
                else
                {
                    icon.SetTransparency(0.1f);
                }
            }
        }
    }
}
