// Stand-in for TextMesh Pro's TMPro.TMP_InputField: keeps the text (shown by its text component), caret and focus; it takes
// focus when selected or activated and loses it when deselected or deactivated. Reads no keyboard.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_InputField : Selectable, ISelectHandler, IDeselectHandler
    {
        private string m_Text = string.Empty;
        private int m_CaretPosition;
        private bool m_Focused;

        public TMP_Text textComponent;

        public Graphic placeholder;

        public bool readOnly { get; set; }

        public int characterLimit { get; set; }

        public bool isFocused
        {
            get { return m_Focused; }
        }

        public string text
        {
            get { return m_Text; }
            set
            {
                m_Text = value ?? string.Empty;
                if (characterLimit > 0 && m_Text.Length > characterLimit)
                {
                    m_Text = m_Text.Substring(0, characterLimit);
                }
                m_CaretPosition = Mathf.Min(m_CaretPosition, m_Text.Length);
                if (textComponent != null)
                {
                    textComponent.text = m_Text;
                }
                if (placeholder != null)
                {
                    placeholder.enabled = m_Text.Length == 0;
                }
            }
        }

        public int caretPosition
        {
            get { return m_CaretPosition; }
            set { m_CaretPosition = Mathf.Clamp(value, 0, m_Text.Length); }
        }

        /// <summary>
        /// The shift argument is ignored and no selection is kept, whereas TextMesh Pro extends the
        /// selection when shift is true; the same holds for MoveTextEnd and MoveToEndOfLine.
        /// </summary>
        public void MoveTextStart(bool shift)
        {
            m_CaretPosition = 0;
        }

        public void MoveTextEnd(bool shift)
        {
            m_CaretPosition = m_Text.Length;
        }

        public void MoveToEndOfLine(bool shift, bool ctrl)
        {
            int end = m_Text.IndexOf('\n', m_CaretPosition);
            m_CaretPosition = end < 0 ? m_Text.Length : end;
        }

        /// <summary>
        /// Focus is set at once here, whereas TextMesh Pro takes focus only on its next update
        /// after this call.
        /// </summary>
        public void ActivateInputField()
        {
            if (isActiveAndEnabled && IsInteractable())
            {
                m_Focused = true;
            }
        }

        public void DeactivateInputField(bool clearSelection = false)
        {
            m_Focused = false;
        }

        public void OnSelect(BaseEventData eventData)
        {
            ActivateInputField();
        }

        public void OnDeselect(BaseEventData eventData)
        {
            DeactivateInputField();
        }
    }
}
