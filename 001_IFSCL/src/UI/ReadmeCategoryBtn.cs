using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
    public class ReadmeCategoryBtn : MonoBehaviour
    {
        /// <summary>
        /// Registry of every button that has run Awake, shared by all instances so UpdateALL can
        /// refresh them together; entries stay until RAZ_FromRestart empties it.
        /// </summary>
        private static List<ReadmeCategoryBtn> liste = new List<ReadmeCategoryBtn>();

        private Animator animator;

        private ReadmeCatREF readmeCatRef;

        public Text title;

        [HideInInspector]
        public Button btn;

        // Use this for initialization
        public void Awake()
        {
            animator = GetComponent<Animator>();
            btn = GetComponentInChildren<Button>();
            // The Contains check keeps each button listed once if Awake runs again.
            if (!liste.Contains(this))
                liste.Add(this);
        }

        /// <summary>Update all ReadmeCatBtn</summary>
        public static void UpdateALL()
        {
            foreach (ReadmeCategoryBtn b in liste)
            {
                b.UpdateAppearance();
            }
        }

        /// <summary>
        /// Stores the category's shared reference that UpdateAppearance later reads, then shows the
        /// button.
        /// </summary>
        public void Setup(ReadmeCat cat)
        {
            readmeCatRef = ReadmeConfigList.GetREF(cat);

            title.text = MSG.GetReadme_Struct(cat.ToString());

            btn.onClick.AddListener(() => { ReadmeOverlay.Instance.SelectCategory(cat); });

            this.gameObject.SetActive(true);
        }

        public void UpdateAppearance()
        {
            // Buttons not yet given a category by Setup keep their current state.
            if (readmeCatRef == null) return;

            gameObject.SetActive(readmeCatRef.visible);

            animator.SetBool("highlighted", readmeCatRef.highlighted);
        }

        /// <summary>
        /// After this, UpdateALL reaches only buttons that run Awake again.
        /// </summary>
        public static void RAZ_FromRestart()
        {
            liste.Clear();
        }
    }
}
