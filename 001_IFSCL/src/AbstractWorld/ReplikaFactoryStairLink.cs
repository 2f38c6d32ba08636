/*
 * Links a stair element to same-type elements one level above and below, and snaps its own local
 * position onto either one. AutoSetStairLinks fills both links by searching the enclosing asset by
 * element type and level, and the Match methods need those links set first.
 */
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    public class ReplikaFactoryStairLink : MonoBehaviour
    {
        public ReplikaFactoryElement stairsDestinationUp;
        public ReplikaFactoryElement stairsDestinationDown;

        /// <summary>
        /// Copies a local position, so the two coincide in world space only when their parents
        /// share one transform.
        /// </summary>
        public void MatchDownStairs() {
            transform.localPosition = stairsDestinationDown.transform.localPosition;
        }

        public void MatchUpStairs() {
            transform.localPosition = stairsDestinationUp.transform.localPosition;
        }

        public ReplikaFactoryStairLink() {
        }

        public void AutoSetStairLinks() {
            // Levels come from the nearest enclosing ReplikaFactoryRoom; for example, room level 2
            // searches levels 3 and 1.
            int upperLevel = transform.GetComponentInParent<ReplikaFactoryRoom>().level + 1;
            int lowerLevel = transform.GetComponentInParent<ReplikaFactoryRoom>().level - 1;

            ElementTypes elemType = transform.GetComponent<ReplikaFactoryElement>().elementType;
            // If a level has no element of this type, that link keeps its previous value;
            // otherwise the first match is used.
            if (transform.parent.parent.GetComponentInParent<ReplikaFactoryAsset>().GetAllElementsOfType(elemType, upperLevel).Length != 0)
            {
                Debug.Log("sup" + ("" + upperLevel));
                stairsDestinationUp = transform.parent.parent.GetComponentInParent<ReplikaFactoryAsset>().GetAllElementsOfType(elemType, upperLevel)[0];
            }
            if (transform.parent.parent.GetComponentInParent<ReplikaFactoryAsset>().GetAllElementsOfType(elemType, lowerLevel).Length != 0)
            {
                Debug.Log("sub" + ("" + lowerLevel));
                stairsDestinationDown = transform.parent.parent.GetComponentInParent<ReplikaFactoryAsset>().GetAllElementsOfType(elemType, lowerLevel)[0];
            }
        }

        /// <summary>
        /// Magenta marks the down link and green the up link; unset links are skipped.
        /// </summary>
        public void OnDrawGizmosSelected() {
            Gizmos.color = Color.magenta;
            if (stairsDestinationDown != null)
            {
                Gizmos.DrawLine(gameObject.transform.position, stairsDestinationDown.transform.position);
            }
            Gizmos.color = Color.green;
            if (stairsDestinationUp != null)
            {
                Gizmos.DrawLine(gameObject.transform.position, stairsDestinationUp.transform.position);
            }
        }

        public bool IsOriginalPrefab() {
            return true;
        }
    }
}
