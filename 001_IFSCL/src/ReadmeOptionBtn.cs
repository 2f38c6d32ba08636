/*
 * Drives one button of the readme overlay, chosen by idReadme: 0 opens the commands list, 1 opens
 * the tutorials, 2 toggles whether showing the readme pauses the game, and 3 closes the overlay.
 * Start sets the localized label once and then hides it. The pointer handlers show and hide that
 * label as a hover tooltip. Each frame, Update reads ReadmeOverlay.Instance and Time.timeScale to
 * refresh the border highlight and icon, and for button 2 the label as well.
 */
using IFSCL.Save;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
namespace IFSCL
{
    public class ReadmeOptionBtn : MonoBehaviour
    {
        public TextMeshProUGUI txt;

        public Image icon;

        public Sprite pauseOnIcon;

        public Sprite pauseOffIcon;

        public Image selectedBorder;

        public Sprite backIcon;

        public Sprite tutosIcon;

        /// <summary>
        /// Selects the branch in all three switches. Button 3 gets no per-frame update, and a value
        /// outside 0–3 leaves the button inert.
        /// </summary>
        public int idReadme;

        private void Update()
        {
            switch (this.idReadme)
            {
                case 0:
                    // The commands list counts as selected when neither the category list nor the
                    // first content text is shown.
                    this.selectedBorder.enabled = (!ReadmeOverlay.Instance.categories.activeSelf && !ReadmeOverlay.Instance.contentTXT[0].gameObject.activeSelf);
                    break;
                case 1:
                    this.selectedBorder.enabled = ReadmeOverlay.Instance.categories.activeSelf;
                    // When tutorial content is open, meaning the categories are hidden and the
                    // first content text is active, the icon becomes backIcon.
                    if (!ReadmeOverlay.Instance.categories.activeSelf && ReadmeOverlay.Instance.contentTXT[0].gameObject.activeSelf)
                    {
                        this.icon.sprite = this.backIcon;
                    }
                    else
                    {
                        this.icon.sprite = this.tutosIcon;
                    }
                    break;
                case 2:
                    // A timeScale below 1 is treated as paused. For example, at 0 the border is
                    // highlighted and the label ends in "off".
                    if (Time.timeScale < 1f)
                    {
                        this.icon.sprite = this.pauseOffIcon;
                        this.selectedBorder.enabled = true;
                    }
                    else
                    {
                        this.icon.sprite = this.pauseOnIcon;
                        this.selectedBorder.enabled = false;
                    }
                    // Rebuilding the label every frame keeps it in step with pause changes made
                    // outside this button.
                    if (Time.timeScale < 1f)
                    {
                        this.txt.text = MSG.GetWord("pause").UppercaseFirst() + VarG.twoPoints + "off";
                    }
                    else
                    {
                        this.txt.text = MSG.GetWord("pause").UppercaseFirst() + VarG.twoPoints + "on";
                    }
                    break;
            }
        }

        public void OnClick()
        {
            switch (this.idReadme)
            {
                case 0:
                    ReadmeOverlay.Instance.GoToCommandsList();
                    break;
                case 1:
                    ReadmeOverlay.Instance.GoToTutos();
                    break;
                case 2:
                    // Flips the saved setting by passing SetActivePause the opposite of its
                    // current value.
                    if (SavedSettingsOptions.displayReadmeShallPauseGame.ToBool())
                    {
                        ReadmeOverlay.SetActivePause(false);
                    }
                    else
                    {
                        ReadmeOverlay.SetActivePause(true);
                    }
                    break;
                case 3:
                    ReadmeOverlay.Instance.Hide();
                    break;
            }
        }

        private void Start()
        {
            switch (this.idReadme)
            {
                case 0:
                    this.txt.text = MSG.GetWord("commandsList");
                    break;
                case 1:
                    this.txt.text = MSG.GetWord("geniusHelp");
                    break;
                case 2:
                    if (Time.timeScale < 1f)
                    {
                        this.txt.text = MSG.GetWord("pause").UppercaseFirst() + VarG.twoPoints + "off";
                    }
                    else
                    {
                        this.txt.text = MSG.GetWord("pause").UppercaseFirst() + VarG.twoPoints + "on";
                    }
                    break;
                case 3:
                    this.txt.text = MSG.GetWord("close").UppercaseFirst();
                    break;
            }
            // The label is only a hover tooltip, so it stays hidden until OnPointerEnter.
            this.txt.enabled = false;
        }

        public void OnPointerExit()
        {
            this.txt.enabled = false;
        }

        public void OnPointerEnter()
        {
            this.txt.enabled = true;
        }
    }
}
