/*
 * Prompts for a player name, enabling confirmation only for acceptable input, then stores the name
 * in the profile options and saves settings and profile.
 */
using IFSCL.Save;
using IFSCL.UI;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
namespace IFSCL.UI
{
    public class PopupCreateProfile : Popup
    {

        public TMP_InputField inputField;
        public void Start()
        {
            // The placeholder hint is the localized word with its first letter capitalised,
            // followed by an ellipsis.
            inputField.placeholder.GetComponent<TextMeshProUGUI>().text = MSG.GetWord("enterPlayerName").UppercaseFirst() + "...";
        
}
        public override void Confirm()
        {
            SavedProfileOptions.username = inputField.text;
            SaveGameManager.SaveSettingsAndProfile(true, false);
            // Set before base.Confirm so that call sees a time scale of 1.
            Popup.timeScaleBeforePause = 1f;
            base.Confirm();
        }
        public override void Update()
        {
            base.Update();
            // Whitespace is stripped before both checks, so "a b" counts as 2 characters and stays
            // disabled, and "No Name" fails as "noname".
            buttonConfirm.GetComponent<Button>().enabled = inputField.text.RemoveWhitespace().Length >= 3 && inputField.text.RemoveWhitespace().ToLower() != "noname";
        }
    }
}
