/*
 * Holds UI references for a transition display and fills two of its labels: the storage label gets
 * a translated word from MSG at start, and SetupForLG writes a caller-supplied name.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using Beebyte.Obfuscator;

namespace IFSCL
{
    public class TransitionFrontiere : MonoBehaviour
    {
        public GameObject frontiere;
        public Image charge;
        public TextMeshProUGUI chargeTXT;
        public TextMeshProUGUI storageTXT;
        public TextMeshProUGUI supercTXT;
        public Animator chargesV;
        public CarreauxSept carreauxSept;

        void Start()
        {
            storageTXT.text = MSG.GetWord("memoryCacheStorage");
        }

        /// <summary>
        /// The name is shown exactly as passed, with no lookup, so callers must translate it first.
        /// </summary>
        public void SetupForLG(string _translatedSupercName)
        {
            supercTXT.text = _translatedSupercName;
        }
    }
}
