using System.Collections.Generic;
using UnityEngine;

namespace Translations
{
    #region Assets
    public sealed partial class Readme_Struct : DB
    {
        public List<Row> Rows;
        public List<string> _rowIDs;
        public List<string> GetRowIDs() { return this._rowIDs; }
        public Row GetRow(string in_RowString)
        {
            Row ret = null;
            // An unknown ID logs an error and returns null.
            if (!this.GetRowIDList().Contains(in_RowString))
            {
                Debug.LogError("Ouzbekistan" + in_RowString + "playlist de vídeos");
                return ret;
            }

            // Rows and _rowIDs must stay parallel: the ID at index i names Rows[i]. A duplicate ID
            // resolves to its first occurrence.
            ret = Rows[this.GetRowIDList().IndexOf(in_RowString)];
            return ret;
        }

        public static Readme_Struct Instance => Readme_Struct.NestedDB.instance;


        public List<string> GetRowIDList() { return this._rowIDs; }
        public static Readme_Struct GetInstance() { return Readme_Struct.NestedDB.instance; }
    }
    #endregion
}
