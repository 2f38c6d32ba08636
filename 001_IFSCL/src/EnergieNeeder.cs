/*
 * Tracks how much energy each camp has committed to one consumer (a tower, scanner, drain,
 * territory or other spending type), as a four-slot tally indexed by the Camp value. Each new
 * instance registers itself in a shared static list, and RazALL zeroes every registered tally
 * before emptying that list. Recevoir adds to a camp's slot and, for towers, makes the tower
 * re-check who controls it. The dominant and minor camps are recomputed from the tally on each
 * query. RendreEnergie and RendreEnergieCamp hand amounts back to each camp's energyProvider and
 * zero the returned slots.
 */
using System.Collections.Generic;
using System.Collections.Generic;
using UnityEngine;
using IFSCL.VirtualWorld;


namespace IFSCL
{
    public class EnergieNeeder
    {
        public Depense typeDepense;
        public int typeDepenseTOURID = 0;
        public string typeDepenseAddString = "";

        /// <summary>
        /// Shared registry filled by the constructor and emptied by RazALL.
        /// </summary>
        public static List<EnergieNeeder> liste = new List<EnergieNeeder>();
        /// <summary>
        /// One entry per camp, addressed by (int)Camp; the constructor and Raz both leave exactly
        /// four zeroed entries.
        /// </summary>
        public List<int> listeTAUX = new List<int>();
        public ProgramsF classeParente = null;

        public string GetName()
        {
            if (typeDepense == DepensesEnergetiques.tour || typeDepense == DepensesEnergetiques.scanner)
            {
                // Towers and scanners are named by their numeric ID, so tower 3 reads as the
                // translated name followed by " 3".
                return typeDepense.GetTranslatedName() + " " + typeDepenseTOURID;
            }
            else if (typeDepense == DepensesEnergetiques.drain)
            {
                return MeduseFonctions.GetPreciseDrainName();
            }
            else if (typeDepense == DepensesEnergetiques.territoireMain || typeDepense == DepensesEnergetiques.territoireSurface)
            {
                return "t. " + typeDepenseAddString;
            }
            else
            {
                return typeDepense.GetTranslatedName() + " " + typeDepenseAddString;
            }
        }

        public static void RazALL()
        {
            foreach (EnergieNeeder a in liste)    //suppr valeurs des camps avant de liberer
            {
                a.Raz();
            }
            // After the loop, instances still referenced elsewhere hold zeroed tallies but are no
            // longer in the registry.
            liste.Clear();
        }

        public int GetCamp_energie(Camp _camp)
        {
            // There is no range check: a camp whose int value is 4 or more throws.
            return listeTAUX[(int)_camp];
        }

        public int GetEnergieTotale()
        {
            int counter = 0;
            foreach (int i in listeTAUX)
            {
                counter += i;
            }
            return counter;
        }

        public EnergieNeeder(Depense _needer, int parametreAdditionelint = 0, string parametreAdditionelSTRING = "")
        {
            listeTAUX.AddMany(new int[4]);
            typeDepense = _needer;
            typeDepenseTOURID = parametreAdditionelint;
            typeDepenseAddString = parametreAdditionelSTRING;
            liste.Add(this);
        }

        public Camp GetCampDominant()
        {
            Camp resultat = Camp.XANA;
            int valeurMax = 0;
            for (int i = 0; i < listeTAUX.Count; i++)
            {
                // The comparison is >=, so a tie goes to the higher index; for a tally {5,5,0,0}
                // the result is (Camp)1.
                if (listeTAUX[i] >= valeurMax)
                {
                    valeurMax = listeTAUX[i];
                    resultat = (Camp)i;
                }
            }
            // An all-zero tally, as on a fresh instance, reports NEUTRE rather than the last index
            // visited.
            if (valeurMax == 0)
            {
                resultat = Camp.NEUTRE;
            }
            return resultat;
        }

        public void Recevoir(int tauxRecu, Camp camp)
        {
            DebugLogList.LogEnergy("energie recue pour " + typeDepense + " / taux: " + tauxRecu + ", de la part de: " + Camps.GetByName(camp).nomTraduit);
            listeTAUX[(int)camp] += tauxRecu;
            if (typeDepense == DepensesEnergetiques.tour)
            {
                // The tower is looked up by typeDepenseTOURID after every deposit.
                Tour.GetByUnivID(typeDepenseTOURID).TestPriseDeControle();
            }
        }

        public void Raz()
        {
            // The amounts are discarded here and not returned to any energyProvider.
            listeTAUX.Clear();
            listeTAUX.AddMany(new int[4]);
        }

        public Camp GetCampMineur()
        {
            Camp resultat = Camp.NEUTRE;
            int valeurMax = 0;
            for (int i = 0; i < listeTAUX.Count; i++)
            {
                // This skips the dominant camp and empty slots, and ties go to the higher index.
                // For {2,5,3,0}, the dominant camp is 1, so slot 0 is taken first and then
                // replaced by slot 2. If only one camp holds energy, the result stays NEUTRE.
                if (i != (int)GetCampDominant() && listeTAUX[i] > 0 && listeTAUX[i] >= valeurMax)
                {
                    valeurMax = listeTAUX[i];
                    resultat = (Camp)i;
                }
            }
            return resultat;
        }

        public Camp GetCampDominant_name()
        {
            return GetCampDominant();
        }

        public Camp GetCampMineur_name()
        {
            return GetCampMineur();
        }

        public int GetCampMineur_energie()
        {
            // When there is no minor camp, this reads the NEUTRE slot.
            return listeTAUX[(int)GetCampMineur()];
        }

        public int GetCampDominant_energie()
        {
            return listeTAUX[(int)GetCampDominant()];
        }

        public int GetTauxByName(Camp a)
        {
            // Only these four camps are mapped; any other camp reads slot 0.
            int heatIndex = 0;
            if (a == Camp.XANA)
            {
                heatIndex = 0;
            }
            else if (a == Camp.JEREMIE)
            {
                heatIndex = 1;
            }
            else if (a == Camp.NEUTRE)
            {
                heatIndex = 2;
            }
            else if (a == Camp.HOPPER)
            {
                heatIndex = 3;
            }
            return listeTAUX[heatIndex];
        }

        public void RendreEnergie(bool pourCampMineurs = true, bool pourCampMajeur = true)
        {
            // Nothing is handed back while the application is quitting.
            if (VarG.isQuittingApplication)
                return;
            DebugLogList.LogEnergy("rendreEnergie//////" + GetName());
            // The loop is bounded by Camps.liste.Count rather than by the tally size.
            for (int i = 0; i < Camps.liste.Count; i++)
            {
                int reste = 0;
                reste = listeTAUX[i];
                if (reste > 0)
                {
                    // With both flags set, every positive slot is returned and zeroed.
                    if (pourCampMineurs && pourCampMajeur)
                    {
                        Camps.GetByName((Camp)i).energyProvider.GetBack(reste, GetName());
                        listeTAUX[i] = 0;
                    }
                    else
                    {
                        if (pourCampMineurs)
                        {
                            // Minor and dominant camps are recomputed against the current tally,
                            // which changes as earlier iterations zero slots.
                            if ((int)GetCampMineur() == i)
                            {
                                // A camp that is both minor and dominant is left for the dominant
                                // branch.
                                if (GetCampMineur() != GetCampDominant())
                                {
                                    Camps.GetByName((Camp)i).energyProvider.GetBack(reste, GetName());
                                    listeTAUX[i] = 0;
                                }
                            }
                        }
                        if (pourCampMajeur)
                        {
                            if ((int)GetCampDominant() == i)
                            {
                                Camps.GetByName((Camp)i).energyProvider.GetBack(reste, GetName());
                                listeTAUX[i] = 0;
                            }
                        }
                        // This log reports slots 0, 1 and 3 only.
                        DebugLogList.LogEnergy("retourGENERAL_energieNeeder" + GetName() + " // xana" + listeTAUX[0].ToString() + "jeremie" + listeTAUX[1].ToString() + "neutre" + listeTAUX[3].ToString());
                    }
                }
            }
            if (typeDepense == DepensesEnergetiques.tour)
            {
                // Once the minor camp holds nothing, the tower's takeover effect is switched off.
                if (listeTAUX[(int)GetCampMineur()] == 0)
                {
                    Tour.GetByUnivID(typeDepenseTOURID, null).takingControlBlipVFX = false;
                }
            }

        }


        public void RendreEnergieCamp(Camp _camp)
        {
            Debug.Log("rendreEnergie_parCamp//////" + GetName());
            int reste = listeTAUX[(int)_camp];
            // The slot is zeroed before the tower check below, so that check sees the updated
            // tally.
            listeTAUX[(int)_camp] = 0;
            if (reste > 0)
            {
                if (typeDepense == DepensesEnergetiques.tour)
                {
                    if (listeTAUX[(int)GetCampMineur()] == 0)
                    {
                        Tour.GetByUnivID(typeDepenseTOURID, null).takingControlBlipVFX = false;
                    }
                }
                // The energyProvider is only called when the slot held a positive amount.
                Camps.GetByName(_camp).energyProvider.GetBack(reste, GetName());
            }
        }
    }
}
