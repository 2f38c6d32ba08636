/*
 * Forwards pointer clicks on two startup buttons to the shared CreateMissionOverlay instance as a
 * left- or right-click status, ignoring clicks while the child Button is not interactable.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace IFSCL.UI
{
    public class CreateMissionButton : MonoBehaviour
    {
        public void OnPointerClick_Skid(BaseEventData baseEventData)
        {
            // GetComponentInChildren also searches this GameObject itself before its children.
            if (!GetComponentInChildren<Button>().interactable)
            {
                return;
            }
            BtnLineStatus status = BtnLineStatus.LeftClick;
            // The cast assumes a pointer event; the middle button also counts as a left click.
            if (((PointerEventData)baseEventData).button == PointerEventData.InputButton.Right)
            {
                status = BtnLineStatus.RightClick;
            }
            CreateMissionOverlay.instance.StartupSkidBtnClick(status);
        }

        public void OnPointerClick_Teams(BaseEventData baseEventData)
        {
            if (!GetComponentInChildren<Button>().interactable)
            {
                return;
            }
            BtnLineStatus status = BtnLineStatus.LeftClick;
            // Same mapping as the Skid handler; only the overlay call differs.
            if (((PointerEventData)baseEventData).button == PointerEventData.InputButton.Right)
            {
                status = BtnLineStatus.RightClick;
            }
            CreateMissionOverlay.instance.StartupTeamsBtnClick(status);
        }
    }

}
