/*
 * Lists saved profiles from older game versions as toggle entries, lets the player pick one and
 * imports it into the current save. OnDisplay clears the selection and rebuilds the list. Each
 * toggle records the chosen profile and its file key, then closes the dropdown. Update enables
 * Confirm only once a profile is picked and its stored or typed username passes the check.
 */
using System.Collections.Generic;
using IFSCL.Save;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
namespace IFSCL.UI
{
 public class PopupImportProfile : Popup
 {
  public string dataFileName = "";
  public GameObject noDataFoundTXT;
  public UserProfileData data;
  public Dictionary<string, UserProfileData> loadedData = new Dictionary<string, UserProfileData>();
  public GameObject entryPrefab;
  public GameObject scrollContent;
  public GameObject dropdown;
  public TextMeshProUGUI dataSelectedTXT;
  public TMP_InputField inputField;
  protected override void OnDisplay()
  {
   loadedData.Clear();
   inputField.gameObject.SetActive(false);
   this.data = null;
   this.dataFileName = "";
   // The prefab is only a template; its clones are switched on individually when spawned.
   entryPrefab.gameObject.SetActive(false);
   dataSelectedTXT.text = MSG.GetSentence("selectProfilePrevious");
   FeedData();
  }
  public List<GameObject> spawnButtons = new List<GameObject>();
  public void FeedData()
  {
   // Removes entries from the previous display so the list does not show duplicates after
   // reopening.
   for (int i = spawnButtons.Count - 1; i >= 0; i--)
   {
    Destroy(spawnButtons[i]);
   }
   loadedData = SaveGameManager.GetProfilesList_LowerThanCurrent();
   foreach (var keyValuePair in loadedData)
   {
    var spawn = Instantiate(entryPrefab);
    spawnButtons.Add(spawn);
    spawn.SetActive(true);
    // The key, minus "IFSCL" and "profile", labels the entry: key "IFSCLprofile2" with username
    // "X" gives "'X' (2)".
    var title = "'" + keyValuePair.Value.username + "' (" + keyValuePair.Key.Replace("IFSCL", "").Replace("profile", "") + ")";
    spawn.GetComponentInChildren<TextMeshProUGUI>().text = title;
    // The listener captures this iteration's pair, so each toggle selects its own profile.
    spawn.GetComponent<Toggle>().onValueChanged.AddListener(delegate {
     SetDropdownTitle(title, keyValuePair);
    });
    spawn.transform.SetParent(scrollContent.transform, false);
   }
  }
  public override void Update()
  {
   base.Update();
   buttonConfirm.GetComponent<Button>().enabled = data != null &&
   (
    PremenuScene.IsWorkingUsername(data.username) || PremenuScene.IsWorkingUsername(inputField.text)
   );
   noDataFoundTXT.gameObject.SetActive(loadedData.Count == 0);
   // The text field appears only when the stored username fails the check, giving the player a
   // place to type a replacement.
   inputField.gameObject.SetActive(data != null && !PremenuScene.IsWorkingUsername(data.username));
  }
  public override void Confirm()
  {
   // Update keeps Confirm disabled until a profile is selected, so data is set here.
   SaveGameManager.ImportProfile(dataFileName);

   if (PremenuScene.IsWorkingUsername(data.username))
   {
    SavedProfileOptions.username = data.username;
   }
   else
   {
    SavedProfileOptions.username = inputField.text;
   }

   SaveGameManager.SaveSettingsAndProfile(true, false);
   Popup.timeScaleBeforePause = 1f;
   base.Confirm();
  }
  public void SetDropdownTitle(string title, KeyValuePair<string, UserProfileData> keyValuePair)
  {
   dataSelectedTXT.text = title;
   data = keyValuePair.Value;
   dataFileName = keyValuePair.Key;
   ForceCloseDropdown(dropdown);
  }
  public void ForceCloseDropdown(GameObject drp)
  {
   drp.SetActive(false);
  }
  public void OpenDropdown(GameObject drp)
  {
   drp.SetActive(!drp.activeSelf);
  }
 }
}
