/*
 * Shows a readme shortcut button whose link names a ReadmeCat value, ignoring case. It labels
 * itself with that category's readme text and, when clicked, selects that category in the readme
 * overlay.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI {
    public class ReadmeShortcutButton : MonoBehaviour {
        public TextMeshProUGUI txt;
        string link = "";
        
        public void Show(string _link, bool interactable = false) {
            this.link = _link;
            this.gameObject.SetActive(true);
            this.GetComponentInChildren<Button>().interactable = interactable;
            foreach (ReadmeCat category in Enum.GetValues(typeof(ReadmeCat))) {
                // If no category matches, the label keeps whatever text it had before.
                if (category.ToString().ToLower() == this.link.ToLower()) {
                    this.txt.text = MSG.GetReadme_Struct(category.ToString());
                    break;
                }
            }
        }
        public void OnClick() {
            foreach (ReadmeCat category in Enum.GetValues(typeof(ReadmeCat))) {
                // An unmatched link makes the click do nothing.
                if (category.ToString().ToLower() == this.link.ToLower()) {
                    ReadmeOverlay.Instance.SelectCategory(category);
                    break;
                }
            }
        }
        public void Hide() => this.gameObject.SetActive(false);
    }
}
