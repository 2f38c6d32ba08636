/*
 * Runs the transfer bar panel. The bar slides up or down with DOTween, its motion is tracked in
 * static flags, and five card graphics cycle through the Lyoko warriors while a transfer is being
 * prepared. TryMoveBar rejects requests during a transition or a move, then calls MoveTransfBar,
 * whose tween completion lands in CheckEndMove to either open the bar for selection or close it
 * and end the procedure. PreparerTransfert works only once the bar is up: it runs a chain of
 * status checks on the named warrior, fills the cards, registers the transfer request and starts
 * the card animation. Card animations call back into CallNextCard and CarteIsOnTopTransf, which
 * loop the cards and stop them on the sought warrior. Initialisation must run first, since the
 * other methods read graph and gg.
 */
namespace IFSCL
{
    using System;
    using System.Collections.Generic;
    using DG.Tweening;
    using IFSCL.Programs;
    using IFSCL.RealWorld;
    using UnityEngine;

    public class BarreTransfert
    {
        /// <summary>
        /// The five card graphics, refilled in the same fixed order by Initialisation and
        /// PreparerTransfert, so a card's list position matches cartetransf1 to cartetransf5.
        /// </summary>
        public static List<CarteGraph> cartes = new();

        /// <summary>
        /// True only while the slide-in tween runs. Together with isMovingDown it blocks a second
        /// move until CheckEndMove clears both.
        /// </summary>
        public static bool isMovingUp;

        public static bool isMovingDown;

        /// <summary>
        /// True once the bar has finished sliding in. PreparerTransfert refuses to run while it is
        /// false, and MoveTransfBar reads it to choose the direction of the next slide.
        /// </summary>
        public static bool movedUp;

        public static BarreTransfertGraph graph;

        /// <summary>
        /// The warrior whose card the cycle should stop on. It is set by PreparerTransfert and
        /// cleared on slide-out and by Raz, and CarteIsOnTopTransf compares each card's LGref to
        /// it.
        /// </summary>
        public static LyokoGuerrier LGrecherche;

        /// <summary>
        /// Index of the last card stopped on the sought warrior; here it is only written, logged
        /// and reset.
        /// </summary>
        private static int lastCardIndexOnTop;

        /// <summary>
        /// Cached RectTransform of graph; every slide of the bar animates or sets its
        /// anchoredPosition.
        /// </summary>
        private static RectTransform gg;

        /// <summary>
        /// Gate for CallNextCard: the card cycle continues only while this is true. It is set when
        /// the slide-in completes and cleared when the slide-out starts.
        /// </summary>
        public static bool looping;

        /// <summary>
        /// Compares by reference and returns on the first match. PreparerTransfert uses it so that
        /// no warrior gets two cards.
        /// </summary>
        private static bool IsThereCardFor(LyokoGuerrier _lg, List<CarteGraph> _listeCGG)
        {
            foreach (CarteGraph c in _listeCGG)
            {
                if (c.LGref == _lg)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Refuses with an anomaly if the system launched recently, or with a grey message if the
        /// Lyoko connection is not CONNECTED. While a move is in progress the call does nothing.
        /// Otherwise movedUp picks the direction: up means slide out, down means slide in.
        /// </summary>
        public static void MoveTransfBar()
        {
            if (StoryConstantREF.GetByEnum(StoryConstantType.systemLaunchIsRecent).IsOn())
            {
                PrgAnomaly.ExecuteComposite(AnomalyString.systemLaunchRecent, OSTarget.SC);
            }
            else if (ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.SC).GetStatus() != ConnexionStatus.CONNECTED)
            {
                MSG.AffMultiple(MSG.GetWord("indispo") + " " + MSG.GetWord("connexionLyoko") + " " + MSG.GetWord("noinit"), OSTarget.SC, MSGcolor.grey);
            }
            else if (!isMovingUp && !isMovingDown)
            {
                graph.PushFront();
                graph.OnTransfBarMove_AndUp();
                if (movedUp)
                {
                    // The flag is set before the tween starts, so any move request is ignored
                    // until CheckEndMove clears it.
                    isMovingDown = true;
                    GestionnaireProcedures.transf.Initialiser(OSTarget.SC);
                    Scanner.OpenAll();
                    // Clearing the search and looping here stops the card cycle from calling
                    // further cards while the bar slides away.
                    LGrecherche = null;
                    looping = false;
                    // CarteIsOnTopTransf freezes every card at speed 0, so the speed is restored
                    // before the slide-out.
                    foreach (CarteGraph c in cartes)
                    {
                        c.anim.speed = 1f;
                    }
                    // The reverse frame animation and the end sound only make sense if a transfer
                    // frame was shown.
                    if (graph.cadreTransf.activeSelf)
                    {
                        graph.cadreTransf.GetComponent<Animator>().Play("cadreTransfReverse", -1, 0f);
                        graph.audioSource.PlayOneShot(BanqueSonore.instance.data.sonTransfEnd);
                    }
                    BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.sonBarreTransfertSlideOut, OSTarget.SC);
                    // Slides to anchored (0,0) over one second with pixel snapping; CheckEndMove
                    // runs when the tween completes.
                    gg.DOAnchorPos(new Vector2(0f, 0f), 1f, true).OnComplete(CheckEndMove).SetEase(Ease.InOutSine);
                }
                else
                {
                    isMovingUp = true;
                    BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.sonBarreTransfertSlideIn, OSTarget.SC);
                    // Slides the bar 200 units up over one second; completion again goes through
                    // CheckEndMove.
                    gg.DOAnchorPos(new Vector2(0f, 200f), 1f, true).OnComplete(CheckEndMove).SetEase(Ease.InOutSine);
                }
            }
        }

        /// <summary>
        /// Tween completion handler. On entry movedUp still holds the state from before the move.
        /// True means the slide-out has finished, so Raz resets everything (movedUp becomes false)
        /// and the procedure ends with a save message. False means the slide-in has finished, so
        /// the bar is marked up and the card cycle is allowed.
        /// </summary>
        private static void CheckEndMove()
        {
            isMovingDown = false;
            isMovingUp = false;
            if (movedUp)
            {
                Raz(false);
                GestionnaireProcedures.transf.Terminer(true);
                MSG.AffMultiple(MSG.GetWord("transfsave"), OSTarget.SC, MSGcolor.blue);
            }
            else
            {
                movedUp = true;
                looping = true;
                RAZ.TransfertsMIN_NoClear();
            }
            // Reads movedUp after the update above: after a slide-out it is false and
            // OnTransfBarDown runs, after a slide-in it is true and OnTransfBarMove_AndUp runs.
            if (movedUp)
            {
                graph.OnTransfBarMove_AndUp();
            }
            else
            {
                graph.OnTransfBarDown();
            }
        }

        /// <summary>
        /// Entry point for moving the bar. Unlike MoveTransfBar, which ignores a call silently
        /// while moving, it shows a "not available" message on the OS in use, both when the
        /// transition program is not closed and when the bar is moving.
        /// </summary>
        public static void TryMoveBar()
        {
            if (ProgramsF.GetA_SC<PrgTransition>().etat != OpenCloseStatus.Closed)
            {
                MSG.AffMultiple(GestionnaireProcedures.StringPasDispo() + " - " + GestionnaireProcedures.transition.StringEnCours(), Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
            }
            else
            {
                if (isMovingUp || isMovingDown)
                {
                    MSG.AffMultiple(GestionnaireProcedures.StringPasDispo() + " - " + GestionnaireProcedures.transf.StringEnCours(), Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                    return;
                }
                MoveTransfBar();
            }
        }

        /// <summary>
        /// Caches graph and its RectTransform from PupitreSc before anything else, because Raz uses
        /// both. The cards are activated and made non-clickable, then Raz hides them again, and the
        /// panel and frame end inactive until Affichage shows them.
        /// </summary>
        public static void Initialisation()
        {
            BarreTransfertGraph barreTransfertGraph = PupitreSc.instance.barreTransfert.GetComponent<BarreTransfertGraph>();
            graph = barreTransfertGraph;
            gg = graph.GetComponent<RectTransform>();
            cartes.Clear();
            cartes.AddMany(new CarteGraph[]
            {
                graph.cartetransf1,
                graph.cartetransf2,
                graph.cartetransf3,
                graph.cartetransf4,
                graph.cartetransf5
            });
            foreach (CarteGraph carteGraph in cartes)
            {
                carteGraph.gameObject.SetActive(true);
                carteGraph.DisableClick();
            }
            Raz(false);
            graph.cadreTransf.SetActive(false);
            barreTransfertGraph.gameObject.SetActive(false);
        }

        /// <summary>
        /// fromFenleren also hides the transfer frame. Without it the frame is left as it is. Skipped
        /// during application quit, when the scene objects may already be destroyed.
        /// </summary>
        public static void Raz(bool fromFenleren = false)
        {
            if (VarG.isQuittingApplication)
            {
                return;
            }
            graph.PushBack();
            movedUp = false;
            GestionnaireProcedures.transf.Terminer(true);
            isMovingUp = false;
            isMovingDown = false;
            LGrecherche = null;
            lastCardIndexOnTop = 0;
            // Snaps the bar straight back to (0,0) with no tween, unlike the animated slide-out.
            gg.anchoredPosition = new Vector2(0, 0);
            graph.btca.SetActive(false);
            // Every card is hidden and reset, and its speed goes back to 1 so a card frozen on top
            // animates again next time.
            foreach (CarteGraph cg in cartes)
            {
                cg.gameObject.SetActive(false);
                cg.RAZ(true);
                cg.anim.speed = 1f;
            }
            if (fromFenleren)
            {
                graph.cadreTransf.SetActive(false);
            }
        }

        /// <summary>
        /// Acts only when the panel is inactive, so repeated calls are harmless. With direct false
        /// the panel jumps to x = -1300 at alpha 0, then slides to (0,0) and fades to 1 over one
        /// second. With direct true it simply appears. InitBtns runs only on the call that
        /// activates the panel.
        /// </summary>
        public static void Affichage(bool direct = false)
        {
            if (!graph.gameObject.activeSelf)
            {
                graph.gameObject.SetActive(true);
                if (!direct)
                {
                    gg.DOAnchorPos(new Vector2(-1300f, 0f), 0f, false);
                    graph.GetComponent<CanvasGroup>().alpha = 0f;
                    gg.DOAnchorPos(new Vector2(0, 0), 1, false).SetEase(Ease.InOutSine);
                    graph.GetComponent<CanvasGroup>().DOFade(1, 1f).SetEase(Ease.InOutSine);
                }
                graph.InitBtns();
            }
        }

        /// <summary>
        /// The checks run in order and the first that matches decides the outcome. For example, a
        /// warrior who is already virtualized gets that message even if also scanned, and one in
        /// devirtualization is ignored without a message. The fatigue check is skipped for lost
        /// warriors, who continue to the later checks.
        /// </summary>
        public static void PreparerTransfert(string nomperso)
        {
            if (!movedUp)
            {
                GestionnaireProcedures.transf.Msg_pas_init();
                return;
            }
            LyokoGuerrier lyokoGuerrier = LyokoGuerrier.GetByName(nomperso);
            if (lyokoGuerrier.IsVirt())
            {
                MSG.AffMultiple(MSG.GetWord("transfimpo") + VarG.twoPoints + lyokoGuerrier.nomTraduit + " " + MSG.GetWord("deja") + " " + MSG.GetWord("virtV"), OSTarget.SC, MSGcolor.grey);
            }
            else if (lyokoGuerrier.IsInDevirt())
            {
                return;
            }
            else if (lyokoGuerrier.IsWanabeTransf())
            {
                MSG.AffMultiple(MSG.GetWord("transfimpo") + VarG.twoPoints + lyokoGuerrier.nomTraduit + " " + MSG.GetWord("deja") + " " + MSG.GetWord("wanabeTransf"), OSTarget.SC, MSGcolor.grey);
            }
            else if (lyokoGuerrier.IsTransf())
            {
                MSG.AffMultiple(MSG.GetWord("transfimpo") + VarG.twoPoints + lyokoGuerrier.nomTraduit + " " + MSG.GetWord("deja") + " " + MSG.GetWord("transferV"), OSTarget.SC, MSGcolor.grey);
            }
            else if (lyokoGuerrier.IsFront())
            {
                MSG.AffMultiple(MSG.GetWord("transfimpo") + VarG.twoPoints + lyokoGuerrier.nomTraduit + " " + MSG.GetSentence("bloqueEntreMonde"), OSTarget.SC, MSGcolor.grey);
            }
            else if (!lyokoGuerrier.IsPerdu() && !lyokoGuerrier.CanVirt_ConsideringFatigue())
            {
                PrgAnomaly.ExecuteDetailled(OSTarget.SC, lyokoGuerrier.nomTraduit + VarG.twoPoints + MSG.GetWord("cannotRevirtYet"), ProgramsF.GetA_SC<PrgTransition>(), true, default(TimeSpan));
            }
            else if (lyokoGuerrier.IsScan())
            {
                MSG.AffMultiple(MSG.GetWord("transfimpo"), OSTarget.SC, MSGcolor.blue);
            }
            else if (lyokoGuerrier.controle == XanaControlStatus.Definitive)
            {
                PrgAnomaly.ExecuteComposite(MSG.GetWord("transfimpo"), MSG.GetWord("definitiveXanafication"), OSTarget.SC);
            }
            else
            {
                int scannerUtilisable = ProgramsF.GetA_SC<PrgScanners>().Return_ScannerUtilisable();
                // 99 is the value Return_ScannerUtilisable uses when no scanner is free. It must
                // be checked before scannerUtilisable is used as a scanner number.
                if (scannerUtilisable == 99)
                {
                    MSG.AffMultiple(MSG.GetWord("scanner") + " " + MSG.GetWord("indispo"), OSTarget.SC, MSGcolor.grey);
                }
                else if (lyokoGuerrier.IsUnconscious())
                {
                    MSG.AffMultiple(MSG.GetWord("notResponding").Replace("[LW]", lyokoGuerrier.nomTraduit), OSTarget.SC, MSGcolor.blue);
                }
                else if (lyokoGuerrier.GetLocation(false) == LocationProperty.buffer)
                {
                    MSG.AffMultiple(MSG.GetWord("notResponding").Replace("[LW]", lyokoGuerrier.nomTraduit), OSTarget.SC, MSGcolor.blue);
                }
                else if (lyokoGuerrier.IsDisponible(true, true, true, false))
                {
                    // The cards are reset, then the list is rebuilt in fixed order, so indices 0
                    // to 4 again match cartetransf1 to cartetransf5.
                    foreach (CarteGraph cg in cartes)
                    {
                        cg.RAZ(true);
                    }
                    cartes.Clear();
                    cartes.AddMany(new CarteGraph[]
                    {
                        graph.cartetransf1,
                        graph.cartetransf2,
                        graph.cartetransf3,
                        graph.cartetransf4,
                        graph.cartetransf5
                    });
                    // Each card takes the first warrior in listeLG that is game-available and not
                    // yet on a card, so cards get distinct warriors in list order. For example,
                    // with available warriors A, B and C, cards 0 to 2 get A, B and C, and cards 3
                    // and 4 get no new warrior but still receive an index. Lost warriors get
                    // greyed cards.
                    int cardIndex = 0;
                    foreach (CarteGraph carteGraph in cartes)
                    {
                        foreach (LyokoGuerrier candidate in LyokoGuerrier.listeLG)
                        {
                            if (candidate.IsGameAvailable() && !IsThereCardFor(candidate, cartes))
                            {
                                carteGraph.SetLGref(candidate);
                                carteGraph.SetToGrey(candidate.IsPerdu());
                                break;
                            }
                        }
                        carteGraph.indexInBarreTransf = cardIndex;
                        cardIndex++;
                    }
                    // The lost check comes after card assignment, so the cards are refreshed even
                    // when the transfer is refused.
                    if (lyokoGuerrier.IsPerdu())
                    {
                        MSG.AffMultiple(MSG.GetWord("transfimpo") + VarG.twoPoints + MSG.GetWord("lgPerdu"), OSTarget.SC, MSGcolor.grey);
                        return;
                    }
                    // The warrior becomes the search target and is added to wanabeTransfListe, and
                    // the free scanner found above confirms the pending transfer for that
                    // character.
                    LGrecherche = lyokoGuerrier;
                    VarG.wanabeTransfListe.AddMany(new CharacterBase[]
                    {
                        LGrecherche.character
                    });
                    Scanner.GetScanner(scannerUtilisable).ConfirmWanabeTransf(LGrecherche.character);
                    if (LGrecherche.realGuide)
                    {
                        LGrecherche.realGuide.GetIn_scanographe(false);
                    }
                    MSG.AffMultiple(MSG.GetWord("saveTransf") + " " + LGrecherche.nomTraduit, OSTarget.SC, MSGcolor.blue);
                    PrgTelephone.OnTransferEvent(LGrecherche.character.ToString());
                    // A hidden btca means no transfer is shown yet. In that case the frame starts,
                    // every card is hidden at alpha 0 (active ones first jump to the end of their
                    // distribute animation), and only card 0 starts the delayed distribute that
                    // begins the cycle. A later preparation instead replays the confirm animation
                    // on layer 1 and unfreezes the cards.
                    if (!graph.btca.activeInHierarchy)
                    {
                        graph.btca.SetActive(true);
                        graph.cadreTransf.SetActive(true);
                        graph.cadreTransf.GetComponent<Animator>().Play("cadreTransfStart", -1, 0f);
                        graph.audioSource.PlayOneShot(BanqueSonore.instance.data.sonTransfDebut);
                        foreach (CarteGraph carteGraph in cartes)
                        {
                            if (carteGraph.gameObject.activeSelf)
                            {
                                carteGraph.anim.Play("carteGraph_distribute", -1, 1f);
                            }
                            carteGraph.gameObject.SetActive(false);
                            carteGraph.GetComponent<CanvasGroup>().alpha = 0f;
                        }
                        cartes[0].gameObject.SetActive(true);
                        cartes[0].anim.Play("carteGraph_distributeDelayed", -1, 0f);
                    }
                    else
                    {
                        graph.cadreTransf.GetComponent<Animator>().Play("cadreTransfConfirm", 1, 0f);
                        foreach (CarteGraph carteGraph in cartes)
                        {
                            carteGraph.anim.speed = 1f;
                        }
                    }
                    // The transition program is told only after a transfer was actually prepared;
                    // every refusal above returns or ends before this line.
                    ProgramsF.GetA_SC<PrgTransition>().OnTransferPrepared();
                }
            }
        }

        public static void OnCutsceneInterruption()
        {
            foreach (LyokoGuerrier lyokoGuerrier in LyokoGuerrier.listeLG)
            {
                if (lyokoGuerrier.IsTransf())
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Called when a card reaches the top. For the sought warrior's card it plays the confirm
        /// animation, ends that card's animation, and freezes every card at speed 0 so the cycle
        /// stops there. It then plays the lost sound if the warrior is lost or definitively
        /// Xanafied, and the normal end sound otherwise. Any other card only plays its end
        /// animation.
        /// </summary>
        public static void CarteIsOnTopTransf(CarteGraph cg = null)
        {
            if (cg.LGref != null && cg.LGref == LGrecherche)
            {
                Debug.Log("LGrecherche:" + LGrecherche.nomTraduit + "  thisCGindex:" + cg.indexInBarreTransf.ToString() + "  lastCGIndex:" + lastCardIndexOnTop.ToString());
                graph.cadreTransf.GetComponent<Animator>().Play("cadreTransfConfirm", 1, 0f);
                cg.anim.Play("carteGraph_distributeEnd", -1, 0f);
                foreach (CarteGraph carteGraph in cartes)
                {
                    carteGraph.anim.speed = 0f;
                }
                lastCardIndexOnTop = cg.indexInBarreTransf;
                if (cg.LGref.IsPerdu() || cg.LGref.controle == XanaControlStatus.Definitive)
                {
                    graph.audioSource.PlayOneShot(BanqueSonore.instance.data.sonTransfChoixLost);
                    return;
                }
                graph.audioSource.PlayOneShot(BanqueSonore.instance.data.sonTransfChoixFin);
                return;
            }
            else
            {
                cg.anim.Play("carteGraph_distributeEnd", -1, 0f);
            }
        }

        /// <summary>
        /// Shows the card after previousCardIndex, wrapping to the first card. The test equals
        /// previousCardIndex &lt; cartes.Count - 1: with five cards, index 3 brings in card 4, and
        /// index 4 gives 6 &gt; 6, false, so card 0 restarts. Each card starts at alpha 0 before
        /// its distribute animation plays.
        /// </summary>
        public static void CallNextCard(int previousCardIndex)
        {
            if (!looping)
            {
                return;
            }
            if (cartes.Count + 1 > previousCardIndex + 2)
            {
                cartes[previousCardIndex + 1].GetComponent<CanvasGroup>().alpha = 0f;
                cartes[previousCardIndex + 1].gameObject.SetActive(true);
                cartes[previousCardIndex + 1].anim.Play("carteGraph_distribute", -1, 0f);
                return;
            }
            cartes[0].GetComponent<CanvasGroup>().alpha = 0f;
            cartes[0].gameObject.SetActive(true);
            cartes[0].anim.Play("carteGraph_distribute", -1, 0f);
        }

        /// <summary>
        /// Only empties wanabeTransfListe; the bar's flags, cards and position are left unchanged.
        /// </summary>
        public static void InterruptProcedures()
        {
            VarG.wanabeTransfListe.Clear();
        }
    }
}
