/*
 * Copies the assigned ResearchSubject's nomTraduit into this object's TextMeshPro on every OnGUI
 * call, including in edit mode.
 */
using TMPro;
using UnityEngine;

namespace IFSCL
{
    [ExecuteInEditMode]
    public class SetTextViaResearchSubject : MonoBehaviour
    {
        public ResearchSubject researchSubject;

        public void OnGUI()
        {
            LoadText();
        }

        public void LoadText()
        {
            if (researchSubject != null)
            {
                GetComponent<TextMeshPro>().text = researchSubject.nomTraduit;
            }
            else
            {
                // Without a subject, a fixed placeholder replaces any earlier text.
                GetComponent<TextMeshPro>().text = "not found";
            }
        }
    }
}
