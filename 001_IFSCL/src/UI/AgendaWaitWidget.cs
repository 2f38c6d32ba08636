/*
 * Runs a wait panel: it changes the wait buttons' opacity and pointer input, hides hover info,
 * picks the character sprite from the player's costume, and passes clock display changes to a
 * ClockMiniature. Init clears the warning and hover text, Show sets the sprite, and
 * OnAccelerationStopped turns input back on when time acceleration ends.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using IFSCL.RealWorld;

namespace IFSCL.UI {
	public class AgendaWaitWidget : MonoBehaviour  {

		public const float hoursToDegrees = 30;
		/// <summary>
		/// 60 / 10 is integer division, giving 6, so 60 minutes span 360 degrees; hours use 30, so
		/// 12 hours span 360.
		/// </summary>
		public const float minutesToDegrees = 60 / 10;
		public const float secondsToDegrees = 60 / 10;
		public ClockMiniature clockMiniature;

		public CanvasGroup waitButtonGroup;
		public CanvasGroup waitBtnsCG;
		public GameObject waitHoverInfo;
		public GameObject waitHoverInfo_NoTime;
		public TextMeshProUGUI waitHoverTXT;
		public TextMeshProUGUI waitHoverInfo_NoTimeTXT;

		public Image waitJeremieVisual;

		public GameObject waitMissionCreation;
		public GameObject waitStudyBook;
		public GameObject waitCodeProgram;

		public Sprite jeremie_Pyjamas;
		public Sprite jeremie_EarthS3;
		public Sprite jeremie_EarthS4;

		public GameObject warningMsg;
		public TextMeshProUGUI warningMsgTXT;

        public void OnAccelerationStopped()
        {
            // Turns both interaction and raycast blocking back on, so the group takes clicks
            // again.
            waitButtonGroup.interactable = true;
            waitButtonGroup.blocksRaycasts = true;
            DisplayWaitBtns(true);
            clockMiniature.RevertFx();
        }

        public void DisplayWaitBtns(bool onOff)
        {
            DebugLogList.LogMenuBase("DisplayWaitBtns");
            if (waitBtnsCG!=null)
            {
                // Off leaves 0.05 alpha, so the buttons stay faintly visible; raycast blocking is
                // not changed here.
                waitBtnsCG.alpha = onOff ? 1 : 0.05f;
            }

            // Read again on each call, so the mission-creation entry shows only while that story
            // constant is off.
            waitMissionCreation.SetActive(!StoryConstantREF.GetByEnum(StoryConstantType.menuCreateMissionLocked).IsOn());
        }

        public void Init()
        {
            warningMsg.SetActive(false);
            waitHoverTXT.text = "";
            waitHoverInfo.SetActive(false);
            waitHoverInfo_NoTime.SetActive(false);
        }

        public void EnableInteractivity()
        {
            waitBtnsCG.blocksRaycasts = true;
        }

        public void Hide()
        {
            clockMiniature.OnPointerExit();
            clockMiniature.DisplayLaunchBtn(false);
            clockMiniature.DisplaySkipTimeBtn(true);
        }

        public void DisableInteractivity()
        {
            // The buttons stay visible but stop receiving pointer input.
            waitBtnsCG.blocksRaycasts = false;
        }

        public void Show()
        {
            switch (RealPlayerParametersV2.instance.costumeType)
            {
                case CostumeType.Pyjamas:
                    waitJeremieVisual.sprite = jeremie_Pyjamas;
                    break;
                case CostumeType.EarthS3:
                    waitJeremieVisual.sprite = jeremie_EarthS3;
                    break;
                case CostumeType.EarthS4:
                    waitJeremieVisual.sprite = jeremie_EarthS4;
                    break;
                case CostumeType.ColdWar:
                    // ColdWar, Future and Sports only log, so the previously assigned sprite stays
                    // shown.
                    Debug.Log("missing visual");
                    break;
                case CostumeType.Future:
                    Debug.Log("missing visual");
                    break;
                case CostumeType.Sports:
                    Debug.Log("missing visual");
                    break;
                default:
                    break;
            }
            waitHoverInfo.SetActive(false);
            waitHoverInfo_NoTime.SetActive(false);
        }
	}
}
