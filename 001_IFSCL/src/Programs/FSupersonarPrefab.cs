/*
 * Drives the screen for a supersonar search. LoopSquare(true) sets the status to researching and
 * starts three coroutines: one jitters a target square, its two guide lines and the coordinate
 * readouts; one moves the 3D view at random intervals; one is a timer that calls Complete after 11
 * to 14 seconds. Complete stops the loops and picks the result from the target: the search
 * succeeds only for a Navskid whose IsMater() is true and whose reconZone is set. Every status
 * change goes through SetSupersonarStatus, which picks the blue, green or red card to show. The
 * stored coroutine handles let the stop branch of LoopSquare end whatever the start branch
 * launched.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using DG.Tweening;
using IFSCL.AbstractWorld;
using IFSCL.VirtualWorld;
using IFSCL.Skid;
using UI = UnityEngine.UI;
using Vector3 = UnityEngine.Vector3;
using Vector2 = UnityEngine.Vector2;
using UIE = UnityEngine.UI.Extensions;

namespace IFSCL.Programs
{
    //////////////
    // PROGRAMS //
    //////////////
    #region PROGRAMS

    public class FSupersonarPrefab : FContentPrefab
    {
        /// <summary>
        /// Loop3Dcam waits a random time between this value and 0.2 s more, so with 0.5 each camera
        /// move comes 0.5 to 0.7 s after the last.
        /// </summary>
        public float timeBetweenPositionLoops = 0.5f;

        #region Fields

        [Header("CRD")]
        public TextMeshProUGUI crdUpTXT;
        public TextMeshProUGUI crdDownTXT;

        [Header("Cards")]
        public GameObject blueCard;
        public GameObject greenCard;
        public GameObject redCard;

        public TextMeshProUGUI blueCard_nameTXT;
        public TextMeshProUGUI greenCard_nameTXT;
        public TextMeshProUGUI redCard_nameTXT;

        public GameObject targetSquare;
        /// <summary>
        /// Both loop coroutines check this flag before each pass, and LoopSquare sets it.
        /// </summary>
        public bool loop;

        public UIE.UILineRenderer lineR_R;
        public UIE.UILineRenderer lineR_L;
        public GameObject triangleFound;
        public UnityEngine.UI.Image targetSquareImg;
        public GameObject minimap;

       
        /// <summary>
        /// Handles stay null until their coroutine is first started, which is why LoopSquare checks
        /// them before stopping.
        /// </summary>
        Coroutine LCPcc;
        Coroutine LCP3Dcc;
        Coroutine CCtiming;
        Coroutine CCSucceed;

        /// <summary>
        /// CheckCardDisplay reads this value, so change it through SetSupersonarStatus to keep the
        /// cards in step.
        /// </summary>
        public SupersonarStatus supersonarStatus;

        public UnityEngine.UI.Image vignette;
        /// <summary>
        /// Complete casts this to Navskid, and UpdateTargetTXT treats null as having no target.
        /// </summary>
        public VirtualBuild target;
        /// <summary>
        /// We keep it here even after the research has been completed, because a voiceover is waiting for this to declare zone of resurrection !
        /// </summary>
        public VirtualBuild lastFoundVb;
        public ReadySyncTooltip syncReadyTooltip;

        public AudioClip supersonarSetNewTarget;
        public AudioClip supersonarFailure;
        #endregion

        #region Methods&Timelines

        /// <summary>
        /// The cards are hidden with SetActive directly instead of HideCard, so no disappear
        /// animation plays at startup.
        /// </summary>
        void Awake()
        {
            redCard.SetActive(false);
            greenCard.SetActive(false);
            blueCard.SetActive(false);
            triangleFound.SetActive(false);
            minimap.SetActive(false);
            // The readouts hold two lines, x over y, and "-" marks each as having no value.
            crdUpTXT.text = "-\n-"; 
            crdDownTXT.text = "-\n-";

            redCard.SetActive(false);
            greenCard.SetActive(false);
            blueCard.SetActive(false);
        }

        /// <summary>
        /// Keeps the found target in lastFoundVb and starts the flashing result sequence. DOFade
        /// then tweens the vignette alpha to 0.9 over one second.
        /// </summary>
        void Succeed()
        {
            lastFoundVb = target;
            CCSucceed =  StartCoroutine(SucceedCoroutine());
            vignette.SetTransparency(.7f);
            vignette.DOFade(.9f, 1);

        }

        /// <summary>
        /// Clears lastFoundVb and shows the red card through the status. The minimap stays active
        /// but is squashed to zero height over 0.3 s after a 0.1 s delay. The 3D view goes back to
        /// its idle loop.
        /// </summary>
        void Fail()
        {
            lastFoundVb = null;
            SetSupersonarStatus(SupersonarStatus.failed);
            targetSquare.SetActive(false);

            triangleFound.SetActive(false);
            lineR_R.gameObject.SetActive(false);
            lineR_L.gameObject.SetActive(false);
            crdUpTXT.text = "-\n-";
            crdDownTXT.text = "-\n-";


            minimap.transform.DOScaleY(0, 0.3f).SetDelay(0.1f);
            Supersonar3D.instance.CallIdleLoop();
        }

        public IEnumerator Loop3Dcam()
        {
            while (loop)
            {
                yield return new WaitForSeconds(UnityEngine.Random.Range(timeBetweenPositionLoops, timeBetweenPositionLoops + 0.2f));

                PlayOneShot(BanqueSonore.instance.data.smapZoomInSimple);
                Supersonar3D.instance.MovePositionRandom();
            }
        }

        /// <summary>
        /// Loop the search to give illusion of search. graphical only
        /// </summary>
        public IEnumerator LoopSquarePosition()
        {
            targetSquare.SetActive(true);
            lineR_R.gameObject.SetActive(true);
            lineR_L.gameObject.SetActive(true);
            while (loop)
            {
                yield return new WaitForSeconds(0.05f);
                // The integer Range excludes its upper bound, so it returns 0, 1 or 2: white,
                // opaque blue, or blue at alpha 10 of 255. This makes the square flicker.
                switch (UnityEngine.Random.Range(0, 3))
                {
                    case 0:
                        targetSquareImg.color = Color.white;
                        break;
                    case 1:
                        targetSquareImg.color = new Color32(11, 150, 255, 255);
                        break;

                    case 2:
                        targetSquareImg.color = new Color32(11, 150, 255, 10);              
                        break;
                }
                // With integer bounds, x runs from -130 to 169 and y from -88 to 87 in local
                // units.
                targetSquare.transform.localPosition = new Vector2(UnityEngine.Random.Range(-130, 170), UnityEngine.Random.Range(-88, 88));

                // Each line keeps its own start point, and its end is set to the square's position
                // relative to the line's transform, so both lines meet at the square.
                lineR_R.Points = new Vector2[] { lineR_R.m_points[0], (Vector2)(targetSquare.transform.localPosition - lineR_R.transform.localPosition) };
                lineR_L.Points = new Vector2[] { lineR_L.m_points[0], (Vector2)(targetSquare.transform.localPosition - lineR_L.transform.localPosition) };

                // The "000" format pads to three digits, so x = 42 and y = -7 show as "042" over
                // "-007".
                crdUpTXT.text = string.Format("{0:000}\n{1:000}", targetSquare.transform.localPosition.x, targetSquare.transform.localPosition.y);
                crdDownTXT.text = string.Format("{0:000}\n{1:000}", targetSquare.transform.localPosition.x, targetSquare.transform.localPosition.y);

                PlayOneShot(BanqueSonore.instance.data.smapSetCrdPointer);
            }

        }
        public IEnumerator TimePass()
        {
            yield return new WaitForSeconds(Random.Range(11, 15));

            Complete();
        }
        /// <summary>
        /// End the Supersonar Search on ANY case.
        /// </summary>
        public void Complete()
        {
            // [X] in the translated sentence is replaced by this window's translated name.
            logicAction.AffMultiple(MSG.GetSentence("researchXCompleted").Replace("[X]", logicAction.GetFenetre_TranslatedName()), MSGcolor.blue);

            // Stops the timer and both loops, and also any success flash still running from an
            // earlier search.
            LoopSquare(false);

            // The "as" cast gives null for a target that is not a Navskid, so such targets always
            // fail.
            Navskid ns = target as Navskid;

            if (ns==null || ns.IsMater() == false || ns.reconZone==null)
            {
                // The failure is logged only when a Navskid exists, since Unity's bool conversion
                // of ns is false for null.
                if (ns) { Debug.Log("failed supersonar research for " + ns.GetNom()); }
                Fail();
            }
            else
            {
                Debug.Log("succeed supersonar research for " + ns.GetNom());
                Succeed();
            }


        }
        /// <summary>
        /// After the zoom and a 0.5 s pause, the triangle blinks on three times at 0.1 s steps
        /// while the square switches between white and blue. The sequence ends about 0.9 s in, with
        /// the triangle shown and the square blue.
        /// </summary>
        private System.Collections.IEnumerator SucceedCoroutine()
        {
            targetSquare.SetActive(true);
            lineR_R.gameObject.SetActive(true);
            lineR_L.gameObject.SetActive(true);
            SetSupersonarStatus(SupersonarStatus.succeded);
            Supersonar3D.instance.ZoomResult();


            yield return new WaitForSeconds(.5f);


            triangleFound.SetActive(true);
            // The square is still where the last LoopSquarePosition pass left it, so that random
            // spot becomes the marked result.
            triangleFound.transform.localPosition = targetSquare.transform.localPosition;
            targetSquareImg.color = Color.white;

            yield return new WaitForSeconds(.1f);

            triangleFound.SetActive(false);
            targetSquareImg.color = new Color32(11, 150, 255, 255);
            yield return new WaitForSeconds(.1f);

            triangleFound.SetActive(true);
            targetSquareImg.color = Color.white;

            yield return new WaitForSeconds(.1f);

            triangleFound.SetActive(false);
            targetSquareImg.color = new Color32(11, 150, 255, 255);
            yield return new WaitForSeconds(.1f);

            triangleFound.SetActive(true);
            targetSquareImg.color = Color.white;

            yield return new WaitForSeconds(.1f);

            targetSquareImg.color = new Color32(11, 150, 255, 255);


        }

        public void SetSupersonarStatus(SupersonarStatus _status)
        {
            supersonarStatus = _status;
            CheckCardDisplay();

        }
        /// <summary>
        /// A card appears in this prefab. It uses the Supersonar status to know which card has to be displayed, if it has to be (card not already displayed)
        /// </summary>
        public void CheckCardDisplay()
        {
            // Each status shows one card and sends the other two to HideCard, and waitToLaunch
            // shares the blue card with researching. A sound plays only when the card was
            // inactive, so LoopSquare setting researching twice plays one sound.
            switch (supersonarStatus)
            {
                default:
                    break;
                case SupersonarStatus.empty:
                    HideCard(blueCard);
                    HideCard(greenCard);
                    HideCard(redCard);
                    break;
                case SupersonarStatus.waitToLaunch:
                case SupersonarStatus.researching:
                    if (blueCard.activeSelf == false)
                    {
                        PlayOneShot(supersonarSetNewTarget);
                    }

                    blueCard.SetActive(true);


                    HideCard(greenCard);
                    HideCard(redCard);
                    break;
                case SupersonarStatus.failed:
                    if (redCard.activeSelf == false)
                    {
                        PlayOneShot(supersonarFailure);
                    }

                    redCard.SetActive(true);

                    HideCard(blueCard);
                    HideCard(greenCard);

                    break;
                case SupersonarStatus.succeded:
                    if (greenCard.activeSelf == false)
                    {
                        PlayOneShot(BanqueSonore.instance.data.smapZoomIn);
                    }

                    greenCard.SetActive(true);


                    HideCard(blueCard);
                    HideCard(redCard);
                    break;

            }
        }
        /// <summary>
        /// Only active cards get the disappear animation, and the card's GameObject must have an
        /// Animator. The active state itself is left untouched here.
        /// </summary>
        public void HideCard(GameObject gb)
        {
            if (gb.activeSelf==true)
            {
                gb.GetComponent<Animator>().Play("supersonarCardDisappear");
            }
        }

        #endregion

        #region Methods
       
        /// <summary>
        /// Each debug helper starts a research on one fixed navskid from VarG through the
        /// PrgSupersonar program.
        /// </summary>
        public void DBG_LaunchResearchOnNavskidY()
        {
            ProgramsF.GetA_SC<PrgSupersonar>().DBG_LaunchResearchOn(VarG.navskidY);
        }
        public void DBG_LaunchResearchOnNavskidP()
        {
            ProgramsF.GetA_SC<PrgSupersonar>().DBG_LaunchResearchOn(VarG.navskidP);

        }
        public void DBG_LaunchResearchOnNavskidR()
        {
            ProgramsF.GetA_SC<PrgSupersonar>().DBG_LaunchResearchOn(VarG.navskidR);

        }
        public void DBG_LaunchResearchOnNavskidS()
        {
            ProgramsF.GetA_SC<PrgSupersonar>().DBG_LaunchResearchOn(VarG.navskidS);

        }


        #endregion
        #region SET FS UI
        /// <summary>
        /// Passing true starts a search and false stops it. The stop branch only halts the stored
        /// coroutines and leaves the UI to Fail or Succeed.
        /// </summary>
        public void LoopSquare(bool _onOff)
        {
            loop = _onOff;
            if (_onOff)
            {
                CCtiming = StartCoroutine(TimePass());
                triangleFound.SetActive(false);
                SetSupersonarStatus(SupersonarStatus.researching);
                LCPcc = StartCoroutine(LoopSquarePosition());
                LCP3Dcc = StartCoroutine(Loop3Dcam());

                // Y scale is set to zero before activating, so the minimap unfolds vertically to
                // full size over 0.3 s after a 0.2 s delay.
                minimap.transform.localScale = new Vector3(1, 0.0f, 1);
                minimap.SetActive(true);
                minimap.transform.DOScaleY(1, .3f).SetDelay(.2f);
                SetSupersonarStatus(SupersonarStatus.researching);

                return;
            }
            if (CCSucceed != null) StopCoroutine(CCSucceed);
            if (CCtiming != null) StopCoroutine(CCtiming);
            if (LCPcc != null) StopCoroutine(LCPcc);
            if (LCP3Dcc != null) StopCoroutine(LCP3Dcc);
        }
        /// <summary>
        /// The vignette's alpha is reset to 0.7 and its RGB kept. doEmpty decides whether the cards
        /// are also cleared to the empty status.
        /// </summary>
        public void SetNoSquare(bool doEmpty)
        {
            vignette.color = new Color(vignette.color.r, vignette.color.g, vignette.color.b, 0.7f);
            minimap.SetActive(false);
            targetSquare.SetActive(false);
            lineR_R.gameObject.SetActive(false);
            lineR_L.gameObject.SetActive(false);
            if(doEmpty) SetSupersonarStatus(SupersonarStatus.empty);
            crdUpTXT.text = "-\n-"; crdDownTXT.text = "-\n-";
        }

        /// <summary>
        /// With no target, the search UI is cleared and the green and red names are blanked. With a
        /// target, every card shows its translated name and the status becomes waitToLaunch, which
        /// shows the blue card.
        /// </summary>
        public void UpdateTargetTXT()
        {
            if (target == null)
            {
                SetNoSquare(true);

                greenCard_nameTXT.text = " - ";
                redCard_nameTXT.text = " - ";
                CheckCardDisplay();

            }
            else
            {
                SetNoSquare(false);
                blueCard_nameTXT.text = target.GetTranslatedName();
                greenCard_nameTXT.text = target.GetTranslatedName();
                redCard_nameTXT.text = target.GetTranslatedName();
                SetSupersonarStatus(SupersonarStatus.waitToLaunch);
            }
        }
        #endregion
    }
    #endregion
}
