/*
 * Shows or hides its own GameObject by switching it active. It also holds scene references to a
 * scroll content object, two filter buttons and the current list filter.
 */
using LanvoVo;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class BookRecap : MonoBehaviour
    {
        public GameObject scrollContent;
        public GameObject filterBtn_mostRecent;
        public GameObject filterBtn_alphabetical;
        public ListFilterType currentFilter;
        
        public void PopulateScrolList()
        {

        }

        public void Hide(bool direct = false)
        {
            gameObject.SetActive(false);
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }
        
        
    }
}
