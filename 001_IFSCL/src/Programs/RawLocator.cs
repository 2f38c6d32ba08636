/*
 * Drives a locator panel through two animators, a logo and two coordinate fields. While the SC map
 * program reports that it is locating, each fixed tick fills the coordinates with random numbers.
 * ConfirmLoc and errorLoc both call RazLoc first, then play their bar animation. When the confirm
 * bar finishes, Anm_OnLocEnded holds it on its last frame, stops and tints the logo, and notifies
 * the map program.
 */
namespace IFSCL.Programs {
    using TMPro;
    using UnityEngine;

    public class RawLocator : MonoBehaviour {
        /// <summary>
        /// Called when a chip changes (ChipCode.OnAnyChange): the locator drops the location it
        /// showed, so the next location is made with the chips now in their readers.
        /// </summary>
        public void UpdateChipStates() {
            RazLoc();
        }
        public void FixedUpdate() {
            // Each tick gives each field a whole number from 0 to 99999 (Random.value 0.123456
            // gives floor(12345.6) = 12345), and the Z field gets a leading minus sign.
            if (ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).isLocating) {
                crdX.text = Mathf.Floor(UnityEngine.Random.value * 100000f).ToString();
                crdZ.text = "-" + Mathf.Floor(UnityEngine.Random.value * 100000f).ToString();
            }
        }
        /// <summary>
        /// The logo animation restarts at frame 0 only when the logo is active, but the confirm
        /// material from Anm_OnLocEnded is always cleared.
        /// </summary>
        public void RazLoc() {
            if (logo.activeInHierarchy) {
                logo.GetComponent<Animator>().speed = 1f;
                logo.GetComponent<Animator>().Play("logoTerritoireWait", -1, 0f);
            }
            logo.GetComponent<UnityEngine.UI.Image>().material = null;
            if (bigBar.gameObject.activeInHierarchy) {
                bigBar.Play("locatorBigBarWait");
                bigBar.speed = 1f;
            }
        }
        public void changeLogo(IFSCL.VirtualWorld.Territoire t) {
            logo.GetComponent<SpriteRenderer>().sprite = SpriteSheet.GetByName(DataLoader.superscanLocalisateur_sp, t.GetNom(), true);
        }
        public void locChangeSectorSigle(string a) {
            // The sprite changes only for a non-empty name that maps to a created territory,
            // outside a restart, and while the map allows logo changes.
            if (ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).logoCanChange && !RAZ.restarting && a != "" && IFSCL.VirtualWorld.Territoire.GetByName(a) != null && IFSCL.VirtualWorld.Territoire.GetByName(a).IsCreated()) {
                logo.GetComponent<UnityEngine.UI.Image>().sprite = IFSCL.VirtualWorld.Territoire.GetByName(a).GetLogoSprite();
            }
        }
        public void errorLoc() {
            RazLoc();
            largeBar.Play("locatorLargeBarError", -1, 0f);
            bigBar.speed = 1f;
        }
        public void ConfirmLoc(bool acceleratedLoc = false, bool skidFast = false) {
            DebugLogList.LogCarteVirtuelle("ConfirmLoc - accelerated=" + ((acceleratedLoc)) + " | skidFast=" + ((skidFast)));
            RazLoc();
            largeBar.Play("locatorLargeBarConfirm", -1, 0f);
            // skidFast overrides acceleratedLoc, giving speeds of 12, 3.5 or 1.5. A faster bar
            // ends sooner, so Anm_OnLocEnded runs earlier.
            if (skidFast) {
                bigBar.speed = 12f;
            }
            else {
                if (acceleratedLoc) {
                    bigBar.speed = 3.5f;
                }
                else {
                    bigBar.speed = 1.5f;
                }
            }
            bigBar.CrossFade("locatorBigBarConfirm", 0.1f, -1, 0f);
        }
        public void Anm_OnLocEnded() {
            // Normalized time 1 holds the bar on its final frame. Speed is set back to 1
            // afterwards, so a later play runs at the normal rate.
            bigBar.Play("locatorBigBarConfirm", -1, 1f);
            logo.GetComponent<Animator>().speed = 0f;
            logo.GetComponent<Animator>().Play("logoTerritoireWait", -1, 0f);
            logo.GetComponent<UnityEngine.UI.Image>().material = materialConfirmLogo;
            ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).OnLocBarAnimEnded();
            bigBar.speed = 1f;
        }
        public TextMeshProUGUI crdX;

        public TextMeshProUGUI crdZ;

        public TextMeshProUGUI targetNameTXT;

        public Animator bigBar;

        public Animator largeBar;

        [HideInInspector]
        public GameObject camLocator;

        public GameObject logo;

        public Material materialConfirmLogo;
    }
}
