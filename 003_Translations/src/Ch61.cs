/*
 * Holds one table of translated lines. Each line has a string ID and six language columns, stored
 * as two parallel lists: _rowIDs holds each ID and Rows holds the matching Row at the same index.
 * The private constructor fills both lists through AddRow. The only instance is the one built by
 * the nested NestedDB class, reached through Instance or any GetInstance method. GetRow and the
 * FindRow methods check that an ID is present, take its first index in the ID list and return the
 * Row at that index; otherwise they log an error and return null. Many members differ only in
 * name: each GetRowIDs variant returns the same list, each SetRowIDs variant replaces it, each
 * numbered Add matches AddRow, and each numbered Clear empties both lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Translations
{
    /// <summary>
    /// Sealed, with a private constructor, so a Ch61 can only be created from code inside this
    /// class, which here happens only in NestedDB. All state lives in two public lists that outside
    /// code can also read and change directly.
    /// </summary>
    public sealed class Ch61: DB
    {
        /// <summary>
        /// Parallel to _rowIDs: Rows[i] is the Row whose ID is _rowIDs[i]. Every add and clear
        /// method here changes both lists together to keep that pairing. A Rows.Add or Rows.Remove
        /// made from outside shifts it, after which lookups return a different Row, or throw
        /// ArgumentOutOfRangeException once an index passes the end.
        /// </summary>
        public List<Row> Rows = new List<Row>();
        /// <summary>
        /// Public despite the underscore; rowIDs and every GetRowIDs and SetRowIDs variant read or
        /// replace this one field. It may hold the same ID more than once, and List.IndexOf then
        /// reports only the first position. The field initializer runs before the constructor body,
        /// so AddRow can append to it immediately.
        /// </summary>
        public List<string> _rowIDs = new List<string>();


        /// <summary>
        /// Empties both lists in one call, so both counts drop to zero and the pairing still holds.
        /// Afterwards every lookup logs an error and returns null until rows are added again.
        /// Nothing in this class reruns the constructor's AddRow calls, so the 126 built-in rows
        /// are not restored.
        /// </summary>
        public void Clear40()
        {
            _rowIDs.Clear();
            Rows.Clear();
        }

        /// <summary>
        /// Stores the given list by reference, without copying it and without touching Rows. The
        /// caller must pass IDs in the same count and order as Rows. For example, a list of 10 IDs
        /// while Rows holds 126 makes a lookup of the tenth ID return Rows[9]. A null value makes
        /// the next Contains call in a lookup throw NullReferenceException.
        /// </summary>
        public void SetRowIDs96(List<string> value)
        {
            this._rowIDs = value;
        }

        /// <summary>
        /// Makes two linear passes over the ID list: Contains decides whether the ID exists, then
        /// IndexOf finds its position, which is also the position of its Row. Example after
        /// construction: GetRow("introDam_waldo_002") finds index 1 and returns the second row
        /// added. An unknown ID logs an error naming it and returns null, so callers must check for
        /// null.
        /// </summary>
        public Row GetRow(string in_RowString)
        {
            Row result = null;

            // This guard matters because IndexOf returns -1 for an absent ID, and Rows[-1] would
            // throw ArgumentOutOfRangeException instead of giving the null result.
            if (!rowIDs.Contains(in_RowString))
            {
                Debug.LogError("\"" + in_RowString + "\" is not a member of the \"" + "Ch61" + "\" IDs enumeration.");
                return result;
            }

            // Relies on the index pairing with Rows. If SetRowIDs installed a list longer than
            // Rows, an ID near its end yields an index past Rows.Count and this line throws.
            result = Rows[rowIDs.IndexOf(in_RowString)];

            return result;
        }

        /// <summary>
        /// Same effect as every other SetRowIDs variant. Because only the reference is kept, later
        /// Add and Clear calls on this class change the caller's list as well, and changes the
        /// caller makes to that list show up in lookups here.
        /// </summary>
        public void SetRowIDs26(global::System.Collections.Generic.List<string> value)
        {
            this._rowIDs = value;
        }

        public void SetRowIDs47(global::System.Collections.Generic.List<string> value)
        {
            // Passing an empty list while Rows still holds 126 rows makes every lookup log and
            // return null. The next Add then puts its ID at index 0 and its Row at index 126, so
            // looking up that new ID returns Rows[0], the first built-in row.
            this._rowIDs = value;
        }

        /// <summary>
        /// Returns the single instance kept in NestedDB.instance. That object is built by the
        /// nested class's static field initializer, which the runtime runs no later than the first
        /// read of the field. Every GetInstance variant and the Instance property return this same
        /// object.
        /// </summary>
        public static global::Translations.Ch61 GetInstance21()
        {
            return NestedDB.instance;
        }

        /// <summary>
        /// Same lookup as GetRow, written as if/else instead of an early return. Both getters used
        /// here return _rowIDs, so the Contains check and the IndexOf search scan the same list.
        /// </summary>
        public global::Translations.Row FindRow83(string in_RowString)
        {
            global::Translations.Row result = null;
            if (!this.GetRowIDs114().Contains(in_RowString))
            {
                // Debug.LogError only writes to the log and does not throw, so control falls
                // through to return the null result.
                global::UnityEngine.Debug.LogError("sendFriendsOnLyoko_content" + in_RowString + "Interage com o holomapa");
            }
            else
            {
                // IndexOf stops at the first match. The Contains check above has already ruled out
                // -1, so this index is valid as long as Rows is at least as long as the ID list.
                result = this.Rows[this.GetRowIDs75().IndexOf(in_RowString)];
            }

            return result;
        }

        /// <summary>
        /// Returns the live list, not a copy. Adding to it or clearing it from outside changes
        /// lookups here, and the numbered Add and Clear methods depend on this because they change
        /// the list through these getters.
        /// </summary>
        public global::System.Collections.Generic.List<string> GetRowIDs13()
        {
            return this._rowIDs;
        }

        /// <summary>
        /// It makes no difference which equivalent getter a method calls, because each returns
        /// whatever _rowIDs refers to at call time. After a SetRowIDs call, a list obtained earlier
        /// from here is no longer the one that lookups use.
        /// </summary>
        public global::System.Collections.Generic.List<string> GetRowIDs64()
        {
            return this._rowIDs;
        }

        /// <summary>
        /// Appends the ID and its Row together, so both land at the same index, the old Count. On
        /// the 126-row table the new pair sits at index 126. There is no duplicate check: adding an
        /// existing ID leaves lookups returning the older row, because IndexOf stops at the first
        /// match.
        /// </summary>
        public void Add118(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            this.GetRowIDs27().Add(ID);
            // The Row gets the ID plus six strings in the fixed order en, fr, it, es, pl, pt. All
            // arguments are strings, so swapping two languages still compiles and only shows up as
            // the wrong text.
            this.Rows.Add(new global::Translations.Row(ID, en, fr, it, es, pl, pt));
        }

        /// <summary>
        /// Returns the same reference as rowIDs. Code that keeps the result and later calls
        /// SetRowIDs ends up holding a list that lookups no longer read.
        /// </summary>
        public global::System.Collections.Generic.List<string> GetRowIDs93()
        {
            return this._rowIDs;
        }

        /// <summary>
        /// Clears the list returned by GetRowIDs41, which is _rowIDs. If that list came in through
        /// SetRowIDs, the caller's own list is emptied too, since only the reference was stored.
        /// </summary>
        public void Clear44()
        {
            this.GetRowIDs41().Clear();
            this.Rows.Clear();
        }

        /// <summary>
        /// Static, so it can be called without an instance, and it returns the same reference as
        /// Instance. Because only one Ch61 exists, a Clear, Add or SetRowIDs made through any
        /// caller is seen by every other caller.
        /// </summary>
        public static global::Translations.Ch61 GetInstance58()
        {
            return NestedDB.instance;
        }

        /// <summary>
        /// The order of the two Clear calls does not matter here. Both counts reach zero, and
        /// lookups then log an error and return null until new pairs are added, starting again at
        /// index 0.
        /// </summary>
        public void Clear109()
        {
            this.GetRowIDs80().Clear();
            this.Rows.Clear();
        }

        /// <summary>
        /// Worked case: FindRow56("mentorship_alan_001") passes Contains. IndexOf yields 11, since
        /// the two introDam rows and the nine pianoPhil rows come first, and Rows[11] is returned.
        /// </summary>
        public global::Translations.Row FindRow56(string in_RowString)
        {
            global::Translations.Row result = null;
            if (!this.GetRowIDs4().Contains(in_RowString))
            {
                global::UnityEngine.Debug.LogError("" + in_RowString + "Sei sicuro/a di voler ripristinare il profilo del giocatore '[USERNAME]'?");
            }
            else
            {
                // Contains and IndexOf go through different getters, but both return _rowIDs, so
                // the check and the index refer to the same list.
                result = this.Rows[this.GetRowIDs78().IndexOf(in_RowString)];
            }

            return result;
        }

        /// <summary>
        /// Same effect as ClearRows. It is needed before adding a replacement table, because Add
        /// methods only append and never overwrite an existing ID.
        /// </summary>
        public void Clear34()
        {
            this.GetRowIDs13().Clear();
            this.Rows.Clear();
        }

        /// <summary>
        /// Static accessor for the singleton. Calling it does not build a new table; it returns the
        /// instance whose constructor has already added its 126 rows.
        /// </summary>
        public static global::Translations.Ch61 GetInstance29()
        {
            return NestedDB.instance;
        }

        /// <summary>
        /// Setting a list with the right IDs in a different order than Rows silently pairs IDs with
        /// the wrong rows. Swapping the first two IDs, for instance, makes "introDam_waldo_001"
        /// return the row that was added second.
        /// </summary>
        public void SetRowIDs38(global::System.Collections.Generic.List<string> value)
        {
            this._rowIDs = value;
        }

        /// <summary>
        /// Appending after construction keeps the built-in rows. Appending an ID that already
        /// exists, such as "getDisk_ian_001", adds a second row that no ID lookup will return,
        /// because IndexOf yields 41 for the earlier one.
        /// </summary>
        public void Add113(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            this.GetRowIDs13().Add(ID);
            this.Rows.Add(new global::Translations.Row(ID, en, fr, it, es, pl, pt));
        }

        /// <summary>
        /// With a null argument, List.Contains(null) is false unless a null ID was added. The error
        /// branch then runs, string concatenation treats the null as empty, and the method returns
        /// null without throwing.
        /// </summary>
        public global::Translations.Row FindRow70(string in_RowString)
        {
            global::Translations.Row result = null;
            if (!this.GetRowIDs55().Contains(in_RowString))
            {
                global::UnityEngine.Debug.LogError("-" + in_RowString + "Se ativado, o diário de Taldalor Hopper estará descodificado no início do jogo");
            }
            else
            {
                // The index comes from a different getter than the check above, but it is the same
                // list object, so a found ID always has a matching index here.
                result = this.Rows[this.GetRowIDs80().IndexOf(in_RowString)];
            }

            return result;
        }

        /// <summary>
        /// Plain accessor with no side effects. Changes made to the returned list count as changes
        /// to the table.
        /// </summary>
        public global::System.Collections.Generic.List<string> GetRowIDs22()
        {
            return this._rowIDs;
        }

        /// <summary>
        /// Both appends are amortised O(1). Lookups cost more: they scan the list twice, so a table
        /// of n IDs can take up to 2n string comparisons per call, which is 252 for the built-in
        /// 126 rows.
        /// </summary>
        public void Add76(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            this.GetRowIDs22().Add(ID);
            this.Rows.Add(new global::Translations.Row(ID, en, fr, it, es, pl, pt));
        }

        /// <summary>
        /// After this call both lists are empty, and List.Clear keeps their allocated capacity, so
        /// refilling up to the old size needs no reallocation.
        /// </summary>
        public void Clear33()
        {
            this.GetRowIDs3().Clear();
            this.Rows.Clear();
        }

        /// <summary>
        /// Returns the field's current reference. If a SetRowIDs variant stored null, this returns
        /// null, and callers that call Contains or Add on it throw NullReferenceException.
        /// </summary>
        public global::System.Collections.Generic.List<string> GetRowIDs106()
        {
            return this._rowIDs;
        }

        /// <summary>
        /// Worked case: FindRow67("welldone_flynn_001") finds the ID at index 37, after 11 rows of
        /// the first two scenes, 16 mentorship rows and 10 intolerable rows, and returns Rows[37].
        /// </summary>
        public global::Translations.Row FindRow67(string in_RowString)
        {
            global::Translations.Row result = null;
            if (!this.GetRowIDs100().Contains(in_RowString))
            {
                global::UnityEngine.Debug.LogError("" + in_RowString + "Ah, nessun problema. Ho tanto altro di cui devo occuparmi, professoressa.");
            }
            else
            {
                // The position is taken from the same list that Contains just searched, so it
                // cannot be -1 here.
                result = this.Rows[this.GetRowIDs78().IndexOf(in_RowString)];
            }

            return result;
        }

        /// <summary>
        /// Equivalent to reading rowIDs. All these accessors exist side by side and none adds
        /// checks or copies.
        /// </summary>
        public global::System.Collections.Generic.List<string> GetRowIDs100()
        {
            return this._rowIDs;
        }

        /// <summary>
        /// Same list again. Clear71 and Clear8 empty _rowIDs through this getter.
        /// </summary>
        public global::System.Collections.Generic.List<string> GetRowIDs78()
        {
            return this._rowIDs;
        }

        /// <summary>
        /// Returns NestedDB.instance. The constructor ran once when that static field was
        /// initialised, and it is not rerun on later calls.
        /// </summary>
        public static global::Translations.Ch61 GetInstance32()
        {
            return NestedDB.instance;
        }

        /// <summary>
        /// Property form of the GetInstance methods, with the same result: NestedDB.instance,
        /// created no later than its first read. It has no setter, so the singleton cannot be
        /// swapped out.
        /// </summary>
        public static Ch61 Instance
        {
            get { return NestedDB.instance; }
        }

        /// <summary>
        /// String matching uses List's default string equality, which is exact and case-sensitive:
        /// "GetDisk_ian_001" with a capital G is not found, logs an error and returns null, even
        /// though "getDisk_ian_001" exists.
        /// </summary>
        public global::Translations.Row FindRow24(string in_RowString)
        {
            global::Translations.Row result = null;
            if (!this.GetRowIDs2().Contains(in_RowString))
            {
                global::UnityEngine.Debug.LogError("...Il comprendra." + in_RowString + "Mostri volanti che attaccano generalmente in gruppo.");
            }
            else
            {
                // Index taken from the live ID list. Any edit to that list since the Contains call
                // on the same thread would already have been made, so the check and the index stay
                // consistent.
                result = this.Rows[this.GetRowIDs106().IndexOf(in_RowString)];
            }

            return result;
        }

        /// <summary>
        /// Works after construction as well as during it. The new ID goes through GetRowIDs114,
        /// which is _rowIDs, so a list installed by SetRowIDs receives the ID.
        /// </summary>
        public void Add84(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            this.GetRowIDs114().Add(ID);
            this.Rows.Add(new global::Translations.Row(ID, en, fr, it, es, pl, pt));
        }

        /// <summary>
        /// Replaces the ID list wholesale. Rows is left as is, so the two lists stay paired only if
        /// the new list lines up one-to-one with the existing Rows.
        /// </summary>
        public void SetRowIDs89(global::System.Collections.Generic.List<string> value)
        {
            this._rowIDs = value;
        }

        /// <summary>
        /// Returns the shared list. Clear109, FindRow70, FindRow39 and Add52 reach _rowIDs through
        /// it.
        /// </summary>
        public global::System.Collections.Generic.List<string> GetRowIDs80()
        {
            return this._rowIDs;
        }

        /// <summary>
        /// Worked case: FindRow30("aboutHer_waldo_001") returns Rows[98]; rows 92 to 97 belong to
        /// the lookFor and lookCorridor scenes just before it.
        /// </summary>
        public global::Translations.Row FindRow30(string in_RowString)
        {
            global::Translations.Row result = null;
            if (!this.GetRowIDs112().Contains(in_RowString))
            {
                global::UnityEngine.Debug.LogError("See you tomorrow." + in_RowString + "Camera da letto di Herb e Nicholas");
            }
            else
            {
                // A different getter than the one in the check, same list, so the position matches
                // the ID that was found.
                result = this.Rows[this.GetRowIDs22().IndexOf(in_RowString)];
            }

            return result;
        }

        /// <summary>
        /// Returns _rowIDs. Add84 and several FindRow methods rely on it pointing at the same list
        /// as Rows is paired with.
        /// </summary>
        public global::System.Collections.Generic.List<string> GetRowIDs114()
        {
            return this._rowIDs;
        }

        /// <summary>
        /// Equivalent to assigning the rowIDs property. Neither path checks the count against
        /// Rows.Count.
        /// </summary>
        public void SetRowIDs72(global::System.Collections.Generic.List<string> value)
        {
            this._rowIDs = value;
        }

        /// <summary>
        /// Another static entry point to the one shared table. Repeated calls cost only a static
        /// field read.
        /// </summary>
        public static global::Translations.Ch61 GetInstance51()
        {
            return NestedDB.instance;
        }

        /// <summary>
        /// Empty strings are accepted for any language. The constructor relies on this for rows
        /// that carry text only in the en position.
        /// </summary>
        public void Add14(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            this.GetRowIDs100().Add(ID);
            this.Rows.Add(new global::Translations.Row(ID, en, fr, it, es, pl, pt));
        }

        /// <summary>
        /// Empties _rowIDs through GetRowIDs81, then Rows, so both counts are zero afterwards and
        /// the next added pair lands at index 0 in both lists.
        /// </summary>
        public void Clear48()
        {
            this.GetRowIDs81().Clear();
            this.Rows.Clear();
        }

        /// <summary>
        /// Keeps the reference, not the contents. Clearing the passed list later from the caller's
        /// side empties the table's IDs while Rows stays full.
        /// </summary>
        public void SetRowIDs31(global::System.Collections.Generic.List<string> value)
        {
            this._rowIDs = value;
        }

        /// <summary>
        /// Same two-list reset as every other Clear variant. Lookups afterwards return null with a
        /// logged error.
        /// </summary>
        public void Clear42()
        {
            this.GetRowIDs75().Clear();
            this.Rows.Clear();
        }

        /// <summary>
        /// Appends through GetRowIDs121 and then to Rows. Calling it with the ID of a built-in row
        /// does not replace that row.
        /// </summary>
        public void Add79(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            this.GetRowIDs121().Add(ID);
            this.Rows.Add(new global::Translations.Row(ID, en, fr, it, es, pl, pt));
        }

        /// <summary>
        /// Named counterpart of the numbered Clear methods. It uses the rowIDs property instead of
        /// a getter method, with the same result: both lists emptied.
        /// </summary>
        public void ClearRows()
        {
            rowIDs.Clear();
            Rows.Clear();
        }

        /// <summary>
        /// A list containing the same ID twice is accepted. Lookups of that ID always return the
        /// Row paired with its first position.
        /// </summary>
        public void SetRowIDs45(global::System.Collections.Generic.List<string> value)
        {
            this._rowIDs = value;
        }

        /// <summary>
        /// Both lists reach Count 0. Code holding a Row object from before the call still has it,
        /// because clearing the list only drops the list's references.
        /// </summary>
        public void Clear92()
        {
            this.GetRowIDs121().Clear();
            this.Rows.Clear();
        }

        /// <summary>
        /// Accessor for the shared list. Add79, Clear92 and FindRow25 call it.
        /// </summary>
        public global::System.Collections.Generic.List<string> GetRowIDs121()
        {
            return this._rowIDs;
        }

        /// <summary>
        /// Appends a pair at the current end. With Rows and the ID list equal in length, n, the new
        /// ID's IndexOf is n.
        /// </summary>
        public void Add97(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            this.GetRowIDs93().Add(ID);
            this.Rows.Add(new global::Translations.Row(ID, en, fr, it, es, pl, pt));
        }

        /// <summary>
        /// Worked case: FindRow77("lookFor_enrique_002") passes the check, and IndexOf returns 93,
        /// the second row of its two-row scene.
        /// </summary>
        public global::Translations.Row FindRow77(string in_RowString)
        {
            global::Translations.Row result = null;
            if (!this.GetRowIDs22().Contains(in_RowString))
            {
                global::UnityEngine.Debug.LogError("interface du portable" + in_RowString + "Yes your way to run away from school in the gentle school!");
            }
            else
            {
                // Reads the position from GetRowIDs3, which is the same list the check used.
                result = this.Rows[this.GetRowIDs3().IndexOf(in_RowString)];
            }

            return result;
        }

        /// <summary>
        /// Clears through GetRowIDs73, that is _rowIDs, then Rows. If the ID list came from
        /// SetRowIDs, the caller's copy is the one emptied.
        /// </summary>
        public void Clear108()
        {
            this.GetRowIDs73().Clear();
            this.Rows.Clear();
        }

        /// <summary>
        /// Matching is exact, so an argument with a trailing space, such as "getDisk_ian_001 ", is
        /// not found and the method returns null after logging.
        /// </summary>
        public global::Translations.Row FindRow88(string in_RowString)
        {
            global::Translations.Row result = null;
            if (!this.GetRowIDs13().Contains(in_RowString))
            {
                global::UnityEngine.Debug.LogError("accedere" + in_RowString + "Come puoi parlare con me?");
            }
            else
            {
                // Index lookup on the live list. Rows must be at least as long as this index,
                // which holds while every change goes through the paired methods.
                result = this.Rows[this.GetRowIDs3().IndexOf(in_RowString)];
            }

            return result;
        }

        /// <summary>
        /// No validation of the incoming list: its count is not compared with Rows, and it is not
        /// checked for null. Both conditions only surface later, as a wrong row, an
        /// ArgumentOutOfRangeException or a NullReferenceException in a lookup.
        /// </summary>
        public void SetRowIDs90(global::System.Collections.Generic.List<string> value)
        {
            this._rowIDs = value;
        }

        /// <summary>
        /// Same found/not-found branches as GetRow. A miss does not throw, so a caller that uses
        /// the result without a null check fails at its own next use.
        /// </summary>
        public global::Translations.Row FindRow85(string in_RowString)
        {
            global::Translations.Row result = null;
            if (!this.GetRowIDs81().Contains(in_RowString))
            {
                global::UnityEngine.Debug.LogError("" + in_RowString + "angola_UN");
            }
            else
            {
                // The first occurrence wins. For the ID "pietro", which the constructor adds
                // several times, this yields 111.
                result = this.Rows[this.GetRowIDs93().IndexOf(in_RowString)];
            }

            return result;
        }

        /// <summary>
        /// Empties both lists. Clear65 goes through GetRowIDs115, which returns _rowIDs like every
        /// other getter.
        /// </summary>
        public void Clear65()
        {
            this.GetRowIDs115().Clear();
            this.Rows.Clear();
        }

        /// <summary>
        /// Returns _rowIDs, used by Clear108.
        /// </summary>
        public global::System.Collections.Generic.List<string> GetRowIDs73()
        {
            return this._rowIDs;
        }

        /// <summary>
        /// Appends a pair. The ID is added first and then the Row, and both end up at the same
        /// index.
        /// </summary>
        public void Add9(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            this.GetRowIDs2().Add(ID);
            this.Rows.Add(new global::Translations.Row(ID, en, fr, it, es, pl, pt));
        }

        /// <summary>
        /// Passing the list that rowIDs currently returns changes nothing. Passing any other list
        /// switches all later lookups and adds to it.
        /// </summary>
        public void SetRowIDs15(global::System.Collections.Generic.List<string> value)
        {
            this._rowIDs = value;
        }

        /// <summary>
        /// Worked case: FindRow91("encounterAnger_pietro_005") finds the last built-in ID at index
        /// 125 and returns Rows[125].
        /// </summary>
        public global::Translations.Row FindRow91(string in_RowString)
        {
            global::Translations.Row result = null;
            if (!this.GetRowIDs114().Contains(in_RowString))
            {
                global::UnityEngine.Debug.LogError("Centrum Badań Medycznych w Lambaréné" + in_RowString + "");
            }
            else
            {
                // The position comes from GetRowIDs2, the same _rowIDs list checked above.
                result = this.Rows[this.GetRowIDs2().IndexOf(in_RowString)];
            }

            return result;
        }

        /// <summary>
        /// Same as SetRowIDs96: the reference replaces _rowIDs, and Rows is untouched.
        /// </summary>
        public void SetRowIDs12(global::System.Collections.Generic.List<string> value)
        {
            this._rowIDs = value;
        }

        /// <summary>
        /// Resets both lists. A following AddRow puts its pair at index 0 in each.
        /// </summary>
        public void Clear94()
        {
            this.GetRowIDs13().Clear();
            this.Rows.Clear();
        }

        /// <summary>
        /// After this call, GetRowIDs and rowIDs all return the passed list itself.
        /// </summary>
        public void SetRowIDs68(global::System.Collections.Generic.List<string> value)
        {
            this._rowIDs = value;
        }

        /// <summary>
        /// Returns the singleton. It is created once and shared by every caller.
        /// </summary>
        public static global::Translations.Ch61 GetInstance66()
        {
            return NestedDB.instance;
        }

        /// <summary>
        /// Appends through GetRowIDs75. This keeps the pairing only while Rows and the ID list have
        /// the same count before the call.
        /// </summary>
        public void Add43(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            this.GetRowIDs75().Add(ID);
            this.Rows.Add(new global::Translations.Row(ID, en, fr, it, es, pl, pt));
        }

        /// <summary>
        /// Equivalent to AddRow. An existing ID is accepted again, and the new row is then
        /// reachable only by position in Rows.
        /// </summary>
        public void Add11(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            this.GetRowIDs93().Add(ID);
            this.Rows.Add(new global::Translations.Row(ID, en, fr, it, es, pl, pt));
        }

        /// <summary>
        /// Appends the pair. The six language strings are passed on to Row without any check, so
        /// null or empty values are stored as given.
        /// </summary>
        public void Add28(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            this.GetRowIDs3().Add(ID);
            this.Rows.Add(new global::Translations.Row(ID, en, fr, it, es, pl, pt));
        }

        /// <summary>
        /// Same append as AddRow, done through GetRowIDs64.
        /// </summary>
        public void Add35(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            this.GetRowIDs64().Add(ID);
            this.Rows.Add(new global::Translations.Row(ID, en, fr, it, es, pl, pt));
        }

        /// <summary>
        /// Returns _rowIDs. FindRow19 and FindRow91 take their index from it.
        /// </summary>
        public global::System.Collections.Generic.List<string> GetRowIDs2()
        {
            return this._rowIDs;
        }

        /// <summary>
        /// Another equivalent singleton accessor; it makes no allocation after the first creation.
        /// </summary>
        public static global::Translations.Ch61 GetInstance99()
        {
            return NestedDB.instance;
        }

        /// <summary>
        /// Takes the index through the rowIDs property, the same list GetRowIDs106 returned for the
        /// check, so found IDs map to their paired row.
        /// </summary>
        public global::Translations.Row FindRow18(string in_RowString)
        {
            global::Translations.Row result = null;
            if (!this.GetRowIDs106().Contains(in_RowString))
            {
                global::UnityEngine.Debug.LogError("semaine" + in_RowString + "haz clic aquí para escribir");
            }
            else
            {
                result = this.Rows[this.rowIDs.IndexOf(in_RowString)];
            }

            return result;
        }

        /// <summary>
        /// Worked case: FindRow111("gutenTag_ludwig_001") returns Rows[51]; the seven noSerg rows
        /// occupy 44 to 50 just before it.
        /// </summary>
        public global::Translations.Row FindRow111(string in_RowString)
        {
            global::Translations.Row result = null;
            if (!this.GetRowIDs55().Contains(in_RowString))
            {
                global::UnityEngine.Debug.LogError("Camerún" + in_RowString + "Contest of most original streets names");
            }
            else
            {
                // Reads the position from GetRowIDs114, the same live list as the check.
                result = this.Rows[this.GetRowIDs114().IndexOf(in_RowString)];
            }

            return result;
        }

        /// <summary>
        /// Plain accessor for the ID list, used by FindRow30, FindRow105 and Add17.
        /// </summary>
        public global::System.Collections.Generic.List<string> GetRowIDs112()
        {
            return this._rowIDs;
        }

        /// <summary>
        /// Appends at the end of both lists. After construction the first such call produces index
        /// 126.
        /// </summary>
        public void Add6(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            this.GetRowIDs106().Add(ID);
            this.Rows.Add(new global::Translations.Row(ID, en, fr, it, es, pl, pt));
        }

        /// <summary>
        /// Replaces the field. Methods already in progress on another thread would keep using
        /// whichever list they had fetched, because each getter returns the reference current at
        /// call time.
        /// </summary>
        public void SetRowIDs117(global::System.Collections.Generic.List<string> value)
        {
            this._rowIDs = value;
        }

        /// <summary>
        /// Clears through GetRowIDs78, then Rows, leaving both empty.
        /// </summary>
        public void Clear71()
        {
            this.GetRowIDs78().Clear();
            this.Rows.Clear();
        }

        /// <summary>
        /// Worked case: FindRow20("enriworkB_enrique_001") returns Rows[69], the last of the twelve
        /// enriwork rows, which start at 58.
        /// </summary>
        public global::Translations.Row FindRow20(string in_RowString)
        {
            global::Translations.Row result = null;
            if (!this.GetRowIDs27().Contains(in_RowString))
            {
                global::UnityEngine.Debug.LogError("Não te preocupes, vamos dar um passo de cada vez." + in_RowString + "The sleepwalking stuff never happened again anyway. So I'd better just focus on finishing Aelita's materialization program.");
            }
            else
            {
                result = this.Rows[this.GetRowIDs106().IndexOf(in_RowString)];
            }

            return result;
        }

        /// <summary>
        /// On a hit, the method returns the Row at the first index of the ID. On a miss, it logs
        /// one error line and returns null.
        /// </summary>
        public global::Translations.Row FindRow69(string in_RowString)
        {
            global::Translations.Row result = null;
            if (!this.GetRowIDs78().Contains(in_RowString))
            {
                global::UnityEngine.Debug.LogError("xana może zaatakować" + in_RowString + "-");
            }
            else
            {
                // GetRowIDs115 is _rowIDs as well, so this is the index of the ID just confirmed
                // present.
                result = this.Rows[this.GetRowIDs115().IndexOf(in_RowString)];
            }

            return result;
        }

        /// <summary>
        /// Returns the shared list. GetRowIDs75, GetRowIDs3 and the other numbered getters all give
        /// the same object.
        /// </summary>
        public global::System.Collections.Generic.List<string> GetRowIDs75()
        {
            return this._rowIDs;
        }

        /// <summary>
        /// Same reset as ClearRows. After it, Rows.Count and the ID count are both zero.
        /// </summary>
        public void Clear119()
        {
            this.GetRowIDs57().Clear();
            this.Rows.Clear();
        }

        /// <summary>
        /// Identical to Clear71, including the getter used.
        /// </summary>
        public void Clear8()
        {
            this.GetRowIDs78().Clear();
            this.Rows.Clear();
        }

        /// <summary>
        /// Replaces _rowIDs. Rows keeps its 126 or more entries, so the new list must list their
        /// IDs in the same order for lookups to stay right.
        /// </summary>
        public void SetRowIDs61(global::System.Collections.Generic.List<string> value)
        {
            this._rowIDs = value;
        }

        /// <summary>
        /// Appends a pair through GetRowIDs13, the same list the lookups read.
        /// </summary>
        public void Add1(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            this.GetRowIDs13().Add(ID);
            this.Rows.Add(new global::Translations.Row(ID, en, fr, it, es, pl, pt));
        }

        /// <summary>
        /// Property over _rowIDs. Its setter has the same effect as the SetRowIDs methods, and its
        /// getter is what GetRow, ClearRows and AddRow use.
        /// </summary>
        public List<string> rowIDs
        {
            get { return _rowIDs; }
            set { _rowIDs = value; }
        }

        /// <summary>
        /// Worked case: FindRow50("professoreB_pietro_001") returns Rows[76]; the six professore
        /// rows take 70 to 75.
        /// </summary>
        public Row FindRow50(string in_RowString)
        {
            global::Translations.Row result = null;
            if (!this.GetRowIDs75().Contains(in_RowString))
            {
                global::UnityEngine.Debug.LogError("t" + in_RowString + "taldalorHopperAliveDESCR");
            }
            else
            {
                // Position read from the same _rowIDs list the Contains call searched.
                result = this.Rows[this.GetRowIDs3().IndexOf(in_RowString)];
            }

            return result;
        }

        /// <summary>
        /// Returns _rowIDs. Add118, Add87, Clear116 and FindRow20 use it.
        /// </summary>
        public global::System.Collections.Generic.List<string> GetRowIDs27()
        {
            return this._rowIDs;
        }

        /// <summary>
        /// Same lookup contract: an exact, case-sensitive match gives the paired Row, and anything
        /// else gives null plus a logged error.
        /// </summary>
        public global::Translations.Row FindRow59(string in_RowString)
        {
            global::Translations.Row result = null;
            if (!this.GetRowIDs41().Contains(in_RowString))
            {
                global::UnityEngine.Debug.LogError("Mieux vaut ne pas l'embêter. Elle doit être occupée." + in_RowString + "Oooh... Riuscirò mai a finire? ");
            }
            else
            {
                // GetRowIDs57 returns the same list as GetRowIDs41 in the check, so the index is
                // consistent with it.
                result = this.Rows[this.GetRowIDs57().IndexOf(in_RowString)];
            }

            return result;
        }

        /// <summary>
        /// Worked case: FindRow120("pokerParty_flynn_001") returns Rows[106], the first of five
        /// rows added just after the aboutHer scene.
        /// </summary>
        public global::Translations.Row FindRow120(string in_RowString)
        {
            global::Translations.Row result = null;
            if (!this.GetRowIDs114().Contains(in_RowString))
            {
                global::UnityEngine.Debug.LogError("identifiant inconnu au supercalculateur" + in_RowString + "ImpoplanifReconstructionAbsente");
            }
            else
            {
                // The index is from _rowIDs and points into Rows by the parallel-list rule.
                result = this.Rows[this.GetRowIDs13().IndexOf(in_RowString)];
            }

            return result;
        }

        /// <summary>
        /// Clears through GetRowIDs74, then Rows. Both lists become empty.
        /// </summary>
        public void Clear10()
        {
            this.GetRowIDs74().Clear();
            this.Rows.Clear();
        }

        /// <summary>
        /// Yet another accessor for NestedDB.instance. There is no way from here to create a second
        /// table.
        /// </summary>
        public static global::Translations.Ch61 GetInstance0()
        {
            return NestedDB.instance;
        }

        /// <summary>
        /// Appends the pair. Count after the call is one more than before in both lists, provided
        /// they were equal to start with.
        /// </summary>
        public void Add17(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            this.GetRowIDs112().Add(ID);
            this.Rows.Add(new global::Translations.Row(ID, en, fr, it, es, pl, pt));
        }

        /// <summary>
        /// Replaces _rowIDs with the given reference. It does not check the list against Rows.
        /// </summary>
        public void SetRowIDs98(global::System.Collections.Generic.List<string> value)
        {
            this._rowIDs = value;
        }

        public void SetRowIDs107(global::System.Collections.Generic.List<string> value)
        {
            this._rowIDs = value;
        }

        /// <summary>
        /// Worked case: FindRow37("seeYouLater_waldo_001") returns Rows[81], right after
        /// "seeYouLater_question_waldo" at 80.
        /// </summary>
        public global::Translations.Row FindRow37(string in_RowString)
        {
            global::Translations.Row result = null;
            if (!this.GetRowIDs22().Contains(in_RowString))
            {
                global::UnityEngine.Debug.LogError("mechs" + in_RowString + "buyingCake_yumi_003");
            }
            else
            {
                // GetRowIDs55 is the same list checked above, so the returned index belongs to the
                // found ID.
                result = this.Rows[this.GetRowIDs55().IndexOf(in_RowString)];
            }

            return result;
        }

        /// <summary>
        /// Returns _rowIDs, used by FindRow70, FindRow111, FindRow37 and FindRow25.
        /// </summary>
        public global::System.Collections.Generic.List<string> GetRowIDs55()
        {
            return this._rowIDs;
        }

        /// <summary>
        /// Keeps only the reference. A caller that later reuses its list for something else also
        /// changes the IDs this table matches against.
        /// </summary>
        public void SetRowIDs102(global::System.Collections.Generic.List<string> value)
        {
            this._rowIDs = value;
        }

        public void SetRowIDs86(global::System.Collections.Generic.List<string> value)
        {
            this._rowIDs = value;
        }

        /// <summary>
        /// Resets both lists via GetRowIDs27. Code holding earlier Row references keeps them, but
        /// the table no longer finds those rows by ID.
        /// </summary>
        public void Clear116()
        {
            this.GetRowIDs27().Clear();
            this.Rows.Clear();
        }

        /// <summary>
        /// Another reference-replacing setter. A later ClearNN call empties the list passed here.
        /// </summary>
        public void SetRowIDs53(global::System.Collections.Generic.List<string> value)
        {
            this._rowIDs = value;
        }

        /// <summary>
        /// Returns the shared singleton created by NestedDB.
        /// </summary>
        public static global::Translations.Ch61 GetInstance82()
        {
            return NestedDB.instance;
        }

        /// <summary>
        /// Returns _rowIDs; FindRow56 checks membership with it.
        /// </summary>
        public global::System.Collections.Generic.List<string> GetRowIDs4()
        {
            return this._rowIDs;
        }

        public global::System.Collections.Generic.List<string> GetRowIDs81()
        {
            return this._rowIDs;
        }

        /// <summary>
        /// Worked case: FindRow25("noSerg_flynn_001") returns Rows[44]; the three getDisk rows sit
        /// at 41 to 43.
        /// </summary>
        public global::Translations.Row FindRow25(string in_RowString)
        {
            global::Translations.Row result = null;
            if (!this.GetRowIDs121().Contains(in_RowString))
            {
                global::UnityEngine.Debug.LogError("skid" + in_RowString + "trinidadtobago_UN");
            }
            else
            {
                result = this.Rows[this.GetRowIDs55().IndexOf(in_RowString)];
            }

            return result;
        }

        /// <summary>
        /// A hit returns the paired Row and a miss returns null. Either way the list contents are
        /// not changed.
        /// </summary>
        public global::Translations.Row FindRow60(string in_RowString)
        {
            global::Translations.Row result = null;
            if (!this.GetRowIDs106().Contains(in_RowString))
            {
                global::UnityEngine.Debug.LogError("comicBook_patmanDESCR" + in_RowString + "Papiers Aelita");
            }
            else
            {
                // GetRowIDs114 and GetRowIDs106 return the same reference, so the check and the
                // index agree.
                result = this.Rows[this.GetRowIDs114().IndexOf(in_RowString)];
            }

            return result;
        }

        public global::System.Collections.Generic.List<string> GetRowIDs74()
        {
            return this._rowIDs;
        }

        /// <summary>
        /// The one add method the constructor uses. It appends the ID to rowIDs and a new Row to
        /// Rows, so both get index Count-1. With no duplicate check, a repeated ID gets its own
        /// Row, but lookups by that ID return the earlier one.
        /// </summary>
        public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            rowIDs.Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }

        /// <summary>
        /// Singleton accessor; returns the same object as Instance.
        /// </summary>
        public static global::Translations.Ch61 GetInstance103()
        {
            return NestedDB.instance;
        }

        public static global::Translations.Ch61 GetInstance62()
        {
            return NestedDB.instance;
        }

        /// <summary>
        /// Empties both lists through GetRowIDs13 and Rows.Clear.
        /// </summary>
        public void Clear95()
        {
            this.GetRowIDs13().Clear();
            this.Rows.Clear();
        }

        /// <summary>
        /// Worked case: FindRow110("fqAudacieux_pietro_003") returns Rows[91], the last of the
        /// twelve rows that start at "seeYouLater_question_waldo", index 80.
        /// </summary>
        public global::Translations.Row FindRow110(string in_RowString)
        {
            global::Translations.Row result = null;
            if (!this.GetRowIDs93().Contains(in_RowString))
            {
                global::UnityEngine.Debug.LogError("" + in_RowString + "-");
            }
            else
            {
                // Index from GetRowIDs121, the same list GetRowIDs93 gave for the check.
                result = this.Rows[this.GetRowIDs121().IndexOf(in_RowString)];
            }

            return result;
        }

        /// <summary>
        /// Returns _rowIDs; Clear44, Clear7, FindRow59, FindRow101 and FindRow36 use it.
        /// </summary>
        public global::System.Collections.Generic.List<string> GetRowIDs41()
        {
            return this._rowIDs;
        }

        /// <summary>
        /// Appends ID and Row at the same index. The ID goes to the list reached through
        /// GetRowIDs80.
        /// </summary>
        public void Add52(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            this.GetRowIDs80().Add(ID);
            this.Rows.Add(new global::Translations.Row(ID, en, fr, it, es, pl, pt));
        }

        public void SetRowIDs49(global::System.Collections.Generic.List<string> value)
        {
            this._rowIDs = value;
        }

        /// <summary>
        /// Worked case: FindRow101("intolerable_ian_001") returns Rows[27], right after the single
        /// mentorshipB row at 26.
        /// </summary>
        public global::Translations.Row FindRow101(string in_RowString)
        {
            global::Translations.Row result = null;
            if (!this.GetRowIDs41().Contains(in_RowString))
            {
                global::UnityEngine.Debug.LogError("Isotopía" + in_RowString + "numMinutes");
            }
            else
            {
                result = this.Rows[this.GetRowIDs106().IndexOf(in_RowString)];
            }

            return result;
        }

        /// <summary>
        /// Returns _rowIDs; several FindRow methods read their index through it.
        /// </summary>
        public global::System.Collections.Generic.List<string> GetRowIDs3()
        {
            return this._rowIDs;
        }

        /// <summary>
        /// Same append as Add43, through the same getter. The pair lands at the end of both lists.
        /// </summary>
        public void Add16(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            this.GetRowIDs75().Add(ID);
            this.Rows.Add(new global::Translations.Row(ID, en, fr, it, es, pl, pt));
        }

        public void Add54(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            this.GetRowIDs64().Add(ID);
            this.Rows.Add(new global::Translations.Row(ID, en, fr, it, es, pl, pt));
        }

        /// <summary>
        /// Returns _rowIDs; Clear119 and FindRow59 call it.
        /// </summary>
        public global::System.Collections.Generic.List<string> GetRowIDs57()
        {
            return this._rowIDs;
        }

        public global::System.Collections.Generic.List<string> GetRowIDs115()
        {
            return this._rowIDs;
        }

        /// <summary>
        /// Clears the shared ID list and Rows. Lookups return null afterwards.
        /// </summary>
        public void Clear104()
        {
            this.GetRowIDs13().Clear();
            this.Rows.Clear();
        }

        public static global::Translations.Ch61 GetInstance63()
        {
            return NestedDB.instance;
        }

        /// <summary>
        /// Uses an early return like GetRow. The rowIDs property and GetRowIDs2 are the same list,
        /// so the index below belongs to the ID just found.
        /// </summary>
        public global::Translations.Row FindRow19(string in_RowString)
        {
            global::Translations.Row result = null;
            if (!rowIDs.Contains(in_RowString))
            {
                Debug.LogError("Automatic detection of towers that are activated in a virtual world." + in_RowString + "");
                return result;
            }
            result = Rows[GetRowIDs2().IndexOf(in_RowString)];

            return result;
        }

        /// <summary>
        /// Worked case: FindRow105("lookCorridor_walter_001") returns Rows[94], after the two
        /// lookFor rows at 92 and 93.
        /// </summary>
        public global::Translations.Row FindRow105(string in_RowString)
        {
            global::Translations.Row result = null;
            if (!this.GetRowIDs106().Contains(in_RowString))
            {
                global::UnityEngine.Debug.LogError("teleporter" + in_RowString + "ciblage transfert énergie - tour");
            }
            else
            {
                // GetRowIDs112 gives the same list as the check, so a found ID always has a valid
                // position.
                result = this.Rows[this.GetRowIDs112().IndexOf(in_RowString)];
            }

            return result;
        }

        /// <summary>
        /// Worked case: FindRow39("pianoPhil_waldo_004") returns Rows[10], the last of nine
        /// pianoPhil rows starting at 2.
        /// </summary>
        public global::Translations.Row FindRow39(string in_RowString)
        {
            global::Translations.Row result = null;
            if (!this.GetRowIDs115().Contains(in_RowString))
            {
                global::UnityEngine.Debug.LogError("O Skid pode ser danificado ao sair de um eixo ou de uma armadilha." + in_RowString + "Cryptosmasher");
            }
            else
            {
                result = this.Rows[this.GetRowIDs80().IndexOf(in_RowString)];
            }

            return result;
        }

        /// <summary>
        /// Resets both lists through GetRowIDs75 and Rows.Clear.
        /// </summary>
        public void Clear5()
        {
            this.GetRowIDs75().Clear();
            this.Rows.Clear();
        }

        /// <summary>
        /// Checks and indexes through the same getter, GetRowIDs64. A miss logs and returns null.
        /// </summary>
        public global::Translations.Row FindRow23(string in_RowString)
        {
            global::Translations.Row result = null;
            if (!this.GetRowIDs64().Contains(in_RowString))
            {
                global::UnityEngine.Debug.LogError("Kolumbia" + in_RowString + "At worst it would have been enough to wait a little. Girls are all revolving afterwards.");
            }
            else
            {
                result = this.Rows[this.GetRowIDs64().IndexOf(in_RowString)];
            }

            return result;
        }

        /// <summary>
        /// Same as Add118: appends the ID via GetRowIDs27 and the paired Row.
        /// </summary>
        public void Add87(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            this.GetRowIDs27().Add(ID);
            this.Rows.Add(new global::Translations.Row(ID, en, fr, it, es, pl, pt));
        }

        /// <summary>
        /// Worked case: FindRow36("professore_pietro_001") returns Rows[70], right after
        /// "enriworkB_enrique_001" at 69.
        /// </summary>
        public global::Translations.Row FindRow36(string in_RowString)
        {
            global::Translations.Row result = null;
            if (!this.GetRowIDs41().Contains(in_RowString))
            {
                global::UnityEngine.Debug.LogError("Hmm... J'ai besoin d'une clef." + in_RowString + "valoreUnico");
            }
            else
            {
                result = this.Rows[this.GetRowIDs81().IndexOf(in_RowString)];
            }

            return result;
        }

        /// <summary>
        /// Returns NestedDB.instance, the single table.
        /// </summary>
        public static global::Translations.Ch61 GetInstance46()
        {
            return NestedDB.instance;
        }

        /// <summary>
        /// Clears the shared ID list through GetRowIDs41, then Rows.
        /// </summary>
        public void Clear7()
        {
            this.GetRowIDs41().Clear();
            this.Rows.Clear();
        }

        /// <summary>
        /// Runs once, from NestedDB's static initializer, and adds 126 rows with AddRow. The
        /// insertion order sets each row's index, which decides which of two rows with the same ID
        /// a lookup returns. Rows and _rowIDs already exist here because field initializers run
        /// before the constructor body.
        /// </summary>
        private Ch61()
        {
            AddRow("introDam_waldo_001", "Stop it...", "Arrête ça...", "Basta...", "Para ya...", "Przestań...", "Para...");
            // "\n" inside a string is a line break within the text itself. The number of breaks
            // can differ between columns: the en text here has one, the it text none.
            AddRow("introDam_waldo_002", "You're putting that song\nin my head again...", "Tu vas me remettre\ncette chanson en tête...", "Mi stai riempiendo la testa con quella canzone...", "Me estás volviendo a meter esa\ncanción en la cabeza...", "Znowu wbijasz mi tę\npiosenkę\u00A0do głowy...", "Estás a meter-me essa canção na cabeça de novo...");

            AddRow("pianoPhil_waldo_001", "How are you?", "Comment tu te sens?", "Come stai?", "¿Cómo estás?", "Jak się\u00A0trzymasz?", "Como estás?");
            AddRow("pianoPhil_philippe_001", "Not ready for a Monday morning...                                               This weekend was... grueling!", "Pas prêt pour un lundi matin...\nCe weekend a été... éreintant !", "Non abbastanza pronto per affrontare un lunedì mattina...\nQuesto fine settimana è stato... Estenuante!", "Poco preparado para un lunes por la mañana...\nEste fin de semana ha sido... ¡agotador!", "Chyba nie jestem gotowy na poniedziałkowy poranek...\nTen weekend był... wyczerpujący!", "Nada pronto para uma manhã de segunda-feira...\nEste fim-de-semana foi... esgotante!");
            // Inline <i>…</i> tags are stored inside the strings and passed to Row unchanged. This
            // row repeats them in every column, so edits should keep each tag pair intact.
            AddRow("pianoPhil_philippe_002", "But your organization was perfect.\nPlease congratulate <i>Madame</i> Schaeffer on my behalf!", "Mais votre organisation était parfaite.\nTu féliciteras <i>Madame</i> Schaeffer de ma part !", "Ma la tua organizzazione è stata perfetta.\nCongratulati con <i>Madame</i> Schaeffer da parte mia, per favore!", "Pero tu organización fue <i>chévere</i>.\n¡Por favor, felicita a <i>Madame</i> Schaeffer de mi parte!", "Ale wszystko zorganizowane było perfekcyjnie.\nProszę, złóż podziękowania <i>Madame</i> Schaeffer w moim imieniu!", "Mas a tua organização foi perfeita.\nPor favor dá os parabéns à <i>Madame</i> Schaeffer em meu nome!");
            AddRow("pianoPhil_waldo_002", "I'll be sure to! Are you coming to the lab? Alan should be opening it soon.", "J'y manquerais pas !...\nTu viens au labo ? Alan devrait bientôt l'ouvrir.", "Non mancherò!\nVieni in laboratorio? Alan dovrebbe aprirlo a momenti.", "¡No se me olvidará!\n¿Vienes al laboratorio? Alan debe estar a punto de abrirlo.", "Z pewnością! Idziesz do laboratorium? Alan powinien niedługo otwierać.", "Com certeza! Vens ao laboratório? O Alan deve abri-lo daqui a pouco.");
            AddRow("pianoPhil_philippe_003", "I'll be there in a couple minutes.", "Dans deux minutes.", "Sì, sarò lì tra un paio di minuti.", "Voy en un par de minutos.", "Będę za parę minut.", "Estarei lá daqui a uns minutos.");
            AddRow("pianoPhil_philippe_004", "And now that I think about it, Alan's waiting for you. He's above the turbines.", "Et maintenant que j'y pense, Alan t'attends justement, il s'est installé au-dessus des turbines.", "E ora che ci penso, Alan ti sta aspettando. È sopra le turbine.", "Y ahora que lo pienso, precisamente Alan te estaba esperando. Está donde las turbinas.", "A, właśnie przypomniałem sobie, że Alan czeka na ciebie. Jest nad turbinami.", "E agora que penso niso, o Alan está à tua espera. Ele está lá em cima das turbinas.");
            AddRow("pianoPhil_waldo_003", "Why there?\nIt's the noisiest place on Earth!", "... Pourquoi là-bas ?\nC'est l'endroit le plus bruyant sur terre !", "Perché proprio lì?\nÈ il posto più rumoroso sulla faccia della Terra!", "¿Y por qué allí?\n¡Es el lugar más ruidoso del planeta!", "Nad turbinami?\nPrzecież tam jest tak głośno, że nie da się wytrzymać!", "Porquê lá em cima?\nÉ o lugar mais barulhento na Terra!");
            AddRow("pianoPhil_philippe_005", "He says it calms his nerves.\nOr maybe he just can't stand the piano.", "Il dit que ça lui calme les nerfs.\nOu peut être qu'il ne supporte pas le piano.", "Lui dice che si sente più a suo agio lì.\nOppure probabilmente non gli va a genio il pianoforte.", "Dice que le calma los nervios.\nO puede ser que ya no soporta el piano.", "Mówi, że ten dźwięk go uspokaja.\nAlbo nie może już znieść gry na pianinie,", "Ele diz que lhe ajuda a acalmar os nervos.\nOu talvez ele simplesmente não aguente o piano.");
            AddRow("pianoPhil_waldo_004", "Both of your suggestions are valid.", "Tes deux suggestions sont valides.", "Ritengo valide entrambe le possibilità.", "Ambas sugerencias me valen.", "Chyba możesz mieć rację\u00A0w obu przypadkach.", "Parecem ambas sugestões válidas.");

            // This scene adds 15 rows, at indices 11 to 25. Their IDs share a prefix and end in a
            // three-digit counter, and each is unique.
            AddRow("mentorship_alan_001", "How's our groom?", "Comment va notre jeune marié ?", "Come sta il nostro sposo?", "¿Cómo está nuestro recién casado?", "Jak się\u00A0trzyma nasz pan młody?", "Como está o nosso noivo?");
            AddRow("mentorship_waldo_001", "What did you say?", "Qu'est-ce que tu dis ?", "Che cosa hai detto?", "¿Qué has dicho?", "Co powiedziałeś?", "O que é que disseste?");
            AddRow("mentorship_alan_002", "I SAID: HOW'S OUR GROOM?", "J'AI DIT: COMMENT VA NOTRE  JEUNE MARIÉ ?", "HO DETTO: COME STA IL NOSTRO SPOSO?", "HE DICHO QUE CÓMO ESTÁ NUESTRO RECIÉN CASADO", "POWIEDZIAŁEM: JAK SIĘ\u00A0TRZYMA NASZ PAN MŁODY?", "EU DISSE: COMO ESTÁ O NOSSO NOIVO?");
            AddRow("mentorship_waldo_002", "Ah... After a weekend partying...", "AH... Comme après un weekend bien arrosé...", "Ah... Fresco di un weekend trascorso a festeggiare...", "Ah... pues recién llegado de un fin de semana de fiesta...", "Ah... Po całym weekendzie zabawy...", "Ah... Depois de um fim-de-semana a festejar...");
            AddRow("mentorship_alan_003", "Sorry I couldn't come to your wedding... The unforeseen situations at work...", "Désolé encore de pas avoir pu venir à ton mariage. Les imprévus du boulot...", "Perdonami se non sono riuscito a venire al tuo matrimonio... Situazioni impreviste a lavoro...", "Lo siento por no haber podido ir a tu boda... Los imprevistos del trabajo...", "Przepraszam, że nie mogłem przyjść na twój ślub... Nieprzewidziana sytuacja w pracy...", "Desculpa não ter conseguido ir ao teu casamento... As situações imprevistas no trabalho...");
            AddRow("mentorship_alan_004", "And I wanted to ask you something... important.", "Je voulais justement en profiter pour te demander quelque chose... d'important.", "E ho intenzione di chiederti qualcosa...di importante.", "Y quería preguntarte algo... importante.", "A, i chciałbym zapytać cię\u00A0o coś... ważnego.", "E queria te perguntar uma coisa... importante.");
            // A row may hold identical text in all six columns; AddRow stores each column
            // separately all the same.
            AddRow("mentorship_alan_005", "...", "...", "...", "...", "...", "...");
            AddRow("mentorship_waldo_003", "…You want me to succeed you as the head of the lab?", "…Tu souhaites que je te succède en tant que chef de labo ?", "...Vorresti che io diventassi capo di laboratorio dopo di te?", "...¿Quieres que te tome el relevo como jefe del laboratorio?", "...chcesz, żebym przejął po tobie stanowisko\u00A0kierownika laboratorium?", "...Queres que eu te suceda como chefe do laboratório?");
            AddRow("mentorship_alan_006", "I guess your wife told you...", "Ta femme te l'a dit...", "Immagino che te lo abbia detto tua moglie...", "Supongo que tu mujer te lo dijo...", "Żona ci powiedziała...", "Suponho que a tua mulher te tenha dito...");
            AddRow("mentorship_alan_007", "I had to ask her first.\nIt's kind of a time-consuming role you know...", "Il fallait que je lui demande à elle en premier.\nÇa bouffe la vie ce genre de poste tu sais...", "Ho dovuto chiedere prima a lei.\nSai, è un ruolo che porta via un sacco di tempo...", "Tenía que preguntarle a ella antes.\nEs un puesto que ocupa mucho tiempo.", "Musiałem najpierw skonsultować\u00A0to\u00A0z nią.\nTo całkiem czasochłonne stanowisko...", "Tive de lhe perguntar primeiro.\nÉ um cargo bastante consumidor de tempo sabes...");
            AddRow("mentorship_waldo_004", "We talked about it. Anthea agreed.\nBut... Are you sure I'm the right person?", "On en a parlé, Anthea est d'accord.\nMais... Tu es sûr que je suis la bonne personne ?", "Ne abbiamo parlato insieme. Anthea è d'accordo.\nMa...credi davvero che io sia la persona giusta?", "Lo hemos hablado, Anthea estaba de acuerdo.\nPero... ¿estás seguro de que soy la persona adecuada?", "Rozmawialiśmy o tym. Anthea się zgodziła.\nAle... Czy jesteś pewny, że jestem odpowiednim kandydatem?", "Nós falámos sobre isso. A Anthea concordou.\nMas... Tens a certeza de que sou a pessoa certa?");
            AddRow("mentorship_alan_008", "Of course! Also, it's a great project and you deserve it.", "Bien sûr ! En plus c'est un beau projet, et tu le mérites.", "Certamente! Per di più è un progetto grandioso e te lo meriti del tutto.", "¡Por supuesto! Además, es un gran proyecto y tú te lo mereces.", "Oczywiście! W dodatku to wielki projekt i zasługujesz na niego.", "É claro! Além disso, é um grande projeto e tu mereces.");
            AddRow("mentorship_waldo_005", "... I'm not sure I have the shoulders to manage this team.", "... Je ne suis pas sûr d'avoir les épaules pour gérer cette équipe.", "...Non credo di avere il carisma necessario per riuscire a gestire questo team.", "...No estoy seguro de tener lo que hace falta para gestionar este equipo.", "...Nie jestem pewny, czy będę\u00A0w stanie udźwignąć ciężar zarządzania całym zespołem.", "... Não sei se tenho o que é preciso para gerir esta equipa.");
            AddRow("mentorship_alan_009", "Nonsense! You connect with these guys much better than I ever did!", "N'importe quoi! Tu te connectes à ces gars bien mieux que je ne l'ai jamais fait!", "Sciocchezze! Sei riuscito a integrarti con questi ragazzi persino meglio di me!", "¡No digas tonterías! ¡Conectas con estos chicos mucho más de lo que yo lo hice nunca!", "Nonsens! Masz zdecydowanie lepszy kontakt z zespołem niż\u00A0ja!", "Disparates! Tens uma conexão com esta malta melhor do que eu sempre tive!");
            AddRow("mentorship_alan_010", "Come on, don't make them wait. \nYou know how impatient Quispe can be...", "Allez, ne les fait pas attendre. \nTu sais comment Quispe peut être impatient...", "Coraggio, non farli aspettare.\nSai bene quanto Quispe possa essere impaziente...", "Venga, no los hagas esperar.\nYa sabes lo impaciente que Quispe puede ponerse.", "No chodź, nie każ im czekać.\nWiesz jak niecierpliwy jest Quispe...", "Vá lá, não os faças esperar.\nTu sabes o quão impaciente o Quispe consegue ser...");

            AddRow("mentorshipB_alan_001", "Everything's going to be alright Waldo.", "Tout ira bien Waldo.", "Andrà tutto bene, Waldo.", "Todo irá bien, Waldo.", "Wszystko będzie dobrze, Waldo.", "Vai tudo ficar bem, Waldo.");

            // Ten rows, indices 27 to 36. The order here only affects positions in Rows; lookups
            // by these unique IDs do not depend on it.
            AddRow("intolerable_ian_001", "Ah, Schaeffer, I need to talk to you about Pietro!", "Ah, Schaeffer, il faut que je vous parle de Pietro !", "Ah, Schaeffer, vorrei parlarti di Pietro!", "¡Ah, Schaeffer! ¡Necesito hablarte sobre Pietro!", "Ah, Schaeffer, muszę z tobą pogadać o Pietro!", "Ah, Schaeffer, preciso de falar contigo sobre o Pietro!");
            AddRow("intolerable_ian_002", "That imbecile does everything halfway, and he only thinks about his ridiculous ideas. That's Italians for you!", "Cet idiot là fait vraiment son boulot à moitié et il ne pense qu’à ses idées farfelues. C’est bien un Italien ça !", "Quell'idiota fa tutte le cose a metà, è in grado di pensare solo alle sue idee ridicole. Tipico degli italiani!", "Ese idiota hace todo a medias, y sólo piensa en sus ridículas ideas. ¡Típico de los italianos!", "Ten idiota robi wszystko na pół gwizdka i ciągle tylko rozmyśla o tych swoich niedorzecznych pomysłach. Włoch jak się\u00A0patrzy!", "Aquele imbecil deixa tudo a meio, e só fala das suas ideias ridiculas. Típico de Italianos!");
            AddRow("intolerable_waldo_001", "I'm not convinced that...", "Je ne suis pas sûr que...", "Non ne sono propriamente convinto...", "No me convence que...", "Nie jestem przekonany czy...", "Não me convence que...");
            AddRow("intolerable_ian_003", "No, you're right. I don't care if he's Italian, Chinese, or Korean.", "Non vous avez raison, je m’en fous qu’il soit italien, chinois ou coréen.", "No, hai ragione. Non mi interessa se è italiano, cinese, o coreano.", "No, tienes razón. Me da igual si es italiano, chino o coreano.", "Nie, masz rację. Nie obchodzi mnie czy jest Włochem, Chińczykiem czy Koreańczykiem.", "Não, tens razão. Não quero saber se ele é Italiano, Chinês, ou Coreano.");
            AddRow("intolerable_ian_004", "But when I signed for this project, it wasn't to end up with freaks like him.", "Mais quand j’ai signé pour ce projet, ce n’était pas pour me retrouver avec des branques comme lui.", "Però quando ho messo la mia firma per questo progetto, non immaginavo certo di dover fare i conti con soggetti come lui.", "Pero cuando firmé para este proyecto, no fue para acabar con raritos como él.", "Ale kiedy dołączałem do tego projektu, nie pisałem się\u00A0na pracę z takimi świrami jak on. ", "Mas quando me inscrevi para este projeto, não foi para trabalhar com aberrações como ele.");
            AddRow("intolerable_waldo_002", "What are you trying to say...?", "Qu'est-ce que vous essayez de me d...", "Cosa stai cercando di dirmi?", "¿Qué me intentas dec...?", "Czy chcesz powiedzieć, że...?", "O que é que estás a tentar dizer...?");
            AddRow("intolerable_ian_005", "I need an assistant that is present, efficient, and ready to follow my lead!", "J’ai besoin d'un assistant présent, efficace, qui suive mes directives !", "Ho bisogno di un assistente che sia presente, efficiente e disposto a seguire i miei ordini!", "¡Necesito un asistente que esté presente, sea eficaz y que esté listo para seguir mis órdenes!", "Potrzebuję\u00A0asystenta, który jest dyspozycyjny, efektywny i będzie nadążał za moimi zadaniami!", "Eu preciso de um assistente que seja presente, eficiente, e que siga as minhas ordens!");
            AddRow("intolerable_waldo_003", "I'm sure that Alan will be thrilled to listen to you.", "Je suis sûr qu'Alan sera ravi de vous écouter.", "Sono sicuro che Alan sarà entusiasta di sentirti.", "Estoy seguro que Alan estará encantado de escucharte.", "Jestem pewien, że Alan z ogromną przyjemnością cię wysłucha.", "Tenho a certeza que o Alan estará excitado para te ouvir.");
            AddRow("intolerable_ian_006", "Alan has never done anything!", "Alan n’a jamais rien fait !", "Alan non ha mai fatto niente!", "¡Alan nunca ha hecho nada!", "Alan nic z tym nie zrobi!", "O Alan nunca fez nada!");
            AddRow("intolerable_ian_007", "I hope that when you're head of the lab, you'll get rid of Pietro.", "J’espère que lorsque vous serez définitivement chef de labo, vous foutrez Pietro dehors !", "Spero che ti sbarazzerai di Pietro, quando sarai nominato capo di laboratorio.", "Espero que cuando seas jefe del laboratorio, te deshagas de Pietro.", "Mam nadzieję, że kiedy ty zostaniesz kierownikiem laboratorium, pozbędziesz się\u00A0Pietro.", "Espero que quando fores chefe do laboratório, te livres do Pietro.");

            AddRow("welldone_flynn_001", "Congratulations for your nomination, <i>professor</i>!", "Et bravo pour la nomination <i>professor</i> !", "Congratulazioni per la tua nomina, <i>professore</i>!", "¡Enhorabuena por tu nominación, <i>professor</i>!", "Gratuluję nominacji, <i>professore</i>!", "Parabéns pela tua nomeação, <i>professor</i>!");
            AddRow("welldone_waldo_001", "You already knew, huh?", "Déjà au courant hein ?", "Ne eri già al corrente, eh?", "¿Ya te has enterado?", "Już wiesz?", "Tu já sabias?");
            AddRow("welldone_flynn_002", "I doubt it's a secret to anyone...", "Je crois que ce n'est un secret pour personne...", "Immagino che non sia più un segreto...", "Tengo dudas de que siga siendo un secreto para alguien...", "Chyba wszyscy już wiedzą...", "Duvido que seja segredo para alguém.");
            AddRow("welldone_flynn_003", "I look forward to following your technical direction.", "Je suis impatient de suivre votre direction technique.", "Non vedo l'ora di seguire le tue indicazioni tecniche.", "Estoy expectante de seguir tu dirección técnica.", "Z niecierpliwością czekam na możliwość pracy pod twoim kierownictwem!", "Estou ansioso para seguir a tua direção técnica.");

            // Three rows, indices 41 to 43.
            AddRow("getDisk_ian_001", "Yes Schaeffer?\nI don't have much time. ", "Faites vite Schaeffer.\nJ'ai pas beaucoup de temps.", "Sì, Schaeffer?\nNon ho molto tempo.", "¿Sí, Schaeffer?\nNo tengo mucho tiempo.", "Tak Schaeffer?\nNie mam teraz czasu.", "Sim, Schaeffer?\nNão tenho muito tempo.");
            AddRow("getDisk_waldo_001", "I need the boot security floppy disk.", "J'ai besoin de la disquette de démarrage sécurisée.", "Ho bisogno del disco di avvio protetto.", "Necesito el disquete de arranque seguro.", "Potrzebuję dyskietki bezpiecznego rozruchu.", "Preciso do disquete de arranque seguro.");
            AddRow("getDisk_ian_002", "Ah. Here. Take it.", "Ah... Tenez, prenez-la.", "Ah, ecco. Prendi.", "Ah, aquí está. Tómalo.", "Ah. Tu jest. Bierz.", "Ah. Aqui está. Toma.");

            AddRow("noSerg_flynn_001", "Sergeï isn't here this week?", "Sergeï n'est pas là aujourd'hui ?", "Sergeï è assente questa settimana?", "¿Sergeï no está esta semana?", "Nie ma w tym tygodniu Sergeï'a?", "O Sergeï não está cá esta semana?");
            AddRow("noSerg_alan_001", "No, Mister Ludanov has an issue with his visa.\nHe's stranded in Russia.", "Non. Monsieur Ludanov a un problème de visa.\nIl est bloqué en Russie.", "No, Mister Ludanov ha avuto un problema con il passaporto.\nÈ bloccato in Russia.", "No, el señor Ludanov tiene un problema con el pasaporte.\nEstá atrapado en Rusia.", "Nie, Pan Ludanov miał problem ze swoją\u00A0wizą.\nNie chcą go wypuścić z Rosji.", "Não, o Senhor Ludanov teve um problema com o seu passaporte.\nEstá preso na Russia.");
            AddRow("noSerg_flynn_002", "I hope he's gonna be okay.", "J'espère qu'il va bien.", "Spero che stia bene.", "Espero que esté bien.", "Mam nadzieję, że wszystko się\u00A0wyjaśni.", "Espero que ele fique bem.");
            AddRow("noSerg_alan_002", "I see... You've changed your mind about him?", "Je vois... Tu as changé d'avis à son propos ?", "Capisco... Hai cambiato idea su di lui?", "Ya veo... ¿Has cambiado de parecer acerca de él?", "Widzę..., że zmieniłeś o nim zdanie?", "Estou a ver... Então mudaste de opinião quanto a ele?");
            AddRow("noSerg_flynn_003", "We've worked together for some time now.\nI've learned to trust him.", "On a travaillé suffisamment de temps ensemble.\nJ'ai appris à lui faire confiance.", "Abbiamo lavorato insieme per un bel po' di tempo.\nHo imparato a fidarmi di lui.", "Hemos trabajado juntos el tiempo suficiente.\nHe aprendido a confiar en él.", "Pracujemy razem już od jakiegoś czasu.\nZacząłem mu ufać.", "Nós trabalhamos juntos há algum tempo.\nAprendi a confiar nele.");
            AddRow("noSerg_alan_003", "After all these years...", "Après tant d'années...", "Dopo tutti questi anni...", "Tras todos estos años...", "Po tych wszystkich latach...", "Depois de todos estes anos...");
            AddRow("noSerg_alan_004", "It's as if you were waiting for me to be retired to finally get along well.", "C'est à croire que vous attendiez que je prenne ma retraite pour enfin bien vous entendre...", "Sembrava quasi che tu stessi aspettando la pensione, prima di poterci andare finalmente d'accordo.", "Es como si hubiéseis estado esperando a que me jubile para llevaros bien de una vez...", "Jakbyście czekali, aż przejdę na emeryturę, żeby w końcu zacząć\u00A0się\u00A0dogadywać.", "É como se estivesses estado à espera que eu me reformasse para finalmente se darem bem.");

            // Seven rows, indices 51 to 57. The first row carries the same tagged text in every
            // column.
            AddRow("gutenTag_ludwig_001", "<i>Guten Tag</i> Waldo.", "<i>Guten Tag</i> Waldo.", "<i>Guten Tag</i> Waldo.", "<i>Guten Tag</i> Waldo.", "<i>Guten Tag</i> Waldo.", "<i>Guten Tag</i> Waldo.");
            AddRow("gutenTag_waldo_001", "Hi Ludwig... How's your book coming along?", "Salut Ludwig... Il avance ton bouquin ?", "Ciao Ludwig... Progressi per quanto riguarda il tuo libro?", "Hola Ludwig... ¿Cómo va tu libro?", "Cześć Ludwig... Jak idą pracę nad książką?", "Olá Ludwig... Como está o teu livro?");
            AddRow("gutenTag_ludwig_002", "<i>Sehr gut</i>! I'm on the penultimate chapter!", "Oh oui. <i>Sehr gut</i> ! J'en suis à l'avant dernier chapitre !", "<i>Sehr gut</i>! Sono al penultimo capitolo!", "¡Ah! <i>Sehr gut!</i> ¡Estoy con el penúltimo capítulo!", "<i>Sehr gut</i>! Jestem na przedostatnim rozdziale!", "<i>Sehr gut</i>! Estou no penúltimo capítulo!");
            AddRow("gutenTag_waldo_002", "Can I take a look?", "Tu me fais voir ?", "Posso dare un'occhiata?", "¿Puedo echarle un ojo?", "Mogę rzucić okiem?", "Posso dar uma vista de olhos?");
            AddRow("gutenTag_ludwig_003", "Well... You could but all my notes are in German.", "Bah… Je voudrais bien, mais toutes mes notes sont en Allemand pour le moment.", "Beh... Potresti, ma i miei appunti sono tutti in tedesco.", "Bueno... no me importaría, pero todas mis notas están en alemán por ahora.", "W sumie... Mógłbyś, ale wszystko jest na razie po niemiecku.", "Bem... Até podias, mas as minhas anotações estão todas em Alemão.");
            AddRow("gutenTag_waldo_003", "I'll wait then. Don't forget that I want a signed copy!", "J'attendrai alors... Oublie pas, je veux un exemplaire dédicacé !", "Aspetterò. E non dimenticare che voglio una copia firmata!", "Esperaré entonces. ¡No te olvides de que quiero una copia con autógrafo!", "W takim razie muszę zaczekać. Nie zapomnij tylko, że chcę podpisany egzemplarz!", "Eu espero então. Não te esqueças que quero uma cópia autografada!");
            AddRow("gutenTag_ludwig_004", "That's the least I can do. Count on it!", "C’est la moindre des choses. Compte sur moi !", "È il minimo che possa fare. Puoi contarci!", "Es lo mínimo que podría hacer. ¡Cuenta con ello!", "Przynajmniej tyle mogę\u00A0zrobić. Możesz być spokojny!", "É o mínimo que posso fazer. Conta com isso!");

            // Twelve rows in this scene and its B variant, indices 58 to 69.
            AddRow("enriwork_waldo_001", "Hello Quispe...", "Bonjour Quispe...", "Ciao Quispe...", "Hola Quispe...", "Witaj Quispe...", "Olá Quispe...");
            AddRow("enriwork_enrique_001", "You know Schaeffer, I think I did the right thing by drawing an extra lock.", "Vous savez Schaeffer, je pense que j’ai bien fait de dessiner un verrou supplémentaire.\n", "Sai, Schaeffer, penso di aver fatto la cosa giusta progettando un lucchetto ulteriore.", "¿Sabes Schaeffer? Creo que hice lo correcto diseñando un candado adicional.", "Wiesz co Schaeffer? Chyba dobrze zrobiłem, dorzucając dodatkowy zamek.", "Sabes Schaeffer, acho que ele fez a coisa certa em desenhar um cadeado extra.");
            AddRow("enriwork_waldo_002", "Yes... I'm sure the Project Carthage Security Council must be thrilled with this new defense mechanism.", "Oui... Je suis sûr que le conseil de sécurité du projet Carthage doit être ravi par cette nouvelle protection.", "Sì... Sono sicuro che il Consiglio di Sicurezza del Progetto Cartagine dev'essere entusiasta di questo nuovo meccanismo di difesa.", "Sí, estoy seguro de que el consejo de seguridad del Proyecto Carthage debe estar maravillado con este mecanismo de defensa nuevo.", "Tak... Jestem pewny, że Rada Bezpieczeństwa Projektu Kartagina jest zachwycona nowym systemem bezpieczeństwa.", "Sim... Tenho a certaza que o conselho de segurança do projeto Carthage está excitado com o seu novo mecanismo de defesa.");
            AddRow("enriwork_enrique_002", "...", "...", "...", "...", "...", "...");
            AddRow("enriwork_enrique_003", "Was that sarcasm?", "C'est du sarcasme ?", "Eri sarcastico?", "¿Eso es sarcasmo?", "To miał być sarkazm?", "Isso foi sarcasmo?");
            AddRow("enriwork_enrique_004", "...Do you think my efforts are useless?", "…. Vous pensez que mes efforts sont inutiles ?", "...Credi che i miei sforzi siano inutili?", "...¿Piensas que mis esfuerzos son inútiles?", "...Myślisz, że moje wysiłki idą na marne?", "...Achas que os meus esforços são inúteis?");
            AddRow("enriwork_waldo_003", "No, of course not.", "Oh, détrompez-vous.", "No, certo che no.", "Oh, no me malinterpretes.", "Nie, oczywiście, że nie.", "Não, claro que não.");
            AddRow("enriwork_waldo_004", "Keeping this project safe from any military organization... I care about this as much as you do.", "Tenir ce projet à l’abri d’une quelconque organisation militaire... Ça me tient à cœur tout autant que vous.", "Mantenere questo progetto al sicuro da organizzazioni militari... Mi preoccupa tanto quanto te.", "Mantener este proyecto a salvo de cualquier organización militar... me preocupa tanto como a ti.", "Utrzymywanie tego projektu z dala od jakichkolwiek organizacji militarnych... Zależy mi na tym tak samo jak tobie.", "Manter este projeto a salvo de qualquer organização militar... Eu importo-me tanto com isto como tu.");
            AddRow("enriwork_enrique_005", "A point on which we can both agree...\nFor once.", "Un point sur lequel nous sommes d’accord.\nPour une fois.", "Finalmente un obiettivo su cui siamo entrambi d'accordo...\nPer una volta.", "Al fin algo en lo que estamos de acuerdo...\nPor una vez...", "Kwestia, w której oboje się\u00A0zgadzamy.\nChociaż raz.", "Algo em que podemos os dois concordar...\nPor uma vez que seja.");
            AddRow("enriwork_waldo_005", "...I wanted to ask you the...", "... Je voulais vous demander le...", "...Volevo chiederti il...", "...Te quería preguntar el...", "...Chciałem zapytać cię\u00A0o...", "...Queria te pedir o...");
            AddRow("enriwork_enrique_006", "Yes, the code. It's noted on the new plan.\nTake it.", "Oui, le code. Il est noté sur le nouveau plan. Prenez-le.", "Sì, il codice. È annotato sul piano nuovo.\nPrendilo.", "Sí, el código. Está anotado en el nuevo plan.\nTómalo.", "Tak, kod. Zapisany jest na nowym planie. Weź\u00A0go.", "Sim, o código. Está anotado no novo plano. Toma.");
            AddRow("enriworkB_enrique_001", "Wonderful alloy, isn't it? The isolation will be perfect.", "Magnifique alliage n'est-ce pas… L’isolement est parfait.", "Lega meravigliosa, non trovi? L'isolamento sarà perfetto.", "Preciosa aleación, ¿no te parece? El aislamiento será perfecto.", "Piękny stop, prawda? Izolacja będzie perfekcyjna.", "Maravilhosa liga, não achas? A isolação vai ser perfeita.");

            AddRow("professore_pietro_001", "So <i>professore</i>, you couldn't handle being single anymore?", "Alors <i>professore</i>, on en pouvait plus d’être célibataire?", "Dunque <i>professore</i>, non poteva più sopportare il fatto di essere single?", "Así que, <i>professore</i>, ¿no podía aguantar estar soltero más tiempo?", "Więc <i>professore</i>, nie mogłeś już dłużej znieść samotności?", "Então <i>professore</i>, não aguentaste mais ser solteiro?");
            AddRow("professore_waldo_001", "You are barely 20 years old.                                                          Me, considering my age, I was in a hurry!", "Toi t’as à peine 20 ans. \nMoi vu mon âge, ça commençait à presser !", "Tu hai appena 20 anni!\nPer quanto mi riguarda, considerando la mia età, ero piuttosto di fretta!", "Tienes apenas 20 años.\nPara mí, teniendo en cuenta mi edad, ¡empezaba a urgir!", "Ty masz ledwo 20 lat.\nBiorąc pod uwagę mój wiek, to był najwyższy czas!", "Tu só tens 20 anos.\nEu, considerando a minha idade, estava com pressa!");
            AddRow("professore_waldo_002", "Did you get home okay from the wedding with Francesca?", "Francesca et toi êtes bien rentrés du mariage ? ", "Sei rientrato a casa sano e salvo dopo il matrimonio con Francesca?", "¿Llegaste bien a casa de la boda con Francesca?", "Czy bezpiecznie wróciłeś z Francescą do domu z wesela? ", "Chegaste bem a casa depois do casamento com a Francesca?");
            AddRow("professore_pietro_002", "Yes, I did, but I've gotten a new girlfriend since then.", "Oui très bien, mais j'ai changé de copine depuis.", "Sì, benissimo, ma mi sono fidanzato nuovamente da allora.", "Sí, muy bien, pero ya he cambiado de novia desde entonces.", "Tak, tak, wróciłem. Ale od tego czasu poznałem już inną dziewczynę.", "Sim, cheguei, mas tenho uma namorada nova desde então.");
            AddRow("professore_waldo_003", "Oh... Okay... But you mean... Since yesterday?", "Ah… D’accord... Mais heu...Tu veux dire depuis hier ?", "Oh... Okay... Ma intendi tipo... Da ieri?", "Oh... vale... pero, te refieres... ¿desde ayer?", "Oh... Okej... Znaczy się... Od wczoraj?", "Ah... Okay... Mas queres dizer... Desde ontem?");
            AddRow("professore_pietro_003", "Exactly.", "Exactement.", "Esattamente.", "Exacto.", "Dokładnie.", "Exatamente.");

            AddRow("professoreB_pietro_001", "<i>Professore</i>, I was thinking about your abandoned idea of telephone network analysis.", "<i>Professore</i>, je pensais à votre idée abandonnée d'analyse des réseaux téléphoniques.", "<i>Professore</i>, stavo pensando della vostra idea abbandonata di analisi della rete telefonica.", "<i>Professore</i>, estaba pensando en vuestra idea abandonada de análisis de la red telefónica.", "<i>Professore</i>, myślałem nad twoim porzuconym pomysłem analizy sieci telefonicznej.", "<i>Professore</i>, estava a pensar na sua ideia abandonada sobre analíse de rede telefónica.");
            AddRow("professoreB_pietro_002", "We could base our new communication system on this.", "On pourrait reposer notre nouveau système de communication là dessus.", "Potremmo improntare su quella il nostro nuovo sistema di comunicazioni.", "Podríamos basar nuestro nuevo sistema de comunicaciones en eso.", "Moglibyśmy na tym oprzeć nasz nowy system komunikacji.", "Podíamos basear o nosso novo sistema de comunicação nisso.");
            AddRow("professoreB_waldo_001", "The problem is that it would take thousands of people to analyze them.", "Le problème c'est qu'il faudrait des milliers de personnes pour les analyser.", "Il problema è che richiederebbe migliaia di persone per analizzarli.", "El problema es que harían falta miles de personas para analizarlos.", "Problem jest taki, że taka analiza wymagałaby pracy tysięcy osób.", "O problema é que iríamos precisar de milhares de pessoas para os analisar.");
            AddRow("professoreB_pietro_003", "Why not create an artificial intelligence capable of analyzing them instantly?", "Pourquoi ne pas créer une intelligence artificelle capable de les analyser instantanément ?", "Perché non creare un'intelligenza artificiale in grado di analizzarli instantaneamente?", "¿Y por qué no crear una inteligencia artificial capaz de analizarlos instantáneamente?", "Dlaczego by nie stworzyć sztucznej inteligencji, która byłaby w stanie przeanalizować je w kilka sekund?", "Porque não criamos uma inteligência artificial capaz de os analisar instantaneamente?");

            // These rows run from index 80 to 91. One of them has "-" in its first two columns and
            // empty strings in the other four.
            AddRow("seeYouLater_question_waldo", "See you later.", "À plus tard.", "Ci vediamo dopo.", "Hasta luego.", "Do zobaczenia.", "Até logo.");
            AddRow("seeYouLater_waldo_001", "-", "-", "", "", "", "");
            AddRow("fqProca_question_waldo", "It's science fiction.", "C’est de la science fiction.", "È fantascienza.", "Es ciencia ficción.", "To science fiction.", "É ficção científica.");
            AddRow("fqProca_waldo_001", "My little Pietro, our science is more... grounded.", "Mon ptit Pietro, notre science à nous est plus... terre à terre.", "Mio piccolo Pietro, la nostra scienza poggia su... Basi più solide.", "Mi pequeño Pietro, nuestra ciencia tiene un poco más... los pies en la tierra.", "Mój młody Pietro, nasza nauka jest bardziej... przyziemna.", "Meu pequeno Pietro, a nossa ciência é mais... com os pés assentes na Terra.");
            AddRow("fqProca_pietro_001", "We need to think big <i>professore</i>! The science fiction of yesterday is the science of today!", "Il faut voir grand <i>professore</i>! La science fiction d'hier c'est la science d'aujourd'hui !", "Dobbiamo pensare in grande, <i>professore</i>! La fantascienza del passato è la scienza del presente!", "¡Hace falta pensar en grande, <i>professore</i>! ¡La ciencia ficción del ayer es la ciencia del mañana!", "Musimy myśleć przyszłościowo <i>professore</i>! Science fiction dnia wczorajszego jest nauką jutra!", "Temos de pensar em grande <i>professore</i>! A ficção científica de ontem é a ciência de hoje!");
            AddRow("fqProca_waldo_002", "You may not be entirely wrong...", "Tu n'as peut-être pas tout à fait tort...", "Sai, forse non hai tutti i torti...", "Puede que no estés equivocado del todo...", "Może nie do końca się\u00A0mylisz...", "Podes não estar inteiramente errado...");
            AddRow("fqAudacieux_question_waldo", "This is audacious.", "C’est audacieux.", "È una proposta audace.", "Es una propuesta audaz.", "To bardzo ambitne zadanie.", "Isto é audacioso.");
            AddRow("fqAudacieux_pietro_001", "Yes I know...", "Oui je sais...", "Sì, lo è.", "Sí, lo sé.", "Tak wiem...", "Sim, eu sei...");
            AddRow("fqAudacieux_waldo_001", "But your AI must be able to handle private and public conversations with discernment.", "Mais ton IA doit être capable de gérer les conversations privées et publiques avec discernement.", "Ma la tua IA dev'essere in grado di gestire conversazioni pubbliche e private con criterio.", "Pero tu IA debería ser capaz de tratar conversaciones públicas y privadas con juicio.", "Ale twoja SI musiałaby rozważnie traktować prywatne i publiczne konwersacje.", "Mas a tua IA deve ser capaz de tratar de conversas privadas e públicas com discernimento.");
            AddRow("fqAudacieux_waldo_002", "The data should not be accessed directly. That would be an invasion of privacy.", "On ne doit pas avoir accès aux données directement. Ce serait une atteinte à la vie privée.", "Non dovrebbe avere accesso direttamente ai dati. Sarebbe un'invasione della privacy.", "Los datos no deberían ser accedidos directamente. Eso sería una invasión de privacidad.", "Dostęp do danych nie powinien być bezpośredni. To byłoby naruszenie prywatności.", "Os dados não podem ser acedidos diretamente. Isso seria uma invasão de privacidade.");
            AddRow("fqAudacieux_pietro_002", "If that's all it is...", "Si ce n'est que ça...", "Se è tutto...", "Si eso es todo...", "Jeśli to wszystko, to...", "Se isso for tudo...");
            AddRow("fqAudacieux_pietro_003", "We digitize your brain, then! It's sure that with retroactive analysis, we can do anything!", "On numérise votre cerveau alors ! C'est sûr que par analyse rétroactive on peut tout faire !", "Digitializziamo il tuo cervello, allora! Sono sicuro che, con l'analisi retroattiva, saremo in grado di fare qualsiasi cosa!", "¡Entonces digitalizamos tu cerebro! ¡Seguro que con análisis retroactivo podemos hacer cualquier cosa!", "W takim razie, zdigitalizujemy twój mózg! Jestem pewien, że używając analizy wstecznej, możemy osiągnąć wszystko!", "Então digitalizamos o teu cérebro. De certeza que com análises retroativas conseguimos fazer qualquer coisa!");

            AddRow("lookFor_enrique_001", "You're looking for Torres?", "Vous cherchez Torres ?", "Stai cercando Torres?", "¿Buscas a Torres?", "Szukasz Torres'a?", "Estás à procura do Torres?");
            AddRow("lookFor_enrique_002", "I don't know where he is.\nLook for him yourself.", "Je ne sais pas où il est.\nCherchez par vous même.", "Non so dove sia.\nCercalo per conto tuo.", "No sé dónde está.\nBúscalo tú mismo.", "Nie wiem, gdzie on jest.\nSam go poszukaj.", "Não sei onde ele está.\nVai tu procurá-lo.");

            AddRow("lookCorridor_walter_001", "Hello Mister Schaeffer.\nIs there something I can help you with?", "Bonjour Monsieur Shaeffer.\nVous avez un problème ?", "Buongiorno signor Shaeffer.\nPosso aiutarla in qualche modo?", "Hola Señor Schaeffer.\n¿Le puedo ayudar en algo?", "Dzień dobry Panie Schaeffer.\nMogę w czymś\u00A0pomóc?", "Olá Senhor Schaeffer.\nPosso ajudar-lhe com alguma coisa?");
            AddRow("lookCorridor_waldo_001", "I'm looking for Philippe.", "Je cherche Philippe.", "Sto cercando Philippe.", "Estoy buscando a Philippe.", "Szukam Philippe'a?", "Estou à procura do Philippe.");
            AddRow("lookCorridor_walter_002", "Mister Torres?\nHe's outside, receiving a delivery.", "Monsieur Torres ?\nIl est dehors à receptionner une livraison.", "Il signor Torres?\nÈ fuori in questo momento, sta ricevendo una consegna.", "¿El señor Torres?\nEstá fuera, recibiendo una entrega.", "Pan Torres?\nJest na zewnątrz, odbiera przesyłkę.", "Do Senhor Torres?\nEle está lá fora, a receber uma entrega.");
            AddRow("lookCorridor_walter_003", "Have a good day.", "Bonne journée.", "Buona giornata.", "Tenga un buen día.", "Życzę miłego dnia.", "Tenha um bom dia.");

            AddRow("aboutHer_waldo_001", "You alright?", "Ça va ?", "Stai bene?", "¿Estás bien?", "Wszystko w porządku?", "Estás bem?");
            AddRow("aboutHer_philippe_001", "Yeah don't worry. Just a little cold.", "Oui t'inquiète pas. C'est un petit rhume.", "Sì, nessun problema. Giusto un po' di raffreddore.", "Sí, no te apures. Sólo es un pequeño resfriado.", "Tak, wszystko ok. Tylko trochę\u00A0chłodno.", "Sim não te preocupes. Tenho só um pouco de frio.");
            AddRow("aboutHer_philippe_002", "...And I already have one kind soul\nto watch over me!", "...Et puis j'ai déjà une bonne âme\npour veiller sur moi !", "...E ho già un'anima gentile che veglia su di me!", "...¡Y ya tengo un alma\ncaritativa para cuidarme!", "...Poza tym plinuje mnie już jedna miła duszyczka!", "...E já tenho uma alma querida para cuidar de mim!");
            AddRow("aboutHer_waldo_002", "Is everything alright between you two?\nAt the wedding, you seemed to have something on your minds.", "Est-ce que ça va vous deux ?\nAu mariage vous aviez l'air d'avoir la tête ailleurs.", "Va tutto bene tra di voi?\nAl matrimonio mi era sembrato che tu fossi sovrappensiero.", "¿Va todo bien entre vosotros?\nEn la boda parecía que teníais algo rondándoos en la cabeza.", "Czy wszystko w porządku między wami?\nNa weselu wydawałeś się być zamyślony.", "Está tudo bem entre vocês os dois?\nLá no casamento, parecias ter algo às voltas na cabeça.");
            AddRow("aboutHer_philippe_003", "We're thinking of moving to France.\nIt's only a few hours away after all...", "On envisage de déménager en France.\nCe n'est qu'à quelques heures de route après tout...", "Stiamo pensando di trasferirci in Francia...\nIn fin dei conti, è solo a qualche ora di distanza...", "Estamos pensando mudarnos a Francia...\nEn el fondo, sólo está a unas horas...", "Myślimy o przeprowadzce do Francji.\nW końcu to tylko kilka godzin drogi...", "Estamos a pensar mudar-nos para França...\nAfinal de contas, é só a umas horas daqui...");
            AddRow("aboutHer_waldo_003", "How did you let yourself be convinced? Did you bet it on a game of chess?", "Comment tu t'es laissé convaincre ? Vous avez parié aux échecs ?", "Che cosa ti ha convinto? Hai scommesso su una partita a scacchi?", "¿Cómo te has dejado convencer? ¿Os lo apostasteis al ajedrez?", "Jakim cudem dałeś się\u00A0przekonać? Przegrałeś o to partię\u00A0szachów?", "Como é que te deixaste convencer? Apostaste num jogo de xadrez?");
            AddRow("aboutHer_philippe_004", "Yes... She trampled me...\nBut at the same time, apart from you...", "Oui... Elle m'a battue à plate couture...\nM'enfin en même temps, à part toi...", "Già... Mi ha stracciato...\nMa d'altro canto, a parte te...", "Sí... Me ha pegado una paliza...\nPero por otro lado... aparte de ti...", "Tak... zgniotła mnie...\nAle wiesz, w zasadzie może poza tobą...", "Sim... ela esmagou-me...\nMas por outro lado, para além de ti...");
            AddRow("aboutHer_philippe_005", "I don't think anybody can compete with Simone...", "Je crois que personne ne peut rivaliser avec Simone...", "Credo che nessuno possa competere con Simone...", "No creo que nadie más pueda competir con Simone...", "Chyba nikt nie jest w stanie konkurować z Simone...", "Não acho que ninguém consiga competir com a Simone...");

            // These five rows, indices 106 to 110, pass text only in the en position and empty
            // strings for the other five languages. AddRow does not check which language a string
            // is in.
            AddRow("pokerParty_flynn_001", "Ah ah!", "", "", "", "", "");
            AddRow("pokerParty_flynn_002", "Gagné! Je donne ma victoire à la fille de Waldo.", "", "", "", "", "");
            AddRow("pokerParty_philippe_001", "A la fille du chef!", "", "", "", "", "");
            AddRow("pokerParty_pietro_001", "Et à sa ravissante épouse!", "", "", "", "", "");
            AddRow("pokerParty_waldo_001", "Merci les gars.", "", "", "", "", "");

            // These six rows, indices 111 to 116, use only two distinct IDs. A lookup of "pietro"
            // always returns Rows[111] and one of "waldo" always returns Rows[113]; rows 112, 114,
            // 115 and 116 are reachable only by position in Rows.
            AddRow("pietro", "Je sais que je ne devrais pas dire ça. Mais je suis heureux que Ian soit parti.", "", "", "", "", "");
            AddRow("pietro", "...Tu y es pour quelque chose?", "", "", "", "", "");
            AddRow("waldo", "J'ai aborder les problèmes et… il a plus ou moins décider de partir de lui même.", "", "", "", "", "");
            AddRow("waldo", "J’ai confiance en toi Pietro.", "", "", "", "", "");
            AddRow("waldo", "Ludwig s’occupe bien de toi ?", "", "", "", "", "");
            AddRow("pietro", "Ouais c’est un bon chef. Merci de t’être occupé de ça.\nRien de tel que l’esprit d’équipe.", "", "", "", "", "");
            
            // Nine rows, indices 117 to 125, again with text only in the en position. After this
            // last call Rows.Count and the ID count are both 126.
            AddRow("encounterAnger_ian_001", "Tu n'as rien de mieux à faire?", "", "", "", "", "");
            AddRow("encounterAnger_pietro_001", "Si tu veux me reparler du calcul de la masse des données subséquentes, je t'ai déjà dis...", "", "", "", "", "");
            AddRow("encounterAnger_ian_002", "... tes calculs ne sont pas bons, j'ai revérifier!", "", "", "", "", "");
            AddRow("encounterAnger_pietro_002", "Tu les lis à l'envers.", "", "", "", "", "");
            AddRow("encounterAnger_ian_003", "Ecoute moi bien, j'en ai ma claque de tes petites réparties et de ton air faussement joueur.", "", "", "", "", "");
            AddRow("encounterAnger_ian_004", ". Je ne sais pas ce que tu caches, mais je sais qu'il y a quelque chose qui tourne pas rond.", "", "", "", "", "");
            AddRow("encounterAnger_pietro_003", "Tu es trop parano.", "", "", "", "", "");
            AddRow("encounterAnger_pietro_004", "On se reparle à la prochaine évaluation psychologique.", "", "", "", "", "");
            AddRow("encounterAnger_pietro_005", "arriverdci Ryan!", "", "", "", "", "");
        }

        /// <summary>
        /// Holds the singleton in a static field of a nested class, so Ch61's private constructor
        /// runs when this field is initialised, no later than the first read of NestedDB.instance.
        /// Its empty public constructor creates no Ch61.
        /// </summary>
        private class NestedDB
        {
            public NestedDB()
            {
            }

            /// <summary>
            /// Static readonly field: the runtime sets it once, thread-safely, and it cannot be
            /// reassigned. Clear, Add and SetRowIDs still change the object it points to.
            /// </summary>
            internal static readonly Ch61 instance = new Ch61();
        }
    }
}
