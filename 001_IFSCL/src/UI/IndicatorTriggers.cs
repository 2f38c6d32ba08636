/*
 * Shows hover feedback: mouse enter or exit runs the matching event, or toggles the feedback
 * object when that event is null, unless interaction is blocked or the gain overlay is visible.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using IFSCL.RealWorld;

namespace IFSCL.UI
{
  public class IndicatorTriggers : MonoBehaviour
  {
    public UnityEvent animEventEnter;
    public UnityEvent animEventExit;
    public GameObject feedback;

    public void Awake()
    {
      // Starts hidden so feedback appears only after a permitted hover.
      this.feedback.SetActive(false);
    }

    public void OnMouseEnter()
    {
      if (!InteractiveElement.CanOnMouse(InteractiveEventType.none, null))
        return;

      if (RealPlayerParametersV2.instance == null)
        return;

      if (RealWorldCanvas.IsGainOverlayVisible())
        return;

      if (this.animEventEnter != null)
        this.animEventEnter.Invoke();
      else
        this.feedback.SetActive(true);
    }

    public void OnMouseExit()
    {
      // Exit skips the player-parameters check, so leaving can hide feedback even when entering
      // could not show it.
      if (!InteractiveElement.CanOnMouse(InteractiveEventType.none, null))
        return;

      if (RealWorldCanvas.IsGainOverlayVisible())
        return;

      if (this.animEventExit != null)
        this.animEventExit.Invoke();
      else
        this.feedback.SetActive(false);
    }
  }
}
