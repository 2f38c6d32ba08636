/*
 * Tracks one character's unconscious state with a named countdown whose expiry calls WakeUp.
 * SetUnconscious starts the countdown and notifies the virtual or real-world guide. UpdateProfile
 * pauses or resumes the countdown while a virtual guide waits for a reboot. WakeUp stops it,
 * notifies the guides, calls KneelProfile.CheckOthersUnkneel and refreshes the team status
 * overlay.
 */
using IFSCL.UI;
using IFSCL.Programs;
using UnityEngine;
using IFSCL.RealWorld;
namespace IFSCL
{
	public class ConscienceProfile
	{
		public CharacterBase character;
		public CountdownUnit unconsciousCU;
		public ConscienceProfile(CharacterBase _nm, LyokoGuerrier _lg)
		{
			character = _nm;
			// The expiry callback captures the warrior passed here, so a timed wake-up always uses
			// that one, not the one passed to later calls.
			unconsciousCU = CountdownUnit.CreateNew("unconscious_" + character.ToString(), _display: null, delegate
			{
				WakeUp(_lg);
			});
		}
		public void UpdateProfile(LyokoGuerrier _lw)
		{
			// Only a virtual warrior with a running countdown is adjusted; any other call does
			// nothing.
			if (_lw.IsVirt() && unconsciousCU.IsRunning())
			{
				if (_lw.GetGuide(true).waitForUnReboot)
				{
					unconsciousCU.PauseButStillRunning();
				}
				else
				{
					unconsciousCU.UnPauseButStillRunning();
				}
			}
		}
		public void OnRAZ()
		{
			unconsciousCU.Stop();
		}
		public void WakeUp(LyokoGuerrier lw)
		{
			if (lw.IsVirt())
			{
				DebugLogList.LogLyokoGuides(character.ToString(), "REVEILLER");
			}
			else
			{
				DebugLogList.LogRealUnits(character.ToString() + " REVEILLER");
			}
			// A direct call also stops the countdown, ending unconsciousness early.
			unconsciousCU.Stop();
			if (lw.IsVirt())
			{
				ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.SC).OnLwWakeUp(lw);
				lw.GetGuide(true).OnWakeUp();
			}
			if (!lw.IsVirt() && lw.realGuide != null)
			{
				lw.GetRealGuide().OnWakeUp();
			}
			KneelProfile.CheckOthersUnkneel(lw);
			RealWorldCanvas.instance.quickInfoOverlay.UpdateTeamStatus();
		}
		public void SetUnconscious(LyokoGuerrier lw, int minutes, int secondes, bool byPassAnim = false)
		{
			// Ignored during a reset, and for a real-world warrior that has no real guide.
			if (!RAZ.restarting && (lw.IsVirt() || !(lw.realGuide == null)))
			{
				if (lw.IsVirt())
				{
					lw.GetGuide(true).OnSetUnconscious();
				}
				if (lw.IsVirt())
				{
					DebugLogList.LogLyokoGuides(character.ToString(), "SetInconscient " + minutes + "_" + secondes);
				}
				else
				{
					DebugLogList.LogRealUnits(character + "SetInconscient  " + minutes + "_" + secondes);
				}
				// Converted to total seconds, e.g. 2 minutes 30 seconds gives 150.
				unconsciousCU.SetTimer(minutes * 60 + secondes, false, true);
				unconsciousCU.Launch();
				if (!lw.IsVirt() && lw.realGuide != null)
				{
					lw.GetRealGuide().OnSetUnconscious(minutes, secondes, byPassAnim);
				}
				RealWorldCanvas.instance.quickInfoOverlay.UpdateTeamStatus();
			}
		}
		public bool IsUnconscious()
		{
			return unconsciousCU != null && unconsciousCU.IsRunning();
		}
		public string GetComCardMsg()
		{
			// Values below 10 get a leading zero, e.g. 7.8 seconds becomes "07".
			string arg = ((!(unconsciousCU.GetCurrentSecondsLeft() < 10f)) ? Mathf.FloorToInt(unconsciousCU.GetCurrentSecondsLeft()).ToString() : ("0" + Mathf.FloorToInt(unconsciousCU.GetCurrentSecondsLeft())));
			string arg2 = ((!(unconsciousCU.GetCurrentMinutesLeft() < 10f)) ? unconsciousCU.GetCurrentMinutesLeft().ToString() : ("0" + unconsciousCU.GetCurrentMinutesLeft()));
			string arg3 = ((!(unconsciousCU.GetCurrentMSecondsLeft() < 10f)) ? Mathf.FloorToInt(unconsciousCU.GetCurrentMSecondsLeft()).ToString() : ("0" + Mathf.FloorToInt(unconsciousCU.GetCurrentMSecondsLeft())));
			// The arguments are already strings, so the padding comes from the branches above; the
			// text reads minutes:seconds:fraction, e.g. 02:07:45.
			return string.Format("{0}\n{1:00}:{2:00}:{3:00}", MSG.GetWord("blocInconscient"), arg2, arg, arg3);
		}
	}
}
