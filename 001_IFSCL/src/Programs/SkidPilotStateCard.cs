/*
 * Shows or hides a pilot state card. For the unconscious and translated card types, it also
 * attaches its countdown display to the warrior's matching countdown when shown, and detaches it
 * when hidden.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace IFSCL.Programs
{
	public class SkidPilotStateCard : MonoBehaviour
	{
		public Countdown countdownDisplay;

		public SkidPilotStateCardType card;

		public void Display(bool onOff, LyokoGuerrier _lw)
		{
			if (card == SkidPilotStateCardType.unconscious)
			{
				if (_lw == null)
				{
					Debug.Log("Update Display " + card);
				}
				else
				{
					Debug.Log("Update Display " + card + " " + _lw.nomTraduit);
				}
			}
			this.gameObject.SetActive(onOff);
			// Visibility is already set above, so a null warrior still toggles the card but links
			// no countdown.
			if (_lw == null)
			{
				return;
			}
			if (card == SkidPilotStateCardType.unconscious)
			{
				if (onOff)
				{
					_lw.conscienceProfile.unconsciousCU.AddDynamicDisplay(this.countdownDisplay);
				}
				else if (_lw.replikaGuide != null)
				{
					_lw.conscienceProfile.unconsciousCU.RemoveDynamicDisplay(this.countdownDisplay);
				}
			}
			// Card types other than these two only toggle visibility.
			if (card == SkidPilotStateCardType.translated)
			{
				if (onOff)
				{
					_lw.replikaGuide.translationCountdown.AddDynamicDisplay(this.countdownDisplay);
				}
				else if (_lw.replikaGuide != null && _lw.replikaGuide.translationCountdown != null)
				{
					_lw.replikaGuide.translationCountdown.RemoveDynamicDisplay(this.countdownDisplay);
				}
			}
		}
	}
}
