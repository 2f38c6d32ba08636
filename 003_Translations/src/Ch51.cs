/*
 * Holds a fixed table of dialogue lines in six languages, keyed by string ID, and exposes one
 * shared instance through Instance. The private constructor fills the table through AddRow, which
 * appends to two parallel lists. GetRow finds an ID's position in rowIDs and uses it to index
 * Rows, so both lists must stay the same length and order.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Translations
{
	public sealed class Ch51 : DB
	{
		public List<Row> Rows = new List<Row>();

		public List<string> _rowIDs = new List<string>();

		/// <summary>
		/// Forwards to the nested holder's static field, so every caller gets the same table.
		/// </summary>
		public static Ch51 Instance => NestedDB.instance;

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

		private Ch51()
		{
			AddRow("entryLab_taldalor_comeIn_001", "Come in!", "Tu peux rentrer !", "", "-", "", "");
			AddRow("entryLab_taldalor_forgotToTell_001", "Yeah sorry I forgot to tell. The code lock system wasn't reliable anymore.", "Ah oui excuse moi j'ai oublier de te le dire. Le système de mot de passe n'était plus fiable.", "", "-", "", "");
			AddRow("entryLab_taldalor_welcomeBack_001", "Welcome back!", "Bon retour!", "", "-", "", "");
			AddRow("entryLab_taldalor_beCareful_001", "Be careful.", "Soit prudente.", "", "", "", "");
			AddRow("entryLab_taldalor_whatHaveIDone_001", "What I have done? It's too dangerous!", "Qu'est-ce que j'ai fait? C'est trop dangereux!", "Cosa ho fatto? È troppo pericoloso! ", "¿Qué he hecho? ¡Es demasiado peligroso!", "Co ja zrobiłem? To jest zbyt niebezpieczne!", "O que é que eu fiz? É muito perigoso!");
			AddRow("entryLab_taldalor_mustForget_001", "You must forget about all that. I don't want you, to end up like my wife...", "Tu dois oublier tout ça... Je ne veux pas que tu subisse le même sort que ma femme.", "Devi dimenticare tutto. Non voglio che tu faccia la fine di mia moglie...", "Debes olvidarlo todo sobre ese tema. No quiero, que acabes como mi mujer...", "Musisz o tym wszystkim zapomnieć. Nie chcę, żebyś skończyła jak moja żona...", "Deves esquecer tudo isto. Eu não quero que acabes como a minha esposa...");
			AddRow("entryLab_taldalor_goodLuck_001", "Good luck", "Bonne chance", "Buona fortuna", "Buena suerte", "Powodzenia", "Boa sorte");
		}

		public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
		{
			// Both lists grow together, so an ID's index in rowIDs is its Row's index in Rows. A
			// duplicate ID is stored, but lookups only ever reach its first row.
			rowIDs.Add(ID);
			Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}

		public Row GetRow(string in_RowString)
		{
			Row row = null;
			// An unknown ID logs an error and returns null, so callers must handle null.
			if (!rowIDs.Contains(in_RowString))
			{
				Debug.LogError("\"" + in_RowString + "\" is not a member of the \"Ch51\" IDs enumeration.");
				return row;
			}
			row = Rows[rowIDs.IndexOf(in_RowString)];
			return row;
		}

		public void ClearRows()
		{
			// Clearing both lists keeps them aligned.
			rowIDs.Clear();
			Rows.Clear();
		}

		private class NestedDB
		{
			/// <summary>
			/// The constructor is private, so this field is the only way to create the table.
			/// </summary>
			internal static readonly Ch51 instance = new Ch51();
		}
	}
}
