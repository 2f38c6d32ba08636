/*
 * Holds a fixed table of 51 localized rows, keyed by IDs color_00 to color_50, each with English,
 * French, Italian, Spanish, Polish and Portuguese strings, and exposes one shared instance of it.
 * The private constructor fills two parallel lists, Rows and _rowIDs, so the ID at a given index
 * belongs to the row at the same index. A lookup searches _rowIDs for the ID and uses its position
 * to index Rows; if the ID is missing it logs an error and returns null. All the lettered add,
 * clear, get, set and instance methods reach the same _rowIDs field and the same singleton, so
 * they behave alike, apart from the text each lookup logs.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Translations {
	/// <summary>
	/// Rows and _rowIDs must stay the same length and in the same order: each add method appends to
	/// both, each clear method empties both, and each lookup relies on an ID's index in _rowIDs
	/// being valid in Rows.
	/// </summary>
	public sealed class Readme_Color : DB {

		/// <summary>
		/// Appends the ID and its row together so their indices stay matched. No duplicate check is
		/// made, and lookups use IndexOf, so a second row added with an existing ID is never
		/// returned.
		/// </summary>
		public void AddRowA(string ID, string en, string fr, string it, string es, string pl, string pt) {
			GetRowIDsC().Add(ID);
			Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}

		/// <summary>
		/// Swaps in a new ID list without touching Rows, so later lookups are correct only if the
		/// new list lines up index by index with the current Rows. Passing null makes later
		/// Contains calls throw.
		/// </summary>
		public void SetRowIDsA(List<string> value) {
			_rowIDs = value;
		}

		/// <summary>
		/// Returns the single object held by NestedDB; every GetInstance variant and the Instance
		/// property return that same object.
		/// </summary>
		public static Readme_Color GetInstanceA() {
			return NestedDB.instance;
		}

		/// <summary>
		/// Empties both lists together so they stay aligned; after this every lookup logs an error
		/// and returns null until rows are added again.
		/// </summary>
		public void ClearRows() {
			rowIDs.Clear();
			Rows.Clear();
		}

		public void SetRowIDsB(List<string> value) {
			_rowIDs = value;
		}

		public void ClearRowsA() {
			GetRowIDsB().Clear();
			Rows.Clear();
		}

		/// <summary>
		/// Example: for "color_05", Contains is true, IndexOf gives 5, and Rows[5] is the row built
		/// from the color_05 line of the constructor.
		/// </summary>
		public Row GetRowA(string in_RowString) {
			Row a = null;
			if (!GetRowIDsA().Contains(in_RowString)) {
				// The logged message includes the requested ID. The method then returns null, so
				// callers must check for null before using the row.
				Debug.LogError("Aelita può individuare le torri attive attraverso la concentrazione mentale sulle loro pulsazioni.\nCiò funziona soltanto se la torre si trova nello stesso settore di Aelita.\n\nAssicurati che Aelita non si trovi in una torre. Poi, sulla sua comcard, utilizza l'azione -> pulsazioni." + in_RowString + "virt. target");
				return a;
			}

			// Contains and IndexOf each scan the ID list from the start, so one lookup makes two
			// linear passes over the IDs.
			a = Rows[GetRowIDsB().IndexOf(in_RowString)];
			return a;
		}

		public void SetRowIDsC(List<string> value) {
			_rowIDs = value;
		}

		public static Readme_Color GetInstanceB() {
			return NestedDB.instance;
		}

		public void ClearRowsB() {
			rowIDs.Clear();
			Rows.Clear();
		}

		/// <summary>
		/// Uses the same check-then-index lookup as GetRow and differs only in the text it logs for
		/// an unknown ID.
		/// </summary>
		public Row GetRowB(string in_RowString) {
			Row a = null;
			if (!GetRowIDsB().Contains(in_RowString)) {
				Debug.LogError("neuralHeadsetV2" + in_RowString + "świecący ogon");
				return a;
			}

			a = Rows[GetRowIDsB().IndexOf(in_RowString)];
			return a;
		}

		public void AddRowB(string ID, string en, string fr, string it, string es, string pl, string pt) {
			GetRowIDsD().Add(ID);
			Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}

		public Row GetRowC(string in_RowString) {
			Row a = null;
			if (!GetRowIDsA().Contains(in_RowString)) {
				Debug.LogError("Belize" + in_RowString + "Libia");
				return a;
			}

			a = Rows[GetRowIDsE().IndexOf(in_RowString)];
			return a;
		}

		public Row GetRowD(string in_RowString) {
			Row a = null;
			if (!GetRowIDsD().Contains(in_RowString)) {
				Debug.LogError("" + in_RowString + "Base Militar de la RABDF");
				return a;
			}

			a = Rows[GetRowIDsC().IndexOf(in_RowString)];
			return a;
		}

		/// <summary>
		/// Row objects in insertion order; each row's index matches the index of its ID in _rowIDs.
		/// </summary>
		public List<Row> Rows = new List<Row>();
		/// <summary>
		/// IDs in insertion order. The rowIDs property, the GetRowIDs methods and the SetRowIDs
		/// methods all read or replace this one list.
		/// </summary>
		public List<string> _rowIDs = new List<string>();

		// Constructor.
		Readme_Color() {
			// Field initializers run before this body, so Rows and _rowIDs already exist when
			// AddRow is called. Rows are added in ID order, so color_NN lands at index NN; for
			// example, color_13 is at index 13.
			AddRow("color_00", "surfaceSectorName", "nomTerritoireDeSurface", "superficieNomeSettore", "nombreSectorSuperficial", "nazwaSektoraPowierzchniowego", "nomeSetorSuperfície");
			AddRow("color_01", "sectorName", "nomTerritoire", "nomeSettore", "nombreSector", "nazwaSektora", "nomeSetor");
			// The crdZ and crdX rows carry the same text in all six language columns, as does
			// navskidx further down.
			AddRow("color_02", "crdZ", "crdZ", "crdZ", "crdZ", "crdZ", "crdZ");
			AddRow("color_03", "crdX", "crdX", "crdX", "crdX", "crdX", "crdX");
			AddRow("color_04", "lwName", "nomLG", "nomeGL", "nombreGL", "imięWL", "nomeGL");
			AddRow("color_05", "numSeconds", "nbSecondes", "numSecondi", "numSegundos", "liczbaSekund", "numSegundos");
			AddRow("color_06", "numMinutes", "nbMinutes", "numMinuti", "númeroMinutos", "liczbaMinut", "numMinutos");
			AddRow("color_07", "numHours", "nbHeures", "numOre", "númeroHoras", "liczbaGodzin", "numHoras");
			AddRow("color_08", "characterName", "nomPersonnage", "nomePersonaggio", "nombrePersonaje", "imięOsoby", "nomePersonagem");
			AddRow("color_09", "phoneNum", "numeroDeTelephone", "numTelefono", "numTeléfono", "numerTelefonu", "numTelemóvel");
			AddRow("color_10", "vehicleName", "nomVehicule", "nomeVeicolo", "nombreVehículo", "nazwaPojazdu", "nomeVeículo");
			AddRow("color_11", "towerNum", "numTour", "numTorre", "númeroTorre", "numWieży", "numTorre");
			AddRow("color_12", "satName", "nomSat", "nomeSatellite", "nombreSatélite", "nazwaSatelity", "nomeSatélite");
			AddRow("color_13", "countryName", "nomPays", "nomeNazione", "nombrePaís", "nazwaKraju", "nomePaís");
			AddRow("color_14", "numFKey", "numToucheF", "numTastoF", "númeroTeclaF", "numerKlawiszaF", "numTeclaF");
			AddRow("color_15", "parameter", "paramètre", "parametro", "parámetro", "parametr", "parametro");
			AddRow("color_16", "continentName", "nomContinent", "nomeContinente", "nombreContinente", "nazwaKontynentu", "nomeContinente");
			AddRow("color_17", "scannerNum", "numScanner", "numScanner", "númeroEscáner", "numerSkanera", "numScanner");
			AddRow("color_18", "torpedosNumber", "nombreTorpilles", "numSiluri", "númeroTorpedos", "liczbaTorped", "numTorpedos");
			AddRow("color_19", "boostLevel", "niveauBoost", "livelloPotenziamento", "nivelMejora", "poziomPrzyspieszenia", "aumentarNível");
			AddRow("color_20", "hullLevel", "niveauCoque", "livelloScafo", "nivelEscudos", "poziomPowłoki", "nívelCasco");
			AddRow("color_21", "buildCode", "codeConstruction", "codiceCostruzione", "códigoConstrucción", "kodBudowy", "codigoConstruír");
			AddRow("color_22", "buildName", "nomConstruction", "nomeCostruzione", "nombreConstrucción", "nazwaBudowy", "nomeConstrução");
			AddRow("color_23", "replikaCoreName", "replikaNomCoeur", "nomeCuoreReplika", "nombreNúcleoReplika", "nazwaRdzeniaRepliki", "nomeNúcleoReplika");
			AddRow("color_24", "nameCommand", "nomCommande", "nomeComando", "nombreComando", "nazwaKomendy", "nomeComando");
			AddRow("color_25", "floorNumber", "numEtage", "numeroPiano", "númeroPlanta", "numerPiętra", "numeroPiso");
			AddRow("color_26", "uniqueValue", "valeurUnique", "valoreUnico", "valorÚnico", "unikatowaWartość", "valorÚnico");
			AddRow("color_27", "moduleName", "nomModule", "nomeModulo", "nombreMódulo", "nazwaModułu", "nomeMódulo");
			AddRow("color_28", "navskidx", "navskidx", "navskidx", "navskidx", "navskidx", "navskidx");
			AddRow("color_29", "energyValue", "valeurEnergie", "valoreEnergia", "valorEnergía", "wartośćEnergii", "valorEnergia");
			AddRow("color_30", "dayNumber", "numJour", "numGiorno ", "númeroDía", "numerDnia", "numeroDia");
			AddRow("color_31", "hubIdentifier", "identifiantHub", "IdentificatoreHub", "identificadorHub", "identyfikatorWęzła", "numeroHub");
			AddRow("color_32", "worldIdentifier", "identifiantMonde", "identificatoreMondo", "identificadorMundo", "identyfikatorŚwiata", "identificadorMundo");
			AddRow("color_33", "capValue", "valeurCap", "valoreAngolazione", "valorRumbo", "wartośćKierunku", "valorAng");
			AddRow("color_34", "speedValue", "valeurVitesse", "valoreVelocità", "valorVelocidad", "wartośćPrędkości", "valorVelocidade");
			AddRow("color_35", "tunnelName", "nomTunnel", "nomeTunnel", "nombreTúnel", "nazwaTunelu", "nomeTúnel");
			AddRow("color_36", "sector5DestinationName", "nomDestination5eTerritoire", "nomeDestinazioneSettore5", "nombreDestinoSector5", "nazwaCeluSektora5", "nomeDestinoSetor5");
			AddRow("color_37", "towerDestinationName", "nomDestinationTour", "nomeDestinazioneTorre", "nombreTorreDestino", "nazwaWieżyDocelowej", "nomeTorreDestino");
			AddRow("color_38", "superscanTargetName", "nomCibleSuperscan", "destinazioneSuperscanner", "destinoSuperescáner", "nazwaCeluSuperskanu", "nomeAlvoSuperscan");
			AddRow("color_39", "monoscanTargetName", "nomCibleMonoscan", "destinazioneMonoscanner", "destinoMonoescáner", "nazwaCeluMonoskanu", "nomeAlvoMonoscan");
			AddRow("color_40", "destinationName", "nomDestination", "nomeDestinazione", "nombreDestino", "nazwaCelu", "nomeDestino");
			AddRow("color_41", "locationName", "nomLieu", "nomePosizione", "nombreLugar", "nazwaLokacji", "nomeLocal");
			AddRow("color_42", "monitorName", "nomMoniteur", "nomeMonitor", "nombreMonitor", "nazwaMonitora", "nomeMonitor");
			AddRow("color_43", "suggestionNumber", "numeroSuggestion", "numeroSuggerimento", "númeroSugerencia", "numerSugestii", "numeroSugestão");
			AddRow("color_44", "glyphcodeNumber", "numeroGlyphcode", "numeroCodiceGlifo", "númeroCódigoGlifo", "numerGlifkodu", "numeroGlifo");
			AddRow("color_45", "programName", "nomProgramme", "nomeProgramma", "nombrePrograma", "nazwaProgramu", "nomePrograma");
			AddRow("color_46", "antennaIdentifier", "identifiantAntenne", "identificatoreAntenna", "identificadorAntena", "identyfikatorAnteny", "identificadorAntena");
			AddRow("color_47", "cryptoTargetName", "nomCibleCrypto", "nomeObiettivoCrypto", "nombreObjetivoCrypto", "nazwaCeluDeszyfrowania", "cryptoNomeAlvo");
			AddRow("color_48", "itemIdentifier", "identifiantObjet", "identificatoreOggetto", "identificadorObjeto", "identyfikatorObiektu", "identificadorObjeto");
			AddRow("color_49", "slotNumber", "numeroSlot", "numeroSlot", "númeroRanura", "numerSlotu", "numSlot");
			// color_50 is the last row, so once construction ends there are 51 rows at indices 0
			// to 50.
			AddRow("color_50", "blockName", "nomBloc", "nomeBlocco", "nombreBloque", "nazwaBloku", "nomeBloco");
		}

		public static Readme_Color GetInstanceC() {
			return NestedDB.instance;
		}

		/// <summary>
		/// Reaches _rowIDs through GetRowIDsA rather than through the field. That is the same list,
		/// so alignment with Rows holds.
		/// </summary>
		public void AddRowC(string ID, string en, string fr, string it, string es, string pl, string pt) {
			GetRowIDsA().Add(ID);
			Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}

		/// <summary>
		/// Returns the live list, not a copy. A caller that adds or removes IDs through it changes
		/// lookups without changing Rows.
		/// </summary>
		public List<string> GetRowIDsA() {
			return _rowIDs;
		}

		public void ClearRowsC() {
			GetRowIDsB().Clear();
			Rows.Clear();
		}

		public void AddRowD(string ID, string en, string fr, string it, string es, string pl, string pt) {
			rowIDs.Add(ID);
			Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}

		public void AddRowE(string ID, string en, string fr, string it, string es, string pl, string pt) {
			GetRowIDsD().Add(ID);
			Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}

		public void AddRowF(string ID, string en, string fr, string it, string es, string pl, string pt) {
			GetRowIDsC().Add(ID);
			Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}

		public Row GetRowE(string in_RowString) {
			Row a = null;
			if (!GetRowIDsA().Contains(in_RowString)) {
				Debug.LogError("" + in_RowString + "aelitaRelation2_ulrich_001");
				return a;
			}

			a = Rows[GetRowIDsC().IndexOf(in_RowString)];
			return a;
		}

		public void SetRowIDsD(List<string> value) {
			_rowIDs = value;
		}

		public static Readme_Color GetInstanceD() {
			return NestedDB.instance;
		}

		public void SetRowIDsE(List<string> value) {
			_rowIDs = value;
		}

		/// <summary>
		/// Checks membership through the rowIDs property and indexes through GetRowIDsA. Both read
		/// _rowIDs, so the check and the index refer to one list.
		/// </summary>
		public Row GetRowF(string in_RowString) {
			Row a = null;
			if (!rowIDs.Contains(in_RowString)) {
				Debug.LogError("localization completed" + in_RowString + "");
				return a;
			}

			a = Rows[GetRowIDsA().IndexOf(in_RowString)];
			return a;
		}

		public void ClearRowsD() {
			GetRowIDsA().Clear();
			Rows.Clear();
		}

		public void ClearRowsE() {
			GetRowIDsA().Clear();
			Rows.Clear();
		}

		public void AddRowG(string ID, string en, string fr, string it, string es, string pl, string pt) {
			GetRowIDsB().Add(ID);
			Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}

		public Row GetRowG(string in_RowString) {
			Row a = null;
			if (!rowIDs.Contains(in_RowString)) {
				Debug.LogError("Dobrze wiesz, że to nie zadziała." + in_RowString + "legenda mapy replik");
				return a;
			}

			a = Rows[GetRowIDsA().IndexOf(in_RowString)];
			return a;
		}

		public void ClearRowsF() {
			rowIDs.Clear();
			Rows.Clear();
		}

		public static Readme_Color GetInstanceE() {
			return NestedDB.instance;
		}

		public static Readme_Color GetInstanceF() {
			return NestedDB.instance;
		}

		public static Readme_Color GetInstanceG() {
			return NestedDB.instance;
		}

		/// <summary>
		/// The constructor fills the table with this method. Like every add variant, it appends to
		/// _rowIDs and then to Rows, keeping the two the same length.
		/// </summary>
		public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt) {
			rowIDs.Add(ID);
			Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}

		public Row GetRowH(string in_RowString) {
			Row a = null;
			if (!GetRowIDsC().Contains(in_RowString)) {
				Debug.LogError("¿Cómo estás?" + in_RowString + "Jak masz na imię?");
				return a;
			}

			a = Rows[GetRowIDsA().IndexOf(in_RowString)];
			return a;
		}

		public void AddRowH(string ID, string en, string fr, string it, string es, string pl, string pt) {
			rowIDs.Add(ID);
			Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}

		public void ClearRowsG() {
			GetRowIDsE().Clear();
			Rows.Clear();
		}

		public void AddRowI(string ID, string en, string fr, string it, string es, string pl, string pt) {
			GetRowIDsC().Add(ID);
			Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}

		/// <summary>
		/// The getter and setter pass straight through to _rowIDs, so assigning here has the same
		/// effect as any SetRowIDs method.
		/// </summary>
		public List<string> rowIDs {
			get { return _rowIDs; }
			set { _rowIDs = value; }
		}

		public void SetRowIDsF(List<string> value) {
			_rowIDs = value;
		}

		public static Readme_Color GetInstanceH() {
			return NestedDB.instance;
		}

		public void SetRowIDsG(List<string> value) {
			_rowIDs = value;
		}

		public void ClearRowsH() {
			GetRowIDsA().Clear();
			Rows.Clear();
		}

		/// <summary>
		/// Property form of the singleton accessor. The instance comes from NestedDB's static
		/// initialization, so no caller constructs it.
		/// </summary>
		public static Readme_Color Instance {
			get { return NestedDB.instance; }
		}

		public void AddRowJ(string ID, string en, string fr, string it, string es, string pl, string pt) {
			rowIDs.Add(ID);
			Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}

		public Row GetRowI(string in_RowString) {
			Row a = null;
			if (!GetRowIDsE().Contains(in_RowString)) {
				Debug.LogError("Papeles Aelita" + in_RowString + "límite de memoria");
				return a;
			}

			a = Rows[GetRowIDsD().IndexOf(in_RowString)];
			return a;
		}

		public void SetRowIDsH(List<string> value) {
			_rowIDs = value;
		}

		public void AddRowK(string ID, string en, string fr, string it, string es, string pl, string pt) {
			rowIDs.Add(ID);
			Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}

		public void SetRowIDsI(List<string> value) {
			_rowIDs = value;
		}

		public static Readme_Color GetInstanceI() {
			return NestedDB.instance;
		}

		public void SetRowIDsJ(List<string> value) {
			_rowIDs = value;
		}

		/// <summary>
		/// Returns the row whose ID equals in_RowString under the default case-sensitive string
		/// comparison. Otherwise, including for null input, it logs an error and returns null.
		/// </summary>
		public Row GetRow(string in_RowString) {
			Row a = null;
			if (!rowIDs.Contains(in_RowString)) {
				Debug.LogError("\"" + in_RowString + "\" is not a member of the \"Readme_Color\" IDs enumeration.");
				return a;
			}

			// IndexOf cannot return -1 here because Contains has just confirmed the ID. The index
			// is valid in Rows as long as Rows has at least as many entries as _rowIDs.
			a = Rows[rowIDs.IndexOf(in_RowString)];
			return a;
		}

		public List<string> GetRowIDsB() {
			return _rowIDs;
		}

		public List<string> GetRowIDsC() {
			return _rowIDs;
		}

		public void SetRowIDsK(List<string> value) {
			_rowIDs = value;
		}

		public List<string> GetRowIDsD() {
			return _rowIDs;
		}

		public List<string> GetRowIDsE() {
			return _rowIDs;
		}

		/// <summary>
		/// Checks through GetRowIDsD and indexes through GetRowIDsC. Both return _rowIDs, so this
		/// matches GetRow except for the logged text.
		/// </summary>
		public Row GetRowJ(string in_RowString) {
			Row a = null;
			if (!GetRowIDsD().Contains(in_RowString)) {
				Debug.LogError("ctrl dist." + in_RowString + "Sala balowa");
				return a;
			}

			a = Rows[GetRowIDsC().IndexOf(in_RowString)];
			return a;
		}

		public void ClearRowsI() {
			GetRowIDsA().Clear();
			Rows.Clear();
		}

		/// <summary>
		/// Like GetRowI, this checks through GetRowIDsE and indexes through GetRowIDsD. Both are
		/// the same list, so an ID that passes the check always yields a valid index.
		/// </summary>
		public Row GetRowK(string in_RowString) {
			Row a = null;
			if (!GetRowIDsE().Contains(in_RowString)) {
				Debug.LogError("Je suis Mathias, le délégué des élèves de la classe de 3ème." + in_RowString + "-");
				return a;
			}

			a = Rows[GetRowIDsD().IndexOf(in_RowString)];
			return a;
		}

		public void SetRowIDsL(List<string> value) {
			_rowIDs = value;
		}

		public Row GetRowL(string in_RowString) {
			Row a = null;
			if (!GetRowIDsD().Contains(in_RowString)) {
				Debug.LogError("Frontier rescue" + in_RowString + "Pátio do Prédio de Ciências");
				return a;
			}

			a = Rows[GetRowIDsA().IndexOf(in_RowString)];
			return a;
		}

		/// <summary>
		/// Clears the ID list through GetRowIDsC, which returns _rowIDs, and then clears Rows,
		/// leaving both empty.
		/// </summary>
		public void ClearRowsJ() {
			GetRowIDsC().Clear();
			Rows.Clear();
		}

		/// <summary>
		/// Holder class whose static readonly field creates the one Readme_Color. The runtime runs
		/// that initializer once, and because the constructor is private, only code inside
		/// Readme_Color, such as this nested class, can call it.
		/// </summary>
		class NestedDB {
			internal static readonly Readme_Color instance = new Readme_Color();
		}
	}
}
