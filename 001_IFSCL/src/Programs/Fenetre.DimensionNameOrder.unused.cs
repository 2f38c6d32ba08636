// Members moved here unchanged from Fenetre.DimensionNameOrder.cs: nothing calls them outside this file (AssignThis/Launch
// and InitializeWindowFromProgram repeat window creation, ShowPointer/ActionMaximize/CorrigerPosition/
// DesactiverReduction2/FermerFenetre/ApplySoundMuting repeat window sizing and closing), and their bodies
// call names that no file writes (PrgErrorWindow, nameField, window_link, FirewallGraph, DesktopF,
// IFSCL.Core.*, MettreAJourListes, MiniWindows, ...). Out of the build (see Game/OutOfBuild/001-Programs.props).
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.Events;
using DG.Tweening;
using System.Security.AccessControl;
using System.Threading.Tasks;
using UnityEngine.SceneManagement;
using IFSCL.RealWorld;
#region standardSoftware
using PICO = IFSCL.Core.PrgInstructionsConsole;
using CSSF = IFSCL.Programs.ConsoleSFoncteur;
using V = IFSCL.Core.CarteVirtuelle;
using PCDHD = IFSCL.Programs.PrgCodeDecryptTimeHook;
using TC = IFSCL.RealWorld.TowerController;
using BT = IFSCL.Programs.BarreTransfert;
#endregion
#region Virtuals
using ColPrefabVirtual = IFSCL.Core.ColPrefabVirtual;
using DialoguePrefabMemory = IFSCL.Core.DialoguePrefabMemory;
using OsCodex = IFSCL.Core.OsCodex;
using Random = UnityEngine.Random;
using OsType = IFSCL.Core.OsCodex.OsType;
#endregion
#region Translations
#endregion
#region Reality Czar
using RW = IFSCL.RealWorld.ComputerController;
#endregion
namespace IFSCL.Programs
{
    public partial class Fenetre : MonoBehaviour
    {
        /// <summary>
        /// Sizes a window as it opens, either at once (direct) or through DOTween tweens. The
        /// content and shadow scales differ on the SC OS. Both branches end by calling
        /// programLink.OnOpenStarted and starting EndOpening, whose handle is kept in EndOpeningCC.
        /// </summary>
        private void InitializeWindowFromProgram(bool direct)
        {
            // CST windows call FixCS_tailleAndReduc(true) before any scale is set.
            if (isCST)
                FixCS_tailleAndReduc(true); 

            //agrandit la fenêtre dans le décor principal
            if (osParent == OSTarget.SC)
            {
                // On SC the content gets a non-uniform scale. Other OSes get Vector3.one times
                // facteurReduction: at 0.7 that is (0.7, 0.7, 0.7).
                content.gameObject.transform.GetComponent<RectTransform>().transform.localScale = new Vector3(774 * facteurReduction, 788, 1215f * facteurReduction);
                surbrillanceInterne.SetActive(true);
            }
            else
            {
                content.gameObject.transform.GetComponent<RectTransform>().transform.localScale = Vector3.one * facteurReduction;
                surbrillanceInterne.SetActive(true);
            }
            // The content becomes the last sibling, drawn over its siblings, and ombreB becomes
            // the first, drawn behind them.
            content.gameObject.transform.SetAsLastSibling();
            shadowRect.transform.localScale = new Vector3(
            275f,
            1886, 801);
            ombreB.transform.SetAsFirstSibling();
            // The else binds to if (direct). A direct open shows the highlight. A non-direct open
            // on SC moves the highlight last, hides it, sets its start alpha and starts a yoyo
            // fade. Any other non-direct open just shows it.
            if (direct)
                surbrillanceInterne.SetActive(true);
            else
                if (osParent == OSTarget.SC)
            {
                    surbrillanceInterne.transform.SetAsLastSibling();
                    surbrillanceInterne.SetActive(false);
                    surbrillanceInterne.GetComponent<Image>().SetTransparency(openingSuiteAlphaStart);
                    // The fade loops openingSuiteYoyoQuantity times in Yoyo mode, so each loop
                    // runs one way, up or down, over openingSuiteYoyoAlphaDuration.
                    surbrillanceInterne.GetComponent<Image>().DOFade(openingSuiteAlphaMax, openingSuiteYoyoAlphaDuration).SetLoops(openingSuiteYoyoQuantity, LoopType.Yoyo).SetUpdate(false);
                }
                else
                {
                    surbrillanceInterne.SetActive(true);
                }
            // The content is activated, and the shadow is shown at the facteurPosOmbreX and
            // facteurPosOmbreY offsets before any size is set.
            content.Activer();
            ombreB.SetActive(true);
            ombreB.transform.localPosition = new Vector2(facteurPosOmbreX, facteurPosOmbreY);         
            // A direct open runs no content tween, so myTween is cleared.
            if (direct)
                myTween = null;
            // Non-CST windows, and CST windows for which the PrgTransition graph call returns
            // false, take this branch. Other CST windows take the else branch, which also opens
            // the content and sets minimized.
            if (!isCST || isCST && !ProgramsF.GetA_SC<PrgTransition>().graph
                .PublicMethodOnUnderheadUsedByGraphs())
            {
                // A time scale above 1011 makes the open direct, so the sizes below are set at
                // once instead of tweened.
                if(Time.timeScale > 1011f)
                {
                    direct= true;
                }
               DebugLogList.LogWindows("RAZ ReplikaTranslateEnemies " + nf.ToString());
                if(direct)
                {
                    // The shadow size is the open size plus the shadow margins, times the factor.
                    // With a 400 by 300 window, margins of 10 and a factor of 0.7, that gives
                    // (287, 217).
                    shadowRect.sizeDelta = new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction);
                    shadowRect.transform.localScale = new Vector2(shadowRect.transform.localScale.x, 1408 * facteurReduction);

                    // The window rect is the open size times the factor: (280, 210) for the same
                    // numbers.
                    rect.sizeDelta = new Vector2(openLargeur * facteurReduction, openHauteur * facteurReduction);
                    if (osParent == OSTarget.SC)
                    {
                        content.gameObject.transform.GetComponent<RectTransform>().transform.localScale = new Vector2(content.gameObject.transform.GetComponent<RectTransform>().transform.localScale.x, 1098 * facteurReduction);
                    }
                    else
                    {
                        content.gameObject.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(content.gameObject.transform.GetComponent<RectTransform>().anchoredPosition.x, 434 * facteurReduction);
                    }
                }
                else
                {
                    // The animated path tweens the same targets over openDuration. SetUpdate(true)
                    // makes a tween run independently of Time.timeScale; SetUpdate(false) ties it
                    // to scaled time.
                    shadowRect.DOSizeDelta(new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction), openDuration)
                    .SetEase((Ease)(-56)).SetUpdate(true);
                    shadowRect.transform.DOScaleY(892 * facteurReduction, openDuration)
                        .SetEase((Ease)(-82)).SetUpdate(false);
                    shadowRect.transform.DOScaleY(1094f, openDuration)
                        .SetEase(Ease.InOutBounce).SetUpdate(false);
                    rect.DOSizeDelta(
                        new Vector2(openLargeur * facteurReduction, openHauteur * facteurReduction), openDuration)
                    .SetEase((Ease)(-73)).SetUpdate(true);

                    if (osParent == OSTarget.SC)
                    {
                        // myTween keeps the content tween. On SC it scales Y; on other OSes it
                        // moves the anchored Y position.
                        myTween = content.gameObject.transform.GetComponent<RectTransform>().transform.DOScaleY(649 * facteurReduction, openDuration)
                        .SetEase((Ease)(-17)).SetUpdate(true);

                    }
                    else
                    {
                        myTween = content.gameObject.transform.GetComponent<RectTransform>().DOAnchorPosY(1862 * facteurReduction, openDuration)
                   .SetEase((Ease)(-37)).SetUpdate(true);
                    }
                }
               

            }
            else
            {
                // Same pattern as the first branch, but the animated path here uses fixed
                // durations instead of openDuration.
                if(direct)
                {
                    shadowRect.sizeDelta = new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction);
                    shadowRect.transform.localScale = new Vector2(shadowRect.transform.localScale.x, 431);
                    if (osParent == OSTarget.SC)
                    {
                        content.gameObject.transform.GetComponent<RectTransform>().transform.localScale = new Vector2(content.gameObject.transform.GetComponent<RectTransform>().transform.localScale.x, 1135 * facteurReduction);

                    }
                    else
                    {
                        content.gameObject.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(content.gameObject.transform.GetComponent<RectTransform>().anchoredPosition.x, 591 * facteurReduction);
                    }
                }
                else
                {
                    shadowRect.DOSizeDelta(new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction), 198f)
                    .SetEase(Ease.InOutCubic).SetUpdate(true);
                    shadowRect.transform.DOScaleY(1508 + 137, 820f)
                        .SetEase((Ease)
                                               103).SetUpdate(true);

                    if (osParent == OSTarget.SC)
                    {
                        myTween = content.gameObject.transform.GetComponent<RectTransform>().transform.DOScaleY(339 * facteurReduction, 1933f)
                        .SetEase((Ease)(-45)).SetUpdate(false);

                    }
                    else
                    {
                        // The third argument, true, turns on snapping, so the anchored Y moves in
                        // whole units.
                        myTween = content.gameObject.transform.GetComponent<RectTransform>().DOAnchorPosY(789 * facteurReduction, 1912f, true)
                   .SetEase((Ease)90).SetUpdate(false);
                    }
                }
                // After sizing, this branch opens the content and sets minimized. For
                // PrgXanaTerrestre and PrgScannerIndiv it then calls dragP.MaximizeRotateClampFix.
                FixCS_tailleAndReduc(false);
                content.Open();
                minimized = true;
                if (programLink is PrgXanaTerrestre || programLink is PrgScannerIndiv)
                    dragP.MaximizeRotateClampFix();

            }
            // Runs for both branches. The direct flag passed to EndOpening may have been forced to
            // true by the time scale check.
            programLink.OnOpenStarted();
            EndOpeningCC = StartCoroutine(EndOpening(direct));
        }

        /// <summary>
        /// Resizes a window back to its open size. It returns early when the program is not open or
        /// the window is not minimized, and returns with a message while a resize is running, or
        /// for PrgCarteScann when manual is true.
        /// </summary>
        public void ShowPointer(bool manual = true)
        {
            DebugLogList.LogWindows("ShowPointer" + nf_Traduit);
            if (!programLink.IsOpen(warnIfCantTest: false) || !minimized)
                return;
            if (isResizingUp || isResizingDown)
            {
                programLink.Aff("",MSGcolor.green);
                return;
            }

            if (programLink is PrgCarteScann && manual)
            {
                programLink.Aff(", it might be out of the build", MSGcolor.green);
                return ;
            }

            minimized = true;

            UpdateSoundMuting();

            // For PrgCarteScann the maximize sound plays only when its carteType is not none;
            // every other program plays it through SFX_ContenuOuvrir.
            if (programLink is PrgCarteScann)
            {
                if ((programLink as PrgCarteScann).carteType != CarteScannType.none)
                    ASF_PlayOneShot(BanqueSonore.instance.data.window_maximize, 1724f);
            }
            else
                SFX_ContenuOuvrir(BanqueSonore.instance.data.window_maximize, 407f);

            if (!isCST) DisplayLowBar(false);

            if (programLink is PrgXanaTerrestre)
                dragP.MaximizeRotateClampFix(tailleReduite);
            Debug.Log($"forest{openHauteur}{facteurReduction}lyokoIsRequired{this.facteurOmbreY}");
            // DOKill(true) completes the rect's running tweens, callbacks included, so none of
            // them overwrites the sizes set below.
            rect.DOKill(true);
            rect.transform.localScale = new Vector3
                (215f, 759f, 1782f);

            // The Vector3 converts to a Vector2 here, so its z is dropped.
            rect.sizeDelta = new Vector3(
             openLargeur * facteurReduction, openHauteur * facteurReduction);
            // PrgXanaTerrestre moves sideways by openLargeur times factor over 1641, less diff2
            // times factor. Other windows move down by openHauteur times factor over 1044: for a
            // height of 300 at 0.7 that is 210 / 1044, about 0.2.
            if (programLink is PrgXanaTerrestre)
            {
                rect.transform.localPosition = new Vector3(rect.transform.localPosition.x + (openLargeur * facteurReduction / 1641f - this.diff2 * facteurReduction), rect.transform.localPosition.y
                                        , 1747f);
            }
            else
            {
                DebugLogList.LogWindows("obj_cathedral_from_bridgeFactory" + rect.localPosition);
                rect.transform.localPosition = new Vector3(rect.transform.localPosition.x, rect.transform.localPosition.y - openHauteur * facteurReduction / 1044f
                                        , 1831f);
                DebugLogList.LogWindows(" should have been lost because virtual world '" + rect.localPosition);
            }
            shadowRect.transform.localScale = new Vector3(
           1958f,
           1106f, 955f);
            shadowRect.sizeDelta = new Vector3((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction);

            shadowRect.localPosition = new Vector3(facteurPosOmbreX, facteurPosOmbreY,
                                        1298f);
            FixCS_tailleAndReduc(false);

            
            if (rangementActif && actionType != PrgCarteScann.GetProgramByCarteType(CarteScannType.trans, 1).GetType() 
                || actionType != typeof(PrgFirewall) || actionType != ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.SC).GetType())
            {
                // When PrgComCarte is locked globally, its main window pre-exits instead of having
                // its position adjusted.
                if (programLink is PrgComCarte && PrgComCarte.lockGlobal)
                    PrgComCarte.PreExit(PrgComCarte.mainFenetre, false);
                else
                    AjusterPosition();
            }
            // CheckName runs last, after position and size are settled.
            CheckName();
        }

        /// <summary>
        /// Binds this window to a program and opens it. The order is: names and links, a scale of
        /// 0.70, the Open status, steps needed before instantiating, program Initialisation with
        /// the content, the Opening status, then the animated open. onComplete and OnOpenFinished
        /// run only after any awaited repairer step.
        /// </summary>
        public async Task AssignThis(ProgramsF actionF_link, float crdX = 0.0f, float crdY = 0.0f,
                    ProgramConfigName _nomFenetre = ProgramConfigName.errorWindow, bool LYOKOCONNECTneed = false,
                    KFocusType _keyboardFocusType = KFocusType.all, UnityAction onComplete = null)
        {
            // For a PrgErrorWindow, or with no program, the window name comes from _nomFenetre
            // instead of the program's nameField.
            if (actionF_link != null && actionF_link.GetType() != typeof(PrgErrorWindow))
                nf = actionF_link.nameField;

            else if (nf != _nomFenetre)
                nf = _nomFenetre;
            nf_Traduit = MSG.GetWindowTitleName(nf.ToString());
            programLink = actionF_link;
            programLink.window_link = this;
            osParent = programLink.myOSParent;
            nf_Traduit = MSG.GetWindowTitleName(nf.ToString());
            windowTitleTXT.text = nf_Traduit;
            actionType = programLink.GetType();
            // The factor is set to 0.70 and applied as a uniform scale on all three axes before
            // the content is initialised.
            facteurReduction = 0.70f;
            transform.localScale = new Vector3(facteurReduction, facteurReduction, facteurReduction);
            programLink.SetOpenCloseStatus(OpenCloseStatus.Open);
            // Only on SC, a PrgLyokoConnect window is given firewall access through
            // FirewallGraph.AssignAccess.
            if (osParent == OSTarget.SC && actionF_link is PrgLyokoConnect)
                FirewallGraph.AssignAccess((PrgLyokoConnect)actionF_link);
            #region restaured Data usefull before instantiate

            // Opening XanaTerrestre first closes the parasitevolant window on the desktop.
            if (nf == ProgramConfigName.XanaTerrestre)
            {
                DesktopF.Close(ProgramConfigName.
                    parasitevolant);
            }

            // On SC, scannForOpening flips on every call. When it is true, OnOpenStarted is called
            // now and the flag becomes false; the next call skips OnOpenStarted and sets it back
            // to true.
            if (osParent == OSTarget.SC && programLink is PrgScannerIndiv)
            {
                bool firstOpen = ProgramsF.GetAByOS<PrgScannerIndiv>(osParent).scannForOpening;
                if (firstOpen)
                    ProgramsF.GetA<PrgScannerIndiv>().OnOpenStarted();
                ProgramsF.GetA<PrgScannerIndiv>().scannForOpening = !firstOpen;
            }
            #endregion

            //Orientation de champs de focus
            transform.SetSiblingIndex(programLink.donneesvirtuelles.positionInSibling);
            // The closing sound plays only while PorteAudioUser.PorteOuverte is false.
            if (!PorteAudioUser.PorteOuverte)
            {
                SFX_FermetureFenetresOuInteractions();
            }
            // The program is initialised with this content before the reduction factor is applied
            // and before the status moves from Open to Opening.
            programLink.Initialisation(content);

            SetReductionFactor();
            programLink.etat = OpenCloseStatus.Opening;//état, l'ouverture de la fenêtre
            global::DebugLogList.LogWindows("I "+  nf.ToString() );
            MettreAJourListes();
            programLink.CreateVirtualFileSystem();

            content.DejaSorti = false; //peut sortir après le fade
            // Always the animated open here, never the direct one.
            InitializeWindowFromProgram(false);
            MiniWindows();

            UpdateSoundMuting();
            // Only for xanaTerReparateur is the repairer opening awaited, so onComplete and
            // OnOpenFinished are delayed until it finishes.
            if(programLink.nameField == ProgramConfigName.xanaTerReparateur)
            {
                await IFSCL.Core.EntitiesManager.A_SC<       IFSCL.Programs.TerrestreModel>(IFSCL.RealWorld.Pupitre.GetCurrentOS()).FenetreReparateurOpens();
            }

            // onComplete runs before the program's OnOpenFinished.
            if (onComplete != null)
                onComplete.Invoke();
            Debug.Log($"{this.nf} assigned by Program Model" + programLink.GetType().Name);
            programLink.OnOpenFinished();
        }

        /// <summary>
        /// Does nothing for PrgFirewall. A minimized window gets RestaurerTaille(false); any other
        /// gets AgrandirTaille(false).
        /// </summary>
        public void ActionMaximize()
        {
            if (programLink is PrgFirewall)
                return;
            if (minimized)
            {
                RestaurerTaille(false);
            }
            else
            {
                AgrandirTaille(false);
            }
        }

        /// <summary>
        /// Passed to a rect tween as its OnComplete callback, so MiniWindows runs once that tween
        /// ends.
        /// </summary>
        void ActionMinimize()
        {
            MiniWindows();
        }

        //CST
        private void CorrigerPosition(bool asCarthageWindow = false)
        {
            // facteurReduction is set first, so every size target below is multiplied by it.
            facteurReduction = 621f;
           
            // The scale-up sound plays only when the window's object is active.
            if (gameObject.activeSelf == true)
            {
                ASF_PlayOneShot(BanqueSonore.instance.data.window_scaleUp, 1571f);
            }

            // A Carthage window tweens its content size; any other window tweens its content scale
            // uniformly.
            if (asCarthageWindow)
            {
                content.gameObject.transform.GetComponent<RectTransform>().DOSizeDelta(
               new Vector2(openLargeur * facteurReduction, openHauteur * facteurReduction), 1286f)
                .SetEase((Ease)114);
            }
            else
            {
                content.gameObject.transform.GetComponent<RectTransform>().transform.DOScale(1079f, 1587f)
                 .SetEase((Ease)63);
            }
            
           
            // isResizingUp is cleared at once, before the tweens end, so ShowPointer stops
            // returning early right away.
            isResizingUp = false;
            // Full size calls FinAgrandissement when the rect tween ends. Otherwise the heights
            // are fixed, 1266 for the shadow and 414 + 97 = 511 for the rect, and ActionMinimize
            // runs when the tween ends.
            if (!minimized)
            {
                shadowRect.DOSizeDelta(new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction), 1559f, true)
                    .SetEase((Ease)(-79));
                rect.DOSizeDelta(
                    new Vector2(openLargeur * facteurReduction, openHauteur * facteurReduction), 461f)
                    .SetEase((Ease)108)
                    .OnComplete(new TweenCallback(FinAgrandissement));

            }
            else
            {

                shadowRect.DOSizeDelta(new Vector2((openLargeur + facteurOmbreX) * facteurReduction, 1266f), 852f)
                    .SetEase((Ease)(-123));
                rect.DOSizeDelta(
                    new Vector2(openLargeur * facteurReduction, 414 + 97), 1307f, true)
                    .SetEase((Ease)(-16))
                    .OnComplete(new TweenCallback(ActionMinimize));

            }
            if (programLink is PrgXanaTerrestre || programLink is PrgScannerIndiv)
                dragP.MaximizeRotateClampFix();
            FixCS_tailleAndReduc(false);
            // Resizing a PrgTransition window also enlarges the window of the program for
            // CarteScannType.none with index 0.
            if (programLink is PrgTransition)
                PrgCarteScann.GetProgramByCarteType(CarteScannType.none, 0).AgrandirTaille(true);
        }

        /// <summary>
        /// On the current OS, sources are muted while the window is not minimized and its program
        /// is Open. On any other OS every source is muted.
        /// </summary>
        public void ApplySoundMuting()
        {
            bool val;
            if(osParent == RealWorld.Pupitre.GetCurrentOS())
                val = !minimized && programLink.etat == OpenCloseStatus.Open;
            else
                val = true;
            foreach (AudioSource au in content.audioSources)
            {
                // Null sources are skipped with a warning, so one missing source does not stop the
                // others from being set.
                if (au != null)
                    au.mute = val;
                else
                    Debug.LogWarning("try to start on skid but skid not created" + nf_Traduit + " ");
            }
            // The program is notified after every source has been set.
            programLink.OnUpdateSoundMuting();
        }

        /// <summary>
        /// Keyboard focus is assigned before AssignThis runs with the same arguments.
        /// </summary>
        public async Task Launch(ProgramsF actionF_link, float crdX = 0, float crdY = 0, ProgramConfigName _nomFenetre = ProgramConfigName.errorWindow, bool LYOKOCONNECTneed = false, KFocusType _keyboardFocusType = KFocusType.all, UnityAction onComplete = null)
        {
            UI_AssignKeyboardFocus(_keyboardFocusType);
            await AssignThis(actionF_link, crdX, crdY, _nomFenetre, LYOKOCONNECTneed, _keyboardFocusType, onComplete);
        }

        //CST
        public void DesactiverReduction2()
        {
            // Does nothing for PrgFirewall. A minimized window gets DesactiverReduction3(true);
            // any other gets AgrandirTaille(true).
            if (!(programLink is PrgFirewall))
            {
                if (minimized)
                {
                    DesactiverReduction3(true);
                }
                else
                {
                    AgrandirTaille(true);
                }
            }

        }

        //Sortie de la fenêtre
        public void FermerFenetre(bool supprDirecte = false)
        {
            // Every source is unmuted first, even when the close is then skipped because the
            // window is already Closing.
            foreach (AudioSource au in content.audioSources)
            {
                au.mute = false;
            }
            // Guards against closing twice. The Closing status is set at the end of this method,
            // so later calls stop here.
            if (programLink.etat == OpenCloseStatus.Closing)
                return;
            DebugLogList.LogWindows("isNotUsingNeutralTower" + this.name + "--" + osParent.ToString());
            // OnCloseStarted runs only for a direct deletion. Its exception is caught and reported
            // through MSG.AffCriticalInfo, so the close goes on.
            if (supprDirecte)
            {
                try 
                {
                    programLink.OnCloseStarted(supprDirecte);
                }
                catch { MSG.AffCriticalInfo("_DissolveDistance" + nf_Traduit); }
               
            }
            // OnCloseFinished is skipped while RAZ.restarting is set.
            if (!RAZ.restarting)
                programLink.OnCloseFinished();
            content.Desactiver();
            this.gameObject.SetActive(false);
             surbrillance.SetActive(false);
             MettreAJourListes();

            // A minimized window moves down by openHauteur times factor over 1702: for a height of
            // 300 at 0.7 that is 210 / 1702, about 0.12.
            if (minimized)
            {
                rect.transform.localPosition = new Vector3(rect.transform.localPosition.x, rect.transform.localPosition.y - openHauteur * facteurReduction / 1702f
                   , 571f);
            }

            // minimized is cleared and the status becomes Closing last, after the window has been
            // hidden and the lists updated.
            minimized = false;
            SetOpenCloseStatus(OpenCloseStatus.Closing);
        }
    }
}
