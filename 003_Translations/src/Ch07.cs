/*
 * Holds one chapter's dialogue lines as a lookup table, each row pairing a string ID with text in
 * six language columns (en, fr, it, es, pl, pt). The constructor fills the table through AddRow,
 * which appends to two parallel lists, and GetRow finds an ID's position in one list to read the
 * row at the same position in the other.
 */
namespace Translations {
public sealed class Ch07 : DB {
		/// <summary>
		/// Every caller gets the one instance created by NestedDB's static field initializer, so
		/// all share the same rows.
		/// </summary>
		public static Ch07 Instance { get { return NestedDB.instance; } }
		/// <summary>
		/// Rows are appended in the order listed, and that order fixes each row's index in both
		/// lists.
		/// </summary>
		private Ch07() {
			AddRow("base_jeremie_001", "-", "-", "", "", "", "");
			AddRow("confortBaston_yumi_001", "Please Jeremy, It's not your fault!", "Vraiment Jérémie. C'est pas ta faute.", "", "", "", "");
			AddRow("confortBaston_ulrich_001", "Yeah she is right yumi you put yourself too pressure.", "Ouais elle à raison Yumi tu te met trop la pression.", "", "", "", "");
			AddRow("confortBaston_odd_001", "You have to rest Einstein. For real this time.", "Il faut que tu te reposes Einstein. Pour de vrai cette fois-ci.", "", "", "", "");
			AddRow("confortBaston_yumi_002", "It wouldn't be like that if we didn't worry about you.", "On te dirait pas ça si on ne s'inquiétait pas pour toi.", "", "", "", "");
			AddRow("confortBaston_jeremie_001", "You don't understand, everything is based on me!", "Vous comprenez pas, tout repose sur moi!", "", "", "", "");
			AddRow("confortBaston_yumi_003", "What a mule head. But it's not true you annoy me!", "Quelle tête de mule. Mais c'est pas vrai tu m'énerves !", "", "", "", "");
			AddRow("confortBaston_odd_002", "Uh ... Yumi!", "Heu... Yumi!", "", "", "", "");
			AddRow("confortBaston_yumi_004", "We understand Jérémie too well.", "On comprends trop bien Jérémie.", "", "", "", "");
			AddRow("confortBaston_yumi_005", "You are not alone in fighting. We are there, all together.", "Tu n'es pas seul à te battre. On est là, tous ensemble.", "", "", "", "");
			AddRow("confortBaston_jeremie_002", "That's not what I meant. I...", "C'est pas ce que je voulais dire. Je...", "", "", "", "");
			AddRow("confortBaston_yumi_006", "You play it personal. And you think you can bear everything alone. That's not how it works!", "Tu te la joue perso. Et tu penses tout pouvoir supporter seul. C'est pas comme ça que ça marche!", "", "", "", "");
			AddRow("confortBaston_yumi_007", "Remember what I told you.", "Rappelles toi de ce que je t'avais dit.", "", "", "", "");
			AddRow("confortBaston_yumi_008", "You are impressive, in more ways than one. You have it in the guts!", "Tu est impressionnant, à plus d'un titre. Tu l'as dans les tripes!", "", "", "", "");
			AddRow("confortBaston_yumi_009", "Your devotion is flawless.", "Ta dévotion est sans faille.", "", "", "", "");
			AddRow("confortBaston_yumi_010", "But if you are getting your health or you are responsible for everything, I wouldn't forgive you!", "Mais si tu te bousille la santé ou que tu te rends responsable de tout, je ne te le pardonnerais pas!", "", "", "", "");
			AddRow("confortBaston_yumi_011", "Meditate on it!", "Médite là dessus !", "", "", "", "");
			AddRow("confortBaston_yumi_012", "You come ?", "Vous venez ?", "", "", "", "");
			AddRow("confortBaston_odd_003", "Don't worry Jeremiah, it will pass him.", "T'inquiètes Jérémie, ça va lui passer.", "", "", "", "");
			AddRow("confortBaston_jeremie_003", "But she is right?", "Mais elle à raison n'est-ce pas?", "", "", "", "");
			AddRow("confortBaston_odd_004", "...", "...", "", "", "", "");
			AddRow("confortBaston_odd_005", "Go on. See you tomorrow okay? And no computer huh?", "Allez. On se voit demain d'accord ? Et pas d'ordinateur hein ?", "", "", "", "");
			AddRow("confortBaston_jeremie_004", "Yeah...", "Ouais...", "", "", "", "");
		}
		/// <summary>
		/// The nested holder's static field builds the single instance; the private constructor
		/// leaves it as the only one.
		/// </summary>
		private class NestedDB {  internal static readonly Ch07 instance = new Ch07(); }
		/// <summary>
		/// Rows and rowIDs are parallel: Rows[i] always belongs to rowIDs[i], as long as both are
		/// changed only through AddRow and ClearRows.
		/// </summary>
		public System.Collections.Generic.List<Row> Rows = new System.Collections.Generic.List<Row>();
		public System.Collections.Generic.List<string> _rowIDs = new System.Collections.Generic.List<string>();
		/// <summary>
		/// Assigning a new list through this setter does not touch Rows, so the two lists can fall
		/// out of step.
		/// </summary>
		public System.Collections.Generic.List<string> rowIDs { get { return _rowIDs; } set { _rowIDs = value; } }
		/// <summary>
		/// Duplicate IDs are accepted and stored twice, but GetRow only ever reaches the first
		/// copy.
		/// </summary>
		public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt) {
			rowIDs.Add(ID);
			Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}
		/// <summary>
		/// Both lists are emptied together to keep their indexes matched; after this, every GetRow
		/// call logs an error and returns null.
		/// </summary>
		public void ClearRows() {
			rowIDs.Clear();
			Rows.Clear();
		}
		/// <summary>
		/// Scans rowIDs twice, once with Contains and once with IndexOf; an unknown ID is logged
		/// and gives null rather than throwing.
		/// </summary>
		public Row GetRow(string in_RowString) {
			Row item = null;
			if(!rowIDs.Contains(in_RowString)) {
				UnityEngine.Debug.LogError("\"" + in_RowString + "\" is not a member of the \"Ch07\" IDs enumeration.");
				return item;
			}
			// For example, "confortBaston_odd_002" is at index 7, so Rows[7] is returned.
			item = Rows[rowIDs.IndexOf(in_RowString)];
			return item;
		}
	}
}
