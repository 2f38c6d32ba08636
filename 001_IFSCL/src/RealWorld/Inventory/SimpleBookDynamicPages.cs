/*
 * Collects per-page content objects under this object's hierarchy into an array indexed by page
 * number, then toggles which ones are active. Import scans descendants, including inactive ones,
 * whose names mark front or back dynamic content, and hands each to ProcessDynamicContent. That
 * method fills the pages array, growing it and the SimpleBook's maxPage when needed, and sorts
 * child order by name. BuildMesh then uses the array to show a pair of adjacent pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace IFSCL.RealWorld.Inventory
{
    public class SimpleBookDynamicPages : MonoBehaviour
    {
        /// <summary>
        /// Indexed by the page number parsed from content object names; null slots are pages with
        /// no content.
        /// </summary>
        public GameObject[] pages = Array.Empty<GameObject>();
        List<Material> materials = new List<Material>();

        public void Import()
        {
            // Starts with one slot per SimpleBook.maxPage and grows when a name carries a higher
            // page number.
            pages = new GameObject[GetComponent<SimpleBook>().maxPage];
            var list = GetComponentsInChildren<Transform>(true);

            foreach (Transform t in list)
            {
                if (t.name.Contains("dynamicContent_Front"))
                {
                    ProcessDynamicContent(t);
                }
                if (t.name.Contains("dynamicContent_Back"))
                {
                    ProcessDynamicContent(t);
                }
            }
        }

        private void ProcessDynamicContent(Transform dynamicContent)
        {
            if (dynamicContent != null)
            {
                foreach (Transform o in dynamicContent.GetComponentsInChildren<Transform>(true))
                {
                    if (o.name.Contains("_content"))
                    {
                        int pageNumber;
                        // Characters at positions 4 and 5 hold the page number; a failed parse
                        // leaves 0, and names shorter than six characters make Substring throw.
                        int.TryParse(o.name.Substring(4, 2), out pageNumber);
                        if (pageNumber > pages.Length - 1)
                        {
                            Debug.Log("no enough pages, increasing maximum capacity");
                            // Example: page 9 with 8 slots raises maxPage to at least 5 and
                            // resizes pages to 10 so index 9 fits.
                            GetComponent<SimpleBook>().maxPage = Math.Max(GetComponent<SimpleBook>().maxPage, pageNumber / 2 + 1);
                            Array.Resize(ref pages, pageNumber + 1);
                        }
                        pages[pageNumber] = o.gameObject;
                    }
                }
            }

            // Children of every descendant are reordered alphabetically by name; those without a
            // SpriteRenderer are reset to unit local scale.
            foreach (Transform t in dynamicContent.GetComponentsInChildren<Transform>(true))
            {
                var childs = t.Cast<Transform>().ToList();
                childs.Sort((t1, t2) => t1.name.CompareTo(t2.name));
                for (int i = 0; i < childs.Count; i++)
                {
                    childs[i].SetSiblingIndex(i);
                    if (childs[i].GetComponent<SpriteRenderer>() == null)
                    {
                        childs[i].localScale = Vector3.one;
                    }
                }
            }
        }

        public void BuildMesh(int page)
        {
            // The counter tracks the array index, so it advances even for null slots.
            int i = 0;
            foreach (var page0 in pages)
            {
                if (page0 != null)
                {

                    // Page 4 activates indices 3 and 4; page 0 activates only index 0.
                    if (i == page || i == page - 1)
                    {
                        page0.SetActive(true);
                    }
                    else
                    {
                        page0.SetActive(false);
                    }
                }
                i++;
            }
        }
    }
}
