/*
 * Translation rows are stored in Rows, with a parallel list of their IDs that AddRow and ClearRows
 * update together. GetRow looks up a row by the position of its ID.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Translations
{
	public sealed partial class Words : DB
	{
		public static Words Instance
		{
			get { return NestedDB.instance; }
		}

		public List<string> rowIDs
		{
			get { return _rowIDs; }
			set { _rowIDs = value; }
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

		public Row GetRow(string in_RowString)
		{
			Row tempRow = null;
			// An unknown ID logs an error and returns null.
			if (!rowIDs.Contains(in_RowString))
			{
				Debug.LogError("\"" + in_RowString + "\" is not a member of the \"Words\" IDs enumeration.");
				return tempRow;
			}
			else
			{
				// This relies on both lists sharing the same order. If an ID is duplicated, the
				// row for its first occurrence is returned.
				tempRow = Rows[rowIDs.IndexOf(in_RowString)];
				return tempRow;
			}
		}
	}
}
