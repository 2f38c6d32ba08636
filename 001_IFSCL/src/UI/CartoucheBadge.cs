/*
 * Marks the first listed button whose referenced item can be coded and whose code is under
 * revision by moving this badge onto it and showing it, and hides the badge otherwise.
 */
using UnityEngine;

namespace IFSCL.UI
{
    public class CartoucheBadge : MonoBehaviour
    {
        /// <summary>
        /// Added after copying the button's position, so the badge sits 63 units right and about
        /// 61.7 down from the button.
        /// </summary>
        public Vector2 offset2 = new Vector2(63.0f, -61.715f);

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void TryShowFor(ButtonItem[] btnList)
        {
            foreach (var btn in btnList)
            {
                // The first match in array order wins; the return below ignores later matches.
                if (btn.GetItemReferenced() != null &&
                    btn.GetItemReferenced().CanBeCoded() &&
                    btn.GetItemReferenced().GetSoftwareCode(true) != null &&
                    btn.GetItemReferenced().GetSoftwareCode(false).codingStatus ==
                   CodingStatus.underRevision)
                {
                    Debug.Log("FOUND " + btn.GetItemReferenced().GetNom());
                    gameObject.GetComponent<RectTransform>().position = btn.GetComponent<RectTransform>().position;
                    gameObject.GetComponent<RectTransform>().anchoredPosition += offset2;
                    gameObject.SetActive(true);
                    return;
                }
            }

            // Reached when the array is empty or nothing matches.
            gameObject.SetActive(false);
            return;
        }
    }
}
