/*
 * Keeps a fixed, in-memory table of display texts for items, doors, panels and other objects. Each
 * entry is keyed by a string ID and carries one text per language column, in the order en, fr, it,
 * es, pl, pt. The private constructor fills two parallel lists, Rows and rowIDs, by calling AddRow
 * once per entry in source order. The single shared instance is reached through Instance. GetRow
 * finds an ID's position in rowIDs and reads Rows at that same position, so the two lists must
 * keep the same length and order. An unknown ID is reported through Unity's Debug.LogError and
 * yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Translations {
	/// <summary>
	/// Sealed, and its only constructor is private, so code outside the class cannot create or
	/// subclass it. The object held by NestedDB.instance is the one reached through Instance.
	/// </summary>
	public sealed class Inventory : DB {

			/// <summary>
			/// Row objects in insertion order. Position i pairs with rowIDs[i], and GetRow relies
			/// on that pairing. The field initializer runs before the constructor body, so the list
			/// already exists when the constructor's first AddRow call appends to it; without the
			/// initializer that first call would throw a NullReferenceException.
			/// </summary>
			public List<Row> Rows = new List<Row>();
			/// <summary>
			/// Backing list of IDs kept in step with Rows: same count, same order. It is public and
			/// can also be replaced through rowIDs, so anything that edits either list directly
			/// must make the matching change to the other.
			/// </summary>
			public List<string> _rowIDs = new List<string>();
			/// <summary>
			/// AddRow, ClearRows and GetRow all go through this property rather than _rowIDs. A
			/// list assigned through the setter takes effect at once for lookups, so it must list
			/// IDs in exactly the order of Rows. If it has more entries than Rows, GetRow can index
			/// past the end of Rows.
			/// </summary>
			public List<string> rowIDs {
				get {
					return _rowIDs;
				}set{
					_rowIDs = value;
				}
			}

			/// <summary>
			/// Runs once, when the shared instance is created, and appends every entry through
			/// AddRow. An entry's position in both lists is the order of its call here. No ID is
			/// checked for uniqueness, so if an ID were added twice, GetRow would return the first
			/// one added.
			/// </summary>
			private Inventory() {
			// Most items come as a pair of rows: the name under an ID, then a description under
			// the same ID with "DESCR" appended, added right after it. If "book_punicWars" sits at
			// position k, "book_punicWarsDESCR" sits at k+1.
			AddRow("book_punicWars", "Punic Wars", "Guerres Puniques", "Le Guerre Puniche", "Las Guerras Púnicas", "Wojny Punickie", "Guerras Púnicas");
			AddRow("book_punicWarsDESCR", "Useful to decode virtual worlds hearts passwords", "Utile pour décoder les mots de passe des coeurs de mondes virtuels", "Utile per decodificare le password per i nuclei dei mondi virtuali", "Útil para descodificar las contraseñas de los núcleos de los mundos virtuales", "Przydatne w dekodowaniu haseł do rdzeni światów wirtualnych", "Útil para descodificar senhas de núcleos de mundos virtuais");
			AddRow("book_sinoJapanWars", "Sino-Japan Conflicts", "Conflits Sino-Japonais", "Conflitti Sino-Giapponesi", "Conflictos Sino-Japoneses", "Konflikty Chińsko-Japońskie", "Conflitos Sino-Japoneses");
			AddRow("book_sinoJapanWarsDESCR", "Useful to decode virtual worlds hearts passwords", "Utile pour décoder les mots de passe des coeurs de mondes virtuels", "Utile per decodificare le password per i nuclei dei mondi virtuali", "Útil para descodificar las contraseñas de los núcleos de los mundos virtuales", "Przydatne w dekodowaniu haseł do rdzeni światów wirtualnych", "Útil para descodificar senhas de mundos virtuais");
			AddRow("book_mayanWars", "Mayans Warfare", "Batailles Maya", "Guerra dei Maya", "Batallas Mayas", "Wojny Majów", "Guerra dos Maya");
			AddRow("book_mayanWarsDESCR", "Useful to decode virtual worlds hearts passwords", "Utile pour décoder les mots de passe des coeurs de mondes virtuels", "Utile per decodificare le password per i nuclei dei mondi virtuali", "Útil para descodificar las contraseñas de los núcleos de los mundos virtuales", "Przydatne w dekodowaniu haseł do rdzeni światów wirtualnych", "Útil para descodificar senhas de mundos virtuais");
			AddRow("book_vikingTales", "Viking Tales", "Histoires Viking", "Leggende dei vichinghi", "Leyendas Vikingas", "Opowieści Wikingów", "Lendas dos Vikings");
			AddRow("book_vikingTalesDESCR", "Useful to improve some parts of the skidbladnir", "Utile pour améliorer certaines parties du skid", "Utile per alcune parti della Skidbladnir", "Útil para mejorar algunas partes del Skidbladnir", "Przydatne w ulepszaniu niektórych części Skidbladnira", "Útil para melhorar algumas partes do skidbladnir");
			AddRow("book_julesVernes", "20 000 leagues under the sea", "20 000 lieues sous les mers", "20.000 leghe sotto i mari", "20.000 Leguas de Viaje Submarino", "20 000 mil podmorskiej żeglugi", "20.000 léguas de profundidade no mar digital");
			AddRow("book_julesVernesDESCR", "Useful to code navskids", "Utile pour coder les navskids", "Utile per codificare le Navskid", "Útil para programar los NavSkids", "Przydatne w kodowaniu navkidów", "Grande inspiração para programar os NavSkids");
			AddRow("book_mobyDick", "Moby Dick", "Moby Dick", "Moby Dick", "Moby Dick", "Moby Dick", "Moby Dick");
			AddRow("book_mobyDickDESCR", "Useful to code the skidbladnir", "Utile pour coder le skidbladnir", "Utile per codificare la Skidbladnir", "Útil para programar el Skidbladnir", "Przydatne w kodowaniu Skidbladnira", "Util para programar o skidbladnir");
			AddRow("book_redOctober", "The Hunt for Red October", "Octobre Rouge", "Caccia a Ottobre Rosso", "La Caza del Octubre Rojo", "Polowanie na Czerwony Październik", "A Caça pelo Outubro Vermelho");
			AddRow("book_redOctoberDESCR", "Useful to code the garageSkid", "Utile pour coder le garageSkid", "Utile per codificare l'hangar della Skid", "Útil para programar el Hangar del Skid", "Przydatne w kodowaniu garażu skida", "Útil para programar o hangar do Skid");
			AddRow("book_ants", "our friends, ants", "nos amies les fourmis", "Nostre amiche, le formiche", "Nuestras amigas, las hormigas", "nasi przyjaciele, mrówki", "As nossas amigas, as formigas");
			AddRow("book_antsDESCR", "Useful to code the marabounta", "Utile pour coder la marabounta", "Utile per codificare il marabounta", "Útil para programar la marabunta", "Przydatne w kodowaniu marabunty", "Útil para programar a marabounta");
			AddRow("book_crayManual", "Supercomputer Manual", "Manuel du Supercalculateur", "Manuale del Supercomputer", "Manual del Superordenador", "Instrukcja Superkomputera", "Manual do Supercomputador");
			// A cell of "-" is stored like any other text. The row exists, so GetRow returns it
			// rather than logging an error; any special treatment of "-" would have to happen in
			// the code that reads the row.
			AddRow("book_crayManualDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("book_greekAlphabet", "Initiation to Greek Alphabet", "Initiation à l'alphabet grec", "Avvio all'alfabeto greco", "Iniciación al Alfabeto Griego", "Wstęp do alfabetu greckiego", "Iniciação ao Alfabeto Grego");
			AddRow("book_greekAlphabetDESCR", "Useful to choose supercomputer quantum circuits", "Utile pour choisir les circuits quantiques du supercalculateur", "Utile per scegliere i circuiti quantistici del Supercomputer", "Útil para elegir circuitos cuánticos del superordenador", "Przydatne przy wyborze obwodów kwantowych do superkomputera", "Útil para escolher circuitos quânticos do supercomputador");
			AddRow("book_studentManual", "Student manual", "Manuel de l'étudiant", "Manuale dello studente", "Manual del estudiante", "Przewodnik Ucznia", "Manual do Estudante");
			AddRow("book_studentManualDESCR", "Notes on Kadic Academy and its occupants", "Notes sur l'école Kadic et ses occupants", "Note sull'Accademia Kadic e i suoi occupanti", "Notas sobre la Academia Kadic y sus ocupantes", "Opis Szkoły Kadic oraz jej pracowników", "Anotações da Academia Kadic e dos seus ocupantes");
			AddRow("book_carthageProject", "Project Carthage manual", "Manuel du Projet Carthage", "Manuale progetto Cartagine", "Manual del Proyecto Cartago", "Dokumentacja Projektu Kartagina", "Manual do Projeto Carthage");
			AddRow("book_carthageProjectDESCR", "Notes on Project Carthage and its employees", "Notes sur le Projet Carthage et ses collaborateurs", "Note sul progetto Cartagine e i suoi lavoratori", "Notas sobre el Proyecto Cartago y sus integrantes", "Opis Projektu Kartagina oraz pracowników biorących w nim udział", "Anotações do Projeto Carthage e dos seus empregados");
			AddRow("book_sumoMag", "sumo mag", "sumo mag", "Rivista di sumo", "Revista de Sumo", "magazyn sumo", "Revista de Sumo");
			AddRow("book_sumoMagDESCR", "The favorite magazine of jim, mostly made of comic strips", "Le magazine préféré de Jim, essentiellement composé de bande dessinées", "La rivista preferita di Jim: per la maggior parte è un fumetto", "La revista favorita de Jim, principalmente compuesta de tiras cómicas", "ulubiony magazyn Jima, składa się\u00A0głównie z krótkich komiksów", "A revista favorita do Jim, principalmente composta por bandas desenhadas cómicas");
			// IDs do not share one naming scheme: this group uses "comicBook_" where the rows
			// above use "book_". GetRow only matches whole IDs exactly, so a caller must pass the
			// full string; no prefix search is done.
			AddRow("comicBook_patman", "Patman VOL. 1", "Patman VOL. 1", "Patman VOL. 1", "Patman VOL. 1", "Patman VOL. 1", "Patman VOL. 1");
			AddRow("comicBook_patmanDESCR", "A comic book about the super hero Patman.", "Une bande dessinée sur le super héros Patman.", "Un fumetto sul supereroe Patman.", "Un cómic sobre el superhéroe Patman.", "Komiks o superbohaterze Patmanie.", "Uma banda desenhada sobre o super herói Patman.");
			AddRow("comicBook_patman2", "Patman VOL. 2", "Patman VOL. 2", "Patman VOL. 2", "Patman VOL. 2", "Patman VOL. 2", "Patman VOL. 2");
			AddRow("comicBook_patman2DESCR", "A comic book about the super hero Patman.", "Une bande dessinée sur le super héros Patman.", "Un fumetto sul supereroe Patman.", "Un cómic sobre el superhéroe Patman.", "Komiks o superbohaterze Patmanie.", "Uma banda desenhada sobre o super herói Patman.");
			AddRow("comicBook_patman3", "Patman VOL. 3", "Patman VOL. 3", "Patman VOL. 3", "Patman VOL. 3", "Patman VOL. 3", "Patman VOL. 3");
			AddRow("comicBook_patman3DESCR", "A comic book about the super hero Patman.", "Une bande dessinée sur le super héros Patman.", "Un fumetto sul supereroe Patman.", "Un cómic sobre el superhéroe Patman.", "Komiks o superbohaterze Patmanie.", "Uma banda desenhada sobre o super herói Patman.");
			AddRow("book_diaryYumi", "Yumi's personal diary", "Journal intime de Yumi", "Diario personale di Yumi", "Diario personal de Yumi", "Pamiętnik Yumi", "Diário pessoal da Yumi");
			AddRow("book_diaryYumiDESCR", "I should give it back to her", "Il faudrait peut être lui rendre", "Dovrei restituirglielo...", "Debería devolvérselo", "Powinienem jej go oddać", "Eu devia dar-lhe de volta");
			AddRow("book_diaryUlrich", "Ulrich's personal diary", "Journal intime d'Ulrich", "Diario personale di Ulrich", "Diario personal de Ulrich", "Pamiętnik Ulricha", "Diário pessoal do Ulrich");
			AddRow("book_diaryUlrichDESCR", "I should give it back to him", "Il faudrait peut être lui rendre", "Dovrei restituirglielo...", "Debería devolvérselo", "Powinienem mu go oddać", "Eu devia dar-lhe de volta");
			AddRow("book_diarySissi", "Sissi's personal diary", "Journal intime de Sissi", "Diario personale di Sissi", "Diario personal de Sissi", "Pamiętnik Sissi", "Diário pessoal da Sissi");
			AddRow("book_diarySissiDESCR", "I should give it back to her", "Il faudrait peut être lui rendre", "Dovrei restituirglielo...", "Debería devolvérselo", "Powinienem jej go oddać", "Eu devia dar-lhe de volta");
			AddRow("book_7wonders", "Seven wonders", "Les Septs Merveilles", "Sette desideri", "Las Siete Maravillas", "Siedem cudów", "As sete maravilhas");
			AddRow("book_7wondersDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("book_quantumMechanics", "Applied Quantum Mechanics", "Mecanique Quantique Appliquée", "Meccanica quantistica applicata", "Mecánica Cuántica Aplicada", "Stosowana Mechanika Kwantowa", "Mecânica Quântica Aplicada");
			AddRow("book_quantumMechanicsDESCR", "Useful to configure the neural headset", "Utile pour configurer le casque neuronal", "Utile per configurare la cuffia neuronale", "Útil para configurar el casco neuronal", "Przydane w konfiguracji słuchawek neuronowych", "Útil para configurar o capacete neural");
			AddRow("book_talkDog", "How to speak Dog", "Parle, nom d'un chien!", "Come parlare con i cani", "Cómo hablar perruno", "Jak rozmawiać z Psem", "Como falar Cãozês");
			AddRow("book_talkDogDESCR", "Useful to learn some tricks to Kiwi", "Utile pour apprendre quelques tours à Kiwi", "Utile per insegnare qualche trucco a Kiwi", "Útil para aprender algunos trucos para Kiwi", "Przydane przy nauczaniu Kiwiego nowych sztuczek", "Útil para ensinar alguns truques ao Kiwi");
			AddRow("book_notebook", "Notebook", "Carnet de notes", "Taccuino", "Cuaderno", "Zeszyt", "Caderno");
			AddRow("book_notebookDESCR", "-", "-", "-", "-", "-", "-");
			// This ID has no "DESCR" companion row. GetRow("book_programmingRulesOLDDESCR") would
			// log an error and return null. The next ID, "book_programmingRules", is the one that
			// is followed by a description row.
			AddRow("book_programmingRulesOLD", "Code Editing Rules", "Règles d'édition de code", "Regole per la modifica del codice", "Reglas de edición de código", "Zasady Edycji Kodu", "Regras de Edição de Código");
			AddRow("book_programmingRules", "Macrocoding Programming", "Programmation en macrocode", "Programmazione del codice macro", "Programación en macrocódigo", "Programowanie Makrokodu", "Programação em Macrocode");
			AddRow("book_programmingRulesDESCR", "Useful to work on programs", "Nécessaire pour travailler sur des programmes", "Utile per lavorare sui programmi", "Útil para trabajar en los programas.", "Przydatne przy pisaniu programów", "Útil para trabalhar em programas");
			AddRow("book_electricGirl", "The Electric Girl", "La fille électrique", "La Donna Elettrica", "La chica eléctrica", "Elektryczna Dziewczyna", "A rapariga eléctrica");
			AddRow("book_electricGirlDESCR", "Useful to develop Aelita's materialization program.", "Utile pour développer le programme de matérialisation d'Aelita.", "Utile per scrivere il programma di materializzazione di Aelita.", "Útil para escribir el programa de materialización de Aelita.", "Przydatne w pisaniu programu materializacyjnego dla Aelity.", "Útil para desenvolver o programa de materialização da Aelita.");
			AddRow("book_shangdu", "Shangdu", "Shangdu", "Shangdu", "Shangdu", "Shangdu", "Shangdu");
			AddRow("book_shangduDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("book_diaryAuthor", "Author's Diary", "Journal de l'Auteur", "Diario dell'Autore", "Diario del Autor", "Pamiętnik autora", "Diário do Autor");
			AddRow("book_diaryAuthorDESCR", "A mysterious book from another universe.", "Un livre mystérieux venu d'un autre univers.", "Un libro misterioso da un altro universo.", "Un libro misterioso de otro universo.", "Tajemnicza książka z innego wymiaru", "Um livro misterioso de outro universo.");
			// "notebook" and "book_notebook" are separate IDs with separate rows, even though
			// their en texts match. Lookups by ID never merge or fall back between them.
			AddRow("notebook", "Notebook", "Calepin", "Quaderno", "Cuaderno", "Zeszyt", "Caderno");
			AddRow("notebookDESCR", "Information about calibration required for quantum circuits.", "Informations sur la calibration requise pour les circuits quantiques.", "Informazioni relative alla calibrazione richiesta per i circuiti quantici.", "Información sobre la calibración requerida para los circuitos cuánticos.", "Informacje o wymaganej kalibracji układów kwantowych.", "Informação sobre calibração necessária para circuitos quânticos.");
			// Some IDs have no description row: this one, "winch", "accesswell", the gift IDs and
			// most fixtures further down. A caller that always asks for ID + "DESCR" gets null and
			// a logged error for these.
			AddRow("sportsTeam", "Sports team", "Equipe de sport", "Squadra di sport", "Equipación deportiva", "Drużyna sportowa", "Equipa Desportiva");
			AddRow("keysGymBoiler", "Boiler key (gym)", "Clef de la chaufferie (Gymnase)", "Chiave della caldaia (palestra)", "Llave sala de calderas (gimnasio)", "Klucz do kotłowni (sala gimnastyczna)", "Chave da Caldeira (Ginásio)");
			AddRow("keysGymBoilerDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("keysScienceRoof", "Key to the roof (Science building)", "Clef du toit (Bâtiment des sciences)", "Chiave del tetto (edificio di scienze)", "Llave del tejado (edificio de ciencias)", "Klucz do drzwi na dachu (Budynek nauk ścisłych)", "Chave do telhado (Edifício de Ciências)");
			AddRow("keysScienceRoofDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("walletSissi", "Wallet", "Portefeuille", "Portafoglio", "Cartera", "Portfel", "Carteira");
			AddRow("walletSissiDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("puckPlush", "Mister Pûck", "Monsieur Pück", "Mister Pück", "Mister Pück", "Pan Puck", "Senhor Puck");
			AddRow("puckPlushDESCR", "Aelita's favorite plush.", "La peluche favorite d'Aelita.", "Il peluche preferito di Aelita.", "El peluche favorito de Aelita", "Ulubiony pluszak Aelity.", "Peluche favorita da Aelita");
			// Every cell here is "-". The ID still resolves and returns a row; only its texts are
			// placeholders.
			AddRow("repairTools", "-", "-", "-", "-", "-", "-");
			AddRow("repairToolsDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("lockerKey", "Locker key", "Clef de casier", "Chiave dell'armadietto", "Llave de taquilla", "Klucz do szafki", "Chave do armário");
			AddRow("lockerKeyDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("roomKey", "Bedroom key", "Clef de chambre", "Chiave della camera da letto", "Llave de habitación", "Klucz do sypialni", "Chave do quarto");
			AddRow("roomKeyDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("screenCable", "Screen cable", "Cable d'écran", "Cavo dello schermo", "Cable de pantalla", "Kabel do monitora", "Cabo de monitor");
			AddRow("screenCableDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("chip_scanner", "Scanner chip", "Puce Scanner", "Chip dello scanner", "Chip de escáner", "Chip skanera", "Chip de scanner");
			AddRow("chip_scannerDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("chip_xana", "XANA's chip", "Puce de XANA", "Chip di XANA", "Chip de XANA", "Chip XANY", "Chip da XANA");
			AddRow("chip_xanaDESCR", "-", "-", "-", "-", "-", "-");
			// The it, pl and pt cells are empty strings rather than "-". GetRow still returns the
			// row, and those columns hold zero-length text, not null.
			AddRow("chip_holoscan", "Holoscan chip", "Puce Holoscan", "", "Chip de holoescáner", "", "");
			AddRow("chip_holoscanDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("nuclearSuit", "Chemical Suit", "Combinaison Anti-Radiations", "Completo da chimico", "Traje anti-radiación", "Kombinezon przeciwpromienny", "Fato Anti-Radiação");
			AddRow("nuclearSuitDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("nuclearPile", "Nuclear Pile", "Pile Nucleaire", "Pila nucleare", "Pila nuclear", "Bateria jądrowa", "Pilha nuclear");
			AddRow("nuclearPileDESCR", "-", "-", "-", "-", "-", "-");
			// Each phone ID comes as four consecutive rows: the ID, ID + "DESCR", ID + "Damaged",
			// and ID + "DamagedDESCR". A caller can build the damaged variant's key by appending
			// "Damaged" to the base ID.
			AddRow("phoneYumi", "Yumi's phone", "Téléphone portable de Yumi", "Telefono di Yumi", "Teléfono de Yumi", "Telefon Yumi", "Telefone da Yumi");
			AddRow("phoneYumiDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("phoneYumiDamaged", "Yumi's phone (Damaged)", "Téléphone portable de Yumi (cassé)", "Telefono di Yumi (danneggiato)", "Teléfono de Yumi (roto)", "Telefon Yumi (uszkodzony)", "Telefone da Yumi (partido)");
			// Unlike the other "DamagedDESCR" rows, every cell here is an empty string rather than
			// "-". Code that treats "-" as "no description" would not match this row.
			AddRow("phoneYumiDamagedDESCR", "", "", "", "", "", "");
			AddRow("phoneWilliam", "William's phone", "Téléphone portable de William", "Telefono di William", "Teléfono de William", "Telefon Williama", "Telefone do William");
			AddRow("phoneWilliamDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("phoneWilliamDamaged", "William's phone (Damaged)", "Téléphone portable de William (cassé)", "Telefono di William (danneggiato)", "Teléfono de William (roto)", "Telefon Williama (uszkodzony)", "Telefone do William (partido)");
			AddRow("phoneWilliamDamagedDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("phoneOdd", "Odd's phone", "Téléphone portable d'Odd", "Telefono di Odd", "Teléfono de Odd", "Telefon Odda", "Telefone do Odd");
			AddRow("phoneOddDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("phoneOddDamaged", "Odd's phone (Damaged)", "Téléphone portable d'Odd (cassé)", "Telefono di Odd (danneggiato)", "Teléfono de Odd (roto)", "Telefon Odda (uszkodzony)", "Telefone do Odd (partido)");
			AddRow("phoneOddDamagedDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("phoneAelita", "Aelita's phone", "Téléphone portable d'Aelita", "Telefono di Aelita", "Teléfono de Aelita", "Telefon Aelity", "Telefone da Aelita");
			AddRow("phoneAelitaDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("phoneAelitaDamaged", "Aelita's phone (Damaged)", "Téléphone portable d'Aelita (cassé)", "Telefono di Aelita (danneggiato)", "Teléfono de Aelita (roto)", "Telefon Aelity (uszkodzony)", "Telefone da Aelita (partido)");
			AddRow("phoneAelitaDamagedDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("phoneUlrich", "Ulrich's phone", "Téléphone portable d'Ulrich", "Telefono di Ulrich", "Teléfono de Ulrich", "Telefon Ulricha", "Telefone do Ulrich");
			AddRow("phoneUlrichDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("phoneUlrichDamaged", "Ulrich's phone (Damaged)", "Téléphone portable d'Ulrich (cassé)", "Telefono di Ulrich (danneggiato)", "Teléfono de Ulrich (roto)", "Telefon Ulricha (uszkodzony)", "Telefone do Ulrich (partido)");
			AddRow("phoneUlrichDamagedDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("phoneJeremy", "Jeremy's Phone", "Téléphone portable de Jérémie", "Telefono di Jeremy", "Teléfono de Jeremy", "Telefon Jeremiego", "Telefone do Jeremy");
			AddRow("phoneJeremyDESCR", "Perfect to call at friends while not being on the supercomputer interface", "Parfait pour appeller les amis sans être sur l'interface du supercalculateur", "Perfetto per chiamare i miei amici quando non sono con me all'interfaccia del Supercomputer", "Perfecto para llamar a mis amigos cuando no estoy en la interfaz del superordenador", "Idealny do komunikacji z przyjaciółmi, kiedy nie jest się przy interfejsie superkomputera", "Perfeito para chamar os amigos enquanto não estiver na interface do supercomputador");
			AddRow("phoneJeremyDamaged", "Jeremy's Phone (Damaged)", "Téléphone portable de Jérémie (cassé)", "Telefono di Jeremy (danneggiato)", "Teléfono de Jeremy (roto)", "Telefon Jeremiego (uszkodzony)", "Telefone do Jeremy (partido)");
			AddRow("phoneJeremyDamagedDESCR", "-", "-", "-", "-", "-", "-");
			// The smartphone rows follow the same naming pattern as the phones above. Only
			// "smartphoneJeremy" has a "Damaged" variant in this table.
			AddRow("smartphone", "Smartphone ???", "Smartphone ???", "Smartphone ???", "Smartphone ???", "Smartfon ???", "Smartphone ???");
			AddRow("smartphoneDESCR", "A strange smartphone", "Un étrange smartphone", "Uno strano smartphone", "Un teléfono extraño", "Dziwny smartfon", "Um smartphone estranho");
			AddRow("smartphoneAelita", "Aelita's smartphone", "Smartphone d'Aelita", "Smartphone di Aelita", "Smartphone de Aelita", "Smartfon Aelity", "Smartphone da Aelita");
			AddRow("smartphoneAelitaDESCR", "A latest generation phone", "Un téléphone dernière génération", "Uno smartphone di ultima generazione", "Un teléfono de última generación", "Telefon najnowszej generacji", "Um telefone de última geração");
			AddRow("smartphoneJeremy", "Smartphone", "Smartphone", "Smartphone", "Smartphone", "Smartfon", "Smartphone");
			AddRow("smartphoneJeremyDESCR", "A latest generation phone", "Un téléphone dernière génération", "Uno smartphone di ultima generazione", "Un teléfono de última generación", "Telefon najnowszej generacji", "Um telefone de última geração");
			AddRow("smartphoneJeremyDamaged", "Smartphone (Damaged)", "Smartphone (cassé)", "Smartphone (danneggiato)", "Smartphone (roto)", "Smartfon (uszkodzony)", "Smartphone (partido)");
			AddRow("smartphoneJeremyDamagedDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("smartphoneWilliam", "William's smartphone", "Smartphone de William", "Smartphone di William", "Smartphone de William", "Smartfon Williama", "Smartphone do William");
			AddRow("smartphoneWilliamDESCR", "A latest generation phone", "Un téléphone dernière génération", "Uno smartphone di ultima generazione", "Un teléfono de última generación", "Telefon najnowszej generacji", "Um telefone de última geração");
			// These two IDs have no "DESCR" row, and their texts are lower-case in most columns.
			// They are stored exactly as written; no casing is applied on lookup.
			AddRow("winch", "winch", "treuil", "Argano", "grúa", "wyciągarka", "Guincho");
			AddRow("accesswell", "space access well", "puit d'accès", "Pozzo", "túnel de acceso", "komora dostępu", "túnel de acesso");
			AddRow("glassesJeremy", "Jeremy's Glasses", "Lunettes de Jérémie", "Occhiali di Jeremy", "Gafas de Jeremy", "Okulary Jeremiego", "Óculos do Jeremy");
			AddRow("glassesJeremyDESCR", "A world without clarity.", "Un monde sans clarté.", "Un mondo senza chiarezza", "Un mundo sin claridad.", "Świat bez przejrzystości.", "Um mundo sem claridade...");
			// Same name texts as "glassesJeremy" but a different ID and a different description.
			// Which row is shown depends only on the ID the caller passes.
			AddRow("glassesJeremyFuture", "Jeremy's Glasses", "Lunettes de Jérémie", "Occhiali di Jeremy", "Gafas de Jeremy", "Okulary Jeremiego", "Óculos do Jeremy");
			AddRow("glassesJeremyFutureDESCR", "A world without future.", "Un monde sans futur.", "Un mondo senza futuro", "Un mundo sin futuro.", "Świat bez przyszłości.", "Um mundo sem futuro.");
			AddRow("glassesWaldo", "Round Glasses", "Lunettes rondes", "Occhiali rotondi", "Gafas redondas", "Okrągłe okulary", "Óculos redondos");
			AddRow("glassesWaldoDESCR", "Makes your intentions opaque.", "Rends vos intentions opaques.", "Rendono opache le tue intenzioni.", "Hacen tus intenciones opacas.", "Czyste jak twoje intencje.", "Torna as tuas intenções opacas.");
			AddRow("glassesHerve", "Round Glasses", "Lunettes rondes", "Occhiali rotondi", "Gafas redondas", "Okrągłe okulary", "Óculos redondos");
			AddRow("glassesHerveDESCR", "Makes your intentions opaque.", "Rends vos intentions opaques.", "Rendono opache le tue intenzioni.", "Hacen tus intenciones opacas.", "Czyste jak twoje intencje.", "Torna as tuas intenções opacas.");
			AddRow("carthageSecurityBadge", "Security badge", "Badge de sécurité", "Distintivo di sicurezza", "Insignia de seguridad", "Identyfikator bezpieczeństwa", "Medalha de securança");
			AddRow("carthageSecurityBadgeDESCR", "Project Carthage access is very restricted.", "L'accès au projet Carthage est très restreint.", "L'accesso al progetto Cartagine è davvero ristretto.", "El acceso al Proyecto Carthage es muy restringido.", "Dostęp do Projektu Kartagina jest bardzo ograniczony.", "O acesso ao Projeto Carthage é muito restrito.");
			AddRow("laptop", "Laptop", "Ordinateur portable", "Portatile", "Portátil", "Laptop", "Portátil");
			AddRow("laptopDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("laptopDamaged", "Laptop (Damaged)", "Ordinateur portable (cassé)", "Portatile (rotto)", "Portátil (roto)", "Laptop (uszkodzony)", "Laptop (partido)");
			AddRow("laptopDamagedDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("kiwisFood", "Dog's Pâté", "Pâté pour chien", "Cibo del cane", "Paté para perros", "Karma dla psa", "Patê de cão");
			AddRow("kiwisFoodDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("sodaCan", "Can of soda", "Canette de soda", "Lattina di soda", "Lata de soda", "Puszka napoju", "Lata de refrigerante");
			AddRow("sodaCanDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("keyFactory", "Factory key", "Clef de l'usine", "Chiave della fabbrica", "Llave de la fábrica", "Klucz do fabryki", "Chave da fábrica");
			AddRow("keyFactoryDESCR", "-", "-", "-", "-", "-", "-");
			// Placeholder rows of "-". The two gift IDs that follow have no "DESCR" rows, so only
			// their name texts resolve.
			AddRow("samPhoto", "-", "-", "-", "-", "-", "-");
			AddRow("samPhotoDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("giftYumi", "-", "-", "-", "-", "-", "-");
			AddRow("giftAelita", "-", "-", "-", "-", "-", "-");
			// Program media come as "cd_" and "fd_" ID families. Several of them, for example
			// monoscan, superscan, supersonar and marabounta, exist in both, and each family has
			// its own separate rows.
			AddRow("cd_materAelita", "CD - Code:Earth", "CD - Code:Terre", "CD - Codice:Terra", "CD - Código: Tierra", "CD - Kod:Ziemia", "CD - Código:Terra");
			AddRow("cd_materAelitaDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("cd_materTaldalor", "CD - Mater Taldalor", "CD - Mater Taldalor", "CD - Materializzazione Taldalor", "CD - Materialización Taldalor", "CD - Materializacja Franza", "CD - Mater Taldalor");
			// Here the en cell is an empty string while the other columns hold "-". The same mix
			// appears in the next description row.
			AddRow("cd_materTaldalorDESCR", "", "-", "-", "-", "-", "-");
			AddRow("cd_materWilliam", "CD - Mater William", "CD - Mater William", "CD - Materializzazione William", "CD - Materialización William", "CD - Materializacja Williama", "CD - Mater William");
			AddRow("cd_materWilliamDESCR", "", "-", "-", "-", "-", "-");
			AddRow("cd_neuralRttp", "CD - Neural RTTP", "CD - FENLEREN neuronal", "CD - RTTP neuronale", "CD - RTTP neuronal", "CD - Neuronowy RTTP", "CD - RTTP Neural");
			AddRow("cd_neuralRttpDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("cd_enhancedRttp", "CD - Enhanced RTTP", "CD - FENLEREN amélioré", "CD - RTTP migliorato", "CD - RTTP mejorada", "CD - Ulepszony RTTP", "CD - RTTP Melhorado");
			// "???" is stored as literal text in every column, like any other cell.
			AddRow("cd_enhancedRttpDESCR", "???", "???", "???", "???", "???", "???");
			AddRow("cd_enhancedRttpMk2", "CD - Enhanced RTTP - MK II", "CD - FENLEREN amélioré - MK II", "CD - RTTP migliorato - MK II", "CD - RTTP mejorada - MK II", "CD - Ulepszony RTTP - MK II", "CD - RTTP Melhorado - MK II");
			AddRow("cd_enhancedRttpMk2DESCR", "???", "???", "???", "???", "???", "???");
			// Another entry with no "DESCR" row. The "cd_antiXana" rows that follow are a separate
			// ID with its own description.
			AddRow("cd_multiAgentOLD", "CD - MultiAgent", "CD - Multi Agent", "CD - Multi Agente", "CD - Multiagente", "CD - Multi Agent", "CD - Multi Agente");
			AddRow("cd_antiXana", "CD - AntiXANA", "CD - AntiXANA", "CD - AntiXANA", "CD - AntiXANA", "CD - AntiXANA", "CD - AntiXANA");
			AddRow("cd_antiXanaDESCR", "A multiagent program to destroy XANA.", "Un programme multi-agents pour détruire XANA.", "Un programma multiagente per distruggere XANA.", "Un programa multiagente para destruir a XANA.", "Program multiagentowy służący do zniszczenia XANY.", "Um programa multiagente para destruir a XANA.");
			AddRow("fd_antiXana", "Floppy Disk - AntiXANA", "Disquette - AntiXANA", "Disco - AntiXANA", "Disquete - AntiXANA", "Dyskietka - AntiXANA", "Disquete - AntiXANA");
			AddRow("fd_antiXanaDESCR", "A multiagent program to destroy XANA.", "Un programme multi-agents pour détruire XANA.", "Un programma multiagente per distruggere XANA.", "Un programa multiagente para destruir a XANA.", "Program multiagentowy służący do zniszczenia XANY.", "Um programa multiagente para destruir a XANA.");
			AddRow("fd_blank", "Blank Floppy Disk", "Disquette vierge", "Disco Vuoto", "Disquete en blanco", "Pusta dyskietka", "Disquete em branco");
			AddRow("fd_blankDESCR", "Ready to be used to create a new program.", "Prêt à être utilisé pour créer un nouveau programme.", "Pronto all'utilizzo, per creare un nuovo programma.", "Listo para ser utilizado para crear un nuevo programa.", "Gotowa do użycia w celu stworzenia nowego programu.", "Pronta a ser utilizada para criar um novo programa.");
			AddRow("cd_blank", "Blank Cederom", "Cederom vierge", "CD vuoto", "CD en blanco", "Pusta płyta CD", "CD Vazio");
			AddRow("cd_blankDESCR", "Ready to burn.", "Prêt à graver.", "Pronto per la masterizzazione.", "Listo para grabar", "Gotowa do wypalenia.", "Pronto para gravar");
			AddRow("cd_antiXanaMk2", "CD - AntiXANA - MK II", "CD - AntiXANA - MK II", "CD - AntiXANA - MK II", "CD - AntiXANA - MK II", "CD - AntiXANA - MK II", "CD - AntiXANA - MK II");
			AddRow("cd_antiXanaMk2DESCR", "A multiagent program to destroy XANA.", "Un programme multi-agents pour détruire XANA.", "Un programma multiagente per distruggere XANA.", "Un programa multiagente para destruir a XANA.", "Program multiagentowy służący do zniszczenia XANY.", "Um programa multiagente para destruir a XANA.");
			AddRow("cd_antiXanaMk13", "CD - AntiXANA - MK XIII", "CD - AntiXANA - MK XIII", "CD - AntiXANA - MK XIII", "CD - AntiXANA - MK XIII", "CD - AntiXANA - MK XIII", "CD - AntiXANA - MK XIII");
			AddRow("cd_antiXanaMk13DESCR", "A multiagent program to destroy XANA.", "Un programme multi-agents pour détruire XANA.", "Un programma multiagente per distruggere XANA.", "Un programa multiagente para destruir a XANA.", "Program multiagentowy służący do zniszczenia XANY.", "Um programa multiagente para destruir a XANA.");
			AddRow("cd_paco", "CD - Paco King of Disco", "CD - Paco Roi du Disco", "CD - Paco il re della disco", "CD - Paco el Rey de la Disco", "CD - Paco Król Disco", "CD - Paco o Rei do Disco");
			AddRow("cd_pacoDESCR", "Glory days of Jim, found by Odd.", "Les jours de gloire de Jim, trouvé par Odd", "I giorni di gloria di Jim, trovato da Odd", "Los días gloriosos de Jim, encontrado por Odd.", "Dni świetności Jima, znalezione przez Odda.", "Dias gloriosos do Jim, encontrado pelo Odd.");
			AddRow("cd_subsonics", "-", "-", "-", "-", "-", "-");
			AddRow("cd_subsonicsDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("cd_aelitaRemix", "-", "-", "-", "-", "-", "-");
			AddRow("cd_aelitaRemixDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("cd_oddRemix", "CD - Breakdance", "CD - Breakdance avec les relous", "CD - Breakdance", "CD - Breakdance", "CD - Breakdance", "CD- Breakdance");
			AddRow("cd_oddRemixDESCR", "The craziest song Odd ever made", "Le titre le plus déjanté d'Odd", "La musica più assurda composta da Odd", "Lo más loco que Odd ha grabado.", "Najbardziej porąbana muzyka, jaką stworzył Odd.", "A música mais louca que o Odd criou");
			AddRow("cd_remoteSc", "CD - Remote SC", "CD - SC Distant", "CD - Accesso remoto SC", "CD - Remoto SC", "CD - Zdalny SK", "CD - Acesso Remoto ao SC");
			AddRow("cd_remoteScDESCR", "Access some of the supercomputer programs from other distant computers.", "Accéder à certains programmes du supercalculateur depuis d'autres ordinateurs distants.", "Accede ad alcuni dei programmi del Supercomputer da un altro computer distante.", "Acceder a algunos programas del superordenador desde otros ordenadores distantes.", "Uzyskaj zdalny dostęp do niektórych programów superkomputera z innych komputerów.", "Aceder a alguns programas do supercomputador a partir de outros computadores distantes.");
			AddRow("cd_reboot", "CD - Lyoko Reboot", "CD - Reboot Lyoko", "CD - Riavvio Lyoko", "CD - Reinicio Lyoko", "CD - Restart Lyoko", "CD - Reiniciar Lyoko");
			AddRow("cd_rebootDESCR", "-", "-", "-", "-", "-", "-");
			// The pt cell is an empty string while the other five columns hold text.
			AddRow("fd_reboot", "Floppy Disk - Lyoko Reboot", "Disquette - Reboot Lyoko", "Disco - Riavvio di Lyoko", "Disquete - Reinicio Lyoko", "Dyskietka - Restart Lyoko", "");
			AddRow("fd_rebootDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("fd_monoscan", "Floppy Disk - Monoscan", "Disquette - Monoscan", "Disco - Monoscan", "Disquete - Monoescáner", "Dyskietka - Monoskan", "Disquete - Monoscanner");
			AddRow("fd_monoscanDESCR", "Manual detection of towers that are activated in a virtual world.", "Détection manuelle des tours de données activées dans un monde virtuel.", "Ricerca manualmente le torri attive in un mondo virtuale.", "Detección manual de torres que están activadas en un mundo virtual.", "Ręczne wykrywanie aktywowanych w wirtualnym świecie wież.", "Detecção manual de torres que estão ativadas em um mundo virtual.");
			AddRow("cd_monoscan", "CD - Monoscan", "CD - Monoscan", "CD - Monoscanner", "CD - Monoescáner", "CD - Monoskan", "CD - Monoscanner");
			AddRow("cd_monoscanDESCR", "Manual detection of towers that are activated in a virtual world.", "Détection manuelle des tours de données activées dans un monde virtuel.", "Ricerca manualmente le torri attive in un mondo virtuale.", "Detección manual de torres que están activadas en un mundo virtual.", "Ręczne wykrywanie aktywowanych w wirtualnym świecie wież.", "Detecção manual de torres que estão ativadas em um mundo virtual.");
			AddRow("fd_superscan", "Floppy Disk - Superscan", "Disquette - Superscan", "Disco - Superscanner", "Disquete - Superescáner", "Dyskietka - Superskan", "Disquete - Superscanner");
			AddRow("fd_superscanDESCR", "Automatic detection of towers that are activated in a virtual world.", "Détection automatique des tours de données activées dans un monde virtuel.", "Ricerca automaticamente le torri attive in un mondo virtuale.", "Detección automática de torres que están activadas en un mundo virtual.", "Automatyczne wykrywanie aktywowanych w wirtualnym świecie wież.", "Detecção automática de torres que estão ativadas em um mundo virtual.");
			AddRow("cd_superscan", "CD - Superscan", "CD - Superscan", "CD - Superscanner", "CD - Superescáner", "CD - Superskan", "CD - Superscanner");
			AddRow("cd_superscanDESCR", "Automatic detection of towers that are activated in a virtual world.", "Détection automatique des tours de données activées dans un monde virtuel.", "Ricerca automaticamente le torri attive in un mondo virtuale.", "Detección automática de torres que están activadas en un mundo virtual.", "Automatyczne wykrywanie aktywowanych w wirtualnym świecie wież.", "Detecção automática de torres que estão ativadas em um mundo virtual.");
			AddRow("cd_supersonar", "CD - Supersonar", "CD - Supersonar", "CD - Supersonar", "CD - Supersónar", "CD - Supersonar", "CD - Supersonar");
			AddRow("cd_supersonarDESCR", "Allows for the skid to locate scrambled signals in the digital sea.", "Permet au skid de localiser des signals brouillés dans la mer numérique.", "Permette alla Skid di localizzare i segnali disturbati nel mare digitale.", "Permite al Skid ubicar las señales dañadas del Mar Digital.", "Umożliwia skidowi lokalizowanie zakłóconych sygnałów w cyfrowym morzu.", "Permite que o skid localize sinais embaralhados no mar digital.");
			AddRow("fd_marabounta", "Floppy Disk - Marabounta", "Disquette - Marabounta", "Disco - Marabunta", "Disquete - Marabunta", "Dyskietka - Marabounta", "Disquete - Marabounta");
			AddRow("fd_marabountaDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("cd_marabounta", "CD - Marabounta", "CD - Marabounta", "CD - Marabounta", "CD - Marabunta", "CD - Marabounta", "CD - Marabounta");
			AddRow("cd_marabountaDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("cd_brokenData", "Broken CD", "CD cassé", "CD Rotto", "CD roto", "Zniszczona płyta CD", "CD Estragado");
			// The \" escapes put literal double quote characters inside each cell's text.
			AddRow("cd_brokenDataDESCR", "A CD in pieces on which we can read: \"For Aelita\".", "Un CD en morceaux sur lequel on peut lire : \"Pour Aelita\"", "Un CD in frantumi su cui è possibile leggere: \"Per Aelita\".", "Un CD hecho trozos en el que se puede leer: \"Para Aelita\".", "Płyta CD połamana na kawałki, z których można odczytać: \"Dla Aelity\".", "Um CD em pedaços em que se pode ler: \"Para a Aelita\".");
			AddRow("fd_materAelita", "Floppy Disk - Code:Earth", "Disquette - Code:Terre", "Disco - Codice Terra", "Disquete - Código: Tierra", "Dyskietka - Kod:Ziemia", "Disquete - Código:Terra");
			AddRow("fd_materAelitaDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("fd_supersonar", "Floppy Disk - Supersonar", "Disquette - Supersonar", "Disco - Supersonar", "Disquete - Supersónar", "Dyskietka - Supersonar", "Disquete - Supersonar");
			AddRow("fd_supersonarDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("fd_securityBoot", "Floppy Disk - Security Boot", "Disquette - Démarrage Sécurisé", "Disco - Avvio Protetto", "Disquete - Arranque seguro", "Dyskietka - Bezpieczny Rozruch", "Disquete - Boot de Segurança");
			AddRow("fd_securityBootDESCR", "Allows access to basic functionalities of the computer.", "Permet l'accès aux fonctionnalités de base de l'ordinateur.", "Permette l'accesso alle funzionalità di base del computer.", "Permite acceso a funcionalidades básicas del ordenador.", "Umożliwia dostęp do podstawowych funkcjonalności komputera.", "Permite acesso às funcionalidades básicas do computador.");
			AddRow("floppyDisk", "Bootstrap Floppy Disk", "Disquette de démarrage", "Disco di ripristino", "Disquete de arranque", "Dyskietka startowa", "Disco de arranque");
			AddRow("floppyDiskDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("lifePhoto01", "Photo", "Photo", "Foto", "Foto", "Zdjęcie", "Foto");
			// The it and pt cells are empty strings while the others hold "-". The two wedding
			// photo description rows below follow the same pattern.
			AddRow("lifePhoto01DESCR", "-", "-", "", "-", "-", "");
			AddRow("weddingPhoto01", "Wedding Photo #01", "Photo de mariage #01", "Foto del matrimonio #1", "Foto de boda #01", "Zdjęcie ślubne #01", "Foto do Casamento #01");
			AddRow("weddingPhoto01DESCR", "-", "-", "", "-", "-", "");
			AddRow("weddingPhoto02", "Wedding Photo #02", "Photo de mariage #02", "Foto del matrimonio #2", "Foto de boda #02", "Zdjęcie ślubne #02", "Foto do Casamento #02");
			AddRow("weddingPhoto02DESCR", "-", "-", "", "-", "-", "");
			AddRow("malletteWS", "W.S. Case", "Mallette W.S.", "Valigetta W.S.", "Maleta W.S.", "Teczka W.S.", "Mala W.S.");
			AddRow("malletteWSDESCR", "A briefcase stamped with the initials W.S.", "Une mallette estampillée des initiales W.S.", "Una valigetta stampata con le iniziali W.S.", "Una maleta estampada con las iniciales W.S.", "Aktówka ostemplowana inicjałami W.S.", "Uma mala carimbada com as iniciais W.S.");
			AddRow("malletteFH", "F.H. Case", "Mallette F.H.", "Valigetta F.H.", "Maleta F.H.", "Teczka F.H.", "Mala F.H.");
			AddRow("malletteFHDESCR", "A briefcase stamped with the initials F.H.", "Une mallette estampillée des initiales F.H.", "Una valigetta stampata con le iniziali F.H.", "Una maleta estampada con las iniciales F.H.", "Aktówka ostemplowana inicjałami F.H.", "Uma mala carimbada com as iniciais F.H.");
			AddRow("clothesPyjamas", "Pyjamas", "Pyjama", "Pigiama", "Pijama", "Piżama", "Pijama");
			AddRow("clothesPyjamasDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("clothesSports", "Sportswear", "Tenue de sport", "Outfit sportivo", "Chándal", "Dres", "Roupa de Desporto");
			AddRow("clothesSportsDESCR", "-", "-", "", "-", "-", "-");
			AddRow("clothesRegular", "Regular outfit", "Tenue régulière", "Abiti quotidiani", "Ropa normal", "Codzienne ubranie", "Roupa Normal");
			AddRow("clothesRegularDESCR", "-", "-", "", "-", "-", "-");
			// These three button IDs, and "btnDefault" below, carry identical texts in every
			// column. They stay distinct rows because lookup is by ID only.
			AddRow("scBtnCircuitPanneau", "Button", "Bouton", "Bottone", "Botón", "Przycisk", "Botão");
			AddRow("scBtnPanneauManette", "Button", "Bouton", "Bottone", "Botón", "Przycisk", "Botão");
			AddRow("scBtnPanneauBatterie", "Button", "Bouton", "Bottone", "Botón", "Przycisk", "Botão");
			AddRow("panneau", "Panel", "Panneau", "Pannello", "Panel", "Panel", "Painel");
			AddRow("btnDefault", "Button", "Bouton", "Bottone", "Botón", "Przycisk", "Botão");
			AddRow("scCircuitPanneau", "Quantum circuit slot", "Emplacement de circuit quantique", "Spazio per il circuito quantico", "Ranura de circuito cuántico", "Slot układu kwantowego", "Slot de circuito quântico");
			AddRow("scSilotBatterie", "Nuclear battery silot", "Silot de batterie nucléaire", "Spazio per la batteria nucleare", "Ranura de batería nuclear", "Slot baterii atomowej", "Slot de bateria nuclear");
			AddRow("scPanneauIndicateurBatterie", "Power indicator", "Indicateur d'alimentation", "Indicatore di energia", "Indicador de alimentación", "Wskaźnik energii", "Indicador de Bateria");
			AddRow("scPanneauIndicateurDerivateur", "Energy derivated inside hooked item", "Energie dérivée dans l'objet accroché", "Energia ricavata dall'elemento all'interno", "Energía derivada al objeto anclado", "Energia pozyskiwana z podłączonego obiektu", "Energia derivada dentro de objeto conectado");
			AddRow("scDerivatorHook", "Derivator's hook", "Accroche du dérivateur", "Gancio del deviatore", "Ancla del derivador", "Zaczep pobornika", "Gancho do Derivador");
			AddRow("scDerivator", "Quantum derivator", "Dérivateur quantique", "Derivatore quantico", "Derivador cuántico", "Pobornik kwantowy", "Derivador Quântico");
			AddRow("scPanel", "supercomputer panel", "panneau du supercalculateur", "Pannello supercomputer", "panel del superordenador", "panel superkomputera", "painel do supercomputador");
			AddRow("scPanelStartup", "starting panel", "panneau de démarrage", "Pannello di avvio", "panel de arranque", "panel startowy", "painel inicial");
			AddRow("scPanelCircuits", "quantum circuits panel", "panneau des circuits quantiques", "Pannello dei circuiti quantici", "panel de circuitos cuánticos", "panel obwodów kwantowych", "painel de circuitos quânticos");
			AddRow("scPanelBattery", "nuclear battery panel", "panneau de la batterie nucléaire", "Pannello della batteria nucleare", "panel de la batería nuclear", "panel baterii atomowej", "painel de bateria nuclear");
			AddRow("scPanelDerivator", "energy derivator panel", "panneau du dérivateur d'énergie", "Pannello del derivatore di energia", "panel del derivador de energía", "panel pobornika energii", "painel de energia derivada");
			// The it, pl and pt cells are empty strings here and in the two lever rows that
			// follow, except "scManette", whose six cells all hold text.
			AddRow("labPanelHoloscan", "holoscan panel", "panneau de l'holoscan", "", "panel holoescáner", "", "");
			AddRow("doorManette", "Release lever", "Levier de déblocage", "", "Maneta de liberación", "", "");
			AddRow("scManette", "Startup lever", "Levier de démarrage", "Leva di azionamento", "Maneta de arranque", "Dźwignia startowa", "Alavanca de inicialização");
			AddRow("labHolosocleManette", "Opening lever", "Levier d'ouverture", "", "Maneta de apertura", "", "");
			// The ID itself contains the bracketed token "[LETTER]". GetRow does no substitution,
			// so a lookup must pass the ID with the token verbatim, and the texts also keep the
			// token as stored. The matching description ID is "scCircuitDESCR", without the token.
			AddRow("scCircuit[LETTER]", "Quantum circuit board '[LETTER]'", "Circuit quantique '[LETTER]'", "Circuito Quantico '[LETTER]'", "Placa de circuitos cuánticos '[LETTER]'", "Kwantowa płytka drukowana '[LETTER]'", "Placa de circuito quântico '[LETTER]'");
			AddRow("scCircuitDESCR", "-", "-", "-", "-", "-", "-");
			// The IDs begin with a capital letter. GetRow compares by ordinal string equality, so
			// GetRow("alpha") does not find this row; it logs an error and returns null.
			AddRow("Alpha", "Alpha", "Alpha", "Alpha", "Alfa", "Alfa", "Alfa");
			AddRow("Beta", "Beta", "Beta", "Beta", "Beta", "Beta", "Beta");
			AddRow("Delta", "Delta", "Delta", "Delta", "Delta", "Delta", "Delta");
			AddRow("Gamma", "Gamma", "Gamma", "Gamma", "Gamma", "Gamma", "Gama");
			AddRow("Zeta", "Zeta", "Zeta", "Zeta", "Zeta", "Dzeta", "Zeta");
			AddRow("Theta", "Theta", "Theta", "Theta", "Theta", "Theta", "Teta");
			AddRow("Iota", "Iota", "Iota", "Iota", "Iota", "Jota", "Iota");
			AddRow("Kappa", "Kappa", "Kappa", "Kappa", "Kappa", "Kappa", "Kappa");
			AddRow("Sigma", "Sigma", "Sigma", "Sigma", "Sigma", "Sigma", "Sigma");
			AddRow("Omega", "Omega", "Omega", "Omega", "Omega", "Omega", "Omega");
			// Each letter has "Mk4" and "Exp" variants as further separate IDs, built by appending
			// the suffix to the capitalized letter name, for example "Alpha" becomes "AlphaMk4"
			// and "AlphaExp".
			AddRow("AlphaMk4", "Alpha - Mark IV", "Alpha - Mark IV", "Alpha - Mark IV", "Alfa - Mark IV", "Alfa - Mark IV", "Alfa - Mark IV");
			AddRow("BetaMk4", "Beta - Mark IV", "Beta - Mark IV", "Beta - Mark IV", "Beta - Mark IV", "Beta - Mark IV", "Beta - Mark IV");
			AddRow("DeltaMk4", "Delta - Mark IV", "Delta - Mark IV", "Delta - Mark IV", "Delta - Mark IV", "Delta - Mark IV", "Delta - Mark IV");
			AddRow("GammaMk4", "Gamma - Mark IV", "Gamma - Mark IV", "Gamma - Mark IV", "Gamma - Mark IV", "Gamma - Mark IV", "Gama - Mark IV");
			AddRow("ZetaMk4", "Zeta - Mark IV", "Zeta - Mark IV", "Zeta - Mark IV", "Zeta - Mark IV", "Dzeta - Mark IV", "Zeta - Mark IV");
			AddRow("ThetaMk4", "Theta - Mark IV", "Theta - Mark IV", "Theta - Mark IV", "Theta - Mark IV", "Theta - Mark IV", "Teta - Mark IV");
			AddRow("IotaMk4", "Iota - Mark IV", "Iota - Mark IV", "Iota - Mark IV", "Iota - Mark IV", "Jota - Mark IV", "Iota - Mark IV");
			AddRow("KappaMk4", "Kappa - Mark IV", "Kappa - Mark IV", "Kappa - Mark IV", "Kappa - Mark IV", "Kappa - Mark IV", "Kappa - Mark IV");
			AddRow("SigmaMk4", "Sigma - Mark IV", "Sigma - Mark IV", "Sigma - Mark IV", "Sigma - Mark IV", "Sigma - Mark IV", "Sigma - Mark IV");
			AddRow("OmegaMk4", "Omega - Mark IV", "Omega - Mark IV", "Omega - Mark IV", "Omega - Mark IV", "Omega - Mark IV", "Omega - Mark IV");
			// The "Exp" variants follow the same column pattern as the "Mk4" rows: the letter name
			// as given in each language, then a fixed suffix.
			AddRow("AlphaExp", "Alpha - Exp", "Alpha - Exp", "Alpha - Exp", "Alfa - Exp", "Alfa - Exp", "Alfa - Exp");
			AddRow("BetaExp", "Beta - Exp", "Beta - Exp", "Beta - Exp", "Beta - Exp", "Beta - Exp", "Beta - Exp");
			AddRow("DeltaExp", "Delta - Exp", "Delta - Exp", "Delta - Exp", "Delta - Exp", "Delta - Exp", "Delta - Exp");
			AddRow("GammaExp", "Gamma - Exp", "Gamma - Exp", "Gamma - Exp", "Gamma - Exp", "Gamma - Exp", "Gama - Exp");
			AddRow("ZetaExp", "Zeta - Exp", "Zeta - Exp", "Zeta - Exp", "Zeta - Exp", "Dzeta - Exp", "Zeta - Exp");
			AddRow("ThetaExp", "Theta - Exp", "Theta - Exp", "Theta - Exp", "Theta - Exp", "Theta - Exp", "Teta - Exp");
			AddRow("IotaExp", "Iota - Exp", "Iota - Exp", "Iota - Exp", "Iota - Exp", "Jota - Exp", "Iota - Exp");
			AddRow("KappaExp", "Kappa - Exp", "Kappa - Exp", "Kappa - Exp", "Kappa - Exp", "Kappa - Exp", "Kappa - Exp");
			AddRow("SigmaExp", "Sigma - Exp", "Sigma - Exp", "Sigma - Exp", "Sigma - Exp", "Sigma - Exp", "Sigma - Exp");
			AddRow("OmegaExp", "Omega - Exp", "Omega - Exp", "Omega - Exp", "Omega - Exp", "Omega - Exp", "Omega - Exp");
			// Door IDs share the "door" prefix, and each names one door. Like the other fixtures,
			// none of them has a "DESCR" row. The plain "door" ID further down is a separate row.
			AddRow("doorDefault", "door", "porte", "Porta", "Puerta", "drzwi", "porta");
			AddRow("doorDonators", "Donators room", "Chambre des Donateurs", "Camera dei donatori", "Habitación de donantes", "pokój wspierających", "Sala dos Doadores");
			AddRow("doorTranslators", "Translators room", "Chambre des Traducteurs", "Camera dei traduttori", "Habitación de traductores", "pokój tłumaczy", "Sala dos Tradutores");
			AddRow("doorTesters", "Testers room", "Chambre des Testeurs", "Camera dei tester", "Habitación de probadores", "pokój testerów", "Sala dos Testadores");
			AddRow("doorRefGatherers", "Consultants room", "Chambre des Consultants", "Camera dei consulenti", "Habitación de consultores", "pokój konsultantów", "Sala dos Consultores");
			AddRow("doorTheorizers", "Theorists room", "Chambre des Théoriciens", "Camera dei teorizzatori", "Habitación de teorizadores", "pokój teoretyków", "Sala dos Teorizadores");
			AddRow("doorAssistant", "Assistant's room", "Chambre de l'Assistant", "Camera dell'assistente", "Habitación del asistente", "pokój asystenta", "Sala dos Assistentes");
			AddRow("doorJim", "Jim bedroom", "Chambre de Jim", "Camera da letto di Jim", "Habitación de Jim", "pokój Jima", "Quarto do Jim");
			AddRow("doorJeremie", "Jeremy bedroom", "Chambre de Jérémie", "Camera da letto di Jeremy", "Habitación de Jeremy", "pokój Jeremiego", "Quarto do Jeremy");
			AddRow("doorSissi", "Sissi bedroom", "Chambre de Sissi", "Camera da letto di Sissi", "Habitación de Sissi", "pokój Sissi", "Quarto da Sissi");
			AddRow("doorMathias", "Mathias bedroom", "Chambre de Mathias", "Camera da letto di Mathias", "Habitación de Mathias", "pokój Mathiasa", "Quarto do Mathias");
			AddRow("doorMatthieu", "Matthieu bedroom", "Chambre de Matthieu", "Camera da letto di Matthieu", "Habitación de Matthieu", "pokój Matthieu", "Quarto do Matthieu");
			AddRow("doorJulien", "Julien bedroom", "Chambre de Julien", "Camera da letto di Julien", "Habitación de Julien", "pokój Julien", "Quarto do Julien");
			AddRow("doorMillyTamiya", "Milly and Tamiya bedroom", "Chambre de Milly et Tamiya", "Camera da letto di Milly e Tamiya", "Habitación de Milly y Tamiya", "pokój Milly i Tamiyi", "Quarto da Milly e Tamiya");
			AddRow("doorUlrichOdd", "Ulrich and Odd bedroom", "Chambre d'Odd et Ulrich", "Camera da letto di Ulrich e Odd", "Habitación de Ulrich y Odd", "pokój Urlicha i Odda", "Quarto do Ulrich e Odd");
			AddRow("doorUlrich", "Ulrich bedroom", "Chambre d'Ulrich", "Camera da letto di Ulrich", "Habitación de Ulrich", "pokój Urlicha", "Quarto do Ulrich");
			AddRow("doorNicoHerve", "Nicolas and Herb bedroom", "Chambre de Nicolas et Hervé", "Camera da letto di Herb e Nicholas", "Habitación de Nicolás y Herb", "pokój Nicolasa i Herba", "Quarto do Nicolas e Herb");
			AddRow("doorAelita", "Aelita bedroom", "Chambre d'Aelita", "Camera da letto di Aelita", "Habitación de Aelita", "pokój Aelity", "Quarto da Aelita");
			AddRow("doorChristophe", "Christophe bedroom", "Chambre de Christophe", "Camera da letto di Cristophe", "Habitación de Christophe", "pokój Chritopha", "Quarto do Christophe");
			AddRow("doorBastien", "Bastien bedroom", "Chambre de Bastien", "Camera da letto di Bastien", "Habitación de Bastien", "pokój Bastiena", "Quarto do Bastien");
			AddRow("doorCagibi", "Storage room", "Cagibi", "sgabuzzino", "Trastero", "kanciapa", "Armazém");
			AddRow("doorShowers", "Douches", "Showers", "docce", "Duchas", "prysznice", "Chuveiros");
			AddRow("doorExit", "Exit door", "Porte de sortie", "porta di uscita", "Puerta de salida", "drzwi wyjściowe", "Porta de saída");
			AddRow("noteDalrenor", "Dalrenor's diagram", "schéma de Dalrenor", "Diagramma di Dalrenor", "Diagrama de Dalrenor", "szkic Kawy", "Diagrama do Dalrenor");
			AddRow("noteDalrenorDESCR", "Some notes regarding the supercomputer circuits", "Des notes sur les circuits du supercalculateur", "Qualche appunto riguardante i circuiti del Supercomputer", "Algunas notas sobre los circuitos del superordenador", "Jakieś notatki dotyczące układów superkomputera", "Algumas anotações sobre os circuitos do supercomputador");
			AddRow("planDoor", "Security door diagram", "Schéma de porte sécurisée", "Diagramma della porta blindata", "Diagrama de la puerta de seguridad", "Plan drzwi bezpieczeństwa", "Diagrama da porta de segurança");
			// Each cell contains \n, a newline character, between the note text and the author
			// line, so the stored text spans two lines.
			AddRow("planDoorDESCR", "Notes regarding laboratory security door.\nAuthor: Tomas Ferreira.", "Des notes sur la porte de sécurité du laboratoire.\nAuteur: Tomas Ferreira.", "Note relative alla porta blindata del laboratorio.\nAutore: Tomas Ferreira.", "Notas sobre la puerta de seguridad del laboratorio.\nPor Tomas Ferreira.", "Uwagi dotycząće drzwi bezpieczeństwa do laboratorium.\nAutor: Tomas Ferreira.", "Notas a respeito da porta de segurança do laboratório.\nAutor: Tomas Ferreira.");
			AddRow("scPistonDown", "Elevate Pillar", "Elever le pilier", "Pilastro elevato", "Elevar el pilar", "Podnieś Filar", "Subir Pilar");
			AddRow("scPistonUp", "Lower Pillar", "Abaisser le pilier", "Pilastro inferiore", "Bajar el pilar", "Opuść Filar", "Descer Pilar");
			AddRow("stickyNote", "Sticky note", "Post-It", "Post-It", "Post-It", "Karteczka samoprzylepna", "Post-It");
			AddRow("stickyNoteDalrenor", "Sticky note", "Post-It", "Post-It", "Post-It", "Karteczka samoprzylepna", "Post-It");
			// Every cell is an empty string, unlike the "-" placeholder rows.
			AddRow("stickyNoteDalrenorDESCR", "", "", "", "", "", "");
			AddRow("neuralHeadset", "Neural headset", "Casque neuronal", "Cuffia neuronale", "Casco neuronal", "Słuchawki neuronowe", "Capacete neural");
			AddRow("neuralHeadsetDESCR", "Act in many different ways on the user's brain", "Agit de plusieurs façons sur le cerveau de l'utilisateur", "Agisce in maniera differente a seconda del cervello di chi la utilizza", "Actúa de diferentes maneras en el cerebro del usuario", "Wpływają na mózg użytkownika na wiele różnych sposobów", "Age de diferentes maneiras no cérebro do utilizador");
			// Headset versions use "V2" and "V3" suffixes on the ID, while the texts say "Mark II"
			// and "Mark III". Each version has its own "DESCR" row with the same texts.
			AddRow("neuralHeadsetV2", "Neural headset Mark II", "Casque neuronal Mark II", "Cuffia neuronale Mark II", "Casco neuronal Mark II", "Słuchawki neuronowe Mark II", "Capacete neural Mark II");
			AddRow("neuralHeadsetV2DESCR", "Act in many different ways on the user's brain", "Agit de plusieurs façons sur le cerveau de l'utilisateur", "Agisce in maniera differente a seconda del cervello di chi la utilizza", "Actúa de diferentes maneras en el cerebro del usuario", "Wpływają na mózg użytkownika na wiele różnych sposobów", "Age de diferentes maneiras no cérebro do utilizador");
			AddRow("neuralHeadsetV3", "Neural headset Mark III", "Casque neuronal Mark III", "Cuffia neuronale Mark III", "Casco neuronal Mark III", "Słuchawki neuronowe Mark III", "Capacete neural Mark III");
			AddRow("neuralHeadsetV3DESCR", "Act in many different ways on the user's brain", "Agit de plusieurs façons sur le cerveau de l'utilisateur", "Agisce in maniera differente a seconda del cervello di chi la utilizza", "Actúa de diferentes maneras en el cerebro del usuario", "Wpływają na mózg użytkownika na wiele różnych sposobów", "Age de diferentes maneiras no cérebro do utilizador");
			AddRow("neuralHeadsetCable", "Neural headset cable", "Cable du casque neuronal", "Cavo della cuffia neuronale", "Cable del casco neuronal", "Kabel do słuchawek neuronowych", "Cabo do capacete neural");
			AddRow("neuralHeadsetCableDESCR", "Connects the headset to any computer", "Connecte le casque à n'importe quel ordinateur", "Collega la cuffia con qualsiasi computer", "Conecta el casco a cualquier ordenador", "łączy słuchawki z dowolnym komputerem", "Conecta o capacete com qualquer computador");
			AddRow("fakeId", "Fake identity papers", "Faux papiers d'identité", "False carte d'identità", "falsos documentos de identidad", "fałszywe dokumenty", "documentos de identidade falsificados");
			AddRow("fakeIdDESCR", "Perfect to live a life hidden from the government", "Parfait pour vivre une vie à l'abri du gouvernement", "Perfetta per condurre una vita nascosta al governo", "perfectos para vivir una vida oculta del gobierno", "idealne do życia w ukryciu przed rządem", "perfeitos para viver uma vida escondida do governo");
			AddRow("fuse", "Fuse", "Fusible", "Fusibile", "Fusible", "Bezpiecznik", "Fusível");
			AddRow("fuseDESCR", "Perfect to replace blown up fuses.", "Parfait pour remplacer les fusibles cramés.", "Perfetto per sostituire i fusibili saltati.", "Perfecto para cambiar fusibles fundidos", "Idealny do wymiany spalonych bezpieczników.", "Perfeito para substituir fusíveis queimados");
			AddRow("energyBar", "-", "-", "-", "-", "-", "-");
			AddRow("energyBarDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("thermometer", "Thermometer", "Thermomètre", "Termometro", "termómetro", "termometr", "termômetro");
			AddRow("thermometerDESCR", "Gives the temperature of a room compared to the temperature of the exterior", "Donne la température d'une salle par rapport à la température de l'exterieur", "Fornisce la temperatura di una stanza rispetto alla temperatura esterna", "Indica la temperatura de una sala comparada a la del exterior", "Pokazuje temperaturę pomieszczenia w porównaniu do temperatury zewnętrznej", "Fornece a temperatura de uma sala em comparação com a temperatura do exterior");
			AddRow("empBomb", "EMP Bomb", "Bombe EMP", "Granata EMP", "Bomba EMP", "Bomba EMP", "Bomba EMP");
			AddRow("empBombDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("skateboard", "Skateboard", "Skateboard", "Skateboard", "Skate", "Deskorolka", "Skate");
			AddRow("skateboardDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("usbKey", "Usb Key", "Clef Usb", "Chiavetta USB", "Pen-drive USB", "Pendrive", "Chave USB");
			AddRow("usbKeyDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("blackboard", "Black board", "Tableau d'école", "Lavagna", "Pizarra", "Tablica", "Quadro negro");
			// These two rows hold single words rather than object names, and they have no "DESCR"
			// companions.
			AddRow("damaged", "damaged", "endommagé", "Danneggiato", "dañado", "uszkodzony", "danificado");
			AddRow("broken", "broken", "cassé", "Rotto", "roto", "popsuty", "partido");
			AddRow("holomap", "Holomap", "Holomap", "Holomappa", "Holomapa", "Holomapa", "Holomapa");
			AddRow("cdPlayer", "cd drive", "lecteur cd", "Lettore cd", "lector de cd", "odtwarzacz cd", "leitor de cd");
			AddRow("fdPlayer", "floppy drive", "lecteur de disquette", "Lettore disco", "lector de disquete", "stacja dyskietek", "leitor de disquetes");
			// The it, pl and pt cells hold "-" here and in "chipTray" below, while the "cd" and
			// "fd" rows around them hold full text.
			AddRow("chipPlayer", "chip drive", "lecteur de puce", "-", "lector de chip", "-", "-");
			AddRow("cdTray", "cd slot", "emplacement cd", "Slot cd", "ranura cd", "slot napędu cd", "entrada de cd");
			AddRow("chipTray", "chip slot", "emplacement puce", "-", "ranura de chip", "-", "-");
			AddRow("fdTray", "fd slot", "emplacement disquette", "Slot disco", "ranura disquete", "slot napędu dyskietek", "entrada de disquetes");
			AddRow("digicode", "digicode", "digicode", "Digicode", "digicode", "digicode", "digicode");
			AddRow("ladder", "ladder", "échelle", "Scala", "escalera", "drabina", "escada");
			AddRow("muret", "low wall", "muret", "Muretto", "murete", "niski murek", "muro");
			AddRow("controlBox", "control box", "boîtier de contrôle", "Scatola di controllo", "caja de controles", "skrzynka kontrolna", "caixa de controlo");
			AddRow("computerTower", "computer tower", "tour d'ordinateur", "Torre del computer", "torre del ordenador", "wieża komputerowa", "torre de computador");
			AddRow("button", "button", "bouton", "Bottone", "botón", "przycisk", "botão");
			AddRow("hatch", "hatch", "trappe", "Botola", "trampilla", "klapa", "escotilha");
			AddRow("scanograph", "scanner", "scanner", "Scanner", "escáner", "skaner", "scanner");
			AddRow("scannerBox", "scanner box", "boitier de scanner", "Scatola dello scanner", "caja de escáner", "skrzynka skanera", "caixa do scanner");
			AddRow("scannerMasterBox", "scanners master box", "boitier maître des scanners", "Scatola master degli scanner", "caja maestra de los escáneres", "główna skrzynka skanerów", "caixa mestre dos scanners");
			AddRow("assemblyLineController", "assembly line controller", "contrôleur de ligne d'assemblage", "Controllo della linea di assemblamento", "controlador de la cadena de montaje", "kontroler linii montażowej", "controlador da linha de montagem");
			// "door" and "doorDefault" are both IDs with the same en text. Either key resolves,
			// each to its own row.
			AddRow("door", "door", "porte", "Porta", "puerta", "drzwi", "porta");
			AddRow("fuseHolder", "fuse holder", "porte-fusible", "Portafusibili", "portafusibles", "uchwyt bezpiecznika", "suporte de fusíveis");
			AddRow("armChair", "armchair", "fauteuil", "Poltrona", "sillón", "fotel", "braço da cadeira");
			AddRow("chairDefault", "chair", "chaise", "Sedia", "silla", "krzesło", "cadeira");
			AddRow("sofa", "sofa", "canapé", "Divano", "sofá", "sofa", "sofá");
			AddRow("towerInterface", "tower interface", "interface de la tour", "Interfaccia della torre", "interfaz de la torre", "interfejs wieży", "interface da torre");
			AddRow("scInterface", "supercomputer interface", "interface du supercalculateur", "Interfaccia del Supercomputer", "interfaz del superordenador", "interfejs superkomputera", "interface do supercomputador");
			AddRow("lpInterface", "laptop interface", "interface du portable", "Interfaccia del Portatile", "interfaz del portátil", "interfejs laptopa", "interface do portátil");
			AddRow("pcInterface", "pc interface", "interface du pc", "Interfaccia del PC", "interfaz del ordenador fijo", "interfejs komputera", "interface do computador");
			AddRow("caInterface", "carthage interface", "interface de carthage", "Interfaccia di cartagine", "interfaz de Cartago", "interfejs kartaginy", "interface de carthage");
			AddRow("icInterface", "immu's interface", "interface d'immu", "Interfaccia di Immu", "interfaz de Immu", "interfejs immu", "interface do immu");
			AddRow("fcInterface", "interface", "interface", "Interfaccia", "interfaz", "interfejs", "interface");
			AddRow("pcJeremy", "Jeremy's pc", "pc de Jérémie", "PC di Jeremy", "ordenador de Jeremy", "komputer Jeremiego", "PC do Jeremy");
			AddRow("spoilerChest", "chest of spoilers", "coffre à spoiler", "Scatola di spoilers", "caja de spoilers", "skrzynia spoilerów", "cesto de spoilers");
			AddRow("scInterfaceCables", "interface cables", "cables de l'interface", "Cavi dell'interfaccia", "cables de la interfaz", "kable interfejsu", "cabos de interface");
			AddRow("valve", "valve", "vanne", "Valvola", "válvula", "zawór", "válvula");
			AddRow("manhole", "manhole", "bouche d'égout", "Tombino", "boca de alcantarilla", "właz", "bueiro");
			AddRow("casier", "locker", "casier", "Armadietto", "taquilla", "szafka", "Cacifo");
			AddRow("armoire", "closet", "armoire", "Armadio", "armario", "szafa", "Roupeiro");
			AddRow("drawer", "drawer", "tiroir", "Cassetto", "cajón", "szuflada", "Gaveta");
			AddRow("bed", "bed", "lit", "Letto", "cama", "łóżko", "cama");
			AddRow("telescope", "telescope", "télescope", "telescopio", "telescopio", "teleskop", "telescópio");
			AddRow("cakeBox", "cake box", "boîte à gâteaux", "scatola per torte", "caja de tartas", "pudełko na ciasto", "caixa de bolo");
			// Last entry. The it, pl and pt cells are empty strings. When the constructor returns,
			// rowIDs and Rows hold one entry per AddRow call above, in the same order.
			AddRow("diaryK", "diary", "journal", "", "diario", "", "");
		}

		#region AUTO-GENERATED
		
		/// <summary>
		/// Appends the ID to rowIDs and a new Row built from the same seven strings to Rows. Both
		/// appends must happen for every call to keep the two lists aligned. No check is made for
		/// duplicates, null or empty values, so a repeated ID adds a second row that GetRow never
		/// reaches, because IndexOf stops at the first match.
		/// </summary>
		public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
		{
			rowIDs.Add(ID);
			Rows.Add ( new Row(ID, en, fr, it, es, pl, pt));
		}

		/// <summary>
		/// Empties both lists together, which keeps them aligned at zero entries. The constructor
		/// does not run again afterwards, so every GetRow call logs an error and returns null until
		/// rows are added back through AddRow. Instance keeps returning the same, now empty,
		/// object.
		/// </summary>
		public void ClearRows()
		{
			rowIDs.Clear();
			Rows.Clear();
		}
		
		/// <summary>
		/// Holder for the shared instance. Its static field is set by the type initializer, which
		/// the runtime runs at most once and before the field is first read. Type initialization is
		/// guarded by the runtime, so concurrent first calls to Instance still see a single
		/// Inventory.
		/// </summary>
		private class NestedDB
		{
			public NestedDB()
			{
			}
			/// <summary>
			/// Created through Inventory's private constructor, which is reachable here because
			/// NestedDB is nested inside Inventory. Being readonly, the reference cannot be
			/// replaced after initialization, although the object's lists can still be changed
			/// through AddRow, ClearRows and rowIDs.
			/// </summary>
			internal static readonly Inventory instance = new Inventory();
		}
		
		/// <summary>
		/// Every call returns the same object. The first access may trigger NestedDB's type
		/// initializer, and with it the constructor that adds all the rows.
		/// </summary>
		public static Inventory Instance
		{
			get
			{
				return NestedDB.instance;
			}
		}

		/// <summary>
		/// Looks the ID up with two linear scans of rowIDs: Contains, then IndexOf. It then reads
		/// Rows at the matching position. Matching uses ordinal, case-sensitive string equality.
		/// For example, GetRow("fuse") returns the row added with "fuse", while GetRow("Fuse") logs
		/// an error and returns null. The Row returned is the one held in Rows, not a new object
		/// built for the call.
		/// </summary>
		public Row GetRow(string in_RowString)
		{
			// Stays null on the not-found path, which is the only result a caller gets for an
			// unknown ID.
			Row retVal = null;
			
			// A null argument is not found unless a null ID was added, so it takes this path too.
			if(!rowIDs.Contains(in_RowString))
			{
				// String concatenation turns a null ID into empty text. For example, GetRow(null)
				// logs "" is not a member of the "Inventory" IDs enumeration. The method then
				// returns null instead of throwing, so callers must check the result.
				Debug.LogError ("\"" + in_RowString + "\" is not a member of the \"Inventory\" IDs enumeration.");
				return retVal;
			}
			
			// Contains has just succeeded, so IndexOf returns the first matching position, which
			// is 0 or more. Reading Rows at that index gives the paired row only while Rows is at
			// least as long as rowIDs and in the same order.
			retVal = Rows[rowIDs.IndexOf(in_RowString)];
			
			return retVal;
		}
		
		#endregion
	}
}
