/*
 * Keeps an energy balance for one camp and moves energy between that balance and energy needers.
 * SendTo checks the balance, refuses the Jeremie camp's transfers to a knocked-out tower, and
 * otherwise calls Suite, which deducts the amount, hands it to the needer through Recevoir and
 * refreshes the terminal. GetBack puts returned energy back into the balance. Appel_Energie
 * handles a negative Jeremie balance by shutting down needers until the balance is back at zero or
 * above. The constructor registers every provider in a shared static list, and RazALL resets them
 * all and empties that list.
 */
using Beebyte.Obfuscator;
using IFSCL.Programs;
using IFSCL.Save;
using IFSCL.VirtualWorld;
using System.Collections.Generic;
using static DebugLogList;
using static IFSCL.ProgramsF;
using static UnityEngine.Application;
using static UnityEngine.Debug;

namespace IFSCL
{
    public class EnergyProvider
    {
        /// <summary>
        /// Only the Jeremie camp gets tower checks, transmission cleanup and the repair in
        /// Appel_Energie; SetValue and Raz also refresh the terminal only for that camp.
        /// </summary>
        [Rename("")]
        public Camp camp = Camp.NEUTRE;
        [Rename("")]
        public int tauxACTUEL;

        /// <summary>
        /// Holds a reference to every provider built since the last RazALL, because the constructor
        /// adds each one and only RazALL clears the list.
        /// </summary>
        [Skip]
        static List<EnergyProvider> liste = new List<EnergyProvider>();


        public EnergyProvider(Camp _camp)
        {
            camp = _camp;
            liste.Add(this);
        }

        [Skip]
        public bool SendTo(EnergieNeeder eN, int energyValue, bool animTransmission = false, bool forceTakingEnergy = false)
        {
            LogEnergy("needer " + eN.typeDepense + " sent " + energyValue);

            if (isEditor)
            {
                LogEnergy(camp + " taux actuel : " + tauxACTUEL);
            }

            if (HasEnoughEnergy(energyValue))
            {
                if (camp == Camp.JEREMIE && eN.typeDepense == DepensesEnergetiques.tour)
                {
                    if (Tour.GetByUnivID(eN.typeDepenseTOURID).IsKo())
                    {
                        // show the tower K.O.
                        MSG.AffSentence("impoTowerKo", OSTarget.SC, MSGcolor.grey);
                        return false;
                    }
                    else
                    {
                        if (animTransmission)
                        {
                            // Starts the transmission animation toward the needer's tower ID
                            // before the energy is deducted.
                            GetAByOS<PrgEnergieTransm>(OSTarget.SC).SendEnergy(eN.typeDepenseTOURID);
                        }
                        Suite(eN, energyValue);   // forced send and take ENERGY

                        return true;
                    }
                }
                else
                {
                    if (animTransmission)
                    {
                        // The animation is requested with typeDepenseTOURID here as well, even
                        // though this needer is not a tower.
                        GetAByOS<PrgEnergieTransm>(OSTarget.SC).SendEnergy(eN.typeDepenseTOURID);
                    }
                    Suite(eN, energyValue);   // forced send and take ENERGY

                    return true;
                }

            }
            else
            {
                // A failed send shows an anomaly on the SC terminal and may open the
                // energy-management tutorial; the caller only gets false back.
                GetA_SC<PrgEnergieTransm>().CompositeAnomaly(MSG.GetWord("notEnoughEnergy"), "");
                ReadmeOverlay.TryShowTuto(ReadmeCat.manageEnergy, SavedProfileOptions.tutoManageEnergy_DisplayedOnce);
                return false;
            }
        }

        [Skip]
        private void Suite(EnergieNeeder eN, int a)
        {
            // This works out to a. For example, with a balance of 50 and a request of 20, it gives
            // 50 - (50 - 20) = 20. The needer therefore gets the full request, even if the clamp
            // below changes the stored balance.
            int initialTaux = tauxACTUEL - (tauxACTUEL - a);
            tauxACTUEL -= a;
            // The clamp keeps the stored balance from going below zero after the deduction.
            if (tauxACTUEL < 0)
            {
                SetValue(0);
            }

            eN.Recevoir(initialTaux, camp);
            // The refresh here is not limited to the Jeremie camp, unlike in SetValue and Raz.
            GetAByOS<PrgTerminal>(OSTarget.SC).UpdateEnergyDisplay();
        }

        [Skip]
        public bool HasEnoughEnergy(int a)
        {
            return tauxACTUEL >= a;
        }

        [Skip]
        public void SetValue(int a)
        {
            tauxACTUEL = a;

            if (camp == Camp.JEREMIE)
            {
                GetAByOS<PrgTerminal>(OSTarget.SC).UpdateEnergyDisplay();
            }
        }

        [Skip]
        public void Raz()
        {
            tauxACTUEL = 0;

            if (camp == Camp.JEREMIE)
            {
                GetAByOS<PrgTerminal>(OSTarget.SC).UpdateEnergyDisplay();
            }
        }

        [Skip]
        public void GetBack(int a, string typeDepense)
        {
            // A zero or negative amount leaves the balance unchanged, but for the Jeremie camp the
            // extraction and display refresh below still run.
            if (a > 0)
            {
                LogEnergy("<color=green>retour énergie pour " + camp + " d'une valeur de " + a + " " + typeDepense + " camp</color>");

                tauxACTUEL += a;


                if (isEditor)
                {
                    LogEnergy(camp + " taux actuel : " + tauxACTUEL);
                }
            }

            if (camp == Camp.JEREMIE)
            {
                // The spending type is matched by its text here, so only the "tour" and
                // "skidbladnir" returns trigger Extraire.
                if (typeDepense == "tour" || typeDepense == "skidbladnir")
                {
                    GetAByOS<PrgEnergieTransm>(OSTarget.SC).Extraire();
                }

                GetAByOS<PrgTerminal>(OSTarget.SC).UpdateEnergyDisplay();
            }
        }

        [Skip]
        public void Appel_Energie(EnergieNeeder eN)
        {
            // Energy calls are ignored during a restart so that a reset does not shut down
            // needers.
            if (RAZ.restarting)
            {
                LogWarning("appelEnergie ignored as we are doing a raz");
                return;
            }

            if (camp == Camp.JEREMIE)
            {
                if (tauxACTUEL < 0)
                {
                    MSG.Aff("manqueEnergieProgOFF", OSTarget.SC, MSGcolor.blue);
                    PrgAnomaly.ExecuteComposite("manqueEnergieNeeder_appel", OSTarget.SC);

                    // Needers are sacrificed in list order. The balance is checked after
                    // over-vehicles are dematerialised and again after the tower handling, so the
                    // loop stops as soon as enough energy has come back.
                    foreach (EnergieNeeder needer in EnergieNeeder.liste)
                    {
                        if (needer.typeDepense == DepensesEnergetiques.overvehicule)
                        {
                            foreach (OverVehicle overVehicle in OverVehicle.listeOverv)
                            {
                                if (overVehicle.energyProfile == needer)
                                {
                                    overVehicle.Devirtualiser(DematerOriginType.KILL);
                                }
                            }
                        }

                        if (tauxACTUEL >= 0)
                        {
                            break;
                        }

                        if (needer.typeDepense == DepensesEnergetiques.decryptageJournal)
                        {
                            PrgJournalDecrypt journalDecrypt = GetAByOS<PrgJournalDecrypt>(OSTarget.SC);
                            if (journalDecrypt.TDecryptage.IsRunning() && journalDecrypt.tourDecryptage.IsActivatedBy(Camp.JEREMIE))
                            {
                                journalDecrypt.TDecryptage.Stop();
                            }
                        }
                        else
                        {
                            if (needer.typeDepense == DepensesEnergetiques.tour)
                            {
                                LogEnergy(Tour.GetByUnivID(0, null, false).activation.ToString());

                                // A tower activated by Jeremie is deactivated. Any other tower
                                // needer gives its energy back directly.
                                if (Tour.GetByUnivID(needer.typeDepenseTOURID, null, false).IsActivatedBy(Camp.JEREMIE))
                                {
                                    Tour.GetByUnivID(needer.typeDepenseTOURID, null, false).Desactiver(Camp.NEUTRE);
                                }
                                else
                                {
                                    needer.RendreEnergie(true, false);
                                }
                            }

                            if (tauxACTUEL >= 0)
                            {
                                break;
                            }
                        }
                    }
                }

                GetAByOS<PrgTerminal>(OSTarget.SC).UpdateEnergyDisplay();
            }
        }

        [Skip]
        public static void RazALL()
        {
            // While the application is quitting, the per-provider reset and its terminal refresh
            // are skipped. The list is still cleared, so providers built afterwards start a fresh
            // registry.
            if (!VarG.isQuittingApplication)
            {
                foreach (EnergyProvider eP in liste)
                {
                    eP.Raz();
                }
            }

            liste.Clear();
        }

    }
}
