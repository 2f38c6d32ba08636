/*
 * Opens, closes, resizes and minimises a program window according to the type of its linked
 * program and the console it sits on. Closing picks a sound by program type and tells the program
 * the close has started. It then either shrinks the frame and shadow to zero height with DOTween
 * before calling Surbrillance_Fermeture, or calls it at once for direct or minimised closes.
 * Opening first checks the Lyoko connection rule, reskins frames for some programs, and sets the
 * window to full width but zero height in the Opening state. It then plays a sound and hands off
 * to Surbrillance_Ouverture, or to Ouverturesuite when direct. The shared state that links these
 * paths is minimized, openLargeur/openHauteur, facteurReduction and osParent.
 */
using System;
using DG.Tweening;
using IFSCL.RealWorld;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    //---Script pour l'objet racine que doit avoir chaque fenetre pour pouvoir fonctionner correctement---
    public partial class Fenetre : MonoBehaviour
    {
        //Methode pour fermer la fenêtre
        private void SuiteFermeture(bool _direct = false)
        {
            //si le programme est bien la carte du scann
            if (programLink is PrgComCarte && PrgComCarte.lockGlobal && ((PrgComCarte)programLink).numero != PrgComCarte.mainFenetre)
            {
                //si la fenetre fermée n'est pas la fenetre maitre (ou à défaut, si le programme actuellement courant ne l'est pas)
                PrgComCarte.OrganiserFenetres(PrgComCarte.mainFenetre, false);
            }
            // No close sound plays for the scan map, for direct closes, or while RAZ.restarting is
            // set; the rest of the close still runs in those cases.
            if (!(programLink is PrgCarteScann) && !_direct && !RAZ.restarting)
            {
                // Close sounds are chosen by the first matching program type, so a type listed
                // earlier takes priority over the generic supercomputer and PC sounds below.
                if (programLink is PrgSuperscan || programLink is PrgMegascan) BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.sonFermetureSupers, osParent);
                else if (programLink is PrgTelephone) BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.sonFermeturePhone, osParent);
                else if (programLink is PrgLecteurCD || programLink is PrgLecteurFD) BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.sonFermetureLecteurCD, osParent);
                else if (programLink is PrgAnomaly || programLink is PrgResolve) BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.sonFermetureLecteurCD, osParent);
                else if (programLink is PrgComCarte) BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.sonFermeturePhone, osParent);
                else if (osParent == OSTarget.SC) BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.sonFermetureFenetre, osParent);
                else BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.fermetureFenetrePC, osParent);
            }
            //appel de l'action sur le programme suite à une fermeture
            programLink.OnCloseStarted(false);
            //deactivation de l'illumination
            HighlightBorder(false);
            // The animated close runs only for a visible window closed normally; a minimised
            // window or a direct close skips every tween and goes straight to
            // Surbrillance_Fermeture, passing _direct on.
            if (!minimized && !_direct)
            {
                // The frame and shadow tweens use this duration, while the content tweens below
                // keep a fixed 0.5 s.
                float m_Vitesse = 0.5f;
                // With a time scale above 2 the frame and shadow shrink almost instantly instead
                // of over half a second.
                if (Time.timeScale > 2f)
                {
                    m_Vitesse = 0.01f;
                }
                // Only the height collapses; the width stays at the scaled open width, e.g.
                // openLargeur 400 and facteurReduction 1 give a target of (400, 0).
                rect.DOSizeDelta(new Vector2(openLargeur * facteurReduction, 0f), m_Vitesse).SetEase(Ease.InOutExpo);
                // The shadow keeps its extra margins while shrinking, ending at (openLargeur +
                // facteurOmbreX) wide and only facteurOmbreY tall, both scaled.
                ombreB.GetComponent<RectTransform>().DOSizeDelta(new Vector2((openLargeur + facteurOmbreX) * facteurReduction, facteurOmbreY * facteurReduction), m_Vitesse).SetEase(Ease.InOutExpo);
                if (osParent == OSTarget.SC)
                {
                    // The inner highlight is moved last among its siblings so it draws over the
                    // window content while the close plays.
                    surbrillanceInterne.SetActive(true);
                    surbrillanceInterne.transform.SetAsLastSibling();
                    surbrillanceInterne.SetActive(true);
                    // The highlight fades to half opacity over one second, which outlasts the 0.5
                    // s content squash that triggers the next step.
                    surbrillanceInterne.GetComponent<Image>().DOFade(0.5f, 1.0f);
                    // On the supercomputer the content squashes vertically and the close continues in
                    // Surbrillance_Fermeture; the early return keeps the PC path below from also
                    // running.
                    content.gameObject.transform.GetComponent<RectTransform>().transform.DOScaleY(0f, 0.5f).OnComplete(delegate ()
                    {
                        Surbrillance_Fermeture(false);
                    }).SetEase(Ease.InOutExpo);
                    return;
                }
                // On a PC console the content slides to anchored Y 0 instead of squashing, and the
                // inner highlight is hidden right away.
                content.gameObject.transform.GetComponent<RectTransform>().DOAnchorPosY(0f, 0.5f).OnComplete(delegate ()
                {
                    Surbrillance_Fermeture(false);
                }).SetEase(Ease.InOutExpo);
                surbrillanceInterne.SetActive(false);
                return;
            }
            // Reached for minimised windows or direct closes, with no animation before the close
            // continues.
            Surbrillance_Fermeture(_direct);
        }
        //Methode pour redimensionner une fenêtre en fonction de différents facteurs
        public void AgrandirTaille(bool manual = true)
        {
            // A manual call is accepted only when the window is not minimised, tailleReduite is
            // set and the program is open; a call with manual false skips these checks and goes on
            // to the per-type rules.
            if (((!minimized && tailleReduite && programLink.IsOpen(true)) || !manual))
            {
                // The scan map in CST mode refuses manual resizing but accepts forced calls.
                if (!(programLink is PrgCarteScann) || !isCST || !manual)
                {
                    if (!(programLink is PrgVirtualShell)) //le virtual shell ne peut ni s'agrandir ni se reduire : sa taille en fonction de la partition est fixe
                    {
                        // CryptoSmasher windows always refuse resizing and show the grey message
                        // instead.
                        if (!(programLink is PrgCryptoSmasher))
                        {
                            SuiteAgrandirTaille(false);
                            return;
                        }
                        programLink.Aff("redimensionneIndispo", MSGcolor.grey);
                        return;
                    }
                    // A virtual shell window resizes only when its graph is not already animating
                    // sizes, so two size animations never overlap.
                    if (!((PrgVirtualShell)programLink).graph.isAnimatingSizes)
                    {
                        SuiteAgrandirTaille(false);
                        return;
                    }
                    programLink.Aff("redimensionneIndispo", MSGcolor.grey);
                    return;
                }
                else
                {
                    programLink.Aff("redimensionneIndispo", MSGcolor.grey);
                    return;
                }
            }
            // Shown whenever the first condition fails, e.g. a manual call on a minimised or
            // non-reduced window.
            programLink.Aff("redimensionneIndispo", MSGcolor.grey);
            return;
        }
        //Methode pour reouvrir.
        public void OpenWin(bool _withErrorMessage = false, bool direct = false)
        {
            // Opening is blocked when the window needs the Lyoko connection, the connection
            // program on the same OS is not CONNECTED, and the program is not closing. The message
            // is shown only when _withErrorMessage is true, but nothing opens in either case; a
            // program in the Closing state skips this check.
            if (ProgramsF.GetAByOS<PrgConnexionLyoko>(programLink.osTarget).GetStatus() != ConnexionStatus.CONNECTED && needConnexionLyoko == true && programLink.etat != OpenCloseStatus.Closing)
            {
                if (_withErrorMessage == true)
                {
                    programLink.AffMultiple(VarG.twoPointsIndispo + MSG.GetWord("connexionLyoko") + " " + MSG.GetWord("deactivated"), MSGcolor.blue);
                    return;
                }
            }
            else
            {
                // Counted on every open that gets past the connection check, including reopens of
                // the same window.
                Results.totalFenetresOuvertes++;
                // These programs are drawn rotated; the drag handler is told here and the window
                // itself is turned 90 degrees further down.
                if (programLink is PrgXanaTerrestre || programLink is PrgScannerIndiv) { dragP.isRotated = true; }
                if (isCST)
                {
                    FixCS_tailleAndReduc(true);
                }
                // The program is notified and stamped into the window history before the content
                // and its game object are activated.
                programLink.OnOpenCall();
                PrgHistory.DoStampWindowHistory(programLink, this);
                content.Activer();
                programLink.fGameObject.SetActive(true);
                // Zero offsets make the border stretch exactly over its parent, and the unit scale
                // restores it in case it was shrunk.
                bordure.rectTransform.offsetMax = Vector2.zero;
                bordure.rectTransform.offsetMin = Vector2.zero;
                bordure.transform.localScale = Vector3.one; //suite absence bordure dans la cst v3+
                if (!isCST) { DisplayLowBar(true); }
                // An exact type match, so types derived from PrgTelephone do not get this reskin.
                if (actionType == typeof(PrgTelephone))
                {
                    if (osParent == OSTarget.SC)
                    {
                        // The phone window takes its frame sprites from the supercomputer phone graph;
                        // the mirrored corners use a -1 X scale and are shifted by about 7 pixels
                        // to line up with the 25-pixel-high bottom bar.
                        FTelephonePrefab tel = ProgramsF.GetAByOS<PrgTelephone>(OSTarget.SC).graph;
                        barreh.GetComponent<Image>().sprite = tel.barreHaute;
                        barreb.GetComponent<Image>().sprite = tel.barreBasse;
                        cbd.GetComponent<Image>().sprite = tel.cbd;
                        cbg.GetComponent<Image>().sprite = tel.cbg;
                        chg.GetComponent<Image>().sprite = tel.chg;
                        chd.GetComponent<Image>().sprite = tel.chd;
                        ihg.SetActive(false);
                        ibd.SetActive(false);
                        ibg.SetActive(false);
                        cbd.GetComponent<Image>().preserveAspect = false;
                        cbg.GetComponent<Image>().preserveAspect = false;
                        chg.GetComponent<Image>().preserveAspect = false;
                        chd.GetComponent<Image>().preserveAspect = false;
                        cbg.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(cbg.GetComponent<Image>().rectTransform.sizeDelta.x, 25);
                        cbd.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(cbd.GetComponent<Image>().rectTransform.sizeDelta.x, 25);
                        // A -1 X scale mirrors the right corner sprite, which is why its anchored
                        // position is shifted as well.
                        cbd.transform.localScale = new Vector3(-1, 1, 0);
                        cbd.GetComponent<Image>().rectTransform.anchoredPosition = new Vector3(-7, 0, 0);
                        chd.transform.localScale = new Vector3(-1, 1, 0);
                        chd.GetComponent<Image>().rectTransform.anchoredPosition = new Vector3(-7, 25, 0);
                        chg.transform.localScale = new Vector3(-1, 1, 0);
                        chg.GetComponent<Image>().rectTransform.anchoredPosition = new Vector3(0, 25, 0);

                    }
                    else
                    {
                        // On other consoles only the bottom bar and bottom corners are reskinned,
                        // again from the supercomputer phone graph, with the right corner shifted 8
                        // pixels.
                        FTelephonePrefab tel = ProgramsF.GetAByOS<PrgTelephone>(OSTarget.SC).graph;
                        barreb.GetComponent<Image>().sprite = tel.barreBasse;
                        ibd.SetActive(false);
                        ibg.SetActive(false);
                        cbd.GetComponent<Image>().sprite = tel.cbd;
                        cbg.GetComponent<Image>().sprite = tel.cbg;
                        cbg.GetComponent<Image>().preserveAspect = false;
                        cbg.GetComponent<Image>().preserveAspect = false;
                        cbg.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(cbg.GetComponent<Image>().rectTransform.sizeDelta.x, 25);
                        cbd.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(cbd.GetComponent<Image>().rectTransform.sizeDelta.x, 25);
                        cbd.transform.localScale = new Vector3(-1, 1, 0);
                        cbd.GetComponent<Image>().rectTransform.anchoredPosition = new Vector3(-8, 0, 0);
                        barreb.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(barreb.GetComponent<Image>().rectTransform.sizeDelta.x, 25);
                    }
                }
                // The skid trans comparison uses the runtime type of the supercomputer instance, so the
                // top-left buttons get 64 x 20 skins with highlighted, pressed and selected
                // sprites.
                if (actionType == ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.SC).GetType())
                {
                    IconesHautGauche ihgm = ihg.GetComponent<IconesHautGauche>();
                    FSkidTransPrefab skidTrans = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.SC).graph;
                    ihgm.btn01.GetComponent<Image>().sprite = skidTrans.ihg_AMin1;
                    ihgm.btn02.GetComponent<Image>().sprite = skidTrans.ihg_BMin1;
                    ihgm.btn01.GetComponent<RectTransform>().sizeDelta = new Vector2(64, 20);
                    ihgm.btn02.GetComponent<RectTransform>().sizeDelta = new Vector2(64, 20);
                    SpriteState ss = ihgm.btn01.GetComponent<Button>().spriteState;
                    ss.highlightedSprite = skidTrans.ihg_AMin2;
                    ss.pressedSprite = skidTrans.ihg_AMin3;
                    ss.selectedSprite = skidTrans.ihg_AMin2;
                    ihgm.btn01.GetComponent<Button>().spriteState = ss;
                    SpriteState ss2 = ihgm.btn02.GetComponent<Button>().spriteState;
                    ss2.highlightedSprite = skidTrans.ihg_BMin2;
                    ss2.pressedSprite = skidTrans.ihg_BMin3;
                    ss2.selectedSprite = skidTrans.ihg_BMin2;
                    ihgm.btn02.GetComponent<Button>().spriteState = ss2;
                }
                // On the supercomputer the content mask is off, so content may draw outside the frame.
                maskContent.GetComponent<Image>().enabled = !(osParent == OSTarget.SC);
                maskContent.GetComponent<Mask>().enabled = !(osParent == OSTarget.SC);
                // Code windows get a random position and size on each open; Unity's integer
                // Random.Range excludes its maximum, so X and Y fall in -200..200, width in
                // 300..500 and height in 330..500.
                if (programLink is PrgXanaCode || programLink is PrgEmergentCode)
                {
                    base.transform.localPosition = new Vector3(UnityEngine.Random.Range(-200, 201), UnityEngine.Random.Range(-200, 201), 0);
                    openLargeur = UnityEngine.Random.Range(300, 501);
                    openHauteur = UnityEngine.Random.Range(330, 501);
                    content.gameObject.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(openLargeur, openHauteur);
                }
                // Anomaly windows use wider position ranges, -300..300 by -250..250, and a smaller
                // size of 300..400 by 230..320.
                if (programLink is PrgAnomaly)
                {
                    base.transform.localPosition = new Vector3(UnityEngine.Random.Range(-300, 301), UnityEngine.Random.Range(-250, 251), 0);
                    openLargeur = UnityEngine.Random.Range(300, 401);
                    openHauteur = UnityEngine.Random.Range(230, 321);
                    content.gameObject.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(openLargeur, openHauteur);
                }
                // A zero width means no open size was stored, so both dimensions are taken from
                // the current rect; the log prints the height before it is replaced.
                if (openLargeur == 0)
                {
                    Debug.Log(nf_Traduit + " redefinition openHauteur: " + openHauteur);
                    openLargeur = rect.sizeDelta.x;
                    openHauteur = rect.sizeDelta.y;
                }
                // The window starts at its full scaled width but zero height, matching the end
                // state of the close animation. The shadow is sized for the full window but
                // hidden.
                rect.sizeDelta = new Vector2 { x = openLargeur * facteurReduction, y = 0f };
                ombreB.GetComponent<RectTransform>().sizeDelta = new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction);
                ombreB.SetActive(false);
                // The Opening status is set before the window is brought to the front and renamed.
                SetOpenCloseStatus(OpenCloseStatus.Opening);
                PushFront();
                // Together with the scan map, the programs flagged as rotated above are turned 90
                // degrees about Z.
                if (programLink is PrgCarteScann || programLink is PrgXanaTerrestre || programLink is PrgScannerIndiv)
                {
                    base.gameObject.transform.rotation = Quaternion.Euler(0, 0, 90);
                }
                this.UpdateName(true);
                // A direct open skips the sound and the highlight animation, hides the highlight
                // and calls Ouverturesuite with true at once.
                if (!direct)
                {
                    // As on close, the first matching type wins, so the generic supercomputer and
                    // PC sounds play only for types not listed earlier.
                    if (programLink is PrgSuperscan || programLink is PrgMegascan) ASF_PlayOneShot(BanqueSonore.instance.data.sonOuvertureSupers, 1f);
                    else if (programLink is PrgUltrascan) ASF_PlayOneShot(BanqueSonore.instance.data.ultrascanOpening, 1f);
                    else if (programLink is PrgHyperscan) ASF_PlayOneShot(BanqueSonore.instance.data.hyperscanOpening, 1f);
                    else if (programLink is PrgTelephone) ASF_PlayOneShot(BanqueSonore.instance.data.sonOuverturePhone, 1f);
                    else if (programLink is PrgLecteurCD || programLink is PrgLecteurFD) ASF_PlayOneShot(BanqueSonore.instance.data.sonOuvertureLecteurCD, 1f);
                    else if (programLink is PrgAnomaly || programLink is PrgResolve) ASF_PlayOneShot(BanqueSonore.instance.data.sonOuvertureAnomalie, 1f);
                    else if (programLink is PrgComCarte) ASF_PlayOneShot(BanqueSonore.instance.data.sonOuverturePhone, 1f);
                    else if (osParent == OSTarget.SC) ASF_PlayOneShot(BanqueSonore.instance.data.sonOuvertureFenetre, 1f);
                    else ASF_PlayOneShot(BanqueSonore.instance.data.ouvertureFenetrePC, 1f);
                    Surbrillance_Ouverture();
                }
                else
                {
                    surbrillance.SetActive(false);
                    Ouverturesuite(true);
                }
                // The terminal is never recorded as the latest opened window; the exact type check
                // means subclasses of PrgTerminal still would be.
                if (programLink.GetType() != typeof(PrgTerminal))
                    ProgramsF.latestWindowOpened = programLink;
            }
        }
        /// <summary>
        /// minimise une fenetre ( n'affiche plus que son programme actif ). Ne supprime pas la fenetre
        /// </summary>
        public void Minimiser(bool manual = true)
        {
            DebugLogList.LogWindows("tentative de minimisation de la fenetre" + nf_Traduit);
            // Nothing happens, not even a message, when the program is not open.
            if (programLink.IsOpen(false))
            {
                // The scan map refuses only manual minimising, so the click zone, which passes
                // false, can still minimise it.
                if ((programLink is PrgCarteScann && manual))
                {
                    programLink.Aff("reducImpo", MSGcolor.grey);
                    return;
                }
                else if (programLink is PrgComCarte && PrgComCarte.lockGlobal)
                {
                    programLink.Aff("reducImpo", MSGcolor.grey);

                }
                else if (programLink is PrgXanaCode || programLink is PrgEmergentCode)
                {
                    programLink.Aff("reducImpo", MSGcolor.grey);
                    return;
                }
                else if (programLink is PrgFirewall)
                {
                    programLink.Aff("reducImpo", MSGcolor.grey);
                    return;
                }
                else
                {
                    // Virtual shell windows report that resizing is unavailable rather than that
                    // minimising is impossible.
                    if (programLink is PrgVirtualShell)
                    {
                        programLink.Aff("redimensionneIndispo", MSGcolor.grey);
                        return;
                    }
                    else
                    {
                        SuiteMinimisation();
                    }
                }

            }
        }
        /// <summary>
        /// The content is made visible before the drag clamp fix runs, and the program hears of the
        /// finished maximise last.
        /// </summary>
        private void SuiteOpening_1()

        {
            content.RendreVisible();
            dragP.MaximizeRotateClampFix();
            programLink.OnMaximizedComplete();
        }
        /// <summary>
        /// active une interface d'onglets pour une fenêtre
        /// </summary>
        /// <param name="_sbbarre">transform de l'élement à configurer</param>
        public static void InitSbBarre(RectTransform _sbbarre)
        {
            // Anchors stretch the bar over its parent, and the offsets inset it 65 px from the
            // left, 30 px from the right and 8 px top and bottom.
            _sbbarre.localScale = new Vector3(1, 1, 1); _sbbarre.localPosition = Vector3.zero; _sbbarre.anchorMin = new Vector2(0, 0);
            _sbbarre.anchorMax = new Vector2(1, 1); _sbbarre.pivot = new Vector2(0.5f, 0.5f); _sbbarre.offsetMin = new Vector2(65, 8);
            _sbbarre.offsetMax = new Vector2(-30, -8);
        }
        public void SuiteOpening_4()
        {
            // The animated path continues with false, while the direct open path in OpenWin passes
            // true.
            Ouverturesuite(false);
        }
        /// <summary>
        /// change la fenetre pour s'aligner a une autre en référant sa cible matérielle
        /// </summary>
        /// <param name="_osTarget">cible de l'alignement</param>
        public void SetWindowTo(OSTarget _osTarget)
        {
            // Only the first console whose target matches is used; when none matches the window is
            // not moved.
            foreach (Pupitre pupitre in Pupitre.liste)
            {
                if (pupitre.infos.osTarget == _osTarget)
                {
                    programLink.MoveFenetre(pupitre);
                    break;
                }
            }
        }
        /// <summary>
        /// Sets the window's draw order among its siblings, where a higher index draws on top.
        /// </summary>
        public void SuiteOpening_8(int a) { this.transform.SetSiblingIndex(a); }
        public void OnDoubleClick() { programLink.OnDoubleClick(); }
        /// <summary>
        /// Clicking this zone toggles between minimised and restored, except for firewall windows,
        /// which ignore it.
        /// </summary>
        public void OnPointerClickZone_1()
        {
            if (!(programLink is PrgFirewall))
            {
                if (minimized)
                {
                    RestoreFromMinimized(true);
                }
                else
                {
                    // Passed as non-manual, so the scan map's manual refusal does not apply here.
                    Minimiser(false);
                }
            }
        }
        /// <summary>
        /// Goes straight to SuiteMinimisation without any of the open-state or per-type checks made
        /// in Minimiser.
        /// </summary>
        private void SuiteMinimisation_1()
        {
            SuiteMinimisation();
        }
    }
}
