using System;
using System.Collections.Generic;
using System.Linq;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using Unity.Profiling;
using UnityEngine;
using Object = UnityEngine.Object;

namespace IFSCL
{
    /// <summary>
    /// Représente l'état (Camps) dans lesquels les tours et/ou le supercalculateur.
    /// </summary>
    public class Camps
    {
        /// <summary>
        /// Enregistre un nouveau camp.
        /// </summary>
        /// <param name="newName">Nom en anglais (arguments internes)</param>
        /// <param name="setColor_HDR">Couleur HDR visuelle</param>
        /// <param name="setColorMOS_HDR">Couleur HDR en Mono-Scan</param>
        /// <param name="setColorSPS_HDR">Couleur HDR en SUPER-Scan</param>
        /// <param name="setColorSPS_Fresnel">Couleur HDR du cylindre de protection en SUPER-Wall</param>
        /// <param name="setColor_UHD_HDR">Couleur HDR en UHD-Scan</param>
        public void Init(int tauxEnergieInitiale, Camp campEnergieFournisseur, string newName, Color setColor_HDR, Color setColorMOS_HDR, Color setColorSPS_HDR, Color32 setColorSPS_Fresnel, Color setColor_UHD_HDR)
        {
            nom = newName;

            // These two names bypass MSG.GetCharacter and keep their internal name as the
            // displayed name.
            if (nom != "xana" && nom != "taldalor") // On vérifie que le nom ne soit pas xana ou taldalor.
            {
                nomTraduit = MSG.GetCharacter(nom);
            }
            else
            {
                nomTraduit = nom;
            }

            // The provider is built before the initial level is set on it; tauxEnergieInitial
            // keeps that starting level alongside the provider.
            energyProvider = new EnergyProvider(campEnergieFournisseur);
            energyProvider.SetValue(tauxEnergieInitiale);
            tauxEnergieInitial = tauxEnergieInitiale;

            // Registration happens here, so a faction is only visible to GetByName and
            // UpdateTimers after Init has run. Calling Init twice on the same instance goes
            // through AddMany again.
            Camps.liste.AddMany(this);

            towerColorVmap = setColor_HDR;
            towerColorMonoscan = setColorMOS_HDR;
            towerColorSuperscan = setColorSPS_HDR;
            towerColorSuperscanFresnel = setColorSPS_Fresnel;
            towerColorUHD = setColor_UHD_HDR;
        }

        /// <summary>
        /// Liste des camps enregistrés.
        /// </summary>
        public static List<Camps> liste = new List<Camps>();

        //Camps prédéfinis
        public static Xana xana = new Xana(Camp.XANA);
        public static Jeremie jeremie = new Jeremie(Camp.JEREMIE);
        public static Neutre neutre = new Neutre(Camp.NEUTRE);
        public static Taldalor taldalor = new Taldalor(Camp.HOPPER);

        /// <summary>
        /// Get camp by name.
        /// </summary>
        /// <param name="campSearch">Nom du camp dans Camp.</param>
        /// <returns>Le camps trouvé.</returns>
        public static Camps GetByName(Camp campSearch)
        {
            foreach (Camps camp in Camps.liste)
            {
                if (camp.camp == campSearch)
                {
                    return camp;
                }
            }

            // Falls back to the neutral faction whenever no registered faction carries the
            // requested Camp, so callers never receive null.
            return neutre;
        }

        /// <summary>
        /// Nom en anglais (arguments internes)
        /// </summary>
        public string nom;
        /// <summary>
        /// Noms des camps dans la langue actuelle.
        /// </summary>
        public string nomTraduit;
        public EnergyProvider energyProvider;
        public int tauxEnergieInitial;
        public Color towerColorVmap;
        public Color towerColorMonoscan;
        public Color towerColorSuperscan;
        public Color towerColorSuperscanFresnel;
        public Color towerColorUHD;

        /// <summary>
        /// Stays NONE unless set elsewhere; every tower query below filters by this value.
        /// </summary>
        public Camp camp = Camp.NONE;
        public virtual bool HasActivatedTower_Anywhere()
        {
            return Tour.IsThereActiveAnywhere(this.camp);
        }


        public virtual bool HasActivatedTower_But(Supercalculateur _sc)
        {
            return Tour.IsThereActiveBut(this.camp, _sc);
        }

        public virtual bool HasActivatedTower_In(Supercalculateur _sc)
        {
            return Tour.IsThereActiveIn(this.camp, _sc);
        }

        public virtual void ActiverTourFinal(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
        {
            // The base version only reports a critical message and activates nothing; factions
            // that can activate towers override it.
            MSG.AffCriticalInfo("using virtual ActiverTour function");
        }


        //Methodes génériques -----
        public void ActiverTour(int _IDuniv = 0, bool immediat = false, TowerAttackType _forcedTowerAttackType = TowerAttackType.NONE, ProgramsF programOrigin = null)
        {
            // An _IDuniv of 0 is passed straight to Tour.GetByUnivID like any other ID, with
            // canBeNull false.
            ActiverTourFinal(Tour.GetByUnivID(_IDuniv, canBeNull: false), immediat, _forcedTowerAttackType, programOrigin);
        }

        /// <summary>
        /// Disable all towers in "Camp camp".
        /// </summary>
        /// <param name="onlyReplikaOnes">If true, that does not desactivate NPC with Superc default Id as superc.</param>
        public void DisableAllTowers(bool onlyReplikaOnes = false)
        {
            Debug.Log($"DisableAllTowers {this.camp}");
            // Only towers in the active list are visited, and each matching one is set back to the
            // neutral camp.
            foreach (Tour tour in Tour.GetListeToursActives())
            {
                if (onlyReplikaOnes)
                {
                    // With onlyReplikaOnes, a tower must both belong to this faction and sit on a
                    // supercalculateur whose IsReplika() is true.
                    if (tour.activation == this.camp && tour.GetSuperc().IsReplika())
                    {
                        tour.Desactiver(Camp.NEUTRE);
                    }
                }
                else if (tour.activation == camp)
                {
                    tour.Desactiver(Camp.NEUTRE);
                }
            }
        }

        /// <summary>
        /// Liste les tours activées par un certain camp.
        /// </summary>
        public Tour[] GetActivatedTowers()
        {
            List<Tour> res = new List<Tour>();

            // Scans every tower in Tour.liste rather than the active list, using IsActivatedBy as
            // the test. An empty array is returned when none match.
            foreach (Tour _t in Tour.liste)
            {
                if (_t.IsActivatedBy(camp))
                {
                    res.Add(_t);
                }
            }
            return res.ToArray();
        }

        // Timers
        public static void UpdateTimers()
        {
            // Each registered faction gets one UpdateTimer call per pass, in registration order.
            foreach (Camps camp in Camps.liste)
            {
                camp.UpdateTimer();
            }
        }

        /// <summary>
        /// Does nothing by default; factions with timed behaviour override it.
        /// </summary>
        public virtual void UpdateTimer()
        {

        }
    }
}
