/*
 * Fills a panel of save slot buttons from save files on disk and shows or hides a message that
 * blocks saving. Fill turns the save type into two flags, then sets up each button as a full,
 * incomplete or empty slot. Show refreshes the blocker before activating the panel.
 */
using UnityEngine;
using TMPro;
using IFSCL.Save;

namespace IFSCL.UI
{
	public class LayoutGamesaves : MonoBehaviour
	{
		[SerializeField] ButtonSaveLoad[] listeButtons;
		public GameObject saveBlocker;
		public TextMeshProUGUI saveBlockerTXT;

		private void Awake()
		{
			// Passing true also finds inactive buttons, so hidden slots still get a number.
			listeButtons = GetComponentsInChildren<ButtonSaveLoad>(true);
		}

		public void UpdateSaveBlocker()
		{
			if (saveBlocker == null) return;
			if (GameScene.Instance != null)
			{
				string resultString = SaveBlockerConditions.Test();
				// An empty result means nothing blocks saving, so the blocker hides; any other
				// text shows it and becomes its label.
				saveBlocker.SetActive(resultString != "");
				saveBlockerTXT.text = resultString;
			}
		}
		public void Hide()
		{
			gameObject.SetActive(false);
		}
		public void Show()
		{
			UpdateSaveBlocker();
			gameObject.SetActive(true);
		}

		public void Fill(SaveType saveType)
		{
			// The first flag picks story saves, the second autosaves (SaveGameManager's storySave, isAutoSave).
			bool loadNormal = saveType == SaveType.story || saveType == SaveType.storyAuto;
			// For example, storyAuto sets both flags, while customAuto sets only the autosave one.
			bool loadStamp = saveType == SaveType.storyAuto || saveType == SaveType.customAuto;

			for (int i = 0; i < listeButtons.Length; i++)
			{
				// The loop index is both the button id and the save slot number.
				listeButtons[i].buttonId = i;
				if (SaveGameManager.DoesDirectoryFileExists(loadNormal, loadStamp, i))
				{
					if (SaveGameManager.DoesSaveFileExists("saveInfo", loadNormal, loadStamp, i, "json"))
					{
						GameInfoData gameInfo = SaveGameManager.Load_AndDeserialize<GameInfoData>("saveInfo", loadNormal, loadStamp, i, "json");
						listeButtons[i].Initialiser(gameInfo, loadNormal, loadStamp);
						listeButtons[i].gameObject.SetActive(true);
					}
					else//the save folder is there but the game info file isn't
					{
						listeButtons[i].InitialiserIncomplete(loadNormal, loadStamp);
						listeButtons[i].gameObject.SetActive(true);
					}
				}
				else
				{
					// Each of the three branches activates the button.
					listeButtons[i].InitialiserEmpty(loadStamp);
					listeButtons[i].gameObject.SetActive(true);
				}
			}
		}
	}
}
