/*
 * A singleton table of dialogue lines, each stored as a Row built from an ID and six text strings
 * whose parameters are named en, fr, it, es, pl and pt. The private constructor fills the table
 * once, with one AddRow call per line. Callers reach the table through Instance and fetch a line
 * with GetRow. The ID list and the Row list are parallel, so the ID at position n belongs to the
 * Row at position n.
 */
using System.Collections.Generic;
using Translations;
using UnityEngine;

namespace Translations
{
    public sealed class Ch50 : DB
    {
        /// <summary>
        /// Holds one Row per AddRow call, in the same order and at the same index as the matching
        /// ID in _rowIDs.
        /// </summary>
        public List<Row> Rows = new List<Row>();

        /// <summary>
        /// GetRow finds a Row by the index of its ID in this list, so anything that edits or
        /// replaces this list must make the same change to Rows.
        /// </summary>
        public List<string> _rowIDs = new List<string>();

        /// <summary>
        /// Only NestedDB can call this constructor. Rows are added in listed order, so
        /// "sorryBeard_taldalor_001" is at index 0 and "comeOn_taldalor_neverForget_001" is at
        /// index 13.
        /// </summary>
        private Ch50()
        {
            AddRow("sorryBeard_taldalor_001", "Good morning! Sorry for the beard…", "Bonjour! Désolé pour la barbe…", "", "-", "", "");
            AddRow("sorryBeard_taldalor_002", "Still no time to shave it!", "Ah ah! Toujours pas le temps de la raser!", "", "", "", "");
            AddRow("sorryBeard_taldalor_003", "I know you’re used to this excuse, I’ve been using it for years now...", "Je sais que tu es habitué à cette excuse ça fait des années que je l’utilise...", "", "", "", "");
            AddRow("sorryBeard_taldalor_004", "But this is gonna change…", "Mais c’est sur le point de changer.", "", "", "", "");
            AddRow("sorryBeard_taldalor_005", "This is the final day.", "C’est notre dernier jour.", "", "", "", "");
            AddRow("sorryBeard_taldalor_006", "I’m going to upload the latest version of Xana in your core, and virtualize myself.", "Je vais installer la dernière version de Xana dans ta mémoire, et me virtualiser.", "", "", "", "");
            AddRow("comeOn_taldalor_comeOn_001", "Come on!", "Suis-moi !", "Andiamo!", "¡Ven conmigo!", "Chodź!", "Vamos!");
            AddRow("comeOn_taldalor_weAreGoing_001", "We're going into a world without danger,\nwhere we'll be safe, you and I. Forever.", "On va dans un monde sans danger,\noù l'on sera en sécurité, toi et moi. Pour toujours.", "Stiamo andando verso un mondo senza pericolo, dove saremo al sicuro, tu ed io. Per sempre.", "Vamos a entrar en un mundo sin peligro,\ndonde estaremos seguros tú y yo. Para siempre.", "Idziemy do świata, w którym będziemy bezpieczni, ty i ja. Na zawsze.", "Vamos para um lugar onde um lugar onde estaremos seguros, tu e eu. Para sempre.");
            AddRow("comeOn_taldalor_seeYouIn_001", "See you in a minute honey...", "À tout de suite mon trésor...", "Ci vediamo tra un minuto, tesoro...", "Te veo en un minuto cariño...", "Do zobaczenia za minutkę skarbie...", "Vemo-nos em um minuto, querida...");
            AddRow("comeOn_taldalor_ohNoRun_001", "Oh no! Run Aelita, run!", "Oh non ! Sauve toi Aelita !", "Oh no! Corri Aelita, corri!", "¡Oh, no! ¡Corre Aelita, corre!", "O nie! Biegnij Aelita, biegnij!", "Oh não! Corre Aelita, corre!");
            AddRow("comeOn_taldalor_whateverYouDo_001", "Whatever you do, don't leave this tower.", "Quoi que tu fasses, ne sors pas de cette tour!", "Qualunque cosa tu faccia, non lasciare questa torre.", "Hagas lo que hagas, ¡no salgas de esta torre.", "Cokolwiek się zdarzy, nie wychodź\u00A0z tej wieży.", "O que quer que faças, não saias desta torre.");
            AddRow("comeOn_taldalor_itsAllOver_001", "It's all over Aelita. Xana's too powerful. ", "C'est terminé Aelita. Xana est trop puissant. ", "È tutto finito, Aelita. Xana è troppo potente.", "Se acabó Aelita. XANA es demasiado poderoso. ", "To już\u00A0koniec Aelito. Xana jest zbyt potężny.", "É o fim Aelita. XANA tem muito poder.");
            AddRow("comeOn_taldalor_itsAllOver_002", "He's become threat to all mankind.\nI've got to shut the supercomputer down.", "Il est devenu une menace pour l'humanité.\nJe dois éteindre le supercalculateur.", "È diventato una minaccia per il genere umano.\nDovrò spegnere il SuperComputer.", "Se ha convertido en un peligro para toda la humanidad.\nVoy a tener que apagar el superordenador.", "Jest zagrożeniem dla całej ludzkości.\nBędę musiał wyłączyć superkomputer.", "Ele se tornou uma ameaça para toda a humanidade.\nEu tenho que desligar o supercomputador.");
            AddRow("comeOn_taldalor_neverForget_001", "You must never forget me!\nNever forget Aelita...", "Tu ne dois pas m'oublier!\nN'oublie jamais Aelita...", "Non devi dimenticarmi!\nMai dimenticare, Aelita...", "¡No debes olvidarme nunca!\nNunca me olvides Aelita...", "Nie wolno ci o mnie zapomnieć!\nNigdy nie zapomnij Aelito...", "Você nunca deve me esquecer!\nNunca se esqueça Aelita...");
        }

        /// <summary>
        /// Returns the single table held by NestedDB, which is built no later than the first read
        /// of this property.
        /// </summary>
        public static Ch50 Instance
        {
            get
            {
                return NestedDB.instance;
            }
        }

        /// <summary>
        /// Appends the ID and its Row at the same index. Duplicate IDs are not checked, so for a
        /// repeated ID GetRow returns only the first row, because IndexOf stops at the first match.
        /// </summary>
        public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            rowIDs.Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }

        /// <summary>
        /// Makes two linear scans, first Contains and then IndexOf. For example,
        /// "comeOn_taldalor_comeOn_001" is at index 6, so Rows[6] is returned. An unknown ID logs
        /// an error through Unity's Debug.LogError and returns null, so callers must check for
        /// null.
        /// </summary>
        public Row GetRow(string in_RowString)
        {
            Row result = null;
            if (!rowIDs.Contains(in_RowString))
            {
                Debug.LogError("\"" + in_RowString + "\" is not a member of the \"Ch50\" IDs enumeration.");
            }
            else
            {
                result = Rows[rowIDs.IndexOf(in_RowString)];
            }
            return result;
        }

        /// <summary>
        /// Both lists are cleared together to keep them aligned. After this, every GetRow call logs
        /// an error and returns null until rows are added again.
        /// </summary>
        public void ClearRows()
        {
            rowIDs.Clear();
            Rows.Clear();
        }

        /// <summary>
        /// AddRow, GetRow and ClearRows all reach the ID list through this property rather than
        /// through the field.
        /// </summary>
        public List<string> rowIDs
        {
            get { return _rowIDs; }
            set { _rowIDs = value; }
        }

        /// <summary>
        /// NestedDB is nested inside Ch50, so it can call the private constructor.
        /// </summary>
        private class NestedDB
        {
            public NestedDB()
            {
            }

            /// <summary>
            /// Static readonly, so the runtime sets it once during type initialization, and nothing
            /// can reassign it afterward.
            /// </summary>
            internal static readonly Ch50 instance = new Ch50();
        }
    }
}
