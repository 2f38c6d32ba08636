/*
 * Holds one in-memory table of menu and option labels. Each entry is keyed by a string ID and
 * carries text in six languages: English, French, Italian, Spanish, Polish and Portuguese. The
 * private constructor fills two parallel lists through AddRow, one with the IDs and one with Row
 * objects, so the ID at position i matches the Row at position i as long as both lists change
 * together. Callers reach the one shared table through Instance, which builds it on first access
 * via the nested holder class. GetRow then maps an ID to its Row, or logs an error and returns
 * null for an unknown ID; ClearRows empties both lists at once.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Translations
{
	/// <summary>
	/// Sealed and given only a private constructor, so instances come only from the nested holder
	/// below; callers use OptionNames.Instance rather than new.
	/// </summary>
	public sealed class OptionNames : DB
	{
		/// <summary>
		/// Row objects in insertion order; Rows[i] is the entry whose ID sits at _rowIDs[i], and
		/// GetRow depends on that pairing to turn an ID's index into a Row. Any code that edits
		/// this public list directly must make the matching change to the ID list, or lookups
		/// return the wrong Row.
		/// </summary>
		public List<Row> Rows = new List<Row>();
		/// <summary>
		/// IDs in the same order as Rows, used only as a key column: GetRow searches it for the
		/// position of an ID and then reads Rows at that position.
		/// </summary>
		public List<string> _rowIDs = new List<string>();

		/// <summary>
		/// AddRow, ClearRows and GetRow all reach the ID list through this property rather than the
		/// field, so assigning a new list here changes which IDs they see without touching Rows.
		/// </summary>
		public List<string> rowIDs
		{
			get { return _rowIDs; }
			// Swaps in the caller's list as is, and Rows stays unchanged; the new list must hold
			// IDs in the same order as Rows for GetRow to keep pairing them correctly.
			set { _rowIDs = value; }
		}

		/// <summary>
		/// Runs once, when the nested holder initializes its static field. Field initializers run
		/// before this body, so both lists already exist when the first AddRow call uses them. Row
		/// order here sets each entry's index: "creerPar" lands at 0, "back" at 17, and after the
		/// last call both lists hold 188 entries, indices 0 to 187.
		/// </summary>
		private OptionNames()
		{
			// Arguments are positional in AddRow's order: ID, then English, French, Italian,
			// Spanish, Polish, Portuguese. Nothing checks which language a string is in, so text
			// given in the wrong slot is stored under the wrong language without any error.
			AddRow("creerPar", "created by", "créé par", "creato da", "Creado por", "stworzone przez", "criado por");
			// IDs are matched exactly and case-sensitively by GetRow, so a caller asking for
			// "StoryMode" would get null and a logged error instead of this row.
			AddRow("storyMode", "Story Mode", "Mode Histoire", "Modalità Storia", "Modo historia", "Tryb opowieści", "Modo história");
			AddRow("storyModeMain", "Main Story", "Histoire principale", "Storia Principale", "Historia principal", "Główna opowieść", "História Principal");
			// The "OLD" suffix is part of this ID, and the row is a separate entry from
			// "storyModeCarthage" on the next line; each ID finds only its own row.
			AddRow("storyModeCarthageOLD", "Carthage Story", "Histoire de Carthage", "Storia di Cartagine", "Historia de Cartago", "Historia Kartaginy", "História da Carthage");
			AddRow("storyModeCarthage", "Project Carthage", "Projet Carthage", "Progetto Cartagine", "Proyecto Cartago", "Projekt Kartagina", "Projeto Carthage");
			AddRow("customMode", "Custom Mode", "Mode Libre", "Modalità Libera", "Modo Libre", "Tryb Dowolny", "Modo Customizado");
			AddRow("customModeCreate", "New Game", "Nouvelle Partie", "Nuova Partita", "Nueva Partida", "Nowa Gra", "Novo Jogo");
			// The leading "$" belongs to the ID itself, so callers must pass "$presetDefaultB"
			// with the dollar sign for GetRow to find it.
			AddRow("$presetDefaultB", "Basic parameters", "Paramètres basiques", "Parametri di base", "Parámetros básicos", "Podstawowe parametry", "Parâmetros básicos");
			AddRow("$presetModifiedB", "Modified parameters", "Paramètres modifiés", "Parametri modificati", "Parámetros modificados", "Zmodyfikowane parametry", "Parâmetros modificados");
			// "$presetDefault" and "$presetDefaultB" are distinct IDs with distinct texts;
			// List.Contains and IndexOf compare whole strings, so neither one matches the other.
			AddRow("$presetDefault", "By Default", "Par Défaut", "Di Default", "Por defecto", "Domyślnie", "Por defeito");
			AddRow("$presetModified", "Modified", "Modifié", "Modificato", "Modificado", "Zmodyfikowano", "Modificado");
			AddRow("customModeQuick", "New Quick Game", "Nouvelle Partie rapide", "Nuova Partita Rapida", "Nueva partida rápida", "Nowa szybka gra", "Nova partida rápida");
			AddRow("customconfig", "Custom config", "Config personnalisée", "Config. Personalizzata", "Config. personalizada", "Konfig. gry dowolnej", "Config. Customizada");
			// "quitter" and "quitterp" on the later line are separate keys; one being a prefix of
			// the other has no effect on lookup because matching is on the full string.
			AddRow("quitter", "quit", "quitter", "chiudi", "cerrar", "wyjdź", "sair");
			AddRow("credits", "credits", "crédits", "crediti", "créditos", "twórcy", "créditos");
			AddRow("quitterp", "quit game", "quitter la partie", "chiudi il gioco", "cerrar partida", "wyjdź z aktualnej gry", "sair do jogo");
			// The Polish slot repeats the English word; every slot receives a string here, so a
			// language with no distinct wording simply stores the same text again.
			AddRow("startGame", "start", "commencer", "avvio", "empezar", "start", "começar");
			AddRow("back", "back", "retour", "indietro", "atrás", "wróć", "retornar");
			AddRow("codeTerreOblig", "earth code compulsory", "code terre obligatoire", "codice terra obbligatorio", "código tierra obligatorio", "wymagany kod ziemia", "código terra obrigatório");
			AddRow("connexionLyokoauto", "auto Lyoko Connection", "connexion Lyoko auto", "connessione automatica a Lyoko", "conexión automática con lyoko", "automatyczne połączenie z Lyoko", "conexão automática com Lyoko");
			AddRow("connexionCarthageauto", "auto Carthage Connection", "connexion carthage auto", "connessione automatica al settore 5", "conexión automática con sector 5", "automatyczne połączenie z Kartaginą", "conexão automática com o Setor 5");
			AddRow("configtype", "config. type", "type config.", "tipologia di config.", "tipo config.", "konfig. typu", "tipo de config.");
			AddRow("configgeneral", "config. generale", "config. générale", "config. principale", "config. general", "konfig. ogólna", "config. gerais");
			AddRow("configxana", "config. xana", "config. Xana", "config. xana", "config. xana", "konfig. xany", "config. de xana");
			AddRow("autoConnexionLC", "auto connection", "auto-connexion", "connessione automatica", "conex. auto.", "auto-połączenie", "auto-conexão");
			AddRow("autoConnexionLyoko", "auto connection lyoko", "auto-connexion lyoko", "connessione automatica a Lyoko", "conex. auto. con lyoko", "auto-połączenie z Lyoko", "conexão automática com lyoko");
			AddRow("autoConnexionCoeurVirtuel", "auto connection virtual heart", "auto-connexion coeur virtuel", "connessione automatica al nucleo", "conex. auto. con el núcleo", "auto-połączenie z rdzeniem Lyoko", "conexão automática com o núcleo");
			AddRow("display", "display", "affichage", "schermo", "gráficos", "grafika", "exibir");
			AddRow("accessibility", "accessibility", "accessibilité", "accessibilità", "accesibilidad", "dostępność", "acessibilidade");
			// The Italian text ends with a space, and that space is part of the stored value
			// handed back in the Row.
			AddRow("dataSecurity", "anonymous data", "données anonymes", "dati anonimi ", "datos anónimos", "anonimowe dane", "dados anônimos");
			AddRow("vmapSkid", "vmap skid", "skid vmap", "mappa virtuale skid", "mapa virtual skid", "map wirt. skid.", "vmap skid");
			AddRow("mapping", "controls", "contrôles", "controlli", "controles", "sterowanie", "controlos");
			// The four direction labels each get their own ID, so a caller looking up one
			// direction gets only that direction's text.
			AddRow("controlUp", "up", "haut", "sopra", "arriba", "góra", "cima");
			AddRow("controlDown", "down", "bas", "sotto", "abajo", "dół", "baixo");
			AddRow("controlRight", "right", "droite", "destra", "derecha", "prawo", "direita");
			AddRow("controlLeft", "left", "gauche", "sinistra", "izquierda", "lewo", "esquerda");
			AddRow("controlRun", "run", "courir", "corsa", "correr", "bieg", "correr");
			// Accented and apostrophe characters are ordinary parts of the C# string literal; no
			// escaping is needed except for double quotes and backslashes.
			AddRow("controlCrouch", "crouch", "s'accroupîr", "accovacciamento", "agacharse", "kucanie", "agachar");
			AddRow("controlLeave", "exit screen", "sortir de l'écran", "esci dall'interfaccia", "salir de la pantalla", "wyjdź z ekranu", "sair do ecrã");
			AddRow("controlInteract", "interact", "intéragir", "interagire", "interactuar", "użyj", "interagir");
			// "controlInventory" and the later "inventory" row carry the same texts under
			// different IDs; each ID keeps its own index, so both can be looked up independently.
			AddRow("controlInventory", "inventory", "inventaire", "inventario", "inventario", "ekwipunek", "inventário");
			AddRow("fullscreen", "Fullscreen", "Plein écran", "schermo intero", "Pantalla completa", "Pełny ekran", "Ecrã inteiro");
			AddRow("countdownDesign", "Countdown variation", "Variation compteur", "variazione del conto alla rovescia ", "Variación cuenta atrás", "Rodzaj odliczania", "Variação de contagem regressiva");
			AddRow("quality", "quality", "qualité", "qualità", "calidad", "jakość", "qualidade");
			AddRow("motionBlur", "motion blur", "flou de mouvement", "sfocatura movimento", "desenfoque de movimiento", "rozmycie ruchu", "borrão de movimento");
			AddRow("subtitles", "subtitles", "sous-titres", "sottotitoli", "subtítulos", "napisy", "legendas");
			// The underscore is part of the ID, and GetRow needs the exact spelling
			// "skidForceLoc_OnExitRK".
			AddRow("skidForceLoc_OnExitRK", "self-localization on replika exit", "auto-localisation en sortie de replika", "localizzazione autom. all'uscita di una replika", "auto-localización al salir de una Replika", "auto-lokalizacja po wyjściu z repliki", "auto-localização na saída da replika");
			AddRow("skidForceLoc_OnExitSEA", "self-localization on sea exit", "auto-localisation en sortie de la mer", "localizzazione autom. all'emersione", "auto-localización al salir del Mar", "auto-lokalizacja po wyjściu z morza", "auto-localização na saída do mar");
			AddRow("timeMarkerNotifs", "agenda notifications", "notifications agenda", "notifiche agenda", "notificaciones agenda", "powiadomienia terminarza", "Notificações da agenda");
			AddRow("fpsRamCounter", "fps / ram counter", "compteur fps / ram", "contatore fps / ram", "contador fps / ram", "licznik fps / ram", "contador fps / ram");
			AddRow("realcamSensibility", "camera sensitivity", "sensibilité caméra", "sensibilità di camera", "sensibilidad de cámara", "czułość kamery", "sensibilidade da câmera");
			AddRow("camSensibility", "vmap camera sensitivity", "sensibilité caméra vmap", "sensibilità di camera della vmap", "sensibilidad de cámara vmap", "czułość kamery vmap", "sensibilidade da câmera do vmap");
			AddRow("holomapNoise", "holomap noise (interface)", "son holomap (interface)", "rumore dell'holomappa (interfaccia)", "ruido del holomapa (interfaz)", "dźwięk holomapy (interfejs)", "som do holomapa (interface)");
			AddRow("masterVolume", "main volume", "volume principal", "volume principale", "volumen general", "głośność ogólna", "volume principal");
			AddRow("musicVolume", "music volume", "volume musique", "volume musica ", "volumen música", "głośność muzyki", "volume da música");
			AddRow("sfxVolume", "sfx volume", "volume effets sonores", "volume effetti sonori", "volumen sfx", "głośność efektów", "volume sfx");
			AddRow("voicesLangage", "voices", "voix", "voci", "voces", "głosy", "vozes");
			AddRow("voiceVolume", "voice volume", "volume voix", "volume voci", "volumen voces", "głośność głosów", "volume das vozes");
			AddRow("voiceLangage", "voice language", "langue des voix", "lingua voci", "idioma voces", "język głosów", "Idioma das vozes");
			AddRow("textLangage", "text language", "langue des textes", "lingua testi", "idioma textos", "język napisów", "Idioma dos textos");
			// The same word in five slots and an accented form in the Portuguese one; each slot is
			// stored exactly as written, so a small spelling change in one language stays in that
			// language only.
			AddRow("audio", "audio", "audio", "audio", "audio", "audio", "áudio");
			AddRow("parenthesisMode", "parenthesis mode", "mode parenthèses", "modalità parentesi", "modo paréntesis", "tryb nawiasów", "modo de parênteses");
			AddRow("camShakeElevator", "elevator camera shake", "tremblement caméra élévateur", "tremore telecamera ascensore", "temblor cámara ascensor", "wstrząsy kamery w windzie", "tremor da câmara do elevador");
			AddRow("displayReadmeShallPauseGame", "help pause mode", "mode pause dans l'aide", "modalità pausa durante sez.aiuto", "pausar juego en la ayuda", "tryb pauzy przy otwartej pomocy", "modo pausa de ajuda");
			AddRow("customGameTooltips", "show tooltips", "afficher les info-bulles", "mostra i suggerimenti", "mostrar globos de ayuda", "pokaż dymki", "mostrar balões de ajuda");
			AddRow("resetProfile", "reset player profile", "ràz du profil joueur", "ripristino profilo giocatore", "restablecer perfil del jugador", "zresetuj profil gracza", "resetar perfil do jogador");
			AddRow("resetOptions", "reset all options", "ràz des options", "ripristino opzioni iniziali", "reestablecer opciones", "zresetuj wszystkie opcje", "reiniciar tudo");
			AddRow("resetWindowsPos", "reset windows", "remise à zéro fenêtres", "ripristino posizione finestre", "Resetear ventanas", "zresetuj okna", "reiniciar janelas");
			AddRow("screenFolder", "screenshots", "captures d'écran", "screenshot", "pantallazos", "screenshoty", "capturas de ecrã");
			// This row holds "screenshot" in four of the six slots; the ID "screenshot" differs
			// from "screenFolder" on the line above, which holds a different label.
			AddRow("screenshot", "screenshot", "screenshot", "screenshot", "pantallazo", "screenshot", "captura de ecrã");
			AddRow("saveWindows", "save windows", "sauvegarder fenêtres", "salva le finestre", "Guardar ventanas", "zapisz okna", "salvar janelas");
			AddRow("newGame", "new game", "nouvelle partie", "nuova partita", "nueva partida", "Nowa gra", "novo jogo");
			AddRow("newGameContinue", "continue story...", "continuer l'histoire...", "continua la storia...", "continuar la historia...", "kontynuuj opowieść...", "continuar história...");
			AddRow("chapterSelection", "chapters selection", "selection des chapitres", "selezione del capitolo", "selección de capítulos", "wybór rozdziałów", "seleção de capítulos");
			AddRow("loadaGame", "load game", "charger une partie", "carica partita", "cargar partida", "Wczytaj grę", "carregar jogo");
			AddRow("loadSave", "Load a Save", "Charger une sauvegarde", "carica un salvataggio", "Cargar un guardado", "Wczytaj zapis", "carregar um jogo salvo");
			AddRow("loadAutosave", "Load an Autosave", "Charger une sauvegarde auto.", "carica un salvataggio automatico", "Cargar un guardado automático", "Wczytaj auto-zapis", "carregar um jogo auto-salvo");
			// The Italian value carries a trailing space that is returned as part of the text.
			AddRow("continuer", "Continue", "Continuer", "Continua ", "Continuar", "Kontynuuj", "Continuar");
			AddRow("options", "options", "options", "opzioni", "opciones", "opcje", "opções");
			AddRow("inventory", "inventory", "inventaire", "inventario", "inventario", "ekwipunek", "inventário");
			AddRow("agenda", "agenda", "agenda", "agenda", "agenda", "terminarz", "agenda");
			// The ID is a French word while the English slot holds "album"; lookup uses the ID
			// only and never searches inside the translated texts.
			AddRow("trombinoscope", "album", "trombinoscope", "album", "directorio de fotos", "szkolny album", "álbum");
			AddRow("timeline", "timeline", "continuité", "timeline", "timeline", "timeline", "timeline");
			AddRow("siteOfficiel", "Official website", "Site Officiel", "sito ufficiale", "Página oficial", "Oficjalna strona", "Site Oficial");
			AddRow("showOptionsInStudy", "show options under consideration", "afficher les options à l'étude", "mostra parametri in studio", "mostrar opciones planeadas", "pokaż\u00A0opcje w trakcie rozwoju", "mostrar opções em estudo");
			AddRow("hideOptionsInStudy", "hide options under consideration", "cacher les options à l'étude", "nascondi parametri in studio", "ocultar opciones planeadas", "ukryj opcje w trakcie rozwoju", "ocultar opções em estudo");
			// "overviewMode" and "customGameConfig_overview" share most of their texts but differ
			// in the Spanish slot, and each stays a separate entry reached by its own ID.
			AddRow("overviewMode", "overview", "vue d'ensemble", "vis. d'insieme", "vista resumen", "przegląd", "visão geral");
			AddRow("classicviewMode", "classic view", "vue classique", "vis. classica", "vista clásica", "widok klasyczny", "visão clássica");
			AddRow("customGameConfig_general", "general", "général", "principale", "general", "ogólne", "geral");
			AddRow("customGameConfig_startup", "startup", "démarrage", "avvio", "inicio", "uruchomienie", "início");
			AddRow("customGameConfig_xanaLyoko", "xana lyoko", "xana lyoko", "xana-lyoko", "XANA-Lyoko", "xana lyoko", "XANA-Lyoko");
			AddRow("customGameConfig_xanaEarth", "xana earth", "xana terre", "xana-terra", "XANA-Tierra", "xana ziemia", "XANA-Terra");
			AddRow("customGameConfig_overview", "overview", "vue d'ensemble", "vis. d'insieme", "resumen", "przegląd", "visão geral");
			AddRow("costumes", "virtual outfit", "uniforme virtuel", "outfit virtuale", "traje virtual", "ubiór wirtualny", "traje virtual");
			AddRow("operatorOnStartup", "operator", "opérateur", "operatore", "operador", "operator", "operador");
			AddRow("weatherOnStartup", "weather", "météo", "meteo", "clima", "pogoda", "clima");
			// Identical text in all six slots, so the label reads the same whichever language the
			// caller takes from the Row.
			AddRow("scInitOnStartup", "scInit", "scInit", "scInit", "scInit", "scInit", "scInit");
			// The rows from here down are each a separate ID; their position in this list matters
			// only as the index GetRow reads, not for any meaning beyond that.
			AddRow("difficulty", "Difficulty", "Difficulté", "Difficoltà", "Dificultad", "Poziom trudności", "Dificuldade");
			AddRow("battleTimerSpeed", "Battle Turn Speed", "Vitesse des tours de combats", "Velocità dei turni di combattimento", "Velocidad de los turnos de combate", "Czas trwania tury w walce", "Velocidade dos turnos de batalha");
			AddRow("macrocodeRulesExceptions", "Macrocode Exceptions", "Exceptions de Macrocode", "Eccezioni codice macro", "Excepciones código macro", "Wyjątki Makrokodu", "Exceções do Macrocode");
			AddRow("xanaMonsterMat", "materialized monster", "monstre materialisé", "mostri materializzati sulla terra", "monstruo materializado", "materializacja potworów", "monstro materializado");
			AddRow("xanaMilitarySat", "satellite - lazer", "satellite - laser", "satellite - laser", "satélite - láser", "satelita - laser", "satélite - laser");
			AddRow("xanaDeadlyInterface", "deadly interface", "interface mortelle", "interfaccia mortale", "interfaz mortal", "zabójczy interfejs", "interface mortífero");
			AddRow("xanaMeteor", "meteor", "météorite", "meteorite", "meteorito", "meteoryt", "meteoro");
			AddRow("xanaHumanXanatif", "xanafication", "xanatification", "xanificazione", "xanificación", "xanafikacja", "xanificação");
			AddRow("xanaBeastXanatif", "dangerous beast", "bête dangereuse", "animale pericoloso", "bestia peligrosa", "niebezpieczna bestia", "besta perigosa");
			AddRow("xanaSwarmXanatif", "deadly swarm", "nuée mortelle", "sciami letali", "plaga mortal", "zabójczy rój", "enxame mortífero");
			AddRow("xanaObjectXanatif", "cursed object", "objet maudit", "oggetto posseduto", "objeto maldito", "opętany przedmiot", "objeto amaldiçoado");
			AddRow("xanaPolymorphicClone", "polymorphic clone", "clone polymorphe", "spettro poliforme", "clon polimórfico", "polimorficzny klon", "clone polimórfico");
			AddRow("xanaPoltergeist", "poltergeist", "esprit frappeur", "fantasma", "poltergeist", "zjawa", "poltergeist");
			AddRow("xanaZombification", "zombification", "zombification", "zombificazione", "zombificación", "zombifikacja", "zombificação");
			AddRow("xanaWeatherDisaster", "weather disaster", "désastres météo.", "disastro ambientale", "desastres meteorológicos", "katastrofa naturalna", "desastre climático");
			AddRow("xanaElectricSphere", "electric sphere", "sphère électrique", "sfera elettrica", "esfera eléctrica", "elektryczna sfera", "esfera elétrica");
			AddRow("xanaClouds", "electric cloud", "nuage électrique", "nuvola elettrica", "nube eléctrica", "elektryczna chmura", "nuvem elétrica");
			AddRow("xanaToxicGaz", "toxic gas", "gaz toxique", "gas tossico", "gas tóxico", "toksyczny gaz", "gás tóxico");
			AddRow("xanaMagneticFieldOverload", "magnetic field", "champ magnétique", "campo magnetico", "campo magnético", "pole magnetyczne", "campo magnético");
			AddRow("xanaSismic", "earthquakes", "tremblements de terre", "terremoto", "terremotos", "trzęsienia ziemii", "tremor de terra");
			AddRow("xanaZeroGravity", "zero gravity", "gravité zéro", "gravità zero", "gravedad cero", "brak grawitacji", "gravidade zero");
			AddRow("xanaNuclearOverload", "power plant overload", "surcharge centrale", "sovraccarico centrale elettrica", "sobrecarga central eléctrica", "przeciążenie elektrowni", "sobrecarga central elétrica");
			AddRow("xanaSuicideAutobus", "suicide bus", "bus suicide", "pullman suicida", "bus suicida", "zabójczy bus", "autocarro suicida");
			AddRow("xanaRailwayAccident", "railway accident", "accident ferroviaire", "incidente ferroviario", "accidente ferroviario", "wypadek kolejowy", "acidente ferroviário");
			AddRow("xanaFighterAircraft", "fighter aircraft", "avion de chasse", "aereo da combattimento", "avión militar", "myśliwiec wojskowy", "avião militar");
			AddRow("rogueMarabounta", "rogue marabounta", "marabounta libre", "marabunta a piede libero", "marabunta libre", "niezależna marabounta", "marabounta livre");
			AddRow("xanaMIB", "xanafied man in black", "homme en noir xanatifié", "uomo in nero xanificato", "hombre de negro xanificado", "zxanafikowany agent", "homem de preto xanificado");
			AddRow("xanaTeacher", "xanafied teacher", "professeur xanatifié", "professore xanificato", "profesor xanificado", "zxanafikowany nauczyciel", "professor xanificado");
			AddRow("xanaStudent", "xanafied student", "élève xanatifié", "studente xanificato", "estudiante xanificado", "zxanafikowany uczeń", "estudante xanificado");
			AddRow("xanaCriminal", "xanafied criminal", "criminel xanatifié", "criminale xanificato", "criminal xanificado", "zxanafikowany przestępca", "criminoso xanificado");
			AddRow("xanaCrows", "xanafied crows", "corbeaux xanatifiés", "corvi xanificati", "cuervos xanificados", "zxanafikowane tłumy", "corvos xanificados");
			AddRow("xanaRats", "xanafied rats", "rats xanatifiés", "topi xanificati", "ratas xanificadas", "zxanafikowane szczury", "ratos xanificicados");
			AddRow("xanaWolf", "xanafied wolves", "loups xanatifiés", "lupi xanificati", "lobos xanificados", "zxanafikowane wilki", "lobos xanificados");
			AddRow("xanaBoar", "xanafied boar", "sanglier xanatifié", "cinghiale xanificato", "jabalí xanificado", "zxanafikowany dzik", "javali xanificado");
			AddRow("xanaHornets", "xanafied hornets", "frelons xanatifiées", "calabroni xanificati", "avispones xanificados", "zxanafikowane szerszenie", "vespas xanificadas");
			AddRow("xanaSamuraiArmor", "xanafied samurai armor", "armure de samourai xanatifiée", "armatura da samurai xanificata", "armadura samurái xanificada", "zxanafikowana zbroja samuraja", "armadura samurai xanificada");
			AddRow("xanaFactoryRobot", "xanafied factory robot", "robot de l'usine xanatifié", "robot della fabbrica xanificato", "robot de fábrica xanificado", "zxanafikowany robot z fabryki", "robô da fábrica xanificado");
			AddRow("xanaMovieRobot", "xanafied movie robot", "robot de film xanatifié", "robot del set cinematografico xanificato", "robot de película xanificado", "zxanafikowany robot z filmu", "robô de filme xanificado");
			AddRow("xanaKiwi2", "xanafied kiwi 2.0", "kiwi 2.0 xanatifié", "kiwi 2.0 xanificato ", "kiwi 2.0 xanificado", "zxanafikowany kiwi 2.0", "kiwi 2.0 xanificado");
			// Each of these name rows repeats the same text in every language slot, the same
			// pattern as the "scInit" row above.
			AddRow("aelitaLifeOnStartup", "aelita", "aelita", "aelita", "aelita", "aelita", "aelita");
			AddRow("oddOnStartup", "odd", "odd", "odd", "odd", "odd", "odd");
			AddRow("ulrichOnStartup", "ulrich", "ulrich", "ulrich", "ulrich", "ulrich", "ulrich");
			AddRow("yumiOnStartup", "yumi", "yumi", "yumi", "yumi", "yumi", "yumi");
			AddRow("williamOnStartup", "william", "william", "william", "william", "william", "william");
			AddRow("lyokoTeamOnStartup", "virtualized team", "équipe virtualisée", "squadra virtualizzata", "equipo virtualizado", "zwirtualizowana drużyna", "equipa virtualizada");
			AddRow("earthTeamOnStartup", "terrestrial team", "équipe terrestre", "squadra sulla Terra", "equipo en la Tierra", "ziemska drużyna", "equipa na Terra");
			AddRow("teamMissionPos", "team position", "position de l'équipe", "posizione della squadra", "posición del equipo", "miejsce drużyny", "posição da equipa");
			AddRow("taldalorHopperAlive", "taldalor hopper alive", "taldalor hopper vivant", "taldalor hopper vivo", "taldalor hopper vivo", "taldalor hopper żyje", "taldalor hopper vivo");
			AddRow("lyokoOnStartup", "lyoko", "lyoko", "lyoko", "lyoko", "lyoko", "lyoko");
			AddRow("sector5ExtrasOnStartup", "5th sector extras", "extras du 5e territoire", "costruzioni nel quinto settore", "extras del Sector 5", "dodatki w sektorze 5.", "extras do Setor 5");
			AddRow("skidOnStartup", "skidbladnir", "skidbladnir", "skidblandnir", "skidbladnir", "skidbladnir", "skidbladnir");
			AddRow("replikaDiscovered", "replika discovered", "replika découvert", "replika scoperta", "replika descubierta", "odkryta replika", "réplika descoberta");
			AddRow("earthTroubles", "earth troubles", "ennuis sur terre", "distrazioni sulla terra", "problemas en La Tierra", "kłopoty na ziemi", "problemas na Terra");
			AddRow("dnaFusion", "dna fusion", "fusion adn", "fusione dna", "fusión de ADN", "fuzja DNA", "fusão de ADN");
			AddRow("dnaFusionV", "dna fused", "adn fusionné", "dna fuso", "ADN fusionado", "DNA złączone", "ADN fundido");
			AddRow("matercodeCarthage", "mater codes discovered", "mater codes découverts", "codici di materializzazione per il settore 5", "códigos de materialización del Sector 5", "kody materializacyjne odnalezione", "códigos de materialização descobertos");
			AddRow("diaryDecyphered", "hopper's diary decyphered", "journal de hopper decrypté", "diario di hopper decodificato", "diario de hopper desencriptado", "dziennik hoppera odszyfrowany", "diário de hopper descodificado");
			AddRow("infiniteHolidays", "infinite holidays", "vacances infinies", "vacanze infinite", "vacaciones infinitas", "nieskończone ferie", "férias infinitas");
			AddRow("headTeacher", "head teacher", "professeur principal", "professore di riferimento", "profesor principal", "wychowawca", "professor principal");
			AddRow("classRepresentative", "class representative", "délégué de classe", "rappresentante di classe", "delegado de clase", "przewodniczący klasy", "delegado de turma");
			AddRow("xanaFirstAwakening", "xana awakening", "réveil de xana", "risveglio di xana", "despertar de XANA", "przebudzenie xany", "despertar da XANA");
			AddRow("xanaRandomMonster", "random monsters", "monstres aléatoires", "mostri casuali", "monstruos aleatorios", "losowe potwory", "monstros aleatórios");
			AddRow("futureFlash", "future flash", "flash de prémonition", "flash futuro", "flash futuro", "wizja przyszłości", "visão futura");
			AddRow("towerScanProgram", "towers program", "programme des tours", "programma delle torri", "programa de torres", "program wież", "programa de torres");
			AddRow("dnaAlterations", "dna alterations", "altérations adn", "alterazioni del dna", "alteraciones de adn", "modyfikacje dna", "alterações de adn");
			// The "LEGACY" prefix is part of the ID, so callers must pass "LEGACYdnaMixBugs" in
			// full to find this row.
			AddRow("LEGACYdnaMixBugs", "dna mix bugs", "bugs de mélange adn", "bug di miscela del dna", "errores de mezcla de adn", "błędy zmiany DNA", "bugs de mistura de ADN");
			AddRow("virtBugs", "virtualization bugs", "bugs de virtualisation", "alterazione della virtualizzazione", "manipulaciones de virtualización", "błędy wirtualizacji", "manipulações de virtualização");
			AddRow("overvBugs", "overvehicles bugs", "bugs d'overhicules", "alterazione della materializzazione dei veicoli", "manipulaciones de vehículos", "błędy pojazdów", "manipulações de materialização dos veículos");
			AddRow("defectiveOS", "defective O.S.", "O.S. defectueux", "O.S malfunzionante", "S.O. defectuoso", "uszkodzony SO", "S.O. defeituoso");
			// The "OLD_" prefix is part of the ID and separates this row from the others that
			// carry the same Spanish and Portuguese text.
			AddRow("OLD_xanaVirtManipulation", "virtualization manipulation", "manipulation virtualisation", "manipolazione della virtualizzazione", "manipulaciones de virtualización", "manipulacja wirtualizacją", "manipulações de virtualização");
			AddRow("OLD_xanaVehicleManipulation", "vehicles mater manipulation", "manipulation mater vehicules", "manipolazione della materializzazione dei veicoli", "manipulaciones de materialización de vehículos", "manipulacja materializacją pojazdów", "manipulações de materialização dos veículos");
			AddRow("xanaMonsterQuantity", "monster quantity", "quantité de monstres", "quantità\u00A0di mostri", "número de monstruos", "ilość potworów", "quantidade de monstros");
			AddRow("xanaReplikaQuantity", "replika quantity", "quantité de replikas", "quantità di replike", "cantidad de replikas", "ilość replik", "quantidade de réplikas");
			AddRow("xanaEarthAttacks", "earth attacks", "attaques terrestres", "attacchi sulla terra", "ataques en la tierra", "ataki na ziemię", "ataques na terra");
			AddRow("xanaSectorDestruction", "sectors destruction", "destruction territoires", "distruzione dei settori", "destrucción de los sectores", "kasowanie sektorów", "destruição de setores");
			AddRow("xanaMultipleAttacks", "simultaneous attacks", "attaques simultanées", "attacchi simultanei", "ataques simultáneos", "jednoczesne ataki", "ataques simultâneos");
			AddRow("xanaCoreAttacks", "lyoko's heart destruction", "destruction coeur de lyoko", "distruzione del nucleo di lyoko", "destrucción del núcleo de lyoko", "zniszczenie rdzenia Lyoko", "destruição do núcleo de lyoko");
			AddRow("xanaGarageAttacks", "in-garage skid destruction", "destruction skid dans le garage", "distruzione della skid nell'hangar ", "destrucción del skid en su garaje", "zniszczenie skida w garażu", "destruição do skid na garagem");
			AddRow("xanaSeaMonsterQuantity", "sea monster quantity", "quantité de monstres marins", "quantità di mostri del mare digitale", "cantidad de monstruos del mar", "ilość potworów w morzu", "quantidade de monstros do mar");
			AddRow("xanaScyphozoaXanafie", "xanafying scyphozoa", "méduse xanatifiante", "scyphozoa (xanificazione) ", "Scyphozoa xanificadora", "xanafikująca scyfozoa", "xanficação por scyphozoa");
			AddRow("xanaScyphozoaSteal", "thief scyphozoa", "méduse voleuse", "scyphozoa (furto) ", "Scyphozoa ladrona", "kradnąca scyfozoa", "roubo da Scyphozoa");
			AddRow("xanaScyphozoaDrainSkid", "draining skid scyphozoa", "méduse draineuse skid", "scyphozoa (attacco alla Skid)", "Scyphozoa drenadora Skid", "scyfozoa uszkadzająca skida", "drenagem da Scyphozoa no skid");
			AddRow("xanaAnthozoaUse", "anthozoa", "anthozoa", "anthozoa", "anthozoa", "anthozoa", "anthozoa");
			AddRow("xanaGuardianUse", "guardian", "gardien", "guardiano", "guardián", "strażnik", "guardião");
			AddRow("xanaPolymorphUse", "polymorph", "polymorphe", "spettro poliforme", "clon polimórf.", "polimorf", "polimorfos");
			AddRow("xanaKolossusUse", "kolossus", "kolosse", "kolossus", "koloso", "kolos", "kolossus");
			AddRow("xanaCytatoUse", "cytato", "cytato", "cytato", "calamar", "kalmar", "cytato");
			AddRow("xanaSeaTrap", "sea trap", "piège marin", "trappole nel mare digitale", "Trampa en el Mar Digital", "morska pułapka", "armadilha no mar digital");
			AddRow("xanaDigitalSeaRise", "digital sea rise", "montée de la mer numérique", "aumento del livello del mare digitale", "subida del Mar Digital", "podniesienie poziomu cyfrowego morza", "elevação do Mar Digital");
			AddRow("xanaDoubleTower", "trap tower", "tour piégée", "torre trappola", "torre trampa", "wieża pułapka", "torre armadilhada");
			// Last row added; it sits at index 187, so after construction both lists have a Count
			// of 188.
			AddRow("xanaReplikaTranslateEnemies", "replika translations", "translations replika", "teletrasporto sulla replika", "traslaciones replika", "teleportacje w replikach", "translações da replika");
		}

		/// <summary>
		/// Appends the ID and a new Row built from the same arguments, in that order, so both lists
		/// grow by one and the new entry gets index Count - 1 in each. Nothing checks for an
		/// existing ID: if an ID were added twice, both lists would hold two entries for it, and
		/// GetRow would only ever reach the first, since IndexOf returns the earliest match.
		/// </summary>
		public void AddRow (string ID, string en, string fr, string it, string es, string pl, string pt)
		{
			// Goes through the rowIDs property, so when a caller has replaced the ID list the new
			// ID lands in that list while the Row still goes into Rows.
			rowIDs.Add (ID);
			Rows.Add (new Row (ID, en, fr, it, es, pl, pt));
		}

		/// <summary>
		/// Empties both lists together so their counts stay equal. Afterward every GetRow call logs
		/// an error and returns null until AddRow puts rows back; the constructor does not run
		/// again, because the holder's single instance stays the same object.
		/// </summary>
		public void ClearRows ()
		{
			rowIDs.Clear ();
			Rows.Clear ();
		}

		/// <summary>
		/// Returns the Row stored for an exact, case-sensitive ID, or null when the ID is absent. A
		/// successful lookup scans the ID list twice, once in Contains and once in IndexOf, each
		/// linear in the number of rows (188 after construction). Example: "back" was the
		/// eighteenth row added, so IndexOf returns 17 and the method returns Rows[17]; "Back" is
		/// not found, is logged and yields null. A null argument is not in the list, so it also
		/// goes down the error path.
		/// </summary>
		public Row GetRow (string in_RowString)
		{
			// Starts as null so the early return on a missing ID hands back null to the caller.
			Row returnRow = null;
			
			// The membership test runs first because IndexOf would give -1 for a missing ID, and
			// Rows[-1] would throw ArgumentOutOfRangeException rather than returning null.
			if (!rowIDs.Contains(in_RowString)) {
				// Logs through Unity's Debug.LogError with the requested ID in quotes, then
				// continues; the caller still has to handle the null result.
				Debug.LogError ("\"" + in_RowString + "\" is not a member of the \"OptionNames\" IDs enumeration.");
				return returnRow;
			}
			
			// The index found in the ID list is used directly on Rows, so this step relies on both
			// lists being in the same order and at least as long as that index.
			returnRow = Rows [rowIDs.IndexOf (in_RowString)];
			
			return returnRow;
		}

		/// <summary>
		/// Every call returns the same object, created the first time NestedDB.instance is read;
		/// that first read runs the private constructor and fills all 188 rows.
		/// </summary>
		public static OptionNames Instance
		{
			get { return NestedDB.instance; }
		}
		
		/// <summary>
		/// Holder class whose only job is to keep the single OptionNames in a static readonly
		/// field, so the object is built when this class initializes rather than when OptionNames
		/// itself is first touched.
		/// </summary>
		private class NestedDB
		{
			#pragma warning disable 414
			
			/// <summary>
			/// An explicit static constructor, even an empty one, stops the C# compiler from
			/// marking the type beforefieldinit, so the runtime initializes the field below only on
			/// the first access to NestedDB, not at some earlier time of its choosing.
			/// </summary>
			static NestedDB()
			{
			}
			
			/// <summary>
			/// The runtime runs a type's initializer once, even when several threads reach it
			/// together, so every caller of Instance shares this one table and AddRow calls from
			/// the constructor happen only once.
			/// </summary>
			internal static readonly OptionNames instance = new OptionNames();
		}
	}
}
