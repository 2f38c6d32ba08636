/*
 * Handles the voice-modifier console command and its aliases, only while PrgTelephone reports the
 * modifier as plugged. With no argument it asks the current OS's phone program to run CallMvoix.
 * With one argument it toggles the voice legend program or switches the phone to a matching voice.
 * Its boolean result tells whether the command was consumed.
 */
using UnityEngine;
using UnityEngine.UI;
using IFSCL.RealWorld;
using IFSCL.Programs;

namespace IFSCL
{
    public class VoiceModifierCMD
    {
        /// <summary>
        /// Returns true whenever an alias matched, even if only an error message was shown; returns
        /// false when the modifier is unplugged or cutDebut is no alias.
        /// </summary>
        public static bool CheckCMDmultiple(string[] cmdValues, string cutDebut, string cutValeur0)
        {

            if (PrgTelephone.voiceModifierPlugged)
            {
                switch (cutDebut)
                {
                    //------------------------------------------------------------------------------------------VOIX

                    case "modifvoix":
                    case "voix":
                    case "voice":
                    case "voicemodifier":
                    case "voicem":
                    case "mvoix":
                    case "mvoice":
                    case "vmodif":
                    case "modifv":
                        // A single entry in cmdValues only needs the phone procedure; modif_voix
                        // is not checked on this path.
                        if (cmdValues.Length == 1)
                        {
                            if (!GestionnaireProcedures.phone.IsActivated())
                            {
                                GestionnaireProcedures.phone.Msg_pas_init();
                            }
                            else
                                ProgramsF.GetAByOS<PrgTelephone>(Pupitre.GetCurrentlyUsedOS()).CallMvoix(true, false);

                            return true;
                        }
                        else if (cmdValues.Length == 2)
                        {
                            // The two-entry path needs modif_voix activated, separately from the
                            // phone check.
                            if (!GestionnaireProcedures.modif_voix.IsActivated())
                            {
                                GestionnaireProcedures.modif_voix.Msg_pas_init();
                                return true;
                            }

                            // The legend keywords are tested before the voice names, so a voice
                            // named "legend" could never be chosen.
                            if (cutValeur0 == "legende" || cutValeur0 == "legend")
                            {
                                ProgramsF.GetAByClosestOS<EVVANO.Programs.PrgVoiceDoc>().ExecuteOrClose();
                                return true;
                            }
                            else
                            {
                                // The first voice whose base, translated or secondary name equals
                                // the argument wins, so list order settles duplicates.
                                foreach (VoixAppel app in VoixAppel.liste)
                                {
                                    if (cutValeur0 == app.nom ||
                                        cutValeur0 == app.GetTranslatedName() ||
                                        cutValeur0 == app.nomSecondaire)
                                    {
                                        ProgramsF.GetAByOS<PrgTelephone>(Pupitre.GetCurrentlyUsedOS())
                                            .ChangeVoix(app);
                                        return true;
                                    }
                                }
                                // Reached only when no voice name matched.
                                MSG.Aff("voicefalse", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); //commande incorrecte
                            }
                            return true;
                        }
                        else
                            MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); //commande incorrecte
                        return true;
                    default:
                        return false;
                }
            } else                 return false;
        }
    }
}
