/*
 * Keeps a single, shared table of continent names in six languages, where each ID string maps to
 * one Row. The private constructor fills the table, and Instance hands out the one object held by
 * NestedDB's static field. AddRow appends to Rows and rowIDs together, so an ID's position in
 * rowIDs is its Row's position in Rows; GetRow relies on that alignment.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Translations {
	public sealed class Continents : DB 
	{
		private class NestedDB 
		{
			/// <summary>
			/// Static initialization of this field runs the private constructor a single time, so
			/// every Instance call returns the same filled table.
			/// </summary>
			internal static readonly Continents instance = new Continents();
		}
		
		public List<Row> Rows = new List<Row>();
		public List<string> _rowIDs = new List<string>();
		
		public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
		{
			// Both lists must grow together; anything that edits Rows, _rowIDs or the rowIDs
			// setter directly must keep positions aligned.
			rowIDs.Add(ID);
			Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}
		
		public void ClearRows()
		{
			rowIDs.Clear();
			Rows.Clear();
		}
		/* Private constructor to prevent instantiating outside of NestedDB. */
		private Continents()
		{
			// Insertion order sets the indexes, so "europe" is 0 and "asia" is 5; the columns
			// follow AddRow's en, fr, it, es, pl, pt order.
			AddRow ("europe", "europe", "europe", "europa", "europa", "europa", "europa");
			AddRow ("northamerica_long", "north america", "amérique du nord", "america del nord", "américa del norte", "ameryka północna", "américa do norte");
			AddRow ("northamerica", "northamerica", "ameriquenord", "americanord", "americanorte", "amerykapłn", "americanorte");
			AddRow ("southamerica_long", "south america", "amérique du sud", "america del sud", "américa del sur", "ameryka południowa", "américa do sul");
			AddRow ("southamerica", "southamerica", "ameriquesud", "americasud", "americasur", "amerykapd", "americasul");
			AddRow ("asia", "asia", "asie", "asia", "asia", "azja", "ásia");
			AddRow ("africa", "africa", "afrique", "africa", "áfrica", "afryka", "áfrica");
			AddRow ("oceania", "oceania", "océanie", "oceania", "oceanía", "oceania", "oceânia");
			AddRow ("antarctica", "antarctica", "antarctique", "antartide", "antártida", "antarktyka", "antártida");
			AddRow ("space", "space", "espace", "spazio", "espacio", "kosmos", "espaço");
		}
		
		public static Continents Instance {
			get {
				return NestedDB.instance;
			}
		}
		
		public Row GetRow(string in_RowString)
        {
			// An unknown ID logs an error and returns null, so callers must handle null.
			if (!rowIDs.Contains(in_RowString))
			{
				Debug.LogError("\"" + in_RowString + "\" is not a member of the \"Continents\" IDs enumeration.");
				return null;
			}

            // With duplicate IDs, IndexOf finds the first, so later rows with the same ID are
            // never returned; "asia" gives index 5 and so Rows[5].
            return Rows[rowIDs.IndexOf(in_RowString)];
        }
		
	    public List<string> rowIDs {
	        get { return _rowIDs; }
	        set { _rowIDs = value; }
	    }
	}
}
