/*
 * Builds a fixed, in-memory table of interface text in six languages. Each AddRow call gives a
 * string key followed by six translations, always in the order English, French, Italian, Spanish,
 * Polish, Portuguese, as the 'english' row shows with 'angielski' before 'inglês'. Words is sealed
 * and its only constructor is private, so only members of Words can create an instance. The
 * constructor runs every AddRow call once, top to bottom. Keys mix English and French words, and
 * suffixes such as _fem, SHORT, DESCR and _old mark variants of a base entry.
 */
namespace Translations
{
    public sealed partial class Words: DB
    {
        /// <summary>
        /// Public, mutable list, created by its field initializer. C# runs field initializers
        /// before the constructor body, so the list already exists when the first AddRow call runs.
        /// It is an instance field, not a static one, so each Words instance has its own list.
        /// Because the field is public and writable, any code holding an instance can add to, clear
        /// or replace it after construction.
        /// </summary>
        public System.Collections.Generic.List<Row> Rows = new System.Collections.Generic.List<Row>();
        /// <summary>
        /// Public list of strings, created by its initializer before the constructor body runs,
        /// like Rows, and so non-null during every AddRow call. The leading underscore does not
        /// make it private: any holder of a Words instance can read or change it. It starts empty,
        /// and nothing in this constructor touches it by name.
        /// </summary>
        public System.Collections.Generic.List<string> _rowIDs = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Private, parameterless constructor, so instances can only be created from inside Words.
        /// Its body is nothing but AddRow calls, each with seven string arguments: one key, then
        /// one text per language. Each new instance runs all of them again into its own fresh
        /// lists, so the table is rebuilt per instance rather than shared. The order of the calls
        /// is the order in which rows are passed to AddRow.
        /// </summary>
        private Words()
        {
            // The first six rows are keyed by two-letter language codes. Unlike the rows that
            // follow, each puts the language's own name in all six columns, so 'français' reads
            // the same whichever language is active. A language picker can then show every choice
            // in a form its own speakers recognise, even while the rest of the interface is in
            // another language.
            AddRow("en", "english", "english", "english", "english", "english", "english");
            AddRow("fr", "français", "français", "français", "français", "français", "français");
            AddRow("it", "italiano", "italiano", "italiano", "italiano", "italiano", "italiano");
            AddRow("es", "español", "español", "español", "español", "español", "español");
            // In these code rows 'pt' comes before 'pl', but that is not the column order. In
            // every row Polish is the fifth translation and Portuguese the sixth. For example, the
            // 'polish' row has 'polski' fifth and 'polaco' sixth. Anyone adding a language, or
            // reading a row by position, should go by the column order and not by the order of
            // these six rows.
            AddRow("pt", "português", "português", "português", "português", "português", "português");
            AddRow("pl", "polski", "polski", "polski", "polski", "polski", "polski");
            // From here on, language names are translated: each column spells the language in its
            // own tongue, and the English column stays lowercase to match the key. Worked through
            // the 'english' row: French 'anglais', Italian 'inglese', Spanish 'inglés', Polish
            // 'angielski', Portuguese 'inglês'. Compare the 'en' row above, which holds 'english'
            // in every column.
            AddRow("english", "english", "anglais", "inglese", "inglés", "angielski", "inglês");
            AddRow("french", "french", "français", "francese", "francés", "francuski", "francês");
            AddRow("italian", "italian", "italien", "italiano", "italiano", "włoski", "italiano");
            AddRow("spanish", "spanish", "espagnol", "spagnolo", "español", "hiszpański", "espanhol");
            AddRow("portuguese", "portuguese", "portugais", "portoghese", "portugués", "portugalski", "português");
            AddRow("polish", "polish", "polonais", "polacco", "polaco", "polski", "polaco");
            // Message rows begin here. A key does not have to match its English text word for
            // word. 'failedOperation' holds 'operation failed', with the words in the other order.
            // Each translation is a whole phrase, so word order is set separately per language:
            // French reads 'échec de l'opération' and Polish 'operacja nie powiodła się'.
            AddRow("failedOperation", "operation failed", "échec de l'opération", "operazione fallita ", "operación fallida", "operacja nie powiodła się", "operação falhada");
            // This key is built from French words, 'commande non entrer', while its English text
            // is 'command not typed'. Keys in this table are opaque identifiers whose language
            // varies from row to row. Search for the exact key string, with its mixed case, rather
            // than for an English spelling of it.
            AddRow("commandenonEntrer", "command not typed", "commande non entrée", "comando non inserito", "comando no introducido", "nie wprowadzono komendy", "comando não inserido");
            AddRow("commandFalse", "unknown command", "commande inconnue", "comando sconosciuto", "comando desconocido", "nieznana komenda", "comando desconhecido");
            AddRow("enterCommand", "enter a command", "entrez une commande", "inserisci un comando", "introduce un comando", "wprowadź komendę", "introduz um comando");
            AddRow("enterPlayerName", "enter your player name", "entrez votre nom de joueur", "inserisci il tuo nome da giocatore", "introduce tu nombre de jugador", "wprowadź nazwę gracza", "introduz o teu nome de jogador");
            AddRow("enterPresetName", "enter a preset name", "entrez un nom de preset", "inserisci un nome predefinito", "introduce un nombre de preajuste", "wprowadź nazwę presetu", "introduz um nome para predefenição");
            // The token MSG stays uppercase and untranslated in all six columns. Only the words
            // around it are translated: 'MSG non defini', 'MSG non definito', 'niezdefiniowana
            // MSG'. In Polish the token moves to the end of the phrase, so its position is set by
            // each language's grammar and not by the English text.
            AddRow("commandeInutilisable", "undefined MSG", "MSG non defini", "MSG non definito", "MSG no definido", "niezdefiniowana MSG", "MSG não definida");
            // The next two keys add JEU (game) and MISSION to the same stem, for two different
            // scopes: 'in this game mode' and 'in this mission'. Each scope needs its own row,
            // because the nouns take different articles and genders. French has 'ce mode' but
            // 'cette mission', and Italian has 'questa modalità' but 'questa missione'.
            AddRow("commandeInutilisableJEU", "command unavailable in this game mode", "commande indisponible dans ce mode de jeu", "comando non utilizzabile in questa modalità", "comando no disponible en este modo", "komenda niedostępna w tym trybie gry", "comando indisponível neste modo de jogo");
            AddRow("commandeInutilisableMISSION", "command unavailable in this mission", "commande indisponible dans cette mission", "comando non utilizzabile in questa missione", "comando no disponible en esta misión", "komenda niedostępna w tej misji", "comando indisponínel nesta missão");
            // All six columns hold the identical abbreviation 'proc.', with its trailing period.
            // The next row, 'procCorresp', reuses that abbreviation inside longer phrases whose
            // agreement varies: French 'proc. correspondante' (feminine) and Polish 'proc.
            // odpowiadająca'. The abbreviation itself is never translated.
            AddRow("procedure", "proc.", "proc.", "proc.", "proc.", "proc.", "proc.");
            AddRow("procCorresp", "corresponding proc.", "proc. correspondante", "proc. corrispondente", "proc. correspondiente", "proc. odpowiadająca", "proc. correspondente");
            AddRow("notransport", "no vehicle", "aucun véhicule", "nessun veicolo", "sin vehículo", "brak pojazdu", "sem veículo");
            AddRow("objective", "objective", "objectif", "obiettivo", "objetivo", "cel", "objetivo");
            // 'objective' and 'objectives' are separate rows because plurals change differently in
            // each language. The Polish pair is 'cel' and 'cele', and the Italian pair is
            // 'obiettivo' and 'obiettivi'. Keeping singular and plural as distinct keys avoids any
            // need to build a plural from a suffix.
            AddRow("objectives", "objectives", "objectifs", "obiettivi", "objetivos", "cele", "objetivos");
            AddRow("optionalObjectives", "optional objectives", "objectifs optionnels", "obiettivi facoltativi", "objetivos opcionales", "cele opcjonalne", "objetivos opcionais");
            AddRow("challenges", "challenges", "défis", "challenge", "desafíos", "wyzwania", "desafios");
            AddRow("missions", "missions", "missions", "missioni", "misiones", "misje", "missões");
            AddRow("stats", "statistics", "statistiques", "statistiche", "estadísticas", "statystyki", "estatísticas");
            // Here the V in the key goes with the action word, 'duplicate' / 'dupliquer'. The
            // suffix is not a dependable marker, though. 'confirmV' holds the verb 'confirm' while
            // 'confirm' holds 'confirmed', but 'transferV', 'scanV' and 'virtV' hold past
            // participles such as 'transféré.e'. Read the columns, not the suffix, to know which
            // form a V key carries.
            AddRow("duplicateV", "duplicate", "dupliquer", "crea una copia", "duplicar", "utwórz kopię", "duplicar");
            AddRow("removeChallenge", "remove", "supprimer", "rimuovi", "quitar", "usuń", "remover");
            AddRow("createNew", "create new", "créer nouveau", "crea nuovo", "crear nuevo", "utwórz nowy", "criar novo");
            AddRow("challengeCompleted", "challenge completed", "défi relevé", "challenge completata", "desafío completado", "wyzwanie ukończone", "desafio completo");
            // 'newGameObjective' and 'newOptionalGameObjective' differ only by the word optional.
            // Adjective placement differs per column: French 'nouvel objectif optionnel', Polish
            // 'nowy cel opcjonalny'. Because each row is a complete phrase, none of these
            // languages needs the optional word inserted at a fixed position.
            AddRow("newGameObjective", "new objective", "nouvel objectif", "nuovo obiettivo", "nuevo objetivo", "nowy cel", "novo objetivo");
            AddRow("newOptionalGameObjective", "new optional objective", "nouvel objectif optionnel", "nuovo obiettivo facoltativo", "nuevo objetivo opcional", "nowy cel opcjonalny", "novo objetivo opcional");
            AddRow("teamMemberAdded", "team member added", "membre d'équipe ajouté", "membro della squadra aggiunto", "miembro del equipo añadido", "dodano członka drużyny", "membro de equipa adicionado");
            AddRow("noMoreAlerts", "no more alerts", "fin des alertes", "non ci sono più allarmi", "no hay más alertas", "brak alertów", "não há mais alertas");
            AddRow("youCanEndMission", "you can end the mission", "vous pouvez terminer la mission", "puoi terminare la missione", "puedes terminar la misión", "możesz zakończyć misję", "podes terminar a missão");
            // 'virt', 'diffvirt' and 'revirt' hold short forms with a trailing period in most
            // columns. Polish spells the stem with a w, 'wirt.' and 'rewirt.', because its
            // abbreviation comes from its own word for virtualisation. The trailing period is part
            // of the stored text in each of these columns.
            AddRow("virt", "virt.", "virt.", "virt.", "virt.", "wirt.", "virt.");
            AddRow("diffvirt", "differed virt", "virtualisation différée", "virt. differita", "virtualización diferida", "opóźniona wirt", "virt automática");
            AddRow("revirt", "revirt.", "revirt.", "revirt.", "revirt.", "rewirt.", "revirt.");
            AddRow("tour", "tower", "tour", "torre", "torre", "wieża", "torre");
            AddRow("territoire", "sector", "territoire", "settore", "sector", "sektor", "setor");
            AddRow("mvoice", "voice", "voix", "voce", "voz", "głos", "voz");
            // This group stores one verb in several forms, each under its own key: the command
            // ('close', 'open'), the ongoing form ('opening', 'closing') and the finished state
            // ('opened', 'closed'). Polish shows why one stored word is not enough: 'zamknij' is
            // the command, 'zamykane' the ongoing form and 'zamknięte' the state.
            AddRow("close", "close", "fermer", "chiudere", "cerrar", "zamknij", "fechar");
            AddRow("open", "open", "ouvrir", "aprire", "abrir", "otwórz", "abrir");
            AddRow("opening", "opening", "ouverture", "apertura", "abriendo", "otwieranie", "a abrir");
            AddRow("opened", "opened", "ouvert.e", "aperto", "abierto", "otwarte", "aberto");
            AddRow("closed", "closed", "fermé", "chiuso", "cerrado", "zamknięte", "fechado");
            AddRow("closing", "closing", "fermeture", "chiusura", "cerrando", "zamykane", "a fechar");
            // 'deja' holds the bare adverb 'already', and the keys that follow start with the same
            // stem: 'dejaMater', 'dejaScan', 'dejaScanVirt'. Every translation in those rows is a
            // whole phrase such as 'już zeskanowano'. None of them joins the adverb to another
            // row, so word order stays correct in each language.
            AddRow("deja", "already", "déjà", "già", "ya", "już", "já");
            AddRow("alreadyAdded", "already added", "déjà ajouté", "già aggiunto", "ya añadido", "już dodano", "já foi adicionado");
            AddRow("alreadyInProgress", "already in progress", "déjà en cours", "già in progresso", "ya en progreso", "już w toku", "já está em progresso");
            AddRow("dejaMater", "already materialized", "déjà materialisé", "già materializzato", "ya materializado", "już\u00A0zmaterializowano", "já foi materializado");
            // Where the subject's gender is unknown, each column marks both endings in its own
            // way. French adds '.e' ('scanné.e' elsewhere), Italian and Spanish use a slash
            // ('scansionato/a', 'escaneado/a'), Portuguese uses parentheses ('scaneado(a)'), and
            // Polish mostly uses an impersonal past form, 'zeskanowano', that needs no marker.
            AddRow("dejaScan", "already scanned", "déjà scanné", "già scansionato/a", "ya está escaneado/a", "już zeskanowano", "já foi scaneado(a)");
            // With two participles in one phrase, each column marks gender on both. Italian has
            // 'scansionato/a e virtualizzato/a' and Portuguese 'scaneado(a) e virtualizado(a)'.
            // Polish again avoids the marker with impersonal forms, 'zeskanowano i
            // zwirtualizowano'. The English column has no gender markers at all.
            AddRow("dejaScanVirt", "already scanned and virtualized", "déjà scanné.e et virtualisé.e", "già scansionato/a e virtualizzato/a", "ya está escaneado/a y virtualizado/a", "już zeskanowano i zwirtualizowano", "já foi scaneado(a) e virtualizado(a)");
            // The literal token '[X]' opens the sentence in every column and is spelt the same
            // each time, square brackets included. Each language builds the rest around it: French
            // '[X] ne peut être scanné.e', Polish '[X] nie może zostać zeskanowany/a'. The next
            // row follows the same pattern.
            AddRow("cannotBeScanned", "[X] cannot be scanned", "[X] ne peut être scanné.e", "[X] non può essere scansionato/a", "[X] no puede ser escaneado", "[X] nie może zostać zeskanowany/a", "[X] não pode ser scanneado(a)");
            AddRow("cannotBeAnalyzed", "[X] cannot be analyzed", "[X] ne peut être analysé.e", "[X] non può essere analizzato/a", "[X] no puede ser analizado", "[X] nie może zostać przeanalizowany/a", "[X] não pode ser analisado(a)");
            // This text starts with a verb and has no subject: 'is already ready', 'est déjà
            // prêt.e', 'è già pronto/a'. The subject is not part of the stored string, so the row
            // reads as the tail of a sentence. Other rows do the same, among them 'estEntréTour',
            // 'isEnRoute', 'arriveUsine' and 'activeClef'.
            AddRow("dejaReadyForDevirt", "is already ready for devirt.", "est déjà prêt.e à la dévirtualisation", "è già pronto/a per la devirtualizzazione", "ya está listo/a para la desvirt.", "jest już gotowy(a) do dewirtualizacji", "já está pronto(a) para a desvirtualização");
            AddRow("isInDevirt", "currently in devirt.", "actuellement en dévirt.", "attualmente in devirt.", "actualmente en desvirt.", "w trakcie dewirtualizacji", "atualmente em desvirt.");
            AddRow("autreScan", "Another scan already ongoing", "Autre scan déjà en cours", "Un'altra scansione è già in corso", "Ya hay otro escaneo en curso", "Inne skanowanie w toku", "Há outro scaneamento em progresso");
            // 'complete' carries gender markers in French, Italian, Spanish and Portuguese
            // ('completé.e', 'completo/a'). Polish uses the neuter 'gotowe', which is also the
            // Polish text of the 'ready' row further down. So two keys can share one translation
            // in one column and still differ in the others.
            AddRow("complete", "complete", "completé.e", "completo/a", "completado/a", "gotowe", "completo(a)");
            AddRow("connected", "connected", "connecté.e", "connesso/a", "conectado/a", "połączono", "conectado(a)");
            AddRow("connectionEstablished", "connection established", "connexion établie", "connessione stabilita", "conexión establecida", "połączenie nawiązane", "conexão estabelecida");
            AddRow("disconnected", "disconnected", "déconnecté.e", "disconnesso/a", "desconectado/a", "rozłączono", "desconectado(a)");
            AddRow("missing", "missing", "manquant.e", "assente", "ausente", "nieobecny", "ausente");
            // 'ciblePlural' and 'cible' hold plural and singular. Italian and Spanish use the same
            // words as 'objectives' and 'objective' ('obiettivi', 'objetivo'), while French and
            // Portuguese keep separate words ('cibles', 'alvos'). Keys that look interchangeable
            // in one language need not be so in another, so do not merge rows by comparing a
            // single column.
            AddRow("ciblePlural", "targets", "cibles", "obiettivi", "objetivos", "cele", "alvos");
            AddRow("cible", "target", "cible", "obiettivo", "objetivo", "cel", "alvo");
            AddRow("error", "error", "erreur", "errore", "error", "błąd", "erro");
            // 'confirm' holds the participle ('confirmed', 'confirmé', 'potwierdzono'), and the
            // next key, 'confirmV', holds the command ('confirm', 'confirmer', 'zatwierdź').
            // Worked pair: in Polish the two are different verbs altogether, which is why the
            // English base word alone cannot serve both meanings.
            AddRow("confirm", "confirmed", "confirmé", "confermato", "confirmado", "potwierdzono", "confirmado");
            AddRow("confirmV", "confirm", "confirmer", "conferma", "confirmar", "zatwierdź", "confirmar");
            AddRow("interrupted", "interrupted", "interrompu", "interrotto", "interrumpido", "przerwano", "interrompido");
            AddRow("ready", "ready", "prêt", "pronto", "listo", "gotowe", "pronto");
            // Ongoing actions appear as '… in progress' in English. The other columns each use one
            // fixed idiom across such rows: French 'en cours', Italian 'in corso', Spanish 'en
            // curso', Polish 'w toku', Portuguese 'em progresso'. The same idioms appear in
            // 'scannEnCours', 'attackInProgress' and 'editInProgress'.
            AddRow("buildInProgress", "build in progress", "construction en cours", "costruzione in corso", "construcción en curso", "budowa w toku", "construção em progresso");
            // For the action English writes 'rttp', the French column writes 'fenleren'. The same
            // pairing appears in the other rows about this action, such as 'rttpTooClose',
            // 'fenlerenInUse' and 'enhancedRTTP'.
            AddRow("rttpInProgress", "rttp in progress", "fenleren en cours", "ritorno al passato in corso", "vuelta al pasado en curso", "powrót do przeszłości w toku", "rttp em progresso");
            // The hyphenated compound 'build-code' is identical in English and French. Polish
            // keeps the hyphen ('kod-budowy'), while Italian, Spanish and Portuguese turn it into
            // a noun phrase with 'di' or 'de'. The row 'missingBuildCodes' uses the same wording
            // without the hyphen in English.
            AddRow("buildCode", "build-code", "build-code", "codice di costruzione", "código de construcción", "kod-budowy", "código de construção");
            // English, French and Polish name the place ('carthage', 'kartagina'), while Italian,
            // Spanish and Portuguese say 'settore 5' / 'sector 5' / 'setor 5'. The same split
            // recurs in 'connexionInterface', 'interruptionInterface', 'terminerInterface' and
            // 'fermeAutoFconnexioncvLink'. Edits to this wording have to respect that split column
            // by column.
            AddRow("carthageNeeded", "carthage is needed", "carthage est requis", "è necessario il settore 5", "sector 5 necesario", "wymagana jest kartagina", "setor 5 necessário");
            AddRow("alreadyInBuild", "already in build list", "déjà dans la liste", "già in lista di costruzione", "ya en la lista de construcción", "już na liście budowy", "já na lista de construção");
            // Italian renders compile as 'riassemblato' here, and 'recompileOverV' and
            // 'recompiled' use the same verb ('veicolo riassemblato', 'riassemblato'). Within one
            // column a term is kept consistent across keys, so changing it in one row means
            // checking the rows that share it.
            AddRow("alreadyCompiled", "already compiled", "déjà compilé", "già riassemblato", "ya compilado", "już skompilowano", "já compilado");
            AddRow("notAddedToList", "not added to the list", "non ajouté dans la liste", "non aggiunto alla lista", "no añadido a la lista", "nie dodano do listy", "nao adicionado à lista");
            AddRow("unknownVirtualBuild", "virtual build unknown", "virtual build non reconnue", "costruzione virtuale sconosciuta", "construcción virtual desconocida", "nieznana konstrukcja wirtualna", "construção virtual desconhecida");
            AddRow("missingBuildCodes", "build codes missing", "build codes manquants", "codice di costruzione mancante ", "faltan códigos de construcción", "brakuje kodów budowy", "códigos de construção em falta");
            // The word 'pod' is kept in English and French, while Italian, Spanish and Portuguese
            // say 'transporter' ('trasportatore', 'transportador') and Polish says 'miejsce'. The
            // pod rows for the skid further down make a different choice per column: Polish
            // 'platf.', Italian 'Trasp.'.
            AddRow("podOccupied", "pod is already occupied", "le pod est déjà occupé", "il trasportatore è già occupato", "el transportador ya está ocupado", "miejsce jest już zajęte", "o transportador já está ocupado");
            AddRow("step", "step", "étape", "passo", "paso", "etap", "etapa");
            AddRow("actionAlreadyPerformed", "action already performed", "action déjà effectuée", "azione già eseguita", "acción ya realizada", "akcja już wykonana", "ação já realizada");
            AddRow("global", "global", "global", "globale", "global", "globalne", "global");
            AddRow("displayMode", "display mode", "mode d'affichage", "modo di visualizzazione", "modo de visualización", "tryb wyświetlania", "modo de visualização");
            // '[X]' sits at the end in every column: 'display level [X]', 'niveau d'affichage
            // [X]', 'poziom wyświetlania [X]'. The token is spelt the same in all six, and the
            // surrounding phrase is translated as a complete unit.
            AddRow("displayLevel", "display level [X]", "niveau d'affichage [X]", "livello di visualizzazione [X]", "nivel de visualización [X]", "poziom wyświetlania [X]", "nível de visualização [X]");
            AddRow("specificity", "specificity", "specificité", "specificità", "especificidad", "szczegółowość", "especificidade");
            // Status pairs are stored as separate positive and negative keys rather than built
            // with a negating prefix: 'init' / 'noinit', 'activated' / 'deactivated'. Negation
            // differs in form: French 'non initialisé.e', Polish 'nie zainicjowano', Italian 'non
            // inizializzato/a'. Key names and English text also differ: 'activated' reads
            // 'enabled'.
            AddRow("init", "initialized", "initialisé.e", "inizializzato/a", "inicializado/a", "zainicjowano", "inicializado(a)");
            AddRow("noinit", "not initialized", "non initialisé.e", "non inizializzato/a", "no inicializado/a", "nie zainicjowano", "não inicializado(a)");
            AddRow("activated", "enabled", "activé.e", "attivato/a", "activado/a", "włączone", "ativado(a)");
            AddRow("deactivated", "disabled", "desactivé.e", "disattivato/a", "desactivado/a", "wyłączone", "desativado(a)");
            // Letter case is stored per string rather than applied by rule. 'dispo' is lowercase
            // except in Spanish ('Disponible'), while 'indispo' starts with a capital in every
            // column ('Unavailable', 'Indisponible'). Any capitalisation a screen needs comes from
            // these stored strings as written.
            AddRow("dispo", "available", "disponible", "disponibile", "Disponible", "dostępny", "disponível");
            AddRow("indispo", "Unavailable", "Indisponible", "Non disponibile", "No disponible", "Niedostępny", "Indisponível");
            // The '\n' escape puts a real line break into every column, so the parenthesised
            // reason sits on a second line: 'non virtualizable' over '( recovering )'. The spacing
            // inside the parentheses is stored too. English, French, Italian and Portuguese keep a
            // space inside them; Spanish and Polish do not.
            AddRow("nonVirtIsRecovering", "non virtualizable\n( recovering )", "non virtualisable\n( en récupération )", "non virtualizzabile\n( recupero )", "No virtualizable\n(recuperándose)", "nie wirtualizowalny\n(w trakcie odzyskiwania)", "não virtualizável\n( em recuperação )");
            // 'cancelled' holds the past participle and 'annulerV' the verb ('cancel', 'annuler',
            // 'anuluj'). Their keys come from two languages, English and French, but the pattern
            // matches 'confirm' and 'confirmV': participle under one key, action word under the V
            // key.
            AddRow("cancelled", "cancelled", "annulé.e", "annullato/a", "cancelado/a", "anulowano", "cancelado(a)");
            AddRow("annulerV", "cancel", "annuler", "annullare", "cancelar", "anuluj", "cancelar");
            // Italian marks gender here with '(o)' after the feminine ending ('avviata(o)',
            // 'completata(o)'), while nearby rows use '/a' after the masculine ('selezionato/a',
            // 'trovato/a'). Each row's marker is its own stored text, so the style cannot be
            // assumed from a neighbouring row.
            AddRow("started", "started", "commencé.e", "avviata(o)", "iniciado/a", "rozpoczęto", "iniciado(a)");
            AddRow("completed", "completed", "terminé", "completata(o)", "finalizado/a", "zakończono", "completo(a)");
            AddRow("selected", "selected", "sélectionné", "selezionato/a", "seleccionado/a", "zaznaczono", "selecionado(a)");
            AddRow("deselected", "deselected", "desélectionné", "deselezionato/a", "deseleccionado", "odznaczono", "deselecionado(a)");
            AddRow("selection", "selection", "sélection", "selezione", "selección", "wybór", "seleção");
            AddRow("found", "found", "trouvé", "trovato/a", "encontrado/a", "znaleziono", "encontrado(a)");
            AddRow("notfound", "not found", "non trouvé", "non trovato/a", "no encontrado/a", "nie znaleziono", "não encontrado(a)");
            AddRow("locked", "locked", "bloqué", "bloccato/a", "bloqueado/a", "zablokowano", "bloqueado(a)");
            // 'chapterLocked' has the same English and French text as 'locked' ('locked',
            // 'bloqué'), but drops the gender markers in Italian, Spanish and Portuguese:
            // 'bloccato' rather than 'bloccato/a', and 'bloqueado' rather than 'bloqueado/a'. A
            // chapter has one fixed gender, which is why it gets its own key.
            AddRow("chapterLocked", "locked", "bloqué", "bloccato", "bloqueado", "zablokowano", "bloqueado");
            AddRow("unlocked", "unlocked", "débloqué", "sbloccato/a", "desbloqueado/a", "odblokowano", "desbloqueado(a)");
            AddRow("underRedevelopment", "Under redevelopment", "En cours de redéveloppement", "In revisione", "En re-desarrollo", "W trakcie przeróbki", "Em re-desenvolvimento");
            // A full sentence with its own capitals and final period in every column except
            // Portuguese, which ends without the period. Sentence punctuation is part of each
            // stored string, so it is edited column by column and not added afterwards.
            AddRow("previouslyCh02", "Ex-Chapter 2 - Part 2. Enhanced.", "Ex-Chapitre 2 - Partie 2. Amélioré.", "Ex-Capitolo 2 - Parte 2. Migliorato.", "Antiguo Capítulo 2 - Parte 2. Mejorado.", "Ex-Rozdział 2 - Część 2. Poprawiona.", "Ex-Capítulo 2 - Parte 2. Melhorado");
            // The key is French ('localisée'), but the English text is 'spot' and the French text
            // is 'repéré', not the key's word. The next key, 'verbelocaliser', holds the verb
            // 'locate' / 'localiser'. The wording in the columns, not the key, decides what the
            // row says.
            AddRow("localisee", "spot", "repéré", "identificato/a", "identificado/a", "zlokalizowano", "identificado(a)");
            AddRow("verbelocaliser", "locate", "localiser", "localizzare", "localizar", "lokalizuj", "localizar");
            AddRow("verbeutilise", "uses", "utilise", "utilizza", "usa", "użycia", "usa");
            AddRow("enCours", "ongoing", "en cours", "in corso", "en curso", "w trakcie", "em progresso");
            // Whatever the key, every column holds the word for resuming or going back: 'return',
            // 'reprendre', 'riprendi', 'reanudar', 'powrót', 'regressar'. French and Spanish say
            // resume, while English, Polish and Portuguese say return, so the columns are not
            // literal copies of one another.
            AddRow("ctt3", "return", "reprendre", "riprendi", "reanudar", "powrót", "regressar");
            // 'OuvreF' and 'CloseF' pair an opening and a closing window message, one keyed in
            // French and one in English. The forms differ by column: English 'opening window',
            // French 'ouverture fenêtre' (noun), Portuguese 'abrindo a janela' (gerund).
            AddRow("OuvreF", "opening window", "ouverture fenêtre", "apertura finestra", "abriendo ventana", "otwieranie okna", "abrindo a janela");
            AddRow("CloseF", "closing window", "fermeture fenêtre", "chiusura finestra", "cerrando ventana", "zamykanie okna", "fechando a janela");
            AddRow("IDphoneReconnu", "recognized identity: parameters", "identité reconnue : paramètres", "identità riconosciuta: parametri", "identidad reconocida: parámetros", "tożsamość rozpoznana: parameters", "identidade reconhecida: parâmetros");
            // 'sc.' abbreviates the same word in English, French, Italian and Portuguese. Spanish
            // spells it out as 'superordenador' and abbreviates the other word instead
            // ('refrig.'), and Polish uses 'sk.'. Abbreviations are chosen per language to keep
            // labels short, not copied from English.
            AddRow("scCooldown", "sc. cooldown", "refroidissement sc.", "raffreddamento sc. ", "refrig. superordenador", "chłodzenie sk.", "arrefecimento do sc.");
            AddRow("inversClim", "cooldown inverted", "refroidissement inversé", "raffreddamento inverso", "refrigeración invertida", "chłodzenie odwrócone", "arrefecimento invertido");
            // Word and period with no space ('cooldown.bonus') is kept in every column. The parts
            // come in both orders: English, French, Italian and Portuguese put bonus last, while
            // Spanish ('bonus.refr.') and Polish ('bonus.chłodzenia') put it first.
            AddRow("cooldownBonus", "cooldown.bonus", "refroidiss.bonus", "raffreddamento.bonus", "bonus.refr.", "bonus.chłodzenia", "arrefecimento.bónus");
            AddRow("pasTourReperee", "no activated tower identified", "aucune tour activée repérée", "nessuna torre attiva identificata", "no se han encontrado torres activadas", "nie zidentyfikowano żadnej aktywnej wieży", "não foi detectada nenhuma torre ativada");
            AddRow("tourActivePar", "tower activated by", "tour activée par", "torre attivata da", "torre activada por", "wieża aktywowana przez", "torre ativada por");
            // 'raz' in the key and in the French column stands where English says 'reset'. The two
            // rows differ in what is reset: saved transfers, then current scans. In Spanish the
            // second row reads 'escaneos guardados', the same adjective as the first.
            AddRow("razScanSave", "reset transfers saved", "raz transferts sauvegardés", "reset trasferimenti salvati", "reiniciar transmisiones guardadas", "resetuj zapisane transfery", "reiniciar transferências salvas");
            AddRow("razScanProgress", "reset current scans", "raz scans en cours", "reset scansioni correnti", "reiniciar escaneos guardados", "resetuj aktualne skany", "reiniciar scanners atuais");
            AddRow("nosectordisplay", "no sector to display", "aucun territoire à afficher", "nessun settore da mostrare", "ningún sector que mostrar", "brak sektora do wyświetlenia", "sem setor para mostrar");
            // 'back' and 'backGame' are separate keys because the short form stands alone while
            // the long form names a target: French 'retour' / 'retour au jeu', Polish 'wróć' /
            // 'powrót do gry'. In Polish the long form uses a noun rather than the imperative of
            // the short one.
            AddRow("back", "back", "retour", "indietro", "atrás", "wróć", "retornar");
            AddRow("backGame", "back to the game", "retour au jeu", "ritorna al gioco", "volver al juego", "powrót do gry", "regressar ao jogo");
            AddRow("noInternetConnexion", "no internet connection", "pas de connexion internet", "nessuna connessione a internet", "sin conexión a internet", "brak połączenia z internetem", "sem conexão à internet");
            AddRow("cannotRevirtYet", "revirt currently unavailable", "revirtualisation impossible pour l'instant", "revirtualizzazione attualmente impossibile", "revirtualización actualmente no disponible", "rewirtualizacja aktualnie niedostępna", "revirt atualmente indisponível");
            AddRow("displayValues", "display values", "afficher valeurs", "mostra i valori", "mostrar valores", "wyświetl wartości", "mostrar valores");
            AddRow("newUser", "user", "utilisateur", "utente", "usuario", "użytkownik", "utilizador");
            AddRow("computerLibrary", "library", "librarie", "biblioteca", "biblioteca", "biblioteka", "biblioteca");
            AddRow("demarrage", "startup", "démarrage", "inizio", "inicio", "uruchomienie", "início");
            AddRow("scannerDamaged", "scanner damaged", "scanner endommagé", "scanner danneggiato", "escáner dañado", "skaner uszkodzony", "scanner danificado");
            AddRow("cryptedEntry", "crypted entry", "entrée cryptée", "voce crittografata", "entrada encriptada", "zaszyfrowane wejście", "entrada criptografada");
            AddRow("next_chapter", "Next chapter", "Chapitre suivant", "Prossimo Capitolo", "Siguiente capítulo", "Następny rozdział", "Próximo Capítulo");
            AddRow("gameOver", "Game Over", "Game Over", "Game Over", "Fin del juego", "Game Over", "Fim do jogo");
            AddRow("game_restart", "Restart", "Recommencer", "Riavvia", "Reiniciar", "Zrestartuj", "Recomeçar");
            // '[CHAPTER_ID]' is a bracketed token, spelt the same in all six columns and always
            // placed after the word for chapter ('Chapter', 'chapitre', 'Capitolo', 'capítulo',
            // 'rozdział', 'Capítulo'). It uses a different name from the '[X]' tokens elsewhere in
            // the table.
            AddRow("game_restartChapter", "Restart Chapter [CHAPTER_ID]", "Recommencer le chapitre [CHAPTER_ID]", "Riavvia il Capitolo [CHAPTER_ID]", "Reiniciar el capítulo [CHAPTER_ID]", "Zrestartuj rozdział [CHAPTER_ID]", "Recomeçar Capítulo [CHAPTER_ID]");
            AddRow("game_restartPrologue", "Restart the Prologue", "Recommencer le Prologue", "Riavvia il Prologo", "Reiniciar el Prólogo", "Zrestartuj Prolog", "Recomeçar o Prólogo");
            AddRow("chapter_selection", "Chapter Selection", "Selection du chapitre", "Selezione del Capitolo", "Selección de capítulo", "Wybór rozdziału", "Seleção de Capítulo");
            AddRow("game_restartBeforeAtk", "Restart before attack", "Recommencer avant l'attaque", "Riavvia a prima dell'attacco", "Reiniciar antes del ataque", "Zrestartuj przed atakiem", "Reiniciar antes do ataque");
            AddRow("mission_failed", "Mission Failed", "Echec de la mission", "Missione Fallita", "Misión fallida", "Misja zakończona niepowodzeniem", "Missão falhada");
            AddRow("mission_success", "Mission Success", "Mission Réussie", "Missione Completata", "Misión completada", "Misja wykonana", "Missão bem sucedida");
            AddRow("resultats", "Results", "Resultats", "Risultati", "Resultados", "Wyniki", "Resultados");
            // 'gametime' and 'totalTime' both read 'Temps de jeu' in French and 'Tempo di gioco'
            // in Italian. In English they differ ('Game time' / 'Playing time'), and Spanish
            // ('Tiempo real de juego') and Portuguese ('Tempo total de jogo') also differ. Keys
            // that share one column's text are still separate entries.
            AddRow("gametime", "Game time", "Temps de jeu", "Tempo di gioco", "Tiempo de juego", "Czas gry", "Tempo de jogo");
            AddRow("mostKilledMonster", "Most destroyed monster (in battle)", "Monstre le plus détruit (en combat)", "Mostro distrutto più volte (in battaglia) ", "Monstruo derrotado más veces (en batalla)", "Najczęściej zabijany potwór (w walce)", "monstro destruído mais vezes (na batalha)");
            AddRow("virtTotal", "Virtualizations", "Virtualisations", "Virtualizzazioni", "Virtualizaciones", "Wirtualizacje", "Virtualizações");
            // Coined words are spelt differently per language: English 'Xanafications', French
            // 'Xanatifications', Italian 'Xanificazioni', Polish 'Xanafikacje'. The next row
            // builds its negative with the prefix 'De'/'Dex' in each language's form. The same
            // stems recur in 'williamXana', 'xanafied' and 'definitiveXanafication'.
            AddRow("nbXanatif", "Xanafications", "Xanatifications", "Xanificazioni", "Xanificaciones", "Xanafikacje", "Xanificações");
            AddRow("nbDexanatif", "Dexanafications", "Dexanatifications", "Dexanificazioni", "Dexanificaciones", "Dexanafikacje", "Dexanificações");
            AddRow("timelineCreated", "Timelines created", "Lignes temporelles créées", "Linee temporali create", "Líneas temporales creadas", "Stworzone linie czasu", "Linhas temporais criadas");
            AddRow("rebootCaused", "Reboots done", "Reboots effectués", "Reboot effettuati", "Reinicios efectuados", "Wykonane restarty", "Reboot efetuado");
            AddRow("anomalyCaused", "Anomalies", "Anomalies", "Anomalie", "Anomalías", "Anomalie", "Anomalias");
            // 'lgPerdu' holds the singular and 'lostLG' the plural ('Lyokowarrior lost' /
            // 'Lyokowarriors lost'). The keys use different word orders, French then English, but
            // the texts are a matched pair. In Polish both the participle and the noun change:
            // 'Utracony wojownik' / 'Utraceni wojownicy'.
            AddRow("lgPerdu", "Lyokowarrior lost", "Lyokoguerrier perdu", "Guerriero Lyoko perso", "Guerrero de Lyoko perdido", "Utracony wojownik lyoko", "Guerreiro de Lyoko perdido");
            AddRow("lostLG", "Lyokowarriors lost", "Lyokoguerriers perdus", "Guerrieri Lyoko persi", "Guerreros de Lyoko perdidos", "Utraceni wojownicy lyoko", "Guerreiros de Lyoko perdidos");
            AddRow("dnaFusionComplete", "DNA fusion is complete", "Fusion ADN complète", "fusione del DNA completa", "Fusión de ADN completada", "Fuzja DNA zakończona", "Fusão de ADN completa");
            AddRow("favoritesSector", "Favorite sector", "Secteur préféré", "Settore preferito", "Sector favorito", "Ulubiony sektor", "Setor favorito");
            AddRow("favoriteLG", "Favorite lyokowarrior", "Lyokoguerrier préféré", "Guerriero Lyoko preferito", "Guerrero de Lyoko favorito", "Ulubiony wojownik Lyoko", "Guerreiro de Lyoko favorito");
            AddRow("mission_menu", "Back to menu", "Retour au menu", "Torna al menu", "Volver al menú", "Powrót do menu", "Voltar ao menu");
            AddRow("menuprincipal", "Main menu", "Menu principal", "Menu principale", "Menú principal", "Menu główne", "Menu principal");
            AddRow("nomreadme", "How to play", "Comment jouer", "Come giocare", "Cómo jugar", "Jak grać", "Como jogar");
            // Uppercase is stored in every column ('PART [X]', 'PARTIE [X]', 'CZĘŚĆ [X]'), and
            // '[X]' follows the word in each. Italian, Spanish and Portuguese share the text
            // 'PARTE [X]'.
            AddRow("storyModePart", "PART [X]", "PARTIE [X]", "PARTE [X]", "PARTE [X]", "CZĘŚĆ [X]", "PARTE [X]");
            // Case again varies per column within one row: 'Help', 'Aide', 'Ayuda' and 'Pomoc' are
            // capitalised, while Italian 'aiuto' and Portuguese 'ajuda' are not. The next rows,
            // 'geniusHelp' and 'commandsList', show the same mixture, so no column can be assumed
            // to share a casing style with another.
            AddRow("help", "Help", "Aide", "aiuto", "Ayuda", "Pomoc", "ajuda");
            AddRow("geniusHelp", "Help of the Genius", "Aide du Génie", "aiuto dal genio ", "Ayuda del Genio", "Pomoc Geniusza", "Ajuda do Génio");
            AddRow("commandsList", "Commands list", "Liste des commandes", "lista dei comandi", "Lista de comandos", "Lista komend", "lista de comandos");
            AddRow("backToTutos", "Tutorials", "Tutoriels", "tutorial", "Tutoriales", "Tutoriale", "tutoriais");
            AddRow("tuto_advancedSituations", "advanced situations", "situations avancées", "situazioni avanzate", "Situaciones avanzadas", "zaawansowane sytuacje", "situações avançadas");
            AddRow("tuto_basics", "basics", "bases", "basi", "Básico", "podstawy", "básico");
            // 'tuto_missions' has the same text as the 'missions' row in most columns, but its
            // Spanish is 'Misiones' with a capital, where 'missions' has 'misiones'. That one
            // letter is the only difference between the rows, and keeping separate keys lets the
            // tutorial list keep its own casing. The tuto_ rows all capitalise their Spanish.
            AddRow("tuto_missions", "missions", "missions", "missioni", "Misiones", "misje", "missões");
            AddRow("tuto_createProgram", "program creation", "création de programme", "creare un programma", "Crear un programa", "stwórz program", "criação de programa");
            AddRow("tuto_skidAndReplikas", "skid and replikas", "skid et replikas", "skid e replike", "Skid y Replikas", "skid i repliki", "skid e replikas");
            AddRow("tuto_others", "others", "autres", "altro", "Otros", "inne", "outros");
            AddRow("sms", "sms", "sms", "sms", "sms", "sms", "sms");
            AddRow("frontiereRescue", "Frontier rescue", "Sauvetage frontière", "salvataggio dalla frontiera", "Rescates de la frontera", "Ratowanie z granicy", "resgate da fronteira");
            AddRow("overvCannotBeMat_ProtectedSpace", "Cannot be mater: protected space", "Materialisation impossible : espace protégé", "Non può essere materializzato: spazio protetto", "Materialización imposible: espacio protegido", "Nie można zmaterializować: chroniona przestrzeń", "Materialização impossível: espaço protegido");
            // The DESCR suffix holds a full explanatory sentence. Most DESCR keys pair with a
            // short base row: 'sensePulsations' and 'sensePulsationsDESCR', 'backUpVehicle' and
            // 'backUpVehicleDESCR', 'reloadAP' and 'reloadAP_DESCR'. This key has no base row of
            // its own name. Two other rows use the suffix '_description' for the same kind of
            // text.
            AddRow("letVehicleOutsideDESCR", "You must let the vehicle outside the tower", "Vous devez laisser le vehicule hors de la tour", "Devi lasciare il veicolo fuori dalla torre", "Debes dejar tu vehículo fuera de la torre", "Musisz wyprowadzić pojazd z wieży", "Deves deixar o veículo fora da torre");
            AddRow("medias", "Videos", "Videos", "Video", "Vídeos", "Wideo", "Vídeos");
            AddRow("othergames", "Other creations", "Autres créations", "Altre Creazioni", "Otras creaciones", "Inne treści", "outras criações");
            AddRow("about", "About this version...", "À propos de cette version...", "Riguardo questa versione...", "Sobre esta versión...", "O tej wersji...", "Sobre esta versão...");
            AddRow("siteOfficiel", "Official website", "Site Officiel", "sito ufficiale", "Página oficial", "Oficjalna strona", "Site Oficial");
            // 'videos' holds exactly the same six strings as 'medias' ('Videos', 'Videos',
            // 'Video', 'Vídeos', 'Wideo', 'Vídeos'). The table does not require texts to be
            // unique, only keys to differ, so an edit to one of these rows leaves the other
            // unchanged.
            AddRow("videos", "Videos", "Videos", "Video", "Vídeos", "Wideo", "Vídeos");
            // 'noreponse' ('No reply') and the later 'messageNoAnswer' ('No answer...') are close
            // in meaning but stored separately. The later row ends with three periods in every
            // column, and this one has no ellipsis. Punctuation like this is stored text, not
            // something added afterwards.
            AddRow("noreponse", "No reply", "Pas de réponse", "nessuna risposta", "Sin respuesta", "Brak odpowiedzi", "Sem resposta");
            AddRow("materCodeShut", "Matercode correction interrupted", "Correction matercode interrompue", "correzione codice di materializzazione interrotta", "Corrección del código de materialización interrumpida", "Korekta kodu materializacyjnego przerwana", "Correção do código de materialização interrompido");
            AddRow("materCode", "Materialization's codes", "Codes de matérialisation", "codice di materializzazione", "Códigos de materialización", "Kody materializacyjne", "Códigos de materialização");
            // Short forms are stored explicitly per column: Spanish and Portuguese both read
            // 'Recup. Códigos mater.', Italian 'recupero dei codici di mater.', and English and
            // French keep 'mater codes' unabbreviated. Where two columns share text, as Spanish
            // and Portuguese do here, each is still stored in full.
            AddRow("getMaterCode", "Retrieve mater codes", "Recupérer mater codes", "recupero dei codici di mater.", "Recup. Códigos mater.", "Odzyskaj kody mater.", "Recup. Códigos mater.");
            // 'on/off' is left untranslated in all six columns. Only the words before it change:
            // 'Fullscreen', 'Plein écran', 'Pantalla completa', 'Ecrã inteiro'. The later rows
            // 'peDesactiv' and 'peActiv' express the two states as whole translated sentences
            // instead.
            AddRow("fullscreenonoff", "Fullscreen on/off", "Plein écran on/off", "schermo intero on/off", "Pantalla completa on/off", "Pełny ekran on/off", "Ecrã inteiro on/off");
            AddRow("inventory", "inventory", "inventaire", "inventario", "inventario", "ekwipunek", "inventário");
            AddRow("agenda", "agenda", "agenda", "agenda", "agenda", "terminarz", "agenda");
            // The key is the French word, and the French column keeps it ('trombinoscope').
            // English, Italian and Portuguese use 'album', Spanish 'directorio de fotos', and
            // Polish 'szkolny album'. The row that follows, 'timeline', is the reverse case:
            // English 'timeline' in four columns and French 'continuité'.
            AddRow("trombinoscope", "album", "trombinoscope", "album", "directorio de fotos", "szkolny album", "álbum");
            AddRow("timeline", "timeline", "continuité", "timeline", "timeline", "timeline", "timeline");
            AddRow("day", "day", "jour", "giorno", "día", "dzień", "dia");
            // The _fem keys exist because English and French may not change while other columns
            // do. Worked through 'aucun' and 'aucun_fem': English 'none' in both, French 'aucun' /
            // 'aucune', Italian 'nessuno' / 'nessuna', Polish 'żaden' / 'żadna'. The key, not the
            // English text, picks the gendered form. 'low', 'normal', 'high' and 'veryhigh' follow
            // the same pattern.
            AddRow("aucun", "none", "aucun", "nessuno", "ninguno", "żaden", "nenhum");
            AddRow("aucun_fem", "none", "aucune", "nessuna", "ninguna", "żadna", "nenhuma");
            // Here even French stays the same in both rows ('faible'), and only Italian, Spanish,
            // Polish and Portuguese change ('basso' / 'bassa', 'bajo' / 'baja', 'niski' / 'niska',
            // 'baixo' / 'baixa'). Whether one column differs says nothing about another, so each
            // _fem row stores all six columns in full.
            AddRow("low", "low", "faible", "basso", "bajo", "niski", "baixo");
            AddRow("low_fem", "low", "faible", "bassa", "baja", "niska", "baixa");
            // Italian and Spanish use 'medio' / 'media' for normal, and Portuguese 'médio' /
            // 'média', where English, French and Polish say normal. Whoever edits the level rows
            // must keep both members of the pair in step, or the masculine and feminine forms will
            // diverge.
            AddRow("normal", "normal", "normal", "medio", "medio", "normalny", "médio");
            AddRow("normal_fem", "normal", "normale", "media", "media", "normalna", "média");
            AddRow("high", "high", "élevé", "alto", "alto", "wysoki", "alto");
            AddRow("high_fem", "high", "élevée", "alta", "alta", "wysoka", "alta");
            AddRow("veryhigh", "very high", "très élevé", "molto alto", "muy alto", "bardzo wysoki", "muito alto");
            AddRow("veryhigh_fem", "very high", "très élevée", "molto alta", "muy alta", "bardzo wysoka", "muito alta");
            // Polish keeps the English word 'ultimate' unchanged, while the other columns
            // translate it ('ultime', 'massima', 'máxima'). Italian, Spanish and Portuguese use
            // the feminine form with no _fem twin, so this row carries one fixed gender.
            AddRow("ultimate", "ultimate", "ultime", "massima", "máxima", "ultimate", "máxima");
            AddRow("easy", "easy", "facile", "facile ", "fácil", "łatwy", "fácil");
            AddRow("hard", "hard", "difficile", "difficile", "difícil", "trudny", "difícil");
            AddRow("veryhard", "very hard", "très difficile", "molto difficile", "muy difícil", "bardzo trudny", "muito difícil");
            // Spanish capitalises 'Sí' and 'No' while the other columns are lowercase. The accent
            // in 'Sí' marks the word yes, as opposed to 'si' (if), so that mark must stay when the
            // row is edited.
            AddRow("yes", "yes", "oui", "sì", "Sí", "tak", "sim");
            AddRow("no", "no", "non", "no", "No", "nie", "não");
            AddRow("autosps", "auto superscan", "auto-superscan", "superscan automatico", "superescáner automático", "automatyczny superskan", "superscanner automático");
            // The coined verb is built differently per column, as in the statistics rows: French
            // 'xanatifié', Italian 'xanificato', Spanish and Portuguese 'xanificado', Polish
            // 'zxanafikowany' with a Polish perfective prefix. 'xanafied' follows with gender
            // markers, and 'definitiveXanafication' with the noun.
            AddRow("williamXana", "xanafied william", "william xanatifié", "william xanificato", "william xanificado", "zxanafikowany william", "william xanificado");
            AddRow("xanafied", "xanafied", "xanatifié.e", "xanificato/a", "xanificado/a", "zxanafikowany", "xanificado/a");
            AddRow("definitiveXanafication", "definitive xanafication", "xanatification definitive", "xanificazione definitiva", "definitivamente xanificado", "nieodwracalna xanafikacja", "xanificação permanente");
            AddRow("saison", "season", "saison", "stagione", "temporada", "sezon", "temporada");
            AddRow("preferences", "preferences", "préférences", "preferenze", "preferencias", "ustawienia", "preferências");
            AddRow("readBook", "Book reading", "Lecture de livre", "Leggi un libro", "lectura de libro", "Czytanie książki", "leitura de livro");
            // The Spanish text uses the C# escape \" to place a literal double quote on each side
            // of '[X]', while English, French, Italian and Polish wrap the token in single quotes,
            // which need no escape inside a C# string. The escape adds no backslash to the stored
            // text, only the quote mark.
            AddRow("leaveInterfaceX", "Leave from the '[X]'", "Sortir de '[X]'", "Abbandona '[X]'", "Salir de \"[X]\"", "Opuść '[X]'", "Sair de '[X]");
            AddRow("leaveInterface", "Leave the interface", "Sortir de l'Interface", "Abbandona l'interfaccia", "Salir de la interfaz", "Opuść interfejs", "Sair do interface");
            AddRow("openLatestBook", "Latest book viewed", "Dernier livre consulté", "Ultimo libro letto", "Último libro consultado", "Ostatnio oglądana książka", "Último livro lido");
            AddRow("observeLatestItem", "Latest object observed", "Dernier objet observé", "Ultimo oggetto osservato", "Último objeto observado", "Ostatnio obserwowany obiekt", "Último objeto observado");
            // Verb mood differs by column across the planning rows. French and Spanish use the
            // infinitive ('Créer', 'Crear'), Italian, Polish and Portuguese the imperative
            // ('Crea', 'Utwórz', 'Cria'), and English the imperative too. Each column is written
            // as its language labels actions, so the rows cannot be built from one shared verb
            // form.
            AddRow("createMission2", "Organize a dive on the virtual world", "Organiser une plongée dans le monde virtuel", "Organizza una spedizione nel mondo virtuale", "Organizar una expedición en el mundo virtual", "Zaplanuj wyprawę do wirtualnego świata", "Prepara uma viagem para o mundo virtual");
            AddRow("createRDV", "Create a rendez-vous", "Créer un rendez-vous", "Definisci un appuntamento", "Crear una reunión", "Utwórz spotkanie", "Criar uma reunião");
            AddRow("createMission", "Create a mission", "Créer une mission", "Crea una missione", "Crear una misión", "Utwórz misję", "Cria uma missão");
            AddRow("planMission", "Plan a mission", "Planifier une mission", "Pianifica una missione", "Planificar una misión", "Zaplanuj misję", "Planeia uma missão");
            AddRow("endMission", "End the mission", "Terminer la mission", "Termina una missione", "Terminar una misión", "Zakończ misję", "Termina uma missão");
            AddRow("phone", "Phone", "Téléphone", "Telefono", "teléfono", "Telefon", "telefone");
            AddRow("team", "team", "équipe", "team", "equipo", "drużyna", "equipa");
            AddRow("protagonists", "protagonists", "protagonistes", "protagonisti", "protagonistas", "protagoniści", "protagonistas");
            // The key reads 'time manager' and English says 'time manager', but French says
            // 'passage du temps', a different idea, while Italian, Spanish and Polish follow
            // English. Columns are free translations, so the meaning of a row can differ slightly
            // by language.
            AddRow("timeManager", "time manager", "passage du temps", "gestore del tempo", "controlador del tiempo", "menedżer czasu", "gestor de tempo");
            AddRow("stayInPosition", "stay in position", "reste en position", "Stai in posizione", "quedarse en posición", "pozostań na miejscu", "ficar em posição");
            AddRow("custom", "custom", "personnalisé", "personalizzato", "personalizado", "ręcznie", "personalizado");
            AddRow("aleatoire", "random", "aléatoire", "casuale", "aleatorio", "losowo", "aleatório");
            // 'pe' in these keys goes with the French 'plein écran' of the columns, and English
            // reads 'fullscreen'. 'peDesactiv' comes before 'peActiv' in the table. Portuguese
            // uses the feminine 'desativada' / 'ativada' after the masculine 'Ecrã inteiro', which
            // is stored that way in both rows.
            AddRow("peDesactiv", "fullscreen disabled", "plein écran désactivé", "schermo intero disabilitato", "pantalla completa desactivada", "pełny ekran wyłączony", "Ecrã inteiro desativada");
            AddRow("peActiv", "fullscreen enabled", "plein écran activé", "schermo intero abilitato", "pantalla completa activada", "pełny ekran włączony", "Ecrã inteiro ativada");
            AddRow("pressToAssign", "press a key to assign", "pressez une touche pour confirmer", "premere un tasto da assegnare", "pulsa una tecla para asignar", "naciśnij klawisz, aby przypisać", "pressiona uma tecla para associar");
            AddRow("resetToDefaultMapping", "reset to default mapping", "remise à zéro des contrôles", "resettare i controlli predefiniti", "resetear a los controles por defecto", "zresetuj do ustawień domyślnych", "resetar os controles padrões");
            AddRow("quickControl", "quick controls setup", "contrôles rapides", "rapido setup dei controlli ", "configuración de controles rápidos", "ustawienia szybkiego sterowania", "configuração de controles rápidos");
            // 'supercomputer' is capitalised in every column here ('Supercalculateur',
            // 'Superordenador'), while 'RK_Core' further down holds the same words in lowercase.
            // Two keys with the same meaning keep their own casing, so pick the key whose stored
            // case fits where the text appears.
            AddRow("supercomputer", "Supercomputer", "Supercalculateur", "Supercomputer", "Superordenador", "Superkomputer", "Supercomputador");
            AddRow("signal", "signal", "signal", "segnale", "señal", "sygnał", "sinal");
            AddRow("damagePressure", "pressure", "pression", "pressione", "presión", "ciśnienie", "pressão");
            AddRow("hackElevator", "elevator hacked", "élévateur hacké", "ascensore hackerato", "ascensor hackeado", "winda zhakowana", "elevador hackeado");
            AddRow("securityDoor", "security door", "porte de sécurité", "porta blindata", "puerta de seguridad", "drzwi bezpieczeństwa", "porta de segurança");
            // 'Rk' in this key echoes the 'RK_' prefix of the factory-element rows further down.
            // Its columns differ in register: French 'quitter' and Spanish 'irse' are infinitives,
            // Italian 'indietro' means back, and Polish 'wyjdź' is an imperative.
            AddRow("leaveRkInteractionMenu", "leave", "quitter", "indietro", "irse", "wyjdź", "sair");
            AddRow("estimatedDifficulty", "estimated difficulty", "difficultée estimée", "difficoltà stimata", "dificultad aproximada", "szacowana trudność", "dificuldade estimada");
            AddRow("gameVariety", "game variety", "variété de jeu", "varietà del gioco", "variedad del juego", "rodzaj gry", "variedade do jogo");
            AddRow("initCompleted", "Interface´s initialization completed", "Initialisation de l'interface terminée", "Inizializzazione interfaccia completata", "inicialización de la interfaz completada", "inicjalizacja interfejsu zakończona", "inicialização da interface concluída");
            // A complete instruction sentence, with the reason given inside it, in every column.
            // French puts the reason in a purpose clause ('pour voir les liens s'ouvrir'), while
            // English and Polish use 'to see' / 'aby zobaczyć'. Everything a reader needs sits in
            // the one stored string, with no tokens to fill in.
            AddRow("desactiverPE", "Disable full screen mode to see opened links", "Désactive le mode plein écran pour voir les liens s'ouvrir", "disabilita la modalità a schermo intero per vedere i collegamenti aperti", "desactiva el modo pantalla completa para ver el enlace abierto", "Wyłącz tryb pełnego ekranu aby zobaczyć otwarte linki", "desativa o modo de ecrã inteiro para ver links abertos");
            AddRow("aelitaException", "Only Aelita can get into a tower activated by Xana", "Seule Aelita peut entrer dans une tour activée par Xana", "solo aelita può entrare in una torre attivata da Xana", "solamente aelita puede entrar en una torre activada por xana", "Tylko Aelita może wejść do wieży aktywowanej przez Xanę", "só a aelita pode entrar numa torre ativada pela xana");
            AddRow("devirtmaxAtteint", "Max number of simultaneous devirt. reached", "Nombre max de devirt. simultanées atteint", "raggiunto il numero massimo di devirt. contemporanee", "número máximo de desvirt. simultáneas alcanzado", "Maksymalna liczba jednoczesnych dewirt. została osiągnięta", "número máximo de desvirt. simultâneas atingido");
            AddRow("noVirtDevirtImp", "Devirt. unavailable : Lyokowarrior not virt.", "Devirt. impossible : Lyokoguerrier non virtualisé", "devirt. non disponibile: Guerriero Lyoko non virtualizzato", "desvirt. no disponbile: Guerrero de Lyoko no virt.", "Dewirt. niedostępna: Wojownik Lyoko nie został zwirt.", "desvirt. indisponível: Guerreiro de Lyoko não virtualizado");
            // The key itself contains the accented 'é'. A lookup must use that exact character,
            // because plain 'estEntreTour' is a different string under both ordinal and
            // culture-aware comparison. The text is subjectless like 'dejaReadyForDevirt': 'is in
            // the tower', 'est dans la tour'.
            AddRow("estEntréTour", "is in the tower", "est dans la tour", "è nella torre", "está en la torre", "jest w wieży", "está na torre");
            // French uses the typographic apostrophe ’ in 'l’extrémité', while most other French
            // rows use the plain ' character, as in 'l'usine'. The two are different characters,
            // so a search for one will not find the other. Polish adds '(a)' for the feminine past
            // tense, 'dotarł(a)'.
            AddRow("estArriveLimite", "has reached sector's extremity", "est arrivé.e à l’extrémité du territoire", "ha raggiunto il limite del settore", "ha alcanzado el límite del sector", "dotarł(a) do krańca sektora", "alcançou o limite do setor");
            AddRow("unlockProgress", "unlock in progress", "désactivation en cours", "sblocco in corso", "desbloqueo en curso", "w trakcie odblokowywania", "desbloqueio em progresso");
            AddRow("lyokog", "Lyokowarrior", "Lyokoguerrier", "Guerriero Lyoko", "Guerrero de Lyoko", "Wojownik Lyoko", "Guerreiro de Lyoko");
            AddRow("monstres", "monsters", "monstres", "mostri", "monstruos", "potwory", "monstros");
            AddRow("lyokoguerriers", "lyokowarriors", "lyokoguerriers", "Guerrieri Lyoko", "Guerreros de Lyoko", "wojownicy Lyoko", "Guerreiros de Lyoko");
            // 'noVirt' and 'noScann' are phrased differently per column. English says 'no virt.
            // set' / 'no scan set', French 'n'est pas virtualisé.e' / 'aucun scan effectué'. The
            // rows are not fixed word-for-word templates, so their texts cannot be joined to a
            // subject by any single rule.
            AddRow("noVirt", "no virt. set", "n'est pas virtualisé.e", "nessuna virtualizzazione impostata", "no está virtualizado/a", "nie ustawiono wirtualizacji", "sem virtualizações feitas");
            AddRow("noScann", "no scan set", "aucun scan effectué", "nessuna scansione impostata", "no se ha realizado ningún escaneo", "nie ustawiono skanu", "sem scaneamentos feitos");
            // The pair is 'scanBlocage' / 'scandeBlocage' (blocking / unblocking). English and
            // Polish use gerunds ('blocking', 'odblokowywanie'), while French and Spanish state
            // the result ('bloqué', 'desbloqueado'). The two keys differ only by the inserted
            // 'de', so a misspelt key would silently pick the other row.
            AddRow("scanBlocage", "blocking scan access", "accès aux scans bloqué", "accesso a scansione bloccato", "acceso a los escáneres bloqueado", "blokowanie dostępu do skanu", "bloqueando acesso aos scanners");
            AddRow("scandeBlocage", "unblocking scan access", "accès aux scans débloqué", "accesso a scansione sbloccato", "accceso a los escáneres desbloqueado", "odblokowywanie dostępu do skanu", "desbloqueando acesso aos scanners");
            AddRow("scanIndispo", "scan unavailable", "scan indisponible", "scansione impossibile", "escaneo no disponible", "skan niedostępny", "scaneamento indisponível");
            AddRow("majIdentifiants", "transf/scan/virt identifiers updated", "mise à jour des identifiants transf/scan/virt", "identificatori di\u00A0trasf/scan/virt aggiornati", "identificadores de transf/scan/virt actualizados", "zaktualizowano identyfikatory transf/scan/virt", "identificadores de transf/scan/virt atualizados");
            // Four coordinate errors, each a complete phrase. 'valuesError' does not name the
            // allowed range: 'values are too high or too low' appears with no numbers in any
            // column, so a change to the valid range does not require editing this row.
            AddRow("erreurCoord", "coordinates mismatch", "coordonnées erronées", "coordinate errate", "coordenadas erróneas", "nieprawidłowe koordynaty", "coordenadas incorretas");
            AddRow("targetCoordScrambled", "destination target scrambled", "cible de destination brouillée", "destinazione del bersaglio criptata", "objetivo de destino codificado", "miejsce docelowe zakłócone", "alvo de destino encriptado");
            AddRow("missingDetailCoord", "missing precise coordinates or tower ID", "coordonnées précises ou ID de tour manquant", "coordinate precise o ID della torre mancanti", "faltan coordenadas precisas o ID de torre", "brak podanych koordynatów lub ID wieży", "faltam coordenadas precisas ou ID da torre");
            AddRow("valuesError", "values are too high or too low", "valeurs trop élevées ou trop basses", "valore troppo alto o troppo basso", "valores demasiado altos o bajos", "wartości są zbyt wysokie lub zbyt niskie", "valores são muito altos ou muito baixos");
            AddRow("crd", "coordinates", "coordonnées", "coordinate", "coordenadas", "koordynaty", "coordenadas");
            AddRow("transfsave", "transfers saved", "transferts sauvegardés", "trasferimento salvato", "transmisión guardada", "transfery zapisane", "transferências salvas");
            AddRow("transfimpo", "transfer unavailable", "transfert indisponible", "trasferimento non disponibile", "transmisión no disponible", "transfer niedostępny", "transferência indisponível");
            // Polish marks both endings with '(y/a)', as in 'nietransferowan(y/a)'. Elsewhere
            // Polish uses '/a' ('zeskanowany/a') or '(a)' ('dotarł(a)'). Each Polish row keeps its
            // own marker style, and the English column has none.
            AddRow("notransf", "untransfered", "non transféré", "non trasferito/a", "no transmitido", "nietransferowan(y/a)", "não transferido(a)");
            AddRow("scannEnCours", "scan in progress", "scan en cours", "scansione in corso", "escaneo en curso", "skanowanie w toku", "scaneamento em progresso");
            AddRow("scanner", "scanner", "scanner", "scanner", "escáner", "skaner", "scanner");
            AddRow("scanned", "scanned", "scanné.e", "scansionato/a", "escaneado/a", "zeskanowano", "scaneado(a)");
            AddRow("transferV", "transfered", "transféré.e", "trasferito/a", "transmitido/a", "przetransferowano", "transferido(a)");
            AddRow("wanabeTransf", "going to a scanner", "se rend dans un scanner", "sta andando allo scanner", "yendo a un escáner", "idzie do skanera", "está a ir para um scanner");
            // 'scanV' shares its French, Italian, Spanish, Polish and Portuguese text with
            // 'scanned' above. Both hold past participles, not the verb, which shows again that
            // the V suffix does not decide the grammatical form of a row.
            AddRow("scanV", "scaned", "scanné.e", "scansionato/a", "escaneado/a", "zeskanowano", "scaneado(a)");
            AddRow("virtV", "virtualized", "virtualisé.e", "virtualizzato/a", "virtualizado/a", "zwirtualizowano", "virtualizado(a)");
            AddRow("sitchair", "sit down", "s'asseoir", "siediti", "sentarse", "usiądź", "sentar");
            AddRow("infront", "in frontier", "en frontière", "nella frontiera", "en la frontera", "na granicy", "na fronteira");
            AddRow("insideScanner", "inside scanner", "dans un scanner", "all'interno dello scanner", "dentro del escáner", "wewnątrz skanera", "dentro do scanner");
            // The keys 'Mperdu', 'Mmater' and 'Mdemater' start with M. Their texts are a
            // participle ('lost', 'perdu.e', 'utracony') and two nouns ('materialization',
            // 'dematerialisation'). Treat the prefix as part of the key only, since the texts do
            // not share one grammatical form.
            AddRow("Mperdu", "lost", "perdu.e", "perso/a", "perdido/a", "utracony", "perdido(a)");
            AddRow("Mmater", "materialization", "matérialisation", "materializzazione", "materialización", "materializacja", "materialização");
            AddRow("Mdemater", "dematerialisation", "dématérialisation", "dematerializzazione", "desmaterialización", "dematerializacja", "desmaterialização");
            AddRow("pasVirt", "not virtualized", "non virtualisé.e", "non è virtualizzato/a", "no está virtualizado/a", "nie zwirtualizowano ", "não virtualizado(a)");
            AddRow("pasMater", "can´t be materialized", "ne peut pas être matérialisé", "non può essere materializzato/a", "no puede ser materializado/a", "nie może być zmaterializowany(a)", "não pode ser materializado(a)");
            AddRow("saveTransf", "saved: transfer list", "enregistré: liste des transferts", "salvataggio della lista di trasferimento", "guardado: lista de transmisión", "zapisano: lista transferów", "salvo: lista de transferências");
            AddRow("errorNoVirtZone", "virt. error: NoVirt zone detected", "erreur virt. : zone NoVirt detectée", "errore virtualizzazione: rilevata zona NoVirt", "error virt.: detectada zona NoVirt", "błąd wirtualizacji: wykryto strefę NoVirt", "erro de virt.: detectada zona de NãoVirt");
            AddRow("virtCible", "virt. target", "cible de virt.", "obiettivo di virt.", "objetivo de virt.", "cel wirtualizacji", "alvo de virt.");
            // The 'obj' prefix here holds objective wording. 'objDesactiveTour' uses an imperative
            // in most columns ('deactivate the tower', 'disattiva la torre'), while French uses
            // 'désactive', which reads as both imperative and third person. 'objLastChanceRTTP'
            // spells the action out in full in every column, including English.
            AddRow("objDesactiveTour", "deactivate the tower", "désactive la tour", "disattiva la torre", "desactiva la torre", "dezaktywuj wieżę", "desativa a torre");
            AddRow("objLastChanceRTTP", "last chance for a return to the past", "dernière chance pour un retour vers le passé", "ultima possibilità per un ritorno al passato", "última oportunidad para una vuelta al pasado", "ostatnia szansa na powrót do przeszłości", "última chance para regressar ao passado");
            AddRow("dnaFusedError", "Error: Lyokowarrior's DNA fused during virtualization process", "Erreur: ADN du Lyokoguerrier fusionné pendant la virtualisation", "Errore: DNA del Guerriero Lyoko fuso durante il processo di virtualizzazione", "Error: ADN del Guerrero de Lyoko fusionado durante el proceso de virtualización", "Błąd: DNA Wojownika Lyoko złączone podczas procesu wirtualizacji", "Erro: ADN do Guerreiro de Lyoko fundido durante o processo de virtualização");
            AddRow("invalidateCodeCrypto", "cryptocode is invalid", "cryptocode invalide", "il codice crypto è invalido", "cryptocode inválido", "nieprawidłowy kod szyfrujący", "cryptocódigo invalido");
            AddRow("manqueEnergieNeeder_appel", "missing energy - automatic rerouting", "energie manquante - redirection automatique", "energia mancante - riavvolgimento automatico", "falta energía - redirección automática", "niedobór energii - automatyczne przekierowanie", "falta de energia - redireção automática");
            AddRow("controle", "control", "contrôle", "controllo", "control", "kontrola", "controlo");
            // 'totalTime' ('Playing time') and 'totalFictionalTime' ('Ingame time') need distinct
            // French text, 'Temps de jeu' versus 'Temps en jeu', a difference of one word. French
            // 'Temps de jeu' also appears under 'gametime', so only the key separates those two
            // rows.
            AddRow("totalTime", "Playing time", "Temps de jeu", "Tempo di gioco", "Tiempo real de juego", "Czas rozgrywki", "Tempo total de jogo");
            AddRow("totalFictionalTime", "Ingame time", "Temps en jeu", "Tempo all'interno del gioco ", "Tiempo interno del juego", "Czas wewnątrz gry", "Tempo atual de jogo");
            AddRow("wayTowerAccess", "way tower accesses", "accès aux tours de passage", "accessi alle torri con ripetitore", "accesos a las torres de paso", "dostęp do wieży przejścia", "accesos às torres de passagem");
            AddRow("wayTowerRoad", "way tower roads", "route des tours de passage", "percorsi per le torri con ripetitore", "rutas de las torres de paso", "droga do wieży przejścia", "rotas das torres de passagem");
            // The token here is '[SectorX]', not '[X]', and it is spelt the same in every column.
            // Its position moves: it comes first in English ('[SectorX] access') and after the
            // noun elsewhere ('acces [SectorX]', 'dostęp do [SectorX]').
            AddRow("accessSectorX", "[SectorX] access", "acces [SectorX]", "Accesso [SectorX]", "acceso [SectorX]", "dostęp do [SectorX]", "Acesso [SectorX]");
            AddRow("bipolarCoordinates", "bipolar coordinates", "coordonnées bipolaires", "coordinate bipolari", "coordenadas bipolares", "koordynaty bipolarne", "coordenadas bipolares");
            AddRow("energyAllocation", "energy allocation", "allocation d'énergie", "distribuzione dell'energia", "distribución de energía", "przydział\u00A0energii", "distribuição de energia");
            AddRow("identifiant", "identifier", "identifiant", "Identificatore", "identificador", "identyfikator", "identificador");
            AddRow("detectedReplikas", "detected replikas", "replikas détectés", "replike rilevate", "Replikas detectadas", "wykryte repliki", "réplikas detectadas");
            AddRow("destroyedReplikas", "destroyed replikas", "replikas détruits", "replike distrutte", "Replikas destruidas", "zniszczone repliki", "réplikas destruídas");
            AddRow("chapter", "Chapter", "Chapitre", "Capitolo", "Capítulo", "Rozdział", "Capítulo");
            AddRow("sequence", "Sequence", "Séquence", "Sequenza", "Secuencia", "Sekwencja", "Sequência");
            // A subjectless past-tense phrase: 'has deactivated the tower', 'a désactivé la tour'.
            // Polish uses the feminine 'dezaktywowała', so this row fixes one grammatical gender
            // for whoever it is said about. Other Polish rows mark both genders; this one does
            // not.
            AddRow("adesactiver", "has deactivated the tower", "a désactivé la tour", "ha disattivato la torre", "ha desactivado la torre", "dezaktywowała wieżę", "desativou a torre");
            AddRow("empecheXana", "prevents Xana from taking control of the tower", "empêche Xana de s'approprier la tour", "evita che Xana assuma il controllo della torre", "evita que xana tome el control de la torre", "zapobiega przejęciu wieży przez Xanę", "evita que xana tome o controlo da torre");
            AddRow("incorrectValue", "incorrect value", "valeur incorrecte", "valore incorretto", "valor incorrecto", "nieprawidłowa wartość", "valor incorreto");
            AddRow("incorrectOrder", "incorrect order", "ordre incorrect", "ordine incorretto", "orden incorrecto", "nieprawidłowa kolejność", "ordem incorreta");
            // 'fAnomalieActiv' and 'fAnomalieDesactiv' are a matched pair that differ only in the
            // final state word in every column ('enabled' / 'disabled', 'activées' /
            // 'désactivées'). French uses the plural 'fenêtres', while Italian, Spanish and
            // Portuguese use the singular 'finestra' / 'ventana' / 'janela'.
            AddRow("fAnomalieActiv", "anomaly windows enabled", "fenêtres d'anomalie activées", "finestra di anomalia attivata", "ventana de anomalía activada", "okna anomalii włączone", "janela de anomalia ativada");
            AddRow("fAnomalieDesactiv", "anomaly windows disabled", "fenêtres d'anomalie désactivées", "finestra di anomalia disattivata", "ventana de anomalía desactivada", "okna anomalii wyłączone", "janela de anomalia desativada");
            AddRow("procTransfImpo", "transf proc. unavailable", "transf proc. indisponible", "processo di virtualizzazione non disponibile", "proc. transf. no disponible", "proces transferu niedostępny", "proc. de transf. indisponível");
            AddRow("procDevirtEnCours", "devirt proc. ongoing", "proc. devirt en cours", "processo di devirtualizzazione in corso", "proc. desvirt. en curso", "proces dewirtualizacji w toku", "proc. de desvirt. em progresso");
            AddRow("fTransitionOpen", "link window open", "fenêtre de liaison ouverte", "finestra di transizione aperta", "ventana de enlace abierta", "okno połączenia otwarte", "janela de link aberta");
            AddRow("phoneNotOpen", "phone not open", "téléphone non ouvert", "telefono non aperto", "teléfono no abierto", "telefon nie jest otwarty", "telefone não aberto");
            AddRow("MdejaConducteur", "already a driver", "conducteur déjà existant", "c'è già un conduttore", "ya hay conductor", "już kieruje", "já possui um condutor");
            // Three states of one process share the stem 'local': Init, Impo and Term, that is
            // started, unavailable and finished. Columns use the participle or adjective for each
            // state ('initiée', 'indisponible', 'terminée'). 'localImpo' follows the
            // Impo-means-unavailable pattern of keys such as 'transfimpo'.
            AddRow("localInit", "localization initiated", "localisation initiée", "localizzazione iniziata", "localización iniciada", "lokalizacja zainicjowana", "localização iniciada");
            AddRow("localImpo", "localization unavailable", "localisation indisponible", "localizzazione non disponibile", "localización no disponible", "lokalizacja niedostępna", "localização indisponível");
            AddRow("localTerm", "localization completed", "localisation terminée", "localizzazione terminata", "localización finalizada", "lokalizacja zakończona", "localização completa");
            AddRow("rechercheEnCours", "search ongoing", "recherche en cours", "ricerca in corso", "búsqueda en curso", "wyszukiwanie w toku", "pesquisa em progresso");
            AddRow("search", "search", "recherche", "ricerca", "búsqueda", "szukaj", "procura");
            // The four window operations follow one pattern: the action, then unavailable. Spanish
            // and Portuguese recast each as 'cannot…' ('no se puede cerrar', 'não é possível
            // fechar'), so the columns are not built from one shared 'unavailable' word. Italian
            // 'agrandImpo' carries a no-break space escape.
            AddRow("fermetureIndispo", "closing window unavailable", "fermeture fenêtre indisponible", "chiusura finestra non disponibile", "no se puede cerrar la ventana", "zamykanie okna niedostępne", "não é possível fechar a janela");
            AddRow("redimensionneIndispo", "window resizing unavailable", "redimensionnement fenêtre indisponible", "ridimensionamento finestra non disponibile", "no se puede restaurar la ventana", "zmiana rozmiaru okna niedostępna", "não é possível redimensionar a janela");
            AddRow("reducImpo", "window minimizing unavailable", "réduction fenêtre indisponible", "riduzione finestra non disponibile", "no se puede minimizar la ventana", "minimalizacja okna niedostępna", "não é possível minimizar a janela");
            AddRow("agrandImpo", "window maximizing unavailable", "agrandissement fenêtre indisponible", "ingrandimento\u00A0finestra non disponibile", "no se puede maximizar la ventana", "maksymalizacja okna niedostępna", "não é possível maximizar a janela");
            // 'progIndispo' and 'foncIndispo' share the prefix 'mission mode:' in each column
            // ('mode mission :', 'modalità missione :'). French and Italian put a space before the
            // colon, while English, Spanish, Polish and Portuguese do not. That spacing is part of
            // each stored string.
            AddRow("progIndispo", "mission mode: program unavailable", "mode mission : programme indisponible", "modalità missione : programma non disponibile", "modo de misión: programa no disponible", "tryb misji: program niedostępny", "modo missão: programa indisponível");
            AddRow("foncIndispo", "mission mode: function unavailable", "mode mission : fonction indisponible", "modalità missione : funzione non disponibile", "modo de misión: función no disponible", "tryb misji: funkcja niedostępna", "modo missão: função indisponível");
            // The minimum of 5 seconds is written into the text of all six columns as a plain
            // digit. If that limit changes elsewhere, this row still shows 5 until each column is
            // edited by hand. Spanish abbreviates it as '5 seg mín'.
            AddRow("erreurRVLPsec", "the countdown must be set to 5 seconds minimum", "le compte à rebours doit être programmé pour 5 secondes au minimum", "il conto alla rovescia dev'essere di almeno 5 secondi", "la cuenta atrás debe ser de 5 seg mín", "odliczanie musi być ustawione na minimum 5 sekund", "a contagem regressiva deve ter no mínimo 5 segundos");
            // The text stops after 'between' ('entre', 'pomiędzy'), with no bounds in any column.
            // Italian ends with a colon after 'tra'. The two limits are not stored in this row,
            // unlike the 5 seconds in 'erreurRVLPsec'.
            AddRow("countdownDiffVirtImpo", "the countdown must be set between", "le compte à rebours doit être compris entre", "il conto alla rovescia dev'essere compreso tra:", "la cuenta atrás debe ser configurada entre", "odliczanie musi być ustawione pomiędzy", "a contagem regressiva deve ser entre");
            // A long sentence listing three conditions: virtualized, conscious, reachable. The
            // Polish column lists only two of them ('zwirtualizowanego i przytomnego'). Columns
            // are independent translations, so their content can differ, and each column must be
            // checked on its own when the rule changes.
            AddRow("diffVirtNoRef", "differed virt need at least one lyokowarrior already virtualized, conscious and reachable", "la virtualisation différée nécessite un lyokoguerrier déjà virtualisé, conscient et atteignable", "la virtualizzazione differita richiede un Guerriero Lyoko virtualizzato, conscio e localizzabile", "la virtualización diferida necesita al menos a un Guerrero de Lyoko virtualizado, consciente y localizable", "opóźniona wirtualizacja wymaga co najmniej jednego już zwirtualizowanego i przytomnego wojownika lyoko", "a virtualização automática precisa de pelo menos 1 Guerreiro de Lyoko virtualizado, consciente e alcançável");
            AddRow("diffVirtInterrupted", "differed virt interrupted", "virtualisation différée interrompue", "Virtualizzazione differita interrotta", "virtualización diferida interrumpida", "opóźniona wirtualizacja przerwana", "virtualização automática interrompida");
            AddRow("skidIsManoeuvering", "skid is manoeuvering", "le skid est en manoeuvre", "La Skid sta compiendo la manovra", "el skid está maniobrando", "skid jest w ruchu", "o skid está a manobrar");
            AddRow("skidNeedsToBeDocked", "skid needs to be docked", "le skid doit être arrimé", "La skid deve essere ormeggiata", "el skid ha de estar anclado", "skid musi być zadokowany", "O Skid tem de estar desamarrado");
            // 'docked', 'docking' and 'undocking' are three forms of one action. The last two end
            // with '...' in every column. English and French use a noun or gerund ('arrimage...'),
            // while Portuguese switches from 'amarrando...' to 'a desamarrar...'. The ellipsis is
            // stored text.
            AddRow("docked", "docked", "arrimé", "ormeggiata", "anclado", "zadokowany", "amarrado");
            AddRow("docking", "docking...", "arrimage...", "in fase di ormeggio...", "anclando...", "dokowanie...", "amarrando...");
            AddRow("undocking", "undocking...", "désarrimage...", "in fase di disormeggio...", "desanclando...", "rozłączanie...", "a desamarrar...");
            AddRow("fastdevirt", "fast devirt.", "devirt. rapide", "devirtualizzazione rapida", "desvirt. rápida", "szybka dewirt.", "desvirtualização rápida");
            // Plural units are stored as fixed plural forms. Polish 'sekund' is the genitive
            // plural, the form used after numbers five and above, so any count placed before it
            // reads naturally only for counts that take that case. Other columns use the ordinary
            // plural.
            AddRow("secondes", "seconds", "secondes", "secondi", "segundos", "sekund", "segundos");
            AddRow("recherchePhone", "search cellphones", "recherche téléphones portables", "ricerca cellulari", "buscar teléfonos móviles", "wyszukaj telefony komórkowe", "procurar telefones");
            AddRow("affichagePetro", "petrochemical complex display", "affichage complexe pétrochimique", "visualizzazione dell'impianto petrolchimico", "visualización complejo petroquímico", "podgląd kompleksu petrochemicznego", "visualização do complexo petroquímico");
            AddRow("petro", "petrochemical complex", "complexe pétrochimique", "complesso petrolchimico", "complejo petroquímico", "kompleks petrochemiczny", "complexo petroquímico");
            // 'brouillagePhone' and 'debrouillagePhone' form an on/off pair. The English text says
            // enabled and disabled, while the keys add 'de' to the French noun. Italian uses
            // 'abilitazione' / 'disabilitazione' at the start, so the state word comes first in
            // Italian and last in English.
            AddRow("brouillagePhone", "phone interferences enabled", "brouillage téléphone activé", "abilitazione delle interfacce telefoniche", "interferencias del teléfono activadas", "zakłócenia telefoniczne włączone", "interferências de telefone ativadas");
            AddRow("debrouillagePhone", "phone interferences disabled", "brouillage téléphone désactivé", "disabilitazione delle interfacce telefoniche", "interferencias del teléfono desactivadas", "zakłócenia telefoniczne wyłączone", "interferências de telefone desativadas");
            // Three inhibitor messages: disabled now, already disabled, and unavailable while
            // active. The third puts the reason after a colon in every column ('unavailable:
            // tower's inhibitors are activated', 'niedostępne: inhibitory wieży są aktywne'), the
            // same layout as 'indispoCond' further down.
            AddRow("desactiverInhib", "tower's inhibitors disabled", "inhibiteurs tour désactivés", "inibitori della torre disabilitati", "inhibidores de la torre desactivados", "inhibitory wieży dezaktywowane", "inibidores da torre desativados");
            AddRow("inhibDejaDesactives", "tower's inhibitors already disabled", "inhibiteurs tour déjà désactivés", "inibitori della torre già disabilitati", "inhibidores de la torre ya desactivados", "inhibitory wieży zostały już dezaktywowane", "os inibidores da torre já estão desativados");
            AddRow("impoInhibActifs", "unavailable: tower's inhibitors are activated", "indisponible : inhibiteurs de la tour actifs", "non disponibile: inibitori della torre attivi", "no disponible: inhibidores de la torre activados", "niedostępne: inhibitory wieży są aktywne", "indisponível: os inibidores da torre estão ativados");
            AddRow("towerIndispo", "tower unavailable", "tour indisponible", "Torre non disponibile", "torre no disponible", "wieża niedostępna", "torre indisponível");
            // Both rows are subjectless verb phrases: 'is heading to the scanners', 'has arrived
            // at the factory'. Polish 'arriveUsine' gives both genders with a slash,
            // 'dotarł/dotarła', writing the whole word twice rather than using a suffix marker.
            AddRow("isEnRoute", "is heading to the scanners", "se rend aux scanners", "sta andando agli scanner", "está de camino a los escáneres", "zmierza do skanerów", "está a dirigir-se para os scanners");
            AddRow("arriveUsine", "has arrived at the factory", "est arrivé.e à l'usine", "è arrivato/a in fabbrica", "ha llegado a la fábrica", "dotarł/dotarła do fabryki", "chegou à fábrica");
            // '[LW]' is a distinct token, spelt the same in all six columns and always at the
            // start. Portuguese ends with a period after 'responde', and the other columns do not.
            // Rows 'needsAnalysis' and 'notResponding' are the ones that use this token.
            AddRow("notResponding", "[LW] is not responding", "[LW] ne répond pas", "[LW] non risponde", "[LW] no responde", "[LW] nie odpowiada", "[LW] não responde.");
            AddRow("indispoCond", "unavailable: conditions required aren't fulfilled", "indisponible : conditions nécessaires non remplies", "non disponibile: le condizioni richieste non sono soddisfatte", "no disponible: requisitos no cumplidos", "niedostępne: nie są spełnione wymagane warunki", "indisponível: requisitos não cumpridos");
            AddRow("toucheConfig", "key configured", "touche configurée", "chiave configurata", "tecla configurada", "klawisz skonfigurowany", "tecla configurada");
            AddRow("failComputingPowerReception", "raw computing power reception failed", "echec de la réception de pouvoir de calcul", "La ricezione della potenza di calcolo non è riuscita", "falló la recepción masiva de poder computacional", "odbiór mocy obliczeniowej zakończony niepowodzeniem", "falha na obtenção de energia computacional massiva");
            AddRow("echecFinalisationSkid", "skid finalization failed", "échec de la finalisation du skid", "Ultimazione della skid fallita ", "falló la finalización del Skid", "finalizacja skida zakończona niepowodzeniem", "falha na finalização do skid");
            AddRow("bloquerperso", "person blocked", "perso bloqué", "persona bloccata", "persona bloqueada", "osoba zablokowana", "pessoa bloqueada");
            AddRow("blocageBus", "bus blocked", "bloqué bus", "bus bloccato", "bloqueado en bus", "autobus zablokowany", "autocarro bloqueado");
            AddRow("viensUsine", "go to the factory!", "viens à l'usine !", "raggiungi la fabbrica!", "¡ven a la fábrica!", "biegnij do fabryki!", "vai para a fábrica!");
            AddRow("retourneUsine", "on the way", "rentre à l'usine", "sta arrivando", "de camino", "w drodze", "a caminho");
            // Three 'isIndispo' variants say where or when someone is unavailable: not in the
            // factory, not in the scanner room, unavailable during this mission. The first two are
            // subjectless phrases; the third drops the verb in English ('unavailable during this
            // mission').
            AddRow("isIndispo", "is not in the factory", "n'est pas dans l'usine", "non è nella fabbrica", "no está en la fábrica", "nie jest w fabryce", "não está na fábrica");
            AddRow("isIndispoFactoryScanners", "is not in the scanner room", "n'est pas dans la salle des scanners", "non è nella stanza degli scanner", "no está en la sala de escáneres", "nie jest w pomieszczeniu skanerów", "não está na sala dos scanners");
            AddRow("isIndispoMission", "unavailable during this mission", "indisponible dans cette mission", "non disponibile durante questa missione", "no está disponible en esta misión", "niedostępny(a) w trakcie tej misji", "indisponível durante esta missão");
            AddRow("inhibiteurs", "inhibitors", "inhibiteurs", "inibitori", "inhibidores", "inhibitory", "inibidores");
            // The dna_ prefix groups rows about DNA states and tools. French and Spanish write
            // 'ADN', and the other columns write 'DNA', in every row of the group. Portuguese uses
            // 'ADN' too ('ADN confuso'), so French, Spanish and Portuguese share the abbreviation
            // while English, Italian and Polish share the other.
            AddRow("dna_confusion", "confused DNA", "confusion ADN", "DNA confuso", "ADN confundido", "niestabilne DNA", "ADN confuso");
            AddRow("dna_melange", "mixed DNA", "mélange ADN", "DNA mischiato", "ADN mezclado", "pomieszane DNA", "ADN misturado");
            AddRow("dna_bugEarthCode", "earthCode bugged", "code terre buggué", "codice terra corrotto", "código de mat. corrupto", "kod ziemia zbugowany", "código de materialização corrompido");
            AddRow("dna_manquant", "Missing DNA Sequences", "séquences ADN manquantes", "sequenze di DNA mancanti", "faltan secuencias de ADN", "brakujące sekwencje DNA", "faltam sequências de ADN");
            AddRow("dna_exchange", "DNA Exchange", "échange ADN", "scambio del DNA", "intercambio de ADN", "wymiana DNA", "troca de ADN");
            AddRow("dna_fusion", "DNA fusion", "fusion ADN", "fusione del DNA", "fusión de ADN", "fuzja DNA", "fusão de ADN");
            AddRow("dna_repair", "DNA repair", "correction ADN", "correzione del DNA", "corrección de ADN", "korekta DNA", "reparação de ADN");
            // 'earthCode_repair' comes right after 'dna_repair' and follows the same two-word
            // pattern. Capitalisation of the name differs: Italian 'Codice Terra' and Polish 'Kodu
            // Ziemia' capitalise both words, while French 'code terre' does not. Each row stores
            // its own casing.
            AddRow("earthCode_repair", "Earth Code resolve", "correction code terre", "correzione del Codice Terra", "corrección de Código Tierra", "naprawa Kodu Ziemia", "correção do Código Terra");
            AddRow("needTheOtherLGAffected", "Both affected Lyokowarriors must be in the same tower", "Les deux Lyokoguerriers affectés doivent être dans la même tour", "Entrambi i Guerrieri Lyoko affetti devono essere nella stessa torre", "Ambos Guerreros de Lyoko afectados han de estar en la misma torre", "Oboje zarażonych Wojowników Lyoko musi znajdować się\u00A0w tej samej wieży", "ambos os Guerreiros de Lyoko afetados devem estar na mesma torre");
            // '[LW]' opens this row too. Spacing before the colon varies: English, Italian and
            // Polish put a space ('[LW] :'), while French, Spanish and Portuguese do not
            // ('[LW]:'). The exact characters around the token belong to each column's string.
            AddRow("needsAnalysis", "[LW] : analysis necessary", "[LW]: analyse nécessaire", "[LW] : analisi necessaria", "[LW]: análisis necesario", "[LW] : wymagana analiza", "[LW]: análise necessária");
            AddRow("dnaExchangeLimit", "DNA Exchange is unavailable with current DNA alteration of the Lyokowarrior", "l'échange ADN est impossible avec l'altération ADN actuelle du LyokoGuerrier", "lo scambio di DNA non può essere attivato con l'alterazione corrente del DNA del Guerriero Lyoko", "imposible intercambiar ADN debido a alteraciones de ADN", "Wymiana DNA jest niedostępna dla danej zmiany w DNA Wojownika Lyoko", "a troca de ADN não pode ser feita com a atual alteração de ADN do Guerreiro de Lyoko");
            // Progress messages of the form 'X being Yed', each a complete phrase. Spanish and
            // Portuguese use a gerund ('recuperando datos', 'reparando o ADN'), French uses 'en
            // cours de' and Polish 'w trakcie'. Keep these idioms when adding a new progress row,
            // so it reads like its neighbours.
            AddRow("dataBeingRetrieved", "data being retrieved", "données en cours de récupération", "recuperando dati", "recuperando datos", "dane w trakcie odzyskiwania", "recuperando dados");
            AddRow("dnaBeingRepaired", "DNA being repaired", "ADN en cours de correction", "DNA in riparazione", "corrigiendo ADN", "DNA w trakcie naprawy", "reparando o ADN");
            AddRow("dnaBeingExchanged", "DNA being exchanged", "ADN en cours d'échange", "DNA in trasferimento", "intercambiando ADN", "DNA w trakcie wymiany", "trocando o ADN");
            AddRow("bugEarthCodeBeingFixed", "earth code being debugged", "mater code en cours de débuggage", "codice terra in fase di debug", "corrigiendo código de materialización", "Kod Ziemia w trakcie naprawy błędów", "corrigindo o Código Terra");
            // 'cdBeingLoaded' and 'fdBeingLoaded' differ in the medium, with CD kept as the
            // untranslated abbreviation. The second spells out floppy disk in each language
            // ('disquette', 'disquete', 'dyskietki'). Italian renders it as just 'Disco'.
            AddRow("cdBeingLoaded", "CD being loaded", "CD en cours de chargement", "CD in caricamento", "Cargando CD", "Wczytywanie płyty CD", "CD a ser carregado");
            AddRow("fdBeingLoaded", "Floppy disk being loaded", "disquette en cours de chargement", "Disco in caricamento", "Cargando disquete", "Wczytywanie dyskietki", "Disquete a ser carregada");
            AddRow("dna_Repaired", "DNA problem repaired", "problème ADN corrigé", "problema del DNA riparato", "problema de ADN corregido", "problem z DNA rozwiązany", "problema de ADN reparado");
            AddRow("earthCode_Repaired", "EarthCode bug resolved", "bug code terre résolu", "errore del codice terra risolto", "errores en Código Tierra corregidos", "kod ziemia został naprawiony", "erro no Código Terra corrigido");
            AddRow("earthCode", "earth code", "code terre", "Codice Terra", "Código Tierra", "kodu ziemia", "Código Terra");
            AddRow("dna_bugEarthCodeFix", "EarthCode debug", "debug code terre", "debug del Codice Terra", "corregir Código Tierra", "debugowanie kodu ziemia", "corrigir o Código Terra");
            AddRow("progression", "progression", "progression", "progresso", "progreso", "postęp", "progresso");
            AddRow("decryptage", "decypher", "decryptage", "decodificazione", "descodificación", "deszyfrowanie", "decodificação");
            AddRow("LGmanqueMelangeADN", "a Lyokowarrior is missing to overhaul the DNA mix", "Lyokoguerrier manquant pour corriger le mélange ADN", "manca un Guerriero Lyoko per la correzione del DNA mischiato", "falta un Guerrero de Lyoko para corregir el reemplazo de ADN", "brakuje Wojownika Lyoko do naprawy DNA", "um Guerreiro de Lyoko está em falta para a análise de mistura de ADN");
            AddRow("protectionInhib", "program protected by inhibitors", "programme protégé par inhibiteurs", "programma protetto dagli inibitori", "programa protegido por inhibidores", "program chroniony przez inhibitory", "programa protegido por inibidores");
            AddRow("tourADN_pas_adapt", "is not in the tower adapted to their DNA", "n'est pas dans une tour adaptée à l'ADN", "non è nella torre adatta al loro DNA", "no está en la torre correspondiente a su ADN", "nie jest w wieży dostosowanej do jego/jej DNA", "não está na torre que corresponde ao seu ADN");
            AddRow("pasDansTour", "is not in the tower", "n'est pas dans une tour", "non è nella torre", "no está en la torre", "nie jest w wieży", "não está na torre");
            // 'tourKoImpo' ('tower is regenerating') and 'tourIndispo' ('tower is unavailable')
            // are separate messages. 'tourIndispo' has almost the same text as 'towerIndispo'
            // further up. French 'tour indisponible' is identical in both, so the key is the only
            // thing that tells them apart in that column.
            AddRow("tourKoImpo", "tower is regenerating", "tour en régénération", "torre in fase di rigenerazione", "regenerando torre", "wieża się regeneruje", "torre em regeneração");
            AddRow("tourIndispo", "tower is unavailable", "tour indisponible", "torre non disponibile", "la torre no está disponible", "wieża jest niedostępna", "torre indisponível");
            // The limit of two passengers is spelt out in words in every column ('two passengers
            // max', 'deux passagers max.', 'maksymalnie dwóch pasażerów'). Changing the limit
            // means rewriting the number word in six strings, because no digit or token stands for
            // it.
            AddRow("tropPassagers", "two passengers max", "deux passagers max.", "due passeggeri al massimo", "dos pasajeros máx.", "maksymalnie dwóch pasażerów", "máximo dois passageiros");
            AddRow("connexionSite", "search the site for updates", "recherche internet pour des mises à jour", "ricerca nel sito per aggiornamenti", "busca actualizaciones en la web", "przeszukaj stronę w poszukiwaniu aktualizacji", "busca atualizações no site");
            AddRow("newVersionAV", "new version available", "nouvelle version disponible", "nuova versione disponibile", "nueva versión disponible", "nowa wersja jest dostępna", "nova versão disponível");
            AddRow("NOnewVersionAV", "no updates availables", "pas de mise à jour disponible", "nessun aggiornamento disponibile", "no hay actualizaciones disponibles", "brak dostępnych aktualizacji", "sem atualizações disponíveis");
            AddRow("connexionEchec", "connection failed", "échec de la connexion", "connessione fallita", "conexión fallida", "połączenie nieudane", "conexão falhou");
            // The erreurMat_ suffixes name the cause: _generic for basic conditions, _passage for
            // the wrong kind of tower, _upTour for the position inside the tower. Each row repeats
            // 'materialization failed :' before the reason. The space before the colon is stored
            // in English and French only.
            AddRow("erreurMat_generic", "materialization failed : basic conditions are not reunited", "échec de la materialisation : conditions de base non réunies", "materializzazione fallita: non vi sono le condizioni necessarie", "materialización fallida: no se cumplen las condiciones básicas", "materializacja nieudana: nie zostały spełnione podstawowe wymagania", "materialização falhou: condições básicas não cumpridas");
            AddRow("erreurMat_passage", "materialization failed : the tower isn't a way tower", "échec de la matérialisation : la tour n'est pas une tour de passage", "materializzazione fallita: questa non è una torre con ripetitore", "materialización fallida: la torre no es una torre de paso", "materializacja nieudana: wieża nie jest wieżą przejścia", "materialização falhou: esta torre não é uma torre de passagem");
            AddRow("erreurMat_upTour", "materialization failed : aelita isn't at the top of the tower", "échec de la matérialisation : aelita n'est pas en haut de la tour", "materializzazione fallita: aelita non è al piano superiore della torre", "materialización fallida: Aelita no está en la parte superior de la torre", "materializacja nieudana: aelita nie jest na górze wieży", "materialização falhou: a aelita não está no topo da torre");
            AddRow("upVcalibrage", "calibrating last virt. coordinates", "calibrage dernières coord. de virt", "calibrazione coordinate dell'ultima virtualizzazione", "calibrando últimas coordenadas de virt.", "kalibracja koordynatów ostatniej wirtualizacji", "calibrando as coordenadas da última virt.");
            // 'only one reload per virt' fixes the count in words in every column ('une seule
            // recharge', 'una ricarica', 'tylko jedno przeładowanie'). As with the other counts in
            // the table, the number lives in the text and not in a token.
            AddRow("uneSeuleRechargeFleches", "unavailable: only one reload per virt", "indisponible : une seule recharge par virt.", "non disponibile: solo una ricarica per virtualizzazione", "no disponible: solo una recarga por virt.", "niedostępne: tylko jedno przeładowanie na wirtualizację", "indisponível: apenas uma recarga por virt.");
            // 'cloneErreur' and 'cloneErreur2' are two different clone errors, not two versions of
            // one: 'lyokowarrior isn't selected' and 'clone already created'. The next key,
            // 'cloneErreurInCreation', adds the in-progress case, so the three cover not selected,
            // already exists and being created.
            AddRow("cloneErreur", "lyokowarrior isn't selected", "lyokoguerrier non selectionné", "Guerriero Lyoko non selezionato ", "Guerrero de Lyoko no seleccionado", "nie wybrano wojownika lyoko", "Guerreiro de Lyoko não selecionado");
            AddRow("cloneErreur2", "clone already created", "clone déjà existant", "è già presente un clone", "ya hay un clon", "klon już istnieje", "já há um clone");
            AddRow("cloneErreurInCreation", "clone already being created", "clone déjà en création", "un clone è già in fase di creazione", "ya se está creando un clon", "klon jest już w trakcie tworzenia", "um clone já está a ser criado");
            AddRow("cloneCreate", "clone created", "clone créé", "clone creato", "clon creado", "klon utworzony", "clone criado");
            AddRow("cloneDoCreate", "self-clone", "auto-clone", "auto-clonazione", "auto-clonación", "autoklonowanie", "auto-clonar");
            AddRow("cloneForGuardian", "anti-guardian", "anti-gardien", "anti-guardiano", "anti-guardián", "antystrażnik", "anti-guardião");
            AddRow("clonageImpossibleIncomp", "this entity cannot be cloned", "cette entité ne peut être clonée", "Quest'entità non può essere clonata", "esta entidad no puede ser clonada", "ten byt nie może zostać sklonowany", "essa entidade não pode ser clonada");
            // 'envol' and 'sensePulsations' are short labels, and 'sensePulsationsDESCR' holds the
            // matching explanation. 'envol' is 'wings' in English and 'ali' in Italian, but stays
            // 'envol' in French, so label texts can keep a term in one language while the others
            // translate it.
            AddRow("envol", "wings", "envol", "ali", "alas", "skrzydła", "asas");
            AddRow("sensePulsations", "pulsations", "pulsations", "pulsazioni", "pulsaciones", "pulsacje", "pulsações");
            AddRow("sensePulsationsDESCR", "concentrate to detect activated tower", "concentration pour détecter la tour activée", "concentrazione per individuare la torre attiva", "concentrarse para detectar la torre activada", "skoncentruj się, aby wykryć aktywowane wieże", "concentrar para detetar a torre ativada");
            AddRow("cloneTempsEcouler", "clone destroyed", "clone detruit", "clone distrutto", "clon de aelita destruido", "klon zniszczony", "o clone foi destruído");
            AddRow("cloneIA", "clone's AI", "ia clone", "IA del clone ", "IA del clon", "AI klona", "IA do clone");
            AddRow("cloneSelect", "select a lyokowarrior to clone", "selectionnez un lyokoguerrier a cloner", "seleziona un Guerriero Lyoko da clonare", "selecciona un Guerrero de Lyoko para clonarlo", "wybierz wojownika lyoko do sklonowania", "seleciona um Guerreiro de Lyoko para clonar");
            AddRow("cloneMove", "clone's movement ai", "ia mouvement clone", "IA del movimento del clone ", "ia movimiento clon", "AI ruchu klona", "IA do movimento do clone");
            AddRow("connexionLyoko", "lyoko connection", "connexion lyoko", "connessione a lyoko", "conexión con lyoko", "połączenie z Lyoko", "conexão com lyoko");
            AddRow("attackUnavailable", "attack unavailable", "attaque indisponible", "attacco non disponibile", "ataque no disponible", "atak niedostępny", "ataque indisponível");
            // The bloc prefix groups status texts about someone who is blocked. They are mostly
            // single words or short phrases ('falling', 'passenger on', 'driven by'), and
            // 'passenger on' / 'driven by' end with a preposition in every column ('passager sur',
            // 'conduit par'). Nothing follows the preposition inside the stored string.
            AddRow("blocChute", "falling", "chute", "precipitando", "cayendo", "spada", "caindo");
            AddRow("blocPassagerSur", "passenger on", "passager sur", "passeggero su", "pasajero en", "pasażer na", "passageiro no");
            AddRow("blocConduitPar", "driven by", "conduit par", "guidato da", "conducido por", "prowadzony przez", "conduzido por");
            // A '$' sits after the colon in every column ('confused:$attack unavailable…',
            // 'confus.e :$attaque…'). The character is stored text, and it sits at the same point
            // in each translation. The later 'credits_thanksAnonymous' row also pairs '$' with
            // line breaks.
            AddRow("blocConfusion", "confused:$attack unavailable for the first turn", "confus.e :$attaque impossible durant le premier tour", "confuso/a:$attacco non disponibile al primo turno", "confuso/a:$ataque no disponible durante el primer turno", "zdezorientowan(y/a):$atak niedostępny w pierwszej turze", "confuso:$ataque indisponível durante o primeiro turno");
            AddRow("blocGel", "frozen", "gelé.e", "congelato/a", "congelado/a", "zamrożon(y/a)", "congelado(a)");
            // 'blocXanaControl' and 'blocXanaControlTemp' differ only by temporarily, and the
            // adverb's place varies per column: English and Italian put it first ('temporarily
            // controlled', 'temporaneamente posseduto/a'), French and Spanish put it after the
            // participle ('controlé.e temporairement'). Each version is a stored whole phrase.
            AddRow("blocXanaControl", "controlled by xana", "controlé.e par Xana", "posseduto/a da xana", "controlado/a por xana", "kontrolowany przez xanę", "controlado por XANA");
            AddRow("goingToSea", "returning to xana", "se rend vers la mer numérique", "si sta dirigendo verso il mare digitale", "va hacia el mar digital", "zmierza do cyfrowego morza", "indo para o mar digital");
            AddRow("blocXanaControlTemp", "temporarily controlled by xana", "controlé.e temporairement par Xana", "temporaneamente posseduto/a da xana", "controlado/a temporalmente por xana", "tymczasowo kontrolowany przez xanę", "temporariamente controlado(a) pela xana");
            AddRow("blocSuperSmoke", "prisoner of supersmoke", "prisonnié.e du supersmoke", "prigioniero/a del superfumo", "preso/a del superhumo", "więzień superdymu", "prisioneiro(a) do superfumo/fumaça");
            AddRow("blocCaptured", "captured", "capturé.e", "catturato/a", "capturado/a", "przechwycony(y/a)", "capturado(a)");
            AddRow("blocParalysie", "paralyzed", "paralysé.e", "paralizzato/a", "paralizado/a", "sparaliżowan(y/a)", "paralizado(a)");
            AddRow("blocTransporteur", "inside transporter", "dans le transporteur", "nel trasportatore", "en el transportador", "w transporterze", "no transportador");
            AddRow("blocAttendsDevirt", "awaiting for devirtualization", "attend d'être dévirtualisé.e", "in attesa della devirtualizzazione", "a la espera de desvirt.", "czeka na dewirtualizację", "está à espera pela desvirtualização");
            // The text ends before the time value: 'lifesigns return in' in English, and French,
            // Spanish and Polish end with a colon ('retour des signes vitaux:'). No token marks
            // the value's place; the row ends where the value would go.
            AddRow("blocInconscient", "lifesigns return in", "retour des signes vitaux:", "ritorno dei segni vitali in", "signos vitales vuelven en:", "powrót funkcji życiowych za:", "sinais vitais retornam em:");
            AddRow("blocInElevator", "waiting in elevator", "attend dans l'ascenseur", "Sta aspettando nell'ascensore", "espera en el ascensor", "czeka w windzie", "está à espera no elevador");
            AddRow("blocExchangeDNA", "is exchanging dna", "participe à un échange adn", "sta scambiando il dna", "está intercambiando datos", "wymienia dna", "trocando o ADN");
            AddRow("blocWaitExchangeDNA", "waits an other LyokoWarrior to exchange DNA", "attends un autre LyokoGuerrier pour échanger son ADN", "in attesa di un altro Guerriero Lyoko per scabiare il DNA", "está esperando a otro Guerrero de Lyoko para intercambiar ADN", "czeka na innego Wojownika Lyoko, aby przeprowadzić wymianę DNA", "está à espera de outro Guerreiro de Lyoko para troca de ADN");
            AddRow("alreadyOccupiedExchange", "tower is already occupied with: dna exchange", "tour déjà occupée par : échange adn", "la torre sta lavorando attualmente a: scambio del dna", "la torre ya está ocupada con un intercambio de ADN", "wieża jest już zajęta: wymiana DNA", "torre já ocupada com: troca de ADN");
            AddRow("alreadyOccupiedRepair", "tower is already occupied with: dna repair", "tour déjà occupée par : réparation adn", "la torre sta lavorando attualmente a: riparazione del dna", "la torre ya está ocupada con una corrección de ADN", "wieża jest już\u00A0zajęta: naprawa DNA", "torre já ocupada com: reparação de ADN");
            AddRow("blocWaitForOtherLG_DNA", "awaiting the other lyokowarrior affected by the same DNA problem", "attends l'autre Lyokoguerrier affecté par le même problème ADN", "in attesa dell'altro Guerriero Lyoko affetto dallo stesso problema di DNA", "está esperando a otro Guerrero de Lyoko afectado con el mismo problema de ADN", "czeka na innego Wojownika Lyoko dotkniętego tym samym problemem z DNA", "está à espera de outro Guerreiro de Lyoko afetado com o mesmo problema de ADN");
            AddRow("blocRetrieveData", "retrieving data...", "récupère des données...", "recupera i dati...", "recupera datos...", "odzyskuje dane...", "recuperando dados...");
            // Ongoing-activity statuses end with '...' in every column. Spanish uses a present
            // verb ('acelera recompilación vehículos...'), where English uses a gerund
            // ('increasing…'). Spanish shortens this row further than the others, dropping
            // articles.
            AddRow("blocIncreaseVehicleRegen", "increasing overvehicles recompilation speed...", "accélèration de la recompilation des overvehicules...", "aumentando il riassemblaggio dei veicoli...", "acelera recompilación vehículos...", "przyspiesza rekompilację pojazdów...", "aumentando a recompilação dos veículos...");
            AddRow("blocGetMaterCode", "retrieving materialization codes...", "récupération des codes de matérialisation...", "recuperando i codici di materializzazione...", "recupera códigos de materialización...", "odzyskuje kody materializacyjne...", "recuperando os códigos de materialização...");
            AddRow("blocDecypherDiary", "decrypting the journal...", "decrypte le journal...", "sta decifrando il diario...", "desencripta el diario...", "odszyfrowuje dziennik...", "está a descodificar o Diário...");
            AddRow("blocEnterCodeLyoko", "entering the code lyoko...", "entre le code lyoko...", "sta inserendo il Codice Lyoko...", "introduce el Código Lyoko...", "wprowadza kod lyoko...", "está a introduzir o Código Lyoko...");
            AddRow("blocRunningAway", "getting out of the maze...", "tente de sortir du labyrinthe...", "sta uscendo dal labirinto...", "saliendo del laberinto...", "wychodzi z labiryntu...", "está a sair do labirinto...");
            AddRow("blocUtiliseInterface", "use the interface...", "utilise l'interface...", "sta usando l'interfaccia...", "utiliza la interfaz...", "używa interfejsu...", "está a utilizar a interface...");
            AddRow("blocWaitEnergyze", "waiting for energyze...", "en attente d'embarquement...", "In attesa per l'imbarco...", "esperando para embarcar...", "oczekiwanie na przeniesienie...", "à espera para embarcar...");
            AddRow("blocFutureFlash", "undergoes future flash...", "subit un flash de prémonition...", "subisce un flash futuro...", "tiene un flash futuro...", "w trakcie wizji...", "a ter uma visão do futuro...");
            // 'blocRepairsDNA' and 'DNA_beingFixed' hold identical text in all six columns ('DNA
            // being corrected...', 'ADN en correction...'). They are separate keys, so editing one
            // leaves the other as it was.
            AddRow("blocRepairsDNA", "DNA being corrected...", "ADN en correction...", "Il DNA è stato corretto ...", "ADN en corrección...", "DNA w trakcie korekcji...", "ADN a ser corrigido...");
            AddRow("DNA_beingFixed", "DNA being corrected...", "ADN en correction...", "Il DNA è stato corretto ...", "ADN en corrección...", "DNA w trakcie korekcji...", "ADN a ser corrigido...");
            // Cancel and stop commands for running processes. French uses infinitives ('annuler
            // correction', 'arrêter décryptage'), English uses imperatives. The choice between
            // cancel and stop is set per row, both in the key and in every column.
            AddRow("cancelCorrection", "cancel correction", "annuler correction", "annullare correzione", "cancelar la corrección", "anuluj korekcję", "cancelar correção");
            AddRow("cancelExchange", "cancel exchange", "annuler échange", "annullare scambio", "cancelar el intercambio", "anuluj wymianę", "cancelar troca");
            AddRow("stopRetrieveData", "stop retrieving", "arrêter récupération", "arresto recupero", "parar la recuperación", "anuluj odzyskiwanie", "parar recuperação");
            AddRow("stopDecryptDiary", "stop decyphering", "arrêter decryptage", "arresto decodificazione", "parar la desencriptación", "anuluj deszyfrowanie", "parar a descodificação");
            // The single letters in the keys go with the English parentheses: T with tower, C with
            // core, L with maze. So 'sortirT' is 'get out (tower)' and 'entrerL' is 'get in
            // (maze)'. French and Polish keep the parenthesised place, while Italian, Spanish and
            // Portuguese fold it into a full phrase ('esci dalla torre').
            AddRow("sortirT", "get out (tower)", "sortir (tour)", "esci dalla torre", "salir de torre", "wyjdź (wieża)", "sair da torre");
            AddRow("sortirC", "get out (core)", "sortir (coeur)", "esci dal nucleo", "salir del núcleo", "wyjdź (rdzeń)", "sair do núcleo");
            AddRow("entrerT", "get in (tower)", "entrer (tour)", "entra nella torre", "entrar en torre", "wejdź (wieża)", "entrar na torre");
            AddRow("entrerL", "get in (maze)", "entrer (labyrinthe)", "entra nel labirinto ", "entrar al laberinto", "wejdź (labirynt)", "entrar no labirinto");
            AddRow("entrerC", "get in (core)", "entrer (coeur)", "entra nel nucleo", "entrar al núcleo", "wejdź (rdzeń)", "entrar no núcleo");
            // 'exitPod', 'useInterface', 'useTunnel' and 'stopInterface' complete the list of
            // actions. 'useTunnel' reads 'get in (tunnel)' in English and French, in the same
            // parenthesised style as the entrer rows above, even though its key says use.
            AddRow("exitPod", "exit pod", "quitter (pod)", "Esci dal trasportatore", "salir del transportador", "zejdź z platformy", "sair do transportador");
            AddRow("useInterface", "use interface", "utiliser interface", "utilizza l'interfaccia ", "utilizar interfaz", "użyj interfejsu", "utilizar interface");
            AddRow("useTunnel", "get in (tunnel)", "entrer (tunnel)", "entra nel tunnel ", "entrar al túnel", "wejdź (tunel)", "entrar no túnel");
            AddRow("stopInterface", "shutdown interface", "arrêter interface", "disattivazione dell'interfaccia", "detener interfaz", "wyłącz interfejs", "desligar interface");
            AddRow("activerClef", "activate key", "activer clef", "attivazione della chiave", "activar llave", "aktywuj klucz", "ativar chave");
            AddRow("extremeTerritoire", "sector's end", "limite", "confine", "límite del sector", "kraniec sektora", "limite do setor");
            // The RK_ prefix groups factory-element labels, all lowercase in every column.
            // 'RK_Crypted' and 'RK_Unknown' further down store identical text ('crypted',
            // 'crypté'), so only the key separates the two. French 'RK_Elevator' spells it
            // 'ascenceur'.
            AddRow("RK_Core", "supercomputer", "supercalculateur", "supercomputer", "superordenador", "superkomputer", "supercomputador");
            AddRow("RK_GeneratorMaintenance", "maintenance generator", "générateur de maintenance", "generatore di manutenzione", "generador de mantenimiento", "generator podtrzymujący", "gerador de manutenção");
            AddRow("RK_GeneratorForceField", "force field generator", "générateur de champ de force", "generatore di campo di forza", "generador de campo de fuerza", "generator pola siłowego", "gerador de campos de força");
            AddRow("RK_GeneratorTower", "virtual energy generator", "générateur d'énergie virtuelle", "generatore di energia virtuale", "generador de energía virtual", "generator energii wirtualnej", "gerador de energia virtual");
            AddRow("RK_GeneratorAuxiliary", "auxiliary generator", "générateur auxiliaire", "generatore ausiliario", "generador auxiliar", "generator pomocniczy", "gerador auxiliar");
            AddRow("RK_Terminal", "terminal", "terminal", "terminale", "terminal", "terminal", "terminal");
            AddRow("RK_Entrance", "entrance", "entrée", "ingresso", "entrada", "wejście", "entrada");
            AddRow("RK_Stairs", "stairs", "escaliers", "scale", "escaleras", "schody", "escadas");
            AddRow("RK_Elevator", "elevator", "ascenceur", "ascensore", "ascensor", "winda", "elevador");
            AddRow("RK_Server", "servers", "serveurs", "server", "servidores", "serwery", "servidores");
            AddRow("RK_SecurityDoor", "security door", "porte de sécurité", "porta di sicurezza", "puerta de seguridad", "drzwi bezpieczeństwa", "porta de segurança");
            AddRow("RK_CoolingSystem", "cooling system", "système de refroidissement", "sistema di raffreddamento", "sistema de refrigeración", "system chłodzenia", "sistema de arrefecimento");
            AddRow("RK_Turbines", "turbines", "turbines", "turbine", "turbinas", "turbiny", "turbinas");
            AddRow("RK_Crypted", "crypted", "crypté", "criptato", "encriptado", "zaszyfrowane", "encriptado");
            AddRow("RK_Unknown", "crypted", "crypté", "criptato", "encriptado", "zaszyfrowane", "encriptado");
            AddRow("RK_EnergyCell", "energy cell", "cellule d'énergie", "cellula di energia", "célula de energía", "ogniwo energetyczne", "célula de energia");
            AddRow("RK_Antenna", "antenna", "antenne", "antenna", "antena", "antena", "antena");
            AddRow("RK_NotAvailable", "not available", "non disponible", "non disponibile", "no disponible", "niedostępne", "não disponível");
            AddRow("factoryElements", "factory elements", "éléments d'usine", "elementi della fabbrica", "elementos de la fábrica", "elementy fabryki", "elementos da fábrica");
            // Stairs and elevator destinations: 'up' goes with the upper floor and 'down' with the
            // lower floor, with the place noun before a dash in every column. French and Spanish
            // keep the dash with spaces, as do the others, so the dash is part of each label.
            AddRow("exit", "exit", "quitter", "esci", "salir", "wyjście", "sair");
            AddRow("takeStairsUp", "stairs - upper floor", "escaliers - étage supérieur", "scale - piano superiore", "escaleras - piso de arriba", "schody - górne piętro", "escadas - andar superior");
            AddRow("takeStairsDown", "stairs - lower floor", "escaliers - étage inférieur", "scale - piano inferiore", "escaleras - piso de abajo", "schody - dolne piętro", "escadas - andar inferior");
            AddRow("takeElevatorUp", "elevator - upper floor", "ascenceur - étage supérieur", "ascensore - piano superiore", "ascensor - piso de arriba", "winda - górne piętro", "elevador - andar superior");
            AddRow("takeElevatorDown", "elevator - lower floor", "ascenceur - étage inférieur", "ascensore - piano inferiore", "ascensor - piso de abajo", "winda - dolne piętro", "elevador - andar inferior");
            AddRow("destroy", "destroy", "detruire", "distruggi", "destruir", "zniszcz", "destruir");
            // The door_ prefix names actions on doors: hack, shatter, crypto-connect. 'crypto-' is
            // kept as a hyphenated prefix in most columns ('crypto-connecter',
            // 'krypto-połączenie'), while Spanish writes 'cripto-conectar'.
            AddRow("door_aelitaHack", "hack", "hacker", "hackera", "hackear", "hackuj", "hackear");
            AddRow("door_shatter", "shatter", "briser", "rompi", "romper", "roztrzaskaj", "despedaçar");
            AddRow("door_cryptoConnect", "crypto-connect", "crypto-connecter", "crypto-connessione", "cripto-conectar", "krypto-połączenie", "crypto-conectar");
            AddRow("interactAny", "interact", "intéragir", "interagisci", "interactuar", "wejdź w interakcję", "interagir");
            AddRow("interactDoor", "interact (door)", "intéragir (porte)", "interagisci (porta)", "interactuar (puerta)", "wejdź\u00A0w interakcję\u00A0(drzwi)", "interagir (porta)");
            AddRow("takeVents", "conduits", "conduits", "condotti", "conductos", "kanały", "condutas");
            // server_ and terminal_ prefixes mark commands issued at a server and at a terminal.
            // Each text is an imperative phrase in most columns ('stop units production', 'sblocca
            // le porte dello stabilimento'); French uses infinitives ('stopper', 'débloquer').
            AddRow("pickEnergyCell", "retrieve energy", "récupérer l'énergie", "recupera energia", "recuperar energía", "odzyskaj energię", "recuperar energia");
            AddRow("server_downloadFloorPlans", "download floor plans", "télécharger plans de l'étage", "scarica i piani dello stabilimento", "descargar planos de la planta", "pobierz plany piętra", "descarregar planos do andar");
            AddRow("server_stopProductionLine", "stop units production", "stopper la production d'unités", "interrompi la produzione delle unità", "parar la producción de unidades", "zatrzymaj produkcję maszyn", "parar a produção de unidades");
            AddRow("terminal_unlockAllFloorDoors", "unlock floor doors", "débloquer les portes de l'étage", "sblocca le porte dello stabilimento", "desbloquear las puertas de la planta", "odblokuj drzwi na piętrze", "desbloquear portas do andar");
            AddRow("terminal_unlockLinkedDoors", "unlock linked doors", "débloquer les portes liées", "sblocca le porte collegate", "desbloquear las puertas enlazadas", "odblokuj połączone drzwi", "desbloquear portas ligadas");
            AddRow("hackTranslationTime", "extend the translation", "rallonger la translation", "incrementa il teletrasporto", "extender la traslación", "przedłuż\u00A0translację", "estender a tradução");
            AddRow("terminal_freeXanawarrior", "connect tower", "connecter la tour", "contatta la torre", "conectar a torre", "połącz się z wieżą", "torre de ligação");
            AddRow("terminal_launchReboot", "launch the reboot", "lancer le reboot", "lancia il riavvio", "lanzar el reinicio", "uruchom restart", "lançar a reinicialização");
            AddRow("locateLifeforms", "locate all life forms", "localiser les formes de vie", "localizza tutte le forme di vita", "ubicar a todas las formas de vida", "zlokalizuj wszystkie formy życia", "localizar todas as formas de vida");
            AddRow("coreContainsMonsters", "monsters detected in core room", "monstres détectés dans la salle du coeur", "rilevati mostri nella stanza del nucleo", "monstruos detectados en la sala del núcleo", "wykryto potwory w komorze rdzenia", "monstros detectados núcleo de Lyoko");
            // These rows form two in/out pairs: 'embarquement' / 'debarquement' and 'translation'
            // / 'detranslation'. English keeps the in/out pattern ('energise in' / 'energise out',
            // 'teleport in' / 'teleport out'), and Polish uses 'do' and 'z'. Spanish and
            // Portuguese use the same word, 'devolver', for 'detranslation'.
            AddRow("embarquement", "energise in", "embarquement", "imbarco", "embarque", "przenoszenie do", "embarcar");
            AddRow("debarquement", "energise out", "débarquement", "sbarco", "desembarque", "przenoszenie z", "desembarcar");
            AddRow("translation", "teleport in", "translation", "teletrasporto", "teletransportar", "teleportacja do", "teleportar");
            AddRow("detranslation", "teleport out", "détranslation", "teletrasp. Inverso", "devolver", "teleportacja z", "devolver");
            // Three autopilot states: plain, exit and emergency. Italian and Spanish shorten
            // 'autom.', while French, Polish and Portuguese spell the word out. The period in
            // 'autom.' is stored, so a longer column does not mean a longer key.
            AddRow("autopilot", "autopilot", "autopilotage", "pilota autom.", "piloto autom.", "autopilot", "piloto automático");
            AddRow("autopilotexit", "autopilot exit", "autopilotage sortie", "esci dal pilota autom.", "salir piloto autom.", "wyłącz autopilota", "saída do piloto automático");
            AddRow("autopilotdanger", "emergency autopilot", "autopilotage d'urgence", "pilota autom. d'emergenza", "piloto autom. emergencia", "awaryjny autopilot", "piloto automático de emergência");
            AddRow("pilote", "pilot", "pilote", "pilota", "piloto", "pilot", "piloto");
            AddRow("stop", "stop", "stop", "stop", "parar", "zatrzymaj", "parar");
            // The 'no … selected' errors follow one pattern per column: English 'no X selected',
            // French 'aucun(e) X sélectionné(e)' with gender agreement, Polish 'nie wybrano X'.
            // 'noTowerSelected' holds a no-break space escape in Polish after 'wybrano'.
            AddRow("exitVirtualWorld", "exiting virtual world", "sortie du monde virtuel", "uscendo dal mondo virtuale", "salir del mundo virtual", "wychodzenie ze świata wirtualnego", "a sair do mundo virtual");
            AddRow("noDoorSelected", "no door selected", "aucune porte selectionnée", "nessuna porta selezionata", "ninguna puerta seleccionada", "nie wybrano drzwi", "nenhuma porta selecionada");
            AddRow("noLwSelected", "no lyokowarrior selected", "aucun LyokoGuerrier selectionné", "Nessun Guerriero Lyoko selezionato", "ningún Guerrero de Lyoko seleccionado", "nie wybrano wojownika lyoko", "nenhum Guerreiro de Lyoko selecionado");
            AddRow("noTowerSelected", "no tower selected", "aucune tour selectionnée", "nessuna torre selezionata", "ninguna torre seleccionada", "nie wybrano\u00A0wieży", "nenhuma torre selecionada");
            AddRow("towerActivationNeeded", "tower activation needed", "activation de la tour nécessaire", "attivazione torre necessaria", "es necesario activar la torre", "wymagana aktywacja wieży", "é necessário ativar a torre");
            AddRow("noScannerAvailable", "no scanner enabled", "aucun scanner utilisable", "nessuno scanner abilitato", "ningún escáner disponible", "żaden skaner nie jest włączony", "nenhum scanner ativado");
            AddRow("noScannerSelected", "no scanner selected", "aucun scanner selectionné", "nessuno scanner selezionato", "ningún escáner seleccionado", "żaden skaner nie został wybrany", "nenhum scanner selecionado");
            // 'depowerScannerImpoPeople' explains why a scanner cannot be unloaded, and
            // 'powerScanner' and 'depowerScanner' report the two results. Polish renders the
            // results as running or switched off ('uruchomiony', 'wyłączony') rather than loaded
            // or unloaded.
            AddRow("depowerScannerImpoPeople", "a person is assigned to the scanner", "une personne est assignée au scanner", "una persona è assegnata allo scanner", "una persona está asignada al escáner", "osoba jest przydzielona do skanera", "uma pessoa está atribuída ao scanner");
            AddRow("powerScanner", "scanner loaded", "scanner chargé", "scanner caricato", "escáner cargado", "skaner uruchomiony", "scanner carregado");
            AddRow("depowerScanner", "scanner unloaded", "scanner déchargé", "scanner scaricato", "escáner descargado", "skaner wyłączony", "scanner descarregado");
            AddRow("territoireDejaCree", "sector already created", "territoire déjà créé", "settore già creato", "el sector ya está creado", "sektor już utworzony", "setor já criado");
            // 'manqueEnergieProgOFF' ends with '...' in every column. 'energieRestante' is a label
            // with no value, and 'notEnoughEnergy' a plain statement. None of the three stores an
            // amount, so energy numbers never appear inside these texts.
            AddRow("manqueEnergieProgOFF", "lack of energy - programs disabled...", "manque d'énergie - désactivation programmes...", "energia insufficiente - interruzione programma...", "falta energía - programas desactivados...", "niedobór energii - programy wyłączone...", "falta de energia - programas desativados...");
            AddRow("energieRestante", "remaining energy", "énergie restante", "energia rimanente", "energía restante", "pozostała energia", "energia restante");
            AddRow("notEnoughEnergy", "not enough energy", "pas assez d'énergie", "energia insufficiente", "energía insuficiente", "niewystarczająca ilość energii", "energia insuficiente");
            // 'configTransfertTour' names the transfer target with a dash ('target to transfer
            // energy - tower'), while Italian uses an arrow written as '->'.
            // 'configTransfertTourC', further down, adds C and holds a different sentence about
            // combining computing power, so the C changes the meaning and not just the form.
            AddRow("configTransfertTour", "target to transfer energy - tower", "ciblage transfert énergie - tour", "Obiettivo del trasferimento di energia -> torre", "objetivo de la transmisión - torre", "cel do transferu energii - wieża", "alvo da tranferência de energia - torre");
            AddRow("noEnergyToRecup", "no energy to extract", "pas d'énergie à extraire", "nessuna energia da estrarre", "no hay energía para extraer", "brak energii do przesłania", "não há energia para extrair");
            // 'transmissionMode' is the label; 'injection' and 'extraction' are its two values.
            // Polish uses 'dostarczanie' and 'odbieranie' (delivering, receiving) rather than the
            // loan words the other columns keep.
            AddRow("transmissionMode", "transmission mode", "mode de transmission", "modalità di trasmissione", "modo de transmisión", "tryb przesyłu", "modo de transmissão");
            AddRow("injection", "injection", "injection", "iniezione", "inyección", "dostarczanie", "injeção");
            AddRow("extraction", "extraction", "extraction", "estrazione", "extracción", "odbieranie", "extração");
            // Four reconstruction messages: planned, missing plan, beginning and completed. The
            // Impo prefix on 'ImpoplanifReconstructionAbsente' comes before the stem here, not
            // after it as in 'localImpo', so the position of Impo in a key varies.
            AddRow("planifReconstruction", "planned reconstruction", "reconstruction planifiée", "ricostruzione pianificata", "reconstrucción planificada", "planowana rekonstrukcja", "reconstrução planejada");
            AddRow("ImpoplanifReconstructionAbsente", "absent reconstruction planning", "planification de reconstruction absente", "pianificazione ricostruzione assente", "no hay planos de reconstrucción", "brak planów rekonstrukcji", "não há planos de reconstrução");
            AddRow("debutReconstructionLyoko", "beginning virtual reconstruction", "début reconstruction virtuelle", "avvio ricostruzione virtuale", "comenzando reconstrucción virtual", "rozpoczynam wirtualną rekonstrukcję", "começando reconstrução virtual");
            AddRow("reconstr", "virtual reconstruction completed", "reconstruction virtuelle terminée", "ricostruzione virtuale completata", "reconstrucción virtual completada", "wirtualna rekonstrukcja zakończona", "reconstrução virtual completa");
            AddRow("configConsoleCodeImpo", "console code config unavailable", "console code config impossible", "il codice della console non è disponibile", "configuración de la consola de código no disponible", "konfiguracja kodu konsoli niedostępna", "Configuração do código da consola indisponível");
            AddRow("decryptDejaEffect", "decyphering already done", "décryptage déjà effectué", "decodificazione già effettuata", "descodificación hecha", "deszyfrowanie już ukończone", "decodificação bem sucedida");
            AddRow("aucuneTourForDecrypt", "no tower activated to decrypt diary", "aucune tour activée pour décrypter le journal", "nessuna torre attiva per decodificare il diario", "ninguna torre activada para descodificar el diario", "brak aktywowanej wieży do deszyfrowania dziennika", "nenhuma torre ativada para decodificação do diário");
            AddRow("journalPasPret", "diary files opening...", "fichiers du journal en ouverture...", "apertura dei file del diario...", "abriendo archivos del diario...", "otwieranie plików dziennika...", "abrindo arquivos do diário...");
            // 'doubleActivationImpo' says another tower is already activated, and 'tourutilisee',
            // further down, says a tower is already activated. French differs between them ('une
            // autre tour' / 'une tour'), so the two keys are not interchangeable in that column.
            AddRow("doubleActivationImpo", "another tower already activated", "une autre tour est déjà activée", "un'altra torre è già stata attivata", "ya se ha activado otra torre", "inna wieża już została aktywowana", "já há uma torre ativada");
            AddRow("xanadesactive", "tower deactivated by xana", "xana a désactivé la tour", "torre disattivata da Xana", "torre desactivada por xana", "wieża zdezaktywowana przez Xanę", "torre desativada pela xana");
            AddRow("tour_control_SansAelita", "impossible to regain control of a tower without Aelita turned inside", "reprise de contrôle d'une tour activée impossible sans Aelita à l'intérieur", "impossibile riprendere il controllo di una torre senza che ci sia\u00A0Aelita al suo interno", "toma de control de una torre imposible sin Aelita dentro de ella", "niemożliwe jest odzyskanie kontroli nad wieżą bez Aelity w środku", "impossível retomar o controlo da torre sem a Aelita dentro dela");
            AddRow("intelligence", "intelligence", "intelligence", "intelligenza", "inteligencia", "inteligencja", "inteligência");
            AddRow("idUniversel", "universal ID", "ID universel", "ID universale", "ID universal", "uniwersalne ID", "ID universal");
            AddRow("limitedAccess", "limited access", "accès limité", "accesso limitato", "acceso limitado", "ograniczony dostęp", "acesso limitado");
            AddRow("passage", "way", "passage", "passaggio", "paso", "przejście", "passagem");
            AddRow("affReseauImpo", "map not matching", "carte non correspondante", "mappa non corrispondente", "el mapa no coincide", "mapa nie pasuje", "o mapa não coincide");
            // The dev prefix groups three devirtualization notices: deadly, earth-code needed, and
            // unavailable. 'devEarthCode' uses the period-joined style ('earthcode.needed') in
            // English only, while French abbreviates 'oblig.' and Polish 'potrz.'.
            AddRow("devMortelle", "deadly devirt.", "devirt. mortelle", "devirt. mortale", "desvirt. mortal", "śmiertelna dewirt.", "desvirt. mortal");
            AddRow("devEarthCode", "earthcode.needed", "code terre oblig.", "codice terra necessario", "código tierra necesario", "potrz. kod ziemia", "código terra necessário");
            AddRow("devImpo", "devirt. unavailable", "devirt. impossible", "devirt. impossibile", "desvirt. imposible", "dewirt. niedostępna", "desvirtualização indisponível");
            AddRow("impoInDestruct", "sector in destruction..", "territoire en destruction..", "settore in distruzione...", "sector en proceso de destrución...", "kasowanie sektora w toku...", "setor em destruição...");
            // The two impomonterVehicule rows give the reason with '_car' (French for because) in
            // the key: in a tower, or moving in or out of one. Each column is a full sentence with
            // the subject included ('Lyokowarrior is in a tower', 'le Lyokoguerrier est dans une
            // tour').
            AddRow("impomonterVehicule_carTour", "Lyokowarrior is in a tower", "le Lyokoguerrier est dans une tour", "il Guerriero Lyoko si trova in una torre", "el Guerrero de Lyoko está dentro de una torre", "Wojownik Lyoko jest w wieży", "o Guerreiro de Lyoko está numa torre");
            AddRow("impomonterVehicule_carBougeTour", "Lyokowarrior is getting out or entering in a tower", "le Lyokoguerrier est en train de sortir ou de rentrer dans la tour", "il Guerriero Lyoko sta entrando o uscendo da una torre", "el Guerrero de Lyoko está saliendo de una torre o entrando en ella", "Wojownik Lyoko wychodzi lub wchodzi do wieży", "o Guerreiro de Lyoko está a sair ou entrar numa torre");
            AddRow("vehiculesTousPris", "all overvehicles are used", "tout les overvehicules sont utilisés", "tutti i veicoli sono in uso", "todos los vehículos están siendo utilizados", "wszystkie pojazdy są w użyciu", "todos os veículos estão em uso");
            AddRow("backUpVehicle", "go back on terrain", "retour sur le terrain", "torna sul terreno", "volver arriba", "wróć na powierzchnię", "voltar para a superfície");
            AddRow("backUpVehicleDESCR", "get back to closest 'aerial' ground or closest nonXana tower", "remonter vers le chemin 'aérien' ou vers la tour non xanatifiée la plus proche", "torna al più vicino terreno 'aereo' o alla torre neutrale più vicina", "volver al suelo \"aéreo\" o a la torre desactivada más cercanos", "wróć na najbliższą stabilną powierzchnię lub do najbliższej nieaktywowanej wieży", "volta ao solo \"aéreo\" ou à torre que não está ativada pela xana mais próxima");
            AddRow("descendre", "get off", "descendre", "scendi", "bajar", "wyjdź", "sair");
            AddRow("monter", "get on", "monter", "sali", "montar", "jedź", "conduzir");
            // Maze states: started, closed, resolved, closing. 'mazeIsClosing' is the ongoing
            // form, and French 'en fermeture' differs from 'fermé' in 'mazeClosed'. The keys
            // separate the finished and unfinished states where the English words would be enough.
            AddRow("countdownStopped", "countdown stopped", "compte à rebours stoppé", "conto alla rovescia interrotto", "cuenta atrás detenida", "odliczanie zatrzymane", "contagem regressiva parada");
            AddRow("mazeStarted", "maze started", "labyrinthe enclenché", "labirinto aperto", "empieza el laberinto", "labirynt otwarty", "labirinto iniciado");
            AddRow("mazeClosed", "maze closed", "labyrinthe fermé", "labirinto chiuso", "laberinto cerrado", "labirynt zamknięty", "labirinto fechado");
            AddRow("mazeResolved", "maze resolved", "labyrinthe résolu", "labirinto risolto", "laberinto resuelto", "labirynt rozwiązany", "labirinto resolvido");
            AddRow("mazeIsClosing", "maze is closing", "labyrinthe en fermeture", "labirinto in chiusura", "laberinto cerrándose", "labirynt się zamyka", "labirinto sendo fechado");
            // 'estArriveClef' and 'activeClef' are subjectless past tenses, and 'clefImpo' gives
            // its reason after a dash in every column ('countdown passed', 'compte à rebours
            // écoulé'). Polish marks gender in both, 'dotarł(a)' and 'aktywował(a)'.
            AddRow("estArriveClef", "is arrived in front of key", "est arrivé.e devant la clef", "è arrivato di fronte alla chiave", "ha llegado enfrente de una llave", "dotarł(a) przed klucz", "chegou na frente da chave");
            AddRow("activeClef", "has activated the key", "a activé.e la clef", "ha attivato la chiave", "ha activado la llave", "aktywował(a) klucz", "ativou a chave");
            AddRow("clefImpo", "can't activate the key - countdown passed", "ne peut activer la clef - compte à rebours écoulé", "non può attivare la chiave - conto alla rovescia terminato", "no se ha podido activar la llave - cuenta atrás excedida", "nie można aktywować klucza - odliczanie zakończone", "não foi possível ativar a chave - contagem regressiva esgotada");
            // 'estArriveInterface' is subjectless like the key rows above. 'interrompreInterface'
            // is a command ('interrupt connection'), and the three rows after it report states,
            // with the place named before a colon. Italian 'connessione interrotta' reads as a
            // state even though the key is the command.
            AddRow("estArriveInterface", "is arrived in front of sector's interface", "est arrivé.e devant l'interface du territoire", "è arrivato/a di fronte all'interfaccia del settore", "ha llegado a la interfaz del sector", "dotarł(a) przed interfejs sektora", "chegou à interface do setor");
            AddRow("interrompreInterface", "interrupt connection", "interrompre connexion", "connessione interrotta", "interrumpir conexión", "przerwij połączenie", "interromper conexão");
            AddRow("connexionInterface", "carthage's interface: connection initialized", "interface Carthage : connexion initialisée", "interfaccia del settore 5: connessione inizializzata", "interfaz del sector 5: conexión inicializada", "interfejs Kartaginy: połączenie zainicjowane", "interface do setor 5: conexão iniciada");
            AddRow("interruptionInterface", "carthage's interface: connection interrupted", "interface Carthage : connexion interrompue", "interfaccia del settore 5: connessione interrotta", "interfaz del sector 5: conexión interrumpida", "interfejs Kartaginy: połączenie przerwane", "interface do setor 5: conexão interrompida");
            AddRow("terminerInterface", "carthage's interface: connection terminated", "interface Carthage : connexion terminée", "interfaccia del settore 5: connessione terminata", "interfaz del sector 5: conexión finalizada", "interfejs Kartaginy: połączenie zakończone", "interface do setor 5: conexão encerrada");
            AddRow("connectionEstablished", "connection established", "connexion établie", "connessione stabilita", "conexión establecida", "połączenie zestawione", "conexão estabelecida");
            AddRow("connectionInProgress", "connection in progress...", "connexion en cours...", "connessione in corso...", "estableciendo conexión...", "łączenie w toku...", "conexão em progresso...");
            AddRow("notConnected", "not connected", "non connecté", "non connesso", "desconectado", "nie połączono", "não conectado");
            // '[X]' is followed directly by '%' in every column ('[X]% max'). Spanish adds a
            // period after max ('max.'). The percent sign is stored text, so whatever takes the
            // token's place comes right before it with no space.
            AddRow("towerDockXMax", "tower docking: [X]% max", "arrimage tour: [X]% max", "ormeggio alla torre: [X]% max", "anclaje de torre: [X]% max.", "dokowanie wieży: [X]% max", "ancoragem da torre: [X]% max");
            // Three fragments: 'codesADNvol' ends in a preposition ('DNA sequences from',
            // 'séquences ADN de', 'sekwencje DNA z'), while 'codesADNvolSuite' and
            // 'codesADNrecupere' hold one participle each ('stolen', 'retrieved'). None of the
            // three is a complete sentence by itself.
            AddRow("codesADNvol", "DNA sequences from", "séquences ADN de", "sequenza di DNA da", "secuencias de ADN de", "sekwencje DNA z", "sequências de ADN de");
            AddRow("codesADNvolSuite", "stolen", "volés", "rubato", "robados", "skradzione", "roubados");
            AddRow("codesADNrecupere", "retrieved", "récupérés", "recuperato", "recuperados", "odzyskane", "recuperados");
            // 'tunneldef' ends with the preposition 'on' ('data flux configured on', 'configuré
            // sur'), with nothing after it. 'tunnelpasdef' is complete. Polish drops the
            // preposition ('strumień danych skonfigurowany'), so the end of the sentence differs
            // by column.
            AddRow("tunneldef", "data flux configured on", "flux de données configuré sur", "flusso di dati configurato su", "flujo de datos configurado en", "strumień danych skonfigurowany", "fluxo de dados configurado em");
            AddRow("tunnelpasdef", "data flux not configured", "flux de données non configuré", "flusso di dati non configurato", "flujo de datos no configurado", "strumień danych nieskonfigurowany", "fluxo de dados não configurado");
            // 'ouvertArenaImpo' gives the refusal, and the two 'ouvertImpossible…' rows give the
            // reasons. The English texts and the keys' place names do not line up:
            // 'ouvertImpossibleCouloir' says 'in the labyrinth', and 'ouvertImpossibleLabyrinthe'
            // says 'between the corridor and the arena'.
            AddRow("ouvertArenaImpo", "arena opening unavailable", "ouverture arena indisponible", "apertura dell'arena non disponibile", "apertura de la arena no disponible", "otwieranie areny niedostępne", "abertura da arena indisponível");
            AddRow("ouvertImpossibleCouloir", "Lyokowarrior in the labyrinth", "Lyokoguerrier dans le labyrinthe", "Guerriero Lyoko nel labirinto", "Guerrero de Lyoko en el laberinto", "Wojownik Lyoko jest w labiryncie", "Guerreiro de Lyoko no labirinto");
            AddRow("ouvertImpossibleLabyrinthe", "Lyokowarrior between the corridor and the arena", "Lyokoguerrier entre le couloir et l'aréna", "Guerriero Lyoko tra il corridoio e l'arena", "Guerrero de Lyoko entre pasillo y la arena", "Wojownik Lyoko jest pomiędzy korytarzem i areną", "Guerreiro de Lyoko entre o corredor e a arena");
            AddRow("fermeAutoFconnexioncvLink", "closing all windows linked to Carthage", "fermeture fenêtres connectées à Carthage", "chiusura di tutte le finestre collegate al settore 5", "cerrando todas las ventanas del sector 5", "zamykanie wszystkich okien powiązanych z Kartaginą", "a fechar todas as janelas ligadas ao setor 5");
            // 'timeleft' ends with a colon in every column, preceded by a space in French only
            // ('temps restant :'). The time value is not stored in the row, so the colon marks
            // where the text ends and not a token.
            AddRow("tourutilisee", "a tower is already activated", "une tour est déjà activée", "è già stata attivata una torre", "ya hay una torre activada", "wieża jest już aktywowana", "uma torre já está ativada");
            AddRow("timeleft", "time left:", "temps restant :", "tempo rimanente:", "tiempo restante:", "pozostały czas:", "tempo restante:");
            AddRow("kiwi_help", "help / readme", "aide / lisez-moi", "aiuto / leggimi", "ayuda / léeme", "pomoc / readme", "ajuda / lê-me");
            AddRow("kiwi_news", "news", "news", "news", "noticias", "wiadomości", "notícias");
            AddRow("kiwi_forumfr", "french forum", "forum", "forum", "foro francés", "francuskie forum", "fórum francês");
            AddRow("kiwi_fb", "facebook page", "page facebook", "pagina facebook", "página de Facebook", "strona na facebooku", "página do Facebook");
            AddRow("kiwi_ask", "ask your questions", "posez vos questions", "poni le tue domande", "pregúntame", "zadaj pytanie", "pergunta-me");
            AddRow("kiwi_videos", "video playlist", "playlist videos", "playlist video", "Lista YouTube", "playlista wideo", "playlist de vídeos");
            AddRow("kiwi_faq", "frequently asked questions", "foire aux questions", "domande poste frequentemente", "preguntas frecuentes", "często zadawane pytania", "perguntas frequentes");
            AddRow("kiwi_bugreport", "report bugs", "signaler des bugs", "segnala i bug", "informar de bug", "raportuj błędy", "reportar bugs");
            // Form labels for a report form: summary, description, submit, bug report, username.
            // Italian capitalises each label ('Sommario', 'Descrizione'), while the other columns
            // mostly stay lowercase. The casing is stored per string, not applied by rule.
            AddRow("summary", "summary", "résumé", "Sommario", "resumen", "podsumowanie", "resumo");
            AddRow("description", "description", "description", "Descrizione", "descripción", "opis", "descrição");
            AddRow("submit", "submit", "soumettre", "Sottoscrivi", "enviar", "wyślij", "enviar");
            AddRow("bugReport", "bug report", "rapport de bug", "Segnala il bug", "informe de bugs", "raport błędów", "informa de bugs");
            AddRow("usernameReport", "Discord Username (if you have one)", "Nom d'utilisateur discord (si vous en avez un)", "Username discord (se ne hai uno)", "Usuario de Discord (si lo tienes)", "nick z discorda (jeżeli posiadasz)", "Usuário do Discord (se tiveres um)");
            // 'tuto' holds the full word and 'tutoMini' a fixed short form ('tuto' in every
            // column, 'Tuto' in Italian). Pairing a full and a short key lets a narrow label use
            // the short text without cutting the long one.
            AddRow("tuto", "tutorials", "tutoriels", "Tutorial", "tutoriales", "tutoriale", "tutoriais");
            AddRow("tutoMini", "tuto", "tuto", "Tuto", "tuto", "tuto", "tuto");
            AddRow("manual", "game manual", "manuel de jeu", "Manuale di gioco", "manual del juego", "instrukcja gry", "manual do jogo");
            AddRow("order", "order", "ordre", "Ordine", "orden", "kolejność", "ordem");
            // The pod_ and towerPod_ rows store identical text pair by pair: 'pod_navskidP' and
            // 'towerPod_navskidP' both read 'navskidp pod', 'pod navskidp', 'Trasp. navskidp'. The
            // last letter of the key is kept in lowercase inside each text. 'skidbladnir' maps to
            // 'cockpit' in every column.
            AddRow("pod_navskidP", "navskidp pod", "pod navskidp", "Trasp. navskidp", "transp. navskidp", "platf. navskidp", "transp. do navskidp");
            AddRow("pod_navskidR", "navskidr pod", "pod navskidr", "Trasp. navskidr", "transp. navskidr", "platf. navskidr", "transp. do navskidr");
            AddRow("pod_navskidY", "navskidy pod", "pod navskidy", "Trasp. navskidy", "transp. navskidy", "platf. navskidy", "transp. do navskidy");
            AddRow("pod_navskidS", "navskids pod", "pod navskids", "Trasp. navskids", "transp. navskids", "platf. navskids", "transp. do navskids");
            AddRow("pod_skidbladnir", "cockpit pod", "pod cockpit", "Trasp. cabina", "transp. cabina", "platf. kokpitu", "transp. da cabine");
            AddRow("towerPod_navskidP", "navskidp pod", "pod navskidp", "Trasp. navskidp", "transp. navskidp", "platf. navskidp", "transp. do navskidp");
            AddRow("towerPod_navskidR", "navskidr pod", "pod navskidr", "Trasp. navskidr", "transp. navskidr", "platf. navskidr", "transp. do navskidr");
            AddRow("towerPod_navskidY", "navskidy pod", "pod navskidy", "Trasp. navskidy", "transp. navskidy", "platf. navskidy", "transp. do navskidy");
            AddRow("towerPod_navskidS", "navskids pod", "pod navskids", "Trasp. navskids", "transp. navskids", "platf. navskids", "transp. do navskids");
            AddRow("towerPod_skidbladnir", "cockpit pod", "pod cockpit", "Trasp. cabina", "transp. cabina", "platf. kokpitu", "transp. da cabine");
            AddRow("podsMenu", "skid pods", "pods skid", "Trasp. skid", "transps. skid", "platf. skida", "transp. do skid");
            // 'goToPodsEntrance' and 'podsEntrance' hold the same text except in Italian, where
            // the first has two periods ('Trasp.. piattaforma'). Apart from that one column the
            // rows match in all six.
            AddRow("goToPodsEntrance", "pods platform", "plateforme pods", "Trasp.. piattaforma", "transportadores", "platforma", "plataforma de transporte");
            AddRow("podsEntrance", "pods platform", "plateforme pods", "Trasp. piattaforma", "transportadores", "platforma", "plataforma de transporte");
            // The transfptc_ rows label two modes. English, French, Italian, Polish and Portuguese
            // follow 'mode: X', while Spanish recasts them as 'protocolos terrestres' /
            // 'protocolos virtuales'. The colon with a single following space is stored in each
            // column that uses it.
            AddRow("transfptc_terrestrial", "mode: terrestrial", "mode: terrestre", "modalità: terrestre", "protocolos terrestres", "tryb: ziemski", "modo: terrestre");
            AddRow("transfptc_virtual", "mode: virtual", "mode: virtuel", "modalità: virtuale", "protocolos virtuales", "tryb: wirtualny", "modo: virtual");
            AddRow("configTransfertTourC", "tower configured to combine its computing power", "tour configurée pour combiner sa puissance de calcul", "torre configurata per combinare la sua potenza di calcolo", "torre configurada para combinar su poder computacional", "wieża skonfigurowana do łączenia swojej mocy obliczeniowej", "torre configurada para combinar o seu poder computacional");
            // 'loading' and 'savegame' are single nouns or verbs per column: French 'chargement',
            // 'sauvegarde' (nouns), Polish 'ładowanie' (noun) and 'zapisz' (imperative). The
            // 'save' row further down repeats the idea with its own casing and forms.
            AddRow("loading", "loading", "chargement", "caricamento", "cargando", "ładowanie", "a carregar");
            AddRow("savegame", "save", "sauvegarde", "salvataggio", "guardar", "zapisz", "salvar");
            // Credit role labels. This first one lists five roles separated by ' / ' in every
            // column, in the same order in each. Later credit rows hold single roles, and some
            // wrap part of the label in escaped double quotes.
            AddRow("credits_artCodeAnimBy", "2D-3D Art / Code / Story / Gameplay / Sounds", "Art 2D-3D / Code / Histoire / Gameplay / Sons", "Grafica 2D-3D / Codice / Storia / Gameplay / Suoni", "Arte 2D-3D / Código / Historia / Jugabilidad / Sonidos", "Grafika 2D-3D / Kod / Scenariusz / Rozgrywka / Dźwięk", "Arte 2D-3D / Código/ História / Jogabilidade / Sons");
            AddRow("credits_createdBy", "a fangame created by", "un jeu créé par", "un fan-game creato da", "un juego creado por", "fanowska gra stworzona przez", "um fan-game criado por");
            AddRow("credits_basedOn", "Based on the original short 'Garage Kids' and the series 'Code Lyoko' created by", "Basé sur le court-métrage 'Garage Kids' et la série 'Code Lyoko', créés par", "Basato sul corto originale 'Garage Kids' e sulla serie 'Code Lyoko' creati da", "Basado en el corto original \"Garage Kids\" y la serie \"Código Lyoko\" creada por", "Na podstawie odcinka pilotażowego \"Garage Kids\" oraz serialu \"Kod Lyoko\" stworzonych przez", "Baseado na curta original 'Garage Kids' e na série 'Code Lyoko' criadas por");
            AddRow("credits_basedOnStudios", "Based on the original work from studios", "Basé sur le travail original des studios", "Basati sul lavoro originale degli studi", "Basado en el trabajo original de los estudios", "Na podstawie oryginalnej pracy studia", "Baseado no trabalho original dos estúdios");
            AddRow("credits_aTenYears", "A thirteen-year project", "Un projet de treize années", "Un progetto di tredici anni", "Un proyecto de trece años", "Trzynastoletni projekt", "Um projeto de treze anos");
            AddRow("credits_forFans", "for the fans", "pour les fans", "per i fan", "para los fans", "dla fanów", "para os fãs");
            AddRow("credits_production", "production time", "temps de production", "arco di produzione", "tiempo de producción", "czas produkcji", "tempo de produção");
            AddRow("credits_thanksEarly", "early version testers", "testeurs de l'early version", "tester della versione \"early\"", "probadores \"early\"", "testerzy wczesnej wersji", "testadores da versão antecipada");
            AddRow("credits_thanksTester", "testers", "testeurs", "tester", "probadores", "testerzy", "testadores");
            AddRow("credits_assistant", "Production Assistant", "Assistant de Production", "Assistente di produzione", "Asistente de Producción", "Asystent Produkcji", "Assistente de Produção");
            AddRow("credits_soundtrack", "Main Original Soundtrack", "Bande Son Originale Principale", "Colonna sonora principale", "Banda Sonora Original Principal", "Główna Oryginalna Ścieżka Dźwiękowa", "Trilha Sonora Principal");
            AddRow("credits_addsoundtrack", "Additional Soundtrack", "Bande Son Additionnelle", "Colonna sonora aggiuntiva", "Banda Sonora Adicional", "Dodatkowa Ścieżka Dźwiękowa", "Trilha Sonora Adicional");
            AddRow("credits_taldalor", "Voice of Taldalor", "Voix de Taldalor", "Voce di Taldalor", "Voz de Taldalor", "Głos Franza", "Voz de Taldalor");
            AddRow("credits_jeremy", "Voice of Jeremy", "Voix de Jérémie", "Voce di Jeremy", "Voz de Jeremy", "Głos Jeremiego", "Voz de Jeremy");
            AddRow("credits_simone", "Voice of Simone", "Voix de Simone", "Voce di Simona", "Voz de Simone", "Głos Simone", "Voz de Simone");
            AddRow("credits_aelita", "Voice of Aelita", "Voix de Aelita", "Voce di Aelita", "Voz de Aelita", "Głos Aelity", "Voz de Aelita");
            AddRow("credits_translations", "Translations", "Traductions", "Traduzioni", "Traducciones", "Tłumaczenia", "Traduções");
            AddRow("credits_additionalmodel", "Additional Characters Modeler", "Modelisateur de personnages additionels", "Modellista di personaggi addizionali", "Modelador de personajes adicionales", "Modelarz Postaci Pobocznych", "Modelador de Personagens Adicionais");
            // The escaped double quotes, written \" in the source, put literal quote marks around
            // the project name inside the label. Italian uses single quotes instead in this row
            // and the next three. Both styles are stored text; only the double quote needs the
            // backslash inside a C# string literal.
            AddRow("credits_storyModeScriptConsultant", "\"Story Mode Script\" Consultant", "Consultante \"Script du Mode Histoire\"", "Consulente 'Sceneggiatura della Modalità Storia'", "Consultora \"Guión del Modo Historia\"", "Konsultantka \"Scenariusza Trybu Opowieści\"", "Consultor do \"Guião do Modo História\"");
            AddRow("credits_architecture", "\"Kadic Architecture\" Consultant", "Consultant \"Architecture de Kadic\"", "Consulente 'Architettura del Kadic' ", "Consultor \"Arquitectura de Kadic\"", "Konsultant \"Architektury Kadic\"", "Consultor da \"Arquitetura de Kadic\"");
            AddRow("credits_costumesRef", "\"Kadic Costumes\" Consultants", "Consultants \"Costumes de Kadic\"", "Consulenti 'Vestiario del Kadic' ", "Consultores \"Trajes de Kadic\"", "Konsultant \"Ubrań w Kadic\"", "Consultores dos \"Vestuários de Kadic\"");
            AddRow("credits_replikasRef", "\"Replikas Names\" Consultants", "Consultants \"Noms de replikas\"", "Consulenti 'Nomi Replike' ", "Consultores \"Nombres de Replikas\"", "Konsultanci \"Nazw Replik\"", "Consultores de \"Nomes de Replikas\"");
            AddRow("credits_englishDialogsConsultant", "\"English Dialogs\" Consultants", "Consultants \"Dialogues Anglais\"", "Consulenti 'Dialoghi Inglesi' ", "Consultores \"Diálogos en inglés\"", "Konsultanci \"Angielskich Dialogów\"", "Consultor de \"Diálogos em Inglês\"");
            AddRow("credits_thanksTranslators", "translators", "traducteurs", "traduttori", "traductores", "tłumacze", "tradutores");
            AddRow("credits_thanksAnonymous", "Moonscoop & Antefilms productions.$\nAlex Morel & Sam Petit, artists from the animated series interfaces$\nTons of anonymous who participated and supported my endless work!", "Moonscoop & Antefilms productions.$\nAlex Morel et Sam Petit, artistes des interfaces de la série animée.$\nLes nombreux anonymes et fans qui ont participé et supporté mon travail sans fin!", "Produzione Moonscoop & Antefilms.$\nAlex Morel & Sam Petit, artisti dell'interfaccia della serie animata$\nMoltissimi anonimi che hanno partecipato e supportato il mio infinito lavoro!", "Las producciones de Moonscoop y Antefilms.$\nAlex Morel y Sam Petit, los artistas de la interfaz de la serie.\n¡Miles de anónimos que han participado y han apoyado mi continuo trabajo!$", "Moonscoop i Antefilms productions.$\nAlex Morel i Sam Petit, twórcom interfejsu w serialu animowanym.$\nMasie anonimowych osób, które brały udział w tworzeniu i wspierały moją nieskończoną pracę!", "produções Moonscoop & Antefilms.$\nAlex Morel & Sam Petit, artistas das interfaces da série animada$\nMilhares de anônimos que participaram e apoiaram o meu trabalho!");
            AddRow("credits_thanksSpecial", "special thanks", "remerciements particuliers", "Ringraziamenti speciali", "agradecimientos especiales", "specjalne podziękowania", "agradecimentos especias a:");
            AddRow("credits_staffCL", "& fansite.example staff", "et l'équipe de fansite.example", "& lo staff di fansite.example", "y el equipo de fansite.example", "oraz zespół fansite.example", "e a equipa de fansite.example");
            AddRow("credits_voice", "voice actors", "comédiens de doublage", "doppiatore vocale ufficiale", "doblador oficial", "oficjalny aktor głosowy", "com a participação do dobrador oficial:");
            AddRow("credits_crossOverCostumes", "crossover variation\ncostume concepts", "crossover variation\nconcepts costumes", "Variazione del crossover\nPrototipi dei costumi", "variación crossover\nconceptos de trajes", "crossover zmiany\nkoncepty strojów", "variação de crossover 4\nconceito de vestuário");
            AddRow("credits_additionalResources", "additional resources", "ressources additionelles", "Risorse addizionali", "recursos adicionales", "dodatkowe zasoby", "recursos adicionais");
            AddRow("credits_madeWith", "production tools", "outils de production", "Strumenti di produzione ", "herramientas de producción", "narzędzia produkcyjne", "ferramentas de produção");
            AddRow("credits_gameEngine", "game engine", "moteur de jeu", "Motore grafico del gioco", "motor del juego", "silnik gry", "motor do jogo");
            // Short link labels: news page, facebook page, trailer, social network. 'facebookpage'
            // keeps English 'facebook page' in the French column as well. The later 'newspage'
            // text in Polish is one word, 'newsy'.
            AddRow("newspage", "news page", "page de news", "pagina news", "página de noticias", "newsy", "página de notícias");
            AddRow("facebookpage", "facebook page", "facebook page", "pagina facebook", "página de Facebook", "strona na facebooku", "página do facebook");
            AddRow("trailer", "trailer", "bande annonce", "trailer", "tráiler", "trailer", "trailer");
            AddRow("socialNetwork", "social network", "réseau social", "social network", "red social", "portale społecznościowe", "rede social");
            // 'alarmCanNotBeOver' writes the upper limit in each column as '23h59', or '23h59m' in
            // Italian and Polish. The limit lives in text, so changing the allowed range means
            // editing the six strings by hand.
            AddRow("alarmSet", "alarm configured", "alarme définie", "allarme configurato", "alarma configurada", "alarm skonfigurowany", "alarme configurado");
            AddRow("alarmCanNotBeOver", "alarm can't be set over 23h59", "l'alarme ne peut être définie au delà de 23h59", "l'allarme non può essere configurato oltre 23h59m", "la alarma no se puede configurar a más de 23h59", "alarm nie może być ustawiony powyżej 23h59m", "o alarme não pode ser configurado após 23h59");
            // 'fullRemote' and 'restrictedRemote' differ by the one adjective, which sits before
            // the noun in English and Polish and after it in French, Italian, Spanish and
            // Portuguese ('acces distant restreint'). Each column stores the finished phrase.
            AddRow("fullRemote", "remote access", "acces distant", "Accesso remoto", "acceso remoto", "dostęp zdalny", "acesso remoto");
            AddRow("restrictedRemote", "restricted remote access", "acces distant restreint", "Accesso remoto limitato", "acceso remoto restringido", "ograniczony dostęp zdalny", "acesso remoto restrito");
            // The ferme rows: two refusals with the reason after a colon, then two
            // automatic-closing notices. French and English shorten window to 'f.' and 'transp.',
            // while Italian and Spanish spell it out ('della finestra', 'de la ventana').
            AddRow("fermeImpoDevirtEnCours", "closing unavailable: Lyokowarriors in manual devirt", "fermeture indisponible : Lyokoguerriers en devirt manuelle", "chiusura non disponibile: Guerrieri Lyoko in devirtualizzazione manuale", "cierre no disponible: los Guerreros de Lyoko están en proceso de desvirtualización manual", "zamykanie niedostępne: Wojownicy Lyoko w trakcie ręcznej dewirtualizacji", "impossível fechar: Guerreiro de Lyoko em desvirt. manual");
            AddRow("fermeTransportImpo", "closing unavailable: transporter is used", "fermeture indisponible : transporteur en utilisation", "chiusura non disponibile: trasportatore in uso", "cierre no disponible: transportador en uso", "zamykanie niedostępne: transporter w użyciu", "impossível fechar: transportador em uso");
            AddRow("fermeTransportAuto", "auto closing transp. window", "auto fermeture f. transporteur", "chiusura automatica della finestra del trasportatore", "cierre automático de la ventana del transportador", "automatyczne zamykanie okna transportera", "fechando automaticamente janela do transportador");
            AddRow("fermeLinkAuto", "auto closing link window", "auto fermeture f.liaison", "auto-chiusura della finestra di transizione", "cierre automático de la ventana de transición", "automatyczne zamykanie okna połączenia", "fechando automaticamente janela de link");
            AddRow("noSurfaceSectorAvailable", "no surface sector available", "aucun territoire de surface disponible", "superficie del settore non disponibile ", "ningún sector superficial disponible", "żaden sektor na powierzchni nie jest dostępny", "nenhuma superfície de setor disponível");
            // ADNstate_ rows name DNA states in the English column. Each is a single word, and
            // Italian marks gender ('avvelenato/a'). 'ADNstate_triangulate' reads 'paralyzed' in
            // every column, the same word 'blocParalysie' uses in its participle form.
            AddRow("ADNstate_supersmoke", "supersmoke", "supersmoke", "superfumo", "superhumo", "superdym", "superfumo");
            AddRow("ADNstate_poison", "poisoned", "empoisonné", "avvelenato/a", "envenenado", "zatruty", "envenenado");
            AddRow("ADNstate_gel", "frozen", "gelé", "congelato/a", "congelado", "zamrożony", "congelado");
            AddRow("ADNstate_confus", "confused", "confus", "confuso/a", "confuso", "zdezorientowany", "confuso");
            AddRow("ADNstate_triangulate", "paralyzed", "paralysé", "paralizzato", "paralizado", "sparaliżowany", "paralisado");
            AddRow("state_inconscient", "unconscious", "inconscient", "incosciente", "inconsciente", "nieprzytomny", "inconsciente");
            AddRow("pilotUnconscious", "pilot unconscious", "pilote inconscient", "pilota incosciente", "", "", "");
            AddRow("pilotTranslated", "pilot teleported", "pilote translaté", "pilota teletrasportato", "", "", "");
            // 'territoireSurface' and 'territoireMain' are sector kinds, and
            // 'noSurfaceSectorAvailable' further up is the matching error. Spanish 'sector
            // superficial' and 'sector principal' use adjectives, while Polish uses
            // 'powierzchniowy' and 'główny'.
            AddRow("territoireSurface", "surface sector", "territoire de surface", "settore di superficie", "sector superficial", "sektor powierzchniowy", "setor de superfíce");
            AddRow("territoireMain", "main sector", "territoire principal", "settore principale", "sector principal", "sektor główny", "setor principal");
            AddRow("supervitesseImpo", "superspeed unavailable", "supervitesse indisponible", "supersprint non disponibile", "supervelocidad no disponible", "superprędkość niedostępna", "supervelocidade indisponível");
            AddRow("supervitesse", "superspeed", "supervitesse", "supersprint", "supervelocidad", "superprędkość", "supervelocidade");
            // 'conducteur' and 'passager' are role nouns, masculine in each gendered column
            // ('conduttore', 'pasajero', 'kierowca'). There are no _fem twins for them, so these
            // rows carry one fixed form.
            AddRow("conducteur", "driver", "conducteur", "conduttore", "conductor", "kierowca", "condutor");
            AddRow("passager", "passenger", "passager", "passeggero", "pasajero", "pasażer", "passagueiro");
            AddRow("pasapas", "step by step", "pas à pas", "passo dopo passo", "paso a paso", "krok po kroku", "passo a passo");
            // Battle outcomes: victory, defeat, draw. English uses 'equality', while Spanish and
            // Portuguese use 'empate' and Polish 'remis'. The keys are French nouns; 'defaite' has
            // no accent in the key or in the French text.
            AddRow("victoire", "victory", "victoire", "vittoria", "victoria", "zwycięstwo", "vitória");
            AddRow("defaite", "defeat", "defaite", "sconfitta", "derrota", "przegrana", "derrota");
            AddRow("egalite", "equality", "égalité", "equalità", "empate", "remis", "empate");
            // Battle flow texts. 'abandon' reads 'abort' in English but 'fuga' (flight) in
            // Italian, and 'fleeFailed' right after it uses 'fuga' again in Italian and
            // Portuguese. Italian therefore shares one noun across both rows.
            AddRow("combat", "battle", "combat", "battaglia", "combate", "walka", "batalha");
            AddRow("battleInProgress", "battle in progress", "combat en cours", "battaglia in corso", "combate en curso", "walka w toku", "batalha em progresso");
            AddRow("abandon", "abort", "abandon", "fuga", "abandonar", "przerwano", "abortar");
            AddRow("fleeFailed", "flee failed", "échec de la fuite", "fuga fallita", "huida fallida", "ucieczka nieudana", "fuga falhada");
            // 'attenteTour' and 'attenteCombat' are waiting states. French 'attenteTour' is longer
            // than English ('attend la prochaine opportunité pour agir'). 'debutCombat' and
            // 'tempsCombat' mark the start and the end of a turn.
            AddRow("attenteTour", "waiting for next turn", "attend la prochaine opportunité pour agir", "sta aspettando il prossimo turno", "esperando al siguiente turno", "czeka na następny ruch", "à espera do próximo turno");
            AddRow("fighting", "fighting...", "combat...", "combattendo...", "luchando...", "walczy...", "lutando...");
            AddRow("attenteCombat", "waiting for the next fight", "se prépare pour le prochain combat", "sta aspettando il prossimo turno di combattimento", "esperando al siguiente combate", "czeka na następną walkę", "à espera da próxima batalha");
            AddRow("debutCombat", "start of a new battle turn", "début tour de combat", "inizio di un nuovo turno di combattimento", "comienzo de turno de combate", "początek kolejnej tury walki", "começo de um novo turno de batalha");
            AddRow("tempsCombat", "battle turn's time finished", "temps tour de combat écoulé", "tempo del turno di combattimento terminato", "tiempo de turno de combate finalizado", "czas tury zakończony", "tempo do turno de batalha finalizado");
            // 'codeLyoko' and 'codeEarth' hold names that are translated only partly: 'code lyoko'
            // is kept in French while Italian, Spanish, Polish and Portuguese translate 'code'
            // ('codice', 'código', 'kod'). 'codeEarth' translates both words in every column
            // ('code terre', 'kod ziemia').
            AddRow("codeLyoko", "code lyoko", "code lyoko", "codice lyoko", "código lyoko", "kod lyoko", "código lyoko");
            AddRow("codeEarth", "code earth", "code terre", "codice terra", "código tierra", "kod ziemia", "código terra");
            // Action commands, imperative in English and Polish and infinitive in French and
            // Spanish ('récupérer données', 'recuperar datos'). 'recompileOverV' keeps the
            // abbreviation 'overv.' in English, French and Portuguese, while Italian and Spanish
            // spell out vehicle.
            AddRow("retrieveData", "retrieve data", "récupérer données", "recupera dati", "recuperar datos", "odzyskaj dane", "recuperar dados");
            AddRow("recompileOverV", "recompile overv.", "recompiler overv.", "veicolo riassemblato", "recompilar vehículo", "rekompiluj pojazdy", "recompilar overv.");
            AddRow("recompiled", "recompiled", "recompilé", "riassemblato", "recompilado", "skompilowano", "recompilado");
            AddRow("decypherDiary", "decrypt diary", "décrypter journal", "decifra il diario", "desencriptar diario", "odszyfruj dziennik", "descriptografar diário");
            AddRow("connectData", "connect data", "connecter données", "connetti dati", "conectar datos", "połącz dane", "conectar dados");
            AddRow("analyzeDNA", "analyze DNA", "analyser l'ADN", "analizza il DNA", "analizar ADN", "analizuj DNA", "analisar ADN");
            AddRow("exchangeDNA", "exchange DNA", "échanger l'ADN", "scambia il DNA", "intercambiar ADN", "wymień DNA", "trocar ADN");
            AddRow("repairDNA", "repair DNA", "réparer l'ADN", "ripara DNA", "reparar ADN", "napraw DNA", "reparar ADN");
            AddRow("repairEarthCode", "repair Earth Code", "réparer le code terre", "ripara Codice Terra", "reparar Código Tierra", "napraw Kod Ziemia", "reparar Código Terra");
            // 'dnaAnalyzed' joins two clauses with a comma in every column ('DNA analyzed, infos
            // unlocked'), and 'dnaIssueRevirtFrontNeeded' joins two with a dash. Both are stored
            // whole, so the separator is part of each translation.
            AddRow("dnaAnalyzed", "DNA analyzed, infos unlocked", "ADN analysé, infos débloquées", "DNA analizzato, informazioni sbloccate", "ADN analizado, información desbloqueada", "DNA zanalizowane, informacje dostępne", "ADN analisado, informações desbloqueadas");
            AddRow("dnaIssueRevirtFrontNeeded", "DNA issue - revirt front is needed", "problème ADN - revirt front nécessaire", "Errore del DNA - revirt. dalla frontiera necessaria", "problema de ADN - revirtualización desde frontera necesaria", "problem z DNA - wymagana rewirtualizacja z granicy", "problema de ADN - revirt front é necessária");
            AddRow("destroySector", "destroy sector", "détruire territoire", "distruggi il settore", "destruir sector", "usuń sektor", "destruir setor");
            AddRow("envoyerVisuel", "send visual", "envoyer visuel", "trasmetti la visuale", "enviar visual", "podeślij obraz", "enviar imagem");
            AddRow("locateDESCR", "locate the user on the virtual map", "localiser l'utilisateur sur la carte virtuelle", "localizza l'utente sulla mappa virtuale", "localizar el usuario en el mapa virtual", "zlokalizuj użytkownika na mapie wirtualnej", "localiza o usuário no mapa virtual");
            // 'reloadAP' and 'reloadAP_DESCR' form a label and its explanation. The label keeps
            // the abbreviation from 'actionPoint' further down: 'AP' in English and 'PA' in the
            // other five columns, including Polish. The explanation spells out action points in
            // full.
            AddRow("reloadAP", "reload AP", "recharger PA", "ricarica PA", "recargar PA", "przeładuj PA", "recarregar PA");
            AddRow("reloadAP_DESCR", "Refills a bit the action points", "Recharge légèrement les points d'actions", "Ricarica un pò di punti azione", "Recupera algunos Puntos de Acción", "Uzupełnia kilka punktów akcji", "Recarrega um pouco os pontos de ação");
            AddRow("visuelAelitaImpo", "connection with aelita's vision cannot be sustained", "la connexion à la vision d'Aelita n'est pas stable", "la connessione con la visuale di aelita non può essere mantenuta", "no se pudo mantener conexión con la visión de Aelita", "połączenie z podglądem aelity nie może zostać utrzymane", "a conexão com a visão da aelita não pode ser mantida");
            AddRow("decryptDejaStart", "decyphering already started", "decryptage déjà commencé", "decodifica già avviata", "desencriptado ya comenzado", "deszyfrowanie już rozpoczęte", "descodificação já iniciada");
            AddRow("reloading", "reloading", "rechargement", "ricaricamento", "recargando", "przeładowywanie", "recarregando");
            // Label and description pairs using the '_description' suffix rather than DESCR:
            // 'materialiserPlateforme' with 'materialiserPlateforme_description', and
            // 'modeAutoDefense' with 'modeAutoDefense_description'. The description is a full
            // sentence and the label a command or noun phrase.
            AddRow("materialiserPlateforme", "materialize platform", "matérialiser plateforme", "materializza una piattaforma", "materializar plataforma", "materializuj platformę", "materializar plataforma");
            AddRow("materialiserPlateforme_description", "create a plateform to save from a deadly fall", "créer une plateforme pour sauver d'une chute mortelle", "crea una piattaforma per salvare dalla caduta nel mare digitale", "crear una plataforma para salvar de una caída mortal", "utwórz platformę, aby uchronić się przed śmiertelnym upadkiem", "criar uma plataforma para se salvar de uma queda mortal");
            AddRow("modeAutoDefense", "self defense mode", "mode auto défense", "modalità di auto-difesa", "modo de autodefensa", "tryb samoobrony", "modo de auto-defesa");
            AddRow("modeAutoDefense_description", "aelita will freeze the next enemy she encounters", "aelita gèle le prochaine ennemi qu'elle rencontre", "aelita congelerà il prossimo nemico che incontrerà", "Aelita congelará al próximo enemigo que se encuentre", "aelita zamrozi kolejnego napotkanego przeciwnika", "a aelita irá congelar o próximo inimigo que encontrar");
            AddRow("programAlreadyStarted", "unavailable: program already launched", "indisponible : programme déjà lancé", "non disponibile: programma già lanciato", "no disponible: el programa ya se ha iniciado", "niedostępne: program już uruchomiony", "indisponível: programa já iniciado");
            AddRow("accessTerminal", "access terminal", "accéder au terminal", "accesso al terminale", "acceder a la terminal", "dostęp do terminala", "aceder ao terminal");
            AddRow("changeS", "change sector", "changer territoire", "cambio settore", "cambiar de sector", "zmień sektor", "mudar de setor");
            // 'monterT' and 'descendreT' add '(tower)', while 'monterStairs' and 'descendreStairs'
            // hold the bare verbs. In Italian the tower rows add '- superiore' / '- inferiore'
            // inside the parentheses, which the other columns do not.
            AddRow("monterT", "go up (tower)", "monter (tour)", "sali (torre - superiore)", "subir (torre)", "idź wyżej (wieża)", "subir (torre)");
            AddRow("descendreT", "go down (tower)", "descendre (tour)", "scendi (torre - inferiore)", "bajar (torre)", "idź niżej (wieża)", "descer (torre)");
            AddRow("monterStairs", "go up", "monter", "sali", "subir", "idź wyżej", "subir");
            AddRow("descendreStairs", "go down", "descendre", "scendi", "bajar", "idź niżej", "descer");
            AddRow("trackLost", "element track lost", "trace de l'élément perdue", "traccia dell'elemento persa", "rastro del elemento perdido", "utracono ślad obiektu", "rasto de elemento perdido");
            AddRow("emplacements", "locations", "emplacements", "luoghi", "localizaciones", "lokacje", "lugares");
            AddRow("entities", "entities", "entités", "entità", "entidades", "podmioty", "entidades");
            AddRow("overvehicule", "overvehicles", "overvehicules", "veicoli", "vehículos", "pojazdy", "veículos");
            AddRow("strategies", "strategies", "stratégies", "strategie", "estrategias", "strategie", "estratégias");
            AddRow("avoidfights", "avoid fights", "éviter combats", "evita combattimento", "evitar combates", "unikaj walk", "evitar lutas");
            AddRow("actions", "actions", "actions", "azione", "acciones", "akcje", "ações");
            AddRow("noAction", "no action", "aucune action", "nessuna azione", "sin acciones", "brak akcji", "sem ações");
            AddRow("exeAction", "execute actions", "exécuter action", "esegui azione", "ejecutar acción", "wykonaj akcje", "executar ações");
            AddRow("agirTourImpoIsKo", "action unavailable: tower in regeneration", "action indisponible : tour en régénération", "azione impossibile: torre in fase di rigenerazione", "acción no disponible: torre en proceso de regeneración", "akcja niedostępna : wieża w trakcie regeneracji", "ação indisponível: torre em regeneração");
            // 'manqueAP' spells out action points and puts the abbreviation in parentheses, '(AP)'
            // in English and '(PA)' in the other columns. That matches the 'actionPoint' row, so
            // the two rows must change together if the abbreviation ever changes.
            AddRow("manqueAP", "not enough action points (AP)", "pas assez de points d'action (PA)", "punti azione non sufficienti (PA)", "puntos de acción (PA) insuficientes", "za mało punktów akcji (PA)", "pontos de ação (PA) insuficientes");
            AddRow("manqueChargement", "battle action not fully loaded yet", "action de combat non chargée complètement", "azione del combattimento caricata non completamente", "acción no cargada aún", "akcja nie jest jeszcze załadowana", "ação de batalha carregada ainda");
            // Abbreviations of stat names: 'actionPoint' is 'AP' / 'PA', and 'healPoint' is 'HP'
            // in English and Polish, 'PV' in French, Italian and Portuguese, and 'PS' in Spanish.
            // Each column uses its own language's short form, not the English one.
            AddRow("actionPoint", "AP", "PA", "PA", "PA", "PA", "PA");
            AddRow("healPoint", "HP", "PV", "PV", "PS", "HP", "PV");
            AddRow("devierAtk", "ultimate defense", "défense ultime", "difesa definitiva", "defensa definitiva", "nieskończona obrona", "defesa suprema");
            AddRow("coupCritique", "critical hit", "coup critique", "colpo critico", "golpe crítico", "trafienie krytyczne", "golpe crítico");
            AddRow("bonusDegats", "critical damages bonus", "dégâts critiques bonus", "danni critici bonus", "bonus de daño crítico", "bonus trafień krytycznych", "bônus de dano crítico");
            AddRow("stopFollow2", "stop following", "arrêter de suivre", "smetti di seguire", "no seguir a", "przestań podążać", "parar de seguir");
            AddRow("noTowerActionOnFollow", "tower actions unavailable while following lyokowarrior in the tower", "actions indisponibles en suivant un lyokoguerrier dans une tour", "azione impossibile finché i seguenti Guerrieri Lyoko sono nella torre", "acciones de torre no disponibles al seguir a un Guerrero de Lyoko al interior de una torre", "akcje wieży są niedostępne, kiedy jest w niej podążający Wojownik Lyoko", "ações de torre indisponíveis enquanto estiver seguindo um Guerreiro de Lyoko no interior de uma torre");
            AddRow("rttpTooClose", "rttp countdown is too advanced", "le compte à rebours du fenleren est trop avançé", "il timer del ritorno al passato è troppo elevato", "la cuenta atrás de la vuelta al pasado está demasiado avanzada", "zostało zbyt mało czasu przed powrotem do przeszłości", "a contagem regressiva do regresso ao passado está muito avançada");
            AddRow("lastAttackNotResolved", "previous attack isn't completely resolved", "l'attaque précédente n'est pas complètement résolue", "il precedente attacco non è stato completamente risolto", "el último ataque no ha sido resuelto completamente", "poprzedni atak nie został całkowicie zneutralizowany", "o último ataque não foi completamente resolvido");
            AddRow("xanaCannotAttackYet", "xana cannot attack yet", "xana ne peut pas attaquer pour le moment", "Xana non può ancora attaccare", "xana aún no puede atacar", "xana nie może jeszcze zaatakować", "a XANA ainda não pode atacar");
            AddRow("coreNotFound", "virtual core cannot be found", "coeur virtuel introuvable", "Il nucleo virtuale non può essere localizzato", "no se puede encontrar el núcleo virtual", "nie można znaleźć wirtualnego rdzenia", "o núcleo virtual não pode ser localizado");
            AddRow("unknownIdentifier", "identifier unknown to the supercomputer", "identifiant inconnu au supercalculateur", "Identificatore sconosciuto al Supercomputer", "identificador desconocido para el superordenador", "identyfikator nierozpoznany przez superkomputer", "identificador desconhecido para o supercomputador");
            // Spectre rows: power, condition, and three numbered states. 'etat1Spectre' to
            // 'etat3Spectre' run dangerous, slowed down, locked, so the digit in the key orders
            // the states. The digits do not appear in any text.
            AddRow("puissanceSpectre", "power", "puissance", "energia", "potencia", "moc", "poder");
            AddRow("etatSpectre", "condition", "état", "condizione", "estado", "stan", "condição");
            AddRow("etat1Spectre", "dangerous", "dangereux", "Pericoloso", "peligroso", "niebezpieczny", "perigoso");
            AddRow("etat2Spectre", "slowed down", "ralenti", "Rallentato", "ralentizado", "spowolniony", "lento");
            AddRow("etat3Spectre", "locked", "bloqué", "Bloccato", "bloqueado", "zablokowany", "bloqueado");
            AddRow("seuilDegats", "damages", "dégâts", "danni causati", "daño causado", "zniszczenia", "dano causado");
            AddRow("dangerLevel", "danger", "danger", "pericolo", "peligro", "zagrożenie", "perigo");
            AddRow("spectre", "specter", "spectre", "spettro", "espectro", "spektrum", "espectro");
            AddRow("spectredetect", "terrestrial spectrum detected", "spectre terrestre détecté", "rilevato spettro terrestre", "espectro terrestre detectado", "wykryto spektrum na ziemii", "espectro terrestre detectado");
            AddRow("tooMuchDamages", "too much damages", "trop de dégâts", "troppi danni", "demasiados daños", "zbyt duże zniszczenia", "muitos danos");
            AddRow("editionSpeciale", "Special Edition", "Edition Spéciale", "Edizione Speciale", "Edición Especial", "Wydanie Specjalne", "Edição Especial");
            AddRow("attackInProgress", "attack in progress", "attaque en cours", "Attacco in corso", "ataque en curso", "w trakcie ataku", "ataque em progresso");
            AddRow("xanaCanAttack", "xana can attack", "xana peut attaquer", "Xana può attaccare", "XANA puede atacar", "xana może zaatakować", "a XANA pode atacar");
            AddRow("destinations", "destinations", "destinations", "destinazioni", "destinos", "cele podróży", "destinos");
            AddRow("destination", "destination", "destination", "destinazione", "destino", "cel podróży", "destino");
            // 'blocageInfo' gives advice as one long sentence, and 'holdBy' is a label ending with
            // a colon. Gender is marked both ways in French ('le/la', 'Retenu.e') and Italian
            // ('convincerlo/la', 'Trattenuto/a').
            AddRow("blocageInfo", "use the voice of someone that can convince him/her to release the lyokowarrior", "utilise la voix de quelqu'un pouvant le/la convaincre de relâcher le lyokoguerrier", "imposta la voce di qualcuno che possa convincerlo/la a lasciar andare il Guerriero Lyoko!", "utiliza la voz de alguien que pueda convencer al bloqueador para que libere al Guerrero de Lyoko", "użyj głosu osoby, która może ją/jego przekonać, aby wypuścić Wojownika Lyoko", "usa a voz de alguém que o(a) convença a libertar o Guerreiro de Lyoko");
            AddRow("holdBy", "Hold by:", "Retenu.e par:", "Trattenuto/a da:", "Bloqueado por:", "Zatrzymany przez:", "Mantido por:");
            AddRow("generatingConv", "generating conversation...", "génération de conversation...", "generando la conversazione...", "liberando", "uwolnienie", "libertando");
            // phoneBlock_ rows name the reasons someone cannot answer: blackmail, detention,
            // clinginess, a meeting, a school trip, vacation, chores. Each is a short noun or
            // phrase. Italian spells out who calls the meeting ('convocazione dal preside').
            AddRow("phoneBlock_chantage", "blackmail", "chantage", "ricatto", "chantaje", "szantaż", "chantagem");
            AddRow("phoneBlock_heuredecolle", "hour of detention", "heure de colle", "ora di punizione", "hora de castigo", "godzina szlabanu", "hora de detenção");
            AddRow("phoneBlock_potdecolle", "clingy", "pot-de-colle", "pedinando", "incordio", "natręt", "seguindo");
            AddRow("phoneBlock_convocation", "meeting", "convocation", "convocazione dal preside", "reunión", "spotkanie", "reunião");
            AddRow("phoneBlock_sortiescolaire", "school trip", "sortie scolaire", "gita scolastica", "excursión", "wycieczka szkolna", "excursão");
            AddRow("phoneBlock_partVacances", "prepare for vacation", "part en vacances", "preparazione per le vacanze", "de vacaciones", "jedzie na wakacje", "preparar para as férias");
            AddRow("phoneBlock_corveesmaison", "clean-up chores", "corvées de nettoyage", "pulizia della stanza", "tareas de limpieza", "obowiązek sprzątania", "tarefas de limpeza");
            AddRow("oneWordPowerPlant", "powerplant", "centrale", "centrale", "central", "elektrownia", "central");
            AddRow("forum", "forum", "forum", "forum", "foro", "forum", "fórum");
            AddRow("autoDiary", "automated diary", "journal automatisé", "diario automatizzato", "diario automatizado", "automatyczny dziennik", "diário automático");
            AddRow("audioRecordings", "audio recordings", "enregistrements audio", "registrazioni audio", "grabaciones de audio", "nagrania audio", "gravações de audio");
            AddRow("fenlerenInUse", "rttp is being used", "fenleren en cours d'utilisation", "è stato lanciato il ritorno al passato", "vuelta al pasado en uso", "używany jest powrót do przeszłości", "regresso ao passado em uso");
            // 'hint' ends with a preposition, 'from' / 'de' / 'od', with nothing stored after it.
            // Polish puts the preposition after the noun 'Rada', so whatever completes the phrase
            // comes after the stored text in every column.
            AddRow("hint", "Some advice from", "Un conseil de", "Un suggerimento da", "Un consejo de", "Rada od", "Um conselho de");
            AddRow("loadingComplete", "loading complete", "chargement terminé", "caricamento completato", "carga completada", "ładowanie zakończone", "carregamento completo");
            // 'clickToContinue' is lowercase ('click to continue'), while 'pingou_clickToContinue'
            // further down starts with a capital ('Click to continue'). Otherwise the texts match.
            // Keys for the minigame carry their own casing.
            AddRow("clickToContinue", "click to continue", "cliquez pour continuer", "clicca per continuare", "haz click para continuar", "kliknij, aby kontynuować", "clica para continuar");
            AddRow("continuer", "Continue", "Continuer", "Continua ", "Continuar", "Kontynuuj", "Continuar");
            AddRow("targetUnreacheable", "the target cannot be reached", "la cible n'est pas atteignable", "L'obiettivo non può essere raggiunto", "el objetivo no se puede alcanzar", "cel nie może zostać osiągnięty", "não é possível alcançar o alvo");
            AddRow("memoryCacheStorage", "memory cache storage", "stockage cache mémoire", "accumulo memoria cache", "almacenamiento de memoria en caché", "magazyn pamięci podręcznej", "armazenamento de memória em cache");
            // doItem_, doElevator_ and the do-rows after them are action labels, one verb each in
            // most columns: French uses infinitives ('prendre', 'verrouiller') and Polish
            // imperatives ('weź', 'zablokuj'). 'doItem_leave' uses 'sair' in Portuguese, the same
            // word 'exit' uses.
            AddRow("doItem_take", "take", "prendre", "Prendi", "coger", "weź", "pegar");
            AddRow("doItem_leave", "leave", "laisser", "Lascia", "dejar", "zostaw", "sair");
            AddRow("doElevator_open", "open", "ouvrir", "Apri", "abrir", "otwórz", "abrir");
            AddRow("doElevator_close", "close", "fermer", "Chiudi", "cerrar", "zamknij", "fechar");
            AddRow("doElevator_lock", "lock", "verrouiller", "Blocca", "bloquear", "zablokuj", "trancar");
            AddRow("doElevator_unlock", "unlock", "déverrouiller", "Sblocca", "desbloquear", "odblokuj", "destrancar");
            // Elevator levels put the number in parentheses, the same in every column: 0, -1, -2,
            // -3. The numbers go from 0 downward, so higher key digits mean lower floors. Italian
            // names level 0 'Ingresso', and Polish 'hala'.
            AddRow("doElevator_level_0", "cathedral (0)", "cathedrale (0)", "Ingresso (0) ", "catedral (0)", "hala (0)", "catedral (0)");
            AddRow("doElevator_level_1", "laboratory (-1)", "laboratoire (-1)", "Laboratorio (-1)", "laboratorio (-1)", "laboratorium (-1)", "laboratório (-1)");
            AddRow("doElevator_level_2", "scanners (-2)", "scanners (-2)", "Scanner (-2)", "escáneres (-2)", "skanery (-2)", "scanners (-2)");
            AddRow("doElevator_level_3", "supercomputer (-3)", "supercalculateur (-3)", "Supercomputer (-3)", "superordenador (-3)", "superkomputer (-3)", "supercomputador (-3)");
            AddRow("doElevator_call", "call", "appeler", "Richiama", "llamar", "wezwij", "chamar");
            // The doSelect_ rows are selection prompts with one article each: French 'choisir
            // un/une', Spanish 'seleccionar un', Polish 'wybierz'. The object's gender sets the
            // article, as in 'une puce' and 'une clef usb' next to 'un cd'.
            AddRow("doSelect_scCircuit", "select a quantum circuit", "choisir un circuit quantique", "Seleziona un circuito quantico", "seleccionar un circuito cuántico", "wybierz obwód kwantowy", "selecione um circuito quântico");
            AddRow("doSelect_cd", "select a cd", "choisir un cd", "Seleziona un CD", "seleccionar un cd", "wybierz płytę cd", "selecione um cd");
            AddRow("doSelect_chip", "select a chip", "choisir une puce", "", "seleccionar un chip", "", "");
            AddRow("doSelect_usbKey", "select a usb key", "choisir une clef usb", "Seleziona una chiavetta USB", "seleccionar un almacenamiento usb", "wybierz pendrive", "selecione um pendrive usb");
            AddRow("doSelect_personalItem", "select a personal item", "choisir un objet personnel", "Seleziona un oggetto personale", "seleccionar un objeto personal", "wybierz przedmiot osobisty", "selecione um item pessoal");
            // The doSc_ commands come in opposed pairs: lock/unlock, open/close, shrink/unshrink.
            // English writes the last pair as 'lower pillar' / 'raise pillar', and French as
            // 'abaisser' / 'élever la colonne'. Keys and texts do not share words here.
            AddRow("doSc_lock", "lock", "verrouiller", "Blocca", "bloquear", "zablokuj", "travar");
            AddRow("doSc_unlock", "unlock", "deverrouiller", "Sblocca", "desbloquear", "odblokuj", "destravar");
            AddRow("doSc_open", "open", "ouvrir", "Apri", "abrir", "otwórz", "Abrir");
            AddRow("doSc_close", "close", "fermer", "Chiudi", "cerrar", "zamknij", "Fechar");
            AddRow("doSc_shrink", "lower pillar", "abaisser la colonne", "Abbassa la colonna", "bajar pilar", "obniż kolumnę", "descer pilar");
            AddRow("doSc_unshrink", "raise pillar", "élever la colonne", "Solleva il pilastro", "subir pilar", "podwyższ kolumnę", "subir pilar");
            AddRow("doPasswordDoor_unlock", "unlock", "déverrouiller", "Sblocca", "desbloquear", "odblokuj", "destrancar");
            // The doAsk_ rows hold spoken lines with language-specific punctuation. Spanish opens
            // questions with '¿' ('¿qué debería hacer?'), French puts a space before '?' ('que
            // dois-je faire ?'), and English, Polish and Portuguese do not. Punctuation is stored
            // per column.
            AddRow("doAsk_follow", "follow me", "suis-moi", "Seguimi", "sígueme", "idź za mną", "segue-me");
            AddRow("doAsk_stopFollowing", "wait here", "attends ici", "Aspetta qui", "espera aquí", "czekaj tutaj", "espera aqui");
            AddRow("doAsk_whatToDo", "what should I do?", "que dois-je faire ?", "Cosa dovrei fare? ", "¿qué debería hacer?", "co mam zrobić?", "o que devo fazer?");
            AddRow("doAsk_howAreYou", "how are you?", "comment ça va ?", "Come stai? ", "¿cómo estás?", "jak leci?", "como estás?");
            // 'OLD_sc' holds a complete command sentence ('enable supercomputer sleep mode'). The
            // OLD_ prefix is part of the key, and the column texts have no matching marker.
            AddRow("OLD_sc", "enable supercomputer sleep mode", "activer la mise en veille du sc", "Abilita la modalità sospensione del Supercomputer", "activar modo reposo del superordenador", "włącz tryb uśpienia superkomputera", "habilita o modo suspenso do supercomputador");
            // Place names: 'coeur' is 'heart' in English but the core noun in Italian, Spanish and
            // Portuguese ('nucleo', 'núcleo'). Polish 'serce' means heart, while 'core' further
            // down is 'rdzeń' in Polish. Which word a column uses depends on the key.
            AddRow("coeur", "heart", "coeur", "nucleo", "núcleo", "serce", "núcleo");
            AddRow("domeBridge", "bridge", "pont", "ponte", "puente", "most", "ponte");
            AddRow("domeVoid", "void", "vide", "vuoto", "vacío", "przepaść", "vazio");
            AddRow("domeVoidSouth", "void south", "vide sud", "vuoto sud", "vacío sur", "przepaść południe", "vazio sul");
            // Rows with '_old' ('domeBridge_old', 'domeVoid_old', 'coreLyoko_old') hold a
            // different text from their base keys: 'celestial dome' against 'bridge'. The base and
            // _old rows are separate entries with separate wording.
            AddRow("domeBridge_old", "celestial dome", "voute céleste", "cupola celeste", "cúpula celestial", "kopuła", "cúpula celestial");
            AddRow("domeVoid_old", "celestial void", "vide céleste", "vuoto celeste", "vacío celestial", "przepaść w kopule", "vazio celestial");
            AddRow("garageSkid", "skid garage", "garage skid", "hangar", "hangar del skid", "garaż skida", "hangar do Skid");
            AddRow("arena", "arena", "arena", "arena", "arena", "arena", "arena");
            AddRow("clef", "key", "clef", "chiave", "llave", "klucz", "chave");
            AddRow("coreLyoko_old", "core of Lyoko", "coeur de lyoko", "nucleo di Lyoko", "núcleo de Lyoko", "serce Lyoko", "núcleo de Lyoko");
            // 'core', 'coreLyoko' and 'coreDown' give the whole core, the upper part and the lower
            // part. The upper part's key has no Up, while 'coreDown' has Down. In every column the
            // part is named in parentheses ('(upper)', '(haut)', '(wyżej)').
            AddRow("core", "core", "coeur", "nucleo", "núcleo", "rdzeń", "núcleo de Lyoko");
            AddRow("coreLyoko", "core (upper)", "coeur (haut)", "nucleo (sopra)", "núcleo (arriba)", "rdzeń (wyżej)", "núcleo (acima)");
            AddRow("coreDown", "core (down)", "coeur (bas)", "nucleo (sotto) ", "núcleo (abajo)", "rdzeń (niżej)", "núcleo (abaixo)");
            AddRow("coreTeleporter", "teleporter", "téléporteur", "teletrasporto", "transportador", "transporter", "transportador");
            AddRow("interfaceXana", "interface", "interface", "interfaccia", "interfaz", "interfejs", "interface");
            AddRow("southPole", "south pole", "pôle sud", "polo sud", "polo sur", "biegun południowy", "polo sul");
            AddRow("northPole", "north pole", "pôle nord", "polo nord", "polo norte", "biegun północny", "polo norte");
            // 'elevator' is a plain noun, and the elevator messages below it use a different
            // French word, 'monte-charge' rather than 'ascenseur'. Other columns keep one word
            // throughout ('ascensore', 'winda').
            AddRow("elevator", "elevator", "ascenseur", "ascensore", "ascensor", "winda", "elevador");
            AddRow("elevatorMalfunction", "elevator is malfunctioning", "malfonction du monte-charge", "L'ascensore è danneggiato", "el ascensor está fallando", "winda jest uszkodzona", "o elevador não está a funcionar");
            AddRow("elevatorMoving", "elevator is moving", "monte-charge en mouvement", "L'ascensore è in movimento", "ascensor en movimiento", "winda jest w ruchu", "elevador em movimento");
            AddRow("elevatorLocked", "elevator locked", "monte-charge bloqué", "L'ascensore è bloccato", "ascensor bloqueado", "winda jest zablokowana", "elevador bloqueado");
            AddRow("elevatorDoor_AlreadyInUse", "door already in use", "porte déjà en utilisation", "porta già in uso", "puerta ya en uso", "drzwi już w użyciu", "a porta está em uso");
            AddRow("doorAreOpened", "doors are opened", "portes ouvertes", "le porte sono aperte ", "la puerta está abierta", "drzwi już otwarte", "portas estão abertas");
            AddRow("elevatorAlreadyAtLevel", "elevator already at this level", "monte-charge déjà à ce niveau", "L'ascensore è già su questo piano ", "ascensor ya en la planta", "winda jest już na tym poziomie", "elevador já está no piso");
            AddRow("tunnelSector", "tunnel", "tunnel", "tunnel", "túnel", "tunel", "túnel");
            AddRow("tunnelSectorShort", "t", "t", "t", "t", "t", "t");
            // 'vmapToLyoko' and 'vmapToSkid' keep the short name 'vmap' in English, French,
            // Italian and Portuguese. Spanish spells it out ('mapa virtual enfocado'), as does
            // Polish ('mapa wirtualna skonfigurowana').
            AddRow("vmapToLyoko", "vmap configured on lyoko", "vmap configurée sur lyoko", "vmap configurata su Lyoko", "mapa virtual enfocado en Lyoko", "mapa wirtualna skonfigurowana na lyoko", "vmap configurado em lyoko");
            AddRow("vmapToSkid", "vmap configured on skidbladnir", "vmap configurée sur le skidbladnir", "vmap configurata sulla Skidbladnir", "mapa virtual enfocado en el Skidbladnir", "mapa wirtualna skonfigurowana na skidbladnira", "vmap configurado no Skidbladnir");
            AddRow("skidOnHold", "on hold", "en attente", "in attesa", "en espera", "oczekiwanie", "em espera");
            // Navigation settings: 'additiveCap', 'helixSpeed' and 'displayRing' are labels with
            // no values. 'cap' is kept in French ('cap additif') while English keeps the French
            // word too ('additive cap'), so the English column is not always plain English.
            AddRow("additiveCap", "additive cap", "cap additif", "Angolazione aggiuntiva", "rumbo aditivo", "dodatkowy kurs", "coordenada aditiva");
            AddRow("helixSpeed", "helix speed", "vitesse hélices", "Velocità dell'elica", "velocidad hélices", "prędkość śruby", "velocidade da hélice");
            AddRow("displayRing", "ring display", "affichage anneau", "visualizzazione ad anello", "mostrar anillo", "wyświetlanie obręczy", "visualização do anel");
            AddRow("talk", "talk", "discuter", "parla", "hablar", "rozmawiaj", "falar");
            AddRow("listen", "listen", "écouter", "ascolta", "escuchar", "słuchaj", "ouvir");
            AddRow("wakeup", "wake up", "réveiller", "sveglia", "despertar", "obudź", "acordar");
            AddRow("setupLaptop", "set up laptop", "installer le portable", "sistema il portatile", "sacar el portátil", "wyjmij laptopa", "preparar laptop");
            AddRow("observe", "observe", "observer", "osserva", "observar", "obserwuj", "observar");
            AddRow("skidTeleport", "teleportation", "translation", "Teletrasporto", "teletransporte", "teleportacja", "Teletransporte");
            // Times of day in order: midnight, dawn, early morning, morning, late morning, midday,
            // early afternoon, afternoon, late afternoon, dusk, early evening, evening, late
            // evening. Each key except 'midnight' has a SHORT twin right after it.
            AddRow("midnight", "Midnight", "Minuit", "Mezzanotte", "Medianoche", "Północ", "Madrugada");
            AddRow("dawn", "Dawn", "Lever du Soleil", "Alba", "Alba", "Wschód słońca", "Nascer do sol");
            // SHORT twins hold shortened forms. Worked through dawn: English 'Dawn' in both,
            // French 'Lever du Soleil' against 'L.Soleil', Polish 'Wschód słońca' against
            // 'Wschód'. Where a column is already short, the SHORT row repeats it, so both keys
            // always exist for each time except midnight.
            AddRow("dawnSHORT", "Dawn", "L.Soleil", "Alba", "Alba", "Wschód", "Nascer do sol");
            AddRow("earlyMorning", "Early Morning", "Début de Matinée", "Primo Mattino", "Mañana temprana", "Wczesny ranek", "Início da manhã");
            AddRow("earlyMorningSHORT", "E.Morning", "D.Matinée", "P.Mattino", "Mañana t.", "Wcz. ranek", "Ini. da manhã");
            AddRow("morning", "Morning", "Matinée", "Mattina", "Media mañana", "Poranek", "Manhã");
            AddRow("morningSHORT", "Morning", "Matinée", "Mattina", "M. mañana", "Poranek", "Manhã");
            AddRow("lateMorning", "Late Morning", "Fin de Matinée", "Tarda Mattinata", "Mañana", "Późny ranek", "Fim da manhã");
            AddRow("lateMorningSHORT", "L.Morning", "F.Matinée", "T.Mattinata", "Mañana", "Póź. ranek", "Fim da manhã");
            AddRow("midday", "Midday", "Midi", "Mezzogiorno", "Mediodía", "Południe", "Meio dia");
            AddRow("middaySHORT", "Midday", "Midi", "Mezzogiorno", "Mediodía", "Południe", "Meio dia");
            // Spanish uses one word, 'Tarde', for both 'earlyAfternoon' and its SHORT twin, and
            // 'Media tarde' for afternoon. The Spanish times are not the same divisions as the
            // English ones, so texts in that column can repeat across keys.
            AddRow("earlyAfternoon", "Early Afternoon", "Début d'Aprèm", "Primo Pomeriggio", "Tarde", "Wczesne popołudnie", "Início da tarde");
            AddRow("earlyAfternoonSHORT", "E.Afternoon", "D.Aprèm", "P.Pomeriggio", "Tarde", "Wcz. popołudnie", "Ini. da tarde");
            AddRow("afternoon", "Afternoon", "Aprèm", "Pomeriggio", "Media tarde", "Popołudnie", "Tarde");
            AddRow("afternoonSHORT", "Afternoon", "Aprèm", "Pomeriggio", "M. tarde", "Popołudnie", "Tarde");
            AddRow("lateAfternoon", "Late Afternoon", "Fin d'Aprèm", "Tardo Pomeriggio", "Atardecer", "Późne popołudnie", "Fim da tarde");
            AddRow("lateAfternoonSHORT", "L.Afternoon", "F. Aprèm", "T.Pomeriggio", "Atardecer", "Póź. popołudnie", "Fim da tarde");
            AddRow("dusk", "Dusk", "Coucher du Soleil", "Tramonto", "Ocaso", "Zachód słońca", "Por do sol");
            AddRow("duskSHORT", "Dusk", "C.Soleil", "Tramonto", "Ocaso", "Zachód", "Por do sol");
            AddRow("earlyEvening", "Early Evening", "Début de Soirée", "Prima Serata", "Tarde-noche", "Wczesny wieczór", "Inicio da noite");
            AddRow("earlyEveningSHORT", "E.Evening", "D.Soirée", "P.Serata", "Tarde-noche", "Wcz. wieczór", "Ini. da noite");
            AddRow("evening", "Evening", "Milieu de Soirée", "Sera", "Noche", "Wieczór", "Noite");
            AddRow("eveningSHORT", "Evening", "M.Soirée", "Sera", "Noche", "Wieczór", "Noite");
            AddRow("lateEvening", "Late Evening", "Fin de Soirée", "Notte", "Noche cerrada", "Późny wieczór", "Fim da Noite");
            AddRow("lateEveningSHORT", "Late Evening", "F.Soirée", "Notte", "Noche c.", "Póź. wieczór", "Fim da Noite");
            // skidGoingTo rows name destinations with one noun each. 'skidGoingToGarage' and
            // 'skidGoingToGarageOnEnter' store identical text in every column ('garage', 'hangar',
            // 'garaż'), and the suffix is what separates them.
            AddRow("skidGoingToTunnel", "tunnel", "tunnel", "tunnel", "túnel", "tunel", "túnel");
            AddRow("skidGoingToGarage", "garage", "garage", "hangar", "hangar", "garaż", "hangar");
            AddRow("skidGoingToGarageOnEnter", "garage", "garage", "hangar", "hangar", "garaż", "hangar");
            AddRow("skidGoingToPassage", "passage", "passage", "passaggio", "pasadizo del núcleo", "przejście", "passagem");
            AddRow("skidGoingToTower", "tower", "tour", "torre", "torre", "wieża", "torre");
            AddRow("skidGoingToSea", "sea", "mer", "mare", "mar", "morze", "mar");
            // skidEntering, skidLeaving and skidReaching rows are short commands. Several share
            // text: 'skidLeavingWorld', 'skidLeavingPassage' and 'skidLeavingHub' are all 'exit' /
            // 'sortir' except in Italian, which names the place each time ('esci dal mondo', 'esci
            // dal passaggio', 'esci dall'hub').
            AddRow("skidEnteringGarage", "enter garage", "entrer garage", "entra nell'hangar", "entrar al hangar", "wleć do garażu", "entrar no hangar");
            AddRow("skidEnteringWorld", "enter world", "entrer monde", "entra nel mondo", "entrar al mundo", "wpłyń do świata", "entrar no mundo");
            AddRow("skidEnteringHub", "take hub", "emprunter hub", "entra nell'hub", "usar hub", "wejdź do węzła", "usar o hub");
            AddRow("skidEnteringTunnel", "take tunnel", "emprunter tunnel", "entra nel tunnel", "usar túnel", "wejdź do tunelu", "usar o túnel");
            AddRow("skidEnteringPassage", "take passage", "emprunter tunnel", "entra nel passaggio", "usar pasadizo", "wejdź do przejścia", "usar passagem");
            AddRow("skidLeavingGarage", "exit garage", "sortie garage", "esci dall'hangar", "salir del hangar", "wyleć z garażu", "sair do hangar");
            AddRow("skidLeavingWorld", "exit", "sortir", "esci dal mondo", "salir", "wyjdź", "sair");
            AddRow("skidLeavingPassage", "exit", "sortir", "esci dal passaggio", "salir", "wyjdź", "sair");
            AddRow("skidLeavingHub", "exit", "sortir", "esci dall'hub", "salir", "wyjdź", "sair");
            AddRow("skidLeavingTower", "leave", "éloigner", "allontanati", "salir", "odleć", "deixar");
            AddRow("skidLeavingSea", "elevating", "élévation", "affioramento", "elevar", "wznoszenie", "elevando");
            AddRow("skidReachingHub", "align", "aligner", "avvicinati", "alinear", "podpłyń", "alinhar");
            AddRow("skidReachingWorld", "align", "aligner", "avvicinati", "alinear", "podpłyń", "alinhar");
            AddRow("skidReachingTower", "align", "aligner", "avvicinati", "alinear", "podleć", "alinhar");
            // 'skidAligning' is the ongoing form of the three 'skidReaching…' commands, which all
            // read 'align' / 'aligner'. Polish uses 'podpłyń' (sail up) for world and hub but
            // 'podleć' (fly up) for tower.
            AddRow("skidAligning", "aligning", "alignement", "avvicinamento", "alineando", "zbliżanie się", "alinhando");
            // Diving rows: 'skidDivingRecon' is 'retrieve' in every column, while 'skidDivingSea'
            // and 'skidCompleteDive' share 'dive' / 'plongée' except in Italian ('immersione' /
            // 'immergendosi'). 'skidEmergeSea' is the return, 'emerge'.
            AddRow("skidDivingRecon", "retrieve", "recupérer", "recuperare", "recuperar", "przywołaj", "recuperar");
            AddRow("skidDivingSea", "dive", "plongée", "immersione", "sumergir", "zanurz", "mergulhar");
            AddRow("skidCompleteDive", "dive", "plongée", "immergendosi", "sumergir", "zanurz", "mergulhar");
            AddRow("skidEmergeSea", "emerge", "emerge mer", "emersione", "emerger", "wynurz", "emergir");
            AddRow("skidRebalancing", "rebalancing", "ré-équilibrage", "riacquista equilibrio", "reequilibrando", "wyrównywanie", "reequilibrando");
            AddRow("skidRebalance", "rebalance", "ré-équilibrer", "bilanciamento", "reequilibrar", "wyrównaj", "reequilibrar");
            AddRow("skidWaitInBetween", "on hold", "en attente", "in attesa", "en espera", "oczekiwanie", "em espera");
            AddRow("skidAUTO_TurnToLyoko", "auto rotation", "auto rotation", "auto-rotazione", "rotación automática", "", "auto rotação");
            // 'useHelix' and 'stopUseHelix' keep 'on' / 'off' untranslated in English, French,
            // Italian, Spanish and Portuguese. Polish uses verbs ('włącz' / 'wyłącz'), so its
            // switch word comes first rather than last.
            AddRow("useHelix", "turbohelix on", "turbohélices on", "Turboelica on", "hélice turbo on", "włącz turbośrubę", "turbo hélice on");
            AddRow("stopUseHelix", "turbohelix off", "turbohélices off", "Turboelica off", "hélice turbo off", "wyłącz turbośrubę", "turbo hélice off");
            AddRow("dock", "dock", "arrimer", "ormeggio", "amarrar", "zadokuj", "amarrar");
            AddRow("undock", "undock", "désarrimer", "disormeggio", "desamarrar", "oddokuj", "desamarrar");
            AddRow("virtualConnexion", "virtual connection", "connexion virtuelle", "connessione virtuale", "conexión virtual", "połączenie wirtualne", "conexão virtual");
            // Login and account rows. 'login' is kept in English and Portuguese, while French uses
            // 'identification'. The progress messages 'newaccount', 'initLayout' and the install
            // rows end with '...' in every column.
            AddRow("nextStep", "Next Step", "Etape suivante", "Passo seguente", "Siguiente paso", "Następny krok", "Próximo passo");
            AddRow("login", "login", "identification", "Identificazione", "inicio de sesión", "logowanie", "login");
            AddRow("createLogin", "Create a login", "Créer un identifiant", "Crea un login", "Crear un usuario", "Stwórz login", "Criar um usuário");
            AddRow("newaccount", "creating new account...", "creation d'un nouveau compte...", "Creazione di un nuovo account...", "creando nueva cuenta...", "tworzenie nowego konta...", "criando nova conta...");
            AddRow("initLayout", "initializing layout...", "initialisation du layout...", "Inizializzando l'interfaccia...", "inicializando diseño de interfaz...", "inicjalizowanie interfejsu...", "inicializando layout...");
            AddRow("installPrograms", "installing programs...", "installation des programmes...", "Installando programmi...", "instalando programas...", "instalowanie programów...", "instalando programas...");
            AddRow("installNativePrograms", "installing native programs...", "installation des programmes natifs...", "Installando programmi nativi...", "instalando programas nativos...", "instalowanie programów natywnych...", "instalando programas nativos...");
            AddRow("installAProgram", "installing program...", "installation du programme...", "Installando programma...", "instalando programa...", "instalowanie programu...", "instalando programa...");
            AddRow("install", "installation", "installation", "Installazione", "instalación", "instalacja", "instalação");
            // 'burnAcederom' (progress, ending '...'), 'burning' (noun) and 'readyToBurn' (state)
            // describe one action in three forms. Italian uses 'Masterizzazione' for the first
            // two, so that column repeats across keys.
            AddRow("burnAcederom", "burning cd...", "gravure du cd...", "Masterizzazione del cd...", "grabando cd...", "wypalanie cd...", "gravando o cd...");
            AddRow("burning", "burning", "gravure", "Masterizzazione", "grabando", "wypalanie", "gravando");
            AddRow("readyToBurn", "ready to burn", "prêt à graver", "Pronto per la masterizzazione", "listo para grabar", "gotowy do wypalenia", "pronto para gravar");
            // 'waitingForSyncData' and 'waitDataSyncShort' form a long and short pair, like the
            // SHORT rows but with 'Short' in the middle of the key. The short form uses a colon
            // and abbreviations ('attente: sync. data', 'czekaj: sync. danych').
            AddRow("waitingForSyncData", "waiting for data synchronization", "en attente de la synchronisation des données", "In attesa per la sincronizzazione dei dati", "esperando a la sincronización de datos", "oczekiwanie na synchronizację danych", "esperando pela sincronização dos dados");
            AddRow("waitDataSyncShort", "wait: datasync", "attente: sync. data", "aspetta per: sincr. dati", "espera: sinc. datos", "czekaj: sync. danych", "espera: sincr. de dados");
            // The pingou_ prefix groups minigame texts. Winner and game-over messages end with
            // '!', and 'pingou_highscore' is a title. French uses 'Bravo!' and 'Perdu!' rather
            // than literal translations.
            AddRow("pingou_winner", "Winner!", "Bravo!", "Vittoria!", "¡Has ganado!", "Wygrywasz!", "Vitória!");
            AddRow("pingou_gameOver", "Game Over!", "Perdu!", "Sconfitta!", "¡Has perdido!", "Koniec Gry!", "Fim do Jogo!");
            AddRow("pingou_clickToContinue", "Click to continue", "Cliquez pour continuer", "Clicca per continuare", "Haz clic para continuar", "Kliknij, aby kontynuować", "Clica para continuar");
            AddRow("pingou_clickToStart", "Click to start", "Cliquez pour commencer", "Clicca per iniziare", "Haz clic para empezar", "Kliknij, aby rozpocząć", "Clica para iniciar");
            AddRow("pingou_highscore", "high scores", "classement", "Record", "Récords", "Tablica rekordów", "Maiores Pontuações");
            AddRow("pingou_tryAgain", "Try again", "Essaye encore", "Prova ancora", "Prueba de nuevo", "Spróbuj ponownie", "Tenta novamente");
            // '[X]' opens the text in every column except Polish and English, where it also comes
            // first: '[X] attempts left', '[X] tentatives restantes', '[X] pozostałych podejść'.
            // Polish uses the genitive plural, which fits numbers five and above.
            AddRow("pingou_attempts", "[X] attempts left", "[X] tentatives restantes", "[X] tentativi rimasti", "[X] intentos restantes", "[X] pozostałych podejść", "[X] tentativas restantes");
            // 'rassemblementAC' and 'lockAC' are progress messages whose English ends with '...',
            // while French, Spanish and Portuguese have no ellipsis ('rassemblement des cartes
            // com'). The ellipsis is not consistent across columns here.
            AddRow("rassemblementAC", "gathering com cards...", "rassemblement des cartes com", "radunando le tessere di comunicazione...", "reuniendo tarjetas com", "zbieranie komunikatorów...", "reunindo os cartões de com.");
            AddRow("lockAC", "attaching com cards...", "accrochage des cartes com", "collegando le tessere di comunicazione...", "bloqueando tarjetas com", "łączenie komunikatorów...", "anexando os cartões de com.");
            // 'missionCompleted' and 'missionNeedsCompletion' are the done and not-done cases.
            // 'blocNeedsMission' and 'noInstructionToGive' are capitalised sentences without a
            // final period. Polish 'noInstructionToGive' holds a no-break space before 'do'.
            AddRow("missionCompleted", "Mission completed", "Mission terminée", "Missione completata", "Misión completada", "Misja ukończona", "Missão cumprida");
            AddRow("missionNeedsCompletion", "mission needs to be completed", "la mission doit être terminée", "la missione deve essere completata", "la misión necesita ser completada", "misja musi zostać ukończona", "a missão precisa de ser cumprida");
            AddRow("limitedTime", "time limited", "temps limité", "Tempo limitato", "Tiempo limitado", "ograniczony czas", "tempo limitado");
            AddRow("blocNeedsMission", "Start a mission to give instructions", "Démarrez une mission pour donner des instructions", "Inizia una missione per dare istruzioni", "Inicia una misión para dar instrucciones", "Rozpocznij misję, aby wydawać polecenia", "Inicia uma missão para dar instruções");
            AddRow("noInstructionToGive", "No instructions to give", "Aucune instruction a donner", "Non ci sono istruzioni da dare", "No hay instrucciones que dar", "Brak poleceń\u00A0do wydania", "Sem instruções para dar");
            AddRow("saveFKeys", "save shortcuts", "sauvegarder raccourcis", "Salva le scorciatoie da tastiera", "guardar atajos de teclado", "Zapisz skróty klawiszowe", "salvar teclas de atalho");
            AddRow("save", "Save", "Sauvegarde", "Salva", "Guardado", "Zapisz", "Salvar");
            AddRow("options", "Options", "Options", "Opzioni", "Opciones", "Opcje", "Opções");
            // 'temporaryAlly', 'teamMembers' and 'teamMembersAndAlly' build the third label from
            // the other two with ' + ' in every column. The combined text is stored whole rather
            // than joined from the two rows.
            AddRow("temporaryAlly", "Temporary ally", "Allié temporaire", "Alleato temporaneo", "Aliado temporal", "Tymczasowy sojusznik", "Aliado temporário");
            AddRow("teamMembers", "Team members", "Membres de l'équipe", "Membri della squadra", "Miembros del equipo", "Członkowie drużyny", "Membros da equipa");
            AddRow("teamMembersAndAlly", "Team members + Temporary ally", "Membres de l'équipe + Allié temporaire", "Membri della squadra + Alleato temporaneo", "Miembros del equipo + Aliado temporal", "Członkowie drużyny + Tymczasowy sojusznik", "Membros da equipa + Aliado temporário");
            AddRow("launchMission", "Launch a mission", "Lancer une mission", "Avvia una missione", "Comenzar la misión", "Rozpocznij misję", "Iniciar uma missão");
            AddRow("create", "Create", "Créer", "Creazione", "Crear", "Utwórz", "Criar");
            AddRow("launch", "Launch", "Lancer", "Lancio", "Lanzar", "Start", "Começar");
            AddRow("messageReceived", "Message received!", "Message reçu !", "Messaggio ricevuto!", "¡Mensaje recibido!", "Otrzymano misję!", "Mensagem recebida!");
            AddRow("messageNoAnswer", "No answer...", "Pas de réponse...", "Nessuna risposta...", "Sin respuesta...", "Brak odpowiedzi...", "Sem resposta...");
            AddRow("coreContainsMonsters", "monsters detected in core room", "monstres détectés dans la salle du coeur", "rilevati mostri nella stanza del nucleo", "monstruos detectados en la sala del núcleo", "wykryto potwory w komorze rdzenia", "monstros detectados no núcleo de Lyoko");
            AddRow("reparationSkid", "repairing skid", "reparation du skid", "riparando la skid", "reparando skid", "naprawianie skida", "reparando o skid");
            AddRow("start", "start", "commencer", "avvio", "empezar", "rozpocznij", "começar");
            // The folder_ rows are folder names, and Polish abbreviates both ('Dziennik Osob.',
            // 'Dokum. Aelity'), as does French for the first ('Journal Perso.'). English, Italian,
            // Spanish and Portuguese spell them out.
            AddRow("folder_personalDiary", "Personal Diary", "Journal Perso.", "Diario personale", "Diario personal", "Dziennik Osob.", "Diário Pessoal");
            AddRow("folder_aelitaPapers", "Aelita Papers", "Papiers Aelita", "Documenti di Aelita", "Papeles Aelita", "Dokum. Aelity", "Documentos da Aelita");
            AddRow("drain", "drain", "perte", "perdita", "drenado", "rozład.", "drenar");
            // Single technical nouns. 'multiagents' and 'metascan' are loan words kept almost
            // unchanged, with Polish spelling 'metaskan'. 'towerCombination' is translated in
            // every column.
            AddRow("towerCombination", "tower combination", "combinaison de tours", "combinazione della torre", "combinación torres", "łączenie wież", "combinação de torres");
            AddRow("multiagents", "multiagents", "multiagents", "multiagenti", "multiagentes", "multiagenty", "multiagentes");
            AddRow("metascan", "metascan", "metascan", "metascan", "metascan", "metaskan", "metascan");
            // Skid condition rows: hull, shield, modules, then functional and damaged states. The
            // states are two-word noun phrases in every column ('état fonctionnel', 'stan
            // sprawny'), and 'hullVulnerable' further down reuses the hull noun.
            AddRow("skidHull", "hull", "coque", "scafo", "casco", "kadłub", "casco");
            AddRow("skidShield", "shield", "bouclier", "scudo", "escudo", "tarcza", "escudo");
            AddRow("skidModules", "modules", "modules", "moduli", "módulos", "moduły", "módulos");
            AddRow("functionalState", "functional state", "état fonctionnel", "stato funzionante", "estado funcional", "stan sprawny", "estado funcional");
            AddRow("damagedState", "damaged state", "état endommagé", "stato danneggiato", "estado dañado", "stan uszkodzony", "estado danificado");
            AddRow("access", "access", "acceder", "accedere", "acceder", "dostęp", "acesso");
            AddRow("password", "password", "mot de passe", "password", "contraseña", "hasło", "senha");
            // Three families share one set of stems: meteor, pylon, militarySat, train, autobus,
            // fighterAircraft, sismicCenter and weatherCalculation, each with a Data, a Monitor
            // and a Selection row. Data rows say '… data', Monitor rows are short labels, and
            // Selection rows name a single object.
            AddRow("meteorData", "meteor data", "données météores", "dati del meteorite", "datos de meteoro", "dane meteorytów", "dados do meteoro");
            AddRow("pylonData", "power grid data", "données réseaux électriques", "dati del traliccio", "datos de torreta eléctrica", "dane sieci energetycznej", "dados da usina de força");
            AddRow("militarySatData", "spaceforce data", "données forces spatiales", "dati dei satelliti", "datos de satélites", "dane agencji kosmicznej", "dados da força espacial");
            AddRow("trainData", "railway data", "données ferroviaires", "dati dei treni", "datos de trenes", "dane kolejowe", "dados da ferrovia");
            AddRow("autobusData", "public transport data", "données transport public", "dati degli autobus", "datos de buses", "dane transportu publicznego", "dados do transporte público");
            AddRow("fighterAircraftData", "airforce data", "données forces aériennes", "dati degli aerei", "datos de aviones", "dane sił powietrznych", "dados da força aérea");
            AddRow("sismicCenterData", "sismic data", "données sismiques", "dati sismici", "datos sísmicos", "dane sejsmiczne", "dados sísmicos");
            AddRow("weatherCalculationData", "weather data", "données météorologiques", "dati meteorologici", "datos meteorológicos", "dane pogodowe", "dados metereológicos");
            // The Monitor rows are the shortest forms, with abbreviations like 'réseau élec.', 'f.
            // spatiale', 'p. transport'. 'telecomMonitor' comes after the eight and has no Data or
            // Selection twin among these rows.
            AddRow("meteorMonitor", "meteor", "meteores", "meteora", "meteoro", "meteor", "meteoro");
            AddRow("pylonMonitor", "power grid", "réseau élec.", "rete elettrica", "red energética", "sieć energ.", "rede eléctrica");
            AddRow("militarySatMonitor", "spaceforce", "f. spatiale", "f. spaziale", "f. espaciales", "ag. kosmiczna", "força espacial");
            AddRow("trainMonitor", "railway", "ferroviaire", "r. ferroviaria", "r. ferroviaria", "kolej", "ferrovia");
            AddRow("autobusMonitor", "p. transport", "transport p.", "trasp. pubblico", "trans. público", "trans. pub.", "transp. pub.");
            AddRow("fighterAircraftMonitor", "airforce", "f. aérienne", "f. aerea", "f. aéreas", "s. powietrz.", "força aérea");
            AddRow("sismicCenterMonitor", "sismic", "sismique", "sismico", "sísmico", "sejsm.", "sísmico");
            AddRow("weatherCalculationMonitor", "weather", "meteo", "meteorologia", "meteorología", "pogoda", "metereologia");
            AddRow("telecomMonitor", "telecom", "telecom", "telecom", "telecom", "telekomunikacja", "telecomunicações");
            // The Selection rows name single objects: 'meteor', 'electricity pylon', 'military
            // satellite', 'train', 'autobus'. Italian shortens some to one noun ('satellite',
            // 'aereo'), so these labels are not uniform across columns.
            AddRow("meteorSelection", "meteor", "meteore", "meteora", "meteoro", "meteoryt", "meteoro");
            AddRow("pylonSelection", "electricity pylon", "pylône électrique", "traliccio", "torreta eléctrica", "słup elektryczny", "torre elétrica");
            AddRow("militarySatSelection", "military satellite", "satellite militaire", "satellite", "satélite militar", "satelita wojskowy", "satélite militar");
            AddRow("trainSelection", "train", "train", "treno", "tren", "pociąg", "combóio");
            AddRow("autobusSelection", "autobus", "autobus", "autobus", "bus", "autobus", "autocarro");
            AddRow("fighterAircraftSelection", "fighter aircraft", "avion de chasse", "aereo", "avión caza", "myśliwiec bojowy", "caça");
            AddRow("sismicCenterSelection", "sismic center", "centre sismique", "centro sismico", "epicentro sísmico", "centrum sejsmiczne", "centro sísmico");
            AddRow("weatherCalculationSelection", "weather calculation", "calcul meteo", "calcolo meteorologico", "cálculo meteorológico", "obliczenia pogodowe", "cálculo metereológico");
            // 'defaut', 'rue' and 'impasse' are single words. 'impasse' is kept in English, French
            // and Portuguese, while Italian and Spanish describe it ('senza uscita', 'calle sin
            // salida').
            AddRow("defaut", "default", "defaut", "default", "por defecto", "domyślne", "padrão");
            AddRow("rue", "street", "rue", "strada", "calle", "ulica", "rua");
            AddRow("impasse", "impasse", "impasse", "senza uscita", "calle sin salida", "impas", "impasse");
            // Search modes: web, library, hermitage, archives. The first two use 'search' in
            // English and 'recherche' in French, and 'hermitageSearch' and 'archivesSearch' switch
            // to 'procura' in Portuguese where the first two use 'pesquisa'.
            AddRow("webSearch", "web search", "recherche web", "ricerca web", "búsqueda web", "przeszukiwanie sieci", "pesquisa na web");
            AddRow("librarySearch", "library search", "recherche libraire", "ricerca libreria", "búsqueda biblioteca", "przeszukiwanie biblioteki", "pesquisa na livraria");
            AddRow("hermitageSearch", "hermitage search", "recherche hermitage", "ricera hermitage", "búsqueda ermita", "przeszukiwanie pustelni", "procura na hermitage");
            AddRow("archivesSearch", "archives search", "recherche archives", "ricerca archivi", "búsqueda archivos", "przeszukiwanie archiwów", "procura nos arquivos");
            // Location names, all lowercase in every column. 'powerGridParis' names a region after
            // a dash ('power grid - ile de france'), and the region name is kept unchanged in
            // every column.
            AddRow("spatialAgency", "spatial agency", "agence spatiale", "agenzia spaziale", "agencia espacial", "agencja kosmiczna", "agência espacial");
            AddRow("abandonnedFactory", "abandonned factory island", "île usine abandonnée", "fabbrica abbandonata", "fábrica abandonada", "opuszczona wyspa fabryczna", "ilha da fábrica abandonada");
            AddRow("planeControlCenter", "plane control center", "centre de contrôle aérien", "centro di controllo aereo", "centro de control aéreo", "centrum kontroli lotów", "centro de controlo aéreo");
            AddRow("trainControlCenter", "trains control center", "centre de contrôle ferroviaire", "centro di controllo ferroviario", "centro de control ferroviario", "centrum kontroli kolei", "centro de controlo ferroviário");
            AddRow("busControlCenter", "bus control center", "centre de contrôle bus", "centro di controllo bus", "centro de control bus", "centrum kontroli autobusów", "centro de controlo de autocarros");
            AddRow("powerGridParis", "power grid - ile de france", "réseau électrique - ile de france", "traliccio - Ile de France", "red energética - Ile de France", "sieć energetyczna - ile de france", "usina de força - ile de france");
            AddRow("militarySat", "space military satellite", "satellite militaire spatial", "satellite spaziale militare", "satélite espacial militar", "kosmiczny satelita wojskowy", "satélite militar espacial");
            AddRow("hermitageBillancourt", "hermitage billancourt", "", "", "", "", "");
            AddRow("kadicAcademyRecords", "kadic academy records", "", "", "", "", "");
            // 'suggestions' is the label, and 'searchSuggestion' and 'webDataResearch' describe
            // actions. Polish uses the adjective 'sugerowane' for the label, not a noun.
            AddRow("suggestions", "suggestions", "suggestions", "suggerimenti", "sugerencias", "sugerowane", "sugestões");
            AddRow("searchSuggestion", "search suggestion", "suggestion de recherche", "ricerca suggerimenti", "sugerencia de búsqueda", "sugestie wyszukiwania", "pesquisar sugestão");
            AddRow("webDataResearch", "web data research", "recherche de données web", "ricerca di dati dal web", "búsqueda de datos web", "wyszukiwanie danych internetowych", "pesquisar dados da web");
            // Two opposed pairs: succeeded / failed and granted / denied. Each is a single word in
            // most columns. Polish uses whole phrases for the first pair ('zakończono
            // powodzeniem', 'zakończono niepowodzeniem').
            AddRow("succeded", "succeded", "réussie", "successo", "éxito", "zakończono powodzeniem", "sucedido");
            AddRow("failed", "failed", "raté", "fallimento", "fallo", "zakończono niepowodzeniem", "falhou");
            AddRow("granted", "granted", "autorisé", "concesso", "concedido", "przyznano", "permitido");
            AddRow("denied", "denied", "refusé", "negato", "denegado", "odmowa", "negado");
            AddRow("hullVulnerable", "hull at risk", "coque vulnerable", "scafo a rischio", "casco vulnerable", "kadłub podatny na uszkodzenia", "casco em risco");
            AddRow("newAlert", "new alert", "nouvelle alerte", "nuovo allarme", "nueva alerta", "nowy alert", "novo alerta");
            AddRow("alerts", "alerts", "alertes", "allarmi", "alertas", "alerty", "alertas");
            AddRow("checking", "checking", "vérification", "verificando", "comprobando", "weryfikowanie", "verificando");
            // '[X]' follows a colon at the end of every column ('network relays connexion: [X]').
            // French and Portuguese use the same colon spacing as English here.
            AddRow("relaysResult", "network relays connexion: [X]", "connexion des relais réseaux: [X]", "rete di connessione dei relè: [X]", "conexión red de relés: [X]", "połączenie z przekaźnikami sieciowymi: [X]", "conexão de relés de rede: [X]");
            AddRow("kadicAntenna", "kadic - antenna", "kadic - antenne", "kadic - antenna", "kadic - antena", "kadic - antena", "kadic - antena");
            AddRow("slowdown", "slowdown", "ralentissement", "rallentamento", "ralentizado", "spowolnienie", "desaceleração");
            AddRow("relayAlreadyAdded", "relay already added", "relai déjà ajouté", "relè già aggiunto", "relé ya añadido", "przekaźnik już dodany", "relé já adicionado");
            // 'relayXAdded' puts '[X]' after the noun relay in every column except Polish, where
            // the verb comes first ('dodano przekaźnik [X]'). The token always directly follows
            // the word for relay.
            AddRow("relayXAdded", "relay [X] added", "relai [X] ajouté", "relè [X] aggiunto", "relé [X] añadido", "dodano przekaźnik [X]", "relé [X] adicionado");
            AddRow("displayingRelays", "displaying relays...", "affichage des relais...", "mostrando relè...", "mostrando relés...", "wyświetlanie przekaźników...", "exibindo os relés...");
            AddRow("hidingRelays", "hiding relays...", "desaffichage des relais...", "nascondendo relè...", "ocultando relés...", "ukrywanie przekaźników...", "escondendo os relés...");
            AddRow("relayAlreadyAdded", "relay already added", "relai déjà ajouté", "relè già aggiunto", "relé ya añadido", "przekaźnik już dodany", "relé já adicionado");
            // A two-part message with '[X]' after relay and the reason after a colon, ending with
            // a period in every column. The Polish column holds a no-break space between 'zostać'
            // and 'dodany'.
            AddRow("cannotAddRelay", "Relay [X] cannot be added: different antenna pulse.", "Le relais [X] ne peut pas être ajouté : pulsation différente de l'antenne.", "Il relè [X] non può essere aggiunto: impulso dell'antenna differente.", "El relé [X] no puede ser añadido: pulso de antena diferente.", "Przekaźnik [X] nie może zostać\u00A0dodany: inna pulsacja anteny.", "Relé [X] não pode ser adicionado: pulso de antena diferente.");
            AddRow("loosingConnection", "loosing connection...", "perte de connexion..", "perdendo la connessione...", "perdiendo conexión...", "utrata połączenia...", "perdendo a conexão...");
            AddRow("rebootInProgress", "reboot in progress...", "reboot en cours...", "riavvio in corso...", "reinicio en curso...", "restart w toku...", "reinicialização em progresso...");
            AddRow("scanPasses", "scan passes", "passes de scan", "scansioni eseguite", "pasadas de escaneo", "wykonanych skanów", "verificações de scan");
            // '[X]' sits inside parentheses in every column ('activity ([X])', 'aktywność ([X])').
            // 'anyActivity' right after it is the token-free alternative with the same noun.
            AddRow("factionActivity", "activity ([X])", "activité ([X])", "attività ([X])", "actividad ([X])", "aktywność ([X])", "atividade ([X])");
            AddRow("anyActivity", "any activity", "toute activité", "qualsiasi attività", "cualquier actividad", "dowolna aktywność", "qualquer atividade");
            AddRow("dataSource", "data source", "source de données", "fonte di dati", "fuente de datos", "źródło danych", "fonte de dados");
            AddRow("block", "block", "bloc", "blocco", "bloque", "blok", "bloco");
            AddRow("lines", "lines", "lignes", "linee", "líneas", "linii", "linhas");
            // '[X]' leads the phrase in French and Spanish ('[X] occurences trouvées') and sits in
            // the middle elsewhere ('found [X] occurences', 'znaleziono [X] wystąpień'). The token
            // moves with grammar, while its spelling stays fixed.
            AddRow("foundXoccurences", "found [X] occurences", "[X] occurences trouvées", "trovati [X] eventi", "[X] ocurrencias encontradas", "znaleziono [X] wystąpień", "encontradas [X] ocorrências");
            AddRow("lastEdit", "last edit", "dernier edit", "ultima modifica", "última edición", "ostatnia modyfikacja", "última edição");
            AddRow("creation", "creation", "creation", "creazione", "creación", "utworzono", "criação");
            AddRow("empty", "empty", "vide", "vuoto", "vacío", "pusty", "vazio");
            AddRow("autoclose", "autoclose", "fermeture automatique", "chiusura automatica", "cierre automático", "automatyczne zamykanie", "fechar automático");
            // Code-editing labels. 'codeBlocks' keeps the hyphen in English, French, Spanish and
            // Polish ('code-blocks', 'blocs-code'), while Italian and Portuguese spell it without
            // one.
            AddRow("codeBlocks", "code-blocks", "blocs-code", "blocchi di codice", "bloques-código", "bloki-kodu", "blocos de código");
            AddRow("compilationSuccessful", "compilation successful", "compilation réussie", "compilazione eseguita", "compilación exitosa", "kompilacja pomyślna", "compilação bem sucedida");
            AddRow("compilationFailed", "compilation failed", "compilation échouée", "compilazione fallita", "compilación fallida", "kompilacja nie powiodła się", "compilação falhou");
            AddRow("simulationResult", "simulation result", "resultat simulation", "risultato della simulazione", "resultado simulación", "wynik symulacji", "resultado da simulação");
            AddRow("editInProgress", "edit in progress", "edition en cours", "modifica in corso", "Edición en curso", "w trakcie edycji", "edição em progresso");
            AddRow("totalEdits", "total edits", "total editions", "modifiche totali", "ediciones totales", "razem zmian", "edições totais");
            // '[X]' leads the phrase in every column ('[X] issues left', '[X] erreurs restantes').
            // As elsewhere, any plural agreement is fixed in the stored text rather than chosen by
            // the count.
            AddRow("xIssuesLeft", "[X] issues left", "[X] erreurs restantes", "[X] errori rimasti", "[X] errores restantes", "[X] pozostałych błędów", "[X] problemas restantes");
            AddRow("simulationFailed", "simulation failed", "simulation échouée", "simulazione fallita", "simulación fallida", "symulacja nie powiodła się", "simulação falhada");
            AddRow("simulation", "simulation", "simulation", "simulazione", "simulación", "symulacja", "simulação");
            AddRow("exceptionDisabled", "exceptions disabled", "exceptions désactivées", "eccezioni disattivate", "excepciones desactivadas", "wyjątki wyłączone", "exceções desativadas");
            AddRow("ruleException", "exception to the rule", "exception à la règle", "eccezione alla regola", "excepción a la regla", "wyjątek od reguły", "exceção à regra");
            // Each column stores two parts: the u tags wrapped around a label, and '= "[X]"', with
            // the quotes escaped as \" in the source. The tags and the quoted token appear in all
            // six columns, placed the same way after the translated condition word.
            AddRow("methodName", "if <u>method name</u> = \"[X]\"", "si <u>nom de la méthode</u> = \"[X]\"", "se <u>nome del metodo</u> = \"[X]\"", "si <u>nombre del método</u> = \"[X]\"", "jeżeli <u>nazwa metody</u> = \"[X]\"", "se <u>nome método</u> = \"[X]\"");
            AddRow("methodType", "if <u>method type</u> = \"[X]\"", "si <u>type de la méthode</u> = \"[X]\"", "se <u>tipo di metodo</u> = \"[X]\"", "si <u>tipo de método</u> = \"[X]\"", "jeżeli <u>typ metody</u> = \"[X]\"", "se <u>tipo método</u> = \"[X]\"");
            // 'blockType' and 'blockContains' end the same way as 'methodName' and 'methodType'.
            // In the Spanish 'blockContains' text an '=' follows 'contiene', while the other
            // columns of that row have no '='.
            AddRow("blockType", "if <u>code-block type</u> = \"[X]\"", "si <u>type du code-bloc</u> = \"[X]\"", "se <u>tipo di blocco di codice</u> = \"[X]\"", "si <u>tipo de bloque-código</u> = \"[X]\"", "jeżeli <u>typ bloku kodu</u> = \"[X]\"", "se <u>tipo bloco de código</u> = \"[X]\"");
            AddRow("blockContains", "if <u>code-block</u> contains \"[X]\"", "si <u>bloc-code</u> contient \"[X]\"", "se <u>blocco di codice</u> contiene \"[X]\"", "si <u>bloque-código</u> contiene = \"[X]\"", "jeżeli <u>blok kodu</u> zawiera \"[X]\"", "se <u>bloco de código</u> contém \"[X]\"");
            AddRow("submethod", "sub method", "sous méthode", "sub metodo", "sub método", "submetoda", "sub método");
            // 'exemple' and 'exemples' are the singular and plural, keyed by the French word, and
            // 'correctionExamples' is the full phrase. Storing both forms avoids building a
            // plural.
            AddRow("exemple", "example", "exemple", "esempio", "ejemplo", "przykład", "exemplo");
            AddRow("exemples", "examples", "exemples", "esempi", "ejemplos", "przykłady", "exemplos");
            AddRow("correctionExamples", "correction examples", "exemples de correction", "esempi di correzione", "ejemplos de corrección", "przykłady korekcji", "exemplos de correção");
            AddRow("codeEditing", "code editing", "edition de code", "modifica del codice", "edición de código", "edycja kodu", "edição de código");
            AddRow("programmingRules", "programming rules", "règles de programmation", "regole di programmazione", "reglas de programación", "zasady programowania", "regras de programação");
            AddRow("listOfCodeBlockNames", "list of code block names", "liste des noms de blocs de codes", "lista dei nomi dei blocchi di codice", "lista de nombres de bloques de código", "lista nazw bloków kodu", "lista de nomes de blocos de códigos");
            AddRow("listOfMethods", "list of frequently erroneous methods", "liste des methodes fréquemment érronées", "lista dei metodi frequentemente errati", "lista de métodos frecuentemente erróneos", "lista najczęściej błędnych metod", "lista de métodos frequentemente incorrectos");
            AddRow("codeStructure", "code structure", "structure de code", "struttura del codice", "estructura del código", "struktura kodu", "estrutura de código");
            AddRow("methodStructure", "method structure", "structure de méthode", "struttura del metodo", "estructura del método", "struktura metody", "estrutura de método");
            AddRow("codeEditingRules", "code editing rules", "règles d'édition de code", "regole per la modifica del codice", "reglas de edición de código", "zasady edycji kodu", "regras de edição de código");
            AddRow("isAutoscrolling", "auto. scrolling", "défilement auto.", "scorrimento auto.", "desplazamiento automático", "automatyczne przewijanie", "scroll auto.");
            // 'clockStop' and 'clockWait' are one-word controls. 'wait' further down holds 'Pass
            // the time', not 'wait'. So the key 'wait' and the English word wait lead to different
            // rows.
            AddRow("clockStop", "stop", "stop", "fermati", "parar", "zatrzymaj", "parar");
            AddRow("clockWait", "wait", "attendre", "aspetta", "esperar", "czekaj", "aguardar");
            AddRow("waitInPosition", "Wait in position", "Attendre sur place", "aspetta in posizione", "Esperar en este sitio", "Zaczekaj na miejscu", "Esperar na posição");
            AddRow("wait", "Pass the time", "Passer le temps", "lascia scorrere il tempo", "Pasar el tiempo", "Spędzaj czas", "Passar o tempo");
            AddRow("fastTravel", "Fast travel", "Déplacement rapide", "viaggio rapido", "movimiento rápido", "Szybka podróż", "viagem rápida");
            AddRow("destinationChoice", "destination choice", "choix de la destination", "scelta della destinazione", "elección de destino", "wybór miejsca docelowego", "escolha do destino");
            AddRow("locChoice", "place selection", "choix du lieu", "scelta del posto", "elección de lugar", "wybór lokalizacji", "seleção de local");
            // The plan…Session rows are full sentences, and the plan…Title rows further down hold
            // one word each for the same activities ('Neural Dive', 'Study', 'Code', 'Research',
            // plus 'Mission'). A title row is a short label for its sentence row.
            AddRow("planStudySession", "Plan a study session", "Planifier une session d'étude", "pianifica una sessione di studio", "Planificar una sesión de estudio", "Zaplanuj sesję\u00A0nauki", "planeia uma sessão de estudo");
            AddRow("planCodeSession", "Plan a coding session", "Planifier une session de codage", "pianifica una sessione di programmazione", "Planificar una sesión de programación", "Zaplanuj sesję programowania", "planeia uma sessão de programação");
            AddRow("planResearchSession", "Plan a research session", "Planifier une session de recherche", "pianifica una sessione di ricerca", "Planificar una sesión de investigación", "Zaplanuj sesję researchu", "planeia uma sessão de investigação");
            AddRow("planNeuralDiveSession", "Plan a neural dive session", "Planifier une session de plongée neurale", "pianifica una sessione di immersione neuronale", "Planificar una sesión de buceo neural", "Zaplanuj sesję nurkowania neuronowego", "planeia uma sessão de mergulho neural");
            // Title labels. Italian uses nouns ('Studia', 'Programma'), while Spanish and Polish
            // use verbs ('Estudiar', 'Ucz się'). The word class varies by column even within this
            // small set.
            AddRow("planNeuralDiveSessionTitle", "Neural Dive", "Plongée Neurale", "Immersione Neuronale", "Buceo Neural", "Nurkowanie Neuronowe", "Mergulho Neural");
            AddRow("planMissionTitle", "Mission", "Mission", "Missione", "Misión", "Misja", "Missão");
            AddRow("planStudySessionTitle", "Study", "Etude", "Studia", "Estudiar", "Ucz się", "Estudar");
            AddRow("planCodeSessionTitle", "Code", "Codage", "Programma", "Programar", "Programuj", "Programar");
            AddRow("planResearchSessionTitle", "Research", "Recherche", "Ricerca", "Investigar", "Rób research", "Pesquisa");
            AddRow("choose", "Choose", "Choisir", "Scegli", "Elegir", "Wybierz", "Escolha");
            // Agenda rows. 'newAgendaMarker' and 'agendaMarker' differ by new; Italian renders the
            // marker as 'agenda a punti'. 'workSession' and 'subjects' are labels without values.
            AddRow("workSession", "Work session", "Session de travail", "Sessioni di lavoro", "Sesión de trabajo", "Sesja pracy", "Sessão de tralaho");
            AddRow("subjects", "Subjects", "Sujets", "Soggetti", "Asuntos", "Tematy", "Assuntos");
            AddRow("newAgendaMarker", "New Agenda Marker", "Nouveau marqueur agenda", "Nuova agenda a punti", "Nuevo marcador de agenda", "Nowy znacznik terminarza", "Novo Marcador de Agenda");
            AddRow("agendaMarker", "Agenda Marker", "Marqueur agenda", "Agenda a punti", "Marcador agenda", "Znacznik terminarza", "Marcador de Agenda");
            // Completion messages end with '!'. French puts a space before it ('Livre trouvé !'),
            // and Spanish opens with '¡'. Each column's punctuation is stored in the string.
            AddRow("bookFound", "Book found!", "Livre trouvé !", "Libro trovato!", "¡Libro encontrado!", "Znaleziono książkę!", "Livro encontrado!");
            AddRow("bookStudyCompleted", "Book study completed!", "Etude de livre completée !", "Studio del libro completato!", "¡Estudio del libro completado!", "Studiowanie książki zakończone!", "Estudo do livro completo!");
            AddRow("codeCompleted", "Programing finished!", "Programmation terminée !", "Programmazione terminata!", "¡Programación terminada!", "Programowanie zakończone!", "Programação completa!");
            AddRow("fileRecovered", "File recovered!", "Fichier restauré !", "File recuperato!", "¡Archivo restaurado!", "Plik odzyskany!", "Ficheiro recuperado!");
            AddRow("holovisEntry", "Holoviz entry added!", "Entrée Holoviz ajoutée !", "Info Holoviz aggiunta!", "¡Entrada del Holoviz añadida!", "Dodano wpis Holowizji!", "Entrada Holoviz adicionada!");
            // activity_ rows name scheduled activities. 'activity_none' is a full phrase ('no
            // activity planned'). The class rows follow the pattern '… class' / 'cours de …', and
            // Polish alternates between 'zajęcia' and 'lekcja'.
            AddRow("activity_classroom", "various class", "cours varié", "lezioni varie", "varias clases", "różne zajęcia", "várias aulas");
            AddRow("activity_schoolTrip", "school trip", "sortie scolaire", "gita scolastica", "excursión", "wycieczka szkolna", "passeio da escola");
            AddRow("activity_sportClass", "sport class", "cours de sport", "lezione di educazione fisica", "clase de educación física", "zajęcia sportowe", "aula de educação física");
            AddRow("activity_scienceClass", "science class", "cours de SVT", "lezione di scienze", "clase de ciencias", "zajęcia przyrodnicze", "aula de ciências");
            AddRow("activity_civicClass", "civics class", "cours d'éducation civique", "lezione di ed.civica", "clase de educación cívica", "zajęcia społeczne", "aula cívica");
            AddRow("activity_detention", "hours de detention", "heures de colle", "ore di punizione", "horas de castigo", "kara po lekcjach", "horas de detenção");
            AddRow("activity_concert", "concert", "concert", "concerto", "concierto", "koncert", "concerto");
            AddRow("activity_geographyClass", "history and geography class", "cours d'histoire-géo", "lezione di storia e geografia", "clase de geografía e historia", "lekcja historii i geografii", "aula de história e geografia");
            AddRow("activity_frenchClass", "french class", "cours de français", "lezione di francese", "clase de francés", "lekcja francuskiego", "aula de francês");
            AddRow("activity_englishClass", "english class", "cours d'anglais", "lezione di inglese", "clase de inglés", "lekcja angielskiego", "aula de inglês");
            AddRow("activity_mathClass", "math class", "cours de maths", "lezione di matematica", "clase de matemáticas", "lekcja matematyki", "aula de matemática");
            AddRow("activity_none", "no activity planned", "aucune activité prévue", "nessuna attività programmata", "sin actividades previstas", "brak zaplanowanej aktywności", "nenhuma atividade planeada");
            // Record-field labels, each a capitalised noun. 'typeP' holds 'Type' and 'status'
            // 'Status', and the Polish and Portuguese status texts are identical to English.
            // Labels carry no colon; compare 'stateTitle' further down, which does.
            AddRow("nationality", "Nationality", "Nationalité", "Nazionalità", "Nacionalidad", "Narodowość", "Nacionalidade");
            AddRow("name", "Name", "Nom", "Nome", "Nombre", "Imię", "Nome");
            AddRow("project", "Project", "Projet", "Progetto", "Proyecto", "Projekt", "Projeto");
            AddRow("projects", "Projects", "Projets", "Progetti", "Proyectos", "Projekty", "Projetos");
            AddRow("status", "Status", "Statut", "Stato", "Estatus", "Status", "Status");
            AddRow("typeP", "Type", "Type", "Tipologia", "Tipo", "Typ", "Tipo");
            AddRow("assignation", "Assignation", "Assignation", "Assegnazione", "Asignación", "Przydział", "Designação");
            AddRow("accessRights", "Access Rights", "Droits d'Accès", "Diritti di Accesso", "Derechos de acceso", "Prawa dostępu", "Direitos de Acesso");
            // Status values for a record: on site, employed, retired, resigned, evicted,
            // classified, validated. Polish marks both genders with '/a' ('Zwolniony/a'), while
            // French gives the masculine form only ('Employé', 'Viré').
            AddRow("onSite", "On Site", "Sur Site", "Nel Sito", "En el sitio", "Na miejscu", "No Local");
            AddRow("employed", "Employed", "Employé", "Dipendente", "Empleado", "Pracownik", "Funcionário");
            AddRow("retired", "Retired", "Retraite", "Pensionato", "Retirado", "Na emeryturze", "Aposentado");
            AddRow("resigned", "Resigned", "Démission", "Rassegnato", "Dimitido", "Zrezygnował/a", "Resignado");
            AddRow("evicted", "Evicted", "Viré", "Sfrattato", "Explusado", "Zwolniony/a", "Despejado");
            AddRow("classified", "Classified", "Classifié", "Classificato", "Clasificado", "Utajniony/a", "Confidencial");
            AddRow("validated", "Validated", "Validé", "Validato", "Validado", "Zweryfikowany/a", "Validado");
            // 'level0' to 'level4' repeat the digit in every column ('Niveau 0', 'Poziom 4'). Each
            // level needs its own key, because the digit is stored in the text and not
            // substituted.
            AddRow("level0", "Level 0", "Niveau 0", "Livello 0", "Nivel 0", "Poziom 0", "Nível 0");
            AddRow("level1", "Level 1", "Niveau 1", "Livello 1", "Nivel 1", "Poziom 1", "Nível 1");
            AddRow("level2", "Level 2", "Niveau 2", "Livello 2", "Nivel 2", "Poziom 2", "Nível 2");
            AddRow("level3", "Level 3", "Niveau 3", "Livello 3", "Nivel 3", "Poziom 3", "Nível 3");
            AddRow("level4", "Level 4", "Niveau 4", "Livello 4", "Nivel 4", "Poziom 4", "Nível 4");
            // Sector names, capitalised nouns. 'aeronautical' and 'aerospatial' are adjectives in
            // English but appear as nouns or adjectives per column ('Aeronautique',
            // 'Aerospaziale').
            AddRow("health", "Health", "Santé", "Salute", "Salud", "Zdrowie", "Saúde");
            AddRow("communications", "Communications", "Communications", "Comunicazioni", "Comunicaciones", "Komunikacja", "Comunicações");
            AddRow("education", "Education", "Education", "Edicazione", "Educación", "Edukacja", "Educação");
            AddRow("transports", "Transports", "Transports", "Trasporti", "Transportes", "Transport", "Transportes");
            AddRow("energy", "Energy", "Energie", "Energia", "Energía", "Energia", "Energia");
            AddRow("infrastructure", "Infrastructure", "Infrastructures", "Instrastruttura", "Infraestructuras", "Infrastruktura", "Infraestrutura");
            AddRow("aeronautical", "Aeronautical", "Aeronautique", "Aeronautica", "Aeronáutica", "Aeronautyka", "Aeronáutica");
            AddRow("aerospatial", "Aerospatial", "Aerospatial", "Aerospaziale", "Aeroespacial", "Aerokosmonautyka", "Aeroespacial");
            AddRow("restrictedAccess", "Restricted Access", "Acces Restreint", "Accesso ristretto", "Acceso restringido", "Ograniczony dostęp", "Acesso Restrito");
            AddRow("computerBoot", "Boot", "Démarrage", "Avvio", "Arranque", "Rozruch", "Iniciar");
            // Key names for controls: up/down, left, return. 'returnKey' is 'enter' in Spanish,
            // Polish and Portuguese, while French uses 'entree'. 'upDownKey' keeps the slash in
            // every column.
            AddRow("upDownKey", "up/down keys", "touches haut/bas", "tasti su/giù", "teclas arriba/abajo", "strzałki góra/dół", "teclas cima/baixo");
            AddRow("leftKey", "left key", "touche gauche", "tasto sinistro", "tecla izquierda", "strzałka w lewo", "tecla esquerda");
            AddRow("returnKey", "return key", "touche entree", "tasto invio", "tecla enter", "klawisz enter", "tecla enter");
            AddRow("shutdown", "shutdown", "éteindre", "spegnimento", "apagar", "wyłącz", "desligar");
            AddRow("scrolling", "scrolling", "defilement", "scorrimento", "desplazamiento", "przewijanie", "scrolling");
            AddRow("signContract", "sign contract", "signer contrat", "Firmare contratto", "firmar contrato", "podpisz kontrakt", "assinar contrato");
            AddRow("accessProject", "access project", "accéder projet", "Accedere progetto", "acceder proyecto", "dostęp do projektu", "acessar projeto");
            AddRow("selectAction", "select action", "selectionner action", "Selezionare azione", "seleccionar acción", "wybierz akcję", "selecionar ação");
            AddRow("selectCategory", "select category", "selectionner categorie", "Selezionare categoria", "seleccionar categoría", "wybierz kategorię", "selecionar categoria");
            // 'scStatus' spells out supercomputer in every column, while other rows shorten it to
            // 'sc.'. The longer labels that follow are single nouns for sections (organization,
            // legal, security, simulations, execution).
            AddRow("scStatus", "supercomputer status", "statut du supercalculateur", "stato supercomputer", "estado del superordenador", "status superkomputera", "status do supercomputador");
            AddRow("organization", "organization", "organisation", "organizzazione", "organización", "organizacja", "organização");
            AddRow("legal", "legal", "légal", "legale", "legal", "dokumenty prawne", "legal");
            AddRow("security", "security", "sécurité", "sicurezza", "seguridad", "bezpieczeństwo", "segurança");
            AddRow("simulations", "simulations", "simulations", "simulazioni", "simulaciones", "symulacje", "simulações");
            AddRow("execution", "execution", "exécution", "esecuzione", "ejecución", "wykonanie", "execução");
            // The key 'contracts' holds the singular 'main contract' in every column, and
            // 'teamReport' holds 'psychological reports'. In both, the text is more specific than
            // the key.
            AddRow("contracts", "main contract", "contrat principal", "contratto principale", "contrato principal", "główny kontrakt", "contrato principal");
            AddRow("budgets", "budgets", "budgets", "costi", "presupuestos", "budżet", "orçamentos");
            AddRow("teamReport", "psychological reports", "rapports psychologiques", "rapporti psicologici", "informes psicológicos", "raporty psychologiczne", "relatórios psicológicos");
            AddRow("cameras", "cameras", "caméras", "videocamere", "cámaras", "kamery", "câmeras");
            AddRow("mainframe", "mainframe", "ordinateur central", "elaboratore centrale", "ordenador central", "mainframe", "mainframe");
            AddRow("labDoor", "laboratory door", "porte du laboratoire", "porta del laboratorio", "puerta de laboratorio", "drzwi laboratorium", "porta do laboratório");
            AddRow("scDoor", "supercomputer door", "porte du supercalculateur", "porta del supercomputer", "puerta del superordenador", "drzwi superkomputera", "porta do supercomputador");
            AddRow("nuclearBattery", "nuclear battery", "batterie nucléaire", "batteria nucleare", "batería nuclear", "bateria nuklearna", "bateria nuclear");
            AddRow("circuits", "quantum circuits", "circuits quantiques", "circuiti quantici", "circuitos cuánticos", "układy kwantowe", "circuitos quânticos");
            AddRow("turbines", "turbines", "turbines", "turbine", "turbinas", "turbiny", "turbinas");
            AddRow("healthStability", "stability", "stabilité", "stabilità", "estabilidad", "stabilność", "estabilidade");
            AddRow("chapterInDev", "in development", "en cours de développement", "in sviluppo", "en desarrollo", "w trakcie tworzenia", "em desenvolvimento");
            AddRow("moreInfo", "More Info", "Plus d'informations", "Maggiori informazioni", "Más información", "Więcej informacji", "mais informações");
            AddRow("itemRetrieved", "item retrieved", "objet récupéré", "oggetto recuperato", "objeto recogido", "przedmiot odzyskany", "objeto recuperado");
            AddRow("itemGiven", "item given", "objet remis", "oggetto consegnato", "objeto entregado", "przedmiot otrzymany", "item given");
            // '[X]' follows 'mode:' in every column ('mode: [X]', 'modalità: [X]', 'tryb: [X]').
            // The three line-mode rows after it read as possible values for that mode.
            AddRow("macroModeX", "mode: [X]", "mode: [X]", "modalità: [X]", "modo: [X]", "tryb: [X]", "modo: [X]");
            AddRow("lineEditing", "line editing", "edition de ligne", "editor di riga", "edición de línea", "edycja linii", "edição de linha");
            AddRow("lineSelection", "line selection", "selection de ligne", "selezione di riga", "selección de línea", "zaznaczenie linii", "seleção de linha");
            // 'lineObservation' puts its reason in parentheses ('observation (no line to
            // select)'), and the two rows before it are plain labels. Polish uses 'wyświetlanie'
            // (display) rather than observation.
            AddRow("lineObservation", "observation (no line to select)", "observation (aucune ligne à selectionner)", "osservazione (non ci sono righe da selezionare)", "observación (no hay líneas para seleccionar)", "wyświetlanie (brak linii do wyboru)", "observação (sem linha para selecionar)");
            AddRow("codeblockSelection", "code-block selection", "selection de bloc-code", "selezione del blocco-codice", "selección de bloque-código", "zaznaczenie bloku kodu", "seleção de code-block");
            AddRow("objectivesBar", "display the objectives", "afficher les objectifs", "mostra gli obiettivi", "mostrar objetivos", "pokaż cele", "exibir os objetivos");
            AddRow("alertsBar", "display the alerts", "afficher les alertes", "mostra gli allarmi", "mostrar alertas", "pokaż alerty", "exibir os alertas");
            // 'learnRun' and 'learnMove' are movement verbs. French and Italian use infinitives
            // ('courir', 'muoversi'), Polish verbal nouns ('bieganie'), and Portuguese imperatives
            // ('corre', 'movimenta-te').
            AddRow("learnRun", "run", "courir", "correre", "correr", "bieganie", "corre");
            AddRow("learnMove", "move around", "se déplacer", "muoversi", "moverse", "poruszanie się", "movimenta-te");
            // '[X]' follows the preposition in every column ('sms from [X]', 'sms de [X]', 'sms od
            // [X]'). 'sms' is kept unchanged in all six, as in the plain 'sms' row further up.
            AddRow("smsFromX", "sms from [X]", "sms de [X]", "sms da [X]", "sms de [X]", "sms od [X]", "sms de [X]");
            AddRow("basicDescription", "Basic description", "Description basique", "Descrizione Basilare", "Descripción básica", "Podstawowy opis", "Descrição Básica");
            AddRow("prologue", "Prologue", "Prologue", "Prologo", "Prólogo", "Prolog", "Prólogo");
            // 'enhancedRTTP' and 'enhancedRTTP_full' share their English and French text. They
            // differ in Italian, Spanish, Polish and Portuguese, where the _full row spells the
            // action out and the short row keeps 'RTTP'.
            AddRow("enhancedRTTP", "Enhanced RTTP", "FENLEREN Amélioré", "RTTP Potenziato", "RTTP Mejorada", "Ulepszony RTTP", "RTTP Melhorado");
            AddRow("enhancedRTTP_full", "Enhanced RTTP", "FENLEREN Amélioré", "Ritorno al Passato Potenziato", "Vuelta al Pasado Mejorada", "Ulepszony Powrót do Przeszłości", "Regresso ao Passado Melhorado");
            AddRow("videoPlaybackStopped", "playback stopped", "lecture arrêtée", "riproduzione interrotta", "reproducción detenida", "odtwarzanie zatrzymane", "reprodução parada");
            AddRow("pause", "pause", "pause", "pausa", "pausa", "-", "-");
            // 'shutdownAsk' ends with '?', and French adds a space before it ('arrêter ?').
            // 'shutdownAskAnswer' supplies the answer choices for the same question.
            AddRow("shutdownAsk", "shutdown?", "arrêter ?", "Spegnere?", "¿Apagar?", "wyłączyć?", "desligar?");
            // Each column wraps the answer letters in color tags, keeping the spaces inside them.
            // Most columns use 'Y' and 'N', while Portuguese uses 'S' for 'sim'. The tags are
            // identical in every column; only the letters and words between them change.
            AddRow("shutdownAskAnswer", "(<color=white> Y </color>) yes / (<color=white> N </color>) no", "(<color=white> Y </color>) oui / (<color=white> N </color>) non", "(<color=white> Y </color>) sì /  (<color=white> N </color>) no", "(<color=white> Y </color>) sí / (<color=white> N </color>) no", "(<color=white> Y </color>) tak / (<color=white> N </color>) nie", "(<color=white> S </color>) sim / (<color=white> N </color>) não");
            AddRow("autobusRoute", "Total route", "Trajet total", "Percorso totale", "Trayecto total", "Całkowita trasa", "Percurso total");
            AddRow("tvCreature", "TV Creature", "Créature Télévisuelle", "Creatura televisiva", "Criatura TV", "Potwór Telewizyjny", "Criatura TV");
            // 'stateTitle' ends with a colon (French adds a space before it). The three rows after
            // it are the possible values: protected, working, destroyed, each a single word or
            // participle.
            AddRow("stateTitle", "state:", "état :", "stato:", "estado:", "stan:", "estado:");
            AddRow("stateProtected", "protected", "protégé", "protetto", "protegido", "chronione", "protegido");
            AddRow("stateWorking", "working", "fonctionnel", "in funzione", "funcional", "działające", "a funcionar");
            AddRow("stateDestroyed", "destroyed", "détruit", "distrutto", "destruido", "zniszczone", "destruído");
            AddRow("holovizSystem", "Holoviz system", "Système Holoviz", "Sistema Holoviz", "Sistema Holoviz", "System Holowizji", "Sistema Holoviz");
            // File and code-block outcome messages. 'codeBlockSimSuccess' and
            // 'codeBlockSaveSuccess' put the result after a colon ('code blocks simulation:
            // success'), and French adds a space before the colon.
            AddRow("fileCorrupted", "file corrupted", "fichier corrompu", "file corrotto", "archivo corrupto", "plik uszkodzony", "ficheiro corrompido");
            AddRow("memoryLimit", "memory limit", "limite mémoire", "limite di memoria", "límite de memoria", "limit pamięci", "limite de memória");
            AddRow("codeBlockSimSuccess", "code blocks simulation: success", "simulation des blocs de code : réussi", "simulazione blocchi di codice: successo", "simulación de bloques de código: éxito", "symulacja bloków kodu: powodzenie", "simulação de blocos de código: sucesso");
            AddRow("successfulSimMissing", "missing successful simulation", "simulation réussie manquante", "simulazione riuscita assente", "falta una simulación exitosa", "brak pomyślnej symulacji", "simulação bem sucedida em falta");
            AddRow("codeBlockSaveSuccess", "code blocks structure: saved", "structure des blocs de code : sauvegardée", "struttura blocchi di codice: salvata", "estructura de bloques de código: guardado", "struktura bloków kodu: zapisano", "estrutura de blocos de código: guardada");
            // The last three rows hold attribute names: inspiration, vitality, discretion. With
            // the row for 'discretion' the constructor finishes, and every row above has been
            // passed to AddRow in source order.
            AddRow("inspiration", "inspiration", "inspiration", "ispirazione", "inspiración", "inspiracja", "inspiração");
            AddRow("vitality", "vitality", "vitalité", "vitalità", "vitalidad", "witalność", "vitalidade");
            AddRow("discretion", "discretion", "discretion", "discrezione", "discreción", "dyskrecja", "discrição");
        }
    }
}
