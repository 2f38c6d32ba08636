/*
 * Turns the time held by a CountdownUnit into TextMeshPro rich text and drives the countdown's
 * animators and sound. The unit owns the time and calls back OnTimerSet, StartTimerAnm,
 * UpdateText, OnUpdateZ and OnEndAll; this class only reads unit.timer, unit.nanosecondes and
 * unit.blueSec. Digits are wrapped in mspace tags sized per font, so they keep a fixed width as
 * they change. The sound is muted at zero, at the end or during a pause, and it is faded up during
 * the last ten seconds.
 */
using DG.Tweening;
using JetBrains.Annotations;
using TMPro;
using UnityEngine;

namespace IFSCL.Programs;

/// <summary>
/// Chooses which fields of the unit's timer appear, from largest to smallest. Legacy has no case in
/// UpdateTextP2, so its text is left as it is. Sec_Mili is reported as old in Awake and drawn red
/// by GetCountColor.
/// </summary>
public enum CountType
{
    Sec_Mili,
    Min_Sec,
    Hour_Min_Sec,
    Hour_Min_Sec_Mili,
    Min_Sec_Mili,
    Sec_Mili_Nano,
    Min_Sec_Mili_Nano,
    Legacy
}

public class CountdownDisplay : MonoBehaviour, ICountdownDisplay
{
    public string dbgIdentifiant = "";

    public TextMeshProUGUI timer_TXT;
    public TextMeshProUGUI timerBg_TXT;
    public TextMeshProUGUI timerRandom_TXT;
    public AudioSource audioSource;

    public Animator animator;
    public Animator animatorBarre;
    public Animator animatorIdeogrammes;
    public float originalVolume = 0.5f;
    /// <summary>
    /// When set, a countdown in its last ten hundredths, or any countdown outside play mode, shows
    /// dashes instead of digits.
    /// </summary>
    public bool displayEmptyAsDashes = false;
    /// <summary>
    /// Set by CountdownUnit.AddDynamicDisplay and cleared by RemoveDynamicDisplay; most methods
    /// stop early when it is null.
    /// </summary>
    public CountdownUnit unit { get; set; }
    public CountType countType;
    public FontSpace fontSpace;
    public IProgram prgLink;

    /// <summary>
    /// A null argument keeps the current program link and debug name.
    /// </summary>
    public void Setup(IProgram _prgLink = null)
    {
        if (_prgLink != null)
        {
            prgLink = _prgLink;
            dbgIdentifiant = "countdown_" + _prgLink.GetFenetre_TranslatedName();
        }
    }

    public void Awake()
    {
        if (countType == CountType.Sec_Mili)
            MSG.AffDebugInfo("old LEGACY Countdown from " +
                             transform.parent.parent.name + " to replace");
    }


    [UsedImplicitly]
    Color GetCountColor()
    {
        if (countType == CountType.Sec_Mili)
            return Color.red;
        return Color.green;
    }


    public void OnTimerSet(float totalSec, bool isEND = false)
    {
        // this == null uses Unity's check for a destroyed object, so a callback that reaches a
        // destroyed display does nothing.
        if (RAZ.restarting || this == null)
            return;
        if (unit == null)
        {
            Debug.LogWarning("uniy removed for some reason. we avoid continuing");
            return;
        }

        // First draws all zeros and copies them into timerBg_TXT; UpdateText below then redraws
        // with the unit's real values.
        UpdateTextP2(true);

        if (gameObject.activeInHierarchy)
        {
            if (animatorIdeogrammes && animatorIdeogrammes.runtimeAnimatorController)
                animatorIdeogrammes.Play("ideogrammes_idle");
            if (animatorBarre && animatorBarre.runtimeAnimatorController)
                animatorBarre.Play("crbBARRE_idle");

            if (isEND)
            {
                if (animator && animator.runtimeAnimatorController)
                    animator.Play("crbTXT_end");
            }
            else
            {
                // The idle text animation plays only when hours, minutes and seconds are all zero.
                if (unit.timer.w == 0 && unit.timer.x == 0 && unit.timer.y == 0)
                    if (animator && animator.runtimeAnimatorController)
                        animator.Play("crbTXT_idle");
            }

            UpdateText(); //secu
        }


        // Any one of the three conditions mutes the sound; the single | also combines the
        // booleans, only without short-circuiting.
        if (totalSec == 0f | isEND || unit.pauseStillRunning)
            if (audioSource != null)
                audioSource.mute = true;
    }

    public void StartTimerAnm()
    {
        // Switches each active animator to its run state, then restores the sound to
        // originalVolume and unmutes it, undoing an earlier fade or mute.
        if (animator && animator.isActiveAndEnabled)
            animator.Play("crbTXT_run");
        if (animatorIdeogrammes && animatorIdeogrammes.isActiveAndEnabled)
            animatorIdeogrammes.Play("ideogrammes_run");
        if (animatorBarre && animatorBarre.isActiveAndEnabled)
            animatorBarre.Play("crbBARRE_run");

        if (audioSource != null)
        {
            audioSource.volume = originalVolume;
            audioSource.mute = false;
        }
    }

    public void OnEndAll()
    {
        UpdateText();
        if (audioSource != null)
        {
            // DOKill stops tweens still running on the source, such as the three-second fade-in
            // from UpdateText, before the half-second fade out.
            audioSource.DOKill();
            audioSource.DOFade(0, .5f);
            audioSource.mute = true;
        }
    }

    public void OnUpdateZ()
    {
        // Unmutes only a muted source whose program window is visible and whose unit is not
        // paused; a missing unit counts as not paused.
        if (audioSource != null)
            if (audioSource.mute) //is Mute && is not supposed to be mute
                if (prgLink != null && prgLink.IsVisible())
                    if (unit == null || !unit.pauseStillRunning)
                    {
                        Debug.Log("MUTE FALSE COUNTDOWN");
                        audioSource.mute = false;
                    }
    }


    public void DBG_ShowEmpty()
    {
        UpdateTextP2(true);
    }
    
    public void UpdateText()
    {
        if (this == null || unit == null || VarG.isQuittingApplication)
            return;
        try
        {
            // In the last ten seconds (no hours, no minutes, seconds at most 10), the volume is
            // tweened to full over three seconds. This runs again on every text update in that
            // span.
            if (unit.timer.w == 0 && unit.timer.x == 0 && unit.timer.y <= 10)
                if (audioSource != null)
                    audioSource.DOFade(1, 3f);

            UpdateTextP2();
        }
        catch
        {
            // Drawing errors are reported with the display and unit names instead of reaching the
            // caller.
            if (unit == null)
                MSG.AffCriticalInfo("Fail to UpdateText of countdown '" + dbgIdentifiant + "' | UNKNOWN UNIT");
            else
                MSG.AffCriticalInfo("Fail to UpdateText of countdown '" + dbgIdentifiant + "' | " + unit.identifiant);
        }
    }


    public void UpdateTextP2(bool forceZero = false)
    {
        if (unit == null)
        {
            MSG.AffCriticalInfo(prgLink?.GetFenetre_OriginalName() + " - UpdateTextP2 - Missing UNIT");
            return;
        }

        if (timer_TXT != null)
        {
            // spacerD sets the fixed width of each digit and spacerDD that of the colon; fonts not
            // listed keep .5em and .3em.
            string spacerD = "<mspace=.5em>";
            string spacerDD = "<mspace=.3em>";
            switch (fontSpace)
            {
                case FontSpace.Digital7:
                    spacerD = "<mspace=.45em>";
                    spacerDD = "<mspace=.3em>";
                    break;
                case FontSpace.Zekton:
                    spacerD = "<mspace=.6em>";
                    spacerDD = "<mspace=.3em>";
                    break;
                case FontSpace.Gunship:
                    spacerD = "<mspace=.6em>";
                    spacerDD = "<mspace=.3em>";
                    break;
                case FontSpace.GunshipCountdownSide:
                    spacerD = "<mspace=0em>";
                    spacerDD = "<mspace=0em>";
                    break;
            }

            var hourS = "";
            var minS = "";
            var secS = "";
            var msecS = "";
            var nanoS = "";
            if (Application.isPlaying && !forceZero)
            {
                // Values are floored and padded to two digits, so a seconds value of 7.9 shows as
                // 07. A value above 99, such as hours up to 999, shows three digits.
                hourS = $"{spacerD}{Mathf.FloorToInt(unit.timer.w):00}</mspace>";
                minS = $"{spacerD}{Mathf.FloorToInt(unit.timer.x):00}</mspace>";
                secS = $"{spacerD}{Mathf.FloorToInt(unit.timer.y):00}</mspace>";
                msecS = $"{spacerD}{Mathf.FloorToInt(unit.timer.z):00}</mspace>";
                nanoS = $"{spacerD}{Mathf.FloorToInt(unit.nanosecondes):00}</mspace>";
            }
            else
            {
                // Outside play mode, or with forceZero, every field reads 00.
                hourS = $"{spacerD}00</mspace>";
                minS = $"{spacerD}00</mspace>";
                secS = $"{spacerD}00</mspace>";
                msecS = $"{spacerD}00</mspace>";
                nanoS = $"{spacerD}00</mspace>";
            }


            var dotS = $"{spacerDD}:</mspace>";
            var emptyS = $"{spacerD}--</mspace>";

            switch (countType)
            {
                case CountType.Sec_Mili:
                    // Dashes keep the same number of groups as the digits they replace, here two.
                    if (displayEmptyAsDashes && IsAlmostEmpty())
                        timer_TXT.text = emptyS + dotS + emptyS;

                    else
                        timer_TXT.text = secS + dotS + msecS;

                    break;

                case CountType.Min_Sec:
                    if (displayEmptyAsDashes && IsAlmostEmpty())
                        timer_TXT.text = emptyS + dotS + emptyS;

                    else
                        timer_TXT.text = minS + dotS + secS;

                    break;

                case CountType.Hour_Min_Sec:
                    if (displayEmptyAsDashes && IsAlmostEmpty())
                        timer_TXT.text = emptyS + dotS + emptyS + dotS + emptyS;

                    else
                        timer_TXT.text = hourS + dotS + minS + dotS + secS;

                    break;

                case CountType.Hour_Min_Sec_Mili:
                    if (displayEmptyAsDashes && IsAlmostEmpty())
                        timer_TXT.text = emptyS + dotS + emptyS + dotS + emptyS + dotS + emptyS;

                    else
                        timer_TXT.text = hourS + dotS + minS + dotS + secS + dotS + msecS;

                    break;

                case CountType.Min_Sec_Mili:
                    if (displayEmptyAsDashes && IsAlmostEmpty())
                        timer_TXT.text = emptyS + dotS + emptyS + dotS + emptyS;

                    else
                        timer_TXT.text = minS + dotS + secS + dotS + msecS;

                    break;

                case CountType.Sec_Mili_Nano:
                    if (displayEmptyAsDashes && IsAlmostEmpty())
                        timer_TXT.text = emptyS + dotS + emptyS + dotS + emptyS;

                    else
                        timer_TXT.text = secS + dotS + msecS + dotS + nanoS;

                    break;


                case CountType.Min_Sec_Mili_Nano:
                    if (displayEmptyAsDashes && IsAlmostEmpty())
                        timer_TXT.text = emptyS + dotS + emptyS + dotS + emptyS + dotS + emptyS;

                    else
                        timer_TXT.text = minS + dotS + secS + dotS + msecS + dotS + nanoS;

                    break;
            }

            // Only the forced-zero pass writes the background text, so timerBg_TXT keeps the
            // all-zero layout while timer_TXT counts. timerBg_TXT must be assigned whenever
            // timer_TXT is.
            if (forceZero)
            {
                timerBg_TXT.text = timer_TXT.text;
            }
        }

        if (timerRandom_TXT != null)
            if (Application.isPlaying)
            {
                // blueSec stays 0 until the unit's first SetTimer or UpdateZ, which picks it from
                // 100000 to 400000. Otherwise the display shows the first four digits, a dot and
                // the sixth digit: 254873 gives 2548.3.
                if (unit.blueSec < 100000)
                    timerRandom_TXT.text = "0.00";
                else
                    timerRandom_TXT.text = unit.blueSec.ToString().Substring(0, 4) + "." + unit.blueSec.ToString().Substring(5, 1);
            }
            else
            {
                timerRandom_TXT.text = "4000.00";
            }
    }

    bool IsAlmostEmpty()
    {
        // Always true outside play mode. In play mode, it is true once hours, minutes and seconds
        // are zero and ten hundredths or fewer remain; && binds before ||.
        return !Application.isPlaying || unit.timer.w == 0 && unit.timer.x == 0 &&
               unit.timer.y == 0 && unit.timer.z <= 10;
    }
}
