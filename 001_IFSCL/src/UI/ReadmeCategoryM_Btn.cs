using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI {
    /// <summary> Is a button that can be the title of a category of vizcommons </summary>
    public class ReadmeCategoryM_Btn : MonoBehaviour {
        /// <summary>
        /// Static, so entries outlive their scene; only RAZ_FromRestart empties it.
        /// </summary>
        private static List<ReadmeCategoryM_Btn> liste = new List<ReadmeCategoryM_Btn>();
        // Components ref to assign
        /// <summary> Animator ref, fetched on Awake. </summary>
        private                Animator           animator;
        /// <summary> Reference of the category configuration. Is assigned when Setup is called. </summary>
        private ReadmeCatREF               readmeCatRef;
        /// <summary> Optional icon / image of the category of Vizcommons.</summary>
        public                 Image              miniature;
        /// <summary> Title of the category of Vizcommons </summary>
        public                 TextMeshProUGUI    title;
        /// <summary> Clickable main component of the button</summary>
        public                 Button             btn;

        public void Awake() {
            animator = GetComponent<Animator>();
            // Guard keeps a button from being registered twice.
            if (!liste.Contains(this))
                liste.Add(this);
        }
        
        public void Setup(ReadmeCat cat) {
            readmeCatRef = ReadmeConfigList.GetREF(cat);
            title.text   = MSG.GetReadme_Struct(cat.ToString());
            // Each Setup call adds one more listener, and none are removed here.
            btn.onClick.AddListener(delegate { ReadmeOverlay.Instance.SelectCategory(cat); });
            // Activation also triggers Awake on a first-time-inactive button, which registers it
            // for UpdateALL.
            gameObject.SetActive(true);
        }

        public static void UpdateALL() {
            foreach (ReadmeCategoryM_Btn b in liste)
                b.UpdateAppearance();
        }

        public static void RAZ_FromRestart() {
            liste.Clear();
        }

        /// <summary> Shows or hides the button and sets its highlight from the category configuration </summary>
        public void UpdateAppearance() {
            // Before Setup has run there is no configuration, so the button keeps its current
            // state.
            if (readmeCatRef == null) return;
            gameObject.SetActive(readmeCatRef.visible);
            // nameof gives the string "highlighted", so the Animator must have a bool parameter
            // with exactly that name.
            animator.SetBool(nameof(readmeCatRef.highlighted), readmeCatRef.highlighted);
        }
    }
}
