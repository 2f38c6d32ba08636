using IFSCL.Programs;
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL
{
    /// <summary>
    /// The message lines of MSG: the Aff family prints a line, in a colour, to the terminal of the
    /// console that the caller names, through the terminal's own AddHistory (newest line on top).
    /// </summary>
    public static partial class MSG
    {
        #region Message lines
        /// <summary>Prints an already translated text, in the colour, to the terminal of the console named.</summary>
        public static void AffMultiple(string translatedText, OSTarget os, MSGcolor color = MSGcolor.blue)
        {
            string line = "<color=" + GetColorHex(color) + ">" + translatedText + "</color>";
            Pupitre console = Pupitre.GetByOS(os);
            if (console == null)
            {
                Debug.LogWarning("no console for " + os + " to show: " + translatedText);
                return;
            }
            PrgTerminal terminal = ProgramsF.GetAByOS<PrgTerminal>(os);
            if (terminal == null || terminal.graph == null)
            {
                Debug.LogWarning("no terminal on " + os + " to show: " + translatedText);
                return;
            }
            terminal.graph.AddHistory(line);
        }

        /// <summary>Prints the word of the key (table Words).</summary>
        public static void Aff(string wordKey, OSTarget os, MSGcolor color = MSGcolor.blue)
        {
            AffMultiple(GetWord(wordKey), os, color);
        }

        /// <summary>Prints the sentence of the key (table Sentences).</summary>
        public static void AffSentence(string sentenceKey, OSTarget os, MSGcolor color = MSGcolor.blue)
        {
            AffMultiple(GetSentence(sentenceKey), os, color);
        }

        /// <summary>
        /// Prints on the console in use; a caller that names its own console as well gets the line
        /// there too when it is another one (as ProgramsF.Aff does for a window shown elsewhere).
        /// </summary>
        public static void AffMultiple_OnCurrent(string translatedText, MSGcolor color = MSGcolor.blue, OSTarget alsoOn = default(OSTarget))
        {
            OSTarget current = Pupitre.GetCurrentlyUsedOS();
            if (!alsoOn.Equals(default(OSTarget)) && !alsoOn.Equals(current))
            {
                AffMultiple(translatedText, alsoOn, color);
            }
            AffMultiple(translatedText, current, color);
        }

        public static void Aff_OnCurrent(string wordKey, MSGcolor color = MSGcolor.blue)
        {
            Aff(wordKey, Pupitre.GetCurrentlyUsedOS(), color);
        }

        public static void AffSentence_OnCurrent(string sentenceKey, MSGcolor color = MSGcolor.blue)
        {
            AffSentence(sentenceKey, Pupitre.GetCurrentlyUsedOS(), color);
        }

        /// <summary>A window already open: "name: opened", or "opened" alone for no name.</summary>
        public static void AffDejaOuvert(string translatedName, OSTarget os, MSGcolor color = MSGcolor.blue)
        {
            string name = string.IsNullOrEmpty(translatedName) ? "" : translatedName + VarG.twoPoints;
            AffMultiple(name + GetWord("opened"), os, color);
        }

        /// <summary>Something already set up: "text: initialized".</summary>
        public static void AffDejaInit(string translatedText, OSTarget os, MSGcolor color = MSGcolor.blue)
        {
            AffMultiple(translatedText + VarG.twoPoints + GetWord("init"), os, color);
        }

        /// <summary>AffCriticalInfo's line for the player, in red on the console in use.</summary>
        static partial void ShowCriticalInfo(string message)
        {
            AffMultiple_OnCurrent(message, MSGcolor.red);
        }
        #endregion
    }
}
