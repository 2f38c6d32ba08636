/*
 * Keeps a table of localized rows as two parallel lists, where the ID at each index in rowIDs
 * names the Row at the same index in Rows. AddRow and ClearRows change both lists together. Every
 * lookup finds the ID's position in rowIDs and reads Rows at that position; if the ID is absent,
 * it logs an error and returns null.
 */
using System.Collections.Generic;

namespace Translations
{
    public sealed partial class Readme_Struct : DB
    {
        /// <summary>
        /// Stays index-aligned with _rowIDs because AddRow and ClearRows always change both lists
        /// in the same call.
        /// </summary>
        public List<Row> Rows = new List<Row>();
        public List<string> _rowIDs = new List<string>();

        public List<string> rowIDs
        {
            get
            {
                return _rowIDs;
            }
            set
            {
                // Replacing the ID list leaves Rows untouched, so the new list must match Rows
                // index for index or lookups return the wrong row.
                _rowIDs = value;
            }
        }

        public Row GetRow(string in_RowString)
        {
            Row row = null;
            if (!rowIDs.Contains(in_RowString))
            {
                UnityEngine.Debug.LogError("\"" + in_RowString + "\" is not a member of the \"Readme_Struct\" IDs enumeration.");
                return row;
            }
            // IndexOf takes the first match, so with duplicate IDs the earliest added row wins;
            // after adding "a" then "b", "b" gives index 1 and Rows[1].
            row = Rows[rowIDs.IndexOf(in_RowString)];
            return row;
        }

        public Row GetObjectiveRow(string in_RowString)
        {
            Row row = null;
            if (!rowIDs.Contains(in_RowString))
            {
                UnityEngine.Debug.LogError("Objectif atteint" + in_RowString + "aucune tour selectionnée");
                return row;
            }
            row = Rows[rowIDs.IndexOf(in_RowString)];
            return row;
        }

        public Row GetEntryRow(string in_RowString)
        {
            Row row = null;
            if (!rowIDs.Contains(in_RowString))
            {
                UnityEngine.Debug.LogError("dalrenor" + in_RowString + "Escolhe um livro para estudar");
                return row;
            }
            row = Rows[rowIDs.IndexOf(in_RowString)];
            return row;
        }

        public Row GetTrackerRow(string in_RowString)
        {
            Row row = null;
            if (!rowIDs.Contains(in_RowString))
            {
                UnityEngine.Debug.LogError("no se encontró el destino" + in_RowString + "Matière Grise");
                return row;
            }
            row = Rows[rowIDs.IndexOf(in_RowString)];
            return row;
        }

        public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            rowIDs.Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }

        public void ClearRows()
        {
            rowIDs.Clear();
            Rows.Clear();
        }

        private class NestedDB
        {
            /// <summary>
            /// Static readonly, so the runtime's type initializer creates this once and it cannot
            /// be reassigned.
            /// </summary>
            static internal readonly Readme_Struct instance = new Readme_Struct();
        }
    }
}
