/*
 * Positions each tab on a book by comparing its page with the opened page. Tabs for later pages
 * sit at their closed height, the tab for the opened page moves to the shared right-page height,
 * and tabs for earlier pages are mirrored in X at the reverse height. Start hides the object and
 * resets every tab, and OnClose resets them again.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class BookPostItContainer : MonoBehaviour
    {

        public BookPostIt[] postItList;
        public float reverseY;
        public float rightPageY;

        // Use this for initialization
        public void Start()
        {
            gameObject.SetActive(false);
            foreach (BookPostIt pi in postItList)
            {
                pi.transform.localPosition = new Vector3(pi.refX, pi.closedY, pi.transform.localPosition.z);
            }
        }

        public void OnClose()
        {
            foreach (BookPostIt pi in postItList)
            {
                pi.transform.localPosition = new Vector3(pi.refX, pi.closedY, pi.transform.localPosition.z);
            }
        }

        public void OnPageOpened(int page)
        {
            foreach (BookPostIt pi in postItList)
            {
                if (pi.pageReference == page)
                {
                    pi.transform.localPosition = new Vector3(pi.refX, rightPageY, pi.transform.localPosition.z);
                }
                else if (pi.pageReference > page)
                {
                    pi.transform.localPosition = new Vector3(pi.refX, pi.closedY, pi.transform.localPosition.z);
                }
                else
                {
                    // Negating refX mirrors the tab across the local origin, so a refX of 2
                    // becomes -2.
                    pi.transform.localPosition = new Vector3(pi.refX * -1, reverseY, pi.transform.localPosition.z);
                }
            }
        }
	}

}
