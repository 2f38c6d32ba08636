/*
 * Holds one chapter's dialogue lines keyed by ID, each with English text and empty slots for
 * French, Italian, Spanish, Polish and Portuguese. The single instance, reached through Instance,
 * fills itself in its constructor, and GetRow maps an ID's position in rowIDs to the same position
 * in Rows.
 */
using UnityEngine;
using System.Collections.Generic;
namespace Translations {
public sealed class Ch53 : DB
{

    public List<string> rowIDs
	{
		get{return _rowIDs;}
		set{_rowIDs = value;}
	}

    public List<Row> Rows = new List<Row>();
    public List<string> _rowIDs = new List<string>();

    Ch53()
		{
			AddRow("jeremieConvinced_jeremie_001","The flashes. I'll be able to remember all of them.","","","","","");
			AddRow("jeremieConvinced_jeremie_002","(il ressort ces plans du casque neuronal devant aelita)","","","","","");
			AddRow("jeremieConvinced_jeremie_003","The neural headset I did back in the day. It should trigger it all. ","","","","","");
			AddRow("jeremieConvinced_aelita_001","This... I don't think I...","","","","","");
			AddRow("jeremieConvinced_jeremie_004","Yes. This can work. We can save him!","","","","","");
			AddRow("jeremieConvinced_aelita_002","That's not what I mean Jeremy.","","","","","");
			AddRow("jeremieConvinced_aelita_003","Are you sure you're doing it for me... Or for you?","","","","","");
			AddRow("jeremieConvinced_jeremie_005","I'm sorry Aelita but I can't...","","","","","");
			AddRow("jeremieConvinced_jeremie_006","I've seen your diary and I just can't pretend this is fine.","","","","","");
			AddRow("jeremieConvinced_jeremie_007","It isn't. But you should let me try.","","","","","");

		}

		public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
		{
			// rowIDs and Rows must keep the same length and order, because GetRow reads Rows at
			// the index found in rowIDs. A duplicate ID is still added, but GetRow only ever finds
			// the first one.
			rowIDs.Add(ID);
			Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}
		
	//Generic function
		public Row GetRow(string in_RowString)
		{
			Row tmp = null;
			// An unknown ID logs an error and returns null, so callers must check the result.
			if(!rowIDs.Contains(in_RowString))
			{
				Debug.LogError("\"" +in_RowString + "\" is not a member of the \"Ch53\" IDs enumeration.");
				return tmp;
			}
			tmp = Rows[rowIDs.IndexOf(in_RowString)];
			return tmp;
		}
		
    public void ClearRows()
	{
		// Both lists are cleared together so their indexes stay aligned.
		rowIDs.Clear();
		Rows.Clear();
	}
	public static Ch53 Instance{get{return NestedDB.instance;}}
	
	class NestedDB
	{
		/// <summary>
		/// The constructor is private, so this field holds the only object of the class.
		/// </summary>
		static internal readonly Ch53 instance = new Ch53();
	}
}
}
