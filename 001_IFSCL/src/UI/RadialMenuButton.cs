/*
 * One button of the radial menu: it holds the action it stands for and its icon, dims when
 * unavailable, and handles pointer enter, exit and click forwarded through its Custom methods.
 * Enter shows a label through RadialMenuV2 and, if available, highlights the button and writes its
 * action into the shared static hoveredButton. Exit resets both. Click acts on hoveredButton, not
 * on this button's own value.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
 
namespace IFSCL.UI
{
    [RequireComponent(typeof(Animator))]
    public class RadialMenuButton : MonoBehaviour
    {

        [SerializeField]
        public Image icon;

        [SerializeField]
        public Image bg;

        [SerializeField] 
        public CanvasGroup canvasGroup;

        /// <summary>
        /// Set by Desactiver and cleared by Activer. An unavailable button still shows its label on
        /// hover, but it never becomes hoveredButton.
        /// </summary>
        public bool indispo = false;

        public RadialButton radialButton;

        public void Start()
        {
            bg.color = Color.black;
        }

        public void Desactiver()
        {
            canvasGroup.alpha = 0.3f;
            indispo = true;
        }

        public void Setup(RadialButton radialBtn, Sprite _sp)
        {
            radialButton = radialBtn;
            icon.sprite = _sp;
        }

        public void Activer()
        {
            canvasGroup.alpha = 1f;
            indispo = false;
        }

        public void ClearContent()
        {
            bg.color = Color.black;
        }

        /// <summary>
        /// True only for the create-mission button while MissionManager reports an alert. It is
        /// then labelled as ending the mission.
        /// </summary>
        public bool IsEndMissionButton()
        {
            return radialButton == RadialButton.createMission && MissionManager.HasAnyAlert();
        }


        #region Radial Menu Event Functions

        public void CustomOnPointerExit()
        {
            bg.color = Color.black;
            RadialMenuV2.instance.DisplayText("", true, false);
            RadialMenuV2.hoveredButton = RadialButton.none;
        }
        public void CustomOnPointerEnter()
        {
            if(radialButton == RadialButton.none)
            {
                return;
            }

            if (IsEndMissionButton())
            {
                // The third DisplayText argument is true only when an alert other than lockdown
                // exists.
                if (MissionManager.HasAlertsOtherThanLockdown())
                {
                    RadialMenuV2.instance.DisplayText(MSG.GetWord("endMission"), indispo, true);
                }
                else
                {
                    RadialMenuV2.instance.DisplayText(MSG.GetWord("endMission"), indispo, false);
                }
            }
            else
            {
                RadialMenuV2.instance.DisplayText(MSG.GetWord("" + radialButton), indispo, false);
            }
            
            BanqueSonore.PlayOneShot_Menu(RadialMenuV2.instance.sfx_btnHover);


            // The label and sound have already played. Returning here keeps unavailable buttons
            // unhighlighted and out of hoveredButton.
            if (indispo)
                return;
            ColorUtility.TryParseHtmlString("#9A8926", out Color color);
            bg.color = color;
            RadialMenuV2.hoveredButton = radialButton;
        }
        public void CustomOnPointerClick()
        {
            // RM_Event's result decides the outcome: on false the menu stays open and no select
            // sound plays.
            if(RadialMenuShortcuts.instance.RM_Event(RadialMenuV2.hoveredButton))
            {
                BanqueSonore.PlayOneShot_Menu(RadialMenuV2.instance.sfx_btnSelect);
                RadialMenuV2.Hide();
            }
                
        }

        #endregion

    }
}
