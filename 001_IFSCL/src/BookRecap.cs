/*
 * A UI panel component that shows or hides itself by toggling its own GameObject, and holds
 * references to a scroll area, two filter buttons and the current filter.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using IFSCL.RealWorld;


namespace IFSCL
{
    public class BookRecap : MonoBehaviour
    {
        public GameObject scrollContent;
        public GameObject filterBtn_mostRecent;
        public GameObject filterBtn_alphabetical;

        public ListFilterType currentFilter;

        /// <summary>
        /// The direct flag is not read; hiding is always an immediate deactivation.
        /// </summary>
        public void Hide(bool direct = false)
        {
            this.gameObject.SetActive(false);
        }

        public void Show()
        {
            this.gameObject.SetActive(true);
        }

        public void PopulateScrolList()
        {
        }
    }
}
