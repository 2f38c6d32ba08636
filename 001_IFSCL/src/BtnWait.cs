/*
 * Drives one agenda button whose icon colour doubles as its enabled flag: Update recolours the
 * icon every frame from the game mode, the purpose and story lock constants, and the hover and
 * click handlers then read that colour instead of re-checking the locks. Hovering hands the agenda
 * display either the purpose or the "noTime" sentence, leaving hides it, and a click opens the
 * pause menu's agenda overlay for the purpose unless the button is blocked. For example, in Story
 * with planStudySession and studyBookLocked on, the icon turns grey, hovering shows "noTime" and a
 * click does nothing.
 */
using IFSCL.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace IFSCL
{
    public class BtnWait : MonoBehaviour, IPointerClickHandler, IEventSystemHandler, IPointerEnterHandler, IPointerExitHandler
    {
        public void OnPointerEnter(PointerEventData eventData)
        {
            // Every branch makes the same choice from the icon colour, so whatever colour Update
            // last set decides which hover text appears.
            if (VarG.gameMode == GameMode.Story)
            {
                if (this.icon.color == Color.white)
                {
                    this.agendaDisplay.ShowWaitHover(this.purpose);
                    return;
                }

                this.agendaDisplay.ShowWaitHover_NotYet(MSG.GetSentence("noTime"));
                return;
            }
            else if (this.purpose == DestinationPurpose.planMission)
            {
                if (this.icon.color == Color.white)
                {
                    this.agendaDisplay.ShowWaitHover(this.purpose);
                    return;
                }

                this.agendaDisplay.ShowWaitHover_NotYet(MSG.GetSentence("noTime"));
                return;
            }
            else
            {
                if (this.icon.color == Color.white)
                {
                    this.agendaDisplay.ShowWaitHover(this.purpose);
                    return;
                }

                this.agendaDisplay.ShowWaitHover_NotYet(MSG.GetSentence("noTime"));
                return;
            }
        }

        public void Awake()
        {
            // The hint starts hidden; afterwards only Show_hint and Hide_hint toggle it.
            this.hint.SetActive(false);
        }

        public void Show_hint()
        {
            this.hint.SetActive(true);
        }

        public void Hide_hint()
        {
            this.hint.SetActive(false);
        }

        public void Update()
        {
            // Before scene initialisation finishes or while restarting, the icon keeps its
            // previous colour, so hover and click act on that earlier state.
            if (!GameScene.initEnd || RAZ.restarting)
            {
                return;
            }

            if (VarG.gameMode == GameMode.Story)
            {
                // Each planning purpose is greyed while its matching story constant reports on,
                // and whitened as soon as it is off.
                switch (this.purpose)
                {
                    case DestinationPurpose.planCodeSession:
                        if (StoryConstantList.GetREF(StoryConstantType.codeProgramLocked).IsOn())
                        {
                            this.icon.color = Color.grey;
                            return;
                        }

                        this.icon.color = Color.white;
                        return;

                    case DestinationPurpose.planStudySession:
                        if (StoryConstantList.GetREF(StoryConstantType.studyBookLocked).IsOn())
                        {
                            this.icon.color = Color.grey;
                            return;
                        }

                        this.icon.color = Color.white;
                        return;

                    case DestinationPurpose.planResearchSession:
                        if (StoryConstantList.GetREF(StoryConstantType.researchSubjectLocked).IsOn())
                        {
                            this.icon.color = Color.grey;
                            return;
                        }

                        this.icon.color = Color.white;
                        return;

                    case DestinationPurpose.planMission:
                        if (StoryConstantList.GetREF(StoryConstantType.menuCreateMissionLocked).IsOn())
                        {
                            this.icon.color = Color.grey;
                            return;
                        }

                        this.icon.color = Color.white;
                        return;

                    // Any other purpose leaves the colour as it was, so it keeps whatever colour
                    // the Image already had.
                    default:
                        return;
                }
            }
            else if (!UnityEngine.Application.isEditor && this.purpose != DestinationPurpose.planMission)
            {
                this.icon.color = Color.grey;
                return;
            }

            this.icon.color = Color.white;
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            this.agendaDisplay.HideWaitHover();
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (VarG.gameMode == GameMode.Story)
            {
                // Story mode relies on the colour set by Update, so a white icon falls through to
                // open the overlay.
                if (this.icon.color == Color.grey)
                {
                    return;
                }
            }
            else if (this.purpose != DestinationPurpose.planMission && !UnityEngine.Application.isEditor)
            {
                PopupManager.DisplayImpossible(TypePopup.futurePart, "", null, null);
                return;
            }
            MenuBasePause.pauseInstance.ShowAgendaOverlay(this.purpose, false);
        }

        public DestinationPurpose purpose;

        public AgendaDisplay agendaDisplay;

        public Image icon;

        public GameObject hint;
    }
}
