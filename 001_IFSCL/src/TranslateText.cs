using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

namespace IFSCL
{
    public class TranslateText : MonoBehaviour
    {
        public TranslationSheet translationSheetType;
        public string content;
        public string suffix = "";
        public bool forceUpperCaseFirstLetter;
        public string append = "";

        /// <summary>
        /// If True (default), the target object needs a TextMeshProUGUI
        /// If false, the target object needs a TextMeshPro
        /// </summary>
        public bool isGUI = true;

        void Start()
        {
            DoUpdate();
        }

        /// <summary>
        /// Returns an empty string for empty content without a sheet lookup; otherwise suffix goes
        /// before the translated text and append after it.
        /// </summary>
        public string GetText()
        {
            if(content == "")
            {
                return "";
            }
            if (forceUpperCaseFirstLetter)
                return suffix + MSG.GetBySheetType(translationSheetType, content).UppercaseFirst() + append;
            else
                return suffix + MSG.GetBySheetType(translationSheetType, content) + append;
        }

        /// <summary>
        /// Empty content leaves whatever text the component already shows untouched.
        /// </summary>
        public void DoUpdate()
        {
            if (content == "")
            {
                return;
            }

            // Any exception here, including a missing TextMeshProUGUI or TextMeshPro matching
            // isGUI, is reported as a critical info message instead of being thrown.
            try
            {
                if (isGUI) gameObject.GetComponent<TMPro.TextMeshProUGUI>().text = GetText();
                else gameObject.GetComponent<TextMeshPro>().text = GetText();
            }
            catch
            {
                //if you get this, it means you use a TranslateText but doesn't have the component "TextMeshPro"
                MSG.AffCriticalInfo("couldn't find translation for " + this.content + " on gameobject" + transform.parent.name + "/" + name);
            }
        }

        /// <summary>
        /// Runs on every enable, so reactivating the object reapplies the translation; on first
        /// activation this also runs before Start.
        /// </summary>
        void OnEnable()
        {
            DoUpdate();
        }
    }
}
