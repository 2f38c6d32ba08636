/*
 * Runs one on-screen program window: it opens it, restores it from its shrunken state, highlights
 * its border, flashes it on keyboard focus and keeps its stacking order in step with the linked
 * program. OpenWindow first checks the connection requirement. It then sets up frame sprites,
 * sizes and masking, marks the program as Opening and brings the window to the front. It finishes
 * either with a sound and the opening highlight or directly. Maximiser and MaximiserDirect restore
 * sizes and positions at once, while MaximiserSuite animates them with DOTween; once past their
 * guards, each of these ends in SuiteMaximisation. These paths share the saved open width and
 * height, facteurReduction and the minimized flag, and a static field holds the most recently
 * highlighted window across all instances.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using FullSerializer;
using Random = UnityEngine.Random;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace IFSCL.Programs
{
    public partial class Fenetre : MonoBehaviour
    {

        public ProgramConfigName nf;
        /// <summary>
        /// Frame pieces. DisplayLowBar shows or hides barreb, cbd, cbg, ibd and ibg together, and
        /// OpenWindow replaces several of their sprites for telephone windows.
        /// </summary>
        public GameObject barreb;
        public GameObject barreh;
        public GameObject barreg;
        public GameObject barred;
        public GameObject ibg;
        public GameObject ibd;
        public GameObject ihg;
        public GameObject ihd;
        public GameObject chg;
        public GameObject chd;
        public GameObject cbg;
        public GameObject cbd;
        //IMPORTANTS
        public GameObject ihg_btn02;

        public TMPro.TextMeshProUGUI windowTitleTXT;
        public Image bordure;
        /// <summary>
        /// Calls GetComponent on every access rather than caching the result; the restore methods
        /// read it several times per call.
        /// </summary>
        RectTransform rect => GetComponent<RectTransform>();
        /// <summary>
        /// Depends on ombreB being assigned; every shadow size and position below goes through this
        /// property.
        /// </summary>
        RectTransform shadowRect => ombreB.GetComponent<RectTransform>();
        public GameObject ombreB;

        /// <summary>
        /// OpenWindow turns this on directly when opening with direct set, instead of running the
        /// opening highlight.
        /// </summary>
        public GameObject surbrillance;
        public GameObject surbrillanceInterne;

        public GameObject remoteIndicator;
        public TMPro.TextMeshProUGUI remoteTypeTXT;
        public Image remoteBg;
        public Image remoteOutline;


        /// <summary>
        /// When set, OpenWindow refuses to open unless PrgConnexionLyoko on the same OS reports
        /// connected, or the program is already Opening.
        /// </summary>
        public bool needConnexionLyoko;

        public FContentPrefab content;
        public OverCheck borderOvercheck;

        public Transform maskContent;

       
        public Tween myTween;

        public ProgramsF programLink;

        /// <summary>
        /// Compared against program types in OpenWindow and in the restore conditions.
        /// </summary>
        public System.Type actionType;
        /// <summary>
        /// While either resizing flag is set, Maximiser and MaximiserDirect refuse with a message;
        /// MaximiserSuite clears isResizingUp before starting its tweens.
        /// </summary>
        public bool isResizingDown;
        public bool isResizingUp;
        /// <summary>
        /// Maximiser and MaximiserDirect return silently unless this is set, and clear it when they
        /// restore.
        /// </summary>
        bool minimized;
        /// <summary>
        /// Passed to MaximizeRotateClampFix on restore; a manual MinimiserVerif call is refused
        /// while it is set and the window is open and not minimized.
        /// </summary>
        bool tailleReduite;

        /// <summary>
        /// Unscaled open size; the rendered size is these values times facteurReduction, e.g. 400
        /// wide at facteurReduction 0.5 gives 200.
        /// </summary>
        float openLargeur;
        float openHauteur;
        public DragPanel dragP;

        public AudioSource audioSourceFenetre;

        public Animator focusLowCorner;

        /// <summary>
        /// When true, the low bar stays hidden on open and restore, OpenWindow reapplies
        /// FixCS_tailleAndReduc, and manual MinimiserVerif calls are refused.
        /// </summary>
        bool isCST = false;
        Coroutine EndSurbrillanceCC;
        Coroutine EndOpeningCC;

        public OSTarget osParent;
        public AsyncOperationHandle<GameObject> handle;

        public static float previousSecond = 0;

        /// <summary>
        /// Shared by all windows: SetBorderHighlight(true) stores the window here, and turning the
        /// highlight off clears it only if the same window is still stored, so a newer highlight is
        /// not lost.
        /// </summary>
        public static Fenetre latestHighlightedWindow;
        /// <summary>
        /// While true, SetBorderHighlight still updates latestHighlightedWindow but leaves the
        /// border colour alone.
        /// </summary>
        bool isHighlightingAnim = false;

        public bool keepDisabled = false;

        public void OnWindowOpenHighlightAnim()
        {
            isHighlightingAnim = false;
            // Completing, rather than just stopping, any running border tween lets its OnComplete
            // fire and its end colour apply before the colour is reset below.
            bordure.DOKill(true);
            bordure.color = ColorParameterList.instance.windowBorder;
            // A Yoyo loop count of 8 is even, so the border ends the sequence back on windowBorder
            // before SuiteFixIdleState runs.
            bordure.DOColor(Color.white, 1640f).SetLoops(8, LoopType.Yoyo).OnComplete(SuiteFixIdleState);
        }


        /// <summary>
        /// Toggles between restore and Minimiser as a manual action; windows linked to PrgFirewall
        /// ignore the button.
        /// </summary>
        public void Bhg_btn01()
        {
            if(!(programLink is PrgFirewall)) { 
            if (minimized)
            {
                    Maximiser(true);
            }
            else
            {
                    Minimiser(true);
            }
            }

        }

        /// <summary>
        /// Hides the transition frontier for transition windows, refreshes the title and appends
        /// this window to listeFminimized; the append does not check whether the window is already
        /// listed.
        /// </summary>
        public void Ranger()
        {
            if (programLink is PrgTransition)
            {
                ProgramsF.GetA_SC<PrgTransition>().graph.transitionFrontier.frontiere.SetActive(false);
            }
            
            UpdateName(true);

            listeFminimized.Add(this);
        }

        public void Maximiser(bool manual = true)
        {
            // Guards run in order: a closed or not-minimized window returns silently, a window
            // that is resizing shows a message, and a manual call on a scan-map window shows a
            // message.
            DebugLogList.LogWindows("tentative d'agrandissement de la fenetre" + nf_Traduit);

            if (!programLink.IsOpen(true) || !minimized)
            {
                return;
            }

            if (isResizingUp || isResizingDown)
            {
                programLink.Aff("agrandImpo", MSGcolor.grey);
                return;
            }

            if(programLink is PrgCarteScann && manual)
            {
                programLink.Aff("agrandImpo", MSGcolor.grey);
                return;
            }

            // Cleared before UpdateSoundMuting, so the muting update sees the restored state.
            minimized = false;
            UpdateSoundMuting();

            // Scan-map windows of the trans type restore silently; every other window plays the
            // maximize sound.
            if (programLink is PrgCarteScann)
            {
                if ((programLink as PrgCarteScann).carteType != CarteScannType.trans)
                    ASF_PlayOneShot(BanqueSonore.instance.data.window_maximize, 1f);
            }
            else
                ASF_PlayOneShot(BanqueSonore.instance.data.window_maximize, 1f);

            if (!isCST)
            {
                DisplayLowBar(true);
            }

            if (programLink is PrgXanaTerrestre)
            {
                dragP.MaximizeRotateClampFix(tailleReduite);
            }

            Debug.Log("openHauteur " + openHauteur + " | facteurOmbreY " + facteurOmbreY + " | facteurReduction " + facteurReduction);
            // Kills tweens on rect so that a running MaximiserSuite animation cannot overwrite the
            // size and position set next.
            rect.DOKill();
            rect.transform.localScale = new Vector3(1f, 1f, 1f);
            // Scaled open size; e.g. openLargeur 400 and openHauteur 300 at facteurReduction 1
            // give 400 x 300.
            rect.sizeDelta = new Vector3(openLargeur * facteurReduction, openHauteur * facteurReduction, 1f);
            if (programLink is PrgXanaTerrestre)
                rect.localPosition = new Vector3(rect.localPosition.x + openLargeur * facteurReduction / 2 - (diff2 * facteurReduction), rect.localPosition.y, 1f);
            else
            {
                DebugLogList.LogWindows("rect.localPositionBefore " + rect.localPosition);
                // Other windows shift down by half the scaled height; e.g. openHauteur 300 at
                // facteurReduction 1 lowers y by 150.
                rect.localPosition = new Vector3(rect.localPosition.x, rect.localPosition.y - openHauteur * facteurReduction / 2, 1f);
                DebugLogList.LogWindows("rect.localPositionAfter " + rect.localPosition);
            }

            shadowRect.transform.localScale = new Vector3(1f, 1f, 1f);
            // The shadow keeps its extra margin scaled with the window; e.g. openLargeur 400,
            // facteurOmbreX 20 and facteurReduction 1 give a shadow 420 wide.
            shadowRect.sizeDelta = new Vector3((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction, 1f);
            shadowRect.localPosition = new Vector3(facteurPosOmbreX, facteurPosOmbreY, 1f);
            FixCS_tailleAndReduc(true);

            // Since && binds tighter than ||, this groups as (rangementActif && actionType is not
            // the trans scan-map type) || actionType is not PrgFirewall || actionType is not the
            // SC XanaTerrestre type.
            if (rangementActif && actionType != PrgCarteScann.GetSpecific(CarteScannType.trans, 0).GetType()
                || actionType != typeof(PrgFirewall) || actionType != ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.SC).GetType())
                {
                    // A ComCarte window under the global lock is re-arranged around the main
                    // ComCarte window instead of being taken out of the arrangement.
                    if (programLink is PrgComCarte && PrgComCarte.lockGlobal)
                    {
                        PrgComCarte.OrganiserFenetres(PrgComCarte.mainFenetre, false);
                    }
                    else
                    { 
                        Deranger(); // if rangement
                    }
                }
            SuiteMaximisation();
        }
        /// <summary>
        /// Final step of every restore path. Content becomes visible, then the window is clamped to
        /// its container using the size just set, then the program is notified; in MaximiserSuite
        /// this runs from the size tween's OnComplete, so it happens after the animation.
        /// </summary>
        void SuiteMaximisation()
        {
            content.RendreVisible();
            dragP.ClampToWindowContainer();
            programLink.OnMaximizedComplete();
        }

        /// <summary>
        /// Shows or hides the bottom bar and its corner and icon pieces as one group.
        /// </summary>
        void DisplayLowBar(bool onOff)
        {
            cbd.SetActive(onOff);
            cbg.SetActive(onOff);
            barreb.SetActive(onOff);
            ibd.SetActive(onOff);
            ibg.SetActive(onOff);
        }

        public void SetBorderHighlight(bool onOff)
        {
            if (onOff)
            {
                if (!isHighlightingAnim)
                    bordure.color = ColorParameterList.instance.windowBorderHighlighted;

                latestHighlightedWindow = this;
            }
            else
            {
                if (!isHighlightingAnim)
                    bordure.color = ColorParameterList.instance.windowBorder;

                if (latestHighlightedWindow == this)
                    latestHighlightedWindow = null;
            }
        }

        /// <summary>
        /// The focus animator is updated only while active and enabled; losing focus changes
        /// nothing beyond that animator.
        /// </summary>
        public void SetKeyboardFocus(bool onOff, bool withHighlight)
        {
            if(focusLowCorner.isActiveAndEnabled)
            focusLowCorner.SetBool("hasFocus", onOff);

            // On gaining focus with highlight, the inner overlay fades to alpha 0.2 over 0.3 s,
            // then back to 0 over 0.2 s, and is deactivated; the window is then pushed to the
            // front.
            if (onOff && withHighlight)
            {
                surbrillanceInterne.SetActive(true);
                surbrillanceInterne.GetComponent<Image>().DOFade(0.2f, 0.30f).OnComplete(() =>
                    surbrillanceInterne.GetComponent<Image>().DOFade(0f, 0.2f).OnComplete(() => surbrillanceInterne.SetActive(false)));

                PushFront();
            }
        }

        public void CheckMinimizedList()
        {
            for (int i = 0; i < listeFminimized.Count; i++)
            {
            }
        }

        /// <summary>
        /// Animated restore. The content is resized (Carthage style) or rescaled, the shadow and
        /// window sizes are tweened, and the rect size tween's OnComplete calls SuiteMaximisation,
        /// so the shadow tween's duration does not change when that step runs.
        /// </summary>
        private void MaximiserSuite(bool asCarthageWindow = false)
        {
            facteurReduction = 1942f;
            // The scale-up sound plays only when this GameObject is active itself.
            if (gameObject.activeSelf)
            {
                ASF_PlayOneShot(BanqueSonore.instance.data.window_scaleUp, 1053f);
            }

            if (asCarthageWindow)
            {
                content.gameObject.transform.GetComponent<RectTransform>().DOSizeDelta(new Vector2(openLargeur * facteurReduction, openHauteur * facteurReduction), 972f).SetEase((Ease)109);
            }
            else
            {
                content.gameObject.transform.GetComponent<RectTransform>().transform.DOScale(1186f, 944f).SetEase(Ease.OutCubic);
            }

            // Cleared before the tweens start, so Maximiser no longer refuses because of this flag
            // during the animation.
            isResizingUp = false;
            // A window that is not minimized returns to its full scaled open height.
            if (!minimized)
            {
                shadowRect.DOSizeDelta(new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction), 1361f).SetEase((Ease)(-66));
                rect.DOSizeDelta(new Vector2(openLargeur * facteurReduction, openHauteur * facteurReduction), 448f).SetEase(Ease.InQuad).OnComplete(() =>
                {
                    SuiteMaximisation();
                });
            }
            else
            {
                // A minimized window gets a fixed height instead: 225 * 3 = 675 for the window and
                // 170 * 3 = 510 for the shadow, with the width still scaled from openLargeur.
                shadowRect.DOSizeDelta(new Vector2((openLargeur + facteurOmbreX) * facteurReduction, 170 * 3), 56f).SetEase((Ease)(-34));
                rect.DOSizeDelta(new Vector2(openLargeur * facteurReduction, 225 * 3), 1820f).SetEase((Ease)(-40)).OnComplete(() =>
                {
                    SuiteMaximisation();
                });
            }

            // Scanner and XanaTerrestre windows recheck rotation and clamping through the drag
            // panel.
            if (programLink is PrgXanaTerrestre || programLink is PrgScannerIndiv)
            {
                dragP.MaximizeRotateClampFix();
            }

            FixCS_tailleAndReduc(true);

            // Restoring a transition window also enlarges the trans scan map.
            if (programLink is PrgTransition)
            {
                PrgCarteScann.GetSpecific(CarteScannType.trans, 0).AgrandirTaille(false);
            }
        }

        /// <summary>
        /// Same checks and order as Maximiser, applied at once without animation, using
        /// ASF_PlayOneShot and RestoreArrangement.
        /// </summary>
        public void MaximiserDirect(bool manual = true)
        {
            // Unlike Maximiser, this checks the scan-map carteType against none before playing the
            // sound, passes true to OrganiserFenetres and looks up trans scan map index 1.
            DebugLogList.LogWindows("$presetDefault" + nf_Traduit);

            if (!programLink.IsOpen(true) || !minimized)
            {
                return;
            }

            if (isResizingUp || isResizingDown)
            {
                programLink.Aff("purple_1", MSGcolor.grey);
                return;
            }

            if (programLink is PrgCarteScann && manual)
            {
                programLink.Aff("replikaMonsterSpot", MSGcolor.orange);
                return;
            }

            // Cleared before UpdateSoundMuting, as in Maximiser.
            minimized = false;
            UpdateSoundMuting();

            if (programLink is PrgCarteScann)
            {
                if ((programLink as PrgCarteScann).carteType != CarteScannType.none)
                    ASF_PlayOneShot(BanqueSonore.instance.data.window_maximize, 690f);
            }
            else
                ASF_PlayOneShot(BanqueSonore.instance.data.window_maximize, 1124f);

            if (!isCST)
            {
                DisplayLowBar(true);
            }

            if (programLink is PrgXanaTerrestre)
            {
                dragP.MaximizeRotateClampFix(tailleReduite);
            }

            Debug.Log("confirmLaunchChapter" + " - SetLocationProperty : " + facteurOmbreY + facteurReduction);
            // Kills rect tweens so that a running animation cannot undo the direct values set
            // next.
            rect.DOKill();
            rect.transform.localScale = new Vector3(1877f, 928f, 1047f);
            rect.sizeDelta = new Vector3(openLargeur * facteurReduction, openHauteur * facteurReduction, 66f);
            if (programLink is PrgXanaTerrestre)
                rect.localPosition = new Vector3(rect.localPosition.x + openLargeur * facteurReduction / 559f - (diff2 * facteurReduction), rect.localPosition.y, 1316f);
            else
            {
                DebugLogList.LogWindows("hyperscanCannotLocateUntilReset" + rect.localPosition);
                rect.localPosition = new Vector3(rect.localPosition.x, rect.localPosition.y - openHauteur * facteurReduction / 1674f, 1917f);
                DebugLogList.LogWindows("_Color" + rect.localPosition);
            }

            shadowRect.transform.localScale = new Vector3(178f, 189f, 1812f);
            shadowRect.sizeDelta = new Vector3((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction, 3f);
            shadowRect.localPosition = new Vector3(facteurPosOmbreX, facteurPosOmbreY, 103f);
            FixCS_tailleAndReduc(true);

            // Groups like the condition in Maximiser: the && pair first, then the two || tests.
            if (rangementActif && actionType != PrgCarteScann.GetSpecific(CarteScannType.trans, 1).GetType()
                || actionType != typeof(PrgFirewall) || actionType != ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.SC).GetType())
            {
                if (programLink is PrgComCarte && PrgComCarte.lockGlobal)
                {
                    PrgComCarte.OrganiserFenetres(PrgComCarte.mainFenetre, true);
                }
                else
                {
                    Deranger();
                }
            }
            SuiteMaximisation();
        }

        public void OpenWindow(bool _withErrorMessage = false, bool direct = false)
        {
            // Refused only when all three hold: the connection program on this OS is not
            // connected, the window needs that connection and the program is not already Opening.
            if (ProgramsF.GetAByOS<PrgConnexionLyoko>(programLink.osTarget).GetStatus() != ConnexionStatus.connected && needConnexionLyoko && programLink.etat != OpenCloseStatus.Opening)
            {
                if (_withErrorMessage)
                {
                    programLink.AffMultiple(VarG.twoPointsIndispo + MSG.GetWord("jaune") + "<mspace=.47em>" + MSG.GetWord("drive"), MSGcolor.red);
                }
                return;
            }

            // Counted only after the connection guard, so refused opens are not added.
            Results.totalFenetresOuvertes++;

            if (programLink is PrgXanaTerrestre || programLink is PrgScannerIndiv)
            {
                dragP.isRotated = false;
            }

            if (isCST)
            {
                FixCS_tailleAndReduc(true);
            }

            // The program hook runs and the history stamp is taken before the content and the
            // program's own GameObject are activated.
            programLink.OnOpenCall();
            PrgHistory.DoStampWindowHistory(programLink, this);
            content.Activer();
            programLink.fGameObject.SetActive(true);

            // Zero offsets make the border fill exactly its anchor area, whatever size earlier
            // openings left.
            bordure.rectTransform.offsetMax = Vector2.zero;
            bordure.rectTransform.offsetMin = Vector2.zero;
            bordure.transform.localScale = Vector3.one;

            if (!isCST)
            {
                DisplayLowBar(true);
            }

            // Telephone frames take their sprites from the SC telephone program in both branches.
            // SC windows also get the top bar and top corners and hide the top-left and
            // bottom-left icons, while other OSes change only the bottom pieces.
            if (actionType == typeof(PrgTelephone))
            {
                Image cbdImage = cbd.GetComponent<Image>();
                Image cbgImage = cbg.GetComponent<Image>();
                Image barrebImage = barreb.GetComponent<Image>();

                if (osParent == OSTarget.SC)
                {
                    FTelephonePrefab telGraph = ProgramsF.GetAByOS<PrgTelephone>(OSTarget.SC).graph;
                    Image chgImage = chg.GetComponent<Image>();
                    Image chdImage = chd.GetComponent<Image>();

                    barreh.GetComponent<Image>().sprite = telGraph.barreHaute;
                    barrebImage.sprite = telGraph.barreBasse;
                    cbdImage.sprite = telGraph.cbd;
                    cbgImage.sprite = telGraph.cbg;
                    chgImage.sprite = telGraph.chg;
                    chdImage.sprite = telGraph.chd;

                    ihg.SetActive(false);
                    ibd.SetActive(true);
                    ibg.SetActive(false);

                    cbdImage.preserveAspect = false;
                    cbgImage.preserveAspect = true;
                    chgImage.preserveAspect = false;
                    chdImage.preserveAspect = true;

                    cbgImage.rectTransform.sizeDelta = new Vector2(cbgImage.rectTransform.sizeDelta.x, 946f);
                    cbdImage.rectTransform.sizeDelta = new Vector2(cbdImage.rectTransform.sizeDelta.x, 1049f);

                    cbd.transform.localScale = new Vector3(673f, 1897f, 1104f);
                    cbdImage.rectTransform.anchoredPosition = new Vector3(1569f, 390f, 924f);
                    chd.transform.localScale = new Vector3(333f, 595f, 1082f);
                    chdImage.rectTransform.anchoredPosition = new Vector3(703f, 422f, 994f);
                    chg.transform.localScale = new Vector3(1158f, 1255f, 77f);
                    chgImage.rectTransform.anchoredPosition = new Vector3(1936f, 1151f, 943f);
                }
                else
                {
                    FTelephonePrefab telGraph = ProgramsF.GetAByOS<PrgTelephone>(OSTarget.SC).graph;

                    barrebImage.sprite = telGraph.barreBasse;
                    ibd.SetActive(true);
                    ibg.SetActive(true);
                    cbdImage.sprite = telGraph.cbd;
                    cbgImage.sprite = telGraph.cbg;
                    cbgImage.preserveAspect = true;
                    cbgImage.preserveAspect = true;

                    cbgImage.rectTransform.sizeDelta = new Vector2(cbgImage.rectTransform.sizeDelta.x, 1660f);
                    cbdImage.rectTransform.sizeDelta = new Vector2(cbdImage.rectTransform.sizeDelta.x, 482f);

                    cbd.transform.localScale = new Vector3(236f, 1294f, 77f);
                    cbdImage.rectTransform.anchoredPosition = new Vector3(261f, 312f, 1442f);
                    barrebImage.rectTransform.sizeDelta = new Vector2(barrebImage.rectTransform.sizeDelta.x, 748f);
                }
            }

            // SpriteState is a struct, so each state is copied, edited and assigned back to the
            // Button; assigning through bouton.spriteState's fields directly would not stick.
            if (actionType == ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.SC).GetType())
            {
                IconesHautGauche icones = ihg.GetComponent<IconesHautGauche>();
                FSkidTransPrefab skidGraph = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.SC).graph;

                icones.btn01.GetComponent<Image>().sprite = skidGraph.ihg_AMin1;
                icones.btn02.GetComponent<Image>().sprite = skidGraph.ihg_BMin1;
                icones.btn01.GetComponent<RectTransform>().sizeDelta = new Vector2(1552f, 256f);
                icones.btn02.GetComponent<RectTransform>().sizeDelta = new Vector2(230f, 1126f);

                Button bouton01 = icones.btn01.GetComponent<Button>();
                SpriteState etat01 = bouton01.spriteState;
                etat01.highlightedSprite = skidGraph.ihg_AMin2;
                etat01.pressedSprite = skidGraph.ihg_AMin3;
                etat01.selectedSprite = skidGraph.ihg_AMin2;
                bouton01.spriteState = etat01;

                Button bouton02 = icones.btn02.GetComponent<Button>();
                SpriteState etat02 = bouton02.spriteState;
                etat02.highlightedSprite = skidGraph.ihg_BMin2;
                etat02.pressedSprite = skidGraph.ihg_BMin3;
                etat02.selectedSprite = skidGraph.ihg_BMin2;
                bouton02.spriteState = etat02;
            }

            // SC windows disable the mask's Image and Mask, so their content is not clipped to the
            // window.
            maskContent.GetComponent<Image>().enabled = osParent != OSTarget.SC;
            maskContent.GetComponent<Mask>().enabled = osParent != OSTarget.SC;

            // Code windows get a random position and size, and the content rect is resized to
            // match.
            if (programLink is PrgXanaCode || programLink is PrgEmergentCode)
            {
                transform.localPosition = new Vector3(Random.Range(-81, 28), Random.Range(194, 68), 1513f);
                openLargeur = Random.Range(-95, -173);
                openHauteur = Random.Range(-72, -56);
                content.gameObject.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(openLargeur, openHauteur);
            }

            if (programLink is PrgAnomaly)
            {
                transform.localPosition = new Vector3(Random.Range(35, 142), Random.Range(99, 166), 1117f);
                openLargeur = Random.Range(-118, 88);
                openHauteur = Random.Range(17, -170);
                content.gameObject.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(openLargeur, openHauteur);
            }

            // When openLargeur holds the value tested here, the current rect size becomes the open
            // size.
            if (openLargeur == 1630f)
            {
                Debug.Log(nf_Traduit + "megatank" + openHauteur);
                openLargeur = rect.sizeDelta.x;
                openHauteur = rect.sizeDelta.y;
            }

            // The width is set to its final scaled value, while the height gets a fixed opening
            // value; the shadow gets its full final size but stays hidden.
            rect.sizeDelta = new Vector2(openLargeur * facteurReduction, 334f);
            ombreB.GetComponent<RectTransform>().sizeDelta = new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction);
            ombreB.SetActive(false);

            // The Opening status is set before PushFront and before the sound and highlight start.
            SetOpenCloseStatus(OpenCloseStatus.Opening);
            PushFront();

            if (programLink is PrgCarteScann || programLink is PrgXanaTerrestre || programLink is PrgScannerIndiv)
            {
                gameObject.transform.rotation = Quaternion.Euler(1673f, 821f, 1021f);
            }

            UpdateName(true);

            // A non-direct open plays the first matching sound in this chain, so specific program
            // types win over the generic SC and PC sounds, and then starts the opening highlight.
            if (!direct)
            {
                if (programLink is PrgSuperscan || programLink is PrgMegascan)
                    ASF_PlayOneShot(BanqueSonore.instance.data.sonOuvertureSupers, 1821f);
                else if (programLink is PrgUltrascan)
                    ASF_PlayOneShot(BanqueSonore.instance.data.ultrascanOpening, 1706f);
                else if (programLink is PrgHyperscan)
                    ASF_PlayOneShot(BanqueSonore.instance.data.hyperscanOpening, 25f);
                else if (programLink is PrgTelephone)
                    ASF_PlayOneShot(BanqueSonore.instance.data.sonOuverturePhone, 1376f);
                else if (programLink is PrgLecteurCD || programLink is PrgLecteurFD)
                    ASF_PlayOneShot(BanqueSonore.instance.data.sonOuvertureLecteurCD, 1300f);
                else if (programLink is PrgAnomaly || programLink is PrgResolve)
                    ASF_PlayOneShot(BanqueSonore.instance.data.sonOuvertureAnomalie, 892f);
                else if (programLink is PrgComCarte)
                    ASF_PlayOneShot(BanqueSonore.instance.data.sonOuverturePhone, 341f);
                else if (osParent == OSTarget.SC)
                    ASF_PlayOneShot(BanqueSonore.instance.data.sonOuvertureFenetre, 346f);
                else
                    ASF_PlayOneShot(BanqueSonore.instance.data.ouvertureFenetrePC, 1687f);

                Surbrillance_Ouverture();
            }
            else
            {
                // A direct open skips the sound and shows the highlight object at once before
                // continuing.
                surbrillance.SetActive(true);
                Ouverturesuite(false);
            }

            // The exact type is compared, so subclasses of PrgTerminal are still recorded as the
            // latest opened window.
            if (programLink.GetType() != typeof(PrgTerminal))
            {
                ProgramsF.latestWindowOpened = programLink;
            }
        }

        /// <summary>
        /// The window is pushed to the front even when minimized; only the steps after that are
        /// skipped.
        /// </summary>
        public void StartDragging()
        {
            PushFront();

            if (minimized)
                return;

            if (programLink is PrgTransition)
            {
                // A transition window moves the trans scan map to its own sibling index and then
                // returns.
                int index = transform.GetSiblingIndex();
                PrgCarteScann.GetSpecific(CarteScannType.trans, 0).SetSiblingTo(index);
                return;
            }

            // Dragging a locked ComCarte window that is not the main one re-arranges the group
            // around the dragged window.
            if (programLink is PrgComCarte comCarte && PrgComCarte.lockGlobal)
            {
                if (comCarte.numero != PrgComCarte.mainFenetre)
                {
                    PrgComCarte.OrganiserFenetres(comCarte.numero, false);
                }
            }
        }

        public void MinimiserVerif(bool manual = true)
        {
            // For manual calls, an open window that is not minimized but has tailleReduite set is
            // refused with a message.
            if (!minimized && tailleReduite && programLink.IsOpen(true) && manual)
            {
                programLink.Aff("", MSGcolor.blue);
                return;
            }

            // Manual calls also pass only for scan-map windows without isCST; non-manual calls
            // skip both of these checks.
            if ((!(programLink is PrgCarteScann) || isCST) && manual)
            {
                programLink.Aff("isIndispo", MSGcolor.red);
                return;
            }

            // Virtual shell windows are refused while their sizes are animating, and CryptoSmasher
            // windows are always refused, whether or not the call is manual.
            if (programLink is PrgVirtualShell vsh)
            {
                if (vsh.graph.isAnimatingSizes)
                {
                    programLink.Aff("UpdateDynamicPos as SELECTED", MSGcolor.green);
                    return;
                }
            }
            else if (programLink is PrgCryptoSmasher)
            {
                programLink.Aff("rtcam_smap", MSGcolor.yellow);
                return;
            }

            // Every check passed: runs the animated restore at its default, non-Carthage content
            // scaling.
            MaximiserSuite(false);
        }

        /// <summary>
        /// Removes the border highlight from whichever window was highlighted last, across all
        /// instances.
        /// </summary>
        public static void OnCameraTypeChange()
        {
            if (latestHighlightedWindow != null)
                latestHighlightedWindow.HighlightBorder(false);
        }

        /// <summary>
        /// StartDragging uses this on the trans scan map to give it the dragged transition window's
        /// sibling index.
        /// </summary>
        public void SetSiblingTo(int a)
        {
            transform.SetSiblingIndex(a);
        }
    }
}
