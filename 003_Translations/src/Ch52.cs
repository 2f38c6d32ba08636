/*
 * Holds a fixed table of dialogue lines, each stored as a Row with an ID, English text and five
 * further language columns. The private constructor fills the table once, and the single instance
 * is reached through Instance. Rows are kept in two parallel lists, one of IDs and one of Row
 * objects, so the ID at index i always belongs to Rows[i]. GetRow resolves an ID by position in
 * the ID list and returns that Row, or null after logging an error.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Translations {
public sealed class Ch52 : DB {
	/// <summary>
	/// The instance lives in a nested class, so the runtime builds it, and runs the constructor
	/// that loads every row, only when Instance is first read, and only once.
	/// </summary>
	public static Ch52 Instance{ get { return NestedDB.instance; } }

	/// <summary>
	/// Backing list for rowIDs. It must stay the same length and order as Rows, because GetRow uses
	/// an index into this list to pick from Rows.
	/// </summary>
	public List<string> _rowIDs = new List<string>();
	public List<Row> Rows = new List<Row>();

	/// <summary>
	/// Assigning a new list here replaces the IDs without touching Rows. The new list has to match
	/// Rows entry for entry, or lookups will return the wrong Row or go out of range.
	/// </summary>
	public List<string> rowIDs { get { return _rowIDs; } set { _rowIDs = value; } }

	/// <summary>
	/// Rows get their indices in the order of these calls. The eleven oddExplainsPRIME rows take
	/// indices 0 to 10, so "theGift_odd_001" lands at index 11. Keys such as "taldalor" are added
	/// more than once.
	/// </summary>
	private Ch52() {
		//oddExplains
		AddRow("oddExplainsPRIME_taldalor_001", "When did all of it happen?", "", "", "", "", "");
		AddRow("oddExplainsPRIME_jeremie_001", "Well. It started on October 8, 2003--", "", "", "", "", "");
		AddRow("oddExplainsPRIME_odd_001", "If I may. (passage au dessins degueux de Odd, il trace un dessin sur le tableau)", "", "", "", "", "");
		AddRow("oddExplainsPRIME_jeremie_002", "...?", "", "", "", "", "");
		AddRow("oddExplainsPRIME_odd_002", "No really. You explained me that so much times, I want to be sure.", "", "", "", "", "");
		AddRow("oddExplainsPRIME_jeremie_003", "Go ahead.", "", "", "", "", "");
		AddRow("oddExplainsPRIME_odd_003", "One beautiful day. Jeremy activates the supercomputer. No vision. Nada.", "", "", "", "", "");
		AddRow("oddExplainsPRIME_odd_004", "Two years later he use a neural headset and just get a biiig headache. Nothing more to declare", "", "", "", "", "");
		AddRow("oddExplainsPRIME_odd_005", "Then, at the end of his journey, he decides for a weird reason to go back in time.", "", "", "", "", "");
		AddRow("oddExplainsPRIME_odd_006", "Back on the bridge, Our Einstein boot up the supercomputer. A year later, he gets a gift from the past, well the future. The future past, he quickly dismisses it and...", "", "", "", "", "");
		AddRow("oddExplainsPRIME_taldalor_002", "A gift?", "", "", "", "", "");
		//theGift
		AddRow("theGift_odd_001", "Yeah. A vision that's like a birthday gift. I call it a gift", "", "", "", "", "");
		AddRow("theGift_taldalor_001", "In all my attempts to save my Anthea, I didn't used the neural headset to send myself messages, I only got the... gifts.", "", "", "", "", "");
		AddRow("theGift_taldalor_002", "A vision of me. A flashforward. Small visions that seemed like fleeting dreams...", "", "", "", "", "");
		AddRow("theGift_taldalor_003", "It changed. Each time. And on different occasions: shutting on or down the supercomputer. Scanning myself for the first time. Heck. Having a bad night...", "", "", "", "", "");
		AddRow("theGift_taldalor_004", "That's what helped me remembering that something was off and then, discovering on which attempt I was.", "", "", "", "", "");
		AddRow("theGift_taldalor_005", "If we ever used the enhanced return to the past, every people in this room who used this... (pointing at OLD neural)", "", "", "", "", "");
		AddRow("theGift_aelita_001", "...would get some sort of a vision on the timeline that follows.", "", "", "", "", "");
		AddRow("william", "Yeah. None of us got something like that, only Jeremy did", "", "", "", "", "");
		AddRow("taldalor", "Plus he used this headset (jeremy headset) which actually increased the gifts.\nHm. I'm envious..", "", "", "", "", "");
		AddRow("ulrich", "I did use the neural headset a few years ago. To help Jeremy. Would I have some vision then if there was a new giga rttp ?", "", "", "", "", "");
		AddRow("taldalor", "Yes.", "", "", "", "", "");
		AddRow("ulrich", "Just like me. Just like Jeremy. A part of your brain is now trained to survive the next enhanced return to the past.", "", "", "", "", "");
		AddRow("aelita", "But we won't have to. Right father ?", "", "", "", "", "");
		AddRow("taldalor", "Let's hope not sweety.", "", "", "", "", "");
		AddRow("taldalor", "Life has taught me tthe hard way not to look at the past. Nore at the future. But at the present.", "", "", "", "", "");
		AddRow("taldalor", "And my present, is you.", "", "", "", "", "");
		//followup
		AddRow("followup_odd_001", "So. Jeremy", "", "", "", "", "");
		AddRow("followup_odd_002", "Our Einstein boot up the supercomputer and got a vision, of him.\nAn older him.", "", "", "", "", "");
		AddRow("followup_odd_003", "Of course he think he's too tired and forgot it rather quickly.", "", "", "", "", "");
		AddRow("followup_odd_004", "Then 2 years later that little chimp decides to use a neural headset he built to improve his math skills,  behind our back!", "", "", "", "", "");
		AddRow("followup_jeremie_001", "I already said that I was sorry--", "", "", "", "", "");
		AddRow("followup_yumi_001", "Shh. Your ruining the story", "", "", "", "", "");
		AddRow("followup_odd_005", "At this moment. Boom! He gets a message from his previous self.", "", "", "", "", "");
		AddRow("followup_odd_006", "Because our cell brains are connected to the atemporal state of the quantum core.\nThat's what helps us remember everything.", "", "", "", "", "");
		AddRow("followup_yumi_002", "Of course if we are dead zombies (remember Ulrich ?) on the moment on which we gets zapped back, our brain cannot send any signals.", "", "", "", "", "");
		AddRow("followup_odd_007", "So I would say that the same thing happened to you sir. Back in Carthage, you experienced the same double ", "", "", "", "", "");
		AddRow("followup_odd_008", "thing at the time before you build the new supercomputer, because you carried its core to carried ", "", "", "", "", "");
		AddRow("followup_odd_009", "Jut a glimpse that I soon took as a ", "", "", "", "", "");
		AddRow("followup_odd_010", "If I may. Sorry to interrupt but.", "", "", "", "", "");
		AddRow("followup_odd_011", "Why didn't we had a vision", "", "", "", "", "");

		}

	/// <summary>
	/// Appends to both lists in the same step, which keeps them aligned. Duplicate IDs are not
	/// rejected. The arguments are passed on to Row in the order ID, en, fr, it, es, pl, pt.
	/// </summary>
	public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt) {
		rowIDs.Add(ID);
		Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}

	/// <summary>
	/// Empties both lists together, so they stay aligned. After this call every GetRow logs an
	/// error and returns null until rows are added again.
	/// </summary>
	public void ClearRows() {
		rowIDs.Clear();
		Rows.Clear();
		}

	/// <summary>
	/// Uses two linear scans of the ID list, one for Contains and one for IndexOf. The cost of a
	/// lookup therefore grows with the number of rows.
	/// </summary>
	public Row GetRow(string in_RowString) {
		Row ret = null;
		// A key that is not in the list is logged and null is returned, so callers must check for
		// null. A null key also lands here, and the concatenation prints it as empty quotes.
		if (!rowIDs.Contains(in_RowString)) {
			UnityEngine.Debug.LogError("\""+in_RowString+"\" is not a member of the \"Ch52\" IDs enumeration.");
			return ret;
		}
		// IndexOf returns the first match, so for a duplicated key such as "taldalor" or "ulrich"
		// every lookup gets the earliest row. For "taldalor" that is "Plus he used this headset..."
		// and the later "Yes." and "Let's hope not sweety." rows are never returned.
		ret = Rows[rowIDs.IndexOf(in_RowString)];
		return ret;
		}

	/// <summary>
	/// Because this class is a holder that is not touched until Instance is read, building the
	/// table is delayed until the first access.
	/// </summary>
	private class NestedDB {
		internal static readonly Ch52 instance = new Ch52();
		}
}
}
