/*
 * Drives a tower-scan panel: sector and coordinate readouts, a tower HP bar with a percentage, an
 * info line that fades and slides in and out, and boxes for warriors going up or down a tower. The
 * displayed tower ID, the scanned tower, the research flag and sounds all come from the
 * PrgSuperscan stored through SetActionLink, so that link must be set before those methods run.
 * OnInit must run before any info tween, because it records the rest position every slide is
 * offset from. UpdateTauxHpTXT is meant to be called every frame, and Update copies the resulting
 * bar onto the dock image.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using IFSCL.AbstractWorld;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class FSuperscanPrefab : FContentPrefab
    {
        [SerializeField]
        public XanaSigle xanasigle;
        [SerializeField]
        public Animator anim;
        [SerializeField]
        public TextMeshProUGUI sectorWorldTXT;
        [SerializeField]
        public TextMeshProUGUI crdxTXT;
        [SerializeField]
        public TextMeshProUGUI crdyTXT;
        [SerializeField]
        public TextMeshProUGUI infoTourTXT;
        [SerializeField]
        public TextMeshProUGUI tauxHpTXT;
        [SerializeField]
        public Image etatTour;
        [SerializeField]
        public Image etatTourDock;
        [SerializeField]
        public Image etatTourCadre;
        [SerializeField]
        public RawImage rawImage;
        [SerializeField]
        public SuperscanBox[] boxes;
        
        /// <summary>
        /// Rest local position of the info text, captured in OnInit; RAZinfoTour parks the text 40
        /// units above it and exit slides end 30 units below it.
        /// </summary>
        private Vector3 posInfoTour;
        [SerializeField]
        public TowerScanEnergyzeBlocManager energyzeBlocManager;
        public PrgSuperscan actionLink;
        /// <summary>
        /// Handle of the running blip loop; StartBlipTest stops any earlier one so that a restart
        /// does not leave two loops checking in parallel.
        /// </summary>
        public Coroutine regularBlipTestCC = null;

        public void StartBlipTest()
        {
            if (regularBlipTestCC != null)
            {
                StopCoroutine(regularBlipTestCC);
            }
            regularBlipTestCC = StartCoroutine(RegularBlipTest());
        }

        public void SetActionLink(PrgSuperscan _action)
        {
            actionLink = _action;
        }
        /// <summary>
        /// Nothing is shown when no box is free or when the displayed tower is not the tower the
        /// warrior's guide can access. Otherwise _goUp picks the up animation and sound, and false
        /// picks the down pair.
        /// </summary>
        public void callBox(LyokoGuerrier _LG, bool _goUp)
        {
            SuperscanBox superscanBox = SuperscanBox.GetFreeBox(this);
            if (superscanBox != null && this.actionLink.IDUniv_tour_aff == _LG.GetGuide(true).univID_accessibleTower)
            {
                superscanBox.gameObject.SetActive(true);
                superscanBox.lgBody.sprite = GameSceneData.GetLwBodyMiniature(_LG);
                SpriteSheet.SetDnaPortrait(superscanBox.portrait, _LG.character, true);
                superscanBox.animator.Play("superscanBoxIdle");
                if (_goUp)
                {
                    superscanBox.animator.Play("superscanBoxGoUp");
                    this.actionLink.PlayOneShot(BanqueSonore.instance.data.superscan_UpTower);
                    return;
                }
                superscanBox.animator.Play("superscanBoxGoDown");
                this.actionLink.PlayOneShot(BanqueSonore.instance.data.superscan_DownTower);
            }
        }

        /// <summary>
        /// Random.Range with ints excludes the upper bound, so coordinates fall in 0..1000 and the
        /// world fields in 0..9, 0..10 and 0..10.
        /// </summary>
        public void Changerchiffres()
        {
            SetCrdTXT(Mathf.FloorToInt(UnityEngine.Random.Range(0, 1001)), Mathf.FloorToInt(UnityEngine.Random.Range(0, 1001)));
            SetWorldTXT(UnityEngine.Random.Range(0, 10), UnityEngine.Random.Range(0, 11), UnityEngine.Random.Range(0, 11));
        }
		
        /// <summary>
        /// A zero-length fade hides the text at once; placing it 40 above its rest spot lets the
        /// next OnNewInfoString slide it down into place.
        /// </summary>
        public void RAZinfoTour()
        {
            infoTourTXT.DOFade(0f, 0f);
            infoTourTXT.text = "";
            tauxHpTXT.text = "";
            infoTourTXT.transform.localPosition = new Vector2(posInfoTour.x, posInfoTour.y + 40f);
        }
        /// <summary>
        /// Empties both bars and sets them to 45% opacity, then fades the percentage text in over
        /// one second; the sigle is displayed for JEREMIE and hidden for every other camp.
        /// </summary>
        public void OnConfirm(global::Camp activationCamp)
        {
            etatTourCadre.fillAmount = 0f;
            etatTour.fillAmount = 0f;
            tauxHpTXT.text = "";
            etatTour.DOFade(0.45f, 0f);
            etatTourCadre.DOFade(0.45f, 0f);
            tauxHpTXT.DOFade(1f, 1f);
            switch (activationCamp)
            {
                case global::Camp.JEREMIE:
                    this.xanasigle.Display(false);
                    return;
                default:
                    this.xanasigle.Hide(false);
                    return;
            }
        }
		
		public void OnOpenStarted()
        {
            anim.Play("superscanIdleVide");
            xanasigle.gameObject.SetActive(false);
            SetWorldTXT(0, 0, 0);
            etatTour.fillAmount = 0f;
            etatTourCadre.fillAmount = 0f;
            tauxHpTXT.text = "";
            SetCrdTXT(0, 0);
            xanasigle.Hide(false);
            RAZinfoTour();
        }

        public void OnInit()
        {
            this.energyzeBlocManager.Hide();
            this.posInfoTour = this.infoTourTXT.transform.localPosition;
        }
        /// <summary>
        /// The first field has no padding and the other two are padded to two digits, the last at
        /// 80% size; (3, 7, 5) prints as 3:07:05 inside the spacing tags.
        /// </summary>
        public void SetWorldTXT(int a, int b, int c)
        {
            sectorWorldTXT.text = string.Format("<mspace=.45em>{0:0}</mspace>:<mspace=.45em>{1:00}</mspace>:<size=80%><mspace=.45em>{2:00}</mspace></size>", a, b, c);
        }
		
        /// <summary>
        /// Everything fades over half a second; when the slide ends, RAZinfoTour resets the text,
        /// so it finishes hidden and 40 above rest.
        /// </summary>
        public void OnDesaff()
        {
            etatTour.DOFade(0f, 0.5f);
            etatTourCadre.DOFade(0f, 0.5f);
            tauxHpTXT.DOFade(0f, 0.5f);
            infoTourTXT.DOFade(0f, 0.5f);
            infoTourTXT.transform.DOLocalMoveY(posInfoTour.y - 30f, 0.5f).OnComplete(RAZinfoTour);
            anim.CrossFade("superscanFinish", 0.1f);
        }
		
        /// <summary>
        /// Unlike OnDesaff, the bar fill values are kept and the info text takes a full second to
        /// leave.
        /// </summary>
        public void OnTowerSwitch()
        {
            SetWorldTXT(0, 0, 0);
            SetCrdTXT(0, 0);
            xanasigle.Hide(false);
            etatTour.DOFade(0f, 0.5f);
            etatTourCadre.DOFade(0f, 0.5f);
            tauxHpTXT.DOFade(0f, 0.5f);
            infoTourTXT.DOFade(0f, 1f);
            infoTourTXT.transform.DOLocalMoveY(posInfoTour.y - 30f, 1f).OnComplete(RAZinfoTour);
        }
        /// <summary>
        /// Pads to four digits, so 42 prints as 0042; values above 9999 print in full.
        /// </summary>
        public void SetCrdTXT(int _x, int _z)
        {
            crdxTXT.text = string.Format("<mspace=.65em>{0:0000}</mspace>", _x);
            crdyTXT.text = string.Format("<mspace=.65em>{0:0000}</mspace>", _z);
        }
        /// <summary>
        /// When any blocking condition holds, the percentage is blanked and the fill is zeroed,
        /// except in the fast case, which keeps the bar. Otherwise the fill moves toward hp/100 at
        /// 0.5 per second without overshooting: from 1.0 toward hp 40 it takes about 1.2 seconds.
        /// The text shows the floored current fill, so it counts along with the bar.
        /// </summary>
        public void UpdateTauxHpTXT(bool fastUpdateHPtext, bool animEnded, int IDUniv_tour_aff)
        {
            if (fastUpdateHPtext || !animEnded || IDUniv_tour_aff == -1 || this.actionLink.isResearching)
            {
                tauxHpTXT.text = "";
                if (!fastUpdateHPtext)
                {
                    etatTour.fillAmount = 0f;
                }
                return;
            }
            if (etatTour.fillAmount > this.actionLink.GetScannedTower(false).hp / 100f)
            {
                etatTour.fillAmount -= 0.5f * Time.deltaTime;
                if (etatTour.fillAmount < this.actionLink.GetScannedTower(false).hp / 100f)
                {
                    etatTour.fillAmount = this.actionLink.GetScannedTower(false).hp / 100f;
                }
            }
            if (etatTour.fillAmount < this.actionLink.GetScannedTower(false).hp / 100f)
            {
                etatTour.fillAmount += 0.5f * Time.deltaTime;
                if (etatTour.fillAmount > this.actionLink.GetScannedTower(false).hp / 100f)
                {
                    etatTour.fillAmount = this.actionLink.GetScannedTower(false).hp / 100f;
                }
            }
            tauxHpTXT.text = Mathf.FloorToInt(etatTour.fillAmount * 100f) + "%";
        }
		
        /// <summary>
        /// Checks every three seconds while the program is open, and blips only when a scanned
        /// tower exists, carries the blip flag and is not activated by the NEUTRE camp.
        /// </summary>
        public IEnumerator RegularBlipTest()
        {
            while (this.logicAction.IsOpen(false)) 
            {
                if (this.actionLink.GetScannedTower(false) != null && this.actionLink.GetScannedTower(true).takingControlBlipVFX && !this.actionLink.GetScannedTower(false).IsActivatedBy(global::Camp.NEUTRE))
                {
                    TourSuperscan3D.instance.RegularBlip();
                }
                yield return new WaitForSeconds(3f);
            }
            if (this.regularBlipTestCC != null)
            {
                StopCoroutine(this.regularBlipTestCC);
            }            
            yield break;
        }
        /// <summary>
        /// Slides out only when an info string is shown; with no string there is nothing to hide.
        /// </summary>
        public void ClearInfo()
        {
            etatTourCadre.fillAmount = 0f;
            etatTour.fillAmount = 0f;
            tauxHpTXT.text = "";
            // Slides out only when an info string is shown; with no string there is nothing to hide.
            if (infoTourTXT.text != "")
            {
                infoTourTXT.DOFade(0f, 1f);
                infoTourTXT.transform.DOLocalMoveY(posInfoTour.y - 30f, 1f).OnComplete(RAZinfoTour);
            }
        }
		
        /// <summary>
        /// Copies fill and alpha only while the dock is active, so a hidden dock keeps stale values
        /// until it is shown again.
        /// </summary>
        public void Update()
        {
            if (this.etatTourDock.gameObject.activeInHierarchy)
            {
                this.etatTourDock.fillAmount = this.etatTour.fillAmount;
                this.etatTourDock.SetTransparency(this.etatTour.color.a);
            }
        }
		
        /// <summary>
        /// The text only slides in when the line was empty; a new string replacing a visible one is
        /// swapped in place with no animation.
        /// </summary>
        public void OnNewInfoString(string completeString)
        {
            if (infoTourTXT.text == "")
            {
                RAZinfoTour();
                infoTourTXT.DOFade(1f, 1f);
                infoTourTXT.transform.DOLocalMoveY(posInfoTour.y, 1f);
            }
            infoTourTXT.text = completeString;
        }
        public void CallLocateButton()
        {
            this.actionLink.LocateScannedTower_OnVmap();
        }
    }
}
