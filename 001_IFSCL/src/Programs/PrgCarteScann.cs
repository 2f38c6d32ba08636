/*
 * Shows a scan card window for one warrior, in three kinds: a single transition card, and numbered
 * diffvirt and devirt cards kept in static lists. The constructor picks the kind from the config
 * name in args. Initialisation then registers the card, sets its index and binds the
 * FCarteScannPrefab graph, so it must run before any method that touches graph. SetLG keeps
 * LGselect and the graph's two sub-cards showing the same warrior, and the open and close
 * callbacks reset scanEnded, inChargeSuite and scannedWhenOpen around each display. Static helpers
 * find a card by kind and index, start a fast devirt on the first closed devirt card, and refresh
 * stats on every visible card showing a given warrior.
 */
using System.Collections.Generic;
using UnityEngine;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
    public class PrgCarteScann : ProgramsF
    {
        #region Параметры/переменных/свойства
        //id pr connaitre sa place dans la liste
        public int numero;
        //par exemple si c le scan d'un virt, met la card en devirt après le scan, évite les devirt/rem en continu
        public bool inChargeSuite;
        //Lg utilise pour l'animation de scan, il reste la même meme si le scan fini
        public LyokoGuerrier LGselect;
        //virt/rem en ligne car sinon cela ouvre de suite la window devirt et cela fait une deuxieme animation de window par dessus
        public bool typeDevirtSansTransition = false;
        /// <summary>
        /// Set by ExecuteDevirtFor before opening. OnOpenFinished copies it into scanEnded and
        /// passes it to the graph, and OnCloseFinished clears it.
        /// </summary>
        public bool scannedWhenOpen;
        /// <summary>
        /// False while a scan is pending or the card shows unfilled. True after AffDirectScann or
        /// AffAlreadyScanned, or after opening with scannedWhenOpen set.
        /// </summary>
        public bool scanEnded;
        #endregion
        #region Static and part of Static
        public FCarteScannPrefab graph;
        #endregion
        #region Methods/fonctions
        #region OpenClose
        public override void OnOpenCall()
        {
            base.OnOpenCall();
            graph.anim.enabled = false;
        }
        #endregion

        /// <summary>
        /// Updates both sub-cards together so they never refer to a different warrior than
        /// LGselect. A null warrior is passed straight through.
        /// </summary>
        private void SetLG(LyokoGuerrier _LG)
        {
            LGselect = _LG;
            graph.carteChoixBase.SetLGref(LGselect);
            graph.carteDechargement.SetLGref(LGselect);
        }
        #region Virus charge
        public void ChargeVirt(LyokoGuerrier _LG)
        {
            SetLG(_LG);
            graph.sbCharge.Play("sbCharge_virt", -1, 1f);
            SetLG(_LG);
        }
        public void Devirt(string nom)
        {
            SetLG(LyokoGuerrier.GetByName(nom));
            graph.OnDevirt(LGselect);
        }
        #endregion

        public void Scanner(LyokoGuerrier _LG)
        {
            scanEnded = false;
            SetLG(_LG);
            // Starts the display from fixed values (100, 8, 100, 100, 0, no protection), not the
            // warrior's own stats. UpdateTimerFromLG fills those in later.
            graph.SetCaracs(100, 8, 100, 100, 0, ProtectionType.none);
            graph.OnScanCalled(LGselect);
        }
        public void AffDirectScann(LyokoGuerrier _LG)
        {
            scanEnded = true;
            SetLG(_LG);
            graph.anim.Play("carteGraphVirt_appearDevirt", -1, 0f);
        }

        /// <summary>
        /// Shared by every instance. Since Initialisation sets numero to Count just before adding,
        /// a card's numero equals its index here, which GetSpecific relies on. RazListe empties
        /// both lists.
        /// </summary>
        public static List<PrgCarteScann> listeDevirt = new List<PrgCarteScann>();
        public static List<PrgCarteScann> listeDiffvirt = new List<PrgCarteScann>();
        public CarteScannType carteType;
        /// <summary>
        /// Holds the most recently constructed scanCard instance, which belongs to neither list.
        /// </summary>
        public static PrgCarteScann transCard = null;

        #region overrides
        #region SO
        public PrgCarteScann(params object[] args) : base(args)
        {
            // Any config name other than these three leaves carteType at its default value.
            switch ((ProgramConfigName)(args[ProgramsF.GetNameArgID()]))
            {
                case ProgramConfigName.scanCard:
                    {
                        carteType = CarteScannType.trans;
                        transCard = this;
                        break;
                    }
                case ProgramConfigName.scanCardDiffvirt:
                    {
                        carteType = CarteScannType.diffvirt;
                        break;
                    }
                case ProgramConfigName.scanCardDevirt:
                    {
                        carteType = CarteScannType.devirt;
                        break;
                    }
            }
        }
        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            //dv
            if (carteType == CarteScannType.diffvirt)
            {
                // With two diffvirt cards already registered, a third gets numero 2, and
                // GetSpecific(diffvirt, 2) returns it.
                numero = listeDiffvirt.Count;
                listeDiffvirt.Add(this);
            }
            //dev
            if (carteType == CarteScannType.devirt)
            {
                numero = listeDevirt.Count;
                // This makes every devirt card run Devirt as soon as its opening finishes.
                typeDevirtSansTransition = true;
                listeDevirt.Add(this);
            }
            //trans
            if (carteType == CarteScannType.trans)
            {
                numero = 0;//pour l'animation
            }

            graph = fenetreGameObject.GetComponent<FCarteScannPrefab>();
            // Clears the sub-cards' warrior until SetLG supplies one.
            graph.carteChoixBase.SetLGref(null);
            graph.carteDechargement.SetLGref(null);
            graph.SetRef(this);

            base.Initialisation(fenetreGameObject);
        }
        #endregion

        #region override fonctions  de Program
        public override void OnOpenStarted()
        {
            scanEnded = false;
            graph.OnOpenStarted();
        }
        public override void OnOpenFinished()
        {
            inChargeSuite = false;
            scanEnded = scannedWhenOpen;
            graph.OnOpenFinished(LGselect, scannedWhenOpen);

            if (typeDevirtSansTransition)
            {
                // LGselect must already be set when a devirt card finishes opening, since its
                // character is read here. Devirt then looks the warrior up again by that name.
                Devirt(LGselect.character.ToString());
            }
            if (carteType == CarteScannType.trans)
            {
                // Lets the transition window decide whether the card opens reduced.
                if (GetA_SC<PrgTransition>().graph.ShouldCardBeReduced())
                    Minimiser(false);
            }
            base.OnOpenFinished();
        }
        public override void OnCloseFinished()
        {
            inChargeSuite = false;
            scannedWhenOpen = false;//pour bug graph avec clock
            LGselect = null;//необходимо для обозначения исходнго состояния
            graph.OnCloseFinished();
            base.OnCloseFinished();
        }
        public override void OnClockTimeSkip()
        {
            // Visible diffvirt and devirt cards close on a clock skip. The transition card stays
            // as it is.
            if (IsOpen(false) && carteType != CarteScannType.trans)
            {
                CloseWin(true);
            }
        }
        public override bool CanExecute(bool _withErrorMsg = false)
        {
            // With no warrior selected the card refuses to execute, whatever the base check says.
            if (LGselect == null)
                return false;
            return base.CanExecute(_withErrorMsg);
        }
        #endregion
        #endregion
        #endregion
        #region part of Static
        /// <summary>
        /// With no argument cst is none, which logs an error and returns null. An _id outside the
        /// chosen list makes the List indexer throw.
        /// </summary>
        public static PrgCarteScann GetSpecific(CarteScannType cst = CarteScannType.none, int _id = 0)
        {
            switch (cst)
            {
                case CarteScannType.trans:
                    return transCard;
                case CarteScannType.diffvirt:
                    return listeDiffvirt[_id];
                case CarteScannType.devirt:
                    return listeDevirt[_id];
                default:
                    Debug.LogError("cannot find specific carteScann " + cst.ToString());
                    return null;
            }
        }

        public override void Raz_FromRestart()
        {
            LGselect = null;
            graph.Raz_FromRestart(carteType);
        }

        /// <summary>
        /// Reduces the card when asked and plays the devirt charge clip, but only when the card was
        /// open and not already minimized. Otherwise it restores the card and redraws it as
        /// unscanned.
        /// </summary>
        public void TransitionWindowUpdate(bool _shouldCardBeReduced)
        {
            if (_shouldCardBeReduced)
            {
                if (IsOpen(false) && !IsMinimized())
                {
                    Minimiser(false);
                    graph.sbCharge.Play("sbCharge_devirt", -1, 1f);
                }
            }
            else
            {
                if (IsMinimized()) { Maximiser(false); }
                AffNotFilledBlue();
            }
        }

        public void SetTheParent(GameObject gb)
        {
            if (carteType == CarteScannType.trans)
            {
                fGameObject.transform.SetParent(gb.transform);
            }
        }
        #endregion
        #region transcard
        /// <summary>
        /// Uses only the first closed devirt card. The message is shown even when every devirt card
        /// is open.
        /// </summary>
        public static void ExecuteDevirtFor(LyokoGuerrier LG)
        {
            foreach (PrgCarteScann card in PrgCarteScann.listeDevirt)
            {
                if (card.etat == OpenCloseStatus.Closed)
                {
                    // The reset clears LGselect, so the warrior is set again afterwards. Setting
                    // scannedWhenOpen before Execution makes OnOpenFinished treat the card as
                    // already scanned.
                    card.Raz_FromRestart();
                    card.scannedWhenOpen = true;
                    card.SetLG(LG);
                    card.Execution(true, false);
                    card.ChargeVirt(LG);
                    card.AffDirectScann(LG);
                    break;
                }
            }
            MSG.AffMultiple(MSG.GetWord("fastdevirt") + " " + LG.nomTraduit, OSTarget.SC, MSGcolor.blue);
        }

        #region general
        /// <summary>
        /// Redraws the card as waiting to be scanned for the current LGselect and plays the appear
        /// sound. The overload below sets the warrior first.
        /// </summary>
        public void AffNotFilledBlue()
        {
            Debug.Log("AffNotFilledBlue");
            scanEnded = false;
            graph.AffToScan(LGselect);
            PlayOneShot(BanqueSonore.instance.data.carteScanAppearTransition);
        }
        public void AffNotFilledBlue(LyokoGuerrier andSet)
        {
            Debug.Log("AffNotFilledBlue_AndSet");
            SetLG(andSet);
            scanEnded = false;
            graph.AffToScan(LGselect);
            PlayOneShot(BanqueSonore.instance.data.carteScanAppearTransition);
        }
        public void AffAlreadyScanned()
        {
            scanEnded = true;
            graph.AffAlreadyScanned(LGselect);
        }
        #endregion
        #region timervalue
        /// <summary>
        /// A front warrior shows all zeros, and a virtualized one reads live values from its guide.
        /// Any other warrior shows its last saved PV and AP with fixed 100 values.
        /// </summary>
        public void UpdateTimerFromLG()
        {
            if (LGselect.IsFront())
            {
                graph.SetCaracs(0, 0, 0, 0, 0, ProtectionType.none);
            }
            else if (LGselect.IsVirt())
            {
                graph.SetCaracs(LGselect.GetGuide(true).PV, LGselect.GetGuide(true).battleProfile.AP, LGselect.GetGuide(true).SEA_SHIELD, LGselect.GetGuide(true).HULL, 0, LGselect.GetGuide(true).battleProfile.protection);
            }
            else
            {
                graph.SetCaracs(LGselect.lastSavedPV, LGselect.lastSavedAP, 100, 100, 0, ProtectionType.none);
            }
        }

        /// <summary>
        /// Refreshes only cards that show this warrior and are visible. The transition card is
        /// checked separately because it is in neither list.
        /// </summary>
        public static void OnUpdateLgTimer(LyokoGuerrier _LG)
        {
            foreach (PrgCarteScann card in PrgCarteScann.listeDiffvirt)
            {
                if (card.LGselect == _LG && card.IsVisible())
                {
                    card.UpdateTimerFromLG();
                }
            }
            foreach (PrgCarteScann card in PrgCarteScann.listeDevirt)
            {
                if (card.LGselect == _LG && card.IsVisible())
                {
                    card.UpdateTimerFromLG();
                }
            }
            if (transCard.LGselect == _LG && transCard.IsVisible())
            {
                transCard.UpdateTimerFromLG();
            }
        }
        #endregion

        /// <summary>
        /// Clears every registry, so numbering starts again from 0 for cards initialised
        /// afterwards.
        /// </summary>
        public static void RazListe()
        {
            listeDevirt.Clear();
            listeDiffvirt.Clear();
            transCard = null;
        }
        #endregion
        #region lgref
        /// <summary>
        /// Does nothing when no warrior is selected, so the sub-cards keep whatever reference they
        /// last had.
        /// </summary>
        public void UpdateCurrentCard()
        {
            if (LGselect == null)
                return;
            graph.carteChoixBase.SetLGref(LGselect);
            graph.carteDechargement.SetLGref(LGselect);
        }
        #endregion
    }
}
