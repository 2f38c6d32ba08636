/*
 * Holds inspector-assigned UI references for a content prefab and empties its fill bar on start.
 */
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{ 
    public class FCarthageDataFluxPrefab : FContentPrefab
    { 
        public Image fillBar;
        public _2dxFX_AL_HSV colorFx;
        public Text waitText;
        public Image fillLoop;

        public void Start()
        {
            // Unity runs Start once before the first frame, so this overrides any fill saved in
            // the prefab.
            fillBar.fillAmount = 0;
        }
    }
}
