using UnityEngine;

using IFSCL.AbstractWorld;
namespace IFSCL.Programs
{
    public class PrgNetHackCMD
    {
        /// <summary>
        /// Description :
        /// - Si l'ordinateur est virtuel :
        /// Ajoute sur la carte l'adresse de relai donnee, si elle est fonctionnelle et pas encore ajoutee.
        /// </summary>
        public static bool CheckCMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut != "nethack")
            { return false; }

            // Is used os the laptop, whose app is read below
            if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.LP) { return false; }

            // Returning false when the app is not installed lets the command be treated as
            // unrecognised.
            if (!ProgramsF.GetA_LP<PrgNetHack>().installed)
            {
                Debug.Log("GMAP NOT INSTALLED ON LP");
                return false;
            }

            //On recupere l'app.
            PrgNetHack app = ProgramsF.GetA_LP<PrgNetHack>();

            // Window size subcommands are tried before anything else, so a size command wins even
            // when the app is closed; returning true here means the input is consumed.
            if (app.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return true; }

            if (cmdValues.Length == 1)//nethack
            {
                app.ExecuteOrClose();
                return true;
            }

            // Every subcommand past this point needs the app open; the failure message still
            // returns true so the command counts as handled.
            if (cmdValues.Length > 1 && !app.IsOpen(true)) { GestionnaireProcedures.Msg_pas_init_sansNom(); return true; }


            if (cmdValues.Length == 2)
            {
                if (cutValeur0 == "locate" || cutValeur0 == "loc") { app.CallLoc(); return true; }

                if (cutValeur0 == "exe") { app.OnCmd_Exe(); return true; }



                //Si cutValeur0 (inscrit en cmd) est un relais :
                if (NetHack3D.instance.allRelayAddresses.Contains(cutValeur0))
                {
                    //si le relay est fonctionel
                    if (NetHack3D.instance.workingRelaysAdresses.Contains(cutValeur0))
                    {
                        //Si le relay a deja ete ajoute
                        //..si true : msg associe et return true
                        if (NetHack3D.instance.addedRelays.Contains(cutValeur0)) { MSG.AffMultiple_OnCurrent(MSG.GetWord("relayAlreadyAdded")); }
                        //.. si false : on l'ajoute et message associé.
                        else
                        {
                            // The message is shown before the relay is added, and only for a
                            // working relay not yet on the map, so adding never repeats.
                            MSG.AffMultiple_OnCurrent(MSG.GetWord("relayXAdded").Replace("[X]", cutValeur0), MSGcolor.blue);
                            app.graph.AddRelay(cutValeur0);
                        }
                    }
                    // sinon : (non fonctionel)                        
                    else { MSG.AffMultiple_OnCurrent(MSG.GetWord("cannotAddRelay").Replace("[X]", cutValeur0), MSGcolor.red); }

                    // Any known relay address ends here as handled, whatever its state.
                    return true;
                }
            }


            // Unknown subcommands and inputs of more than two words fall through as unhandled.
            return false;

        }
    }
}
