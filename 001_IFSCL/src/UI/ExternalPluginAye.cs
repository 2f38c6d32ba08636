/*
 * Drives a menu panel for custom game-option presets. FeedData rebuilds the list as one toggle
 * entry per preset file from SaveGameManager, and the player can select, duplicate, save as,
 * rename or delete presets from it. Every component reads and writes the shared
 * SavedGameOptions.filename and presetName.currentValue. SetDropdownTitle is the selection path:
 * it stores the file name with ".json", imports that preset, reinitialises the menu, rebuilds the
 * list and saves the profile. Preset names may be stored as the tokens "$presetDefault" or
 * "$presetModified", which are swapped for localized text only when shown.
 */
namespace IFSCL.UI { public class LayoutCustomPresets : UnityEngine.MonoBehaviour { public System.Collections.Generic.Dictionary<string, IFSCL.Save.GameOptionsData> loadedData = new System.Collections.Generic.Dictionary<string, IFSCL.Save.GameOptionsData>(); public System.Collections.Generic.List<UnityEngine.GameObject> spawnButtons = new System.Collections.Generic.List<UnityEngine.GameObject>(); public UnityEngine.GameObject dataFileBtn; public UnityEngine.CanvasGroup saveAsBtn; public UnityEngine.CanvasGroup renameBtn; public UnityEngine.CanvasGroup deleteBtn; public UnityEngine.GameObject noDataFoundTXT; public UnityEngine.GameObject entryPrefab; public UnityEngine.GameObject scrollContent; public UnityEngine.GameObject dropdown; public TMPro.TextMeshProUGUI dataSelectedTXT; public TMPro.TMP_InputField inputField; public UnityEngine.GameObject renamePromptContainer; public UnityEngine.GameObject duplicateEntryBtn; public UnityEngine.UI.Button renamePromptConfirmBtn; public UnityEngine.GameObject bgRaycastRename;
        public void Display() {
             base.gameObject.SetActive(true); string keyFileName = IFSCL.Save.SavedGameOptions.presetName.currentValue;
             // The stored name may be a token rather than readable text, so it is replaced by its
             // localized label before being shown.
             if (keyFileName == "$presetDefault") { keyFileName = MSG.GetOptionNames("$presetDefault"); }
             if (keyFileName == "$presetModified") { keyFileName = MSG.GetOptionNames("$presetModified"); }
             ((TMPro.TMP_Text)dataSelectedTXT).text = keyFileName; entryPrefab.SetActive(false); loadedData.Clear(); bgRaycastRename.SetActive(false); ForceCloseDropdown(dropdown); FeedData();
             ((TMPro.TMP_Text)((UnityEngine.Component)inputField.placeholder).GetComponent<TMPro.TextMeshProUGUI>()).text = StringExtensions.UppercaseFirst(MSG.GetWord("enterPresetName")) + "..."; }
        /// <summary>
        /// Hides the given dropdown and then refreshes the file-name label, so the label matches
        /// the current file whenever the list closes.
        /// </summary>
        public void ForceCloseDropdown(UnityEngine.GameObject drp) {
             drp.SetActive(false);
             UpdateDataFile();
             }
        public void Hide() { base.gameObject.SetActive(false);  }
        
        /// <summary>
        /// Gives the current options a random name from BirdsList with its first letter uppercased,
        /// then points them at a new free file ID. If the free ID is 3, filename becomes
        /// "params_3", and SetDropdownTitle below turns it into "params_3.json".
        /// </summary>
        public void OnDuplicateBtnClick() { IFSCL.Save.SavedGameOptions.presetName.currentValue = StringExtensions.UppercaseFirst(global::BirdsList.GetRandom());
             IFSCL.Save.SavedGameOptions.filename = "params_" + IFSCL.Save.SaveGameManager.GetGameOptionsFreeFileID(); UnityEngine.Debug.Log((object) ("create new filename params_" + IFSCL.Save.SaveGameManager.GetGameOptionsFreeFileID()));
             // Saving comes before FeedData so the new file is already on disk when the list is
             // rebuilt.
             IFSCL.Save.SaveGameManager.SaveGameOptions(false, false, 0);
             BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.popupConfirmProfileAction); FeedData(); SetDropdownTitle(IFSCL.Save.SavedGameOptions.filename, IFSCL.Save.SavedGameOptions.presetName.currentValue); UpdateDataFile(); }
        /// <summary>
        /// Any edit made while the default file is active is sent into a freshly duplicated preset,
        /// so the default file itself is never written by this path.
        /// </summary>
        public void OnCustomGameValueChanged() { if (IFSCL.Save.SavedGameOptions.filename == "params_default.json")  { OnDuplicateBtnClick();
                 return; }
             IFSCL.Save.SaveGameManager.SaveGameOptions(false, false, 0);
             }
        /// <summary>
        /// Opens the presets folder through the platform's URL handler, which typically shows it in
        /// the system file browser.
        /// </summary>
        public void OnFileBtnClick() { UnityEngine.Application.OpenURL(VarG.GetSavePath(false) + "/paramsPresets");  }
        /// <summary>
        /// Runs every frame. While the rename prompt is open, its confirm button stays enabled only
        /// as long as the typed text passes IsWorkingUsername.
        /// </summary>
        public void Update() { UpdateDataFile(); if (renamePromptContainer.activeSelf) { ((UnityEngine.UI.Selectable)renamePromptConfirmBtn).interactable = IsWorkingUsername(inputField.text); }
             // The default file cannot be renamed or deleted, so both buttons are dimmed to half
             // alpha and made non-interactive while it is active.
             if (IFSCL.Save.SavedGameOptions.filename == "params_default.json") { renameBtn.alpha = 0.5F; renameBtn.interactable = false; deleteBtn.alpha = 0.5F; deleteBtn.interactable = false; }
             else { renameBtn.alpha = 1F; renameBtn.interactable = true; deleteBtn.alpha = 1F; deleteBtn.interactable = true; }
             
             }
        
        public void OnRenameCancel() { BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.popupConfirmDeleteAction); renamePromptContainer.SetActive(false); bgRaycastRename.SetActive(false);  }
        public void OnReturnKeyWhileRename() { OnRenameComplete();  }
        /// <summary>
        /// Deletes the active file only. Unlike DeleteFileInButton, it does not change the
        /// selection or rebuild the list.
        /// </summary>
        public void OnDeleteBtnClick() { IFSCL.Save.SaveGameManager.DeleteCustomGameOptionFile(IFSCL.Save.SavedGameOptions.filename); BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.popupConfirmDeleteAction); }
        
        public void OpenDropdown(UnityEngine.GameObject drp) {
             // Toggles visibility. Moving the panel to last sibling makes it draw above the other
             // children of its parent.
             drp.SetActive(!drp.activeSelf);
             base.gameObject.transform.SetAsLastSibling(); }
        /// <summary>
        /// Deletes the entry's file, then falls back to the default preset if that file still
        /// exists.
        /// </summary>
        private void DeleteFileInButton(string keyFileName, string presetName) { IFSCL.Save.SaveGameManager.DeleteCustomGameOptionFile(keyFileName); BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.popupConfirmDeleteAction);
             if (IFSCL.Save.SaveGameManager.DoesGameOptionFileExists("params_default.json")) { SetDropdownTitle("params_default", MSG.GetOptionNames("$presetDefault")); }
             else { UnityEngine.Debug.LogWarning((object) "cannot find params default file"); }
             FeedData(); }
        /// <summary>
        /// Destroys the previously spawned entries before loading the list again.
        /// </summary>
        public void FeedData() { int i = spawnButtons.Count - 1;
             while (i >= 0) { UnityEngine.Object.Destroy((UnityEngine.Object)spawnButtons[i]); --i; }
             
             loadedData = IFSCL.Save.SaveGameManager.GetGameOptionsPresetList();
             // Both sides have ".json" removed because list keys and the stored filename may
             // differ in extension. For example, "params_2" and "params_2.json" are treated as the
             // same file.
             foreach (System.Collections.Generic.KeyValuePair<string, IFSCL.Save.GameOptionsData> keyValuePair in loadedData) { bool matchesCurrentLoaded = false; if (keyValuePair.Key.Replace(".json", "") == IFSCL.Save.SavedGameOptions.filename.Replace(".json", "")) { matchesCurrentLoaded = true; }
                 else { matchesCurrentLoaded = false; }
                 
                 UnityEngine.GameObject gameobj = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(entryPrefab, scrollContent.transform, false);
                 spawnButtons.Add(gameobj);
                 gameobj.SetActive(true);
                 // If the options have no "presetName" key, TryGetValue leaves presetName null.
                 keyValuePair.Value.options.TryGetValue("presetName", out string presetName);
                 UnityEngine.UI.Button button = gameobj.GetComponentInChildren<UnityEngine.UI.Button>();
                 bool isDefaultFile = false;
                 // The default preset is recognised whether its name is stored as the raw token or
                 // as already-localized text.
                 if (presetName == "$presetDefault" || presetName == MSG.GetOptionNames("$presetDefault")) {
                    isDefaultFile = true;
                    presetName = MSG.GetOptionNames("$presetDefault");
                    
                 }
                 
                 // The delete button is hidden on the default entry and when only one preset
                 // exists, so the list can never be emptied from here.
                 if (isDefaultFile || (loadedData.Count == 1)) {
                    button.gameObject.SetActive(false);
                 }
                 else {
                    button.gameObject.SetActive(true);
                 }
                 
                 
                 if (presetName == "$presetModified")
                 {
                    presetName = MSG.GetOptionNames("$presetModified");
                 }
                 
                 ((TMPro.TMP_Text)gameobj.GetComponentInChildren<TMPro.TextMeshProUGUI>()).text = presetName;
                 ((UnityEngine.Events.UnityEvent<bool>)gameobj.GetComponent<UnityEngine.UI.Toggle>().onValueChanged).AddListener(new UnityEngine.Events.UnityAction<bool>(delegate(bool value) { SetDropdownTitle(keyValuePair.Key, presetName); }));
                 ((UnityEngine.Events.UnityEvent)button.onClick).AddListener(new UnityEngine.Events.UnityAction(delegate() { DeleteFileInButton(keyValuePair.Key, presetName); }));
                 
                 // The entry for the currently loaded file is made non-interactive, so it cannot
                 // be reselected.
                 if ((bool)(UnityEngine.Object)gameobj.GetComponent<UnityEngine.UI.Toggle>()) {
                    ((UnityEngine.UI.Selectable)gameobj.GetComponent<UnityEngine.UI.Toggle>()).interactable = !matchesCurrentLoaded;
                 } }
             // The duplicate button is moved to last sibling so it stays after the newly spawned
             // entries.
             duplicateEntryBtn.transform.SetAsLastSibling(); noDataFoundTXT.SetActive(false); UpdateDataFile(); }
        /// <summary>
        /// If the typed text equals a localized token label, the token itself is stored, so the
        /// saved name stays independent of language.
        /// </summary>
        public void OnRenameComplete() { if (IsWorkingUsername(inputField.text)) { if (inputField.text == MSG.GetOptionNames("$presetDefault")) {  IFSCL.Save.SavedGameOptions.presetName.currentValue = "$presetDefault"; }
                 else if (inputField.text == MSG.GetOptionNames("$presetModified")) {  IFSCL.Save.SavedGameOptions.presetName.currentValue = "$presetModified"; }
                 else { IFSCL.Save.SavedGameOptions.presetName.currentValue = inputField.text; }
                 IFSCL.Save.SaveGameManager.SaveGameOptions(false, false, 0);
                 BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.popupConfirmProfileAction); }
             // These steps run even when the name is rejected, so the prompt closes and the stored
             // values stay unchanged.
             renamePromptContainer.SetActive(false); bgRaycastRename.SetActive(false); SetDropdownTitle(IFSCL.Save.SavedGameOptions.filename, IFSCL.Save.SavedGameOptions.presetName.currentValue); FeedData(); }
        private void SetDropdownTitle(string keyFileName, string presetName) { ((TMPro.TMP_Text)dataSelectedTXT).text = presetName;
             // The name is stored with ".json" appended when it is absent: "params_4" becomes
             // "params_4.json".
             if (keyFileName.Contains(".json")) { IFSCL.Save.SavedGameOptions.filename = keyFileName; }
             else { IFSCL.Save.SavedGameOptions.filename = keyFileName + ".json"; }
             // The profile records the same file as the last one used.
             if (keyFileName.Contains(".json")) { IFSCL.Save.SavedProfileOptions.lastFilename = keyFileName; }
             else { IFSCL.Save.SavedProfileOptions.lastFilename = keyFileName + ".json"; }
             // The import runs before Initialisation so the menu rebuilds with the imported
             // values. SaveProfile runs last so lastFilename is persisted.
             IFSCL.Save.SaveGameManager.ImportCustomGameOptionPreset(IFSCL.Save.SavedGameOptions.filename); MenuBase.baseInstance.Initialisation(MenuBase.currentMenuMode, true); FeedData(); ForceCloseDropdown(dropdown); UpdateDataFile(); IFSCL.Save.SaveGameManager.SaveProfile(true, false); }
        public void UpdateDataFile() { if (IFSCL.Save.SavedGameOptions.filename != "") { ((TMPro.TMP_Text)dataFileBtn.GetComponentInChildren<TMPro.TextMeshProUGUI>()).text = IFSCL.Save.SavedGameOptions.filename; }
             else { ((TMPro.TMP_Text)dataFileBtn.GetComponentInChildren<TMPro.TextMeshProUGUI>()).text = "no file"; }
             }
        /// <summary>
        /// The field is prefilled with the raw stored name, which may be a token.
        /// </summary>
        public void OnRenameBtnClick() { renamePromptContainer.SetActive(true); bgRaycastRename.SetActive(true); base.gameObject.transform.SetAsLastSibling(); BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.popupConfirmProfileAction); inputField.text = IFSCL.Save.SavedGameOptions.presetName.currentValue; ((UnityEngine.UI.Selectable)inputField).Select();  }
        /// <summary>
        /// An accepted name is saved to a new free file ID. A rejected name only plays the back
        /// sound, and the list is not rebuilt here.
        /// </summary>
        public void OnSaveAsBtnClick() { if (IsWorkingUsername(inputField.text)) { IFSCL.Save.SavedGameOptions.filename = "params_" + IFSCL.Save.SaveGameManager.GetGameOptionsFreeFileID(); IFSCL.Save.SavedGameOptions.presetName.currentValue = inputField.text; IFSCL.Save.SaveGameManager.SaveGameOptions(false, false, 0);
                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.popupConfirmProfileAction); }
             else { BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour); }
             }
        /// <summary>
        /// Whitespace is removed before the checks. The result must be 3 to 24 characters and must
        /// not be "noname" in any letter case. The raw text must not be empty or equal to the
        /// default token or its label. For example, "a b" becomes "ab" (2 characters) and fails,
        /// while "My Preset" becomes "MyPreset" (8 characters) and passes.
        /// </summary>
        public static bool IsWorkingUsername(string _a) { return (((bool)(StringExtensions.RemoveWhitespace(_a).ToLower() != "noname") && ((bool)(StringExtensions.RemoveWhitespace(_a).Length >= 3) && StringExtensions.RemoveWhitespace(_a).Length < 25)) && _a != "") && _a != "$presetDefault" && _a != MSG.GetOptionNames("$presetDefault"); }
        /// <summary>
        /// Escape behaves exactly like the cancel button.
        /// </summary>
        public void OnEscapeKeyWhileRename() { OnRenameCancel();  } } }
