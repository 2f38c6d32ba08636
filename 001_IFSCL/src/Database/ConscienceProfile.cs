/*
 * Runs the unconsciousness of one character on a named countdown. When the countdown ends it calls
 * WakeUp with the unit given to the constructor. SetUnconscious turns minutes and seconds into the
 * timer length, launches it, and tells the virtual or real guide. UpdateProfile has to be called
 * repeatedly, so the countdown holds while a virtualized guide waits for its reboot. GetComCardMsg
 * formats the time left.
 */
using IFSCL.Programs;
using UnityEngine;

namespace IFSCL.Database
{
    public class ConscienceProfile
    {
        public CharacterBase character;
        /// <summary>
        /// A unit counts as unconscious exactly while this countdown is running.
        /// </summary>
        public CountdownUnit CU_Unconscious;

        public ConscienceProfile(CharacterBase _nm, LyokoGuerrier _lg)
        {
            character = _nm;
            // The callback keeps _lg from construction, not the unit passed to later calls.
            CU_Unconscious = CountdownUnit.CreateNew("unconscious_" + character.ToString(), delegate
            {
                WakeUp(_lg);
            });
        }

        public void OnRAZ()
        {
            CU_Unconscious.Stop();
        }

        public void UpdateProfile(LyokoGuerrier _lw)
        {
            // Only virtualized units with a running countdown are paused or resumed. Real units
            // keep counting.
            if (_lw.IsVirt() && CU_Unconscious.IsRunning())
            {
                if(_lw.GetGuide().waitForUnReboot)
                {
                    // The return skips the unpause below. In every other update the countdown is
                    // resumed.
                    CU_Unconscious.PauseButStillRunning();
                    return;
                }
                CU_Unconscious.UnPauseButStillRunning();
            }
        }

        public bool IsUnconscious()
        {
            return (CU_Unconscious != null && CU_Unconscious.IsRunning());
        }

        public void SetUnconscious(LyokoGuerrier lw, int minutes, int secondes, bool byPassAnim = false)
        {
            // Skipped during a restart, and for a real unit that has no real guide.
            if (RAZ.isRestarting || (!lw.IsVirt() && lw.realGuide == null)) { return; }
            if (lw.IsVirt())
            {
                lw.GetGuide().OnSetUnconscious();
                lw.GetGuide().DebugLyokoGuide("SetInconscient " + minutes.ToString() + "_" + secondes.ToString());
            }else
            {
                DebugLogList.LogRealUnits(character.ToString() + " SetInconscient  " + minutes.ToString() + "_" + secondes.ToString());
            }
            // The length is in seconds, so 2 minutes 30 seconds gives 150.
            CU_Unconscious.SetTimer((minutes * 60) + secondes, false, true);
            CU_Unconscious.Launch();
            // The real guide plays its own reaction, and byPassAnim is passed to it.
            if (!lw.IsVirt() && lw.realGuide != null)
            {
                lw.GetRealGuide().OnSetUnconscious(minutes, secondes, byPassAnim);
            }
            IFSCL.UI.RealWorldCanvas.instance.quickInfoOverlay.UpdateTeamStatus();
            DebugLogList.LogGuerrier(character.ToString() + " SetInconscientComplete");
        }

        public void WakeUp(LyokoGuerrier lw)
        {
            if (lw.IsVirt())
            {
                lw.GetGuide().DebugLyokoGuide("REVEILLER");
            }
            else
            {
                DebugLogList.LogRealUnits(character.ToString() + " REVEILLER");
            }
            // Stopped before the guide hooks and the team status update, so IsUnconscious already
            // reads false for them.
            CU_Unconscious.Stop();
            if (lw.IsVirt())
            {
                ProgramsBridge.vbrainOnLwWakeUpSC?.Invoke(lw);
                lw.GetGuide().OnWakeUp();
            }
            if (!lw.IsVirt() && lw.realGuide != null)
            {
                lw.GetRealGuide().OnWakeUp();
            }
            // Lets KneelProfile check the other units now that this one is awake.
            IFSCL.RealWorld.KneelProfile.CheckOthersUnkneel(lw);
            IFSCL.UI.RealWorldCanvas.instance.quickInfoOverlay.UpdateTeamStatus();
        }

        public string GetComCardMsg()
        {
            string s; 
            // Padding is done by hand, so 7.4 seconds left becomes "07". The {1:00}-style
            // specifiers below have no effect, because the arguments are strings and string.Format
            // ignores numeric formats for them.
            if(CU_Unconscious.GetCurrentSecondsLeft() < 10) { s = "0" + Mathf.FloorToInt(CU_Unconscious.GetCurrentSecondsLeft()).ToString(); }else
            { s = Mathf.FloorToInt(CU_Unconscious.GetCurrentSecondsLeft()).ToString(); }
            string m;
            if (CU_Unconscious.GetCurrentMinutesLeft() < 10) { m = "0" + CU_Unconscious.GetCurrentMinutesLeft().ToString(); } else
            { m = CU_Unconscious.GetCurrentMinutesLeft().ToString(); }
            string mlSmall;
            if (CU_Unconscious.GetCurrentMSecondsLeft() < 10) { mlSmall = "0" + Mathf.FloorToInt(CU_Unconscious.GetCurrentMSecondsLeft()).ToString(); }
            else
            { mlSmall = Mathf.FloorToInt(CU_Unconscious.GetCurrentMSecondsLeft()).ToString(); }

            return string.Format("{0}\n{1:00}:{2:00}:{3:00}",
                MSG.GetWord("blocInconscient"),
                m, s, mlSmall); //here STATIC not needed as this part is not a word in localisation, but adding so player must not care if missing one
        }
    }

}
