/*
 * Holds a fixed table of localized strings for social activities, each keyed by an ID with
 * English, French, Italian, Spanish, Polish and Portuguese text. A single instance is created
 * lazily through a nested holder class, and its constructor fills the table with AddRow. Lookups
 * map an ID to its Row through a parallel ID list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Translations
{
    public sealed class SocialW : DB
    {
        public List<Row> Rows = new List<Row>();
        /// <summary>
        /// Parallel to Rows: the ID at index i names the row at index i, and GetRow depends on that
        /// pairing.
        /// </summary>
        public List<string> _rowIDs = new List<string>();

        public static SocialW Instance
        {
            get
            {
                // The nested class's static field is initialized on first access, so the table is
                // filled once, when Instance is first read.
                return NestedDB.instance;
            }
        }

        public List<string> rowIDs
        {
            get
            {
                return _rowIDs;
            }
            // Assigning a new list here without also changing Rows breaks the index pairing that
            // GetRow relies on.
            set
            {
                _rowIDs = value;
            }
        }

        SocialW()
        {
            AddRow("soccerMatch", "soccer match", "match de foot", "partita di calcio", "partido de fútbol", "mecz piłki nożnej", "jogo de futebol");
            AddRow("soccerMatchDESCR", "-", "-", "-", "-", "-", "");
            AddRow("encourage", "Encourage", "Encourager", "Incoraggia", "Animar", "Przekonaj", "Encorajar");
            AddRow("encourageDESCR", "Increase discretion", "Augmente la discretion", "Aumenta la discrezione", "Aumentar la discreción", "Zwiększa dyskrecję", "Aumentar a discrição");
            AddRow("tacticalHelp", "Tactical help", "Aide tactique", "Aiuto tattico", "Ayuda táctica", "Taktyczna pomoc", "Ajuda tática");
            AddRow("tacticalHelpDESCR", "Ulrich bonus", "Bonus Ulrich", "Bonus Ulrich", "Bonus Ulrich", "Bonus Ulrich'a", "Bónus Ulrich");
            AddRow("observe", "Observe", "Observer", "Osserva", "Observar", "Obserwuj", "Observar");
            AddRow("observeDESCR", "Increase inspiration", "Augmente l'inspiration", "Aumenta l'ispirazione", "Incrementar la inspiración", "Zwiększa inspirację", "Aumentar a inspiração");
            AddRow("socialEntertainment", "Social Entertainment", "Divertissement social", "Evento Sociale", "Entretenimiento social", "Rozrywka towarzyska", "Entretenimento social");
        }
                
        public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            // Duplicate IDs are not rejected; IndexOf returns the first match, so a later
            // duplicate's row can never be returned.
            rowIDs.Add(ID);
            Rows.Add(new Row(ID,en,fr,it,es,pl,pt));
        }

        public Row GetRow(string in_RowString)
        { 
            Row requestedRow = null;
            // An unknown ID logs an error and returns null, so callers must check the result.
            if (!rowIDs.Contains(in_RowString)) { 
                Debug.LogError("\"" + in_RowString + "\" is not a member of the \"" + "SocialW" + "\" IDs enumeration.");
                return requestedRow; 
            }
            // For example, "observe" is the seventh ID added, so it sits at index 6 in both lists.
            requestedRow = Rows[rowIDs.IndexOf(in_RowString)];
            return requestedRow; 
        }

        public void ClearRows()
        {
            // After clearing, every GetRow call logs an error and returns null until rows are
            // added again.
            rowIDs.Clear();
            Rows.Clear();
        }

        private class NestedDB
        {
            internal static readonly SocialW instance = new SocialW();
        }
    }
}
