/*
 * Holds one shared table of text rows, each keyed by a string ID and carrying six strings named
 * en, fr, it, es, pl and pt, and looks rows up by that ID. The table is two parallel lists, Rows
 * and _rowIDs, where the ID at position i belongs to Rows[i]; every add method appends to both and
 * every clear method empties both, which keeps that pairing. The private constructor fills eight
 * rows, and Instance and the GetInstance methods all return the one object held by NestedDB. A
 * lookup first checks that the ID is present, then uses its first position in _rowIDs to index
 * Rows, logging an error and returning null when the ID is absent. The lettered variants act on
 * the same list as the unlettered members and differ only in which accessor they call or, for
 * lookups, in the logged text.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Translations {
    /// <summary>
    /// Sealed and with only a private constructor, so the shown code creates no instance other than
    /// NestedDB.instance.
    /// </summary>
    public sealed class WebLx : DB {
        /// <summary>
        /// Keeping the instance in a nested class's static readonly field lets the runtime build it
        /// once, under its own type-initialization guard, so the Instance getter needs no lock.
        /// </summary>
        private class NestedDB{
            /// <summary>
            /// Running the constructor here means the eight built-in rows already exist by the time
            /// any caller can read this field.
            /// </summary>
            static internal readonly WebLx instance = new WebLx();

        }
        /// <summary>
        /// Row objects in insertion order. A row's index here must equal its ID's index in _rowIDs,
        /// because every lookup indexes this list with a position found in the ID list; the list is
        /// public, so adding or removing here alone breaks that match.
        /// </summary>
        public List<Row> Rows = new List<Row>();
        /// <summary>
        /// IDs kept parallel to Rows. The rowIDs property and every GetRowIDs and SetRowIDs method
        /// read or replace this one field.
        /// </summary>
        public List<string> _rowIDs = new List<string>();
        /// <summary>
        /// Private, so instances come only from NestedDB's field initializer.
        /// </summary>
        private WebLx()
		{
			// Call order fixes positions: titleAbd lands at index 0, the four quoteAbd rows at 1
			// to 4, whatIsThis at 5, haveYouSeenIt at 6 and contactMe at 7. Moving a call shifts
			// those indices in both lists together, so lookups by ID still work.
			this.AddRow ("titleAbd", "The abandoned factory at Billancourt", "L'usine abandonnée de Billancourt", "La fabbrica abbandonata di Billancourt", "La fábrica abandonada de Billancourt", "Opuszczona fabryka w Billancourt", "A fábrica abandonada em Billancourt");
			this.AddRow ("quoteAbd_0", "It's an administrative nightmare", "C'est un cauchemar administratif", "È un incubo amministrativo", "Es una pesadilla administrativa", "To administracyjny koszmar", "É um pesadelo administrativo");
			this.AddRow ("quoteAbd_1", "A glorious past with an uncertain future", "Un passé glorieux mais un futur incertain", "Un passato glorioso ma un futuro incerto", "Un glorioso pasado pero un futuro incierto", "Wspaniała przeszłość, lecz niepewna przyszłość", "Um passado glorioso com um futuro incerto");
			this.AddRow ("quoteAbd_2", "An accident could happen at any time", "Un accident pourrait arriver à tout moment", "Potrebbe capitare un incidente in qualsiasi momento", "Podría haber un accidente en cualquier momento", "Awaria może wydarzyć się w każdej chwili", "Um acidente pode acontecer a qualquer momento");
			this.AddRow ("quoteAbd_3", "The first construction project will not start until the 2020s", "Le premier projet de chantier ne sera pas entamé avant les années 2020", "Il primo cantiere non sarà avviato prima dell'anno 2020", "El primer proyecto de urbanización no empezará hasta la década de 2020", "Pierwsza budowa nie rozpocznie się przed rokiem 2020", "O primeiro canteiro de obras não será começado até 2020");
			this.AddRow ("whatIsThis", "What is this?", "Qu'est-ce que c'est ?", "Che cos'è?", "¿Qué es esto?", "Co to jest?", "O que é isto?");
			this.AddRow ("haveYouSeenIt", "Have you seen this creature?", "Avez-vous vu cette créature ?", "Hai visto questa creatura?", "¿Has visto esta criatura?", "Widziałeś tego stwora?", "Viste esta criatura?");
			this.AddRow ("contactMe", "Contact me", "Contactez moi", "Contattami", "Contacta conmigo", "Skontaktuj się\u00A0ze mną", "Contacta-me");
		}

        /// <summary>
        /// Appends the ID and its row together so both lists grow to the same length. A duplicate
        /// ID is stored again, but the GetRow methods use the first occurrence, so they never
        /// return a later row that shares an ID.
        /// </summary>
        public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            // Goes through the rowIDs property, so after a setter has replaced the list the ID is
            // appended to the replacement; a null replacement makes this throw before Rows is
            // touched, leaving the two lengths equal.
            rowIDs.Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }

        /// <summary>
        /// Empties both lists so they stay the same length. If _rowIDs was set to a list also held
        /// elsewhere, that list is emptied too, because Clear acts on the shared object.
        /// </summary>
        public void ClearRows()
        {
            rowIDs.Clear();
            Rows.Clear();
        }

        /// <summary>
        /// Returns the same object on every call; construction, and with it the eight default rows,
        /// happens no later than the first read.
        /// </summary>
        public static WebLx Instance {
			get {
				return NestedDB.instance;
			}
		}

		/// <summary>
		/// Returns the Row whose ID equals in_RowString under ordinal, case-sensitive string
		/// comparison, or null after logging when the ID is absent. It costs two linear scans,
		/// Contains and then IndexOf. A null argument fails the Contains check unless a null ID was
		/// added, so it also logs and returns null.
		/// </summary>
		public Row GetRow(string in_RowString) 
		{
			Row rowToReturn = null;

			//Check if rowString exists in rowIDs list before searching through Rows list
			if (!rowIDs.Contains(in_RowString)) {
				// Logs an error but does not throw, so callers must check the result for null
				// before using it.
				Debug.LogError ("\"" + in_RowString + "\" is not a member of the \"WebLx\" IDs enumeration.");
				return rowToReturn;
			}

			// Example: GetRow("whatIsThis") finds index 5 and returns Rows[5], the sixth row the
			// constructor added. If _rowIDs was replaced with a list longer than Rows, a position
			// past the end of Rows throws ArgumentOutOfRangeException here.
			rowToReturn = Rows[rowIDs.IndexOf(in_RowString)];

			return rowToReturn;
		}

		/// <summary>
		/// Wraps _rowIDs. The getter hands out the live list, not a copy, so changes made through
		/// it affect lookups at once.
		/// </summary>
		public List<string> rowIDs {
			get {
				return this._rowIDs;
			}
			// Swaps the list without touching Rows, so the new list must hold the IDs in the same
			// order as the existing rows. Assigning null makes later lookups, adds and clears
			// throw NullReferenceException.
			set {
				this._rowIDs = value;
			}
		}

        /// <summary>
        /// GetInstanceA through GetInstanceR each return the same object as Instance, so callers
        /// can use any of them interchangeably.
        /// </summary>
        public static WebLx GetInstanceA(){
            return NestedDB.instance;
        }

        public static WebLx GetInstanceB(){
            return NestedDB.instance;
        }

        public static WebLx GetInstanceC(){
            return NestedDB.instance;
        }

        public static WebLx GetInstanceD(){
            return NestedDB.instance;
        }

        public static WebLx GetInstanceE(){
            return NestedDB.instance;
        }

        public static WebLx GetInstanceF(){
            return NestedDB.instance;
        }

        public static WebLx GetInstanceG(){
            return NestedDB.instance;
        }

        public static WebLx GetInstanceH(){
            return NestedDB.instance;
        }

        public static WebLx GetInstanceI(){
            return NestedDB.instance;
        }

        public static WebLx GetInstanceJ(){
            return NestedDB.instance;
        }

        public static WebLx GetInstanceK(){
            return NestedDB.instance;
        }

        public static WebLx GetInstanceL(){
            return NestedDB.instance;
        }

        public static WebLx GetInstanceM(){
            return NestedDB.instance;
        }

        public static WebLx GetInstanceN(){
            return NestedDB.instance;
        }

        public static WebLx GetInstanceO(){
            return NestedDB.instance;
        }

        public static WebLx GetInstanceP(){
            return NestedDB.instance;
        }

        public static WebLx GetInstanceQ(){
            return NestedDB.instance;
        }

        /// <summary>
        /// Like the other GetInstance forms it only reads NestedDB.instance and never builds a
        /// second object.
        /// </summary>
        public static WebLx GetInstanceR(){
            return NestedDB.instance;
        }

        /// <summary>
        /// Does the same lookup as GetRow. The presence check and the index step call different
        /// GetRowIDs accessors, but each returns _rowIDs, so both steps read the same list. Only
        /// the logged text differs, with the ID placed between two fixed strings.
        /// </summary>
        public Row GetRowA(string in_RowString){
            Row rowToReturn = null;
            if (!GetRowIDsI().Contains(in_RowString)){
                Debug.LogError("supervitesse" + in_RowString + "SISSI");
                return rowToReturn;
            }
            rowToReturn = Rows[GetRowIDsQ().IndexOf(in_RowString)];
            return rowToReturn;
        }

        /// <summary>
        /// Uses an accessor for the check and the rowIDs property for the index; both reach
        /// _rowIDs, so for any ID the result matches GetRow.
        /// </summary>
        public Row GetRowB(string in_RowString){
            Row rowToReturn = null;
            if (!GetRowIDsA().Contains(in_RowString)){
                Debug.LogError("alerteMatin_yumi_005" + in_RowString + "wymień DNA");
                return rowToReturn;
            }
            rowToReturn = Rows[rowIDs.IndexOf(in_RowString)];
            return rowToReturn;
        }

        public Row GetRowC(string in_RowString){
            Row rowToReturn = null;
            if (!GetRowIDsA().Contains(in_RowString)){
                Debug.LogError("" + in_RowString + "protagonisti");
                return rowToReturn;
            }
            rowToReturn = Rows[GetRowIDsG().IndexOf(in_RowString)];
            return rowToReturn;
        }

        /// <summary>
        /// Pairs two different accessors, yet for "contactMe" it still checks and indexes the same
        /// list and returns Rows[7].
        /// </summary>
        public Row GetRowD(string in_RowString){
            Row rowToReturn = null;
            if (!GetRowIDsH().Contains(in_RowString)){
                Debug.LogError("ventral lazer" + in_RowString + "Escreve no programa do diário no portátil");
                return rowToReturn;
            }
            rowToReturn = Rows[GetRowIDsN().IndexOf(in_RowString)];
            return rowToReturn;
        }

        /// <summary>
        /// Uses GetRowIDsE for both steps; the position it uses is the first match, as in GetRow.
        /// </summary>
        public Row GetRowE(string in_RowString){
            Row rowToReturn = null;
            if (!GetRowIDsE().Contains(in_RowString)){
                Debug.LogError("LWinsideAttackedTower" + in_RowString + "tryb: [X]");
                return rowToReturn;
            }
            rowToReturn = Rows[GetRowIDsE().IndexOf(in_RowString)];
            return rowToReturn;
        }

        public Row GetRowF(string in_RowString){
            Row rowToReturn = null;
            if (!GetRowIDsG().Contains(in_RowString)){
                Debug.LogError("inserisci un comando" + in_RowString + "Utracono Crypto-link");
                return rowToReturn;
            }
            rowToReturn = Rows[GetRowIDsM().IndexOf(in_RowString)];
            return rowToReturn;
        }

        /// <summary>
        /// Returns null for a missing ID without throwing; a found ID yields a row unless Rows has
        /// become shorter than the ID list.
        /// </summary>
        public Row GetRowG(string in_RowString){
            Row rowToReturn = null;
            if (!GetRowIDsQ().Contains(in_RowString)){
                Debug.LogError("autreScan" + in_RowString + "coreShieldA");
                return rowToReturn;
            }
            rowToReturn = Rows[rowIDs.IndexOf(in_RowString)];
            return rowToReturn;
        }

        /// <summary>
        /// After any clear method has run, this logs and returns null for every ID, including those
        /// the constructor added.
        /// </summary>
        public Row GetRowH(string in_RowString){
            Row rowToReturn = null;
            if (!GetRowIDsD().Contains(in_RowString)){
                Debug.LogError("Wypal CD z monoskanem na komputerze w pokoju" + in_RowString + "nenhum setor superficial encontrado");
                return rowToReturn;
            }
            rowToReturn = Rows[GetRowIDsH().IndexOf(in_RowString)];
            return rowToReturn;
        }

        public Row GetRowI(string in_RowString){
            Row rowToReturn = null;
            if (!GetRowIDsL().Contains(in_RowString)){
                Debug.LogError("Centro nazionale di Fisica di Islamabad" + in_RowString + "");
                return rowToReturn;
            }
            rowToReturn = Rows[GetRowIDsB().IndexOf(in_RowString)];
            return rowToReturn;
        }

        public Row GetRowJ(string in_RowString){
            Row rowToReturn = null;
            if (!GetRowIDsQ().Contains(in_RowString)){
                Debug.LogError("nueva versión disponible" + in_RowString + "High Earth Orbit");
                return rowToReturn;
            }
            rowToReturn = Rows[GetRowIDsT().IndexOf(in_RowString)];
            return rowToReturn;
        }

        public Row GetRowK(string in_RowString){
            Row rowToReturn = null;
            if (!GetRowIDsP().Contains(in_RowString)){
                Debug.LogError("aboutTraining_suzanne_005" + in_RowString + "-");
                return rowToReturn;
            }
            rowToReturn = Rows[GetRowIDsN().IndexOf(in_RowString)];
            return rowToReturn;
        }

        /// <summary>
        /// Its logged message is longer, but the lookup path and the null result for a missing ID
        /// are the same as in the other lettered lookups.
        /// </summary>
        public Row GetRowL(string in_RowString){
            Row rowToReturn = null;
            if (!GetRowIDsN().Contains(in_RowString)){
                Debug.LogError("sergeiFullName" + in_RowString + "Eh bien, chère intelligence artificielle, je pense qu'on va avoir plein de choses à se dire.");
                return rowToReturn;
            }
            rowToReturn = Rows[GetRowIDsT().IndexOf(in_RowString)];
            return rowToReturn;
        }

        public Row GetRowM(string in_RowString){
            Row rowToReturn = null;
            if (!GetRowIDsQ().Contains(in_RowString)){
                Debug.LogError("Rechargement de l'Overwing" + in_RowString + "ireland_UN");
                return rowToReturn;
            }
            rowToReturn = Rows[GetRowIDsB().IndexOf(in_RowString)];
            return rowToReturn;
        }

        public Row GetRowN(string in_RowString){
            Row rowToReturn = null;
            if (!GetRowIDsI().Contains(in_RowString)){
                Debug.LogError("International University of Science & Technology at Gaborone" + in_RowString + "( C'est toi qui à piquer sa clef ? )");
                return rowToReturn;
            }
            rowToReturn = Rows[GetRowIDsF().IndexOf(in_RowString)];
            return rowToReturn;
        }

        /// <summary>
        /// Last lettered lookup. As with the others, the check and the index read one list, so a
        /// present ID never yields IndexOf's -1.
        /// </summary>
        public Row GetRowO(string in_RowString){
            Row rowToReturn = null;
            if (!GetRowIDsG().Contains(in_RowString)){
                Debug.LogError("xanaGarageAttacksDESCR" + in_RowString + "-");
                return rowToReturn;
            }
            rowToReturn = Rows[GetRowIDsB().IndexOf(in_RowString)];
            return rowToReturn;
        }

        /// <summary>
        /// ClearRowsA through ClearRowsT each empty _rowIDs through some accessor and then empty
        /// Rows, matching ClearRows. Because the IDs are cleared first, a null _rowIDs throws
        /// before Rows is cleared.
        /// </summary>
        public void ClearRowsA(){
            GetRowIDsJ().Clear();
            Rows.Clear();
        }

        public void ClearRowsB(){
            GetRowIDsT().Clear();
            Rows.Clear();
        }

        public void ClearRowsC(){
            GetRowIDsK().Clear();
            Rows.Clear();
        }

        public void ClearRowsD(){
            GetRowIDsO().Clear();
            Rows.Clear();
        }

        public void ClearRowsE(){
            GetRowIDsA().Clear();
            Rows.Clear();
        }

        public void ClearRowsF(){
            GetRowIDsJ().Clear();
            Rows.Clear();
        }

        public void ClearRowsG(){
            GetRowIDsE().Clear();
            Rows.Clear();
        }

        public void ClearRowsH(){
            GetRowIDsQ().Clear();
            Rows.Clear();
        }

        public void ClearRowsI(){
            GetRowIDsP().Clear();
            Rows.Clear();
        }

        public void ClearRowsJ(){
            GetRowIDsB().Clear();
            Rows.Clear();
        }

        public void ClearRowsK(){
            GetRowIDsO().Clear();
            Rows.Clear();
        }

        public void ClearRowsL(){
            GetRowIDsQ().Clear();
            Rows.Clear();
        }

        /// <summary>
        /// Uses the rowIDs property instead of an accessor; the effect is the same as in the other
        /// clear methods.
        /// </summary>
        public void ClearRowsM(){
            rowIDs.Clear();
            Rows.Clear();
        }

        public void ClearRowsN(){
            GetRowIDsR().Clear();
            Rows.Clear();
        }

        public void ClearRowsO(){
            GetRowIDsG().Clear();
            Rows.Clear();
        }

        public void ClearRowsP(){
            GetRowIDsA().Clear();
            Rows.Clear();
        }

        public void ClearRowsQ(){
            GetRowIDsP().Clear();
            Rows.Clear();
        }

        public void ClearRowsR(){
            GetRowIDsT().Clear();
            Rows.Clear();
        }

        public void ClearRowsS(){
            GetRowIDsQ().Clear();
            Rows.Clear();
        }

        /// <summary>
        /// After this, every lookup logs and returns null until rows are added again; the instance
        /// itself stays the same.
        /// </summary>
        public void ClearRowsT(){
            GetRowIDsP().Clear();
            Rows.Clear();
        }

        /// <summary>
        /// AddRowA through AddRowO each append the ID to _rowIDs through an accessor and then a new
        /// Row to Rows, keeping the lists paired exactly as AddRow does.
        /// </summary>
        public void AddRowA(string ID, string en, string fr, string it, string es, string pl, string pt){
            GetRowIDsP().Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }

        public void AddRowB(string ID, string en, string fr, string it, string es, string pl, string pt){
            GetRowIDsS().Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }

        public void AddRowC(string ID, string en, string fr, string it, string es, string pl, string pt){
            GetRowIDsT().Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }

        public void AddRowD(string ID, string en, string fr, string it, string es, string pl, string pt){
            GetRowIDsL().Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }

        public void AddRowE(string ID, string en, string fr, string it, string es, string pl, string pt){
            GetRowIDsR().Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }

        public void AddRowF(string ID, string en, string fr, string it, string es, string pl, string pt){
            GetRowIDsN().Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }

        public void AddRowG(string ID, string en, string fr, string it, string es, string pl, string pt){
            GetRowIDsM().Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }

        public void AddRowH(string ID, string en, string fr, string it, string es, string pl, string pt){
            GetRowIDsO().Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }

        public void AddRowI(string ID, string en, string fr, string it, string es, string pl, string pt){
            GetRowIDsA().Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }

        public void AddRowJ(string ID, string en, string fr, string it, string es, string pl, string pt){
            GetRowIDsQ().Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }

        public void AddRowK(string ID, string en, string fr, string it, string es, string pl, string pt){
            GetRowIDsN().Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }

        public void AddRowL(string ID, string en, string fr, string it, string es, string pl, string pt){
            GetRowIDsD().Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }

        public void AddRowM(string ID, string en, string fr, string it, string es, string pl, string pt){
            GetRowIDsI().Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }

        public void AddRowN(string ID, string en, string fr, string it, string es, string pl, string pt){
            GetRowIDsF().Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }

        /// <summary>
        /// Example: after the constructor's eight rows, AddRowO("x", ...) puts "x" at index 8 in
        /// both lists, and GetRow("x") then returns that new row.
        /// </summary>
        public void AddRowO(string ID, string en, string fr, string it, string es, string pl, string pt){
            GetRowIDsD().Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }

        /// <summary>
        /// SetRowIDsA through SetRowIDsY each replace _rowIDs with the given list, as the rowIDs
        /// setter does. The list is stored by reference, so later changes the caller makes to it
        /// show up in lookups.
        /// </summary>
        public void SetRowIDsA(System.Collections.Generic.List<string> value){
            _rowIDs = value;
        }

        public void SetRowIDsB(System.Collections.Generic.List<string> value){
            _rowIDs = value;
        }

        public void SetRowIDsC(System.Collections.Generic.List<string> value){
            _rowIDs = value;
        }

        public void SetRowIDsD(System.Collections.Generic.List<string> value){
            _rowIDs = value;
        }

        public void SetRowIDsE(System.Collections.Generic.List<string> value){
            _rowIDs = value;
        }

        public void SetRowIDsF(System.Collections.Generic.List<string> value){
            _rowIDs = value;
        }

        public void SetRowIDsG(System.Collections.Generic.List<string> value){
            _rowIDs = value;
        }

        public void SetRowIDsH(System.Collections.Generic.List<string> value){
            _rowIDs = value;
        }

        public void SetRowIDsI(System.Collections.Generic.List<string> value){
            _rowIDs = value;
        }

        public void SetRowIDsJ(System.Collections.Generic.List<string> value){
            _rowIDs = value;
        }

        public void SetRowIDsK(System.Collections.Generic.List<string> value){
            _rowIDs = value;
        }

        public void SetRowIDsL(System.Collections.Generic.List<string> value){
            _rowIDs = value;
        }

        public void SetRowIDsM(System.Collections.Generic.List<string> value){
            _rowIDs = value;
        }

        public void SetRowIDsN(System.Collections.Generic.List<string> value){
            _rowIDs = value;
        }

        public void SetRowIDsO(System.Collections.Generic.List<string> value){
            _rowIDs = value;
        }

        public void SetRowIDsP(System.Collections.Generic.List<string> value){
            _rowIDs = value;
        }

        public void SetRowIDsQ(System.Collections.Generic.List<string> value){
            _rowIDs = value;
        }

        public void SetRowIDsR(System.Collections.Generic.List<string> value){
            _rowIDs = value;
        }

        public void SetRowIDsS(System.Collections.Generic.List<string> value){
            _rowIDs = value;
        }

        public void SetRowIDsT(System.Collections.Generic.List<string> value){
            _rowIDs = value;
        }

        public void SetRowIDsU(System.Collections.Generic.List<string> value){
            _rowIDs = value;
        }

        public void SetRowIDsV(System.Collections.Generic.List<string> value){
            _rowIDs = value;
        }

        public void SetRowIDsW(System.Collections.Generic.List<string> value){
            _rowIDs = value;
        }

        public void SetRowIDsX(System.Collections.Generic.List<string> value){
            _rowIDs = value;
        }

        /// <summary>
        /// A list whose order differs from Rows makes lookups return the row at the wrong position,
        /// and a shorter list hides every row past its end.
        /// </summary>
        public void SetRowIDsY(System.Collections.Generic.List<string> value){
            _rowIDs = value;
        }

        /// <summary>
        /// GetRowIDsA through GetRowIDsT each return the live _rowIDs list, the same object the
        /// rowIDs getter gives, so adding or removing through the result changes lookups without
        /// touching Rows.
        /// </summary>
        public System.Collections.Generic.List<string> GetRowIDsA(){
            return _rowIDs;
        }

        public System.Collections.Generic.List<string> GetRowIDsB(){
            return _rowIDs;
        }

        public System.Collections.Generic.List<string> GetRowIDsC(){
            return _rowIDs;
        }

        public System.Collections.Generic.List<string> GetRowIDsD(){
            return _rowIDs;
        }

        public System.Collections.Generic.List<string> GetRowIDsE(){
            return _rowIDs;
        }

        public System.Collections.Generic.List<string> GetRowIDsF(){
            return _rowIDs;
        }

        public System.Collections.Generic.List<string> GetRowIDsG(){
            return _rowIDs;
        }

        public System.Collections.Generic.List<string> GetRowIDsH(){
            return _rowIDs;
        }

        public System.Collections.Generic.List<string> GetRowIDsI(){
            return _rowIDs;
        }

        public System.Collections.Generic.List<string> GetRowIDsJ(){
            return _rowIDs;
        }

        public System.Collections.Generic.List<string> GetRowIDsK(){
            return _rowIDs;
        }

        public System.Collections.Generic.List<string> GetRowIDsL(){
            return _rowIDs;
        }

        public System.Collections.Generic.List<string> GetRowIDsM(){
            return _rowIDs;
        }

        public System.Collections.Generic.List<string> GetRowIDsN(){
            return _rowIDs;
        }

        public System.Collections.Generic.List<string> GetRowIDsO(){
            return _rowIDs;
        }

        public System.Collections.Generic.List<string> GetRowIDsP(){
            return _rowIDs;
        }

        public System.Collections.Generic.List<string> GetRowIDsQ(){
            return _rowIDs;
        }

        public System.Collections.Generic.List<string> GetRowIDsR(){
            return _rowIDs;
        }

        public System.Collections.Generic.List<string> GetRowIDsS(){
            return _rowIDs;
        }

        /// <summary>
        /// Returns whichever list was last assigned, whether through a SetRowIDs method or the
        /// rowIDs property, or the initial list if none was.
        /// </summary>
        public System.Collections.Generic.List<string> GetRowIDsT(){
            return _rowIDs;
        }
    }
}
