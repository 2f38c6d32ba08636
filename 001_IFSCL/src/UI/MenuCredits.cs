/*
 * Exposes two UI text fields, TextMeshPro and legacy Text, for assignment.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace IFSCL.UI
{
    public class MenuCredits : MonoBehaviour
    {
        public TextMeshProUGUI thanksSpecialContent;
        public Text pressKeyToSkip = null;
    }
}
