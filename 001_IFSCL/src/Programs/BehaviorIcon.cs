/*
 * A single unit-behaviour icon. SetVisible toggles the whole icon GameObject, DisplayHlUsing
 * toggles its HL_Using highlight object, and two context-menu entries show or hide the icon from
 * the editor.
 */
using UnityEngine;

namespace IFSCL.Programs
{
    public class BehaviorIcon : MonoBehaviour
    {
        public GameObject HL_Using;
        public VirtualWorld.UnitBehavior behavior;
        public void SetVisible(bool visible) => gameObject.SetActive(visible);

        [ContextMenu("Show this icon")]
        private void ShowInEditor()
        {
            SetVisible(true);
        }

        [ContextMenu("Hide this icon")]
        private void HideInEditor()
        {
            SetVisible(false);
        }

        public void DisplayHlUsing(bool onOff) => HL_Using.SetActive(onOff);
    }
}
