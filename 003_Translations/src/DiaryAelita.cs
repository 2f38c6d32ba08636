/*
 * Holds a single shared table of translation rows, each keyed by a string ID and built by the
 * private constructor through AddRow. Two lists are kept in step: rowIDs[i] names Rows[i], so
 * GetRow finds an ID's position and reads the row at that same index.
 */
namespace Translations
{
public sealed class DiaryAelita : DB
{
    public global::System.Collections.Generic.List<string> rowIDs
    {
        get
        {
            return this._rowIDs;
        }
        set
        {
            this._rowIDs = value;
        }
    }

    public static global::Translations.DiaryAelita Instance
    {
        get
        {
            return DiaryAelita.NestedDB.instance;
        }
    }

    public global::Translations.Row GetRow(string in_RowString)
    {
        global::Translations.Row row = null;
        // An unknown ID logs an error and returns null. If an ID is duplicated, IndexOf uses its
        // first match.
        if (!this.rowIDs.Contains(in_RowString))
        {
            UnityEngine.Debug.LogError("\"" + in_RowString + "\" is not a member of the \"DiaryAelita\" IDs enumeration.");
            return row;
        }
        row = this.Rows[this.rowIDs.IndexOf(in_RowString)];
        return row;
    }

    public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
    {
        // Both lists must grow together so their indices stay aligned. Adding to only one would
        // make GetRow return the wrong row.
        this.rowIDs.Add(ID);
        this.Rows.Add(new global::Translations.Row(ID, en, fr, it, es, pl, pt));
    }

    public void ClearRows()
    {
        this.rowIDs.Clear();
        this.Rows.Clear();
    }

    public global::System.Collections.Generic.List<global::Translations.Row> Rows = new global::System.Collections.Generic.List<global::Translations.Row>();

    public global::System.Collections.Generic.List<string> _rowIDs = new global::System.Collections.Generic.List<string>();

    private DiaryAelita()
    {
        this.AddRow("aelita_day_0", "-", "-", "--", "-", "-", "-");
        this.AddRow("aelita_day_1", "-", "-", "--", "-", "-", "-");
    }

    private class NestedDB
    {
        /// <summary>
        /// The runtime creates this instance once, no later than the first read of Instance.
        /// </summary>
        internal readonly static global::Translations.DiaryAelita instance = new global::Translations.DiaryAelita();
    }
}
}
