/*
 * A chapter-selection button for the menu: Initialiser takes a chapter number and lock state,
 * resets the button through SetupBase, then picks one look (next in development, above, rework or
 * default) from ChapterConfig. The flags it stores (locked, completed, showFutureBlock,
 * overrideTXT_descr, showSpecialNote) are what the mouse handlers read later, so Initialiser has
 * to run before any hover or click. Hovering sends GetHoverText and the note to the current menu's
 * description panel. Clicking either repeats that text in a popup, runs the first-chapter warning
 * chain, or asks for confirmation before LoadCh sets the global story state and starts the
 * menu-to-game loading transition.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using IFSCL.Save;

namespace IFSCL.UI
{
	public class ButtonChapter : MonoBehaviour
	{
		public Image thumbnail;
		public TextMeshProUGUI chapterInfoTXT;
		public GameObject futureBloc;
		public GameObject lockBloc;
		public GameObject completeMark;
		public GameObject lockIcon;
		public GameObject crossIcon;
		public GameObject warningIcon;
		public bool completed;
		public GameObject specialNote;
		public TextMeshProUGUI specialNoteTXT;
		public GameObject blocAdd;
		public Image border;
		public Image pictureHider;
		public GameObject borderB;
		public Color enabledBlue;
		public Color disabledBlue;
		public Color enabledBlueBG;
		public Color disabledBlueBG;
		public Image borderA;
		public Image bg;
		public GameObject dbgComplete;
		public GameObject dbgUnComplete;

		// Fields
		public int chapterNum = -1;
		public bool locked = true;
		public bool showFutureBlock;
		public string overrideTXT_descr = "";
		public string showSpecialNote = "";

		// Methods
		private string GetHoverText()
		{
			// The override wins over completion, so future, rework and locked chapters always show
			// their tooltip.
			if (overrideTXT_descr != "")
			{
				return overrideTXT_descr;
			}
			if (completed)
			{
				// The chapter number is padded to two digits, e.g. 7 gives the key "ch_07" and 12
				// gives "ch_12".
				return (MSG.GetChSynopsis("ch_" + string.Format("{0:00}", this.chapterNum)));
			}
			if (!locked)
			{
				return (MSG.GetSentence("chapterToBeCompleted"));
			}
			// Reached only when the chapter is locked and has no override text.
			return "";
		}
		public void OnMouseEnter()
		{
			string GHT = this.GetHoverText();
			MenuBase.GetCurrent().descr.SetDescription(GHT, true, false, null, true, true);
			// The dev-plan button follows showFutureBlock, which only SetFutureBlock changes.
			MenuBase.GetCurrent().descr.SetRedDevPlanButton(this.showFutureBlock);
			// The group info is visible only when a note string is set, which Initialiser does for
			// rework chapters or chapters with a configured note sentence.
			MenuBase.GetCurrent().descr.SetGroupInfo(this.showSpecialNote != "", Color.clear, this.showSpecialNote);
		}
		public void OnMouseExit()
		{
			MenuBase.GetCurrent().BackOnBaseDESCR();
		}
		public void OnClick()
		{
			// Locked or future chapters never launch; the popup shows the same text as the hover.
			if (this.locked || this.showFutureBlock)
			{
				PopupManager.DisplaySimplePretranslated(this.GetHoverText(), null, null);
				return;
			}
			if (this.chapterNum == 1 && !completed)
			{
				// Chapter 1, not yet completed, chains two warnings through their callbacks before
				// WatchIntro offers the intro credits or a direct chapter start.
				PopupManager.DisplayWarning(TypePopup.rewatchSeries, "", delegate
				{
					PopupManager.DisplayWarning(TypePopup.intentionNote, "", delegate
					{
						WatchIntro();
					}, null);
				}, null);
				return;
			}
			PopupManager.DisplayYesNo(TypePopup.simpleYesNo, "confirmLaunchChapter", delegate { LoadCh(); }, null);
		}
		public void OnClickOpenChangelog()
		{
			SystemWorldCanvas.instance.quickLoadingScreen.Launch();
			MenuBase.OpenDPUrl("https://changelog.example/document/");
		}
		public void WatchIntro()
		{
			PopupManager.DisplayYesNo(TypePopup.watchIntro, "",
				delegate { MenuBase.ReadyToIntroCredits(); },
				delegate { MenuBase.ReadyToStartChapter(true); });
		}
		public void SetChapterInfoTXT(int ch)
		{
			string chSentence;
			if (ch == 0)
			{
				chSentence = MSG.GetWord("prologue");
			}
			else
			{
				// Chapters 61 and above are labelled as sequences numbered from their config id
				// minus 60, e.g. id 63 shows "sequence 3".
				if (ch >= 61)
					chSentence = MSG.GetWord("sequence") + " " + (ChapterConfig.Get(ch, false).id - 60).ToString();
				else
					chSentence = MSG.GetWord("chapter") + " " + (ChapterConfig.Get(ch, false).id).ToString();
			}
			// Locked or crossed buttons show only the heading; others shrink it to 80% and add the
			// translated name on a second line.
			if (locked || this.crossIcon.gameObject.activeSelf)
			{
				chapterInfoTXT.text = chSentence;
			}
			else
				chapterInfoTXT.text = "<size=80%>" + chSentence + "</size>"
					+ "\n " + ChapterConfig.Get(ch, false).GetTranslatedName();
		}
		private void LoadCh() // Debut normal du jeu (depuis le début du chapitre)
		{
			BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnSelect);
			// The chapter and mode are set before the loading screen is called, and the save
			// markers are reset to -1 and false so the run is not treated as loaded from a save.
			ChapterManager.SetGameMode_AndChapter(this.chapterNum);
			VarG.gameMode = GameMode.Story;
			VarG.currentGameLoadedFromAnySave = -1;
			VarG.currentGameLoadedIsAutoSave = false;
			SystemWorldCanvas.instance._loadingScreen.Call(TransitionType.menuToGame, false, true);
		} 
		void SetPictureHider(bool onOff)
		{
			pictureHider.gameObject.SetActive(onOff);
			this.borderB.SetActive(!onOff);
			// The hider covers unlocked but uncompleted chapters, and the text moves up to y 35
			// over it; otherwise it sits at -40.
			if (onOff == true)
			{
				this.chapterInfoTXT.rectTransform.anchoredPosition = new Vector2(
					this.chapterInfoTXT.rectTransform.anchoredPosition.x, 35);
			}
			else
			{
				this.chapterInfoTXT.rectTransform.anchoredPosition = new Vector2(
					this.chapterInfoTXT.rectTransform.anchoredPosition.x, -40);
			}
		}
		void SetFutureBlock(bool onOff)
		{
			futureBloc.SetActive(false);
			showFutureBlock = onOff;
		}
		void SetCompleteMark(bool onOff)
		{
			completeMark.SetActive(onOff);
		}
		void SetBlockLock(bool onOff, bool isLockOrCross = true)
		{
			// isLockOrCross shows either the lock or the cross icon, never both, and the warning
			// icon is always cleared.
			this.lockIcon.gameObject.SetActive(isLockOrCross);
			this.crossIcon.gameObject.SetActive(!isLockOrCross);
			this.warningIcon.gameObject.SetActive(false);
			this.lockBloc.SetActive(onOff);
		}
		void DisplayAsLocked()
		{
			this.SetBlockLock(false, true);
			this.SetCompleteMark(false);
			this.SetPictureHider(false);
			this.chapterInfoTXT.gameObject.SetActive(false);
		}
		public void Initialiser(int ch, bool _locked = true)
		{
			void SetupBase(int chapter, bool isLocked)
			{
				this.chapterNum = chapter;
				this.SetFutureBlock(false);
				SetSpecialNote("");
				this.overrideTXT_descr = "";
				this.locked = isLocked;
				// Completion comes from the saved profile, not from the caller.
				this.completed = SavedProfileOptions.IsChInCompletedList(chapter);
				this.SetBlockLock(this.locked, true);
				this.SetCompleteMark(this.completed);
				this.SetPictureHider(!this.locked && !this.completed);
				if (ChapterConfig.IsAbove(chapter) || ChapterConfig.IsNextDev(chapter) || ChapterConfig.Get(chapter, false).IsRework())
				{
					this.overrideTXT_descr = MSG.GetTooltip("waitFutureVersion");
				}
				else if (this.locked)
				{
					if (ChapterConfig.Get(chapter, false).GetRequiredChapterCompletion() == 0)
					{
						this.overrideTXT_descr = MSG.GetTooltip("completePrologueToUnlock");
					}
					else
					{
						// The [X] placeholder takes the required chapter, e.g. 3 gives the tooltip
						// with "3".
						this.overrideTXT_descr = MSG.GetTooltip("completeChXToUnlock").Replace("[X]", ChapterConfig.Get(chapter, false).GetRequiredChapterCompletion().ToString());
					}
				}
				// Everything starts in the disabled look; the display branches below turn parts
				// back on.
				this.chapterInfoTXT.gameObject.SetActive(false);
				this.thumbnail.transform.parent.gameObject.SetActive(false);
				this.borderA.color = disabledBlue;
				this.border.color = disabledBlue;
				this.bg.color = disabledBlueBG;
				this.blocAdd.gameObject.SetActive(true);
			}
			void SetSpecialNote(string content)
			{
				specialNote.SetActive(false);
				showSpecialNote = content;
			}
			void SetLook_Rework(int chapter)
			{
				this.SetFutureBlock(true);
				this.SetBlockLock(false, true);
				this.SetCompleteMark(false);
				this.SetPictureHider(false);
				SetSpecialNote(MSG.GetWord("underRedevelopment"));
				this.chapterInfoTXT.gameObject.SetActive(true);
				this.lockIcon.gameObject.SetActive(false);
				this.crossIcon.gameObject.SetActive(false);
				this.warningIcon.gameObject.SetActive(true);
				this.lockBloc.SetActive(true);
				this.SetChapterInfoTXT(chapter);
			}
			void DisplayAs_InDev(int chapter)
			{
				this.SetFutureBlock(true);
				this.SetBlockLock(true, false);
				this.SetPictureHider(false);
				this.SetCompleteMark(false);
				this.chapterInfoTXT.gameObject.SetActive(true);
				this.SetChapterInfoTXT(chapter);
			}
			void DisplayAs_Default(int chapter)
			{
				this.chapterInfoTXT.gameObject.SetActive(true);
				if (!locked && !this.showFutureBlock)
				{
					this.bg.color = enabledBlueBG;
					this.borderA.color = enabledBlue;
					this.border.color = enabledBlue;
				}
				try
				{
					// A failing config lookup for the label is replaced by red error text instead
					// of stopping the setup.
					SetChapterInfoTXT(chapter);
				}
				catch
				{
					Debug.LogError("couldn't catch save story info");
					this.chapterInfoTXT.text = "<color=red>Error loading info</color>";
				}
				if (!locked && !this.showFutureBlock)
				{
					// The thumbnail is shown only for playable chapters, using the sprite from the
					// chapter's config.
					this.thumbnail.transform.parent.gameObject.SetActive(true);
					this.thumbnail.sprite = ChapterConfig.Get(this.chapterNum, false).GetThumbnailSprite();
				}
			}
			// SetupBase runs first so that a reused button drops the previous chapter's state; -1
			// leaves the button blank.
			SetupBase(ch, _locked);
			if (ch == -1)
			{
				return;
			}
			if (ChapterConfig.IsNextDev(ch))
			{
				DisplayAs_InDev(ch);
				return;
			}
			if (ChapterConfig.IsAbove(ch))
			{
				DisplayAsLocked();
				return;
			}
			if (ChapterConfig.Get(ch, false).IsRework())
			{
				// The rework look falls through to DisplayAs_Default, where showFutureBlock keeps
				// the colours disabled and the thumbnail hidden.
				SetLook_Rework(ch);
			}
			// A configured note sentence is used only when the chapter is not a rework, so the
			// rework note is not overwritten.
			if (!ChapterConfig.Get(ch, false).IsRework() && ChapterConfig.Get(ch, false).specialNoteSentence != "")
			{
				SetSpecialNote(MSG.GetSentence(ChapterConfig.Get(ch, false).specialNoteSentence));
			}
			DisplayAs_Default(ch);
		}
	}
}
