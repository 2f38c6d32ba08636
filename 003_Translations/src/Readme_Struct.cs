/*
 * Exposes NestedDB.instance and the row ID list, each through two accessors that return the same
 * object.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Translations
{
    #region Assets
    public sealed partial class Readme_Struct : DB
    {
        /// <summary>
        /// Hands out the list itself, so changes a caller makes alter _rowIDs.
        /// </summary>
        public List<string> GetRowIDs() { return this._rowIDs; }
        public static Readme_Struct Instance => Readme_Struct.NestedDB.instance;


        public List<string> GetRowIDList() { return this._rowIDs; }
        public static Readme_Struct GetInstance() { return Readme_Struct.NestedDB.instance; }
    }
    #endregion
}
