/*
 * Lets a caller toggle whether a left-button release runs CursorManager.Check; UpdateCursorLock is
 * not a Unity message, so this check happens only when other code calls it.
 */
using System;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL
{
    [Serializable]
    public class CustomMouseLook : MonoBehaviour
    {
        public bool lockCursor = true; //most important, rest are default but relevant variables

        public void SetCursorLock(bool value)
        {
            lockCursor = value;
        }

        public void UpdateCursorLock()
        {
            if (lockCursor) InternalLockUpdate();
        }

        private void InternalLockUpdate()
        {
            if (Input.GetMouseButtonUp(0))
            {
                CursorManager.Check();
            }
        }
    }
}
