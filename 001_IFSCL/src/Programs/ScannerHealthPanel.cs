/*
 * Drives one scanner's health panel: it shows a character's portrait, fills a health gauge and
 * runs a timed analysis before revealing detailed info. UpdateHealthInfo is the entry point: it
 * shows the panel once per display and then refreshes health on every call, or hides the panel
 * when given null. Show loads two portrait sprites through Addressables and starts the DoAnalysis
 * coroutine. The static oneIsAnalyzing slot makes panels analyze one at a time: a panel waits for
 * the slot, holds it for two seconds, and then frees it through a result method.
 */
using UnityEngine;
using UnityEngine.UI;
using LyokoAPI;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace IFSCL.Programs
{
    public class ScannerHealthPanel : MonoBehaviour
    {
        /// <summary>
        /// Holds the panel whose analysis is running. Results, Hide, Show and Raz_FromRestart set
        /// it back to null, and that lets a waiting DoAnalysis go ahead.
        /// </summary>
        public static ScannerHealthPanel oneIsAnalyzing;
        public Image portraitBlur;
        public Image portraitBase;
        public FillToNumber fillToNumber;
        public Image healthIcon;
        public Image blackBg;
        public GameObject preciseInfoPanel;
        public Coroutine analysisCC = null;
        public GameObject whiteBg;
        public RawImage rawVideo;
        public Animator animator;

        /// <summary>
        /// While true, UpdateHealthInfo skips Show, so repeated updates do not restart the
        /// animation, the sprite loads or the analysis. Hiding resets it.
        /// </summary>
        public bool analyzed;

        public ScannerUIContainer container;

        private static AsyncOperationHandle<Sprite> handle;
        private static AsyncOperationHandle<Sprite> handle2;
        private AsyncOperationHandle<Sprite> ownHandle;
        private AsyncOperationHandle<Sprite> ownHandle2;

        public void UpdateHealthInfo(LyokoGuerrier lg = null) {

            if (lg != null) {
                if(analyzed == false) { Show(lg.character, CostumeType.EarthS3); }
                // The health quantity is read as a percentage. For example, 75 gives a fill of
                // 0.75.
                UpdateHealth(lg.dnaProtocols.destabilizedHealth, lg.dnaProtocols.stabilizedHealthQuantity);
            } else { Hide(false); }
        }

        /// <summary>
        /// Reveals the detailed panel and both backgrounds, and hides the scanning icon. Freeing
        /// the slot lets the next waiting panel start its analysis.
        /// </summary>
        public void OnPositiveResult() {
            analyzed = true;
            preciseInfoPanel.gameObject.SetActive(true);
            healthIcon.gameObject.SetActive(false);
            blackBg.gameObject.SetActive(true);
            whiteBg.gameObject.SetActive(true);
            oneIsAnalyzing = null;
        }

        public void OnNegativeResult() {
            analyzed = true;
            preciseInfoPanel.gameObject.SetActive(false);
            healthIcon.gameObject.SetActive(false);
            blackBg.gameObject.SetActive(false);
            whiteBg.gameObject.SetActive(true);
            oneIsAnalyzing = null;
        }

        /// <summary>
        /// An inactive panel returns at once. The animated path leaves analyzed and the active
        /// state unchanged, and Anm_OnHideComplete resets them later.
        /// </summary>
        public void Hide(bool direct) {
            if (gameObject.activeSelf == false) { return; }

            if (oneIsAnalyzing == this) { oneIsAnalyzing = null; }
            if (direct == true) {
                analyzed = false;
                gameObject.SetActive(false);
            } else {
                animator.Play("Hide");
            }
        }

        public void Anm_OnHideComplete() {
            analyzed = false;
            gameObject.SetActive(false);
        }

        public void Show(CharacterBase character, CostumeType costumeType) {
            gameObject.SetActive(true);
            preciseInfoPanel.gameObject.SetActive(false);
            healthIcon.gameObject.SetActive(false);
            blackBg.gameObject.SetActive(false);
            whiteBg.gameObject.SetActive(true);
            animator.Play("Show");

            if (oneIsAnalyzing == this) { oneIsAnalyzing = null; } //giving it back
            if (Application.isPlaying) {
                // Stopping the old coroutine keeps each panel to one analysis at a time. The
                // coroutine only starts in play mode.
                if (analysisCC != null) { StopCoroutine(analysisCC); }
                analysisCC = StartCoroutine(DoAnalysis());
            }

            // For a character whose name prints as Sample with costume EarthS3, the address is
            // HealthScan/health_sample_EarthS3.psd[health_sample_EarthS3].
            string filePath = "health_" + character.ToString().ToLower() + "_" + costumeType.ToString();
            string _path = "HealthScan/" + filePath + ".psd[" + filePath + "]";
            // Each panel keeps its own handles, so showing one panel releases only its own
            // previous sprite.
            if(ownHandle.IsValid()) { Addressables.Release(ownHandle); }
            ownHandle = Addressables.LoadAssetAsync<Sprite>(_path);
            // Assigns the sprite only on success. On failure the error is logged and the image
            // keeps whatever sprite it had.
            ownHandle.Completed += (operation) => {
                if (operation.Status == AsyncOperationStatus.Succeeded) {
                    portraitBase.sprite = operation.Result;
                }
                else {
                    Debug.LogError("Asset for " + _path + " failed to load.");
                }
            };

            // Uses the same address with a _glow suffix, and that sprite feeds the blurred
            // portrait layer.
            string filePath2 = "health_" + character.ToString().ToLower() + "_" + costumeType.ToString() + "_glow";
            string _path2 = "HealthScan/" + filePath2 + ".psd[" + filePath2 + "]";
            if (ownHandle2.IsValid()) { Addressables.Release(ownHandle2); }
            ownHandle2 = Addressables.LoadAssetAsync<Sprite>(_path2);
            ownHandle2.Completed += (operation) => {
                if (operation.Status == AsyncOperationStatus.Succeeded) {
                    portraitBlur.sprite = operation.Result;
                }
                else {
                    Debug.LogError("Asset for " + _path2 + " failed to load.");
                }
            };
        }

        /// <summary>
        /// A static reset for a restart. It frees the shared analysis slot, so no panel keeps
        /// waiting on a panel from before the restart.
        /// </summary>
        public static void Raz_FromRestart() {
            if (handle.IsValid()) { Addressables.Release(handle); }
            if (handle2.IsValid()) { Addressables.Release(handle2); }
            oneIsAnalyzing = null;
        }

        /// <summary>
        /// Releases this panel's two sprite loads when the object is destroyed.
        /// </summary>
        private void OnDestroy() {
            if (ownHandle.IsValid()) { Addressables.Release(ownHandle); }
            if (ownHandle2.IsValid()) { Addressables.Release(ownHandle2); }
        }

        private void UpdateHealth(bool destabilized, int healthQuantity)
        {
            fillToNumber.SetFillValue(healthQuantity / 100f);

            if (destabilized)
            {
                // A destabilized character gets the silhouette with red, and a stable one gets the
                // silhouette without it.
                rawVideo.texture = ProgramsF.GetA_SC<PrgScanners>().graph.silhouetteWithRed;
            }
            else
            {

                rawVideo.texture = ProgramsF.GetA_SC<PrgScanners>().graph.silhouetteWithoutRed;
            }
        }

        /// <summary>
        /// Checks once per second until the slot is free, then claims it. The scanning icon shows
        /// for two seconds before the positive result frees the slot again.
        /// </summary>
        public System.Collections.IEnumerator DoAnalysis() {
            if(oneIsAnalyzing != null) {
                while(oneIsAnalyzing != null) { yield return new WaitForSeconds(1f); }
            }

            oneIsAnalyzing = this;
            healthIcon.gameObject.SetActive(true);
            yield return new WaitForSeconds(2f);
            OnPositiveResult();
        }
    }
}
