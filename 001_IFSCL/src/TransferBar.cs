/*
 * Runs the transfer bar as static UI state. Initialisation caches the graph and its five cards,
 * and it must run first. MoveTransfBar slides the bar up or down, and CheckEndMove settles the
 * flags when the tween ends. PreparerTransfert checks a named LyokoGuerrier in a fixed order,
 * refills the cards with team members, stores the target in LGrecherche and confirms it in a
 * scanner. While the bar is up, looping lets cards chain through CallNextCard until
 * CarteIsOnTopTransf sees the target's card and freezes them all. The static fields movedUp,
 * isMovingUp, isMovingDown, looping, LGrecherche and cartes are shared by all these methods.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Save;
using JetBrains.Annotations;
using UnityEngine;

namespace IFSCL
{
    public static class TransferBar
    {

        /// <summary>
        /// Fills cartes in the fixed order cartetransf1 to cartetransf5. That order is the index
        /// order CallNextCard cycles through. Each card is enabled and has clicks disabled, then
        /// Raz hides them again along with the frame and the graph.
        /// </summary>
        public static void Initialisation()
        {
            graph = PupitreSc.instance.transferBar.GetComponent<TransferBarGraph>();
            gg = graph.GetComponent<RectTransform>();
            cartes.Clear();
            cartes.AddMany(new CarteGraph[]{graph.cartetransf1,graph.cartetransf2,graph.cartetransf3,graph.cartetransf4,graph.cartetransf5});
            foreach (var cartegraphhhh in cartes)
            {
                cartegraphhhh.gameObject.SetActive(true);
                cartegraphhhh.DisableClick();
            }
            Raz();
            graph.cadreTransf.SetActive(false);
            graph.gameObject.SetActive(false);
        }

        public static void OnCutsceneInterruption()
        {
        }

        /// <summary>
        /// Clears only the pending-transfer list. The bar, cards and LGrecherche keep their state.
        /// </summary>
        public static void InterruptProcedures()
        {
            VarG.wanabeTransfListe.Clear();
        }

        /// <summary>
        /// Acts only when the graph exists and is hidden, so repeated calls don't restart the
        /// entrance. The animated path jumps the bar to x -1300 and slides it to 0 while fading in
        /// over 1 s. InitBtns runs in both cases.
        /// </summary>
        public static void Affichage(bool direct = false)
        {
            if (graph && !graph.gameObject.activeSelf)
            {
                graph.gameObject.SetActive(true);
                if (!direct)
                {
                    gg.DOAnchorPos(new Vector2(-1300, 0), 0);
                    graph.GetComponent<CanvasGroup>().alpha = 0;
                    gg.DOAnchorPos(new Vector2(0, 0), 1).SetEase(Ease.InOutSine);
                    graph.GetComponent<CanvasGroup>().DOFade(1, 1).SetEase(Ease.InOutSine);
                }
                graph.InitBtns();
            }
        }

        /// <summary>
        /// Returns the bar to its lowered, idle state: flags cleared, position 0,0, cards hidden
        /// and reset, and animator speed back to 1. The transfer frame is hidden only when
        /// fromFenleren is true. Nothing happens while the application is quitting.
        /// </summary>
        public static void Raz(bool fromFenleren = false)
        {
            if (VarG.isQuittingApplication)
            {
                return;
            }
            graph.PushBack();
            movedUp = false; GestionnaireProcedures.transf.Terminer();
            isMovingUp = false;
            isMovingDown = false;
            LGrecherche = null;
            lastCardIndexOnTop = 0;
            gg.anchoredPosition = new Vector2(0, 0);
            graph.btca.SetActive(false);
            foreach (var cartegraphhhh in cartes)
            {
                cartegraphhhh.gameObject.SetActive(false);
                cartegraphhhh.RAZ();
                cartegraphhhh.anim.speed = 1;
            }

            if (fromFenleren)
            {
                graph.cadreTransf.SetActive(false);
            }
        }

        /// <summary>
        /// isMovingUp and isMovingDown are true only during the 1 s slide, between MoveTransfBar
        /// and CheckEndMove.
        /// </summary>
        public static bool isMovingUp;
        public static bool isMovingDown;
        /// <summary>
        /// True once the bar has finished sliding up to y 200. PreparerTransfert refuses to run
        /// until then.
        /// </summary>
        public static bool movedUp = false;
        public static TransferBarGraph graph; 
        public static List<CarteGraph> cartes = new List<CarteGraph>();
        /// <summary>
        /// The LyokoGuerrier whose card stops the cycle. It is set by PreparerTransfert and cleared
        /// by Raz and by lowering the bar.
        /// </summary>
        public static LyokoGuerrier LGrecherche = null;
        private static int lastCardIndexOnTop;
        /// <summary>
        /// Called for a card that has reached the top. A card whose LGref is the searched one plays
        /// the confirm frame on animator layer 1, ends its own animation and sets every card's
        /// speed to 0, so the cycle stops on it. Its sound marks a lost or definitively controlled
        /// target. Any other card just plays its end animation. A card with a null LGref never
        /// matches, even when LGrecherche is null.
        /// </summary>
        public static void CarteIsOnTopTransf([NotNull]  CarteGraph cg)
        {
            if (cg.LGref != null && cg.LGref == LGrecherche)
            {
                Debug.Log("LGrecherche:" + LGrecherche.nomTraduit + "  thisCGindex:" + cg.indexInBarreTransf + "  lastCGIndex:" + lastCardIndexOnTop);
                //Détermine la carte active dans la cadre
                graph.cadreTransf.GetComponent<Animator>().Play("cadreTransfConfirm", 1, 0);
                cg.anim.Play("carteGraph_distributeEnd", -1, 0);
                foreach (var cartegraphhhh in cartes)
                {
                    cartegraphhhh.anim.speed = 0;
                }
                lastCardIndexOnTop = cg.indexInBarreTransf;
                if (cg.LGref.IsPerdu() || cg.LGref.controle == XanaControlStatus.Definitive)
                {
                    graph.audioSource.PlayOneShot(BanqueSonore.instance.data.sonTransfChoixLost);
                    return;
                }
                graph.audioSource.PlayOneShot(BanqueSonore.instance.data.sonTransfChoixFin);
            }
            else
            {
                cg.anim.Play("carteGraph_distributeEnd",-1,0);
            }
        }

        /// <summary>
        /// Set only when an upward move completes and cleared when lowering starts. CallNextCard
        /// chains cards only while it is true.
        /// </summary>
        public static bool looping = false;
        
        /// <summary>
        /// RectTransform of the graph. Every slide tweens it, and Raz snaps it back to 0,0.
        /// </summary>
        static RectTransform gg;
        /// <summary>
        /// Two gates come first: a recent system launch, and a scoutlet PrgLyokoConnect that is not
        /// CONNECTED. withFeedback only chooses whether the refusal is reported. During a slide the
        /// call is ignored. A bar that is up is lowered: the transfer procedure is reinitialised,
        /// scanners are opened, the search is cleared and cards resume. Otherwise the bar rises to
        /// y 200. Both moves take 1 s, snap to whole pixels and end in CheckEndMove.
        /// </summary>
        public static void MoveTransfBar(bool withFeedback = true)
        {
            if (StoryConstantREF.GetByEnum(StoryConstantType.systemLaunchIsRecent).IsOn())
            { 
                if (withFeedback)
                {
                    PrgAnomaly.ExecuteComposite(AnomalyString.rebootThenCall, OSTarget.scoutlet);
                }
                return;
            }
            
            if (ProgramsF.GetAByOS<PrgLyokoConnect>(OSTarget.scoutlet).GetStatus() != ConnexionStatus.CONNECTED)
            {
                if (withFeedback)
                {
                    MSG.AffMultiple(MSG.GetWord("indispo") + " " + MSG.GetWord("connexionLyoko") + " " + MSG.GetWord("noinit") , OSTarget.scoutlet, MSGcolor.yellow);
                }
                return;
            }

            //Si pas déjà en mouvement 
            if (!isMovingUp && !isMovingDown)
            {
                graph.PushFront();
                graph.OnTransfBarMove_AndUp();
                if (movedUp)
                {
                    isMovingDown = true;
                    GestionnaireProcedures.transf.Initialiser(OSTarget.scoutlet);
                    Scanner.OpenAll();
                    LGrecherche = null;
                    looping = false;
                    foreach (var transfCard in cartes)
                    {
                        transfCard.anim.speed = 1;
                    }
                    if (graph.cadreTransf.activeSelf)
                    {
                        graph.cadreTransf.GetComponent<Animator>().Play("cadreTransfReverse",-1,0);
                        graph.audioSource.PlayOneShot(BanqueSonore.instance.data.sonTransfEnd);
                    }
                    BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.transfBarSlideOut);
                    gg.DOAnchorPos(new Vector2(0, 0), 1, true).OnComplete(CheckEndMove).SetEase(Ease.InOutSine);
                }
                else
                {
                    isMovingUp = true;
                    BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.transfBarSlideIn);
                    gg.DOAnchorPos(new Vector2(0, 200), 1, true).OnComplete(CheckEndMove).SetEase(Ease.InOutSine);
                }
            }
        }

        /// <summary>
        /// The movedUp value read here tells which slide ended. If it is true, a descent finished:
        /// Raz sets movedUp to false and the transfer is saved. If it is false, an ascent finished:
        /// movedUp and looping become true. The second test reads the updated flag, so a descent
        /// ends in OnTransfBarDown and an ascent in OnTransfBarMove_AndUp.
        /// </summary>
        private static void CheckEndMove()
        {
            isMovingDown = false;
            isMovingUp = false;
            if (movedUp)
            {
                Raz();
                GestionnaireProcedures.transf.Terminer();
                MSG.AffMultiple(MSG.GetWord("transfsave"), OSTarget.scoutlet, MSGcolor.blue);
            }
            else
            {
                movedUp = true;
                looping = true;
                //Reset des icones de transfert
                RAZ.TransfertsMIN_NoClear();

            }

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
        /// Same as MoveTransfBar, except that a call during a slide is reported on the OS in use
        /// instead of being silently ignored.
        /// </summary>
        public static void TryMoveBar()
        {
            if (isMovingUp || isMovingDown)
            {
                MSG.AffMultiple(GestionnaireProcedures.StringPasDispo() + " - " +GestionnaireProcedures.transf.StringEnCours() , Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                return;
            }
            
            MoveTransfBar();
        }

        /// <summary>
        /// Starts the card after previousCardIndex, wrapping to 0. With 5 cards, index 3 gives 6
        /// &gt; 5, so card 4 plays. Index 4 gives 6 &gt; 6, which is false, so card 0 plays. Each
        /// started card begins transparent.
        /// </summary>
        public static void CallNextCard(int previousCardIndex)
        {
            if (looping == false) {return;}


            if (cartes.Count + 1 > previousCardIndex + 2)
            {
                cartes[previousCardIndex+1].GetComponent<CanvasGroup>().alpha = 0;
                cartes[previousCardIndex+1].gameObject.SetActive(true);
                cartes[previousCardIndex+1].anim.Play("carteGraph_distribute",-1,0);
            }
            else
            {
                cartes[0].GetComponent<CanvasGroup>().alpha = 0;
                cartes[0].gameObject.SetActive(true);
                cartes[0].anim.Play("carteGraph_distribute",-1,0);
            }
        }

        /// <summary>
        /// Checks run in a fixed order, and the first failure returns, usually with a yellow
        /// message. The silent returns are IsInDevirt and IsDisponible being false. A lost
        /// LyokoGuerrier skips the fatigue check, still rebuilds the cards, and is only then
        /// rejected with lgPerdu.
        /// </summary>
        public static void PreparerTransfert(string nomperso)
        {
            if (!movedUp)
            {
                GestionnaireProcedures.transf.Msg_pas_init();
                return;
            }

            if (GestionnaireProcedures.virt.IsActivated())
            {
                GestionnaireProcedures.virt.Msg_en_cours();
                return;
            }
            
            var lg = LyokoGuerrier.GetByName(nomperso);
            if (lg.IsVirt())
            {
                MSG.AffMultiple(MSG.GetWord("transfimpo") + VarG.twoPoints+ lg.nomTraduit + " " + MSG.GetWord("deja") + " " + MSG.GetWord("virtV") , OSTarget.scoutlet, MSGcolor.yellow);
                return;
            }
            if (lg.IsInDevirt())
            {
                return;
            }
            if (lg.IsWanabeTransf())
            {
                MSG.AffMultiple(MSG.GetWord("transfimpo") + VarG.twoPoints+ lg.nomTraduit + " " + MSG.GetWord("deja") + " " + MSG.GetWord("wanabeTransf") , OSTarget.scoutlet, MSGcolor.yellow);
                return;
            }
            if (lg.IsTransf())
            {
                MSG.AffMultiple(MSG.GetWord("transfimpo") + VarG.twoPoints+ lg.nomTraduit + " " + MSG.GetWord("deja") + " " + MSG.GetWord("transferV") , OSTarget.scoutlet, MSGcolor.yellow);
                return;
            }
            if (lg.IsFront())
            {
                MSG.AffMultiple(MSG.GetWord("transfimpo") + VarG.twoPoints+ lg.nomTraduit + " " + MSG.GetSentence("bloqueEntreMonde"), OSTarget.scoutlet, MSGcolor.yellow);
                return;
            }

            if (!lg.IsPerdu() && !lg.CanVirt_ConsideringFatigue())
            {
                MSG.AffMultiple(lg.nomTraduit + VarG.twoPoints + MSG.GetWord("cannotRevirtYet"), OSTarget.scoutlet, MSGcolor.yellow);
                return;
            }

            if (lg.IsScan())
            {
                MSG.AffMultiple( MSG.GetWord("transfimpo"), OSTarget.scoutlet, MSGcolor.blue);
                return;
            }
            if (lg.controle == XanaControlStatus.Definitive)
            {
                MSG.AffMultiple( MSG.GetWord("transfimpo") + VarG.twoPoints + MSG.GetWord("definitiveXanafication"),
                    OSTarget.scoutlet, MSGcolor.yellow);
                return;
            }

            // 99 is treated as no usable scanner, as the message shows.
            int scanner = ProgramsF.GetA_SC<PrgScanners>().Return_ScannerUtilisable();
            if (scanner == 99)
            {
                MSG.AffMultiple(MSG.GetWord("scanner") + " " + MSG.GetWord("indispo"), OSTarget.scoutlet, MSGcolor.yellow);
                return;
            }

            if (lg.IsUnconscious())
            {
                MSG.AffMultiple(MSG.GetWord("notResponding").Replace("[LW]", lg.nomTraduit), OSTarget.scoutlet, MSGcolor.yellow);
                return;
            }

            if (lg.GetLocation() == LocationProperty.activeVirtualization)
            {
                MSG.AffMultiple(MSG.GetWord("notResponding").Replace("[LW]", lg.nomTraduit), OSTarget.scoutlet, MSGcolor.yellow);
                return;
            }
            
            if (lg.IsDisponible() == false)
            {
                return;
            }
            
            // Resets every card and refills the list in the fixed 1 to 5 order before reassigning.
            // indexInBarreTransf therefore matches list position 0 to 4 for CallNextCard.
            foreach (var transfCard in cartes)
            {
                transfCard.RAZ();
            }
            cartes.Clear();
            cartes.AddMany(new CarteGraph[]{graph.cartetransf1,graph.cartetransf2,graph.cartetransf3,graph.cartetransf4,graph.cartetransf5});
            int i = 0;
            foreach (var transfCard in cartes)
            {
                // Gives the card the first eligible team member that has no card yet.
                // IsThereCardFor scans the whole list, so each LyokoGuerrier gets at most one
                // card. With three eligible members, cards 0 to 2 get one each and cards 3 and 4
                // get nothing new.
                foreach (var lg1 in LyokoGuerrier.listeLG.Where(_lg => _lg.IsInTeam() && _lg.CanDisplayInTransfBar() && !IsThereCardFor(_lg, cartes)))
                {
                    Debug.Log("Setup CarteGraph:" + lg1.nomTraduit);
                    transfCard.SetLGref(lg1);
                    transfCard.SetToGrey(lg1.IsPerdu());
                    break;
                }

                transfCard.indexInBarreTransf = i;
                i++;
            }

            //We ban cards without LG refs.
            for (int r = cartes.Count - 1; r > 0; r--)
            {
                if (cartes[r].LGref == null)
                {
                    cartes[r].SetLGref(null);
                    cartes[r].SetToGrey(false);
                }
            }
            
            if (lg.IsPerdu())
            {
                MSG.AffMultiple(MSG.GetWord("transfimpo") + VarG.twoPoints + MSG.GetWord("lgPerdu"), OSTarget.scoutlet, MSGcolor.yellow);
                return;
            }

            //On met la recherche à jour
            LGrecherche = lg;

            // The name stays in the pending list until InterruptProcedures clears it.
            VarG.wanabeTransfListe.AddMany(new[]{LGrecherche.character.ToString()});
            
            // A realGuide already inert in a scanner (index not -1) is confirmed in that scanner
            // rather than the free one. The free-scanner check above must still have passed.
            if (LGrecherche.realGuide && LGrecherche.realGuide.isInertInScanner != -1)
            {
                Scanner.GetScanner(LGrecherche.realGuide.isInertInScanner).ConfirmWanabeTransf(LGrecherche.character);
            }
            else
            {
                Scanner.GetScanner(scanner).ConfirmWanabeTransf(LGrecherche.character);
            }

            if (LGrecherche.realGuide)
            {
                LGrecherche.realGuide.GetIn_scanographe(LGrecherche.realGuide.isInertInScanner != -1);
            }


            MSG.AffMultiple(MSG.GetWord("saveTransf") + " " + LGrecherche.nomTraduit, OSTarget.scoutlet, MSGcolor.blue);
            
            PrgTelephone.OnTransferEvent(LGrecherche.character.ToString());
            IFSCL.MissionMusicAI.instance.OnTransferStarted();
            
            //On met un son
            if (!graph.btca.activeInHierarchy)
            {
                graph.btca.SetActive(true);
                
                //On commence l'anim de la carte active
                graph.cadreTransf.SetActive(true);
                graph.cadreTransf.GetComponent<Animator>().Play("cadreTransfStart",-1,0);
                graph.audioSource.PlayOneShot(BanqueSonore.instance.data.sonTransfDebut);
                //On relance les cartes en onepass
                foreach (var carte in cartes)
                {
                    if (carte.gameObject.activeSelf)
                    {
                        carte.anim.Play("carteGraph_distribute",-1,1);
                    }
                    carte.gameObject.SetActive(false);
                    carte.GetComponent<CanvasGroup>().alpha = 0;
                }
                cartes[0].gameObject.SetActive(true);
                cartes[0].anim.Play("carteGraph_distributeDelayed",-1,0);


            }
            else
            {
                graph.cadreTransf.GetComponent<Animator>().Play("cadreTransfConfirm",1,0);
                foreach (var transfCard in cartes)
                {
                    transfCard.anim.speed = 1;
                }
            }
            
            // Reached only when every check passed, so the transition is notified once per
            // prepared transfer.
            ProgramsF.GetA_SC<PrgTransition>().OnTransferPrepared();
        }

        /// <summary>
        /// Matches by reference on each card's LGref.
        /// </summary>
        static bool IsThereCardFor(LyokoGuerrier _lg, List<CarteGraph> _listeCGG)
        {
            return _listeCGG.Any(c => c.LGref == _lg);
        }
    }
}
