/*
 * Moves the attached RectTransform between two anchored positions: every method without a
 * parameter tweens to inPos, and every method with a direct flag goes to outPos, either at once or
 * by tween. The methods differ only in two DOTween options. The snapping argument of DOAnchorPos
 * rounds each tweened position to whole units. SetUpdate(true) runs the tween on unscaled time, so
 * it still moves while Time.timeScale is 0, and SetUpdate(false) ties it to scaled time. Each call
 * looks the RectTransform up again; nothing is cached.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


namespace IFSCL.UI
{
public class BtnCapsule : MonoBehaviour
	{
	/// <summary>
	/// Both positions are anchoredPosition values, relative to the RectTransform's anchors rather
	/// than world space.
	/// </summary>
	public Vector2 inPos;
	public Vector2 outPos;
	/// <summary>
	/// Passed to DOAnchorPos as the duration in seconds, so a larger value gives a slower move;
	/// 0.25 covers the whole distance in a quarter second.
	/// </summary>
	public float transitionSpeed;
	public Image addSprite;
	/// <summary>
	/// Unsnapped and on scaled time, so a pause at timeScale 0 freezes the move midway. Stow,
	/// Collapse, Fold, Conceal and PutAway behave the same.
	/// </summary>
	public void Retract(bool direct = false)
		{
		if (direct)
			{
			// Setting anchoredPosition does not stop a DOAnchorPos tween already running on this
			// RectTransform, so that tween keeps moving it until it ends.
			transform.GetComponent<RectTransform>().anchoredPosition = outPos;
			}
		else
			{
			transform.GetComponent<RectTransform>().DOAnchorPos(outPos, transitionSpeed, false).SetUpdate(false);
			}
		}
	/// <summary>
	/// Snapped and unscaled. Withdraw, Tuck, Park and SendOff behave the same.
	/// </summary>
	public void RetractSnapped(bool direct = false)
		{
		if (direct)
			{
			transform.GetComponent<RectTransform>().anchoredPosition = outPos;
			}
		else
			{
			// With snapping, a halfway value such as 7.5 between 0 and 15 is rounded to a whole
			// unit.
			transform.GetComponent<RectTransform>().DOAnchorPos(outPos, transitionSpeed, true).SetUpdate(true);
			}
		}

	/// <summary>
	/// Unsnapped but unscaled, so it completes during a pause. SlideOut and Lower behave the same.
	/// </summary>
	public void Hide(bool direct = false)
		{
		if (direct)
			{ transform.GetComponent<RectTransform>().anchoredPosition = outPos; }
		else
			{
			transform.GetComponent<RectTransform>().DOAnchorPos(outPos, transitionSpeed, false).SetUpdate(true);
			}
		}

	/// <summary>
	/// Has no direct option and snaps on unscaled time. Extend, Unfold and Open behave the same.
	/// </summary>
	public void Reveal()
		{
		transform.GetComponent<RectTransform>().DOAnchorPos(inPos, transitionSpeed, true).SetUpdate(true);
		}

	public void Extend()
		{
		transform.GetComponent<RectTransform>().DOAnchorPos(inPos, transitionSpeed, true).SetUpdate(true);
		}

	public void Collapse(bool direct = false)
		{
		if (direct)
			{
			transform.GetComponent<RectTransform>().anchoredPosition = outPos;
			}
		else
			{
			transform.GetComponent<RectTransform>().DOAnchorPos(outPos, transitionSpeed, false).SetUpdate(false);
			}
		}
	/// <summary>
	/// Unsnapped on unscaled time. SlideIn and Raise behave the same.
	/// </summary>
	public void Show()
		{
		transform.GetComponent<RectTransform>().DOAnchorPos(inPos, transitionSpeed, false).SetUpdate(true);
		}

	public void Stow(bool direct = false)
		{
		if (direct)
			{
			transform.GetComponent<RectTransform>().anchoredPosition = outPos;
			}
		else
			{
			transform.GetComponent<RectTransform>().DOAnchorPos(outPos, transitionSpeed, false).SetUpdate(false);
			}
		}

	public void SlideOut(bool direct = false)
		{
		if (direct)
			{
			transform.GetComponent<RectTransform>().anchoredPosition = outPos;
			}
		else
			{
			transform.GetComponent<RectTransform>().DOAnchorPos(outPos, transitionSpeed, false).SetUpdate(true);
			}
		}

	/// <summary>
	/// Snapped but on scaled time, so it stalls while timeScale is 0. BringIn behaves the same.
	/// </summary>
	public void Expand()
		{
		transform.GetComponent<RectTransform>().DOAnchorPos(inPos, transitionSpeed, true).SetUpdate(false);
		}

	public void Unfold()
		{
		transform.GetComponent<RectTransform>().DOAnchorPos(inPos, transitionSpeed, true).SetUpdate(true);
		}

	public void SlideIn()
		{
		transform.GetComponent<RectTransform>().DOAnchorPos(inPos, transitionSpeed, false).SetUpdate(true);
		}
	public void Raise()
		{
		transform.GetComponent<RectTransform>().DOAnchorPos(inPos, transitionSpeed, false).SetUpdate(true);
		}

	public void Withdraw(bool direct = false)
		{
		if (direct)
			{
			transform.GetComponent<RectTransform>().anchoredPosition = outPos;
			}
		else
			{
			transform.GetComponent<RectTransform>().DOAnchorPos(outPos, transitionSpeed, true).SetUpdate(true);
			}
		}

	public void Tuck(bool direct = false)
		{
		if (direct)
			{
			transform.GetComponent<RectTransform>().anchoredPosition = outPos;
			}
		else
			{
			transform.GetComponent<RectTransform>().DOAnchorPos(outPos, transitionSpeed, true).SetUpdate(true);
			}
		}

	public void Fold(bool direct = false)
		{
		if (direct)
			{
			transform.GetComponent<RectTransform>().anchoredPosition = outPos;
			}
		else
			{
			transform.GetComponent<RectTransform>().DOAnchorPos(outPos, transitionSpeed, false).SetUpdate(false);
			}
		}

	/// <summary>
	/// Snapped on scaled time. Close behaves the same.
	/// </summary>
	public void Dismiss(bool direct = false)
		{
		if (direct)
			{
			transform.GetComponent<RectTransform>().anchoredPosition = outPos;
			}
		else
			{
			transform.GetComponent<RectTransform>().DOAnchorPos(outPos, transitionSpeed, true).SetUpdate(false);
			}
		}

	public void Open()
		{
		transform.GetComponent<RectTransform>().DOAnchorPos(inPos, transitionSpeed, true).SetUpdate(true);
		}

	public void BringIn()
		{
		transform.GetComponent<RectTransform>().DOAnchorPos(inPos, transitionSpeed, true).SetUpdate(false);
		}
	/// <summary>
	/// The only tween to inPos that is both unsnapped and tied to scaled time.
	/// </summary>
	public void Present()
		{
		transform.GetComponent<RectTransform>().DOAnchorPos(inPos, transitionSpeed, false).SetUpdate(false);
		}

	public void Conceal(bool direct = false)
		{
		if (direct)
			{
			transform.GetComponent<RectTransform>().anchoredPosition = outPos;
			}
		else
			{
			transform.GetComponent<RectTransform>().DOAnchorPos(outPos, transitionSpeed, false).SetUpdate(false);
			}
		}

	public void Park(bool direct = false)
		{
		if (direct)
			{
			transform.GetComponent<RectTransform>().anchoredPosition = outPos;
			}
		else
			{
			transform.GetComponent<RectTransform>().DOAnchorPos(outPos, transitionSpeed, true).SetUpdate(true);
			}
		}

	public void Lower(bool direct = false)
		{
		if (direct)
			{
			transform.GetComponent<RectTransform>().anchoredPosition = outPos;
			}
		else
			{
			transform.GetComponent<RectTransform>().DOAnchorPos(outPos, transitionSpeed, false).SetUpdate(true);
			}
		}

	public void Close(bool direct = false)
		{
		if (direct)
			{
			transform.GetComponent<RectTransform>().anchoredPosition = outPos;
			}
		else
			{
			transform.GetComponent<RectTransform>().DOAnchorPos(outPos, transitionSpeed, true).SetUpdate(false);
			}
		}

	public void PutAway(bool direct = false)
		{
		if (direct)
			{
			transform.GetComponent<RectTransform>().anchoredPosition = outPos;
			}
		else
			{
			transform.GetComponent<RectTransform>().DOAnchorPos(outPos, transitionSpeed, false).SetUpdate(false);
			}
		}

	public void SendOff(bool direct = false)
		{
		if (direct)
			{
			transform.GetComponent<RectTransform>().anchoredPosition = outPos;
			}
		else
			{
			transform.GetComponent<RectTransform>().DOAnchorPos(outPos, transitionSpeed, true).SetUpdate(true);
			}
		}
	}
}
