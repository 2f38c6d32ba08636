/*
 * Makes the player type a diary entry's date into day, month and year fields before the entry is
 * shown and saved. Start and the open callbacks reset the window and show the date mini window
 * only when diaryToWrite is set. Keyboard input goes through AddChar and RemoveChar, which fill
 * and empty the fields in day, month, year order, and a full entry is checked by OnConfirmInput
 * against the diary's date. A correct date fills the gauge and hides the date window, whose
 * animation-complete event reveals the click-to-write prompt. Saving then files the diary name,
 * clears diaryToWrite and closes the window.
 */
using System.Linq;
using UnityEngine;
using TMPro;
using DG.Tweening;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class FDiaryTextWriterPrefab : FContentPrefab, IKeys
	{
		public DiaryDateInput dayField;
		public DiaryDateInput monthField;
		public DiaryDateInput yearField;
		public TextMeshProUGUI contentTXT;
		public TextMeshProUGUI askToCompleteTXT;
		public GameObject askToCompleteFdb;
		public MiniWindow miniWindowDate;
		public MiniWindow miniWindowSave;
		public GameObject blur;
		/// <summary>
		/// Null means no entry is pending; Start, the open callbacks and UpdateAskTXT branch on it,
		/// and saving or RazFromRestart clears it.
		/// </summary>
		public TextDiaryFile diaryToWrite;
		public Image dateFill;
		public int totalLetters;
		public GameObject clickToWrite;
		public JournalCaret journalCaret;

		public void Start()
		{
			dayField.blocker.SetActive(true);
			monthField.blocker.SetActive(true);
			yearField.blocker.SetActive(true);
			journalCaret.gameObject.SetActive(false);
			askToCompleteFdb.SetActive(false);
			clickToWrite.SetActive(false);
			blur.SetActive(true);
			// Added at runtime so child graphics are clipped to this content's rect.
			gameObject.AddComponent<RectMask2D>();
			miniWindowDate.SetAudio(logicAction.audioSourceFenetre);
			miniWindowSave.SetAudio(logicAction.audioSourceFenetre);
			miniWindowDate.OnAnimCompleteDynamicEvent += OnMiniWindowDate_SlowHideComplete;

			// With no diary, both mini windows hide at once and the fields are emptied; the early
			// return keeps the date window from being displayed.
			if (diaryToWrite == null)
			{
				miniWindowDate.Hide(true, false);
				miniWindowSave.Hide(true, false);
				dayField.SetField("");
				monthField.SetField("");
				yearField.SetField("");
				contentTXT.text = "";
				return;
			}

			miniWindowDate.Display(true);
			miniWindowSave.Hide(true, false);
		}

		public void OnOpenStarted()
		{
			contentTXT.text = "";
			if(diaryToWrite)
            {
				// Hides the date window directly, with no gauge animation, so OnOpenFinished can
				// show it again from a clean state.
				HideDateInput(true);
            }
		}

		public void OnOpenFinished()
		{
			if (diaryToWrite != null)
			{
				DisplayDateInput(false);
			}
		}

		public void OnClickToWrite()
		{
			// Clicks are ignored while the window is not open or a restart is in progress.
			if (!logicAction.IsOpen(true) || RAZ.restarting) return;

			contentTXT.text = "";
			blur.SetActive(false);
			UpdateAskTXT();
			IFSCL.RealWorld.DiaryWritingSequence.CallInstance(diaryToWrite, osTarget, null);
			clickToWrite.SetActive(false);
		}

		public void OnClickOnSave()
		{
			if (IFSCL.DesktopFolderDB.folderDiaryJ == null) MSG.AffCriticalInfo("DesktopFolderDB.folderDiaryJ IS NULL");
			if(diaryToWrite == null) MSG.AffCriticalInfo("diaryToWrite IS NULL");
			// The file name is read from diaryToWrite before it is cleared, then the program is
			// notified and the window closed.
			IFSCL.DesktopFolderDB.folderDiaryJ.AddFile(diaryToWrite.GetNom());
			diaryToWrite = null;
			PrgDiaryTextWriter.OnSaveComplete();
			logicAction.CloseWin(false);
		}

		public void OnDiaryExitEnd()
        {
			miniWindowSave.Display(false);
			PrgDiaryTextWriter.OnOpenSaveWindow();
		}

		public void OnMiniWindowDate_SlowHideComplete()
        {
			clickToWrite.SetActive(true);
		}

		public void OnGiveKeyboardFocus()
        {
			dayField.blocker.SetActive(false);
			monthField.blocker.SetActive(false);
			yearField.blocker.SetActive(false);
			journalCaret.Display();
			askToCompleteFdb.SetActive(true);
			UpdateAskTXT();
		}

		public void OnKillKeyboardFocus()
        {
			dayField.blocker.SetActive(true);
			monthField.blocker.SetActive(true);
			yearField.blocker.SetActive(true);
			journalCaret.gameObject.SetActive(false);
			askToCompleteFdb.SetActive(false);
		}

		public void OnKeyboardShortcuts()
		{
			// The save window takes priority; the return keeps keys from also reaching the date
			// fields. Delete or Backspace hides it, Return saves.
			if (miniWindowSave.gameObject.activeSelf)
			{
				if (Input.GetKeyDown(KeyCode.Delete) || Input.GetKeyDown(KeyCode.Backspace))
				{
					miniWindowSave.Hide(false, false);
					return;
				}
				if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Backspace))
				{
					OnClickOnSave();
				}
				return;
			}

			if (miniWindowDate.gameObject.activeSelf)
			{
				if (Input.GetKeyDown(KeyCode.Delete) || Input.GetKeyDown(KeyCode.Backspace))
				{
					RemoveChar();
					return;
				}
				// Only the first character of the input is added, and only when the whole input
				// string passes the VarG.desiredStringKeys check.
				if (Input.inputString != "" && VarG.desiredStringKeys.Contains(Input.inputString))
				{
					AddChar(Input.inputString.ToCharArray()[0]);
				}
			}
		}

		/// <summary>
		/// Picks the field from the character counts; with a day max of 2 and a month max of 3, a
		/// total of 1 gives day, 3 gives month, and 5 gives year while year is within its max. Null
		/// comes back only when year is over its max.
		/// </summary>
		public DiaryDateInput GetCurrentField()
		{
			if (GetTotalChars() < dayField.maxCharacters)
			{
				return dayField;
			}
			else if (monthField.GetTotalChars() <= monthField.maxCharacters && GetTotalChars() < dayField.maxCharacters + monthField.maxCharacters)
			{
				return monthField;
			}
			else if (yearField.GetTotalChars() <= yearField.maxCharacters)
			{
				return yearField;
			}

			return null;
		}

		public int GetTotalChars()
		{
			return yearField.GetTotalChars() + monthField.GetTotalChars() + dayField.GetTotalChars();
		}

		public void AddChar(char _char)
		{
			//avoid unlimited field allocation
			if (GetTotalChars() < GetMaxChars())
            {
				//prioritize days field
				if(dayField.GetTotalChars() < dayField.maxCharacters)
				{
					dayField.AddChar(_char);
					PlayOneShot(BanqueSonore.instance.data.scipioLetterAdd, 1f);
				}
				//then, months field
				else if (monthField.GetTotalChars() < monthField.maxCharacters)
				{
					monthField.AddChar(_char);
					PlayOneShot(BanqueSonore.instance.data.scipioLetterAdd, 1f);
				}
				//finally, years field
				else
				{
					yearField.AddChar(_char);
					PlayOneShot(BanqueSonore.instance.data.scipioLetterAdd, 1f);
				}

				Debug.Log("GetTotalChars() "+ GetTotalChars());
				Debug.Log("GetMaxChars() " + GetMaxChars());
				//last letter input
				if (GetTotalChars() + 1 == GetMaxChars() || GetTotalChars() == GetMaxChars())
				{
					
					Debug.Log("auto confirm");
					OnConfirmInput(dayField.inputField.text, monthField.inputField.text, yearField.inputField.text);
				}
			}
		}

		public void RemoveChar()
		{
			// Mirrors AddChar's fill order: with day max 2 and month max 3, a total of 4 removes
			// the month field's last character.
			if (GetTotalChars() > 0)
			{
				//prioritize days field
				if (GetTotalChars() <= dayField.maxCharacters)
				{
					int totalChar = dayField.inputField.text.Length;
					dayField.inputField.text = dayField.inputField.text.Remove(totalChar - 1, 1);
					dayField.SetField(dayField.inputField.text);
				}
				else if (GetTotalChars() <= dayField.maxCharacters + monthField.maxCharacters)
				{
					int totalChar = monthField.inputField.text.Length;
					monthField.inputField.text = monthField.inputField.text.Remove(totalChar - 1, 1);
					monthField.SetField(monthField.inputField.text);
				}
				else
				{
					int totalChar = yearField.inputField.text.Length;
					yearField.inputField.text = yearField.inputField.text.Remove(totalChar - 1, 1);
					yearField.SetField(yearField.inputField.text);
				}

				PlayOneShot(BanqueSonore.instance.data.scipioLetterRemove, 1f);
			}
		}

		/// <summary>
		/// The string parameters share the fields' names, so inside this method dayField and the
		/// others are the typed texts. An unparsable day becomes 0.
		/// </summary>
		public void OnConfirmInput(string dayField, string monthField, string yearField)
		{
			int day;
			int.TryParse(dayField, out day);
			if (day == diaryToWrite.GetDay())
			{
				string month;
				
				System.DateTime monthInt = diaryToWrite.GetDate();
				month = TextDiaryFile.GetMonthFirstThreeLetters(monthInt.Month);
				// The month is compared by its first three letters, ignoring case through ToUpper.
				month = month.Substring(0, 3);

				if(monthField.ToUpper() != month.ToUpper())
                {
					Debug.Log("wrong month: " + monthField + " | good one being: " + month);
					
					BubbleThoughtManager.Call(BubbleT.I_C_SAD, "", "");
					return;
				}

				int year = diaryToWrite.GetYear();
				// The year must equal its plain decimal string, so extra or leading characters
				// fail. Every mismatch shows a sad thought bubble and leaves the fields as typed.
				if(yearField.ToUpper() != year.ToString().ToUpper())
                {
					Debug.Log("wrong yearField: " + yearField + " | good one being: " + year.ToString());
					
					BubbleThoughtManager.Call(BubbleT.I_C_SAD, "", "");
					return;
				}

				// Success animates the gauge before hiding, and the hide is flagged as coming from
				// completion.
				HideDateInput(false, true);
			}
			else
            {
				Debug.Log("wrong day: "+ dayField + " | good one being: " + diaryToWrite.GetDay().ToString());
				BubbleThoughtManager.Call(BubbleT.I_C_SAD, "", "");
			}
			
		}

		/// <summary>
		/// Clears all three fields, hides the save window and shows the date window behind the
		/// blur; direct is passed on to the mini window's Display.
		/// </summary>
		public void DisplayDateInput(bool direct = false)
        {
			Debug.Log("DisplayDateInput " + osTarget);
            dateFill.fillAmount = 0f; // prevent flashing gauge at opening
			dayField.SetField("");
			monthField.SetField("");
			yearField.SetField("");
			clickToWrite.SetActive(false);
			miniWindowSave.Hide(true);
			miniWindowDate.Display(direct);
			blur.SetActive(true);
        }

		public void HideDateInput(bool direct = false, bool fromCompletion = false)
        {
			Debug.Log("HideDateInput "+ osTarget);
			// The direct path hides at once. Otherwise the gauge goes from 0 to 1 over one second
			// after a 0.1 s delay, and the window hides only when the tween completes.
			if (direct)
			{
				miniWindowDate.Hide(direct, fromCompletion);
				return;
			}

			dateFill.fillAmount = 0f;
			dateFill.DOFillAmount(1f, 1f).SetDelay(0.1f).OnComplete(delegate ()
			{
				miniWindowDate.Hide(direct, fromCompletion);
			});
		}

		public int GetMaxChars()
		{
			// The sum of the three maxima caps AddChar and drives auto confirmation.
			return yearField.maxCharacters + monthField.maxCharacters + dayField.maxCharacters;
		}

		public void SetNewTextToWrite(TextDiaryFile _diaryFile)
		{
			Debug.Log("set diary " + _diaryFile);
			diaryToWrite = _diaryFile;
		}

		public void RazFromRestart()
		{
			Debug.Log("set diary null");
			diaryToWrite = null;
		}

		/// <summary>
		/// Builds the culture-formatted long date, then each translated paragraph after a blank
		/// line. The prompt is hidden whether or not a diary is set.
		/// </summary>
		public void FillDay()
		{
			if (diaryToWrite == null)
			{
				MSG.AffCriticalInfo("diaryToWrite is NULL");
			}
			else
			{
				contentTXT.text = diaryToWrite.GetDate().ToLongDateString();
				for (int i = 0; i < diaryToWrite.GetTotalParagraphes(); i++)
				{
					contentTXT.text += "\n\n" + diaryToWrite.GetParagraphTranslated(i);
				}
			}

			askToCompleteFdb.SetActive(false);
		}

		public void UpdateAskTXT()
		{
			// The prompt shows only while a diary is pending and the date window is active.
			if (diaryToWrite != null && miniWindowDate.gameObject.activeSelf)
			{
				askToCompleteTXT.text = MSG.GetSentence("askCompleteDate");
			}
			else
			{
				askToCompleteTXT.text = "";
			}
		}
	}
}
