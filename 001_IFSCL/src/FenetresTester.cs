/*
 * Deactivates the descendants of this object while leaving the object itself active.
 */
using LyokoAPI;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


namespace IFSCL
{
    public class FenetresTester : MonoBehaviour
    {
        public void RemoveAll()
        {
            // The returned array includes this object's own Transform, hence the check below. By
            // default it holds only active objects, including nested descendants.
            Transform[] thisParentsChildren = this.gameObject.GetComponentsInChildren<Transform>();
            foreach (Transform child in thisParentsChildren)
                if (child != this.gameObject.transform)
                {
                    child.gameObject.SetActive(false);
                }
        }
    }
}
