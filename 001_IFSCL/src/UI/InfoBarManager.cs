/*
 * Abstract base for info-bar components, holding a content object, a layout element and an empty
 * DoUpdate hook to override.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

namespace IFSCL.UI
{
    public abstract class InfoBarManager : MonoBehaviour
    {
        public GameObject content;
        public LayoutElement layoutElement;

        public virtual void DoUpdate()
        {

        }
    }
}
