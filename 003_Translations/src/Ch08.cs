/*
 * Holds a fixed table of dialogue lines keyed by string IDs, created once through the nested
 * holder class. AddRow appends to the parallel lists rowIDs and Rows, so an ID's position in one
 * gives its Row in the other. GetRow depends on that shared index, and ClearRows empties both
 * lists together.
 */
namespace Translations
{
	public sealed class Ch08 : DB
	{
		public static Ch08 Instance
		{
			get
			{
				// The instance comes from NestedDB's static readonly field, so the constructor
				// runs only once.
				Ch08 result = NestedDB.instance;
				return result;
			}
		}

		public System.Collections.Generic.List<string> rowIDs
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

		public System.Collections.Generic.List<Row> Rows = new System.Collections.Generic.List<Row>();

		public System.Collections.Generic.List<string> _rowIDs = new System.Collections.Generic.List<string>();

		private Ch08()
		{
			// Arguments go ID, English, French, then the it, es, pl and pt columns, which these
			// rows leave empty or set to "-".
			AddRow("glassBroken_yolande_001", "Get some rest.", "Repose toi.", "", "", "", "");
			AddRow("glassBroken_herve_001", "This moron sent me a football ball on my head as I revised quietly.", "Cet abruti m’a envoyer un ballon de foot sur la tête alors que je révisais tranquillement.", "-", "-", "-", "-");
			AddRow("glassBroken_jeremie_001", "In fact not a whole drama.", "En fait pas tout un drame.", "", "", "", "");
			AddRow("glassBroken_herve_002", "Obviously for you it's nothing! Your parents will pay you a new pair!", "Evidemment pour toi c’est rien! Tes parents t’en paieront une nouvelle paire!", "", "", "", "");
			AddRow("glassBroken_jeremie_002", "Ah damn, sorry", "Ah zut, désolé", "", "", "", "");
			AddRow("glassBroken_herve_003", "I have nothing to do with your Belpois compassion.", "J'en ai rien à faire de ta compassion Belpois.", "", "", "", "");
			AddRow("beggingJ_jim_001", "Please Jeremy...no.", "S'il te plait Jérémie... non.", "", "", "", "");
		}

		public Row GetRow(string in_RowString)
		{
			Row result = null;
			// An unknown ID logs an error and returns null. If an ID is duplicated, IndexOf
			// returns the first match.
			if (!rowIDs.Contains(in_RowString))
			{
				UnityEngine.Debug.LogError("\"" + in_RowString + "\" is not a member of the \"Ch08\" IDs enumeration.");
				return result;
			}
			int num = rowIDs.IndexOf(in_RowString);
			return Rows[num];
		}

		public void ClearRows()
		{
			rowIDs.Clear();
			Rows.Clear();
		}

		public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
		{
			// Each Rows entry must sit at the same index as its ID, so both lists are always
			// appended together.
			rowIDs.Add(ID);
			Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}

		private class NestedDB
		{
			public NestedDB()
			{
			}

			internal static readonly Ch08 instance = new Ch08();
		}
	}
}
