/*
 * Builds up the text of a TextMeshPro label one character at a time or replaces it whole, and
 * reports how many characters that label holds.
 */
namespace IFSCL.Programs
{
    using UnityEngine;
    using TMPro;

    public class DiaryDateInput : MonoBehaviour
    {
        public GameObject blocker;
        public TextMeshProUGUI inputField;
        public TextMeshProUGUI inputFieldGrey;
        public int maxCharacters;

        public void AddChar(char _char)
        {
            this.inputField.text = this.inputField.text + _char;
        }

        public int GetTotalChars()
        {
            // Reads the count from TextMeshPro's layout info rather than the string's length.
            return this.inputField.textInfo.characterCount;
        }

        public void SetField(string _txt)
        {
            this.inputField.text = _txt;
        }
    }
}
