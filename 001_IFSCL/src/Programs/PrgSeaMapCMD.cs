/*
 * Parses a console command for the digital sea map and dispatches it to the PrgSeaMap instance
 * obtained from ProgramsF. The first token must be one of six aliases, the
 * ProgramsF.IsUsingScOrBranchedLp check must pass and the program must be installed; otherwise
 * false is returned and the command stays unhandled. Token count then picks the action: one
 * toggles the program, two show a recap, list hubs or select a supercomputer, three set a sync
 * source or a one-value route, and four a two-value route. True means the command was consumed.
 */
using System;
using System.Xml.Serialization;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using UnityEngine;
using Pathfinding;
using UnityEngine.Networking;
using UnityEngine.Video;
using UnityEngine.SceneManagement;
using Cinemachine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class PrgSeaMapCMD
    {
        public static bool CheckCMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
        {
            if (cutDebut != "dmap" && cutDebut != "digitalseamap" && cutDebut != "cartemernumerique" && cutDebut != "seamap" && cutDebut != "dsmap" && cutDebut != "smap")
            {
                return false;
            }
            if (!ProgramsF.IsUsingScOrBranchedLp())
            {
                return false;
            }
            PrgSeaMap a_SC = ProgramsF.GetA_SC<PrgSeaMap>();
            if (!a_SC.installed)
            {
                return false;
            }
            // Runs before every other branch, so if OnCmd_MinMax claims the first argument, no
            // other form is tried.
            if (a_SC.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return true;
            }
            if (cmdValues.Length == 1)
            {
                a_SC.ExecuteOrClose();
                return true;
            }
            // Every form with arguments needs the program open; when it is closed, a message is
            // shown and true is still returned.
            if (!a_SC.IsOpen(false))
            {
                GestionnaireProcedures.Msg_pas_init_sansNom();
                return true;
            }
            if (cmdValues.Length == 2)
            {
                switch (cutValeur0)
                {
                    case "recap":
                        a_SC.DisplayRecapInfos();
                        return true;
                    case "world":
                    case "worlds":
                    case "replika":
                    case "replikas":
                    case "hubs":
                    case "hub":
                        a_SC.DisplayHubsInfos();
                        return true;
                    default:
                        // Matching ignores case and skips supercomputers that are undiscovered or
                        // whose status is 0. The first match wins, and no match returns false.
                        foreach (Supercalculateur listedSC in Supercalculateur.listeSc)
                        {
                            if (listedSC.IsDiscovered() && listedSC.GetStatus() != 0 && listedSC.cryptocode.ToLower() == cutValeur0.ToLower())
                            {
                                a_SC.Select_FromCommand(listedSC);
                                return true;
                            }
                        }
                        return false;
                }
            }
            if (cmdValues.Length == 3)
            {
                // An unknown sync source, like an unknown first argument, falls through to the
                // shared return true below.
                if (cutValeur0 == "syncfrom" || cutValeur0 == "synqfrom")
                {
                    if (cutValeur1 == "hyperscan")
                    {
                        a_SC.AskSyncInfoFrom(SyncInfoOrigin.hyperscan);
                        return true;
                    }
                    if (cutValeur1 == "supersonar")
                    {
                        a_SC.AskSyncInfoFrom(SyncInfoOrigin.supersonar);
                        return true;
                    }
                }
                else if (cutValeur0 == "route")
                {
                    if (cutValeur1 == "clear" || cutValeur1 == "reset")
                    {
                        a_SC.ClearRouteCmd();
                    }
                    else if (cutValeur1_isINT)
                    {
                        a_SC.CalculerRoute(cutValeurX1);
                    }
                    else
                    {
                        a_SC.Aff("incorrectValue", MSGcolor.grey);
                    }
                }
                // Any three-token command counts as handled, even when nothing matched.
                return true;
            }
            // Four tokens are only accepted for route, and both values must parse as integers.
            if (cmdValues.Length == 4 && cutValeur0 == "route")
            {
                if (cutValeur1_isINT && cutValeur2_isINT)
                {
                    a_SC.CalculerRoute(cutValeurX1, cutValeurX2);
                }
                else
                {
                    a_SC.Aff("incorrectValue", MSGcolor.grey);
                }
                return true;
            }
            // Five or more tokens, or a four-token command other than route, are reported
            // unhandled.
            return false;
        }
    }
}
