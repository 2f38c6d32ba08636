/*
 * Drives the story-mode chapter selection panel. Init caches the tab and chapter buttons found
 * under their layout objects, including inactive ones, and every other method works on those
 * cached arrays, so Init must run first. UpdateButtonChapterList sets up each chapter slot for
 * either the main story or the Carthage mode.
 */
using System.Runtime.CompilerServices;
using DG.Tweening;
using IFSCL.Save;
using Translations;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
	public class LayoutStoryGame : MonoBehaviour
	{
		public GameObject layoutTabs;

		public ButtonChapter[] listeButtonButtonNewGame;

		public GameObject layoutChapterButtons;

		private ButtonLine[] listeButtonTabs;

		public MenuBaseModes previousStoryConfig = MenuBaseModes.storyMain;

		/// <summary>
		/// newMainMenuMode is not used here; only the panel's active state changes.
		/// </summary>
		public void Display(bool onOff, MenuBaseModes newMainMenuMode = MenuBaseModes.none)
		{
			if (onOff)
			{
				base.gameObject.SetActive(value: true);
			}
			else
			{
				base.gameObject.SetActive(value: false);
			}
		}

		public void Init()
		{
			ChapterConfig.ChInDevCalculate();
			listeButtonTabs = layoutTabs.GetComponentsInChildren<ButtonLine>(includeInactive: true);
			// Replaces any array assigned in the Inspector with the buttons found at runtime.
			listeButtonButtonNewGame = layoutChapterButtons.GetComponentsInChildren<ButtonChapter>(includeInactive: true);
		}

		public void InitButtonsTabs()
		{
			foreach (ButtonLine buttonLine in listeButtonTabs)
			{
				buttonLine.InitFirst();
			}
		}

		public void InitTabs()
		{
			foreach (ButtonLine buttonLine in listeButtonTabs)
			{
				buttonLine.Initialiser(false);
			}
		}

		public void SetChapterBtnColorHL(Color _c, Color _cBorder)
		{
			for (int i = 0; i < listeButtonButtonNewGame.Length; i++)
			{
				listeButtonButtonNewGame[i].blocAdd.GetComponent<Image>().color = _c;
				listeButtonButtonNewGame[i].border.color = _cBorder;
			}
		}

		public void Update()
		{
			if (this.isActiveAndEnabled)
			{
				PopupManager.IsTherePopupActivated(false);
			}
		}

		public void UpdateButtonChapterList(MenuBaseModes mainMenuMode)
		{
			switch (mainMenuMode)
			{
			case MenuBaseModes.loadNewGame:
			case MenuBaseModes.storyMain:
			{
				for (int j = 0; j < listeButtonButtonNewGame.Length; j++)
				{
					// The second argument is true when IsAbove holds, the chapter is a rework, or
					// its required chapter is not in the profile's completed list; slot 1 is
					// always given false.
					listeButtonButtonNewGame[j].Initialiser(j, j != 1 && (ChapterConfig.IsAbove(j) || ChapterConfig.Get(j, false).IsRework() || !SavedProfileOptions.IsChInCompletedList(ChapterConfig.Get(j, false).GetRequiredChapterCompletion())));
				}
				// Reactivates every slot, which restores any slots hidden by the Carthage case.
				for (int j = 0; j < listeButtonButtonNewGame.Length; j++)
				{
					listeButtonButtonNewGame[j].gameObject.SetActive(value: true);
				}
				break;
			}
			case MenuBaseModes.storyCarthage:
			{
				int slot = 0;
				while (slot < listeButtonButtonNewGame.Length)
				{
					// Carthage slots start at chapter 61: slot 0 shows chapter 61 and slot 4 shows
					// chapter 65.
					int chapter = slot + 61;
					listeButtonButtonNewGame[slot].Initialiser(chapter, ChapterConfig.IsAbove(chapter) || ChapterConfig.Get(chapter, false).IsRework() || !SavedProfileOptions.IsChInCompletedList(ChapterConfig.Get(chapter, false).GetRequiredChapterCompletion()));
					// Only slots 0 to 4 stay visible in this mode, and slot 5 onward is hidden.
					if (slot > 4)
					{
						listeButtonButtonNewGame[slot].gameObject.SetActive(value: false);
					}
					slot++;
				}
				break;
			}
			}
		}
	}
}
