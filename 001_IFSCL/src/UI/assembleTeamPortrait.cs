/*
 * Shows one character's card in the team-assembly screen and whether that character answers a
 * call. SetLG must run first: it chooses the character's visibility, phone icon and portrait, and
 * hides both result panels. CallAnswerType then works out from the character's state whether the
 * reply is positive. SetAnswerType shows the matching panel with localized text and sets up the
 * factory-position dropdown.
 */
using IFSCL.VirtualWorld;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
	public class AssembleTeamPortrait : MonoBehaviour
	{
		public LyokoGuerrier lg;

		public GameObject bgResult_okAnswer;

		public GameObject bgResult_noAnswer;

		public TextMeshProUGUI msgResult_ok_TXT;

		public TextMeshProUGUI msgResult_no_TXT;

		public Image face;

		public Image faceOk;

		public Image faceNo;

		public Image phoneIcon;

		public DropdownPos factoryPos_Dropdown;

		public void OnDropdownValueChanged()
		{
		}

		public void SetAnswerType(bool positiveOrNegative)
		{
			this.bgResult_okAnswer.SetActive(positiveOrNegative);
			this.bgResult_noAnswer.SetActive(!positiveOrNegative);
			this.msgResult_ok_TXT.text = MSG.GetWord("messageReceived");
			this.msgResult_no_TXT.text = MSG.GetWord("messageNoAnswer");
			if (positiveOrNegative)
			{
				this.factoryPos_Dropdown.SetupDropdown(false, this.lg.character);
				return;
			}
			this.factoryPos_Dropdown.SetupDropdown(false, this.lg.character);
		}

		public void SetLG(LyokoGuerrier _lg)
		{
			this.lg = _lg;
			// An unknown character, or aelita when not bound to Earth, has lg cleared so that
			// CallAnswerType later does nothing; the hidden case below keeps lg set.
			if (!_lg.isKnownFromSC || (_lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth))
			{
				this.lg = null;
				base.gameObject.SetActive(false);
			}
			else
			{
				if (!_lg.CanShowUpInAssembleTeam())
				{
					base.gameObject.SetActive(false);
				}
				else
				{
					base.gameObject.SetActive(true);
					this.phoneIcon.sprite = SpriteSheet.GetPhoneIconByName(this.lg.character.ToString());
					// With no realGuide, the portrait falls back to the average Earth costume
					// type.
					if (_lg.realGuide == null)
					{
						this.face.sprite = SpriteSheet.GetHintPortrait_QuickInfo(_lg.character, VarG.otherData.averageEarthCostumeType);
					}
					else
					{
						this.face.sprite = SpriteSheet.GetHintPortrait_QuickInfo(_lg.character, _lg.realGuide.GetCurrentCostume());
					}
					this.faceOk.sprite = this.face.sprite;
					this.faceNo.sprite = this.face.sprite;
				}
			}
			// Both result panels start hidden until SetAnswerType shows one of them.
			this.bgResult_okAnswer.SetActive(false);
			this.bgResult_noAnswer.SetActive(false);
		}

		public void CallAnswerType()
		{
			if (this.lg != null)
			{
				// The answer is positive only if all four checks hold: no blocker, not
				// unconscious, not IsPerdu, and control None; an unconscious character gets the
				// no-answer panel.
				this.SetAnswerType(this.lg.blockingProfile.GetBloqueur() == null && !this.lg.IsUnconscious() && !this.lg.IsPerdu() && this.lg.controle == XanaControlStatus.None);
			}
		}

		public AssembleTeamPortrait()
		{
		}
	}
}
