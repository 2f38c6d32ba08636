/*
 * Keeps a static registry of the subtitle banners and the single question banner, filled from the
 * inspector lists when the component starts, so static callers can pick a banner for a speaking
 * character, show a line on it, and later fade or hide it. Outside play mode the lookups fetch the
 * banners from the scene's CutscenePlayer object instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.Cutscenes
{
	public class SubtitleAndQuestionManager : MonoBehaviour
	{
		public static void RAZ_FromRestart()
		{
			subtitleBannersList.Clear();
		}

		/// <summary>
		/// Prefers the banner already bound to this character; otherwise it takes the first
		/// recyclable banner whose Unity object still exists, and returns null when neither is
		/// found.
		/// </summary>
		public static SubtitleBanner GetSubtitleBanner(CharacterBase _character)
		{
			foreach (SubtitleBanner banner in subtitleBannersList)
			{
				if (banner.characterBase == _character)
				{
					return banner;
				}
			}
			foreach (SubtitleBanner banner2 in subtitleBannersList)
			{
				if (banner2.recyclable && banner2)
				{
					return banner2;
				}
			}
			return null;
		}

		public static QuestionBanner GetQuestionBanner()
		{
			// Only in edit mode is the banner found lazily through the CutscenePlayer object,
			// since Start does not run there.
			if (!Application.isPlaying && questionBanner == null)
			{
				questionBanner = GameObject.Find("CutscenePlayer").GetComponent<SubtitleReference>().questionBanner;
			}
			return questionBanner;
		}

		public static SubtitleBanner GetAnySubtitleBanner()
		{
			if (!Application.isPlaying)
			{
				// In edit mode the list is rebuilt when it has no first entry or that banner has
				// been destroyed.
				if (subtitleBannersList == null || subtitleBannersList.Count <= 0 || subtitleBannersList[0] == null)
				{
					subtitleBannersList.Clear();
					subtitleBannersList.Add(GameObject.Find("CutscenePlayer").GetComponent<SubtitleReference>().subtitleBanner.GetComponent<SubtitleBanner>());
				}
			}
			return subtitleBannersList[0];
		}

		public static void DisplaySubtitle(SubtitleBanner definedBanner, CineExchange _cineExchange, int sentenceID, CharacterBase _character)
		{
			if (_cineExchange == null)
			{
				Debug.LogError("subtitleManager error : _cineExchange is empty");
			}
			else
			{
				// A caller may pass null to let the banner be chosen by the speaking character.
				if (definedBanner == null)
				{
					definedBanner = GetSubtitleBanner(_character);
				}
				if (definedBanner == null)
				{
					MSG.AffCriticalInfo("subtitleManager error couln't find subtitle Banner");
				}
				else
				{
					// BubbleThoughtManager is notified before the text appears.
					BubbleThoughtManager.OnSubtitleCalled();
					definedBanner.SetTextAndAppear(_cineExchange, sentenceID);
				}
			}
		}

		private void Start()
		{
			subtitleBannersList = subtitleBannersOnLoad;
			questionBanner = questionBannerOnLoad;
			foreach (SubtitleBanner banner in subtitleBannersOnLoad)
			{
				if (!subtitleBannersList.Contains(banner))
				{
					subtitleBannersList.Add(banner);
				}
				// Banners and their portraits start hidden and are shown only when a line is
				// displayed.
				banner.gameObject.SetActive(value: false);
				banner.portraitField.gameObject.SetActive(value: false);
			}
			questionBanner.gameObject.SetActive(value: false);
		}

		public static List<SubtitleBanner> subtitleBannersList = new List<SubtitleBanner>();

		public List<SubtitleBanner> subtitleBannersOnLoad = new List<SubtitleBanner>();

		public static QuestionBanner questionBanner;

		public QuestionBanner questionBannerOnLoad;

		public static void StopCurrentQuestionBanner()
		{
			if (questionBanner != null)
			{
				DebugLogList.LogCutscene("StopCurrentQuestionBanner");
				questionBanner.Hide();
			}
		}

		public static void StopCurrentSubtitleBanner(bool direct = false)
		{
			DebugLogList.LogCutscene("StopCurrentSubtitleBanners");
			foreach (SubtitleBanner banner in subtitleBannersList)
			{
				// Banners with no character are not faded, but their input wait is still cleared.
				if (banner.characterBase != CharacterBase.none)
				{
					banner.FadeAndRecycle(direct, true);
				}
				banner.waitForInput = false;
			}
			ExchangeSwitcherBehaviour.ClearLatestExchange();
		}
	}
}
