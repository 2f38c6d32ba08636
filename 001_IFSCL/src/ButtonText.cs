/*
 * Caches the button and any legacy Text or TextMeshPro label among its children in Awake, so
 * SetText can then write the same string to whichever label exists.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    public class ButtonText : MonoBehaviour
    {
        [HideInInspector] public Button button;
        private Text texte;
        private TextMeshProUGUI texteUGUI;

        private void Awake()
        {
            // Passing true also finds labels on inactive children.
            texte = GetComponentInChildren<Text>(true);
            texteUGUI = GetComponentInChildren<TextMeshProUGUI>(true);
            button = GetComponent<Button>();
        }

        public void SetText(string _texte)
        {
            if (texte != null)
                texte.text = _texte;
            if (texteUGUI != null)
                texteUGUI.text = _texte;
        }

    }
}
