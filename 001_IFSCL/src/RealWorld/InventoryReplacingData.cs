/*
 * Copies the placement offsets of the item referenced by this object's InteractiveElement into its
 * own fields when it wakes. It needs an InteractiveElement with an assigned itemRef on the same
 * object.
 */
namespace IFSCL.RealWorld
{
    using UnityEngine;

    public class InventoryReplacingData : MonoBehaviour
    {
        public Vector3 replacePos;
        public Vector3 replaceRot;
        public Vector3 replaceScale = Vector3.one;

        public void Awake()
        {
            this.replacePos = base.GetComponent<InteractiveElement>().itemRef.replacePos;
            this.replaceRot = base.GetComponent<InteractiveElement>().itemRef.replaceRot;
            this.replaceScale = base.GetComponent<InteractiveElement>().itemRef.replaceScale;
        }
    }
}
