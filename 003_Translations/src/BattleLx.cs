/*
 * Holds the battle texts as an in-memory table keyed by string ID, where each ID has one Row
 * carrying six language strings. The private constructor fills the table by calling AddRow once
 * per entry, and the static Instance property is the only way to reach it. Instance reads a field
 * of the nested NestedDB class, so the constructor runs once and every caller shares the same
 * table. Rows and rowIDs are parallel lists: AddRow appends to both, ClearRows empties both, and
 * GetRow finds an ID's position in rowIDs and reads the Row at that same position in Rows. An
 * unknown ID is reported through Unity's Debug.LogError and yields null instead of an exception.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Translations {
	/// <summary>
	/// Sealed, with a private constructor, so no subclass or outside instance can exist and all
	/// reads go through the one object built for Instance.
	/// </summary>
	public sealed class BattleLx : DB {
		/// <summary>
		/// Entry i is the Row for the ID at index i of rowIDs. The list is public, so code outside
		/// this class can change it; any insert or remove made directly here must be made at the
		/// same index in rowIDs, or GetRow will pair IDs with the wrong rows.
		/// </summary>
		public List<Row> Rows = new List<Row>();
		/// <summary>
		/// Backing list for rowIDs. It is public as well, so this field and the property refer to
		/// the same list object unless the setter swaps it.
		/// </summary>
		public List<string> _rowIDs = new List<string>();

		/// <summary>
		/// Every method in this class reaches the ID list through this property rather than through
		/// the field.
		/// </summary>
		public List<string> rowIDs {
			get {
				return _rowIDs;
			}
			// Replaces the whole ID list and leaves Rows untouched. The new list must have the
			// same length and order as Rows. For example, if "cocoon" is placed first in the new
			// list, GetRow("cocoon") returns Rows[0], which holds the "dodge" texts.
			set {
				_rowIDs = value;
			}
		}

		/// <summary>
		/// Appends one entry at the end of both lists, so an entry's index is the order in which it
		/// was added. No duplicate check is made. The six texts are passed on in the parameter
		/// order en, fr, it, es, pl, pt, and every call in the constructor follows that order.
		/// </summary>
		public void AddRow (string ID, string en, string fr, string it, string es, string pl, string pt) {
			// The ID goes in first. If the Row constructor then throws, rowIDs is left one entry
			// longer than Rows, and every later entry is paired off by one.
			rowIDs.Add (ID);
			// The ID is passed to the Row as well as kept in rowIDs, so the lookup key and the row
			// carry the same string.
			Rows.Add (new Row (ID, en, fr, it, es, pl, pt));
		}

		/// <summary>
		/// Empties both lists together, which keeps them aligned at length zero. The constructor
		/// runs only once per Instance, so the built-in entries do not come back on their own.
		/// Until AddRow is called again, every GetRow call logs an error and returns null.
		/// </summary>
		public void ClearRows () {
			rowIDs.Clear ();
			Rows.Clear ();
		}

		/// <summary>
		/// Resolves an ID to its Row using two linear scans of rowIDs, Contains and then IndexOf.
		/// Matching uses the default string comparison, which is ordinal and case-sensitive, so
		/// "Dodge" is not found even though "dodge" is.
		/// </summary>
		public Row GetRow (string in_RowString) {
			// Starts as null so the not-found branch can return it unchanged.
			Row row = null;
			// This check comes first because IndexOf returns -1 for a missing ID, and Rows[-1]
			// would throw ArgumentOutOfRangeException. The check turns that case into a logged
			// error and a null result.
			if (!rowIDs.Contains (in_RowString)) {
				// The requested ID appears in the message inside double quotes. A null ID is
				// concatenated as empty text, so the message then shows an empty pair of quotes.
				Debug.LogError ("\"" + in_RowString + "\" is not a member of the \"BattleLx\" IDs enumeration.");
				// Callers get null here and must check for it before reading any text from the
				// row.
				return row;
			}
			// IndexOf returns the first matching position, so when an ID was added twice the
			// earlier row wins. "glowingTail" is added once with "tail starts to emit light..."
			// and again later with "glowing tail". GetRow("glowingTail") always returns the first
			// of these, while the second stays in Rows at a later index.
			row = Rows[rowIDs.IndexOf (in_RowString)];
			// The Row is returned as the same object stored in Rows, so changes a caller makes to
			// it would be seen by every later lookup.
			return row;
		}

		/// <summary>
		/// Private, and invoked only through NestedDB, so it runs once per shared table. Entries
		/// are appended in call order, so moving a call changes the entry's index in both lists but
		/// not its lookup, which goes by ID.
		/// </summary>
		private BattleLx () {
			// This first entry sits at index 0 of both lists. Names and descriptions are separate
			// entries: "dodge" and "dodgeDESCR" are two IDs with two rows, and each is fetched by
			// its full string.
			AddRow ("dodge", "dodge", "esquiver", "schivata", "esquivar", "unik", "esquivar");
			AddRow ("dodgeDESCR", "try to avoid next enemy attack", "essaye d'esquiver la prochaine attaque ennemie", "prova a schivare il prossimo attacco del nemico", "intentar esquivar el próximo ataque del enemigo", "spróbuj uniknąć następnego ataku przeciwnika", "tentar esquivar do próximo ataque inimigo");
			AddRow ("cocoon", "cocoon", "cocon", "bozzolo", "coraza", "kokon", "casulo");
			AddRow ("cocoonDESCR", "create a protective cocoon", "créé un cocon protecteur", "crea un bozzolo protettivo", "crear una coraza protectora", "stwórz ochronny kokon", "Criar casulo de proteção");
			
			//DAMAGES
			AddRow ("basicAttack_name", "normal attack", "attaque normale", "attacco di base", "ataque normal", "normalny atak", "ataque normal");
			AddRow ("strongAttack_name", "powerful attack", "attaque puissante", "attacco potente", "ataque potente", "mocny atak", "ataque poderoso");
			AddRow ("massiveAttack_name", "massive attack", "attaque massive", "attacco massiccio", "ataque masivo", "potężny atak", "ataque massivo");
			AddRow ("basicAttackDESCR", "normal damages on one enemy", "dégâts normaux sur un ennemi", "danni normali a un nemico", "daño normal a un enemigo",  "normalne obrażenia na jednym przeciwniku", "dano normal a um inimigo");
			AddRow ("strongAttackDESCR", "high damages on one enemy", "dégâts élevés sur un ennemi", "danni elevati a un nemico", "grandes daños a un enemigo", "wysokie obrażenia na jednym przeciwniku", "dano alto a um inimigo");
			AddRow ("massiveAttackDESCR", "normal damages on each enemy", "dégâts normaux sur tout les ennemis", "danno normale a ogni nemico", "daño normal en cada enemigo", "normalne obrażenia rozdzielone na każdego z przeciwników", "dano normal em cada inimigo");

            //AelitaAttackN°0
            AddRow("basicAttack_aelita", "energy field", "champ de force", "campo energetico", "campo de energía", "pole energii", "campo de força");
			// Hero-specific attacks use the base key plus a suffix, as in "basicAttack_aelita" and
			// "massive_aelita". These are entries of their own, not variants that GetRow derives
			// from "basicAttack_name".
			AddRow("massive_aelita", "angelic strikes", "frappe angélique", "colpo angelico", "golpes angelicales", "anielskie skrzydła", "golpes angelicais");
			
			//AelitaTimeCodeN°1
			AddRow ("creativity", "creativity", "synthétisation", "sintetizzazione", "sintetización", "kreatywność", "criatividade");
			// This class reads no number out of any text. The 10 here is only characters in each
			// of the six strings, so a change in wording has to be made in every language by hand.
			AddRow ("creativityDESCR", "makes it immune to damages and gives back 10 HP", "rend insensible aux dégâts et rend 10 PV", "rende immune ai danni e guadagna 10 PV", "se hace inmune y recupera 10 PS", "czyni odpornym na ataki i przywraca 10 HP", "fica imune a danos e recupera 10 PV");
			
			//OdD'sAttackN°2
			AddRow ("basicAttack_odd", "laser arrow", "flèche laser", "colpo laser", "flecha láser", "laserowa strzała", "flecha laser");
			// Like every entry, this row takes exactly six texts, and the table has no fallback
			// language. If a text is missing, the row has to be given an empty string in that
			// position.
			AddRow ("massive_odd", "long burst", "tir en rafale", "serie di colpi laser", "ráfaga flechas", "seria strzał", "rajada longa");
			
			//OdD'sAttackN°4
			AddRow ("purpleShield", "shield", "bouclier", "scudo", "escudo", "tarcza", "escudo");
			// A description text may include punctuation and apostrophes directly, because the
			// strings are ordinary C# literals and only double quotes and backslashes would need
			// escaping.
			AddRow ("purpleShieldDESCR", "for any damage received, half of it is send back to the opponent", "pour tout dégât reçu, la moitié est renvoyée à l'adversaire", "per ogni danno ricevuto, la metà è restituito al mittente", "devuelve al oponente la mitad del daño recibido", "połowa otrzymanych obrażeń rani również przeciwnika", "devolve ao oponente metade do dano recebido");
			
			//OdD'sTimeCodeN°5
			AddRow ("futureFlash", "future flash", "flash de prémonition", "flash futuro", "flash futuro", "wizja przyszłości", "visão futura");
			
			//UlrichAttackN°6
			AddRow ("basicAttack_ulrich", "impact", "impact", "impatto", "impacto", "uderzenie", "impacto");
			// "massive_ulrich" is matched only by its exact ID. Its texts need not share any
			// wording with the other "massive_" rows.
			AddRow ("massive_ulrich", "triplicate", "triplicata", "triplicazione", "triplicar", "triplikacja", "triplicar");
			
			//UlrichTimeCodeN°7
			AddRow ("triangulate", "triangulate", "triangulaire", "triangolarizzazione", "triangular", "triangulacja", "triangular");
			// The turn count in this text is plain characters in each of the six strings, just
			// like the hit points mentioned earlier.
			AddRow ("triangulateDESCR", "paralyze enemy for next 2 turns", "paralyse l'ennemi pour les 2 prochains tours", "paralizza il nemico per i prossimi 2 turni", "paraliza un enemigo durante los 2 próximos turnos", "sparaliżuj przeciwnika na kolejne 2 tury", "paralisar inimigo pelos próximos 2 turnos");
			
			//YumiAttackN°8
			AddRow ("basicAttack_yumi", "fans", "éventails", "ventaglio", "abanicos", "wachlarze", "leques");
			// Entries for different characters are kept in separate ID families only by naming.
			// GetRow treats every ID on its own.
			AddRow ("massive_yumi", "telekinesis", "télékinésie", "telecinesi", "telequinesis", "telekineza", "telequinesia");
			
			//YumiTimeCodeN°9
			AddRow ("teamEffort", "team effort", "effort d'équipe", "supporto team", "apoyo de equipo", "wsparcie drużyny", "apoio da equipa");
			// The description shows the same figure in every language, so a change to the figure
			// needs six edits in this call.
			AddRow ("teamEffortDESCR", "gives back 2 AP to all others lyokowarriors in battle", "redonne 2 PA à tous les autres Lyokoguerriers dans le combat", "restituisce 2 PA a tutti gli altri guerrieri lyoko in battaglia", "devuelve 2 PA a todos los Guerreros de Lyoko en combate", "przywraca 2 PA wszystkim pozostałym Wojownikom Lyoko w walce", "devolve 2 PA a todos os outros Guerreiros de Lyoko em batalha");
			
			//WilliamAttackN°10
			AddRow ("basicAttack_william", "charge", "charge", "carica", "carga", "szarża", "carregar");
			// Adding an entry anywhere in this constructor shifts the indexes of all later
			// entries. This is harmless because GetRow recomputes the index from the ID on every
			// call.
			AddRow ("massive_william", "shockwave", "onde de choc", "onda shock", "onda de choque", "fala uderzeniowa", "onda de choque");
			
			//WilliamTimeCodeN°11
			AddRow ("blindness", "blindness", "aveuglement", "cecità", "cegar", "oślepienie", "cegueira");
			// The languages do not all say the same thing here: several mention one turn, while
			// the English text does not. Each position is stored and returned exactly as written.
			AddRow ("blindnessDESCR", "minimal damages on all enemies and reduce their attack power", "dégats légers sur tous les ennemis et réduit leur attaque", "danno minimo a tutti i nemici e riduce il loro attacco per 1 turno", "causa daños leves a todos los enemigos y les reduce su ataque durante un turno", "zadaje lekkie obrażenia wszystkim przeciwnikom i zmniejsza ilość zadawanych przez nich obrażeń przez jedną turę", "dano mínimo em todos os inimigos e reduz o seu poder de ataque por 1 turno");

            //KankrelatAttackN°13
            AddRow("lazerBeam", "lazer shot", "tir laser", "laser", "láser", "strzał z lasera", "laser");
			
			//KankrelatTimeCode
			AddRow("lazer", "lazer shot", "tir laser", "laser", "láser", "strzał z lasera", "laser");
			// "lazerBeam" and "lazer" just above carry identical texts under two different IDs.
			// Rows are matched only by ID, so identical wording causes no conflict, and editing
			// one of those rows leaves the other unchanged.
			AddRow("ventralLazer", "ventral lazer", "laser ventral", "laser addominale", "láser ventral", "laser z korpusu", "laser abdominal");
			
			//KrabeAttackN°12
			AddRow ("massive_krabe", "multi lazer", "rafale de tirs", "serie di laser", "ráfaga láser", "multilaser", "rajada de laser");
			
			//KrabeTimeCodeN°13
			AddRow ("strongLazer", "concentrated fire", "tir concentré", "fuoco concentrato", "láser cargado", "skoncentrowany ogień", "disparo concentrado");
			
			//KankrelatAttackN°15
			AddRow ("massive_kankrelat", "multiple lazer", "tir multiple", "laser multiplo", "láser múltiple", "wielokrotny laser", "laser múltiplo");
			
			//KankrelatTimeCodeN°16
			AddRow ("acid", "jet acid", "jet d'acide", "acido", "ácido", "kwas", "ácido");
			// Several enemy attacks are grouped under the preceding comment, but grouping has no
			// effect on lookup; only the ID string matters.
			AddRow ("fireRings", "fire rings", "anneaux de feu", "anello di fuoco", "anillos de fuego", "ogniste pierścienie", "anéis de fogo");
			// The English text and the ID differ in wording, and lookups always use the ID.
			AddRow ("freezingRay", "ice shot", "laser glaçant", "raggio gelante", "rayo congelador", "lodowy promień", "raio de gelo");
			
			//TarentuleAttackN°17
			AddRow ("basicAttack_tarentule", "double shot", "double tir", "doppio colpo", "disparo doble", "podwójny strzał", "disparo duplo");
			// Repeats the texts of "massive_krabe", and "massive_rampant" below repeats them
			// again. Each is its own row, so a change in one does not reach the others.
			AddRow ("massive_tarentule", "multi lazer", "rafale de tirs", "serie di laser", "ráfaga láser", "multilaser", "rajada de laser");
			
			//TarentuleTimeCode
			AddRow ("floatingMines", "floating mines", "mines flottantes", "mine fluttuanti", "minas flotantes", "latające miny", "minas voadoras");
			
			//RampantAttackN°18
			AddRow ("massive_rampant", "multi lazer", "rafale de tirs", "serie di laser", "ráfaga láser", "multilaser", "rajada de laser");
			
			//PoussifAttackN°19
			AddRow ("pounding", "pounding", "martèlement", "martellamento", "porrazo", "łomotanie", "martelamento");
			// Entries in this group have no "DESCR" companions, so asking for, say, "squashDESCR"
			// logs an error and returns null.
			AddRow ("squash", "squashing", "écrasement", "schiacciamento", "aplastar", "zgniatanie", "esmagamento");
			// Each language position is free text. The Portuguese text here is not a word-for-word
			// match of the others, and nothing checks that the languages agree.
			AddRow ("swipe", "swipe", "balayage", "trascinamento", "barrido", "zepchnięcie", "pancada forte");
			
			//PoussifTimeCode
			AddRow ("shellReconstruction", "shell(regenerate)", "carapace(régénère)", "scudo(rigenerazione)", "escudo (regeneración)", "powłoka(regeneracja)", "carapaça(regeneração)");
			
			//TaldalorAttackN°21
			AddRow ("basicAttack_taldalor", "", "", "", "", "", "");
			// An all-empty entry still counts as a member. GetRow returns its row without logging
			// anything, and every text in it is empty.
			AddRow ("puissante_taldalor", "", "", "", "", "", "");
			// Like the two entries above, this ID is registered so that lookups succeed, but its
			// texts are empty.
			AddRow ("massive_taldalor", "", "", "", "", "", "");
			
			//TaldalorTimeCodeN°22
			AddRow ("regain", "regain", "regain", "rigenerazione", "recuperar", "odzyskaj", "recuperar");
			// The name "regain" has texts, but its description row is empty in every language.
			// Looking it up succeeds and yields empty strings rather than null.
			AddRow ("regainDESCR", "", "", "", "", "", "");
			
			//ScyphozoaAttack
			AddRow ("whip", "whip", "fouet", "frustata", "latigazo", "macka", "chicotear");
			// The parenthesised part is ordinary text inside each translation. No field in the row
			// separates it out.
			AddRow ("whipDESCR", "basic attack (low damages)", "attaque basique (dégats faibles)", "attacco di base (pochi danni)", "ataque básico (daños pequeños)", "atak podstawowy (niskie obrażenia)", "ataque básico (danos pequenos)");
			// Capitalisation varies between languages (the Italian text starts with a capital
			// here). The stored strings are returned as written.
			AddRow ("supersmokeOnAelita", "supersmoke nest", "voile de supersmoke", "Superfumo", "cama de superhumo", "klatka z superdymu", "superfumo");
			AddRow ("summonBlackManta", "summon", "invocation", "invocazione", "invocación", "wezwij", "invocação");
			// The Italian text ends with a trailing space, which is kept in the stored string.
			AddRow ("donotAttackAelitaAndDefendXanaW", "support", "soutien", "supporto ", "apoyo", "wspieraj", "apoio");
			// IDs can be long and mixed-case, and they must be matched exactly, including case,
			// for GetRow to find them.
			AddRow ("scyphozoaTryXanafie", "xanafie", "xanatification", "xanificazione", "xanificación", "xanafikuj", "xanificar");
			AddRow ("scyphozoaTrySteal", "steal dna", "vol adn", "furto del dna", "robo de adn", "kradnij dna", "roubar adn");
			// French and English share the same word here, but each language position is still
			// passed separately.
			AddRow ("sacrifice", "sacrifice", "sacrifice", "sacrificio", "sacrificio", "poświęć", "sacrifício");
			// The sacrifice rule in this text is described the same way in all six strings; keep
			// them consistent when editing.
			AddRow ("sacrificeDESCR", "sacrifice the lyokowarrior to give 2 turns to another", "sacrifie le lyokoguerrier pour donner 2 tours à un autre", "sacrifica un guerriero lyoko per dare 2 turni a un altro", "sacrifica un Guerrero de Lyoko para darle 2 turnos a otro", "poświęć jednego wojownika lyoko, aby dać innemu 2 tury więcej", "sacrifica um Guerreiro de Lyoko para dar 2 turnos a outro");

            //ComboEffort
            AddRow ("comboUltime", "ultimate combo", "combo ultime", "combo finale", "combo final", "ostateczne combo", "combo supremo");
			// The same word is given in all six positions, because every entry must supply each
			// language even when the text does not change.
			AddRow ("comboMenu", "combo", "combo", "combo", "combo", "combo", "combo");
			
			//FleeBattle
			AddRow ("fleeBattleAelita", "flee", "fuite", "fuga", "huida", "uciekaj", "fugir");
			// The Italian text uses the feminine form "Sola", and the Spanish text uses "Sola" as
			// well.
			AddRow ("fleeBattleAelitaDESCR", "Conditions: Alone in sector. Remove all the AP left.", "Conditions: Seule sur le territoire. Enlève tout les AP restants.", "Condizioni: Sola nel territorio. Rimuove tutti i PA restanti.", "Condiciones: Sola en el sector. Quita todos los PA restantes.", "Wymagania: Sam w sektorze. Wykorzystuje wszystkie pozostałe PA.", "Condições: Sozinho no setor. Remove todo os PA restantes.");
			// This is a separate ID from "fleeBattleAelita" above; the two share no row even
			// though their names overlap.
			AddRow ("fleeBattle", "flee intermediate", "fuite intermédiaire", "fuga intermediaria", "huida intermediaria", "przejściowa ucieczka", "fugir intermediário");
			// The Italian and Portuguese texts are built by concatenating with the char '"', so
			// the Italian string reads: stato "devirt. mortale". Only the French text contains
			// "\n", so only that language gets a line break.
			AddRow ("fleeBattleDESCR", "Conditions: Alone in sector with 'deadly devirt' status. Empty all the AP left.", "Conditions: Seul.e sur le territoire avec le statut 'dévirtualisation mortelle'.\nVide tout les AP restants.", "Condizioni: Solo/a nel territorio con lo stato "+'"'+"devirt. mortale"+'"'+". Rimuove tutti i PA restanti.", "Condiciones: Solo/a en el sector con desvirt. mortal. Quita todos los PA restantes.", "Wymagania: Sam w sektorze, ze statusem 'śmiertelna dewirtualizacja'. Wykorzystuje wszystkie pozostałe PA.", "Condições: Sozinho no setor com estado "+'"'+"devirt mortal"+'"'+". Remove todos os PA restantes.");

            //ComboActions
            AddRow ("comboUltimeDESCR", "one monster type attack - with an ally", "attaque sur un type de monstre - avec un allié", "attacco su un tipo mostro - richiesto alleato", "ataque a los monstruos de un tipo - con un aliado", "typ ataku na jednego potwora - z towarzyszem", "ataca todos os monstros de um tipo - precisas de dois GL");
			// The tokens [X], [X2] and [X3] are stored literally in every language. GetRow returns
			// them unreplaced, and they must appear in each translation in the same bracketed
			// form.
			AddRow ("strongCombo", "strong attack of [X] + [X2] against [X3]", "attaque puissante de [X] + [X2] contre [X3]", "attacco potente su [X] + [X2] contro [X3]", "ataque fuerte de [X] + [X2] contra [X3]", "silny atak [X] + [X2] przeciwko [X3]", "ataque forte de [X] + [X2] contra [X3]");
			// The [X] token sits in a different place in each language (before "killer", after
			// "tueur de"), so whatever fills it must work with each language's word order.
			AddRow ("monsterKiller", "[X] killer", "tueur de [X]", "vincitore su [X]", "gana a [X]", "zabójca [X]", "matador de [X]");
			// This is a standalone prompt text with no "DESCR" companion.
			AddRow ("chooseTarget", "choose a target", "choisissez une cible", "scegli un bersaglio", "escoge un objetivo", "wybierz cel", "escolhe um alvo");
			
			//LWUpgrades
			AddRow ("extraDamages", "extra damages", "extra dommages", "danni extra", "daños extra", "dodatkowe obrażenia", "danos extra");
			// [LWNAME] is kept as literal text in all six strings. The factor x1.5 is also just
			// text here and is not used by this class.
			AddRow ("extraDamagesFlyingEnemies", "[LWNAME]: advantage against flying enemies (damages x1.5)", "[LWNAME]: avantage contre les monstres volants (dommages x1.5)", "[LWNAME]: vantaggio contro i nemici volanti (danno x1.5)", "[LWNAME]: ventaja contra enemigos voladores (daños x1.5)", "[LWNAME]: przewaga nad latającymi przeciwnikami (obrażenia x1.5)", "[LWNAME]: vantagem contra inimigos voadores (danos x1.5)");
			// Same template as the entry above. Both rows must keep the [LWNAME] token spelled
			// exactly the same way in every language.
			AddRow ("extraDamagesGroundEnemies", "[LWNAME]: advantage against enemies at ground level (damages x1.5)", "[LWNAME]: avantage contre les monstres au sol (dommages x1.5)", "[LWNAME]: vantaggio contro i nemici sul suolo (danno x1.5)", "[LWNAME]: ventaja contra enemigos a nivel de suelo (daños x1.5)", "[LWNAME]: przewaga nad przeciwnikami na gruncie (obrażenia x1.5)", "[LWNAME]: vantagem contra inimigos a nível terrestre (danos x1.5)");
			
			 //EnemiesActions
            AddRow("verticalLazer", "vertical shot", "tir vertical", "colpo verticale", "disparo vertical", "strzał pionowy", "disparo vertical");
			// The vertical and horizontal shot entries are separate IDs with distinct texts.
			AddRow("horizontalLazer", "horizontal shot", "tir horizontal", "colpo orizzontale", "disparo horizontal", "strzał poziomy", "disparo horizontal");
			
			// The trailing "..." is part of each stored string.
			AddRow("concentratingLaser", "concentrate lazer...", "concentre le laser...", "laser concentrato...", "concentrar láser...", "skupianie lasera...", "concentrar laser...");
			// "rotateHeadL" and "rotateHeadR" have identical texts in every language. Either ID
			// returns its own row with the same wording.
			AddRow("rotateHeadL", "rotating head...", "pivote la tête...", "girando la testa...", "girando cabeza...", "obracanie głowy...", "rodando a cabeça...");
			// A separate entry from "rotateHeadL", although the texts match exactly.
			AddRow("rotateHeadR", "rotating head...", "pivote la tête...", "girando la testa...", "girando cabeza...", "obracanie głowy...", "rodando a cabeça...");
			// The wording differs by language in grammatical person (the French text reads
			// "prends"). Each string is returned unchanged.
			AddRow("takingPosition", "taking position...", "prends position...", "prendendo posizione...", "yendo a posición...", "zajmowanie pozycji...", "posicionando-se...");
			// Like its neighbours, this text ends in "..." in every language.
			AddRow("gathering", "gathering...", "se rassemble...", "riassemblandosi...", "reuniéndose...", "grupowanie się...", "agrupando...");
			// This is the first "glowingTail" entry, which GetRow returns for that ID because
			// IndexOf stops at the earliest match.
			AddRow("glowingTail", "tail starts to emit light...", "la queue se met à briller...", "la coda inizia a illuminarsi...", "cola comienza a emitir luz...", "rozświetlanie ogona...", "cauda começa a emitir luz...");
			// A separate ID from "glowingTail". It is looked up by its own full string.
			AddRow("glowingBelly", "belly starts to emit light...", "le ventre se met à briller...", "la pancia inizia a illuminarsi...", "barriga empieza a emitir luz...", "rozświetlanie brzucha...", "barriga começa a emitir luz...");
			
			//ActionBattle
			AddRow("reflectedDamages", "reflected damages", "dommages réfléchis", "danni riflessi", "daños reflejados", "odbite obrażenia", "danos refletidos");
			// Names a reflected effect in parallel with "reflectedDamages" above; the two are
			// unrelated rows for lookup.
			AddRow("reflectedElectrocution", "reflected electrocution", "electrocution réfléchie", "scossa riflessa", "electrocución reflejada", "odbite porażenia", "eletrocussão refletida");
			
			//SkillSELECTION
			AddRow("martialArts", "martial arts", "arts martiaux", "arti marziali", "artes marciales", "sztuki walki", "artes marciais");
			// "kamikaze" differs from "behaviorKamikaze" further down. Since matching is
			// case-sensitive and exact, the two never collide.
			AddRow("kamikaze", "kamikaze", "kamikaze", "kamikaze", "kamikaze", "kamikaze", "kamikaze");
			// The ID and the English text differ ("selfRepair" versus "self heal"). Lookups use
			// only the ID.
			AddRow("selfRepair", "self heal", "auto soin", "autoguarigione", "autocuración", "samoleczenie", "auto cura");
			
			//SkillBattle
			AddRow("piercingLaser", "piercing laser", "laser perçant", "laser penetrante", "láser perforador", "laser przebijający", "laser perfurante");
			// The spellings inside the texts are stored exactly as written, and nothing in this
			// class normalises them.
			AddRow("piercingLaserDESCR", "standart laser, same damages on shield and hull", "laser standart, dégats similaires sur bouclier et coque", "laser standar, stessi danni su scudo e scafo", "láser estándar, daños iguales en escudo y casco", "standardowy laser, podobne obrażenia na tarczy i kadłubie", "laser padrão, danos iguais ao escudo e casco");
			// The name and its "fullChargeDESCR" description are fetched by two separate GetRow
			// calls.
			AddRow("fullCharge", "reinforced charge", "charge renforçée", "carica rinforzata", "carga reforzada", "wzmocniony ładunek", "carga reforçada");
			// This is a short description; there is no length limit enforced on any text.
			AddRow("fullChargeDESCR", "strong hit to hull", "coup puissant contre la coque", "colpo forte allo scafo", "gran golpe a casco", "silne uderzenie w kadłub", "grande golpe ao casco");
			// Like "callingReinforcementDESCR" below, the description follows its name only by
			// convention. Nothing ties the two rows together.
			AddRow("callingReinforcement", "call reinforcement", "appel de renforts", "chiamata di rinforzo", "llamada de refuerzos", "wezwij posiłki", "chamar reforços");
			// Ends the "callingReinforcement" pair, with each of the two rows fetched by its own
			// ID.
			AddRow("callingReinforcementDESCR", "brings additional monsters to the battle", "amène de nouveaux monstres en combat", "aggiunge mostri addizionali alla battaglia", "trae monstruos adicionales a la batalla", "sprowadza dodatkowe potwory do walki", "traz monstros adicionais para a batalha");
			// This repeats the "glowingTail" ID from the enemy actions. The row is appended at a
			// later index, but GetRow always stops at the first match, so these texts are never
			// returned by that method.
			AddRow("glowingTail", "glowing tail", "queue luminescente", "coda brillante", "cola brillante", "świecący ogon", "cauda brilhante");
			// Its ID is unique, so it is reachable, but all six texts are empty.
			AddRow("glowingTailDESCR", "", "", "", "", "", "");
			// The name is paired with the description below only through the shared ID prefix.
			AddRow("fallbackPosition", "fallback position", "position de repli", "posizione di riserva", "posición de retaguardia", "pozycja obronna", "posição de retirada");
			// The texts mention game terms such as "navskids", which are kept in the same form
			// across languages.
			AddRow("fallbackPositionDESCR", "makes enemies focus their attacks on navskids till end of the battle", "pousse les ennemis à concentrer leurs attaques sur les navskids jusqu'à la fin du combat", "fa in modo che i nemici concentrino i loro attacchi sulle navskid fino alla fine della battaglia", "hace que los enemigos centren sus ataques en los navskids hasta el final de la batalla", "sprawia, że przeciwnicy będą skupiać swoje ataki na navskidach, aż do końca bitwy", "faz os inimigos focarem os seus ataques nos navskids até o final da batalha");
			// French and English share the word here; the other languages each supply their own.
			AddRow("duel", "duel", "duel", "duello", "duelo", "pojedynek", "duelo");
			// "\n" becomes a real line break in the stored strings. The Polish text has no break,
			// so it stays on one line where the others split.
			AddRow("duelDESCR", "Only available when alone.\n2 chance out of 3 to do one shot kill", "Uniquement disponible seul.\n2 chances sur 3 de faire un mort en un coup", "Solamente disponibile quando si è soli.\n2 possibilità su 3 di uccidere con un colpo solo", "Sólo disponible cuando se está solo.\n2 de 3 posibilidades de hacer un tiro letal", "Dostępne jedynie w pojedynkę. 2/3 szans na zabicie jednym trafieniem", "Disponível apenas sozinho.\n2 chances em 3 de dar um golpe mortal");
			// This is a condition message, not an action; it has no "DESCR" companion.
			AddRow("oneFightingAllyMaxRequired", "Only available when not more than one ally is able to attack.", "Uniquement disponible lorsque pas plus d'un allié est capable d'attaquer.", "Soltanto disponibile quando non più di un alleato è in grado di attaccare.", "Solo disponible cuando sólamente un aliado es capaz de atacar", "Dostępne jedynie, kiedy nie więcej niż jeden sojusznik jest zdolny do ataku.", "Apenas disponível quando não há mais do que um aliado capaz de atacar.");
			// The name for "damageControlDESCR" below.
			AddRow("damageControl", "damage control", "limitation des dégâts", "controllo del danno", "control de daños", "kontrola uszkodzeń", "controlo de danos");
			// Capitalisation differs between languages here, and each string is kept as written.
			AddRow("damageControlDESCR", "Protect the navskids by taking damage", "Protéger les navskids en encaissant les dégats", "protegge le navskid prendendone il danno", "protege a los navskids dañándose en su lugar", "Chroń navskidy przed uszkodzeniami", "protege os navskids levando dano");
			// The name for "boostSupportDESCR" below.
			AddRow("boostSupport", "boost support", "support de boost", "supporto del turbo", "apoyo de mejora", "wsparcie doładowania", "suporte de impulso");
			// The capital "Skid" appears only in the Spanish text; texts are not case-normalised.
			AddRow("boostSupportDESCR", "improve the skid capacities", "améliore les capacités skid", "migliora le capacità della skid", "mejora las capacidades del Skid", "usprawnia możliwości skida", "melhora as capacidades do skid");
			// The name for "dockToSkidDESCR" below.
			AddRow("dockToSkid", "dock to skid", "arrimage au skid", "attracco alla Skid", "anclar al skid", "zadokuj do skida", "atracar ao skid");
			// Only the Polish text contains "\n", so only that language breaks the line before
			// "automatyczne".
			AddRow("dockToSkidDESCR", "send navskid back to skid: automatic reload of both shield and torpedos", "renvoi le navskid auprès du skid : recharge automatique du bouclier et des torpilles", "invia la navskid verso la skid: ricarica automatica dello scudo e dei siluri", "enviar al Navskid de vuelta al Skid: recarga automática del casco y los torpedos", "wysyła navskida z powrotem do skida:\nautomatyczne przeładowanie tarczy i torped", "enviar navskid de volta ao skid: recarga automática de ambos escudos e torpedos");
			// "undockNavskids" and "undockNavskidsOLD" are distinct IDs with the same English text
			// but different French texts. A lookup returns whichever row matches the exact ID
			// given.
			AddRow ("undockNavskids", "undock navskids", "largage", "rilascio navskid", "desanclar navskids", "oddokuj navskidy", "soltar navskids");
			// A separate row from "undockNavskids". Its French text differs while the other
			// languages match.
			AddRow("undockNavskidsOLD", "undock navskids", "désarrimage des navskids", "rilascio navskid", "desanclar navskids", "oddokuj navskidy", "soltar navskids");
			// Describes "undockNavskids". Its Polish text leaves out the noun that the other
			// languages include.
			AddRow("undockNavskidsDESCR", "send the navskids (which have a pilot) on the battlefield", "envoi les navskids (qui ont un pilote) sur le terrain de combat", "sgancia le Navskid (guidate da un pilota) sul campo di battaglia", "enviar los navskids (que tengan piloto) al campo de batalla", "wysyła (posiadające pilota) do walki", "enviar os navskids (que possuem piloto) ao campo de batalha");
			// The same text is given in all six positions, because every language slot must be
			// filled.
			AddRow ("itanoCircus", "itano circus", "itano circus", "itano circus", "itano circus", "itano circus", "itano circus");
			// A description paired with "itanoCircus" only by its ID prefix.
			AddRow("itanoCircusDESCR", "launch lot of torpedos, damaging all fighting units, including allies", "tire une importante rafale de torpilles touchant tout les combattants, alliés compris", "lancia molteplici siluri, danneggiando tutte le unità combattenti, inclusi gli alleati", "lanzar muchos torpedos, dañando todas las unidades en combate, incluso aliados", "wystrzela salwę bardzo wielu torped, uszkadzającą wszystkie walczące jednostki, również sojuszników", "disparar muitos torpedos, danificando todas as unidades em combate, incluindo aliados");
			// The ID is singular while the texts are plural; lookups depend only on the ID.
			AddRow("torpedo", "torpedos", "torpilles", "siluri", "torpedos", "torpedy", "torpedos");
			// Describes "torpedo". The plural ID "multipleTorpedos" below is a different entry.
			AddRow("torpedoDESCR", "launch multiple torpedos, normal damages", "tire plusieurs torpilles, dommages normaux", "lancia siluri multipli, danni normali", "lanzar varios torpedos, daño normal", "wystrzela wiele torped, normalne obrażenia", "disparar múltiplos torpedos, dano normal");
			// The name for "multipleTorpedosDESCR" below.
			AddRow("multipleTorpedos", "multiple torpedos", "torpilles multiples", "Siluri multipli", "torpedos múltiples", "wiele torped", "múltiplos torpedos");
			// The target count 3 is plain text in each language, and this class does not use it.
			AddRow("multipleTorpedosDESCR", "launch torpedos on 3 enemies", "tire des torpilles sur 3 ennemis", "Lancia siluri su 3 nemici", "lanzar torpedos a 3 enemigos", "wystrzela torpedy na 3 przeciwników", "lança 3 torperdos nos inimigos");
			// The name for "skidGiveTurnsDESCR" below.
			AddRow("skidGiveTurns", "turn exchange", "échange de tours", "scambio di turno", "intercambio de turnos", "wymiana tur", "troca de turno");
			// The wording refers to "his own" turns; it is returned exactly as stored.
			AddRow("skidGiveTurnsDESCR", "give turns to navskids in exchange of his own", "donne des tours aux navskids en échange des siens", "concede turni alle Navskid in cambio dei propri", "dar turnos a los Navskids en lugar de los suyos", "oddaje swoje tury navskidom", "dar turnos aos navskids em troca dos seus");
			// The texts use the abbreviation "regen." in every language, so the displayed name is
			// short.
			AddRow("regenerateTorpedos", "regen. torpedos", "regen. torpilles", "regen. siluri", "regen. torpedos", "regen. torped", "regen. torpedos");
			// The figures 8 and 4 appear as text in all six strings, so they must be edited
			// together.
			AddRow("regenerateTorpedosDESCR", "regenerate 8 torpedos for the skid (4 if module is damaged)", "regénère 8 torpilles pour le skid (4 si le module est endommagé)", "rigenera 8 siluri per la skid (4 se il modulo è danneggiato)", "regenera 8 los torpedos para el Skid (4 si el módulo está dañado)", "regeneruje 8 torped w skidzie (4 jeżeli moduł jest uszkodzony)", "regenerar 8 torpedos para o skid (4 se o módulo estiver danificado)");
			// Its "DESCR" companion below is registered but empty.
			AddRow("reloadNavskidTorpedos", "reload navskid torpedos", "recharge les torpilles du navskid", "ricarica siluri della Navskid", "recargar torpedos del Navskid", "przeładuj torpedy navskida", "recarregar torpedos dos navskids");
			// An empty description: the lookup succeeds and yields empty strings.
			AddRow("reloadNavskidTorpedosDESCR", "", "", "", "", "", "");
			// The name for "orbitalSecurityDESCR" below.
			AddRow("orbitalSecurity", "orbital security", "sécurité orbitale", "orbitale di sicurezza", "seguridad orbital", "ochrona dookólna", "segurança orbital");
			// One of the longer descriptions. Rows do not limit text length.
			AddRow("orbitalSecurityDESCR", "protect all navskids from being set adrift by redocking them automatically on critical hit", "protège tout les navskids de la dérive en les ré-arrimant automatiquement au skid en cas de coup critique", "previene lo stato di deriva per tutte le Navskid riagganciandole automaticamente in caso di danno critico", "protege todos los Navskids de quedar a la deriva anclándolos automáticamente si reciben un golpe crítico", "chroni wszystkie navskidy przed dryfowaniem poprzez automatyczne redokowanie po krytycznym uderzeniu", "protege todos os navskids de ficarem à deriva ao reatracá-los automaticamente se receberem um golpe crítico");
			// The name for "electrifyDESCR" below.
			AddRow("electrify", "electrify", "électrocution", "scossa", "electrocución", "porażenie prądem", "eletrocussão");
			// Describes "electrify"; the two rows are fetched separately.
			AddRow("electrifyDESCR", "deal damages to any enemy attacking", "provoque des dommages pour tout les ennemis attaquants", "infligge danni a qualunque nemico che sta attaccando", "provoca daños a cualquier enemigo que ataque", "zadaje obrażenia każdemu atakującemu wrogowi", "causa danos a qualquer inimigo que ataque");
			// The ID "shieldShock" and the text "shield sacrifice" differ in wording; only the ID
			// is used for lookup.
			AddRow("shieldShock", "shield sacrifice", "sacrifice de bouclier", "sacrificio dello scudo", "sacrificio de escudo", "poświęć tarczę", "sacrificar escudo");
			// The spelling in the Italian text is stored as written.
			AddRow("shieldShockDESCR", "sacrifice shield to deal important damages", "sacrifie le bouclier pour provoquer d'importants dommages", "sacrifica lo scudo per infliggere danni impotanti", "sacrifica el escudo para provocar daños importantes", "poświęca tarczę, aby zadać poważne obrażenia", "sacrificar escudo para causar danos importantes");
			// The Portuguese text names a different object than the others; each language text is
			// stored independently.
			AddRow("navshieldBreaker", "shield overload", "surcharge de bouclier", "sovraccarico dello scudo", "sobrecarga de escudo", "przeładowanie tarczy", "sobrecarga do skid");
			// Describes "navshieldBreaker".
			AddRow("navshieldBreakerDESCR", "destroy navskid shields in one shot", "detruit le bouclier des navskids en un coup", "distrugge lo scudo della Navskid in un colpo solo", "destruye los escudos de los Navskids en un tiro", "niszczy tarcze navskida jednym uderzeniem", "destruir escudos dos navskids em um tiro");
			 
			 //BehaviorPhantomes
			AddRow("behaviorUnits", "Behaviors", "Comportements", "Comportamenti", "Comportamientos", "Zachowania", "Comportamentos");
			// Capitalised texts start here. Case in the texts does not affect lookup, but case in
			// the ID does.
			AddRow("behaviorKamikaze", "Kamikaze", "Kamikaze", "Kamikaze", "Kamikaze", "Kamikaze", "Kamikaze");
			// Describes "behaviorKamikaze". It is a separate entry from the "kamikaze" row in the
			// skill selection.
			AddRow("behaviorKamikazeDESCR", "Able to explode during battle to deal important damages", "Capable d'exploser pour générer d'importants dégâts", "Capacità di esplodere durante la battaglia per infliggere danni importanti", "Capaz de explotar durante la batalla para causar daños importantes", "Możliwość eksplozji podczas walki, aby zadać znaczące obrażenia", "Ser capaz de explodir durante a batalha para causar danos importantes");
			// The name for "behaviorCommanderDESCR" below.
			AddRow("behaviorCommander", "Commanding", "Commandant", "Comandante", "Comandante", "Dowódca", "Comandante");
			// A description paired with "behaviorCommander" through the "DESCR" suffix.
			AddRow("behaviorCommanderDESCR", "Able to call reinforcements during battle", "Capable d'appeller des renforts pendant le combat", "Capacità di chiamare rinforzi durante la battaglia", "Capaz de pedir refuerzos durante la batalla", "Możliwość wezwania posiłków podczas walki", "Ser capaz de chamar reforços durante a batalha");
			// The name for "behaviorCautiousDESCR" below.
			AddRow("behaviorCautious", "Cautious", "Prudent", "Prudente", "Prudente", "Ostrożny", "Precauções");
			// Describes "behaviorCautious".
			AddRow("behaviorCautiousDESCR", "Able to self heal during battle", "Capable de se soigner en combat", "Capacità di autocurarsi durante la battaglia", "Capaz de autocurarse durante la batalla", "Możliwość samoleczenia podczas walki", "Ser capaz de se auto curar durante a batalha");
			
			//AerosaurSkills
			AddRow("translationOverload", "Striking wings", "Ailes percantes", "Attacco d'ala", "Alas poderosas", "Uderzające skrzydła", "Asas poderosas");
			// The ID and the displayed name have little in common ("translationOverload" versus
			// "Striking wings"), so searching for the English text will not find the ID.
			AddRow("translationOverloadDESCR", "Strong attack on all enemies, but removes 2 min of translation time", "Attaque puissante sur tous les ennemis, mais enlève 2min de temps de translation", "Attacco potente su tutti i nemici, ma rimuove 2 minuti del tempo del teletrasporto", "Ataque potente en todos los enemigos, pero recorta el tiempo de traslación en 2 minutos.", "Silny atak na wszystkich przeciwników, ale skraca czas teleportacji o 2 minuty", "Ataque forte a todos os inimigos, mas remove 2 min de tempo de embarque");
			// The name for "recoverDESCR" below.
			AddRow("recover", "Recovery", "Recupération", "Recupero", "Recuperación", "Regeneracja", "Recuperação");
			// The point and minute figures are text in every language.
			AddRow("recoverDESCR", "Recover 2 energy points but remove 2 min of translation time", "Récupère 2 points d'énergie mais enlève 2 min de temps de translation", "Recupera 2 punti energia ma diminuisce di 2 minuti il tempo del teletrasporto", "Recupera 2 puntos de energía, pero recorta el tiempo de traslación 2 minutos.", "Regeneruje 2 punkty energii, ale skraca czas teleportacji o 2 minuty", "Recupera 2 pontos de energia mas remove 2 min de tempo de embarque");
			// The name for "superRecoverDESCR" below.
			AddRow("superRecover", "Super recovery", "Super récupération", "Super recupero", "Super recuperación", "Super regeneracja", "Super Recuperação");
			// Describes "superRecover" with the same number placement as "recoverDESCR".
			AddRow("superRecoverDESCR", "Recover multiple energy points, but removes 3 min of translation time", "Récupère plusieurs points d'énergie, mais enlève 3 min de temps de translation", "Recupera più punti energia ma diminuisce di 3 minuti il tempo del teletrasporto", "Recupera varios puntos de energía, pero recorta el tiempo de traslación en 3 minutos.", "Regeneruje wiele punktów energii, ale skraca czas teleportacji o 3 minuty", "Recupera múltiplos pontos de energia, mas remove 3 min de tempo de embarque");
			
			//MultiSpectreSkills
			AddRow("transference", "Transference", "Transference", "Trasferimento", "Transferencia", "Przeniesienie", "Transferência");
			// "\n" splits each of these six texts into two lines.
			AddRow("transferenceDESCR", "Exchange energy points with the ones of the enemy.\n(Can be used once)", "Échange les points d'énergie avec ceux de l'ennemi.\n(Utilisation unique)", "Scambia punti energia con quelli del nemico.\n(Può essere utilizzato una volta sola)", "Intercambia los puntos de energía con el enemigo.\n(Puede usarse una vez)", "Zamienia punkty enegii z punktami energii przeciwnika.\n(Może zostać użyte tylko jeden raz)", "Trocar pontos de energia com os do inimigo.\n(Pode ser usado uma vez)");
			
			//LargeAntibodySkills
			AddRow("largeShield", "Large Shield", "Bouclier élargi", "Grande scudo", "Escudo grande", "Duża tarcza", "Escudo Grande");
			// Describes "largeShield".
			AddRow("largeShieldDESCR", "Protect all allies", "Protége tout les alliés", "Protegge tutti gli alleati", "Protege a todos los aliados", "Chroni wszystkich sojuszników", "Proteger todos os aliados");
			// The name for "fightingGripDESCR" below.
			AddRow("fightingGrip", "Fighting Grip", "Prise de combat", "Morsa da combattimento", "Agarre de combate", "Chwyt bojowy", "Preensão de Combate");
			// This is the last entry, so its index is the count of entries minus one.
			AddRow("fightingGripDESCR", "Paralyzes the enemy", "Paralyse l'ennemi", "Paralizza il nemico", "Paraliza al enemigo", "Paraliżuje przeciwnika", "Paralisa o inimigo");
		}
		/// <summary>
		/// This is the only access point, because the constructor is private. Every call returns
		/// the same object, and changes made through AddRow or ClearRows are seen by all callers.
		/// </summary>
		public static BattleLx Instance {
			get {
				// Reading this field makes the runtime initialize NestedDB first. The runtime runs
				// a type initializer only once, even when several threads ask at the same time, so
				// the table is built a single time.
				return NestedDB.instance;
			}
		}

		/// <summary>
		/// Being nested, this class may call BattleLx's private constructor. Keeping the field here
		/// ties the construction to NestedDB's initialization instead of to BattleLx's own.
		/// </summary>
		private class NestedDB {
			/// <summary>
			/// readonly stops the reference from being replaced after initialization, but the lists
			/// inside the object can still be changed through its public members.
			/// </summary>
			internal static readonly BattleLx instance = new BattleLx ();
		}
	}
}
