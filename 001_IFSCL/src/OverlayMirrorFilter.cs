/*
 * Removes this component as soon as it wakes, leaving its GameObject in place; Enable and Disable
 * switch the content object on or off.
 */
using UnityEngine;

namespace IFSCL
{
    public class OverlayMirrorFilter : MonoBehaviour
    {

        public GameObject content;
        public bool autoEnable;

        private void Awake()
        {
            Destroy(this);
        }

        public void Disable()
        {
            content.SetActive(false);
        }

        public void Enable()
        {
            content.SetActive(true);
        }
    }
}
