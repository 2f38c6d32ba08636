/*
 * Singleton table of translation rows looked up by string ID, each row carrying six language
 * strings.
 */
using System.Collections.Generic;

namespace Translations
{
	public sealed class Ch09 : DB
	{
		public List<Row> Rows = new List<Row>();

		public List<string> _rowIDs = new List<string>();

		/// <summary>
		/// Every call returns the same object, built once by NestedDB.
		/// </summary>
		public static Ch09 Instance => NestedDB.instance;

		public List<string> rowIDs
		{
			get
			{
				return _rowIDs;
			}
			set
			{
				_rowIDs = value;
			}
		}

		private Ch09()
		{
			AddRow("base_jeremie_001", "-", "-", "-", "-", "-", "-");
		}

		public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
		{
			// Both lists grow together, so an ID's index is also the index of its row.
			rowIDs.Add(ID);
			Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}

		public Row GetRow(string in_RowString)
		{
			Row result = null;
			// An unknown ID logs an error and yields null.
			if (!rowIDs.Contains(in_RowString))
			{
				UnityEngine.Debug.LogError("\"" + in_RowString + "\" is not a member of the \"Ch09\" IDs enumeration.");
				return result;
			}
			// A duplicate ID resolves to its earliest row.
			result = Rows[rowIDs.IndexOf(in_RowString)];
			return result;
		}

		public void ClearRows()
		{
			rowIDs.Clear();
			Rows.Clear();
		}

		private class NestedDB
		{
			internal static readonly Ch09 instance = new Ch09();
		}
	}
}
