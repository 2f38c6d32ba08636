/*
 * Sets a button's caption on the legacy Text and the TextMeshPro label under it, both looked up
 * once on awake.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
namespace IFSCL.UI
{
    public class ButtonText : MonoBehaviour
    {
        private Text texte;
        private TextMeshProUGUI texteUGUI;
        [HideInInspector]
        public Button button;

        private void Awake()
        {
            // Passing true includes inactive children, so labels hidden at awake are still found;
            // only the first of each type is used.
            texte = GetComponentInChildren<Text>(true);
            texteUGUI = GetComponentInChildren<TextMeshProUGUI>(true);
            button = GetComponent<Button>();
        }

        public void SetText(string _texte)
        {
            if (texte != null)
            {
                texte.text = _texte;
            }

            if (texteUGUI != null)
            {
                texteUGUI.text = _texte;
            }
        }
    }
}
