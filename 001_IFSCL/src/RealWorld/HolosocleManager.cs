/*
 * Keeps a static reference to this scene's manager, set in Awake, and locks the scan panel in
 * Start so it begins locked until UnlockPanel is called.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class HolosocleManager : MonoBehaviour
    {
        public HolosocleScanPanel panel;

        public static HolosocleManager instance;

        public void Awake() {
            instance = this;
        }
        public void Start() {
            LockPanel();
        }
        public void LockPanel() {
            panel.Lock();
        }
        public void UnlockPanel() {
            panel.Unlock();
        }
    }
}
