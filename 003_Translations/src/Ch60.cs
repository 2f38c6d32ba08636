/*
 * Holds another chapter's lines as a shared singleton table built the same way. The private
 * constructor adds ID-keyed rows through AddRow, and GetRow maps an ID to its index in rowIDs and
 * returns the row at that index in Rows.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Translations {
    
    public sealed class Ch60 : DB {
    
        public List<Row> Rows = new List<Row>();
        public static Ch60 Instance{ get{ return NestedDB.instance;}}
        public List<string> _rowIDs = new List<string>();
        public Row GetRow(string in_RowString)
                {              Row row = null;
                    if(! rowIDs.Contains(in_RowString))
                    {

                        Debug.LogError("\"" + in_RowString + "\" is not a member of the \"Ch60\" IDs enumeration.");
                        return row;
                    }
                    // Missing IDs are logged and return null. A found ID such as
                    // "atThePiano_philippe_001", added third, gives index 2 and returns Rows[2].
                    row = Rows[rowIDs.IndexOf (in_RowString)];

                    return row;
                }

        private Ch60()
                {
                    // The first two rows pass "-" for English and French, and the rest pass empty
                    // strings for every language; all texts are stored exactly as given.
                    AddRow("entrance_taldalor_001", "-", "-", "", "", "", "");
                    AddRow("entrance_flynn_001", "-", "-", "", "", "", "");
                    AddRow("atThePiano_philippe_001", "", "", "", "", "", "");
                    AddRow("atTheDoor_quispe_001", "", "", "", "", "", "");
                    AddRow("atTheBar_pietro_001", "", "", "", "", "", "");
                    AddRow("atTheTable_alan_001", "", "", "", "", "", "");
                    AddRow("onTheLaptop_sergei_001", "", "", "", "", "", "");
                    AddRow("isolatedChair_ludwig_001", "", "", "", "", "", "");

                
                }

            /// <summary>
            /// Appends the ID and its row at the same position in both lists, with no duplicate
            /// check.
            /// </summary>
            public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
            {
                    rowIDs.Add(ID);
                    Rows.Add(new Row (ID, en, fr, it, es, pl, pt));
            }

        public System.Collections.Generic.List<string> rowIDs {
            get {
                return _rowIDs;
            }
            // Assigning a list with a different order or length leaves it out of step with Rows,
            // and GetRow then returns the wrong row or fails.
            set {
                _rowIDs = value;
            }
        }

        /// <summary>
        /// Empties both lists together, so every later GetRow call logs an error until rows are
        /// added again.
        /// </summary>
        public void ClearRows()
        {
            rowIDs.Clear();
            Rows.Clear();
        }

        private class NestedDB {
            /// <summary>
            /// Built once, on the first access to Instance.
            /// </summary>
            internal static readonly Ch60 instance = new Ch60();
        }
    }
    
}
