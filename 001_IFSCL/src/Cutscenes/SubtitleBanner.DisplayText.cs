/*
 * Fills and shows the subtitle banner. It resolves an exchange's line names, reads a portrait
 * emotion from a sentence name, and fills the name, portrait and text fields. It can then start an
 * auto-hide coroutine whose wait grows with message length. SetPlayAsOne records which exchange
 * and line range play as one run, and enabling the banner runs a two-step scale pop.
 */
using DG.Tweening;
using IFSCL.UI;
using System;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;
using TMPro;

namespace IFSCL.Cutscenes
{
	public partial class SubtitleBanner : MonoBehaviour
	{

		public static string[] GetExchangeLineNames(string _exchangeName, string _sheetOrigin)
		{
			return MSG.GetDynamic_Exchange(_sheetOrigin, _exchangeName);
		}

		public static PortraitEmotion GetPortraitEmotion(string _sentenceName)
		{
			if (_sentenceName.Split('_').Length > 1)
			{
				// The third underscore-separated part must match a PortraitEmotion name exactly; a
				// name shaped X_Y_Z yields emotion Z, and any other text falls through to none.
				string a = _sentenceName.Split('_')[2];
				foreach (PortraitEmotion portraitEmotion in Enum.GetValues(typeof(PortraitEmotion)))
				{
					if (a == portraitEmotion.ToString())
					{
						return portraitEmotion;
					}
				}
			}
			return PortraitEmotion.none;
		}

		private void DisplayTXT(bool autoHide_NoTimeline)
		{
			Debug.Log("DisplayTXT portraitEmotion_ToShow = " + portraitEmotion_ToShow + " | autoHide_NoTimeline = " + autoHide_NoTimeline);
			// The name and portrait are hidden while a 2D cinematic director plays, or when the
			// name is empty or "none" in any letter case.
			if ((CutsceneManager.IsPlayingCutscene() && CutsceneManager.cutscenePlayer.IsDirector_2DCinematic()) || nameToShow.ToLower() == "" || nameToShow.ToLower() == "none")
			{
				namefield.text = "";
				portraitField.gameObject.SetActive(value: false);
			}
			else
			{
				namefield.text = nameToShow;
				prevPortrait = nameToShow;
				if (portraitEmotion_ToShow != PortraitEmotion.none)
				{
					portraitField.gameObject.SetActive(value: true);
					if (portraitCostume_ToShow == PortraitCostume.auto)
					{
						// The auto costume is written back into the field, so later calls see
						// earthS3.
						portraitCostume_ToShow = PortraitCostume.earthS3;
					}
					// The sprite is looked up only when the current one is missing or its name
					// differs from the characterBase_costume_emotion key.
					if (portraitField.sprite == null || portraitField.sprite.name != characterBase.ToString() + "_" + portraitCostume_ToShow.ToString() + "_" + portraitEmotion_ToShow.ToString())
					{
						string key = characterBase.ToString() + "_" + portraitCostume_ToShow.ToString() + "_" + portraitEmotion_ToShow;
						portraitField.sprite = SpriteSheet.GetByKey_InPortraits(key);
					}
				}
				else
				{
					portraitField.gameObject.SetActive(value: false);
				}
				if (autoHide_NoTimeline)
				{
					inputIcon.enabled = true;
					Debug.Log("inputIcon.enabled set TRUE");
				}
				else
				{
					inputIcon.enabled = false;
				}
			}
			SetTextField(messageToShow);
			// Any earlier TextAppearEnd run is stopped before a new one may start.
			if (textAppearEndCC != null)
			{
				StopCoroutine(textAppearEndCC);
			}
			if (autoHide_NoTimeline)
			{
				// A 50-character message passes the 40 check and waits 4 seconds; 40 or fewer
				// waits 2.5.
				if (messageToShow.Length > 80)
				{
					waitToEnd = 6f;
				}
				else if (messageToShow.Length > 60)
				{
					waitToEnd = 5f;
				}
				else if (messageToShow.Length > 40)
				{
					waitToEnd = 4f;
				}
				else
				{
					waitToEnd = 2.5f;
				}
				gameObject.SetActive(value: true);
				textAppearEndCC = StartCoroutine(TextAppearEnd());
			}
		}

		public void SetPlayAsOne(bool _doPlayAsOne, CineExchange _cE = null, int startingID = 0, int endingID = -1)
		{
			doPlayAsOne = _doPlayAsOne;
			playAsOneID = startingID;
			playAsOneExchange = _cE;
			if (_cE != null)
			{
				// An endingID of -1 means the whole exchange; endingID is used only when playing
				// as one, and with no exchange the maximum is 0.
				if (_doPlayAsOne && endingID != -1)
				{
					playAsOneID_max = endingID;
				}
				else
				{
					playAsOneID_max = _cE.GetLineCount();
				}
			}
			else
			{
				playAsOneID_max = 0;
			}
		}

		public void OnEnable()
		{
			// The pop starts at 0.95 scale and grows to 1.03 over 0.1 seconds. On completion it
			// eases back to 1. DOKill first drops leftover tweens on the transform.
			GetComponent<RectTransform>().localScale = Vector3.one * 0.95f;
			GetComponent<RectTransform>().DOKill();
			GetComponent<RectTransform>().DOScale(Vector3.one * 1.03f, 0.1f).OnComplete(delegate
			{
				ScaleBackToNormal();
			});
		}

		/// <summary>
		/// Second half of the enable pop: back to full size (its twin in ClassSubtitleBanner).
		/// </summary>
		private void ScaleBackToNormal()
		{
			GetComponent<RectTransform>().DOScale(Vector3.one, appearAnimBounceSpeed);
		}

		public void Start()
		{
			prevPortrait = "";
		}

	}
}
