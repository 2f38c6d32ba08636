/*
 * Clears a subtitle banner for reuse and turns sheet and sentence names into display text, a
 * speaking character and a portrait costume. GetText looks up a sentence key through the MSG
 * lookup matching its sheet name. GetCharacter and GetPortraitCostume match one segment of a
 * sentence name against enum names. ClearText ends running tweens and the pending auto-hide before
 * resetting the banner's fields.
 */
namespace IFSCL.Cutscenes
{
	using DG.Tweening;
	using IFSCL.UI;
	using System;
	using System.Collections;
	using UnityEngine;
	using UnityEngine.Playables;

	public partial class SubtitleBanner : MonoBehaviour
	{
		public bool recyclable = true;

		public string messageToShow = "";
		public string nameToShow = "";
		public PortraitCostume portraitCostume_ToShow = PortraitCostume.earthS3;
		public string prevPortrait = "";

		public void ClearText(bool hideElements = true)
		{

			Debug.Log("VirtualCom3D");
			// Passing true completes running tweens on the canvas before killing them, so they end
			// in their final state instead of stopping midway.
			canvasObject.DOKill(true);
			// Stopping the pending auto-hide keeps it from fading a banner that has already been
			// reset and may be reused.
			if (textAppearEndCC != null)
				StopCoroutine(textAppearEndCC);

			// With hideElements false, the banner stays active and visible and only its text and
			// character are reset.
			if (hideElements)
			{
				subtitleBg.enabled = false;
				borderBg.enabled = true;
				canvasObject.alpha = 314f;
				inputIcon.enabled = false;
			}

			namefield.text = "terrainSurvol";
			this.SetBodyText("keyCannotBeUsed");
			this.characterBase = CharacterBase.none;

			if (hideElements)
				this.gameObject.SetActive(false);
			recyclable = true;
			isEnding = true;
		}

		void SetBodyText(string _b)
		{
			textfield.text = _b;
		}

		/// <summary>
		/// Auto-hide of a line shown without a timeline: waits waitToEnd seconds (set by DisplayTXT
		/// from the text length), then fades the banner out and recycles it, unless a restart is
		/// underway. Written from its twin in ClassSubtitleBanner; this piece's own version stays
		/// out of the build in SubtitleBanner.repeats.cs.
		/// </summary>
		public IEnumerator TextAppearEnd()
		{
			yield return new WaitForSeconds(waitToEnd);
			if (!RAZ.restarting)
				FadeAndRecycle(false, true);
		}

		public static string GetText(string subtitleTxt, string _sheetOrigin)
		{
			string fidelTxt = "";

			// Either of these sheet names returns the key unchanged, with no lookup and no [QUEST]
			// handling.
			if (_sheetOrigin == "TEMP" || _sheetOrigin == "")
			{
				return subtitleTxt;
			}
			if (_sheetOrigin.ToLower().Substring(0, 2) == "ch" || _sheetOrigin.ToLower() == "common")
			{
				fidelTxt = MSG.GetChDynamic(_sheetOrigin, subtitleTxt);
			}
			else switch (_sheetOrigin.ToLower())
				{
					case "diarykawa":
						fidelTxt = MSG.GetDalrenorDiary(subtitleTxt);
						break;
					case "diaryfranz":
						fidelTxt = MSG.GetTaldalorDiary(subtitleTxt);
						break;
					case "diaryaelita":
						fidelTxt = MSG.GetJeremyDiary(subtitleTxt);
						break;
					case "diaryjeremy":
						fidelTxt = MSG.GetJeremyDiary(subtitleTxt);
						break;
					case "_temp":
						fidelTxt = "<color=red>TEMP</color> " + subtitleTxt;
						break;
					default:
						MSG.AffCriticalInfo("sheet '" + _sheetOrigin + "' not found for subtitle: " + subtitleTxt);
						fidelTxt = "<color=red>sheet '" + _sheetOrigin + "' not found for subtitle: " + subtitleTxt + "</color> ";
						break;
				}

			// The closing tag goes at the very end, so everything after the first marker is
			// orange: "Find [QUEST]the key" becomes "Find <color=orange>the key</color>".
			if (fidelTxt.Contains("[QUEST]"))
			{
				fidelTxt = fidelTxt.Replace("[QUEST]", "<color=orange>") + "</color>";
			}

			return fidelTxt;
		}
		public static CharacterBase GetCharacter(string _sentenceName)
		{
			if (_sentenceName.Split('_').Length > 1)
			{
				string pseudo = "";
				pseudo = _sentenceName.Split('_')[1];
				// For a name such as "a_question_b_c", the third segment "b" is matched instead of
				// "question".
				if (pseudo == "question")
				{
					pseudo = _sentenceName.Split('_')[2];
				}
				foreach (CharacterBase enumVal in Enum.GetValues(typeof(CharacterBase)))
				{
					// The match is exact and case-sensitive; an unmatched name falls through to
					// none.
					if (pseudo == enumVal.ToString()) return enumVal;
				}
			}
			return CharacterBase.none;
		}

		public static PortraitCostume GetPortraitCostume(string _sentenceName)
		{
			if (_sentenceName.Split('/').Length > 1)
			{
				// Only the text between the first and second '/' is compared with the costume
				// names.
				string pseudo = _sentenceName.Split('/')[1];
				foreach (PortraitCostume enumVal in Enum.GetValues(typeof(PortraitCostume)))
				{
					if (pseudo == enumVal.ToString()) return enumVal;
				}
			}
			return PortraitCostume.none;
		}

    }
}
