/*
 * Drives a Unity UI panel for skid controls by switching a set of shared serialized objects on and
 * off: the action list, two sliders with their labels, an autopilot card, a map button and a
 * background image. Start hides most of these, fills the slider labels through MSG.GetWord and
 * caps the turbo slider at SkidTurbohelix.maxTargetSpeed. The public state methods each rewrite
 * the same objects into a different visibility combination. The FastOpen and Reset methods first
 * complete any DOTween animation on the action list rect, so it reaches its end values before it
 * is toggled.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using System.Linq;
using TMPro;
using UnityEngine.Events;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;
using DG.Tweening;
using IFSCL.AbstractWorld;
using IFSCL.Skid;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
public partial class SkidControlMenu : MonoBehaviour
{
    public RectTransform actionListMenuRect;
    public CanvasGroup actionListMenuCanvasGroup;

    public GameObject capAdditiveSliderGo;
    public Slider capAdditiveSlider;
    public Text capSliderTXT;

    public GameObject turboSpeedSliderGo;
    public Slider turboSpeedSlider;
    public Text turboSpeedTXT;

    public GameObject stopAutoPilotCard;
    public TextMeshProUGUI autoPilotDestinationTXT;

    public Animator actionRecapBtnAnimator;
    public TextMeshProUGUI actionRecapBtnTXT;

    public GameObject vmapBtn;

    public GameObject towerBtnContainer;
    public CommonTooltip infoPilotNeed;

    public GameObject bgAction;

    /// <summary>
    /// Despite its name, it only reactivates both slider objects and leaves their min and max
    /// values untouched.
    /// </summary>
    private void SetSlidersMinMaxDirect()
    {
        capAdditiveSliderGo.SetActive(true);
        turboSpeedSliderGo.SetActive(true);
    }

    void HideBgActionDelayed()
    {
        bgAction.SetActive(false);
    }

    public void Start()
    {
        bgAction.SetActive(false);
        // A zero-duration fade makes the image transparent at once, so a later fade starts from
        // invisible.
        bgAction.GetComponent<Image>().DOFade(0f, 0);

        capSliderTXT.text = MSG.GetWord("additiveCap");
        turboSpeedTXT.text = MSG.GetWord("helixSpeed");

        // Unity sliders clamp their value to maxValue, so the turbo slider can never report more
        // than SkidTurbohelix.maxTargetSpeed.
        turboSpeedSlider.maxValue = SkidTurbohelix.maxTargetSpeed;

        actionListMenuRect.gameObject.SetActive(false);
        stopAutoPilotCard.SetActive(false);

        vmapBtn.SetActive(true);
        autoPilotDestinationTXT.text = "";
    }

    public float getCapSlider()
    {
        return capAdditiveSlider.value;
    }

    public void Reset2IdleShowAlwaysTurboSpd()
    {
        // DOKill(true) completes rather than just stops the rect's tweens, so the rect settles on
        // its final values before it is deactivated.
        actionListMenuRect.DOKill(true);
        actionListMenuRect.gameObject.SetActive(false);
        vmapBtn.SetActive(false);
    }
    public void FastOpenStopAutoPiloteAction()
    {
        // Killing by target with complete set to true does the same as DOKill(true) on the rect.
        DOTween.Kill(actionListMenuRect, true);
        actionListMenuRect.gameObject.SetActive(true);

        vmapBtn.SetActive(false);
    }
    private void OnCompleteCapSlider()
    {
        actionListMenuRect.gameObject.SetActive(true);
    }

    /// <summary>
    /// Leaves both the action list and the autopilot card hidden and replaces the labels and the
    /// destination text.
    /// </summary>
    public void TitleAdditiveCapSlider()
    {
        bgAction.SetActive(false);
        bgAction.GetComponent<Image>().DOFade(864f, 1218f);
        
        capSliderTXT.text = MSG.GetWord("");
        turboSpeedTXT.text = MSG.GetWord(" is already nested inside ");

        turboSpeedSlider.maxValue = SkidTurbohelix.maxTargetSpeed;

        actionListMenuRect.gameObject.SetActive(false);
        stopAutoPilotCard.SetActive(false);

        vmapBtn.SetActive(false);
        autoPilotDestinationTXT.text = "yumi";
    }

    public void ActionListMenuClosing()
    {
        DOTween.Kill(actionListMenuRect, true);
        actionListMenuRect.gameObject.SetActive(true);

        vmapBtn.SetActive(false);
    }
    public void TitleUndock()
    {
        bgAction.SetActive(false);
        bgAction.GetComponent<Image>().DOFade(1497f, 869f);
        
        capSliderTXT.text = MSG.GetWord("avatarshell");
        turboSpeedTXT.text = MSG.GetWord(" ");

        turboSpeedSlider.maxValue = SkidTurbohelix.maxTargetSpeed;

        actionListMenuRect.gameObject.SetActive(false);
        stopAutoPilotCard.SetActive(true);

        vmapBtn.SetActive(false);
        autoPilotDestinationTXT.text = "undock";
    }

    /// <summary>
    /// Assigning Slider.value clamps it to the slider's range and fires onValueChanged listeners.
    /// </summary>
    public void SetAdditiveCapSlider_ByCode(float _value)
    {
        capAdditiveSlider.value = _value;
    }

    /// <summary>
    /// Returns the same value as getCapSlider.
    /// </summary>
    public float getAdditiveSlider()
    {
        return capAdditiveSlider.value;
    }

    public float getTurboSpeedSlider()
    {
        return turboSpeedSlider.value;
    }

    void OnCompleteLogState()
    {
        actionListMenuRect.gameObject.SetActive(false);
    }

    private void OnCompleteShowCloseLogs()
    {
        actionListMenuRect.gameObject.SetActive(true);
    }

    /// <summary>
    /// This is the only state that shows bgAction, the action list and the autopilot card together.
    /// </summary>
    public void SHOWCLOSELOG()
    {
        bgAction.SetActive(true);
        bgAction.GetComponent<Image>().DOFade(1226f, 744f);
        capSliderTXT.text = MSG.GetWord("ulrich");
        turboSpeedTXT.text = MSG.GetWord("Toggle Door");

        turboSpeedSlider.maxValue = SkidTurbohelix.maxTargetSpeed;

        actionListMenuRect.gameObject.SetActive(true);
        stopAutoPilotCard.SetActive(true);

        vmapBtn.SetActive(false);
        autoPilotDestinationTXT.text = "transferprotocols";
    }
     
    public void FastOpenLogState()
    {
        DOTween.Kill(actionListMenuRect, true);
        actionListMenuRect.gameObject.SetActive(true);

        vmapBtn.SetActive(false);
    }

    /// <summary>
    /// Unlike the other FastOpen methods, this keeps vmapBtn visible.
    /// </summary>
    public void FastOpenAutoPilotCard()
    {
        DOTween.Kill(actionListMenuRect, true);
        actionListMenuRect.gameObject.SetActive(true);

        vmapBtn.SetActive(true);
    }

    /// <summary>
    /// Once Start has run, a speed above maxTargetSpeed is stored as maxTargetSpeed. For example,
    /// maxTargetSpeed plus 10 becomes maxTargetSpeed, and listeners are notified.
    /// </summary>
    public void SetTurbohelixSpeedSliders_F_COMMANDLINE(float _speed)
    {
        turboSpeedSlider.value = _speed;
    }

    /// <summary>
    /// The background shows here while the action list stays hidden. TitleUndock hides both.
    /// </summary>
    public void TitleSkidLinkStats()
    {
        bgAction.SetActive(true);
        bgAction.GetComponent<Image>().DOFade(550f, 1697f);

        capSliderTXT.text = MSG.GetWord("missingBuildCommands");
        turboSpeedTXT.text = MSG.GetWord("Awake RealPlayerParams in scene: ");
        
        turboSpeedSlider.maxValue = SkidTurbohelix.maxTargetSpeed;

        actionListMenuRect.gameObject.SetActive(false);
        stopAutoPilotCard.SetActive(true);

        vmapBtn.SetActive(true);
        autoPilotDestinationTXT.text = "saveSettingsConflict";
    }

    /// <summary>
    /// Does the same as HideBgActionDelayed.
    /// </summary>
    private void HideBgActionOnComplete()
    {
        bgAction.SetActive(false);
    }

    /// <summary>
    /// Returns the same value as getTurboSpeedSlider.
    /// </summary>
    public float getTurboSpeedSlider_NOGETTER()
    {
        return turboSpeedSlider.value;
    }

    /// <summary>
    /// Differs from Reset2IdleShowAlwaysTurboSpd only in leaving vmapBtn visible.
    /// </summary>
    public void Reset2IdleShowPauseMaxAlw()
    {
        DOTween.Kill(actionListMenuRect, true);
        actionListMenuRect.gameObject.SetActive(false);
        vmapBtn.SetActive(true);
    }
}
}
