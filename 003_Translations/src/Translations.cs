/*
 * Stores translation rows, each holding one ID and six language strings, behind a table interface
 * that adds, fetches and clears rows by ID. A caller gets a Row through GetRow and reads one
 * language from it in one of two ways. It can pass a position (0 en, 1 fr, 2 it, 3 es, 4 pl, 5 pt)
 * to the indexer or GetStringDataByIndex, or pass a two-letter code to GetStringData. Both ways
 * trim surrounding whitespace unless told not to. For an unrecognised language they log a Unity
 * error and return placeholder text rather than a translation.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Translations
{
    public interface DB
    {
        List<string> rowIDs
        {
            get;
            set;
        }
        Row GetRow(string in_RowString);
        /// <summary>
        /// The parameter order matches the Row constructor and the language order used by
        /// GetStringDataByIndex.
        /// </summary>
        void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt);
        void ClearRows();
    }

    public class Row
    {
        /// <summary>
        /// Values are stored exactly as passed, so any whitespace is kept here and only removed
        /// when a getter trims on read.
        /// </summary>
        private string _ID;
        private string _en;
        private string _fr;
        private string _it;
        private string _es;
        private string _pl;
        private string _pt;

        public Row(string _ID, string _en, string _fr, string _it, string _es, string _pl, string _pt)
        {
            this._ID = _ID;
            this._en = _en;
            this._fr = _fr;
            this._it = _it;
            this._es = _es;
            this._pl = _pl;
            this._pt = _pt;
        }

        /// <summary>
        /// Any index outside 0 to 5, negative ones included, falls to the default case. For
        /// example, index 6 logs "[0-5]" and returns "UNKNOWN LANGUAGE". With trim true the
        /// selected field must be non-null, since Trim is called on it.
        /// </summary>
        public string GetStringDataByIndex(int index, bool trim = true)
        {
            switch (index)
            {
                case 0:
                    if (!trim)
                    {
                        return _en;
                    }
                    return _en.Trim();
                case 1:
                    if (!trim)
                    {
                        return _fr;
                    }
                    return _fr.Trim();
                case 2:
                    if (!trim)
                    {
                        return _it;
                    }
                    return _it.Trim();
                case 3:
                    if (!trim)
                    {
                        return _es;
                    }
                    return _es.Trim();
                case 4:
                    if (!trim)
                    {
                        return _pl;
                    }
                    return _pl.Trim();
                case 5:
                    if (!trim)
                    {
                        return _pt;
                    }
                    return _pt.Trim();
                default:
                    // The upper bound in the message comes from Length, so it stays right only
                    // while Length equals the number of cases.
                    Debug.LogError("The language index is out of range. [0-" + (Length - 1) + "]");
                    return "UNKNOWN LANGUAGE";
            }
        }

        /// <summary>
        /// This is fixed at 6 to match cases 0 to 5 above, and adding a language means changing
        /// both places.
        /// </summary>
        public int Length
        {
            get { return 6; }
        }

        /// <summary>
        /// The indexer always trims, so callers who need the raw value must call
        /// GetStringDataByIndex with trim false.
        /// </summary>
        public string this[int i]
        {
            get { return GetStringDataByIndex(i); }
        }

        public string GetID(bool trim = true)
        {
            if (!trim)
            {
                return _ID;
            }
            return _ID.Trim();
        }

        /// <summary>
        /// Codes are compared exactly and case-sensitively, so "EN" or "en " is treated as unknown.
        /// A null code matches none of the checks, including the empty-string one, so it ends with
        /// "UNKNOWN LANGUAGE". Only an empty string gets the separate "NO LANGUAGE" result.
        /// </summary>
        public string GetStringData(string colID, bool trim = true)
        {
            if (colID == "en")
            {
                if (!trim)
                {
                    return _en;
                }
                return _en.Trim();
            }
            else
            {
                if (colID == "fr")
                {
                    if (!trim)
                    {
                        return _fr;
                    }
                    return _fr.Trim();
                }
                else
                {
                    if (colID == "it")
                    {
                        if (!trim)
                        {
                            return _it;
                        }
                        return _it.Trim();
                    }
                    else
                    {
                        if (colID == "es")
                        {
                            if (!trim)
                            {
                                return _es;
                            }
                            return _es.Trim();
                        }
                        else
                        {
                            if (colID == "pl")
                            {
                                if (!trim)
                                {
                                    return _pl;
                                }
                                return _pl.Trim();
                            }
                            else
                            {
                                if (colID == "pt")
                                {
                                    if (!trim)
                                    {
                                        return _pt;
                                    }
                                    return _pt.Trim();
                                }
                                else
                                {
                                    if (colID == "")
                                    {
                                        Debug.LogError("The language variable is empty.");
                                        return "NO LANGUAGE";
                                    }
                                    else
                                    {
                                        Debug.LogError("The language variable doesn't match any accepted language");
                                        return "UNKNOWN LANGUAGE";
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This prints the raw, untrimmed fields, so it shows stored whitespace that the getters
        /// would hide, and a null field appears as nothing between its label and brace.
        /// </summary>
        public override string ToString()
        {
            return "{ID : " + _ID + "} {en : " + _en + "} {fr : " + _fr + "} {it : " + _it + "} {es : " + _es + "} {pl : " + _pl + "} {pt : " + _pt + "} ";
        }
    }
}
