using UnityEngine;
using TMPro;
using IFSCL.Programs;

namespace IFSCL
{
	public class FDiaryTextViewerPrefab : FContentPrefab
	{
		public TextMeshProUGUI contentTXT;
		public GameObject cypheredFeedback;

		/// <summary>
		/// just in case there is the predictions
		/// </summary>
		private string RandomStringGenerator(int totalLength)
		{
			string characters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890 !ù$^éç_è-)àç zertyuiopqsdfghjklmwxcvbn";
			string result = "";
			for (int i = 0; i < totalLength; i++)
			{
				result += characters[UnityEngine.Random.Range(0, characters.Length)];
			}

			return result;
		}

		public void SetupFromFile(TextDiaryFile diaryFile)
		{
			// With no file, the encrypted marker is hidden so an earlier entry's marker does not
			// stay visible.
			if (diaryFile == null)
			{
				this.contentTXT.text = "no diary content";
				this.cypheredFeedback.SetActive(false);
				return;
			}

			if (this.logicAction.IsOpen(false))
			{
				this.logicAction.DoHighlightBorder();
			}

			// The entry is marked read and its folder notified before anything is shown, so
			// opening it always counts as a read.
			diaryFile.GetFileRef().needsReading = false;
			ProgramsBridge.desktopFolderOnNewFileRead?.Invoke(diaryFile.textDiaryOrigin == TextDiaryOrigin.DiaryAelita ? FolderType.diaryA : FolderType.diaryJ);
			// The date heading replaces the old content, and the paragraphs are appended after it.
			this.contentTXT.text = diaryFile.GetDate().ToLongDateString().ToUpper(); //set date
			this.cypheredFeedback.SetActive(diaryFile.GetFileRef().cyphered); //show cyphered fb

			// Garbled text is twice the length of each translated paragraph, so a 40-character
			// paragraph becomes 80 random characters. The early return keeps the real text from
			// being appended too.
			if (diaryFile.GetFileRef().cyphered) //if its cyphered we add a bunch of random words lenght based on paragraph
			{
					for (int i = 0; i < diaryFile.GetTotalParagraphes(); i++) //show one per line
					{ this.contentTXT.text +="\n\n" + this.RandomStringGenerator(diaryFile.GetParagraphTranslated(i).Length * 2); } return; }

			for (int i = 0; i < diaryFile.GetTotalParagraphes(); i++) //show one per line
			{ this.contentTXT.text += "\n\n" + diaryFile.GetParagraphTranslated(i); }
		}

		public void Event_OnCypheredClick() {
            BubbleThoughtManager.Call("aelitaWillTakeCare", "", "");
        }
	}
}
