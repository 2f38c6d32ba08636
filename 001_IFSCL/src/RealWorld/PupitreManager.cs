/*
 * Scene singleton that owns two UI post-processing objects: a UI-only context object and a colour
 * volume. OnCameraBrainInit hides both. OnDisplayColorPP shows the colour volume with a given
 * profile, or hides it and clears its profile.
 */
using IFSCL;
using IFSCL.AbstractWorld;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using static UnityEngine.EventSystems.EventTrigger;

namespace IFSCL.RealWorld
{
    public sealed class PupitreManager : MonoBehaviour
    {

        public static PupitreManager Instance;
        public GameObject ppUIOnlyContext;
        public Volume volumeColorUI;

        private PupitreManager() { }

        private void Awake()
        {
            // The last instance to wake replaces any earlier one.
            Instance = this;
        }

        public void OnCameraBrainInit()
        {
            ppUIOnlyContext.SetActive(false);
            volumeColorUI.gameObject.SetActive(false);
        }

        public void OnDisplayColorPP(bool onOff, VolumeProfile pp)
        {
            if (onOff)
            {
                this.volumeColorUI.gameObject.SetActive(true);
                this.volumeColorUI.profile = pp;
            }
            else
            {
                this.volumeColorUI.gameObject.SetActive(false);
                // The profile is cleared as well as hidden, so a later activation always needs a
                // profile passed in.
                this.volumeColorUI.profile = null;
            }
        }
    }
}
