/*
 * Interprets the virtual map command typed on the SC console and sends it to the virtual map
 * program or to related programs. CheckMultiple only accepts input on the SC console with one of
 * four keywords, and blocks it while the system launch is recent. It then gives the map program
 * the first chance to handle the input before dispatching on the segment count. One segment
 * toggles the map; two name a target such as a legend, vehicle, territory, warrior, scanned tower,
 * tower access, coordinate display or Carthage place; three or four give a tower number or raw
 * coordinates. LocateScannedTower is the shared step for the three tower scan programs.
 */
using PrgWayTower = EVVANO.Programs.PrgWayTower;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
    /// <summary>Permet d'extraire les commandes relative au terminal virtuel (à l'exception des DEV commandes)</summary>
    public partial class PrgVMapCMD : MonoBehaviour
    {
        /// <summary>la commande est exécutée uniquement si les conditions suivantes sont respectées : 
        /// le pupitre doit être unix,
        /// le premier segment doit être "vmap" "cartev" ou "cartevirtuelle" ou "virtualmap",
        /// comportement sur :
        /// il y a 1 seul segment --> exécute la commande d'éxécution / ferme la carte virtuelle
        /// il y a > 1 segment --> traite la commande selon le nombre de segments et retourne true
        /// </summary>
        public static bool CheckMultiple(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Returning false means the command was not handled here, so any other console or
            // keyword passes through untouched.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC) return false; //cette commande est open uniquement sur le pupitre unix

            //premier segment doit être "vmap" --> "vmap = cartevirtuelle" --> ne peut-être relié à autre chose
            if (cutDebut != "vmap" && cutDebut != "cartev" && cutDebut != "cartevirtuelle" && cutDebut != "virtualmap") return false;

            //si le système vient d'être lancé (StoryConstant "systemLaunchIsRecent") --> anomalie
            if (StoryConstantREF.GetByEnum(StoryConstantType.systemLaunchIsRecent).IsOn())
            {
                // While the launch flag is on, the anomaly replaces the command entirely, and
                // returning true marks the input as consumed.
                PrgAnomaly.ExecuteComposite(AnomalyString.systemLaunchRecent, OSTarget.SC);
                return true;
            }




            // This SC instance of the map program is fetched once and used by every branch below.
            PrgVMap prg = ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC); //on récupère le programme carte virtuelle


            // The map program sees the first argument and the segment count before any parsing
            // here; if it reports the input as handled, nothing else runs.
            if (prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;



            if (cmdValues.Length == 1) //il y a 1 seul segment --> exécute la commande d'éxécution / ferme la carte virtuelle
            {
                // Only closing is refused while vmapCloseLocked is on; if the map is closed,
                // ExecuteOrClose still runs and can open it.
                if (prg.IsOpen(false) && StoryConstantList.GetREF(StoryConstantType.vmapCloseLocked).IsOn()) { prg.Aff("fermetureIndispo", MSGcolor.grey); return true; } //sauf pour ferme qui ne marche plus

                prg.ExecuteOrClose();
                return true; //on ne va pas plus loin
            }


            if (cmdValues.Length >= 2) //il y a au moins 2 segments
            {
                switch (cmdValues.Length) //plusieurs possibilitées en fonction du NOMBRE de segments
                {
                    // Order matters in this case: each word is tested against the earlier branches
                    // first, so the Carthage gate further down only affects words that none of
                    // them matched.
                    case 2:
                        //MODE SMART (2)
                        if (cutValeur0 == "legende" || (cutValeur0 == "legend" && ProgramsF.GetA_SC<PrgLegend>().installed))
                        {
                            if (prg.IsOpen(true)) ProgramsF.GetAByOS<PrgLegend>(OSTarget.SC).ExecuteOrClose();
                            else GestionnaireProcedures.Msg_pas_init_sansNom();
                            return true;
                        }


                        if (cutValeur0 == "skidbladnir" || cutValeur0 == "skid")
                        {
                            // Skidbladnir is only located when it is created or in creation; in
                            // any other status the word falls through to the checks below.
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created || VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
                            {
                                if (VarG.skidbladnir.IsMater()) prg.StartResearch(CRDManager.C("skidbladnir", true));
                                else PrgAnomaly.ExecutionSentence("skidCannotBeLocated", true, OSTarget.SC);
                                return true;
                            }
                        }
                        // A warrior name counts only if that warrior is known from SC; territories
                        // and vehicles need no such flag.
                        if (Territoire.IsATerritoire(cutValeur0, true, true) || OverVehicle.IsOverV(cutValeur0) || (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC))
                        {
                            prg.StartResearch(CRDManager.C(cutValeur0, true)); return true;
                        }



                        // Each scan keyword only matches when its program is installed;
                        // LocateScannedTower always returns true, so the result can be returned
                        // directly.
                        if (cutValeur0 == "tsuperscan" && ProgramsF.GetA_SC<PrgSuperscan>().installed) return LocateScannedTower(ProgramsF.GetA_SC<PrgSuperscan>());
                        if (cutValeur0 == "tmonoscan" && ProgramsF.GetA_SC<PrgMonoscan>().installed) return LocateScannedTower(ProgramsF.GetA_SC<PrgMonoscan>());
                        if (cutValeur0 == "tultrascan" && ProgramsF.GetA_SC<PrgUltrascan>().installed) return LocateScannedTower(ProgramsF.GetA_SC<PrgUltrascan>());


                        if (cutValeur0 == "toweraccess" || cutValeur0 == "towersaccess" || cutValeur0 == "accestours" || cutValeur0 == "accestour")
                        {
                            if (prg.IsOpen(true)) ProgramsF.GetAByOS<PrgWayTower>(OSTarget.SC).ExecuteOrClose();
                            else GestionnaireProcedures.Msg_pas_init_sansNom();
                            return true;
                        }

                        if (cutValeur0 == "crd")
                        {
                            // Showing coordinates needs a displayed territory and an open map, and
                            // is refused in locate mode; any failure gives the generic
                            // not-initialized message.
                            if (prg.displayedTerritoire != null && prg.IsOpen(false) && !prg.locateMode /*aff crd pas possible en locate*/) prg.graph.DisplayCRD();
                            else GestionnaireProcedures.Msg_pas_init_sansNom();
                            return true;
                        }
                        if (cutValeur0 == "printcrd" || cutValeur0 == "imprcrd" || cutValeur0 == "crdimpr")
                        {
                            // Printing uses the same three conditions as the crd display above.
                            if (prg.displayedTerritoire != null && prg.IsOpen(false) && !prg.locateMode /*impr crd pas possible en locate*/) prg.graph.PrintCRD();
                            else GestionnaireProcedures.Msg_pas_init_sansNom();
                            return true;
                        }

                        //CARTHAGE = mode spécial
                        if (!VarG.otherData.carthageDiscovered) { MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); return true; /*si la carthage n'a pas été découverte, on aff l'erreur et ne va pas plus loin*/}
                        // Carthage places are reached only when carthageDiscovered is set; before
                        // that, every unmatched word ends with incorrectValue.
                        switch (cutValeur0)
                        {
                            case "arena":
                            case "elevator":
                            case "elevateur":
                            case "pont":
                            case "bridge":
                            case "core":
                            case "coeur":
                            case "heart":
                            case "garage":
                            case "skidgarage":
                            case "garageskid":
                            case "hangar":
                                // Every Carthage place needs a connected shell; each one starts a
                                // search at its position and then makes the map camera follow the
                                // matching scene object.
                                if (VarG.scLyoko.IsShellConnected()) //si shell connectée
                                {
                                    if (cutValeur0 == "arena")
                                    {
                                        prg.StartResearch(CRDManager.C("carthage", "arena", true));
                                        VmapCam.instance.rtsCam.Follow(VarG.carthageParam.arena.transform, true);
                                    }
                                    else if (cutValeur0 == "elevator" || cutValeur0 == "elevateur")
                                    {
                                        // The elevator is found from the dome elevator's local
                                        // position, while the camera follows the CarthageElement
                                        // in its children.
                                        prg.StartResearch(CRDManager.C("carthage", CarthageAscenseur.ascenseurDome.transform.localPosition, true));
                                        VmapCam.instance.rtsCam.Follow(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, true);

                                    }
                                    else if (cutValeur0 == "pont" || cutValeur0 == "bridge")
                                    {
                                        prg.StartResearch(CRDManager.C("carthage", "domeBridge", true));
                                        VmapCam.instance.rtsCam.Follow(VarG.carthageParam.domeBridge.transform, true);
                                    }
                                    else if (cutValeur0 == "core" || cutValeur0 == "coeur" || cutValeur0 == "heart")
                                    {
                                        // The core uses a fixed vector instead of a named element,
                                        // and the camera follows the core plane.
                                        prg.StartResearch(CRDManager.C("carthage", new Vector3(0, -168, 0), true));
                                        VmapCam.instance.rtsCam.Follow(VarG.carthageParam.corePlane.transform, true);
                                    }

                                    else if (cutValeur0 == "garage" || cutValeur0 == "skidgarage" || cutValeur0 == "garageskid" || cutValeur0 == "hangar")
                                    {
                                        // The garage needs status created only, unlike Skidbladnir
                                        // above, which also accepts inCreation.
                                        if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.created)
                                        {
                                            prg.StartResearch(CRDManager.C("carthage", "garageSkid", true));
                                            VmapCam.instance.rtsCam.Follow(VarG.carthageParam.garageSkid.transform, true);
                                        }
                                        else PrgAnomaly.ExecuteComposite(MSG.GetWord("garageSkid"), MSG.GetWord("indispo"), OSTarget.SC);
                                    }
                                }
                                else PrgAnomaly.ExecuteComposite(MSG.GetAnomaly("shellNotConnected"), "", OSTarget.SC);
                                return true;
                            // Any other word in Carthage mode is reported as an incorrect value.
                            default: MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); return true;
                        }



                    // Three segments: when both arguments are integers, they become x and z on the
                    // displayed territory with y set to 0, so "vmap 12 40" searches at (12, 0,
                    // 40).
                    case 3:
                        //mode coord brut
                        if (cutValeur0_isINT && cutValeur1_isINT)
                        {
                            Debug.Log("is raw coordinates");
                            // Raw coordinates need a displayed territory; without one, a
                            // coordinate error anomaly is shown.
                            if (prg.displayedTerritoire != null) prg.StartResearch(CRDManager.C(prg.displayedTerritoire, new Vector3(cutValeurX0, 0, cutValeurX1), true));
                            else PrgAnomaly.ExecuteComposite(MSG.GetWord("erreurCoord") + " " + MSG.GetWord("valuesError"), OSTarget.SC);
                        }
                        //mode position tour
                        else if (Territoire.IsATerritoire(cutValeur0, true, true) && cutValeur1_isINT)
                        {
                            // Tower numbers are 1-based: with 3 towers, 1 to 3 are accepted, while
                            // 0 and 4 are rejected as incorrect values.
                            if (cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0) { MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); return true; }

                            Debug.Log("is a tower " + cutValeur1);
                            prg.StartResearch(CRDManager.C(cutValeur0, cutValeurX1, true));
                        }
                        else MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);

                        break;

                    case 4:
                        // Four segments: territory name, x and z, so "<territory> 10 20" searches
                        // at (10, 0, 20) on that territory, whether or not it is displayed.
                        if (Territoire.IsATerritoire(cutValeur0, true, true) && cutValeur1_isINT && cutValeur2_isINT) //cartev territoire X X
                        {
                            Debug.Log("is raw coordinates + sector");
                            prg.StartResearch(CRDManager.C(Territoire.GetByName(cutValeur0), new Vector3(cutValeurX1, 0, cutValeurX2), true));
                        }
                        else MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                        break;
                }

                // Any count of two or more returns true, including counts above four, which match
                // no case and do nothing.
                return true;
            }

            // Reached only when cmdValues is empty.
            return false;
        }

        /// <summary>
        /// Asks the given scan program to show its scanned tower on the map, but only if the
        /// program is open; otherwise it prints the generic not-initialized message.
        /// </summary>
        internal static bool LocateScannedTower(Generic_PrgTowerscan prg)
        {
            if (prg.IsOpen(true))
            {
                prg.LocateScannedTower_OnVmap();
            }
            else
                GestionnaireProcedures.Msg_pas_init_sansNom();
            return true;
        }
    }
}
