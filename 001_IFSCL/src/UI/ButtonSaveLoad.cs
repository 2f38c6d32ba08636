/*
 * Drives one save/load slot button in a menu: it fills its labels, thumbnail and warning tags from
 * a GameInfoData record, or blanks them for an empty slot, and turns clicks into confirmation
 * popups that save, load or delete through SaveGameManager. For a filled slot, Initialiser writes
 * the texts, then LoadThumbnail reads the picture from the slot's save folder, and SetTags
 * compares the save's version strings with the running game's. SetTags can clear the compatible
 * flag, and OnPointerClick checks that flag before doing anything. isSaveSlot chooses the mode:
 * save slots write the current game into slot buttonId, and other buttons load from it. Loading
 * first sets shared VarG fields and starts the loading screen, then asks SaveGameManager to load.
 */
using System;
using System.IO;
using IFSCL.Save;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace IFSCL.UI
{
    /// <summary>
    /// buttonId, autoSave and the story flag together select the save folder that the thumbnail,
    /// save, load and delete calls work on.
    /// </summary>
    public class ButtonSaveLoad : MonoBehaviour
    {
        /// <summary>
        /// Stays -1 until assigned; it is shown as the slot number and used as the folder index,
        /// e.g. 3 prints as "3" through the {0:0} format.
        /// </summary>
        public int buttonId = -1;

        public TextMeshProUGUI saveNumTXT;

        public GameObject storyInfoBloc;

        public TextMeshProUGUI saveInfoTXT;

        public TextMeshProUGUI storyInfoTXT;

        public TextMeshProUGUI totalGameTimeTXT;

        public Image thumbnail;

        /// <summary>
        /// True makes a click write a save into this slot; false makes a click load the save it
        /// shows.
        /// </summary>
        public bool isSaveSlot;

        public bool isEmpty;

        public GameObject tagNote;

        public TextMeshProUGUI tagNoteTXT;

        public GameObject tagBuildDiff;

        public TextMeshProUGUI tagBuildDiffTXT;

        public GameObject tagAutoSave;

        public GameObject deleteBtn;

        public GameObject blocAdd;

        /// <summary>
        /// Copied from the isAutoSave argument of each initialiser and passed on to folder lookup,
        /// saving, loading and deleting.
        /// </summary>
        public bool autoSave;

        /// <summary>
        /// Set only for story saves; LoadCh passes it to ChapterManager to pick the chapter to
        /// load.
        /// </summary>
        public int chapterNum = -1;

        public int stepNum = -1;

        /// <summary>
        /// Cleared only by SetRedWarning; while false, OnPointerClick ignores clicks.
        /// </summary>
        private bool compatible = true;

        /// <summary>
        /// data must be non-null because its fields are read directly. Colours and texts are set
        /// first and tags last, so SetTags can override the compatible value reset here.
        /// </summary>
        public void Initialiser(GameInfoData data, bool storySave, bool isAutoSave)
        {
            tagAutoSave.SetActive(false);
            compatible = true;
            autoSave = isAutoSave;
            isEmpty = false;
            // Save slots and load buttons get different background colours, each parsed from a hex
            // string.
            if (isSaveSlot)
            {
                ColorUtility.TryParseHtmlString("#344757", out Color slotColor);
                GetComponent<Image>().color = slotColor;
            }
            else
            {
                ColorUtility.TryParseHtmlString("#00ABFF", out Color autoSlotColor);
                GetComponent<Image>().color = autoSlotColor;
            }
            // Shown for every filled slot, whereas InitialiserEmpty shows it only on save slots.
            blocAdd.SetActive(true);
            saveNumTXT.text = string.Format("{0:0}", buttonId);
            DateTime saveTimeStamp = data.saveTimeStamp;
            saveInfoTXT.text = saveTimeStamp.ToLongDateString() + "\n" + saveTimeStamp.ToLongTimeString();
            // TimeSpan.TotalHours includes whole days, so the hour field can exceed 23.
            TimeSpan timeSpan = TimeSpan.FromSeconds(data.totalGameTimeSeconds);
            // Example: 90061 seconds is 1 day 01:01:01, which prints as "25:01:01".
            totalGameTimeTXT.text = "total " + MSG.GetWord("gametime") + VarG.twoPoints + string.Format("{0:00}:{1:00}:{2:00}", (int)timeSpan.TotalHours, timeSpan.Minutes, timeSpan.Seconds);
            storyInfoBloc.SetActive(storySave);
            // Chapter and step are stored so LoadCh can use them later; chapter 0 is labelled as
            // the prologue instead of "chapter 0".
            if (storySave)
            {
                chapterNum = data.ch;
                stepNum = data.step;
                // Any exception from the chapter lookup or its translation leaves the slot usable,
                // but shows a red error label instead of the story line.
                try
                {
                    if (chapterNum == 0)
                    {
                        storyInfoTXT.text = string.Format("{0}{1}{2}", MSG.GetWord("prologue"), VarG.twoPoints, ChapterConfig.Get(data.ch, false).GetTranslatedName());
                    }
                    else
                    {
                        storyInfoTXT.text = MSG.GetWord("chapter") + " " + data.ch + VarG.twoPoints + ChapterConfig.Get(data.ch, false).GetTranslatedName();
                    }
                }
                catch
                {
                    Debug.LogError("couldn't catch save story info");
                    storyInfoTXT.text = "<color=red>Error loading info</color>";
                }
            }
            // The thumbnail path depends on autoSave, which is set above.
            LoadThumbnail(storySave);
            SetTags(data);
        }

        /// <summary>
        /// Blanks the slot. Setting isEmpty makes a later click on a save slot use the plain
        /// confirm-save popup rather than the overwrite one, and the delete button is hidden.
        /// </summary>
        public void InitialiserEmpty(bool isAutoSave)
        {
            compatible = true;
            autoSave = isAutoSave;
            saveNumTXT.text = string.Format("{0:0}", buttonId);
            totalGameTimeTXT.text = "";
            saveInfoTXT.text = "";
            storyInfoTXT.text = "";
            storyInfoBloc.SetActive(false);
            isEmpty = true;
            thumbnail.sprite = null;
            // Dark placeholder tint, the same one LoadThumbnail uses when no picture exists.
            thumbnail.color = new Color(27f / 255f, 36f / 255f, 38f / 255f);
            tagNote.SetActive(false);
            tagAutoSave.SetActive(false);
            tagBuildDiff.SetActive(false);
            deleteBtn.SetActive(false);
            // Load buttons turn grey; save slots keep their current colour.
            if (!isSaveSlot)
            {
                GetComponent<Image>().color = Color.grey;
            }
            blocAdd.SetActive(isSaveSlot);
        }

        /// <summary>
        /// Builds a placeholder GameInfoData with 600 seconds of play time (shown as 00:10:00),
        /// chapter 2 and step 0, and runs it through the normal Initialiser.
        /// </summary>
        public void InitialiserIncomplete(bool storySave, bool isAutoSave)
        {
            compatible = true;
            SetDummyData(new Vector3Int(2020, 7, 10), new Vector3Int(18, 0, 0), 600, 2, 0);

            void SetDummyData(Vector3Int _saveDate, Vector3Int _saveTime, int _totalGameTimeSeconds, int _chapterNumber, int _stepNumber)
            {
                GameInfoData dummyData = new GameInfoData(storySave, true);
                dummyData.totalGameTimeSeconds = _totalGameTimeSeconds;
                dummyData.ch = _chapterNumber;
                dummyData.step = _stepNumber;
                compatible = true;
                Initialiser(dummyData, storySave, isAutoSave);
            }
        }

        /// <summary>
        /// The path joins the folder for (storySave, autoSave, buttonId) with a fixed file name; an
        /// empty path or a missing file falls back to the placeholder tint.
        /// </summary>
        private void LoadThumbnail(bool storySave)
        {
            string text = Path.Combine(SaveFolderUtilities.GetSavedGameFolder(storySave, autoSave, buttonId, true), "thumbnail.savepic");
            if (string.IsNullOrEmpty(text))
            {
                thumbnail.sprite = null;
                thumbnail.color = new Color(27f / 255f, 36f / 255f, 38f / 255f);
                return;
            }
            if (File.Exists(text))
            {
                byte[] data = File.ReadAllBytes(text);
                // The 1x1 size is only initial: LoadImage resizes the texture to the decoded
                // image, so the sprite rect below uses the final width and height, with a centred
                // pivot.
                Texture2D texture2D = new Texture2D(1, 1);
                texture2D.LoadImage(data);
                thumbnail.sprite = Sprite.Create(texture2D, new Rect(0f, 0f, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
                // The Image colour multiplies the sprite, so white shows the picture unchanged.
                thumbnail.color = Color.white;
            }
            else
            {
                thumbnail.sprite = null;
                thumbnail.color = new Color(27f / 255f, 36f / 255f, 38f / 255f);
            }
        }

        /// <summary>
        /// Versions are compared as strings first. If they differ and the save's version parses as
        /// an integer, a higher running version means an older save (incompatibleBuild text, filled
        /// with build numbers); otherwise the save is newer (saveIsNewer text, filled with
        /// versions). Both give a red tag. Example: save "12" against current "14" gives 14 &gt;
        /// 12, so incompatibleBuild. A non-numeric version gives "???". Same version but a
        /// different build gives only a purple note.
        /// </summary>
        private void SetTags(GameInfoData data)
        {
            tagBuildDiff.SetActive(false);
            tagNote.SetActive(false);
            if (data.gameVersion != VarG.followTxtVersion)
            {
                tagNote.SetActive(true);
                if (int.TryParse(data.gameVersion, out var result))
                {
                    if (int.Parse(VarG.followTxtVersion) > result)
                    {
                        SetRedWarning(MSG.GetSentence("incompatibleBuild").Replace("[A]", data.buildNumber).Replace("[B]", VarG.buildNumber));
                    }
                    else
                    {
                        SetRedWarning(MSG.GetSentence("saveIsNewer").Replace("[A]", data.gameVersion).Replace("[B]", VarG.followTxtVersion));
                    }
                }
                else
                {
                    SetRedWarning("???");
                }
            }
            else if (data.buildNumber != VarG.buildNumber)
            {
                SetPurpleWarning(MSG.GetSentence("differentBuild").Replace("[A]", data.buildNumber).Replace("[B]", VarG.buildNumber));
            }
            else
            {
                compatible = true;
            }
            // The delete button appears for every filled slot, whatever its tags say.
            deleteBtn.SetActive(true);
        }

        /// <summary>
        /// Save slots choose the confirm or overwrite popup from isEmpty, and both then call
        /// SaveGame. Load buttons tell story from custom saves by whether storyInfoBloc is active,
        /// which Initialiser set from storySave.
        /// </summary>
        public void OnPointerClick()
        {
            if (!compatible)
            {
                return;
            }
            if (isSaveSlot)
            {
                if (isEmpty)
                {
                    PopupManager.DisplayYesNo(TypePopup.confirmSaveGame, "autres_SOUND_mur - ;; - ", delegate
                    {
                        SaveGame(autoSave);
                    }, null, LocationProperty.none);
                }
                else
                {
                    PopupManager.DisplayYesNo(TypePopup.overwriteSaveGame, "contact me at https://github.com/example-user/qcc ;; - ", delegate
                    {
                        SaveGame(autoSave);
                    }, null, LocationProperty.none);
                }
                return;
            }
            if (storyInfoBloc.activeSelf)
            {
                PopupManager.DisplayYesNo(TypePopup.confirmLoadGame, "polizei", LoadCh, null, LocationProperty.none);
            }
            else
            {
                PopupManager.DisplayYesNo(TypePopup.confirmLoadGame, "si2", LoadCustomGame, null, LocationProperty.none);
            }
        }

        /// <summary>
        /// The story or custom path follows the current VarG.gameMode, not whatever the slot held
        /// before.
        /// </summary>
        private void SaveGame(bool isAutoSave)
        {
            if (VarG.gameMode == GameMode.Story)
            {
                SaveGameManager.SaveStoryGame(buttonId, fromDebug: false, isAutoSave);
            }
            else
            {
                SaveGameManager.SaveCustomGame(buttonId, fromDebug: false, isAutoSave);
            }
        }

        /// <summary>
        /// The story flag is read from storyInfoBloc.activeSelf, so the deletion must run before
        /// InitialiserEmpty deactivates that object.
        /// </summary>
        public void DeleteSave()
        {
            SaveGameManager.DeleteSaveFolder(buttonId, storyInfoBloc.activeSelf, autoSave);
            InitialiserEmpty(autoSave);
            if (isSaveSlot)
            {
                deleteBtn.SetActive(false);
            }
        }

        /// <summary>
        /// Records the slot and its auto-save flag in VarG before loading. The transition depends
        /// on whether the active scene name contains "ResultsScene", and the load is told to wait
        /// for the loading screen started just before it.
        /// </summary>
        private void LoadCustomGame()
        {
            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnSelect);
            VarG.currentGameLoadedFromAnySave = buttonId;
            VarG.currentGameLoadedIsAutoSave = autoSave;
            VarG.gameMode = GameMode.Custom;
            if (SceneManager.GetActiveScene().name.Contains("ResultsScene"))
            {
                SystemWorldCanvas.instance._loadingScreen.Call(TransitionType.resultToGame, withXanaIcon: false, withFadeIn: true);
            }
            else
            {
                SystemWorldCanvas.instance._loadingScreen.Call(TransitionType.menuToGame, withXanaIcon: false, withFadeIn: true);
            }
            SaveGameManager.LoadCustomGameSave(buttonId, waitForLoadingScreen: true, autoSave);
        }

        /// <summary>
        /// Sets the chapter from chapterNum first, then follows the same steps as LoadCustomGame in
        /// story mode.
        /// </summary>
        private void LoadCh()
        {
            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnSelect);
            ChapterManager.SetGameMode_AndChapter(chapterNum);
            Debug.Log("loadWithPreLoadedStep set to " + stepNum);
            VarG.currentGameLoadedFromAnySave = buttonId;
            VarG.currentGameLoadedIsAutoSave = autoSave;
            VarG.gameMode = GameMode.Story;
            if (SceneManager.GetActiveScene().name.Contains("ResultsScene"))
            {
                SystemWorldCanvas.instance._loadingScreen.Call(TransitionType.resultToGame, withXanaIcon: false, withFadeIn: true);
            }
            else
            {
                SystemWorldCanvas.instance._loadingScreen.Call(TransitionType.menuToGame, withXanaIcon: false, withFadeIn: true);
            }
            SaveGameManager.LoadStoryGameSave(buttonId, waitForLoadingScreen: true, autoSave);
        }

        /// <summary>
        /// Only asks for confirmation; the deletion happens in DeleteSave when the player answers
        /// yes.
        /// </summary>
        public void OnDeleteClick()
        {
            PopupManager.DisplayYesNo(TypePopup.deleteSaveGame, "synthese ne devrait pas être aussi longue à charger. Peut-être une archive corrompue &lt;", delegate
            {
                DeleteSave();
            }, null, LocationProperty.none);
        }

        /// <summary>
        /// Dark red background with light red text; clearing compatible blocks clicks on this slot.
        /// </summary>
        private void SetRedWarning(string _tagNotetext)
        {
            tagNote.SetActive(true);
            ColorUtility.TryParseHtmlString("#4D1517", out Color backColor);
            ColorUtility.TryParseHtmlString("#FF4E57", out Color textColor);
            tagNote.GetComponent<Image>().color = backColor;
            tagNoteTXT.color = textColor;
            tagNoteTXT.text = _tagNotetext;
            compatible = false;
        }

        /// <summary>
        /// Same tag as the red warning but in orange tones, and the slot stays clickable.
        /// </summary>
        private void SetOrangeWarning(string _tagNotetext)
        {
            tagNote.SetActive(true);
            ColorUtility.TryParseHtmlString("#4D3315", out Color backColor);
            ColorUtility.TryParseHtmlString("#FFAD7E", out Color textColor);
            tagNote.GetComponent<Image>().color = backColor;
            tagNoteTXT.color = textColor;
            tagNoteTXT.text = _tagNotetext;
            compatible = true;
        }

        /// <summary>
        /// Uses the separate build tag, keeps its scene colours and leaves the slot clickable.
        /// </summary>
        private void SetPurpleWarning(string _tagBuildtext)
        {
            tagBuildDiff.SetActive(true);
            tagBuildDiffTXT.text = _tagBuildtext;
            compatible = true;
        }
    }
}
