/*
 * Stores a fixed set of short message rows, each an ID plus six translated strings, behind a
 * single shared instance. The private constructor fills two lists in step through AddRow, and
 * GetRow maps an ID to its Row by reusing the ID's index in rowIDs as an index into Rows.
 * ClearRows resets both lists together.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Translations
{
    public sealed class Sms : DB
    {
        /// <summary>
        /// Rows are looked up by position, so a list assigned here must match Rows entry for entry.
        /// </summary>
        public List<string> rowIDs
        {
            get { return _rowIDs; }
            set { _rowIDs = value; }
        }

        public List<Row> Rows = new List<Row>();
        public List<string> _rowIDs = new List<string>();

        /// <summary>
        /// Call order fixes the indices: headingToScanners is 0 and connectLpAntenna_Anybody is 9.
        /// </summary>
        Sms()
        {
            AddRow("headingToScanners", "I'm heading to the scanners", "Je me rends aux scanners", "Sto andando agli scanner.", "Voy hacia los escáneres", "Idę do skanerów", "Estou a ir para os scanners");
            AddRow("thanksHereSoon", "Thanks, I'll be there soon", "Merci, je serai bientôt là.", "Grazie, sarò lì a breve.", "Gracias, estaré allí pronto", "Dzięki, Niedługo będę", "Obrigado, estarei aí em breve");
            AddRow("arriveMinutes", "I will arrive in a few minutes", "J'arrive dans deux minutes", "Arrivo fra pochi minuti.", "Llego en unos minutos", "Będę za kilka minut", "Chego daqui a alguns minutos");
            AddRow("holdOnComing", "Hold on I'm coming!", "Tenez bon, j'arrive!", "Aspetta, sto arrivando!", "Aguanta, ¡estoy llegando!", "Czekajcie już idę!", "Espera, estou a chegar!");
            AddRow("thanksLiberation", "Thanks, that was nice to liberate me.", "Merci, c'était sympa de me tirer de là.", "Grazie, per fortuna mi hai liberato.", "Gracias, ha sido muy amable que me liberases.", "Dzięki, że mnie z tego wyciągnąłeś.", "Obrigado, foi ótimo me teres libertado.");
            // The "[X]" token is stored as plain text; nothing in this class replaces it.
            AddRow("thanksName", "Thanks [X]!", "Merci [X] !", "Grazie [X]!", "¡Gracias [X]!", "Dzięki [X]!", "Obrigado [X]!");
            // The four connectLpAntenna rows differ only in their suffix. Each must be requested
            // by its full ID, because GetRow matches exact strings.
            AddRow("connectLpAntenna_Odd", "It's okay Einstein, I plugged in your thingy!", "C'est bon Einstein, j'ai branché ton truc !", "Apposto Einstein, il tuo cosino è collegato!", "¡Está bien, Einstein! ¡Ya he enchufado tu cacharro!", "W porządku Einstein, podłączyłem go!", "Tudo Ok, Einstein! Eu liguei a tua coisinha!");
            AddRow("connectLpAntenna_Yumi", "Laptop connected!", "Ordinateur portable branché !", "Portatile collegato!", "¡Portátil conectado!", "Laptop podłączony!", "Portátil conectado!");
            AddRow("connectLpAntenna_Ulrich", "I think I've plugged in the laptop the right way", "C'est bon, je pense que j'ai bien branché l'ordinateur portable !", "Credo di aver collegato il tuo portatile nel modo giusto.", "Creo que he enchufado el portátil bien.", "Chyba dobrze podłączyłem tego laptopa", "Acho que liguei o portátil da forma correta");
            AddRow("connectLpAntenna_Anybody", "I'm plugging the laptop into the antenna...", "Je connecte l'ordinateur portable à l'antenne...", "Sto collegando il portatile all'antenna...", "Voy a enchufar el portátil a la antena...", "Podłączam laptopa do anteny...", "Estou a ligar o portátil à antena...");
        }

        /// <summary>
        /// No duplicate check is made: a repeated ID adds a row that lookups never reach, since
        /// IndexOf returns the first match.
        /// </summary>
        public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            rowIDs.Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }

        /// <summary>
        /// Example: "thanksName" is found at index 5, so Rows[5] is returned. An unknown ID logs an
        /// error and returns null.
        /// </summary>
        public Row GetRow(string in_RowString)
        {
            Row r = null;
            if (!rowIDs.Contains(in_RowString))
            {
                Debug.LogError("\"" + in_RowString + "\" is not a member of the \"Sms\" IDs enumeration.");
                return r;
            }

            r = Rows[rowIDs.IndexOf(in_RowString)];
            return r;
        }

        /// <summary>
        /// Clears both lists together so they stay aligned; every later GetRow returns null until
        /// rows are added again.
        /// </summary>
        public void ClearRows()
        {
            rowIDs.Clear();
            Rows.Clear();
        }

        /// <summary>
        /// Reading NestedDB.instance on first access runs the constructor once, and every later
        /// read returns that same object.
        /// </summary>
        public static Sms Instance
        {
            get { return NestedDB.instance; }
        }

        private class NestedDB
        {
            internal static readonly Sms instance = new Sms();
        }
    }
}
