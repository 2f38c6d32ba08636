/*
 * Runs in edit mode and, on each OnGUI call, writes a page label such as P.5 into its TextMeshPro
 * and renames itself to match. The page number comes from the target's parent name and the book's
 * simulatedPageNumbers table.
 */
using TMPro;
using UnityEngine;

namespace IFSCL.RealWorld.Inventory
{
    [ExecuteInEditMode]

    public class SetTextPageLink : MonoBehaviour
    {
        public GameObject targetElement;
        
        public void OnGUI()
        {
            LoadText();
        }

        public void LoadText()
        {
            if (targetElement != null)
            {
                // A parent named page4_content yields 4; int.Parse throws if the remaining text is
                // not a number.
                var str = targetElement.transform.parent.name.Replace("page", "").Replace("_content", "");
                int pageNumber = int.Parse(str);

                int pageNumberOffset = 0;

                // Even page n reads entry n/2 plus one, while odd page n reads entry n/2+1. For
                // example, page 4 uses entry 2 plus one and page 5 uses entry 3.
                if (pageNumber % 2 == 0)
                {
                    pageNumberOffset = transform.parent.parent.GetComponentInParent<SimpleBook>().simulatedPageNumbers[pageNumber / 2];
                    pageNumberOffset += 1; // taking into account the first page number 
                }
                else
                {
                    pageNumberOffset = transform.parent.parent.GetComponentInParent<SimpleBook>().simulatedPageNumbers[(pageNumber / 2) + 1];
                }
                
                GetComponent<TextMeshPro>().text = "P." + pageNumberOffset.ToString();
                this.name = "linkedTxt_P." + pageNumberOffset.ToString();
                
            }
            else
            {
                GetComponent<TextMeshPro>().text = "not found";
                this.name = "linkedTxt_P._";
            }
        }
    }
}
