/*
 * Shows a countdown's remaining time in TextMeshPro labels and drives its animators and audio
 * source. The assigned unit supplies the timer vector, nanosecondes and blueSec, and UpdateText
 * formats them according to three display flags. OnTimerSet resets the background label and
 * animator states, refreshes the text, and mutes audio at zero or at the end. StartTimerAnm plays
 * the run states and restores the volume, and OnEndAll fades and mutes the audio. OnUpdateZ
 * unmutes only once a linked window, set through Setup or the inspector, is visible.
 */
using DG.Tweening;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;

namespace IFSCL.Programs
{
    public class Countdown : MonoBehaviour, ICountdownDisplay
    {
        //UI ELEMENTS
        public TextMeshProUGUI timer_TXT = null;
        public TextMeshProUGUI timerBg_TXT = null;
        public TextMeshProUGUI timerRandom_TXT = null;

        public AudioSource audioSource = null;
        public Animator animator = null;
        public Animator animatorBarre = null;
        public Animator animatorIdeogrammes = null;

        /// <summary>
        /// UpdateText checks displayHours first, so it overrides displayLessThan60s;
        /// displayNanoSecondsWhenNoHours matters only when displayHours is false.
        /// </summary>
        public bool displayLessThan60s = false;
        public bool displayHours = false;
        public bool displayNanoSecondsWhenNoHours = true;

        /// <summary>
        /// Volume that StartTimerAnm restores after OnEndAll has faded the source to zero.
        /// </summary>
        public float originalVolume = 0.5f;

        [Header("Debug - LinkedActionF")]
        public string dbgIdentifiant = "";
        public ProgramsF linkedActionF = null;


        public CountdownUnit unit { get; set; }
        public void OnEndAll()
        {
            UpdateText();
            if (audioSource != null)
            {
                // Killing running tweens first stops an earlier fade-in from UpdateText from
                // fighting this fade-out. Mute is set at once, so the fade runs silently and the
                // volume stays at zero until StartTimerAnm or a later fade-in raises it.
                audioSource.DOKill();
                audioSource.DOFade(0, 0.5f);
                audioSource.mute = true;
            }
        }


        public void OnUpdateZ()
        {
            // Unmutes only; it never mutes again, and the volume it leaves may still be zero.
            if (audioSource != null && audioSource.mute
                && linkedActionF != null && linkedActionF.IsVisible())
            {
                Debug.Log("MUTE FALSE COUNTDOWN");
                audioSource.mute = false;
            }
        }

        public void UpdateText()
        {
            // The this == null test uses Unity's overloaded equality, so a destroyed component
            // returns early instead of touching its labels.
            if (this == null || unit == null || VarG.isQuittingApplication) { return; }
            try
            {
                // While w and x are zero and y is 10 or less, every call starts a new three-second
                // fade to full volume.
                if (unit.timer.w == 0 && unit.timer.x == 0 && unit.timer.y <= 10)
                {
                    if (audioSource != null && audioSource != null)
                    {
                        audioSource.DOFade(1, 3);
                    }
                }
                if (timer_TXT != null)
                {
                    if (displayHours)
                    {
                        // The clamp keeps z to two digits, because "00" pads a number but never
                        // truncates it. For w=1.7, x=5, y=3 and z=120, the text is "01:05:03:99".
                        timer_TXT.text = string.Format("{0:00}:{1:00}:{2:00}:{3:00}", Mathf.FloorToInt(unit.timer.w), Mathf.FloorToInt(unit.timer.x), Mathf.FloorToInt(unit.timer.y), (Mathf.Clamp(Mathf.FloorToInt(unit.timer.z), 0, 99)));
                    }
                    else if (displayLessThan60s)
                    {
                        if (displayNanoSecondsWhenNoHours)
                        {
                            timer_TXT.text = string.Format("{0:00}:{1:00}:{2:00}", Mathf.FloorToInt(unit.timer.y), (Mathf.Clamp(Mathf.FloorToInt(unit.timer.z), 0, 99)), Mathf.FloorToInt(unit.nanosecondes));
                        }
                        else
                        {
                            timer_TXT.text = string.Format("{0:00}:{1:00}", Mathf.FloorToInt(unit.timer.y), (Mathf.Clamp(Mathf.FloorToInt(unit.timer.z), 0, 99)));
                        }
                    }
                    else
                    {
                        if (displayNanoSecondsWhenNoHours)
                        {
                            timer_TXT.text = string.Format("{0:00}:{1:00}:{2:00}:{3:00}", Mathf.FloorToInt(unit.timer.x), Mathf.FloorToInt(unit.timer.y), (Mathf.Clamp(Mathf.FloorToInt(unit.timer.z), 0, 99)), Mathf.FloorToInt(unit.nanosecondes));
                        }
                        else
                        {
                            timer_TXT.text = string.Format("{0:00}:{1:00}:{2:00}", Mathf.FloorToInt(unit.timer.x), Mathf.FloorToInt(unit.timer.y), (Mathf.Clamp(Mathf.FloorToInt(unit.timer.z), 0, 99)));
                        }
                    }
                }
                if (timerRandom_TXT != null)
                {
                    // Values of at least 100000 show their first four characters, a dot and the
                    // sixth character. Smaller values show a fixed placeholder.
                    if (unit.blueSec >= 100000)
                    {
                        timerRandom_TXT.text = unit.blueSec.ToString().Substring(0, 4) + "." + unit.blueSec.ToString().Substring(5, 1);
                    }
                    else
                    {
                        timerRandom_TXT.text = "0.00";
                    }
                }
            }
            catch
            {
                // Any exception from the formatting is swallowed and logged with dbgIdentifiant
                // and, when known, the unit's identifiant.
                if (unit == null)
                {
                    MSG.AffCriticalInfo("Fail to UpdateText of countdown '" + dbgIdentifiant + "' | UNKNOWN UNIT");
                }
                else
                {
                    MSG.AffCriticalInfo("Fail to UpdateText of countdown '" + dbgIdentifiant + "' | " + unit.identifiant);
                }
            }
        }

        public void StartTimerAnm()
        {
            if (animator) { animator.Play("crbTXT_run"); }
            if (animatorIdeogrammes) { animatorIdeogrammes.Play("ideogrammes_run"); }
            if (animatorBarre) { animatorBarre.Play("crbBARRE_run"); }
            if (audioSource != null)
            {
                audioSource.volume = originalVolume;
            }
        }


        public void Setup(ProgramsF _actionLinked = null)
        {
            if (_actionLinked != null)
            {
                linkedActionF = _actionLinked;
                // dbgIdentifiant appears only in UpdateText's failure messages.
                dbgIdentifiant = "countdown_" + _actionLinked.GetFenetre_TranslatedName();
            }
        }

        public void OnTimerSet(float totalSec, bool isEND = false)
        {
            // The background label gets a zeroed pattern with the same field count as the
            // displayLessThan60s layout in UpdateText.
            if (displayLessThan60s && timerBg_TXT != null)
            {
                if (displayNanoSecondsWhenNoHours)
                {
                    timerBg_TXT.text = "00:00:00";
                }
                else
                {
                    timerBg_TXT.text = "00:00";
                }
            }
            // Animators and text are left alone during a restart or while the object is inactive.
            // The background label and the muting below still run in those cases.
            if (!RAZ.restarting && this != null &&  gameObject.activeInHierarchy)
            {
                // Each Play call is guarded by a runtimeAnimatorController check, because Play
                // needs an assigned controller.
                if (animatorIdeogrammes && animatorIdeogrammes.runtimeAnimatorController) { animatorIdeogrammes.Play("ideogrammes_idle"); }
                if (animatorBarre && animatorBarre.runtimeAnimatorController) { animatorBarre.Play("crbBARRE_idle"); }
                if (isEND)
                {
                    if (animator && animator.runtimeAnimatorController) { animator.Play("crbTXT_end"); }
                }
                else if (unit.timer.w == 0 && unit.timer.x == 0 && unit.timer.y == 0)
                {
                    if (animator && animator.runtimeAnimatorController) { animator.Play("crbTXT_idle"); }
                }
                UpdateText();
            }
            // A total of zero or an end call mutes the source. OnUpdateZ can unmute it again
            // later.
            if ((totalSec == 0 || isEND) && audioSource != null)
            {
                audioSource.mute = true;
            }
        }
    }
}
