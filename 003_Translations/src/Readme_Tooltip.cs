/*
 * Holds tooltip texts in six languages as one shared table, built by the private constructor and
 * reached through Instance. The table is two parallel lists: rowIDs holds each ID at the same
 * index as its Row in Rows, AddRow appends to both, and ClearRows empties both. Every Get method
 * does the same lookup: it checks for the ID, logs an error and returns null if the ID is absent,
 * and otherwise reads Rows at the ID's index. Only the logged text differs between them. Rows take
 * their index from constructor order, so destinationName is at index 0 and floorNumber, the
 * twelfth row, is at index 11.
 */
using System.Collections.Generic;

namespace Translations
{
    public sealed class Readme_Tooltip : DB
	{
		/// <summary>
		/// Must keep the same length and order as _rowIDs, because a row can only be found through
		/// its ID's index.
		/// </summary>
		public List<Row> Rows = new List<Row>();
		public List<string> _rowIDs = new List<string>();

		/// <summary>
		/// The public setter swaps the ID list without touching Rows, so any replacement must list
		/// IDs in the same order as Rows.
		/// </summary>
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

		public Row GetRow(string in_RowString)
		{
			Row row = null;
			// An unknown ID fails this check, so the method logs and returns null instead of
			// letting IndexOf give -1, which would make Rows[-1] throw.
			if(!rowIDs.Contains(in_RowString))
			{
                UnityEngine.Debug.LogError("\"" + in_RowString + "\" is not a member of the \"Readme_Tooltip\" IDs enumeration.");
				return row;
			}
			// The search is linear and takes the first match, so a later row added under an
			// existing ID is never returned.
			row = Rows[rowIDs.IndexOf(in_RowString)];
			return row;
		}

		/// <summary>
		/// Same lookup as GetRow; only the logged message differs, so the same ID gives the same
		/// row through either method.
		/// </summary>
		public Row GetReadmeRow(string in_RowString)
		{
			Row row = null;
			if(!rowIDs.Contains(in_RowString))
			{
                UnityEngine.Debug.LogError("There is nothing dangerous about frozen food, but when you freeze awful stuff, you unfreeze awful stuff..." + in_RowString + "srebrny navskid");
				return row;
			}
			row = Rows[rowIDs.IndexOf(in_RowString)];
			return row;
		}

        public Row GetInstructionsRow(string in_RowString)
        {
            Row row = null;
            if (!rowIDs.Contains(in_RowString))
            {
                UnityEngine.Debug.LogError("" + in_RowString + "<size=80%>Kliknij, aby otworzyć pomoc:</size>\n\"Dedykowana pomoc\"");
                return row;
            }
            row = Rows[rowIDs.IndexOf(in_RowString)];
            return row;
        }

		/// <summary>
		/// Again the shared lookup: a found ID returns its row, and a missing one returns null
		/// after logging this method's own message.
		/// </summary>
		public Row GetUserManualRow(string in_RowString)
		{
			Row row = null;
			if(!rowIDs.Contains(in_RowString))
			{
                UnityEngine.Debug.LogError("códigos de construção em falta" + in_RowString + "Au fait, toujours bon pour continuer l’entrainement de Penchak Silat avec Yumi cette année ?");
				return row;
			}
			row = Rows[rowIDs.IndexOf(in_RowString)];
			return row;
		}

        public Row GetCopyrightRow(string in_RowString)
        {
            Row row = null;
            if (!rowIDs.Contains(in_RowString))
            {
                UnityEngine.Debug.LogError("Comoros" + in_RowString + "Déjame que hable con Nicolás, quiero enterarme de los últimos cotilleos.");
                return row;
            }
            row = Rows[rowIDs.IndexOf(in_RowString)];
            return row;
        }

		public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
		{
			// The two appends give the ID and its row one shared index, the old Count; with three
			// rows already stored, both land at index 3.
			rowIDs.Add(ID);
			Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}

		public void ClearRows()
		{
			// Empties both lists so they stay aligned at length zero; until rows are added again,
			// every lookup logs and returns null.
			rowIDs.Clear();
			Rows.Clear();
		}

        /// <summary>
        /// The first read runs NestedDB's type initializer, which calls the private constructor
        /// once, so every caller shares the same filled table.
        /// </summary>
        public static Readme_Tooltip Instance
		{
			get
			{
				return NestedDB.instance;
			}
		}

		private class NestedDB
		{
			static internal readonly Readme_Tooltip instance = new Readme_Tooltip();
		}

		/// <summary>
		/// Private, so the only instance is the one NestedDB creates. Each AddRow call passes the
		/// ID, then English, French, Italian, Spanish, Polish and Portuguese text in that order.
		/// </summary>
		private Readme_Tooltip()
		{
			// The order of calls here sets each row's index; inserting a row shifts the index of
			// every row after it.
			AddRow("destinationName", ".sectorName.towerNum or .tmap or .sectorName.crdX.crdZ or .lwName or .tsuperscan or .tskid or .skid\n\ntskid and tsuperscan are the only ones available for replikas",
				".nomTerritoire.numTour ou .tmap ou .nomTerritoire.crdX.crdZ ou .nomLG ou .tsuperscan ou .tskid ou .skid\n\ntskid et tsuperscan sont les seules disponibles pour les replikas",
				".nomeSettore.numTorre o .tmap o .nomeSettore.crdX.crdZ o .nomeGL o .tsuperscan o .tskid o .skid\n\ntskid e tsuperscan sono disponibili solamente per le replike",
				".nombreSector.númeroTorre o .tmap o .nombreSector.crdX.crdZ o .nombreGL o .tsuperscan o .tskid o .skid\n\ntskid y tsuperscan son las únicas opciones disponibles en Replikas",
				".nazwaSektora.numWieży lub .tmap .nazwaSektora.crdX.crdZ lub .imięWL lub .tsuperscan lub .tskid lub .skid\n\njedynie tskid i tsuperscan są dostępne w replikach",
				".nomeSetor.numTorre ou .tmap ou .nomeSetor.crdX.crdZ ou .nomeGL ou t.superscan ou .tskid ou .skid\n\ntskid e tsuperscan são os únicos disponíveis para replikas");
			AddRow("towerDestinationName", ".sectorName.towerNum or .tmap or .tsuperscan or .tskid\n\ntskid and tsuperscan are the only ones available for replikas",
				".nomTerritoire.numTour ou .tmap ou .tsuperscan ou .tskid\n\ntskid et tsuperscan sont les seules disponibles pour les replikas",
				".nomeSettore.numTorre o .tmap o .tsuperscan o .tskid\n\ntskid e tsuperscan sono solamente disponibili per le replike",
				".nombreSector.númeroTorre o .tmap o .tsuperscan o .tskid\n\ntskid y tsuperscan son las únicas opciones disponibles en Replikas",
				".nazwaSektora.numWieży lub .tmap lub .tsuperscan lub .tskid\n\njedynie tskid i tsuperscan są dostępne w replikach",
				".nomeSetor.numTorre ou .tmap ou .tsuperscan ou .tskid\n\ntskid e tsuperscan são os únicos disponíveis para replikas");
			AddRow("superscanTargetName", ".sectorName.towerNum or .tmap or .tskid\n\ntskid is the only one available for replikas",
				".nomTerritoire.numTour ou .tmap ou .tskid\n\ntskid est la seule disponible pour les replikas",
				".nomeSettore.numTorre o .tmap o .tskid\n\ntskid è solamente disponibile per le replike",
				".nombreSector.númeroTorre o .tmap o .tskid\n\ntskid es la única opción disponible en Replikas",
				".nazwaSektora.numWieży lub .tmap lub .tskid\n\ntylko tskid jest dostępny w replikach",
				".nomeSetor.numTorre ou .tmap ou .skid\n\ntskid é o único disponível para réplikas");
			AddRow("sector5DestinationName", ".arena or .garage or .bridge or .heart or .elevator",
				".arena ou .garage ou .pont ou .coeur ou .elevator",
				".arena o .garage o .bridge o .heart o .elevator",
				".arena o .garage o .bridge o .heart o .elevator",
				".arena lub .garage lub .bridge lub .heart lub .elevator",
				".arena ou .garage ou .bridge ou .heart ou .elevator");
			AddRow("locationName", "real world locations\n.factory\n.hermitage\n.ishiyama\n.forest\n.kadic\n.powerplant\n.chemicplant",
				"lieux du monde réel\n.usine\n.hermitage\n.ishiyama\n.foret\n.kadic\n.centrale\n.petrochim",
				"posizioni del mondo reale\n.factory\n.hermitage\n.ishiyama\n.forest\n.kadic\n.powerplant\n.chemicplant",
				"lugares del mundo real\n.factory\n.hermitage\n.ishiyama\n.forest\n.kadic\n.powerplant\n.chemicplant",
				"lokacje w świecie rzeczywistym\n.factory\n.hermitage\n.ishiyama\n.forest\n.kadic\n.powerplant\n.chemicplant",
				"locais do mundo real\n.factory\n.hermitage\n.ishiyama\n.forest\n.kadic\n.powerplant\n.chemicplant");
			AddRow("monitorName", "activity monitors\n.telecom\n.powergrid\n.meteor\n.railway\n.bus",
				"moniteurs d'activité\n.telecom\n.reseauelec\n.meteore\n.ferrioviaire\n.autobus",
				"monitor dell'attività\n.telecom\n.powergrid\n.meteor\n.railway\n.bus",
				"monitores de actividad\n.telecom\n.powergrid\n.meteor\n.railway\n.bus",
				"monitory aktywności\n.telecom\n.powergrid\n.meteor\n.railway\n.bus",
				"monitores de atividade\n.telecom\n.powergrid\n.meteor\n.railway\n.bus");
			AddRow("cryptoTargetName", "crypto targets\n.inhib\n.web\n.replika",
				"cibles du cryptosmasher\n.inhib\n.web\n.replika",
				"bersagli del crypto\n.inhib\n.web\n.replika",
				"objetivos del desencryptador\n.inhib\n.web\n.replika",
				"cele deszyfratora\n.inhib\n.web\n.replika",
				"alvos crypto\n.inhib\n.web\n.replika");
			AddRow("lwName", "example: .aelita",
				"exemple: .aelita",
				"esempio: .aelita",
				"ejemplo: .aelita",
				"przykład: .aelita",
				"exemplo: .aelita");
			// Kept under its own ID, separate from monitorName; IDs must stay distinct because
			// lookups return only the first match.
			AddRow("OLDmonitorName", ".spaceforce\n.sismic\n.meteo\n.airforce\n.gravity",
				".spaceforce\n.sismique\n.meteo\n.airforce\n.gravité",
				".spaceforce\n.sismic\n.meteo\n.airforce\n.gravity",
				".spaceforce\n.sismic\n.meteo\n.airforce\n.gravity",
				".spaceforce\n.sismic\n.meteo\n.airforce\n.gravity",
				".spaceforce\n.sismic\n.meteo\n.airforce\n.gravity");
			AddRow("dayFragment", "DF = Day Fragment, a period of time in the agenda (dusk, early morning, morning, afternoon, etc...)",
				"FJ = Fragment de Journée, une période de temps dans l'agenda (coucher de soleil, début de matinée, matinée, après-midi, etc...)",
				"PG = Parte del Giorno, un periodo di tempo nell'agenda (tramonto, primo mattino, mattina, pomeriggio, ecc...)",
				"FD = Fragmento de Día, un periodo de tiempo en la agenda (puesta de sol, mañana temprana, mañana, tarde, etc...)",
				"CD = Część Dnia, okres czasu w terminarzu (wschód słońca, wczesny ranek, poranek, popołudnie itd...)",
				"DF = Fragmento Diários, um período de tempo na agenda (pôr-do-sol, início da manhã, manhã, tarde, etc...)");
			AddRow("glyphcodesInfo", "Find the sequence of glyphcodes to enter in the related book",
				"Trouvez la suite de glyphcodes à entrer dans le livre associé",
				"Trova la sequenza di codici glifo da inserire nel libro appropriato",
				"Encuentra la secuencia de códigos glifo que debes introducir en el libro relacionado",
				"Znajdź poprawną\u00A0sekwencję\u00A0glifkodów do wprowadzenia w odpowiedniej książce",
				"Encontra a sequência dos glifos para inserir no livro relacionado");
            // The columns carry nearly the same text; the table stores each language's string
            // exactly as given, even when several match.
            AddRow("floorNumber", "-2,-1,0,1,2...",
                "-2,-1,0,1,2...",
                "-2,-1,0,1,2...",
				"-2, -1, 0, 1, 2...",
                "-2,-1,0,1,2...",
                "-2,-1,0,1,2...");
		}
	}
}
