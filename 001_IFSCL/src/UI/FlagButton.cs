/*
 * Handles one language flag, either for text or for voices. SetupFlag sets which list entry the
 * button stands for and whether its outline starts lit. A click stores that entry as the current
 * language and saves the settings. It then moves the pre-menu flow on, or reinitialises the
 * options screen of the menu or pause menu, depending on the active scene. Hovering shows the
 * translated language name, but only in PremenuScene.
 */
using IFSCL.Save;
using UnityEngine;
using UnityEngine.EventSystems;

namespace IFSCL.UI
{
    public class FlagButton : MonoBehaviour
    {
        /// <summary>
        /// Index into VarG.langagesVoicesListe when forVoices is true, otherwise into
        /// VarG.langagesListe.
        /// </summary>
        public int  selectionID = -1;
        public bool forVoices;
        
        public string langageName = "";
        
        public GameObject selectionOutline;

        public void SetupFlag(int _id, bool _forVoices, bool spawnWithoutSelection)
        {
            selectionID = _id;
            forVoices = _forVoices;

            if (_forVoices == true)
            {
                langageName = VarG.langagesVoicesListe[_id];
                // The outline lights only on the flag whose index equals the saved ID.
                selectionOutline.SetActive(SavedSettingsOptions.langageVoiceID.currentValue == selectionID);
            }
            else
            {
                langageName = VarG.langagesListe[_id];
                selectionOutline.SetActive(SavedSettingsOptions.langageID.currentValue == selectionID);
            }

            // This overrides the saved-selection check above, so the flag spawns unlit.
            if (spawnWithoutSelection == true)
            {
                selectionOutline.SetActive(false);
            }
        }

        public void OnClick()
        {
            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuCustomGameSelect);

            if (forVoices == true)
            {
                VarG.langageVoices                      = VarG.langagesVoicesListe[selectionID];
                SavedSettingsOptions.langageVoiceID.SetValue(selectionID);
            }
            else
            {
                VarG.langage                      = VarG.langagesListe[selectionID];
                SavedSettingsOptions.langageID.SetValue(selectionID);
                // Only a text-language change calls OnLangageChanged; the voice branch does not.
                VarG.OnLangageChanged();
            }
            SaveGameManager.SaveSettingsAndProfile(false, false);

            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "PremenuScene")
            {
                if (forVoices == true)
                    PremenuScene.Instance.PremenuScene_voiceLanguage = true;
                else
                    PremenuScene.Instance.PremenuScene_textLanguage = true;

                // The pre-menu asks for text first and voices second. For example, picking a text
                // flag sets textLanguage true while voiceLanguage is still false, so
                // ShowVoicesChoice runs; a later voice pick makes both true, so ShowDisclaimer
                // runs.
                PremenuScene.Instance.UpdateTextNames();
                if (PremenuScene.Instance.PremenuScene_voiceLanguage == false && PremenuScene.Instance.PremenuScene_textLanguage == true)
                    PremenuScene.Instance.ShowVoicesChoice();
                if (PremenuScene.Instance.PremenuScene_voiceLanguage == true && PremenuScene.Instance.PremenuScene_textLanguage == true)
                    PremenuScene.Instance.ShowDisclaimer();
            }
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "MenuScene")
            {
                MenuBase.baseInstance.Initialisation(MenuBaseModes.options, true);
            }
            // The pause menu's options screen gets the same reinitialisation in GameScene.
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "GameScene")
            {
                MenuBasePause.pauseInstance.Initialisation(MenuBaseModes.options, true);
            }

            selectionOutline.SetActive(true);
            Debug.Log(transform.parent.parent.gameObject.name);

            // The sibling flags are listed by the SpawnLangageFlags component two levels up. Each
            // flag holds a FlagButton in its children, and every one except this button is unlit,
            // leaving a single outline.
            foreach (GameObject _flag in transform.parent.parent.gameObject.GetComponent<SpawnLangageFlags>().langageFlags)
            {
                if (_flag.GetComponentInChildren<FlagButton>() != this)
                {
                    _flag.GetComponentInChildren<FlagButton>().selectionOutline.SetActive(false);
                }
            }
        }

        public void OnPointerEnter()
        {
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "PremenuScene")
            {
                PremenuScene.Instance.SetLangageText(MSG.GetWord(langageName));
            }
        }

        public void OnPointerExit()
        {
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "PremenuScene")
            {
                // Clearing the text on exit undoes the name shown on hover.
                PremenuScene.Instance.SetLangageText("");
            }
        }
    }
}
