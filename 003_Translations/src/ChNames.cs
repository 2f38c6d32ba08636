	/*
	 * Holds a single shared table of rows, each with a string ID and six strings passed as en, fr,
	 * it, es, pl and pt, all filled in by the private constructor. Every AddRow call appends the
	 * ID to rowIDs and a matching Row to Rows, so both lists stay aligned by index. GetRow finds
	 * an ID's position in rowIDs and returns the Row at that same position in Rows. If the ID is
	 * absent, GetRow logs an error and returns null. ClearRows empties both lists together, which
	 * keeps them aligned.
	 */
	using System.Collections.Generic;
	using UnityEngine;

	namespace Translations{

	public sealed class ChNames : DB
	{
		/// <summary>
		/// Parallel to _rowIDs: entry i here is the Row for ID i there. Both lists are public, so
		/// any outside edit must change both lists in the same way, or GetRow will return the wrong
		/// Row.
		/// </summary>
		public List<Row> Rows = new List<Row>();
		public List<string> _rowIDs = new List<string>();
		/// <summary>
		/// The getter hands out the backing list itself, not a copy. Assigning a new list here
		/// without replacing Rows too breaks the index pairing that GetRow relies on.
		/// </summary>
		public List<string> rowIDs { get { return _rowIDs; } set { _rowIDs = value; } }
		/// <summary>
		/// The instance is created once, by the type initializer of NestedDB, which the runtime
		/// runs a single time. Every caller therefore shares the same lists, including any rows
		/// cleared or added later.
		/// </summary>
		public static ChNames Instance { get { return NestedDB.instance; } }

		/// <summary>
		/// No access modifier makes this constructor private, so NestedDB is the only place that
		/// builds the table. Rows are kept in call order and are not sorted, and lookups scan them
		/// in that order.
		/// </summary>
		ChNames()
		{
			AddRow("ch_00", "Xanapocalypse" , "Xanapocalypse" , "Xanapocalisse" , "Xanapocalipsis" , "Xanapokalipsa" , "Xanapocalipse");
			AddRow("ch_01", "Jeremy Awakens" , "Le Réveil de Jérémie" , "Il Risveglio di Jeremy" , "El Despertar de Jeremy" , "Jeremy się budzi" , "O Despertar de Jeremy");
			AddRow("ch_02", "Second Chance" , "Deuxième Chance" , "Seconda Chance" , "Segunda Oportunidad" , "Druga szansa" , "Segunda Oportunidade");
			AddRow("ch_03", "Fighting Spirits" , "Esprits Combattants" , "Spiriti Combattenti" , "Espíritus Luchadores" , "Duchy walki" , "Espíritos Combatentes");
			AddRow("ch_04", "Ikigai" , "Ikigai" , "Ikigai" , "Ikigai" , "Ikigai" , "Ikigai");
			AddRow("ch_05old", "The Guardian Angel" , "L'Ange Gardien" , "L'Angelo Custode" , "El Ángel Guardián" , "Anioł Stróż" , "O Anjo da Guarda");
			AddRow("ch_05", "Wild Creatures" , "Créatures Sauvages" , "Creature Selvagge" , "Criaturas Salvajes" , "Dzikie stworzenia" , "Criaturas Selvagens");
			AddRow("ch_06", "A World Without Me" , "Un Monde Sans Moi" , "Un Mondo senza di Me" , "Un mundo sin mi" , "Świat beze mnie" , "Um Mundo Sem Mim");
			AddRow("ch_07", "The In Between" , "L'Entre-Deux" , "L'intervallo" , "El intermedio" , "Pomiędzy" , "O Intervalo");
			AddRow("ch_08", "The Network King" , "Le Roi du Réseau" , "Il Re della Rete" , "El Rey de la Red" , "Król sieci" , "O Rei da Rede");
			AddRow("ch_09", "What's left of it?" , "Qu'en reste-t-il ?" , "Che cosa ne resta?" , "¿Qué queda de ello?" , "Co pozostało?" , "O que resta dele?");
			// Empty strings and "-" are stored exactly as given; nothing in this class treats
			// either value as missing or substitutes another column.
			AddRow("ch_10", "Hermitage" , "Hermitage" , "Hermitage" , "Hermita" , "Pustelnia" , "");
			AddRow("ch_11", "The Protector" , "Le Protecteur" , "Il Protettore" , "El Protector" , "Obrońca" , "");
			AddRow("ch_12", "Fondamental Constant" , "Constante Fondamentale" , "-" , "-" , "-" , "-");
			AddRow("ch_13", "Grey Matter" , "Matière Grise" , "Materia Grigia" , "Materia Gris" , "Szare komórki" , "Massa Cinzenta");
			AddRow("ch_14", "Cold War" , "Guerre Froide" , "Guerra Fredda" , "Guerra Fría" , "Zimna wojna" , "");
			AddRow("ch_15", "Fujiwara" , "Fujiwara" , "" , "" , "" , "");
			AddRow("ch_16", "Deadly Contact" , "Contact Mortel" , "" , "" , "" , "");
			AddRow("ch_17", "Trinity" , "Trinité" , "" , "" , "" , "");
			AddRow("ch_18", "The flashback machine" , "La machine à flashbacks" , "" , "" , "" , "");
			AddRow("ch_19", "A World Without You" , "Un Monde Sans Toi" , "Un Mondo senza di Te" , "Un Mundo sin Ti" , "Świat bez ciebie" , "Um Mundo Sem Ti");
			AddRow("ch_20", "New Season" , "Nouvelle saison" , "-" , "-" , "-" , "-");
			AddRow("ch_21", "Confrontations" , "Confrontations" , "-" , "-" , "-" , "-");
			AddRow("ch_22", "The accident" , "L'accident" , "-" , "-" , "-" , "-");
			AddRow("ch_23", "Vacation Homework" , "Devoirs de Vacances" , "Compiti delle Vacanze" , "Deberes de Vacaciones" , "Wakacyjna praca domowa" , "Trabalho de Férias");
			AddRow("ch_24", "Consequences" , "Conséquences" , "-" , "-" , "-" , "-");
			AddRow("ch_25", "Perfect Clone" , "Un Clone Parfait" , "-" , "-" , "-" , "-");
			AddRow("ch_26", "Days of Tomorrow" , "Les Jours de Demain" , "Giorni di domani" , "Días del Mañana" , "Dni jutra" , "Dias do Amanhã");
			AddRow("ch_27", "Past Future" , "Futur passé" , "Futuro Passato" , "Futuro pasado" , "Przeszła przyszłość" , "");
			AddRow("ch_28", "Days of Yesterday" , "Les Jours d'Hier" , "Giorni di ieri" , "Días del Ayer" , "Dni wczorajsze" , "Dias de Ontem");
			AddRow("ch_29", "Chapter 29" , "" , "-" , "-" , "-" , "-");
			AddRow("ch_30", "Chapter 30" , "" , "" , "" , "" , "");
			AddRow("ch_31", "Chapter 31" , "" , "-" , "-" , "-" , "-");
			AddRow("ch_32", "Chapter 32" , "" , "" , "" , "" , "");
			AddRow("ch_33", "Chapter 33" , "" , "" , "" , "" , "");
			AddRow("ch_34", "Chapter 34" , "" , "" , "" , "" , "");
			AddRow("ch_35", "Epilogue" , "Epilogue" , "" , "Eplílogo" , "" , "");
			AddRow("ch_50", "OrangeRoom" , "" , "" , "" , "" , "");
			AddRow("ch_51", "SimoneRoom" , "" , "" , "" , "" , "");
			AddRow("ch_52", "RedRoom" , "" , "" , "" , "" , "");
			AddRow("ch_53", "GoldenRoom" , "" , "" , "" , "" , "");
			AddRow("ch_54", "NeuralRoom" , "" , "" , "" , "" , "");
			AddRow("ch_60", "The Geneva Initiative" , "L'Initiative de Genève" , "L'iniziativa di Ginevra" , "La Iniciativa de Génova" , "Inicjatywa genewska" , "A Iniciativa de Genebra");
			AddRow("ch_61", "Visionary Minds" , "Esprits Visionnaires" , "Menti Visionarie" , "Mentes Visionarias" , "Wizjonerskie umysły" , "Mentes Visionárias");
			AddRow("ch_62", "Isotopia" , "Isotopia" , "Isotopia" , "Isotopía" , "Izotopia" , "Isotopia");
			AddRow("ch_63", "Psychotopia" , "Psychotopia" , "Psicopatia" , "Psicotopía" , "Psychotopia" , "Psicopatia");
			AddRow("ch_64", "Never Gonna Give You Up" , "Never Gonna Give You Up" , "" , "" , "" , "");
			AddRow("ch_90", "Nova's Room" , "Nova's Room" , "-" , "-" , "-" , "-");
			AddRow("ch_91", "Orin's Room" , "Orin's Room" , "-" , "-" , "-" , "-");
			AddRow("ch_92", "Donator's Room" , "Donator's Room" , "-" , "-" , "-" , "-");
			AddRow("OLD_1", "Slice of Life" , "Tranche de Vie" , "Sfumature della Vita" , "Recuentos de la Vida" , "Okruchy życia" , "Pedaço de Vida");
			AddRow("OLD_2", "The Forgotten Warriors" , "Les Guerriers Oubliés" , "I Guerrieri Dimenticati" , "Los Guerreros Olvidados" , "Zapomniani wojownicy" , "Os Guerreiros Esquecidos");
			AddRow("OLD_3", "Code: Alive" , "Code: Vivant" , "Codice: Vivo" , "Código: Vivo" , "Kod: Życie" , "Código: Vivo");
			AddRow("OLD_4", "A Ghost Story" , "Une Histoire de Fantômes" , "-" , "-" , "-" , "-");
			AddRow("OLD_5", "Melancholia" , "Melancholia" , "Melancholia" , "Melancholia" , "Melancholia" , "Melancolia");
			AddRow("OLD_6", "Rebirth" , "Renaissance" , "Rinascita" , "Renacer" , "Odrodzenie" , "Renascer");
			AddRow("OLD_7", "Fight to the Finish" , "Contre Attaque" , "L'ultima battaglia " , "Luchar hasta el Final" , "Walka aż do Końca" , "Lutar até ao final");
			AddRow("OLD_10", "Afterimage" , "Image Rémanente" , "Immagine Residua" , "Imagen residual" , "Powidok" , "Imagem Residual");
			AddRow("ch_19old", "A Jump to the Past" , "Un Saut vers le Passé" , "Un Salto nel Passato" , "Un Salto al Pasado" , "Skok w przeszłość" , "Um Salto ao Passado");
			AddRow("CH03_OLD", "Strokes of Genius" , "Traits de Génie" , "Colpi di Genio" , "Rasgos de Genio" , "Przebłysk geniuszu" , "Traços de Génio");
			AddRow("ch_LAR", "Last Room" , "Last Room" , "-" , "-" , "-" , "-");
			AddRow("ch_TER", "Test Room" , "Test Room" , "-" , "-" , "-" , "-");
		}
		
		/// <summary>
		/// Once cleared, every GetRow call logs an error and returns null until AddRow is called
		/// again. The constructor does not run a second time on the shared instance, so the
		/// original rows do not come back.
		/// </summary>
		public void ClearRows()
		{
			rowIDs.Clear();
			Rows.Clear();
		}
		
		/// <summary>
		/// Holder class whose static field builds the single ChNames; it is reached only through
		/// Instance.
		/// </summary>
		private class NestedDB { internal static readonly ChNames instance = new ChNames(); }
		
		/// <summary>
		/// No duplicate check is made. A repeated ID is appended again, but GetRow always resolves
		/// to its first occurrence.
		/// </summary>
		public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
		{
			rowIDs.Add(ID);
			Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}
		
		/// <summary>
		/// Returns the Row for an exact, case-sensitive ID match. For example, "ch_05" sits at
		/// index 6 (ch_00 to ch_04 are 0 to 4, ch_05old is 5), so Rows[6] is returned, while
		/// "CH_05" is not found.
		/// </summary>
		public Row GetRow(string in_RowString)
		{
			Row rowIDFound = null;
			// Contains and IndexOf each scan the list linearly, so a hit walks the list twice.
			if (!rowIDs.Contains(in_RowString)){
				// The error goes to the Unity log and no exception is thrown, so callers must
				// check for the null result themselves.
				Debug.LogError("\"" + in_RowString + "\" is not a member of the \"ChNames\" IDs enumeration.");
				return rowIDFound;
			}
			rowIDFound = Rows[rowIDs.IndexOf(in_RowString)];
			return rowIDFound;
		}
	}
	}
