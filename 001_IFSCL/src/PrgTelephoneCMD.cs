/*
 * Handles the console "telephone" command and its "phone" and "téléfono" aliases, returning true
 * when it consumed the input so the caller can stop looking for another handler. A Story-mode lock
 * is checked first. With no argument it opens or closes the phone program. With one argument it
 * needs the phone procedure activated, then dials a number directly, opens the voice modifier for
 * its keywords, or dials the phone number of a named, available character.
 */
using UnityEngine;
using UnityEngine.UI;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.UI;

namespace IFSCL
{
    public class PrgTelephoneCMD : MonoBehaviour
    {
        /// <summary>
        /// cmdValues holds the whole split command, so a length of 1 means no argument; cutValeur0
        /// is that argument, and when cutValeur0_isINT is true it goes straight to the dialer.
        /// </summary>
        public static bool CheckCMDmultiple(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT)
        {
            if (cutDebut == "telephone" || cutDebut == "phone" || cutDebut == "téléfono")
            {
                PrgTelephone A10 = ProgramsF.GetAByOS<PrgTelephone>(Pupitre.GetCurrentlyUsedOS());
                //story
                if (VarG.gameMode == GameMode.Story && StoryConstantList.GetREF(StoryConstantType.prgPhoneLocked).IsOn())
                {
                    BubbleThoughtManager.Call(BubbleT.iCannotUseThatNow, "", "");
                    return true;
                }
                //command
                else if (cmdValues.Length == 1)
                {
                    A10.ExecuteOrClose();
                    return true;
                }
                else if (cmdValues.Length == 2)
                {
                    // Dialing, the voice modifier and name lookup all need the phone procedure
                    // activated; otherwise only its not-initialized message is shown.
                    if (!GestionnaireProcedures.phone.IsActivated())
                    {
                        GestionnaireProcedures.phone.Msg_pas_init();
                        return true;
                    }
                    else if (cutValeur0_isINT == true)
                    {
                        A10.AutoComposer(cutValeur0);
                        return true;
                    }
                    switch (cutValeur0)
                    {
                        case "vmodif":
                        case "mvoice":
                        case "voicem":
                        case "voice":
                        case "voicemodifier":
                        case "mvoix":
                        case "voix":
                        case "modifvoix":
                        case "modifv":
                            // voiceModifierPlugged is static, so every OS's phone sees the same
                            // plug state.
                            if (PrgTelephone.voiceModifierPlugged)
                                A10.CallMvoix(true, false);
                            else MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            return true;
                    }
                    foreach (LyokoGuerrier LG in LyokoGuerrier.listeLG)
                    {
                        // Aelita is skipped unless aelitaBoundToEarth is true.
                        if (LG != VarG.aelita || LyokoGuerrierUtils.aelitaBoundToEarth == true)
                        {
                            // The typed name must match the character's enum name exactly; taldalor
                            // and waldo can never be called this way.
                            if (LG.character.ToString() == cutValeur0
                                && LG.character != CharacterBase.taldalor
                                && LG.character != CharacterBase.waldo
                                && LG.IsAvailableForCall() == true)
                            {
                                // A character whose telephoneNumInt is 5 is dialed as "05".
                                A10.AutoComposer("0" + LG.telephoneNumInt.ToString());
                                return true;
                            }
                        }
                    }
                    MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                    return true;
                }
            }
            // Reached for any other command word, and for the phone command with two or more
            // arguments.
            return false;
        }
    }


}
