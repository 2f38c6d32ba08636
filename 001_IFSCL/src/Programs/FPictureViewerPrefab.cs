/*
 * Shows one picture file with a simulated loading bar. SetFile turns a file reference into a
 * sprite and name, resets the loader to 0%, hides the photo details and resizes the owning viewer
 * to suit the picture. LoadFile then either shows everything at once or starts a repeating tick
 * that adds one point per call until it reaches 100, then fades the content in. While saved game
 * data is loading, SetFile shows the file at once.
 */
using UnityEngine;
using UnityEngine.UI;
using IFSCL.Save;
using DG.Tweening;
using TMPro;
 
namespace IFSCL.Programs
{
    public class FPictureViewerPrefab : FContentPrefab
    {
        /// <summary>
        /// Picture name from element 0 of the reference data; SetFile switches on it to pick the
        /// viewer size.
        /// </summary>
        public string _nom = "";
        public Image fileSprite;
        public string fileReference = "";
        public Image photofileSprite;
        public GameObject photoEnsemble;
        public CanvasGroup loaderCanvas;
        public Image loaderFill;
        public Image maskFill;
        public TextMeshProUGUI loaderTxt;
        public Text photoTitleTXT;
        public Text photoDateTXT;
        /// <summary>
        /// Runs from 0 to 100; the loader fill follows it and the mask fill is its complement.
        /// </summary>
        public float loadingPercentage;
        public PrgPictureViewer ac;
        public int indexInList;

        public void LoadFile(bool direct)
        {
            if (direct)
            {
                this.loaderCanvas.alpha = 0f;
                this.loadingPercentage = 100f;
                this.fileSprite.GetComponent<CanvasGroup>().alpha = 1f;
                this.photoEnsemble.GetComponent<CanvasGroup>().alpha = 1f;
                this.maskFill.fillAmount = 0;
                return;
            }
            // After a 0.1 s delay, AppearFile runs every 0.01 s until it cancels itself.
            base.InvokeRepeating("AppearFile", 0.1f, 0.01f);
        }

        private void AppearFile()
        {
            // Skipped ticks add no progress, so pausing or restarting stalls the loader rather
            // than jumping it ahead.
            if (VarG.modePause || RAZ.restarting)
            {
                return;
            }
            this.loadingPercentage += 1f;
            this.loaderFill.fillAmount = this.loadingPercentage / 100f;
            // At 40 percent the loader fills 0.4 and the mask 0.6, uncovering the picture as
            // loading goes on.
            this.maskFill.fillAmount = 1f - (this.loadingPercentage / 100f);
            this.loaderTxt.text = string.Format("{0:00}", this.loadingPercentage) + "%";
            if (this.loadingPercentage >= 100f)
            {
                this.loaderCanvas.GetComponent<CanvasGroup>().DOFade(0f, 1f);
                this.loadingPercentage = 100f;
                this.fileSprite.GetComponent<CanvasGroup>().DOFade(1f, 1f);
                this.photoEnsemble.GetComponent<CanvasGroup>().DOFade(1f, 1f);
                // With no method name given, this stops every repeating invoke on this component.
                base.CancelInvoke();
                return;
            }
        }

        public void SetFile(string _fileReference)
        {
            Debug.Log("SET FILE " + _fileReference);
            this.fileReference = _fileReference;
            // Element 0 is the picture name and element 1 the name given to DataLoader.GetByNom
            // for the sprite sheet.
            string[] array = FolderFile.GetDataFromFileReference(this.fileReference);
            this.fileSprite.sprite = SpriteSheet.GetByName(DataLoader.GetByNom(array[1]), array[0], true);
            this.fileSprite.gameObject.SetActive(true);
            this.photoEnsemble.SetActive(false);
            // Keeps the picture faint until the finished load fades it to full.
            this.fileSprite.GetComponent<CanvasGroup>().alpha = 0.1f;
            this._nom = array[0];
            this.loadingPercentage = 0f;
            this.maskFill.fillAmount = 1f;
            this.loaderFill.fillAmount = 0f;
            this.loaderCanvas.alpha = 1f;
            this.loaderTxt.text = string.Format("{0:00}", this.loadingPercentage) + "%";
            switch (this._nom)
            {
            case "sps_AelitaPapers_studentCard":
            case "sps_AelitaPapers_france":
            case "sps_AelitaPapers_carteVitale":
            case "sps_AelitaPapers_djRelax":
                this.ac.ChangerTailleOriginelle(390f, 280f, true, false);
                break;
            case "sps_jeremieFiles_friends":
                this.ac.ChangerTailleOriginelle(430f, 340f, true, false);
                break;
            case "sps_jeremieFiles_aelitaXjeremie":
            case "sps_jeremieFiles_ulrichYumi":
                this.ac.ChangerTailleOriginelle(326f, 365f, true, false);
                break;
            case "sps_jeremieFiles_odd":
                this.ac.ChangerTailleOriginelle(276f, 360f, true, false);
                break;
            case "sps_AelitaPapers_canada":
                this.ac.ChangerTailleOriginelle(390f, 545f, true, false);
                break;
             // Unlisted names get the same size as the two jeremieFiles couple pictures.
             default:
                 this.ac.ChangerTailleOriginelle(326f, 365f, true, false);
                 break;
            }
            if (SaveGameManager.isLoadingSavedGameData)
            {
                this.LoadFile(true);
            }
        }
    }
}
