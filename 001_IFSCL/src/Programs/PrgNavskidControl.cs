/*
 * Drives the navskid control windows: each window instance registers itself in a static list, and
 * the instances are bound by list position to the four in-game navskids. Opening goes through
 * TryOpenFor, which brings an already open window to the front or else sets the pilot name and
 * executes it; CanExecute can refuse the opening. Once a window is open, docking, hull/shield and
 * battle events refresh its FNavskidControlPrefab, and those handlers return early while it is
 * closed. The window title joins the navskid name and the pilot name, and the pilot name is
 * cleared when the window closes.
 */
using IFSCL.Save;
using IFSCL.Skid;
using IFSCL.VirtualWorld;
using System.Collections.Generic;
using Translations;

namespace IFSCL.Programs
{
    public class PrgNavskidControl : ProgramsF
    { 
        /// <summary>
        /// An empty value means no pilot is shown, and GetDynamicTitleName then falls back to the
        /// navskid name alone.
        /// </summary>
        public string nomPilote = "";
        //set by setID function

        public FNavskidControlPrefab graph;

        public Navskid link;

        public LyokoGuide guideCible;//navskid driver
        /// <summary>
        /// Set by SetID: the vehicle the guide currently drives if its profile says it is a driver,
        /// otherwise the guide itself.
        /// </summary>
        public LyokoGuide guideCibleOrVehicle;//navskid driver or contained vehicule

        public PrgNavskidControl(params object[] args) : base(args)
        {

        }
        #region Init
        //parametrage de chaque intance de programme (un pour chaque navskid créé dans le jeu)
        public static System.Collections.Generic.List<PrgNavskidControl> liste = new System.Collections.Generic.List<PrgNavskidControl>();
        /// <summary>
        /// After this the list is empty, so instances must register again through Initialisation
        /// before InitNavskids or GetByNavskid index into it.
        /// </summary>
        public static void RazALL()
        {
            liste.Clear();
        }
        /// <summary>
        /// Binding is by registration order: entries 0 to 3 go to navskids P, R, Y and S, so at
        /// least four instances must be registered. Each navskid also gets a reference back to its
        /// program.
        /// </summary>
        public static void InitNavskids()//this bind PrgNavskidControl references to real in-game navskids
        {
            liste[0].link = VarG.navskidP;
            VarG.navskidP.SetProgramsF(liste[0]);

            liste[1].link = VarG.navskidR;
            VarG.navskidR.SetProgramsF(liste[1]);

            liste[2].link = VarG.navskidY;
            VarG.navskidY.SetProgramsF(liste[2]);

            liste[3].link = VarG.navskidS;
            VarG.navskidS.SetProgramsF(liste[3]);
            // Bar colours are refreshed only after every link is set.
            foreach (PrgNavskidControl pr in liste)//but at least let's refresh colo
            {
                pr.graph.SetBarColor();
            }
        }

        //applique aux instances les paramètres de description
        public override void    Initialisation        (FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);

            graph = fenetreGameObject.GetComponent<FNavskidControlPrefab>();
            graph.Init(this);


            // The Contains check keeps a re-initialised instance from being listed twice.
            if (!liste.Contains(this))
                liste.Add(this);
        }
        #endregion

        #region Static
        /// <summary>
        /// Returns true when any window's raw image shows a texture with this name; windows without
        /// a texture are skipped.
        /// </summary>
        public static bool IsNavskidCamNeeded(string _textureName)
        {
            foreach (PrgNavskidControl nc in liste)
            {
                if (nc.graph.rawImage.texture != null && nc.graph.rawImage.texture.name == _textureName)
                                return true;
            }
            return false;

        }

        #endregion





        #region Open/Close Commands

        public static void TryOpenFor(string pilotName, Navskid nv, bool withErrorMessage = true)
        {
            DebugLogList.LogSkid("tryopenNS for" + pilotName);

            if   (GetByNavskid(nv).IsOpen(false))
            {
                GetByNavskid(nv).PushFront(false);
                return;
            }

            PrgNavskidControl nskidC = GetByNavskid(nv);
            nskidC.SetID(pilotName);
            nskidC.Execution(withErrorMessage, false);
        }

        public override bool CanExecute(bool _withErrorMsg = false)
        {
            if (link == null)
                UnityEngine.Debug.LogError(GetFenetre_TranslatedName() + " link is NULL");
            if (link != null && link.IsMater())
                UnityEngine.Debug.Log("this.link.GetTerritoire() " + this.link.linkedLGuide.GetTerritoire());
            // A materialised navskid in a core sector is refused when GetSuperc() reports no shell
            // connection, with an optional grey message.
            if (this.link.IsMater() && this.link.linkedLGuide.GetTerritoire().isCoreSector && !this.link.linkedLGuide.GetSuperc().IsShellConnected())
            {
                UnityEngine.Debug.Log("cancel comCard " + this.link.nom + " opening, no shellConnexion found");
                if (_withErrorMsg) AffSentence("missingCoVirtualShell", MSGcolor.grey);
                return false;
            }
            return base.CanExecute(_withErrorMsg);
        }
        //affiche le programme à l'utilisateur
        public override void    OnOpenStarted         ()
        {
            // Loads the navskid's current driver, sonar, docking, sector, hull/shield, adrift and
            // image state into the display, so a newly opened window does not show old values.
            this.graph.OnDriverUpdate(link.seaDriver);
            graph.UpdateSonarStatus(true);
            OnDockingStatusChange(link.dockedType);
            graph.OnSectorChanged(link.lastRegisteredSector);
            OnHullOrShield_Change(true);
            // When a sea driver exists, its translated name replaces the pilot name set by
            // TryOpenFor.
            if (link.seaDriver != null)
                this.SetID(link.seaDriver.nomTraduit);
            graph.adriftContainer.SetActive(this.graph.linkedAction.link.adriftStatus == AdriftStatus.drifting);
            graph.OnAdriftUpdate(0f);
            graph.UpdateRawImage();
        }
        public override void    OnOpenCall            () {UpdateName();}
        //cache le programme à l'utilisateur
        public override void    OnCloseFinished       () {RazID();
                                                     base.OnCloseFinished();
                                                     graph.UpdateRawImage();}


        /// <summary>
        /// Binding is lazy: if the first entry has no link yet, InitNavskids runs first. A null
        /// navskid logs an error and returns null.
        /// </summary>
        public static PrgNavskidControl GetByNavskid(SeaVehicle _navskid)
        {
            if (_navskid == null)
            {
                UnityEngine.Debug.LogError("GetByNavskid asked for NULL navskid");
                return null;
            }

            if (liste[0].link == null)
                InitNavskids();


        
            foreach (PrgNavskidControl pr in liste)
            {
                
                if (pr.link == _navskid)
                {
                    return pr;
                }

            }
            UnityEngine.Debug.LogError("navskidControl not found for '" + _navskid.GetTranslatedName() + "'");
            // This second pass repeats the search while logging each instance's link for
            // diagnosis, and returns null when nothing matches.
            foreach (PrgNavskidControl pr in liste)
            {
                UnityEngine.Debug.Log("current navskidControl " + pr.GetFenetre_TranslatedName() +" has link:" + pr.link);
                if (pr.link == _navskid)
                {
                    return pr;
                }
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Dematerialising the navskid closes its window.
        /// </summary>
        public void OnNavskidDemater() { this.CloseWin(false); }

        #region Name Label

        public override string GetDynamicTitleName()
        {
            // For example, navskid name "A" and pilot "B" give "A B"; without a link the window's
            // own translated name is used.
            if (this.link != null && nomPilote != "")
                return this.link.GetTranslatedName() + " " + nomPilote;
            else if (link != null)
                return this.link.GetTranslatedName();
            else return GetFenetre_TranslatedName();
           
        }



        /// <summary>
        /// Renames the window object after the pilot and takes the first non-null guide with a
        /// matching name. If none matches, guideCible and guideCibleOrVehicle keep their previous
        /// values.
        /// </summary>
        public void SetID(string _nom)
        {
            nomPilote =  _nom;
            this.fGameObject.name = "F_Navskid_"+ nomPilote;


            //search for guide
            foreach (LyokoGuide guid in LyokoGuide.liste)
            {
                if (guid != null && guid.nom == nomPilote)
                {
                    guideCible = guid;
                    if (guideCible.vehicleProfile.IsDriver())
                                    guideCibleOrVehicle = guideCible.vehicleProfile.current;
                    else
                                    guideCibleOrVehicle = guideCible;
                    break;
                }
            }
            UpdateName();
        }

        public void RazID()
        {
            nomPilote = "";
            UpdateName();
        }
        #endregion

        #region Docking
        public void OnDockingStatusChange(SeaVehicleDockType _dockingType)
        {
            if (!this.IsOpen(false))
                return;
            // Only skidClamp counts as docked; every other dock type shows as undocked.
            if (_dockingType == SeaVehicleDockType.skidClamp)
            {
                graph.SetDock(true);
            }
            else
            {
                graph.SetDock(false);
            }



            graph.OnDockingStatusChange(_dockingType);
        }
        #endregion

        #region HP events

        public void OnHullOrShield_Change(bool direct)
        {
            if (!this.IsOpen(false))
                return;            
            // Both fill amounts are read from the navskid at call time, and direct is passed
            // through unchanged.
            graph.shieldHullDisplay.OnHullOrShield_Change(direct, link.GetHull_Hp_FillAmount(), link.GetShield_Hp_FillAmount());
        }

        //navskid prgram blinks to show damages
        public void OnDamageReceived()
        {
            // Unlike the other handlers, this one fires the animation even when the window is
            // closed.
            graph.animator.SetTrigger("GettingDamages");
        }

        public void OnEnterExitBattle()
        {
            if (!this.IsOpen(false))
                return;
            // Passes false here, whereas opening the window passes true.
            graph.UpdateSonarStatus(false);
        }
        #endregion
    }
}
