/*
 * Shows a warrior's miniature face on a skid slot button, animates it in and out, tints it by
 * signal state, and on click runs the navskid control program whose name appears in this
 * GameObject's name. SetLw assigns or clears the warrior. Clearing while a sprite is shown plays
 * the disappear animation, and Anm_OnDisappearComplete then calls RAZ to wipe the slot.
 * UpdateNavskidStatus enables the button by mater status and picks the face and background
 * colours.
 */
using System;
using IFSCL.Programs;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL;

public class BtnSkidLw : MonoBehaviour
{
	public enum LgColor
	{
		white = 0,
		purple = 1,
		blue = 2
	}

	public Animator animator;

	public Image lgBody;

	public LyokoGuerrier lgREF;

	public Image constantHighlight;

	public Color32 secondaryColor;

	public bool useSecondaryColor;

	public bool showFeedbackIfLostSignal;

	public GameObject lostSignal;

	public bool redIfAdriftLost;

	public LgColor currentC;

	private void Start()
	{
		RAZ();
	}

	/// <summary>
	/// Hides the lost-signal marker and the highlight when they are assigned, then empties the
	/// sprite and drops lgREF. Because the sprite is now null, a later SetLw(null) hides the body
	/// directly instead of animating.
	/// </summary>
	public void RAZ()
	{
		DebugLogList.LogSkTrans(base.name + " RAZ");
		if ((bool)lostSignal)
		{
			lostSignal.SetActive(false);
		}
		lgBody.sprite = null;
		lgBody.gameObject.SetActive(false);
		lgREF = null;
		if ((bool)constantHighlight)
		{
			constantHighlight.gameObject.SetActive(false);
		}
	}

	public void Anm_OnDisappearComplete()
	{
		DebugLogList.LogSkTrans(base.name + " Anm ON DISAPPEAR COMPLETE");
		RAZ();
	}

	/// <summary>
	/// lgREF is set before any animation finishes, so a null argument clears the reference at once
	/// while the disappear animation still runs. If the animator object is inactive, a null
	/// argument hides nothing.
	/// </summary>
	public void SetLw(LyokoGuerrier _LG = null)
	{
		if (_LG == null)
		{
			DebugLogList.LogSkTrans(base.name + " setLW to NULL");
			if (animator.gameObject.activeSelf)
			{
				if (lgBody.sprite != null)
				{
					animator.Play("btnSkidLwDisappear", -1, 0f);
				}
				else
				{
					lgBody.gameObject.SetActive(false);
				}
			}
		}
		else
		{
			DebugLogList.LogSkTrans(base.name + " setLW " + _LG.nomTraduit);
			lgBody.gameObject.SetActive(true);
			if (animator.gameObject.activeSelf)
			{
				animator.Play("btnSkidLwAppear", -1, 0f);
			}
			// The sprite lookup is keyed by the string form of the character value.
			lgBody.sprite = GameSceneData.GetLwSkidFaceMiniature(_LG.character.ToString());
		}
		lgREF = _LG;
	}

	/// <summary>
	/// All four navskids are tried in turn. Each runs only if this object's name contains its name
	/// and it is mater, so overlapping names could execute more than one.
	/// </summary>
	public void OnClick()
	{
		TryExecute(VarG.navskidP);
		TryExecute(VarG.navskidR);
		TryExecute(VarG.navskidY);
		TryExecute(VarG.navskidS);
	}

	private void TryExecute(Skid.Navskid _n)
	{
		Debug.Log("_n.GetNom().ToString() " + _n.GetNom());
		if (base.name.Contains(_n.GetNom()) && _n.IsMater())
		{
			PrgNavskidControl.GetByNavskid(_n).Execution(true, false);
		}
	}

	public void OnEnter()
	{
		if (useSecondaryColor)
		{
			GetComponent<Image>().color = secondaryColor;
		}
	}

	public void OnExit()
	{
		if (useSecondaryColor)
		{
			GetComponent<Image>().color = new Color32(7, 61, 100, byte.MaxValue);
		}
	}

	/// <summary>
	/// Face tint order: a scrambled signal with feedback enabled gives blue plus the marker.
	/// Otherwise the face is purple when the warrior is translated on Replika, else white. Without
	/// lostSignal, a scrambled signal also falls to purple or white.
	/// </summary>
	public void UpdateNavskidStatus(bool isMater, Skid.AdriftStatus _status)
	{
		GetComponent<Image>().enabled = isMater;
		if ((bool)GetComponentInChildren<Button>())
		{
			GetComponentInChildren<Button>().interactable = isMater;
		}
		if (lostSignal != null)
		{
			if (showFeedbackIfLostSignal && _status == Skid.AdriftStatus.scrambledSignal)
			{
				SetLgImageColor(LgColor.blue);
				lostSignal.SetActive(true);
			}
			else
			{
				if (lgREF != null && lgREF.IsTranslatedOnReplika())
				{
					SetLgImageColor(LgColor.purple);
				}
				else
				{
					SetLgImageColor(LgColor.white);
				}
				lostSignal.SetActive(false);
			}
		}
		else if (lgREF != null && lgREF.IsTranslatedOnReplika())
		{
			SetLgImageColor(LgColor.purple);
		}
		else
		{
			SetLgImageColor(LgColor.white);
		}
		// When redIfAdriftLost is set, this background colour replaces any hover colour from
		// OnEnter: pink for drifting or scrambled, otherwise the same dark blue OnExit uses.
		if (!redIfAdriftLost)
		{
			return;
		}
		if (_status == Skid.AdriftStatus.drifting || _status == Skid.AdriftStatus.scrambledSignal)
		{
			GetComponent<Image>().color = new Color32(238, 107, 144, byte.MaxValue);
		}
		else
		{
			GetComponent<Image>().color = new Color32(7, 61, 100, byte.MaxValue);
		}
	}

	public void SetLgImageColor(LgColor lgColor)
	{
		switch (lgColor)
		{
		case LgColor.white:
			lgBody.GetComponent<Image>().color = Color.white;
			break;
		case LgColor.purple:
		{
			Color color = default(Color);
			ColorUtility.TryParseHtmlString("#FC8BFF", out color);
			lgBody.GetComponent<Image>().color = color;
			break;
		}
		case LgColor.blue:
			lgBody.GetComponent<Image>().color = new Color32(0, 215, byte.MaxValue, byte.MaxValue);
			break;
		}
		// currentC records the last requested tint, not the colour the image ends up with.
		currentC = lgColor;
	}

	public void HighlightConstantSelection(bool onOff)
	{
		if ((bool)constantHighlight)
		{
			constantHighlight.gameObject.SetActive(onOff);
		}
	}
}
