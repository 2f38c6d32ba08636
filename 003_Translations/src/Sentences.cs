using UnityEngine;
using System.Collections.Generic;

/**
* dynamically maintained database class managment
*Tables referenced by an incremental ID system
*/
namespace Translations{	

	/// <summary>
	/// Singleton table of interface messages, each stored under a text key with six translations.
	/// Every row is built in the private constructor, so the whole table exists as soon as Instance
	/// is first read.
	/// </summary>
	public sealed class Sentences : DB {

		/// <summary>
		/// Holds one Row per AddRow call, in insertion order; its indices match _rowIDs one for
		/// one.
		/// </summary>
		public		List<Row> Rows  = new List<Row>();								// DB Rows array
		/// <summary>
		/// Parallel to Rows: the key at index i identifies Rows[i]. Duplicate keys are allowed
		/// here, but only the first is found by GetRow.
		/// </summary>
		public		List<string> _rowIDs = new List<string>();		// DB Rows identification key list

		/// <summary>DB Rows identification key list</summary>
		public List<string> rowIDs
		{
			// Returns the live list, not a copy, so adding or removing keys through it shifts the
			// pairing with Rows.
			get { return _rowIDs; }
			// Replacing the key list does not touch Rows; the new list must hold the same keys in
			// the same order as Rows for lookups to stay correct.
			set { _rowIDs = value; }
		}

		/// <summary>
		/// Private so the only instance is the one held by NestedDB. Row order here sets the index
		/// of each key, and a key repeated further down never replaces the earlier row.
		/// </summary>
		private Sentences()
		{
			// Each AddRow call passes a key followed by six translations in the order en, fr, it,
			// es, pl, pt. Texts may hold "\n" line breaks, which screens show as separate lines.
			AddRow("legal",			// the row identifier
			   "This is a fangame made by a fan for the fans, no commercial profit is made.\nThe rights from the Code Lyoko brand belong to their respective owners.",			//en
			   "Ce jeu est fait par un fan, pour les fans, aucun profit commercial n'en est fait.\nLes droits de la marque Code Lyoko appartiennent à leurs propriétaires respectifs.",			//fr
			   "Questo gioco è stato sviluppato da un fan e si rivolge a tutti gli altri fan, senza ricavarne alcun profitto economico.\nI diritti del marchio 'Code Lyoko' appartengono ai loro rispettivi proprietari.",			//it
			   "Este juego está hecho por un fan para fans, sin ningún beneficio comercial.\nLos derechos de propiedad de Código Lyoko pertenecen a sus respectivos dueños.",			//es
			   "Ta gra jest tworzona przez fanów dla fanów, jej tworzenie nie przynosi mi żadnych zysków.\nWszelkie prawa do marki Kod Lyoko należą do ich aktualnych posiadaczy.",			//pl
			   "Este é um jogo feito por um fã para fãs, sem fins lucrativos.\nOs direitos autorais de Code Lyoko pertencem aos seus respectivos donos."			//pt
			);
			// Keys are matched exactly and case-sensitively by GetRow, so callers must use the
			// spelling shown here.
			AddRow("decryptIncomplete",			// the row identifier
			   "decyphering not complete: use aelita in a way tower",			//en
			   "decryptage incomplet : utilise aelita dans une tour de passage",			//fr
			   "decodificazione fallita: Aelita deve essere in una torre con ripetitore",			//it
			   "desencriptación incompleto: utiliza a Aelita en una torre de paso",			//es
			   "deszyfrowanie nieukończone: użyj aelity w wieży przejścia",			//pl
			   "descodificação incompleta: utiliza a Aelita numa torre de passagem"			//pt
			);
			AddRow("clickToStart",			// the row identifier
			   "Click on the screen to start",			//en
			   "Cliquez sur l'écran pour commencer",			//fr
			   "Clicca sullo schermo per iniziare",			//it
			   "Haz clic en la pantalla para empezar",			//es
			   "Kliknij w ekran aby rozpocząć",			//pl
			   "Clica na tela para começar"			//pt
			);

			AddRow("configImpossible",			// the row identifier
			   "Terminal configuration unavailable: a procedure is already launched",			//en
			   "Configuration du terminal indisponible : une procédure est déjà en cours",			//fr
			   "Configurazione del terminale impossibile, una procedura è già stata avviata",			//it
			   "Configuración de la terminal no disponible: ya se ha inciado un proceso",			//es
			   "Nie można zmienić konfiguracji terminala: procedura została już rozpoczęta.",			//pl
			   "Configuração do Terminal indisponível: um processo já foi ativado"			//pt
			);
			AddRow("skidUndockingFailing",			// the row identifier
			   "Skidbladnir undocking failing",			//en
			   "Désarrimage du skid défaillant",			//fr
			   "Fallimento nell'operazione di disormeggio della Skid",			//it
			   "Falló el desanclaje del Skidbladnir",			//es
			   "Niepowodzenie rozłączenia Skidbladnira",			//pl
			   "A amarragem do Skidbladnir falhou"			//pt
			);
			AddRow("skidCannotUndockGarageNoLw",			// the row identifier
			   "Undocking from the garage can only be performed manually by a pilot",			//en
			   "Le désarrimage du garage ne peux être effectué que manuellement par un pilote",			//fr
			   "Lo sgancio dall'hangar può solo essere eseguito manualmente da un pilota",			//it
			   "Sólo se puede desanclar del garaje de forma manual, por un piloto",			//es
			   "Wydokowanie z garażu może zostać przeprowadzone tylko ręcznie przez pilota",			//pl
			   "A amarragem no hangar só pode ser feita manualmente por um piloto"			//pt
			);
			AddRow("cannotLeaveRkWithoutLg",			// the row identifier
			   "Cannot leave the Replika without lyokowarriors",			//en
			   "Impossible de quitter le Replika sans les Lyokoguerriers",			//fr
			   "Impossibile abbandonare la Replika senza i Guerrieri Lyoko",			//it
			   "Imposible abandonar la Replika sin todos los guerreros de lyoko",			//es
			   "Nie można opuścić repliki bez wojowników lyoko",			//pl
			   "Não é possível sair dá réplika sem os guerreiros de lyoko"			//pt
			);
			AddRow("lwWillBeLostOnLeavingReplika",			// the row identifier
			   "Skid is leaving Replika.\nImminent loss of Lyokowarriors left behind.",			//en
			   "Skid quittant le Replika.\nPerte imminente des Lyokoguerriers laissés derrière.",			//fr
			   "La Skid sta abbandonando la replika. Perdita imminente dei Guerrieri Lyoko rimasti indietro.",			//it
			   "El Skid está abandonando la Replika.\nPérdida inminente de los Guerreros de Lyoko abandonados en ella.",			//es
			   "Skid opuszcza Replikę.\nNieodwracalna utrata pozostawionych Wojowników Lyoko.",			//pl
			   "O Skid está a sair da Replika.\nPerda iminente dos Guerreiros de Lyoko deixados para trás."			//pt
			);
			AddRow("commandesintro",			// the row identifier
			   "Enter the commands in this window.",			//en
			   "Entrez les commandes dans cette fenêtre.",			//fr
			   "Inserisci i comandi in questa finestra.",			//it
			   "Introduce los comandos en esta ventana",			//es
			   "Wprowadzaj komendy w tym oknie.",			//pl
			   "Insere os comandos nesta janela"			//pt
			);
			
			AddRow("comAssembleImpoReduite",			// the row identifier
			   "Com cards attachement unavailable : some cards are reduced",			//en
			   "Accrochage indisponible: certaines cartes sont réduites",			//fr
			   "Ulteriore riduzione delle tessere di com. non disponibile: alcune schede sono già ridotte",			//it
			   "Bloqueo de tarjetas com no disponible: se han reducido algunas tarjetas",			//es
			   "Nie można złączyć kart komunikatora: niektóre karty są zminimalizowane",			//pl
			   "Anexo dos cartões de comunicação indisponível: alguns cartões foram reduzidos"			//pt
			);
			AddRow("fullscreenInventoryFeedback",			// the row identifier
			   "[CMD]: fullscreen",			//en
			   "[CMD]: plein écran",			//fr
			   "[CMD]: schermo intero",			//it
			   "[CMD]: pantalla completa",			//es
			   "[CMD]: pełny ekran",			//pl
			   "[CMD]: Ecrã inteiro"			//pt
			);
			AddRow("insertCircuit",			// the row identifier
			   "Insert Quantum Circuit Board",			//en
			   "Insérer Circuit Quantique",			//fr
			   "Inserire la Tavola del Circuito Quantico",			//it
			   "Insertar Placa De Circuitos Cuánticos",			//es
			   "Włóż Płytkę Obwodu Kwantowego",			//pl
			   "Inserir Placa De Circuito Quântico"			//pt
			);

			AddRow("insertCd",			// the row identifier
			   "Insert Cd",			//en
			   "Insérer Cd",			//fr
			   "Inserire il Cd",			//it
			   "Insertar Cd",			//es
			   "Włóż Płytę\u00A0cd",			//pl
			   "Inserir Cd"			//pt
			);
			AddRow("insertUsbKey",			// the row identifier
			   "Insert Usb Key",			//en
			   "Insérer Clef Usb",			//fr
			   "Inserire la Memoria Usb",			//it
			   "Insertar Almacenamiento Usb",			//es
			   "Włóż Pendrive",			//pl
			   "Inserir Pendrive"			//pt
			);
			AddRow("insertFloppyDisk",			// the row identifier
			   "Insert Floppy Disk",			//en
			   "Insérer Disquette",			//fr
			   "Inserire Il Disco",			//it
			   "Insertar Disquete",			//es
			   "Włóż Dyskietkę",			//pl
			   "Inserir Disquete"			//pt
			);
			// Some translations are empty strings; GetRow still returns the row, and the text
			// shown in those languages is whatever the caller does with an empty value.
			AddRow("insertChip",			// the row identifier
			   "Insert Chip",			//en
			   "Insérer Puce",			//fr
			   "",			//it
			   "Insertar Chip",			//es
			   "",			//pl
			   ""			//pt
			);
			AddRow("selectBookToRead",			// the row identifier
			   "Choose a book to read",			//en
			   "Choisissez un livre à lire",			//fr
			   "Scegli un libro da leggere",			//it
			   "Escoge un libro para leer",			//es
			   "Wybierz książkę do czytania",			//pl
			   "Escolhe um livro para ler"			//pt
			);
			AddRow("selectBookToStudy",			// the row identifier
			   "Choose a book to study",			//en
			   "Choisissez un livre à étudier",			//fr
			   "Scegli un libro da studiare",			//it
			   "Escoge un libro para estudiar",			//es
			   "Wybierz książkę\u00A0do nauki",			//pl
			   "Escolhe um livro para estudar"			//pt
			);
			AddRow("selectFdToWorkOn",			// the row identifier
			   "Choose a program to work on",			//en
			   "Choisissez un programme sur lequel travailler",			//fr
			   "Scegli un programma su cui lavorare",			//it
			   "Escoge un programa para trabajar en él",			//es
			   "Wybierz program, nad którym chcesz pracować",			//pl
			   "Escolhe um programa para trabalhar"			//pt
			);


			AddRow("gameSubName",			// the row identifier
			   "Simulated Fictional Interfaces of Code Lyoko",			//en
			   "Interfaces Fictionnelles Simulées de Code Lyoko",			//fr
			   "Interfaccia finzionale simulata di Code Lyoko",			//it
			   "Interfaces Ficticias Simuladas de Código Lyoko",			//es
			   "Symulowany Fikcyjny Interfejs Kod Lyoko",			//pl
			   "Interfaces Fictícias Simuladas de Code Lyoko"			//pt
			);
			// Bracketed tokens such as [PROGRAM], [X] and [Z] are kept as-is in every language;
			// callers replace them after lookup, so a token must be spelled the same in each
			// translation to be replaced.
			AddRow("indispoTourX",			// the row identifier
			   "Missing assignated tower on [PROGRAM]",			//en
			   "Manque tour assignée au [PROGRAM]",			//fr
			   "Torre designata assente nel [PROGRAM]",			//it
			   "Falta torre asignada en el [PROGRAM]",			//es
			   "Brak przypisanej wieży w [PROGRAM]",			//pl
			   "Não há uma torre não atribuída no [PROGRAM]"			//pt
			);
			// [X] and [Z] may sit in a different place in each language, so callers must replace
			// the tokens by name rather than by position.
			AddRow("softwareXAssignedtoZ",			// the row identifier
			   "[X] assigned to [Z]",			//en
			   "[X] assigné à [Z]",			//fr
			   "[X] assegnato a [Z]",			//it
			   "[X] asignado a [Z]",			//es
			   "[X] przypisano do [Z]",			//pl
			   "[X] ligado a [Z]"			//pt
			);
			AddRow("unknownTimeAssault",			// the row identifier
			   "unknown time before next assault",			//en
			   "temps inconnu avant le prochain assaut",			//fr
			   "tempo sconosciuto prima del prossimo assalto",			//it
			   "Tiempo antes del próximo ataque desconocido",			//es
			   "czas przed następnym atakiem nieznany",			//pl
			   "tempo antes do próximo ataque desconhecido"			//pt
			);
			AddRow("minimumTimeAssault",			// the row identifier
			   "minimum time before next assault",			//en
			   "temps minimum avant le prochain assaut",			//fr
			   "tempo minimo prima del prossimo assalto",			//it
			   "Tiempo mínimo antes del próximo ataque",			//es
			   "minimalny czas przed następnym atakiem",			//pl
			   "tempo mínimo antes do próximo ataque"			//pt
			);
			AddRow("anyTimeAssault",			// the row identifier
			   "assault can happen at any time",			//en
			   "un assaut peut arriver à tout moment",			//fr
			   "potrebbe verificarsi un assalto in qualsiasi momento",			//it
			   "Puede haber un ataque en cualquier momento",			//es
			   "atak może nastąpić w każdym momencie",			//pl
			   "um ataque pode ocorrer a qualquer momento"			//pt
			);
			AddRow("shutdownProcessFenlerenError",			// the row identifier
			   "a sub system is being executed",			//en
			   "un sous système est en cours d'execution",			//fr
			   "un sottosistema è in esecuzione",			//it
			   "un subsistema está en ejecución",			//es
			   "podsystem w trakcie wykonywania",			//pl
			   "um sub sistema está em execução"			//pt
			);
			AddRow("stopFenlerenError",			// the row identifier
			   "sub system not responding",			//en
			   "pas de réponse du sous système",			//fr
			   "il sottosistema non risponde",			//it
			   "el subsistema no responde",			//es
			   "podsystem nie odpowiada",			//pl
			   "sub sistema não respondendo"			//pt
			);
			AddRow("adrift",			// the row identifier
			   "adrift - losing signal in:",			//en
			   "dérive - perte du signal dans:",			//fr
			   "alla deriva - perdendo il segnale in:",			//it
			   "a la deriva - perdiendo señal en:",			//es
			   "dryf - utrata sygnału za:",			//pl
			   "à deriva - perdendo o sinal em:"			//pt
			);
			AddRow("signalLost",			// the row identifier
			   "signal scrambled",			//en
			   "signal brouillé",			//fr
			   "segnale danneggiato",			//it
			   "señal dañada",			//es
			   "sygnał zakłócony",			//pl
			   "sinal embaralhado"			//pt
			);
			AddRow("reconDataRequired",			// the row identifier
			   "recon data required",			//en
			   "données de reconnaissance requises",			//fr
			   "dati di riconoscimento richiesti",			//it
			   "necesarios datos de reconocimiento",			//es
			   "wymagane dane rekonesansu",			//pl
			   "necessário dados de reconhecimento"			//pt
			);
			AddRow("reconDataAcquired",			// the row identifier
			   "recon data acquired",			//en
			   "données de reconnaissance acquises",			//fr
			   "dati di riconoscimento acquisiti",			//it
			   "obtenidos datos de reconocimiento",			//es
			   "zdobyto dane rekonesansu",			//pl
			   "dados de reconhecimento adquiridos"			//pt
			);
			AddRow("needsPilotTransfer",			// the row identifier
			   "Skidbladnir cockpit empty\nNavskid pilot available\nTransfer the pilot to the cockpit",			//en
			   "Cockpit du skidbladnir vide\nPilote de navskid disponible\nTransférez le pilote dans le cockpit",			//fr
			   "Cabina della Skidbladnir vuota\nPilota della Navskid disponibile\nTrasferisci il pilota nella cabina",			//it
			   "Cabina de Skidbladnir vacía\nPiloto en Navskid disponible\nTransfiere el piloto a la cabina",			//es
			   "Kokpit Skidbladnira pusty\nPilot Navskida dostępny\nPrzenieś pilota do kokpitu",			//pl
			   "Cockpit do Skidbladnir vazio\nPiloto de Navskid disponível\nTransferir piloto para a cabine"			//pt
			);
			AddRow("needsNavskidPilotDevirt",			// the row identifier
			   "Skidbladnir cockpit empty\nAutopilot cannot be activated while navskids are still occupied.\nDevirt navskids pilots left",			//en
			   "Cockpit du skidbladnir vide\nAutopilote ne pouvant être activé en présence de navskids occupés\nDévirtualisez les pilotes de navskids restants",			//fr
			   "Cabina della Skidbladnir vuota\nL'autopilota non può essere attivato mentre le Navskid sono ancora occupate\nDevirtualizza i piloti delle Navskid rimasti",			//it
			   "Cabina del Skidbladnir vacía\nNo se puede activar el piloto automático si los Navskids están ocupados.\nDesvirtualiza los pilotos de Navskids.",			//es
			   "Kokpit Skidbladnira pusty\nAutopilot nie może być\u00A0aktywowany, jeżeli navskidy są zajęte.\nZdewirtualizuj pozostałych pilotów navskidów.",			//pl
			   "Cockpit do Skidbladnir vazia\nPiloto automático não pode ser ativado enquanto os navskids ainda estão ocupados.\nDesvirt. os pilotos de navskid restantes"			//pt
			);
			AddRow("autopilotUnavailable",			// the row identifier
			   "emergency autopilot unavailable",			//en
			   "autopilotage d'urgence indisponible",			//fr
			   "Pilota automatico di emergenza non disponibile",			//it
			   "Piloto automático de emergencia no disponible",			//es
			   "awaryjny autopilot niedostępny",			//pl
			   "piloto automático de emergência indisponível"			//pt
			);
			AddRow("pilotsMustBeDifferent",			// the row identifier
			   "Pilots of navskids & skid must be different.",			//en
			   "Les pilotes des navskids et du skid doivent être différents.",			//fr
			   "I piloti delle Navskid & della Skid devono essere differenti.",			//it
			   "Los pilotos de los Navskids y del Skid deben ser diferentes.",			//es
			   "Piloci navskidów i skida muszą być różni.",			//pl
			   "Pilotos de navskids & skid devem ser diferentes."			//pt
			);
			AddRow("pilotNeededForSkidbladnir",			// the row identifier
			   "A pilot is needed for the skidbladnir",			//en
			   "Un pilote est nécessaire pour le skidbladnir",			//fr
			   "È necessario un pilota per la Skidbladnir",			//it
			   "Se necesita un piloto para el Skidbladnir",			//es
			   "Skidbladnir wymaga wybrania pilota",			//pl
			   "Um piloto é necessário para o skidbladnir"			//pt
			);

			AddRow("skidNeedsGarageDockBeforeUse",			// the row identifier
			   "The skidbladnir must be docked back to the garage to be used again.",			//en
			   "Le skidbladnir doit être rentré au garage avant de pouvoir être réutilisé",			//fr
			   "La Skidbladnir dev'essere attracata nell'hangar prima di poter essere utilizzata di nuovo",			//it
			   "El Skidbladnir necesita anclarse al garaje antes de volverse a usar",			//es
			   "Skidbladnir musi zostać zadokowany z powrotem w garażu, aby mógł być ponownie użyty.",			//pl
			   "O skidbadnir deve estar amarrado na garagem para ser usado novamente"			//pt
			);
			AddRow("pupitreScBootNeeded",			// the row identifier
			   "start-up of the supercomputer interface required",			//en
			   "démarrage de l'interface du supercalculateur nécessaire",			//fr
			   "avvio dell'interfaccia del supercomputer necessaria",			//it
			   "arranque de la interfaz del superordenador necesario",			//es
			   "wymagane uruchomienie interfejsu superkomputera",			//pl
			   "arranque da interface do supercomputador necessário"			//pt
			);
			AddRow("lwInTransporter",			// the row identifier
			   "LyokoWarrior in the transporter",			//en
			   "Lyokoguerrier dans le transporteur",			//fr
			   "guerriero lyoko nel trasportatore",			//it
			   "Guerrero de Lyoko en el transportador",			//es
			   "Wojownik Lyoko w transporterze",			//pl
			   "Guerreiro de Lyoko no transportador"			//pt
			);
			AddRow("connexionLyokoNeeded",			// the row identifier
			   "lyoko connection required",			//en
			   "connexion lyoko nécessaire",			//fr
			   "connessione a lyoko necessaria",			//it
			   "conex. lyoko necesaria",			//es
			   "wymagane połączenie z Lyoko",			//pl
			   "conexão com lyoko necessária"			//pt
			);
			AddRow("loadingInProgress",			// the row identifier
			   "loading in progress",			//en
			   "chargement en cours",			//fr
			   "caricamento in corso",			//it
			   "carga en curso",			//es
			   "ładowanie w toku",			//pl
			   "carregamento em progresso"			//pt
			);
			AddRow("sector5anomaly",			// the row identifier
			   "anomalies detected in sector 5",			//en
			   "anomalies détectées dans le cinquième territoire",			//fr
			   "rilevate anomalie nel settore 5",			//it
			   "anomalías detectadas en el Sector 5",			//es
			   "wykryto anomalie w sektorze 5",			//pl
			   "anomalias detectadas no setor 5"			//pt
			);
			AddRow("coreIsUnderAttack",			// the row identifier
			   "the core is under attack",			//en
			   "le coeur est attaqué",			//fr
			   "il nucleo è sotto attacco",			//it
			   "el núcleo está siendo atacado",			//es
			   "rdzeń jest atakowany",			//pl
			   "o núcleo está sob ataque"			//pt
			);
			AddRow("coreContainsMonsters",			// the row identifier
			   "monsters detected in core room",			//en
			   "monstres détectés dans la salle du coeur",			//fr
			   "rilevati mostri nella stanza del nucleo",			//it
			   "monstruos detectados en la sala del núcleo",			//es
			   "wykryto potwory w komorze rdzenia",			//pl
			   "monstros detectados na sala do núcleo"			//pt
			);
			AddRow("selectionAutoForEBQ",			// the row identifier
			   "selection is automatic for energise-in",			//en
			   "la selection est automatique pour l'embarquement",			//fr
			   "selezione per l'imbarco: automatica",			//it
			   "la selección es automática para el embarque",			//es
			   "wybór jest automatyczny dla przeniesienia na pokład",			//pl
			   "a seleção é automática para embarque"			//pt
			);
			// The English text ends with a trailing space after the token while the others do not;
			// the stored strings are used exactly as written.
			AddRow("selectXForSkTrans",			// the row identifier
			   "skid transfer - selection: [X] ",			//en
			   "transfert skid - selection : [X]",			//fr
			   "trasferimento skid - selezione: [X]",			//it
			   "transferencia skid - selección: [X]",			//es
			   "transfer skida - wybór: [X]",			//pl
			   "transferência skid - seleção: [X]"			//pt
			);
			AddRow("deselectXForSkTrans",			// the row identifier
			   "skid transfer - deselection: [X]",			//en
			   "transfert skid - deselection : [X]",			//fr
			   "trasferimento skid - deselezione: [X]",			//it
			   "transferencia skid - deselección: [X]",			//es
			   "transfer skida - anuluj wybór: [X]",			//pl
			   "transferência skid- desseleção: [X]"			//pt
			);
			AddRow("vBuildIsOpen",			// the row identifier
			   "virtual builder is opened",			//en
			   "le constructeur virtuel est ouvert",			//fr
			   "Il costruttore virtuale è aperto",			//it
			   "el constructor virtual está abierto",			//es
			   "wirtualny konstruktor jest otwarty",			//pl
			   "o construtor virtual está aberto"			//pt
			);
			AddRow("XLaunched",			// the row identifier
			   "[X] launched",			//en
			   "[X] lançé",			//fr
			   "[X] lanciato",			//it
			   "[X] lanzado",			//es
			   "uruchomiono [X]",			//pl
			   "[X] lançado"			//pt
			);
			AddRow("hyperscanLaunch",			// the row identifier
			   "full hyperscan launched",			//en
			   "hyperscan complet lançé",			//fr
			   "Hyperscanner completo lanciato ",			//it
			   "Hiperescáner completo lanzado",			//es
			   "uruchomiono pełen hiperskan",			//pl
			   "hyperscanner completo iniciado"			//pt
			);
			AddRow("hyperscanLaunchSpecific",			// the row identifier
			   "specific hyperscan launched",			//en
			   "hyperscan spécifique lançé",			//fr
			   "Hyperscanner specifico lanciato",			//it
			   "Hiperescáner específico lanzado",			//es
			   "uruchomiono wybrany hiperskan",			//pl
			   "hyperscanner específico iniciado"			//pt
			);
			AddRow("hyperscanSetToGlobal",			// the row identifier
			   "hyperscan set to global mode",			//en
			   "hyperscan défini sur le mode global",			//fr
			   "Hyperscanner impostato sulla modalità globale",			//it
			   "hiperescáner establecido en modo global",			//es
			   "hiperskan przełączony na tryb globalny",			//pl
			   "hyperscanner configurado para modo global"			//pt
			);
			AddRow("hyperscanSetToSpecific",			// the row identifier
			   "hyperscan set to : [CONTINENT_NAME]",			//en
			   "hyperscan défini sur: [CONTINENT_NAME]",			//fr
			   "Hyperscanner impostato su: [CONTINENT_NAME]",			//it
			   "hiperescáner establecido en: [CONTINENT_NAME]",			//es
			   "hiperskan ustawiony na: [CONTINENT_NAME]",			//pl
			   "hyperscanner configurado para: [CONTINENT_NAME]"			//pt
			);
			AddRow("supersonarSetToX",			// the row identifier
			   "supersonar set to : [X]",			//en
			   "supersonar défini sur: [X]",			//fr
			   "supersonar impostato su : [X]",			//it
			   "supersónar establecido en: [X]",			//es
			   "supersonar ustawiony na: [X]",			//pl
			   "supersonar definido em: [X]"			//pt
			);
			AddRow("bloqueEntreMonde",			// the row identifier
			   "locked between two worlds, more memory needed",			//en
			   "bloqué.e entre les mondes, mémoire supplémentaire requise",			//fr
			   "bloccato/a tra i due mondi: richiesta maggiore energia della memoria",			//it
			   "atrapado entre dos mundos - se necesita más memoria",			//es
			   "zablokowano pomiędzy światami, wymagane jest więcej pamięci",			//pl
			   "preso entre dois mundos, necessária mais memória"			//pt
			);
			AddRow("virtWithIssues",			// the row identifier
			   "virtualization made too soon - regeneration incomplete",			//en
			   "virtualisation effectuée trop tôt - régénération incomplète",			//fr
			   "virtualizzazione effettuata troppo presto - rigenerazione incompleta",			//it
			   "virtualización realizada demasiado pronto - regeneración incompleta",			//es
			   "wirtualizacja wykonana zbyt wcześnie - nie ukończono regeneracji",			//pl
			   "virtualização feita demasiado cedo - regeneração incompleta"			//pt
			);
			AddRow("impoDiffvirtInProgress",			// the row identifier
			   "unavailable: differed virt is being executed",			//en
			   "indisponible: virtualisation différée en cours d'exécution",			//fr
			   "non disponibile: virt. differita in corso",			//it
			   "no disponible: virtualización diferida en curso",			//es
			   "niedostępne: opóźniona wirtualizacja w toku",			//pl
			   "Indisponível: auto virtualização em execução"			//pt
			);
			AddRow("impoScanInProgress",			// the row identifier
			   "unavailable: scan is being executed",			//en
			   "indisponible: scan en cours d'exécution",			//fr
			   "non disponibile: scan. in esecuzione",			//it
			   "no disponible: escaneo en curso",			//es
			   "niedostępne: wykonywany jest skan",			//pl
			   "Indisponível: escaneamento em execução"			//pt
			);
			AddRow("impoRevirtInProgress",			// the row identifier
			   "unavailable: revirt is being executed",			//en
			   "indisponible: revirt en cours d'exécution",			//fr
			   "non disponibile: revirt. in esecuzione",			//it
			   "no disponible: revirtualización en curso",			//es
			   "niedostępne: wykonywana jest rewirt.",			//pl
			   "Indisponível: revirt. em execução"			//pt
			);
			AddRow("impoVirtInProgress",			// the row identifier
			   "unavailable: virt is being executed",			//en
			   "indisponible: virt en cours d'exécution",			//fr
			   "non disponibile: virt. in esecuzione",			//it
			   "no disponible: virtualización en curso",			//es
			   "niedostępne: wykonywana jest wirt.",			//pl
			   "indisponível: virt em execução"			//pt
			);
			AddRow("createBugReport",			// the row identifier
			   "create bug report",			//en
			   "creer un rapport de bugs",			//fr
			   "Crea una segnalazione per un bug",			//it
			   "crear informe de bugs",			//es
			   "utwórz raport błędów",			//pl
			   "criar reporte de bug"			//pt
			);
			AddRow("submittingBugReport",			// the row identifier
			   "submitting bug report...",			//en
			   "envoi du rapport de bugs...",			//fr
			   "Inviando la tua segnalazione...",			//it
			   "enviando el informe...",			//es
			   "wysyłanie raportu błędów...",			//pl
			   "enviando o reporte de bug..."			//pt
			);
			AddRow("bugReportSent",			// the row identifier
			   "bug report submitted!",			//en
			   "rapport de bugs envoyé!",			//fr
			   "Segnalazione inviata!",			//it
			   "¡Informe de bugs enviado!",			//es
			   "raport błędów wysłany!",			//pl
			   "reporte de bug enviado!"			//pt
			);
			AddRow("bugReportWarning",			// the row identifier
			   "Please check that your bug isn't already listed in the next version CHANGELOG before submitting it.\nThanks for your understanding.",			//en
			   "N'hésitez pas à vérifier que votre bug n'est pas déjà listé dans le CHANGELOG avant de l'envoyer.\nMerci pour votre compréhension.",			//fr
			   "Per favore, assicurati che il bug in questione non sia già nella lista del CHANGELOG prima di inviarlo.\nGrazie per la tua comprensione!",			//it
			   "Por favor comprueba que tu bug no ha sido ya añadido al CHANGELOG de la siguiente versión antes de continuar con el informe.\nGracias por tu comprensión.",			//es
			   "Sprawdź, czy błąd nie jest już\u00A0obecny w CHANGELOGU następnej wersji, przez jego zgłoszeniem.\nDzięki za zrozumienie.",			//pl
			   "Por favor, verifica se o teu bug já foi assinalado no CHANGELOG da próxima versão antes de enviá-lo.\nObrigado pela compreensão."			//pt
			);
			AddRow("syntaxNotRecognized",			// the row identifier
			   "syntax not found",			//en
			   "syntaxe non trouvée",			//fr
			   "sintassi non trovata",			//it
			   "sintaxis no encontrada",			//es
			   "nie znaleziono składni",			//pl
			   "sintaxe não encontrada"			//pt
			);
			AddRow("codeBlockTypeNotRecognized",			// the row identifier
			   "block of code type not found",			//en
			   "type de bloc code non trouvé",			//fr
			   "tipo di blocco di codice non trovato",			//it
			   "tipo de bloque de código no encontrado",			//es
			   "nie znaleziono typu kodu bloku",			//pl
			   "bloco de tipo de código não encontrado"			//pt
			);
			AddRow("blockNumTooHigh",			// the row identifier
			   "block number is too high",			//en
			   "numéro de bloc trop élevé",			//fr
			   "il numero del blocco è troppo alto",			//it
			   "número de bloque de código demasiado alto",			//es
			   "numer bloku jest za wysoki",			//pl
			   "o número de blocos é demasiado elevado"			//pt
			);
			AddRow("blockNumTooLow",			// the row identifier
			   "block number is too low",			//en
			   "numéro de bloc trop bas",			//fr
			   "il numero del blocco è troppo basso",			//it
			   "número de bloque de código demasiado bajo",			//es
			   "numer bloku jest za niski",			//pl
			   "o número de blocos é demasiado baixo"			//pt
			);
			AddRow("skidbladnirNeedsToBeCreatedInSameTime",			// the row identifier
			   "skidbladnir must be built in the same time",			//en
			   "le skidbladnir doit être construit en même temps",			//fr
			   "La Skidbladnir dev'essere costruita nello stesso tempo",			//it
			   "el Skidbladnir ha de ser creado en la misma línea temporal",			//es
			   "skidbladnir musi zostać stworzony w tym samym czasie",			//pl
			   "O Skidbladnir deve ser construído ao mesmo tempo"			//pt
			);
			AddRow("carthageNeedsToBeCreatedInSameTime",			// the row identifier
			   "5th sector must be  built in the same time",			//en
			   "le 5e territoire doit être construit en même temps",			//fr
			   "Il settore 5 dev'essere creato nello stesso tempo",			//it
			   "el Sector 5 ha de ser creado en la misma línea temporal",			//es
			   "sektor 5. musi zostać stworzony w tym samym czasie",			//pl
			   "O Setor 5 deve ser criado ao mesmo tempo"			//pt
			);
			AddRow("carthageNeedsToBeCreatedBefore",			// the row identifier
			   "5th sector must be built beforehand",			//en
			   "le 5e territoire doit être préalablement construit",			//fr
			   "Il settore 5 dev'essere costruito in primo luogo",			//it
			   "el Sector 5 ha de ser creado con anterioridad",			//es
			   "sektor 5. musi zostać wcześniej stworzony",			//pl
			   "O Setor 5 deve ser criado antes"			//pt
			);
			AddRow("missingBuildCommands",			// the row identifier
			   "missing build commands",			//en
			   "commandes de construction manquantes",			//fr
			   "Comandi di costruzione mancanti",			//it
			   "faltan comandos de construcción",			//es
			   "brakujące komendy budowy",			//pl
			   "Faltam comandos de construção"			//pt
			);
			AddRow("missingNavskids",			// the row identifier
			   "missing navskids",			//en
			   "navskids manquants",			//fr
			   "navskids mancanti",			//it
			   "faltan los Navskids",			//es
			   "brakujące navskidy",			//pl
			   "faltam navskids"			//pt
			);
			AddRow("mustBeCreatedSeparately",			// the row identifier
			   "must be created separately",			//en
			   "doit être créé séparément",			//fr
			   "deve essere creato separatamente",			//it
			   "ha de ser creado por separado",			//es
			   "musi zostać stworzone oddzielnie",			//pl
			   "deve ser criado separadamente"			//pt
			);
			AddRow("addingBuildCommand",			// the row identifier
			   "adding build command",			//en
			   "ajout de commande de construction",			//fr
			   "aggiungendo comando di costruzione...",			//it
			   "añadiendo comando de construcción",			//es
			   "dodawanie komend budowy",			//pl
			   "adicionando comando de construção"			//pt
			);
			AddRow("simNotPerformed",			// the row identifier
			   "successful simulation must be performed beforehand",			//en
			   "une simulation réussie doit d'abord être effectuée",			//fr
			   "Deve essere eseguita innanzitutto una simulazione con esito affermativo",			//it
			   "simulación exitosa necesaria previamente",			//es
			   "musi zostać wcześniej przeprowadzona pomyślna symulacja",			//pl
			   "A simulação bem sucedida deve ser executada antes"			//pt
			);
			AddRow("skidCannotBeLocated",			// the row identifier
			   "the skidbladnir cannot be located",			//en
			   "le skidbladnir ne peut être localisé",			//fr
			   "La Skidbladnir non può essere localizzata",			//it
			   "no se puede localizar el Skidbladnir",			//es
			   "nie można zlokalizować skidbladnira",			//pl
			   "O skidbladnir não pode ser localizado"			//pt
			);

			AddRow("noModeWithoutSkid",			// the row identifier
			   "mode cannot be used without skidbladnir",			//en
			   "le mode n'est pas utilisable sans skidbladnir",			//fr
			   "modalità non disponibile senza la Skidbladnir",			//it
			   "modo no disponible sin el Skidbladnir",			//es
			   "tryb nie może zostać\u00A0użyty bez skidbladnira",			//pl
			   "modo indisponível sem o Skidbladnir"			//pt
			);
			AddRow("skidNotReady",			// the row identifier
			   "skidbladnir isn't ready",			//en
			   "le skidbladnir n'est pas prêt",			//fr
			   "La Skidbladnir non è pronta",			//it
			   "el Skidbladnir no está listo",			//es
			   "skidbladnir nie jest gotowy",			//pl
			   "O Skidbladnir não está pronto"			//pt
			);
			AddRow("buildParametersRestored",			// the row identifier
			   "build parameters restored",			//en
			   "paramètres de build restaurés",			//fr
			   "Parametri di costruzione ripristinati",			//it
			   "parámetros de construcción reestablecidos",			//es
			   "parametry budowy przywrócone",			//pl
			   "parâmetros de construção restaurados"			//pt
			);
			AddRow("buildParametersNotFound",			// the row identifier
			   "build parameters not found",			//en
			   "aucun paramètre de build trouvé",			//fr
			   "Parametri di costruzione non trovati",			//it
			   "parámetros de construcción no encontrados",			//es
			   "nie znaleziono parametrów budowy",			//pl
			   "parâmetros de construção não encontrados"			//pt
			);
			AddRow("buildParametersSaved",			// the row identifier
			   "build parameters saved",			//en
			   "paramètres de build sauvegardés",			//fr
			   "Parametri di costruzione salvati",			//it
			   "parámetros de construcción guardados",			//es
			   "parametry budowy zapisane",			//pl
			   "parâmetros de construção salvos"			//pt
			);
			AddRow("cannotBeCreatedWithMaze",			// the row identifier
			   "cannot be created in the same time as the 5th sector maze",			//en
			   "ne peut pas être créé en même temps que le labyrinthe du 5e territoire",			//fr
			   "Non può essere creato nello stesso tempo del labirinto del settore 5",			//it
			   "no puede ser creado a la vez que el laberinto del Sector 5",			//es
			   "nie może zostać stworzone jednocześnie z labiryntem w sektorze 5.",			//pl
			   "Não pode ser criado ao mesmo tempo que o labirinto do Setor 5"			//pt
			);
			AddRow("waitingForCompilationConfirm",			// the row identifier
			   "waiting for compiling confirmation",			//en
			   "en attente pour une confirmation de la compilation",			//fr
			   "In attesa per la conferma di compilazione",			//it
			   "esperando confirmación de compilación",			//es
			   "oczekiwanie na potwierdzenie kompilacji",			//pl
			   "espere pela confirmação de compilação"			//pt
			);
			AddRow("towerActivatedByXDetected",			// the row identifier
			   "tower activated by [X] detected",			//en
			   "tour activée par [X] détectée",			//fr
			   "Torre attivata da [X] rilevata",			//it
			   "torre activada por [X] detectada",			//es
			   "wykryto wieżę aktywowaną\u00A0przez [X]",			//pl
			   "torre ativada por [X] detectada"			//pt
			);
			AddRow("towerNeutralDetected",			// the row identifier
			   "neutral tower detected",			//en
			   "tour neutre localisée",			//fr
			   "Torre neutrale rilevata",			//it
			   "torre neutral detectada",			//es
			   "wykryto neutralną wieżę",			//pl
			   "torre neutra não reconhecida"			//pt
			);
			AddRow("isNotUsingWayTower",			// the row identifier
			   "way tower not recognized",			//en
			   "tour de passage non reconnue",			//fr
			   "Torre con ripetitore non riconosciuta",			//it
			   "torre de paso no reconocida",			//es
			   "wieża przejścia nie rozpoznana",			//pl
			   "torre de passagem não reconhecida"			//pt
			);
			AddRow("isNotUsingNeutralTower",			// the row identifier
			   "neutral tower not recognized",			//en
			   "way tower not recognized",			//fr
			   "Torre neutrale non riconosciuta",			//it
			   "torre neutra no reconocida",			//es
			   "neutralna wieża nie rozpoznana",			//pl
			   "torre neutra não reconhecida"			//pt
			);

			AddRow("isNotUsingSurfaceTower",			// the row identifier
			   "surface tower not recognized",			//en
			   "tour de surface non reconnue",			//fr
			   "Superficie della torre non riconosciuta",			//it
			   "torre superficial no reconocida",			//es
			   "wieża powierzchniowa nie rozpoznana",			//pl
			   "torre superficial não reconhecida"			//pt
			);
			AddRow("towerIsntAvailable",			// the row identifier
			   "tower isn't available",			//en
			   "tour non disponible",			//fr
			   "La torre non è disponibile",			//it
			   "torre no disponible",			//es
			   "wieża nie jest dostępna",			//pl
			   "torre indisponível"			//pt
			);
			AddRow("combinedTowerModeEngaged",			// the row identifier
			   "combined tower activation mode engaged",			//en
			   "mode d'activation combiné de tours engagé",			//fr
			   "Modalità di attivazione combinata della torre attivata",			//it
			   "modo de activación combinada de torres activado",			//es
			   "tryb łączonej aktywacji wież włączony",			//pl
			   "modo de ativação combinada de torres ativado"			//pt
			);
			AddRow("combinedTowerDisengaged",			// the row identifier
			   "simultaneous tower activation mode disengaged",			//en
			   "mode d'activation combiné de tours engagé",			//fr
			   "Modalità di attivazione simultanea della torre disattivata",			//it
			   "activación simultánea de torres desactivada",			//es
			   "tryb jednoczesnej aktywacji wież wyłączony",			//pl
			   "modo de ativação simultânea de torres desativado"			//pt
			);
			AddRow("separatedTowerModeEngaged",			// the row identifier
			   "separated tower activation mode engaged",			//en
			   "mode d'activation séparé de tours engagé",			//fr
			   "Modalità di attivazione separata della torre attivata",			//it
			   "modo de activación individual de torre activado",			//es
			   "tryb oddzielnej aktywacji wież włączony",			//pl
			   "modo de ativação de torres separadas ativado"			//pt
			);
			AddRow("separatedTowerDisengaged",			// the row identifier
			   "separated tower activation mode disengaged",			//en
			   "mode d'activation séparé de tours engagé",			//fr
			   "Modalità di attivazione separata della torre disattivata",			//it
			   "modo de activación individual de torre desactivado",			//es
			   "tryb oddzielnej aktywacji wież wyłączony",			//pl
			   "modo de ativação de torres separadas desativado"			//pt
			);
			AddRow("combineTowerModeToSkid",			// the row identifier
			   "combined tower activation targetting: skidbladnir",			//en
			   "activation combinée de tours ciblée sur: skidbladnir",			//fr
			   "Obiettivo per l'attivazione combinata della torre: Skidbladnir",			//it
			   "objetivo de activación combinada de torres: Skidbladnir",			//es
			   "łączona aktywacja wież skierowana do: skidbladnir",			//pl
			   "ativação de torres combinadas direcionada para: skidbladnir"			//pt
			);
			AddRow("combineTowerModeToNone",			// the row identifier
			   "combined tower activation targetting: none",			//en
			   "activation combinée de tours ciblée sur: none",			//fr
			   "Obiettivo per l'attivazione combinata della torre: nessuno",			//it
			   "objetivo de activación combinada de torres: ninguno",			//es
			   "łączona aktywacja wież skierowana do: brak",			//pl
			   "ativação de torres combinadas direcionada para: nenhum"			//pt
			);
			AddRow("errorOnCombinedActivation",			// the row identifier
			   "error while activating combined towers",			//en
			   "erreur lors de l'activation combinée de tours",			//fr
			   "Errore durante l'attivazione combinata delle torri",			//it
			   "error al activar torres combinadas",			//es
			   "błąd w trakcie łączonej aktywacji wież",			//pl
			   "erro ao ativar torres combinadas"			//pt
			);
			AddRow("missingTargetOnCombineActivation",			// the row identifier
			   "missing target while activating combined towers",			//en
			   "cible manquante pour l'activation combinée de tours",			//fr
			   "Obiettivo assente durante l'attivazione delle torri combinate",			//it
			   "falta objetivo para activación combinada de torres",			//es
			   "brak wskazanego celu podczas połączonej aktywacji wież",			//pl
			   "alvo em falta para a ativação combinada de torres"			//pt
			);
			AddRow("skidWaitForEnergyInput",			// the row identifier
			   "skidbladnir is on hold for combined activated tower raw computing power reception",			//en
			   "le skidbladnir est en attente d'une reception de puissance de calcul de tours combinées",			//fr
			   "La Skidbladnir è in attesa per la ricezione della potenza di calcolo per l'attivazione combinata della torre",			//it
			   "el Skidbladnir está pendiente de redistribución de energía",			//es
			   "skidbladnir oczekuje na odbiór połączonej mocy obliczeniowej aktywowanych wież",			//pl
			   "O Skidbladnir está há espera de poder computacional das torres ativadas combinadas."			//pt
			);
			AddRow("skidHasNoPreviousDockedTower",			// the row identifier
			   "skidbladnir hasn't any previous docked tower registered",			//en
			   "le skidbladnir n'a pas de tour d'arrimage précédente enregistrée",			//fr
			   "La Skidbladnir non è ormeggiata a nessuna torre precedentemente registrata",			//it
			   "el Skidbladnir no tiene ninguna torre de anclaje previamente registrada",			//es
			   "skidbladnir nie ma zarejestrowanej żadnej poprzedniej wieży do dokowania",			//pl
			   "O Skidbladnir não possui nenhuma torre amarrada registrada anteriormente"			//pt
			);
			AddRow("cannotFoundTargetX",			// the row identifier
			   "target '[X]' cannot be found",			//en
			   "la cible '[X]' est introuvable",			//fr
			   "l'obiettivo '[X]' non può essere trovato",			//it
			   "el objetivo '[X]' no se puede encontrar",			//es
			   "cel '[X]' nie może zostać znaleziony",			//pl
			   "alvo '[X]' não pode ser encontrado"			//pt
			);
			AddRow("targetXisntOverGround",			// the row identifier
			   "target '[X]' isn't over ground terrain",			//en
			   "la cible '[X]' n'est pas au dessus d'un sol",			//fr
			   "l'obiettivo '[X]' non si trova sul terreno",			//it
			   "el objetivo '[X]' no está sobre el suelo",			//es
			   "cel '[X]' nie znajduje się na powierzchni terenu",			//pl
			   "alvo '[X]' não está em terra firme"			//pt
			);
			AddRow("targetXisntDockedTower",			// the row identifier
			   "target '[X]' isn't docked to a tower",			//en
			   "la cible '[X]' n'est pas amarrée à une tour",			//fr
			   "l'obiettivo '[X]' non è ormeggiato a una torre",			//it
			   "el objetivo '[X]' no está anclado a ninguna torre",			//es
			   "cel '[X]' nie jest zadokowany do wieży",			//pl
			   "alvo '[X]' não está amarrado à uma torre"			//pt
			);
			AddRow("shuttingSoloTower",			// the row identifier
			   "shutting down energy transmission for solo tower",			//en
			   "desactivation de transmission d'énergie pour tour solo",			//fr
			   "interruzione della trasmissione di energia per l'unica torre",			//it
			   "desconectando la transmisión de energía para una sola torre",			//es
			   "wyłączanie transmisji energii dla pojedynczej wieży",			//pl
			   "Desconectando a transmissão de energia para torre única"			//pt
			);
			AddRow("shuttingCombinedTower",			// the row identifier
			   "shutting down energy transmission for combined tower",			//en
			   "desactivation de transmission d'énergie pour tour combinée",			//fr
			   "interruzione della trasmissione di energia per le torri combinate",			//it
			   "desconectando la transmisión de energía para torres combinadas",			//es
			   "wyłączanie transmisji energii dla połączonej wieży",			//pl
			   "Desconectando a transmissão de energia para torres combinadas"			//pt
			);
			AddRow("noEnoughCombinedTowers",			// the row identifier
			   "not enough combined tower activated",			//en
			   "pas assez de tours combinées actives",			//fr
			   "non sono state attivate abbastanza torri combinate",			//it
			   "no hay suficientes torres combinadas activadas",			//es
			   "aktywowano za mało połączonych wież",			//pl
			   "Torres ativadas combinadas insuficientes"			//pt
			);
			AddRow("garageContainsMonsters",			// the row identifier
			   "monsters detected in garage skid",			//en
			   "monstres détectés dans le garage skid",			//fr
			   "rilevati mostri nell'hangar della skid",			//it
			   "monstruos detectados en el Hangar del Skid",			//es
			   "wykryto potwory w garażu skida",			//pl
			   "Monstros detectados no Hangar do Skid"			//pt
			);
			AddRow("transitionActionInProgress",			// the row identifier
			   "an action of link window is in progress",			//en
			   "une action de la fenêtre de transition est en cours",			//fr
			   "un'azione della finestra di transizione è in corso",			//it
			   "una acción de la ventana de enlace está en curso",			//es
			   "operacja w oknie połączenia jest w toku",			//pl
			   "uma ação na janela de link está em progresso"			//pt
			);
			AddRow("skidIsUnderAttack",			// the row identifier
			   "the skidbladnir is under attack",			//en
			   "le skidbladnir est attaqué",			//fr
			   "la skidbladnir è sotto attacco",			//it
			   "el Skidbladnir está siendo atacado",			//es
			   "skidbladnir jest atakowany",			//pl
			   "O Skidbladnir está sob ataque"			//pt
			);
			AddRow("xanaLwInteractingWithTower",			// the row identifier
			   "A xanatified lyokowarrior is interacting with a tower",			//en
			   "Un lyokoguerrier xanatifié est en cours d'interaction avec une tour",			//fr
			   "un guerriero lyoko xanificato è in procinto di interagire con una torre",			//it
			   "Un Guerrero de Lyoko xanificado está interactuando con una torre",			//es
			   "Zxanafaikowany wojownik lyoko wchodzi w interakcję z wieżą",			//pl
			   "Um Guerreiro de Lyoko xanificado está a interagir com uma torre"			//pt
			);
			AddRow("researchXInProgress",			// the row identifier
			   "[X]: research in progress...",			//en
			   "[X]: recherche en cours...",			//fr
			   "[X]: ricerca in corso...",			//it
			   "[X]: búsqueda en curso...",			//es
			   "[X]: badanie w toku...",			//pl
			   "[X]: pesquisa em progresso..."			//pt
			);
			AddRow("researchXCompleted",			// the row identifier
			   "[X]: research completed",			//en
			   "[X]: recherche terminée",			//fr
			   "[X]: ricerca completata",			//it
			   "[X]: búsqueda completada",			//es
			   "[X]: badanie zakończone",			//pl
			   "[X]: pesquisa completa"			//pt
			);
			AddRow("researchXStarted",			// the row identifier
			   "[X]: research started",			//en
			   "[X]: recherche démarrée",			//fr
			   "[X]: ricerca avviata",			//it
			   "[X]: búsqueda completada",			//es
			   "[X]: badanie rozpoczęte",			//pl
			   "[X]: pesquisa iniciada"			//pt
			);
			AddRow("researchXStopped",			// the row identifier
			   "[X]: research interrupted",			//en
			   "[X]: recherche interrompue",			//fr
			   "[X]: ricerca interrotta",			//it
			   "[X]: búsqueda empezada",			//es
			   "[X]: badanie przerwane",			//pl
			   "[X]: pesquisa interrompida"			//pt
			);
			AddRow("checkingXStarted",			// the row identifier
			   "[X]: checking started",			//en
			   "[X]: verification démarrée",			//fr
			   "[X]: controllo avviato",			//it
			   "[X]: verificación empezada",			//es
			   "[X]: weryfikacja rozpoczęta",			//pl
			   "[X]: verificação iniciada"			//pt
			);
			AddRow("checkingXStopped",			// the row identifier
			   "[X]: checking interrupted",			//en
			   "[X]: verification interrompue",			//fr
			   "[X]: controllo interrotto",			//it
			   "[X]: verificación interrumpida",			//es
			   "[X]: weryfikacja przerwana",			//pl
			   "[X]: verificaçã interrompida"			//pt
			);
			AddRow("checkingXInProgress",			// the row identifier
			   "[X]: checking in progress...",			//en
			   "[X]: vérification en cours...",			//fr
			   "[X]: controllo in corso",			//it
			   "[X]: comprobación en curso...",			//es
			   "[X]: weryfikacja w toku...",			//pl
			   "[X]: verificação em progresso"			//pt
			);
			AddRow("alreadyMaxGlyphsAdded",			// the row identifier
			   "max codeglyphs already reached",			//en
			   "le nombre maximum de codeglyphes est déjà atteint",			//fr
			   "numero massimo di glifo già raggiunti",			//it
			   "número máximo de glifos de código alcanzados",			//es
			   "maksymalna liczba glifkodów została osiągnięta",			//pl
			   "número máximo de glifos já atingido"			//pt
			);
			AddRow("deletingCodeglyph",			// the row identifier
			   "deleting codeglyph...",			//en
			   "suppression du codeglyphe...",			//fr
			   "cancellando glifo...",			//it
			   "eliminando glifo de código...",			//es
			   "usuwanie glifkodu...",			//pl
			   "apagando o glifo..."			//pt
			);
			AddRow("codeglyphLoaded",			// the row identifier
			   "codeglyphs loaded",			//en
			   "codeglyphes chargés",			//fr
			   "glifo caricati",			//it
			   "glifos de código cargados",			//es
			   "załadowano glifkody",			//pl
			   "glifos carregados"			//pt
			);
			AddRow("circuitsRecalibrationRequired",			// the row identifier
			   "circuits recalibration required",			//en
			   "recalibration des circuits requise",			//fr
			   "richiesta ricalibrazione dei circuiti",			//it
			   "recalibración de circuitos requerida",			//es
			   "wymagana rekalibracja układów",			//pl
			   "recalibração dos circuitos necessária"			//pt
			);
			AddRow("circuitsRecalibrationSuccessful",			// the row identifier
			   "circuits recalibration successful",			//en
			   "recalibration des circuits réussie",			//fr
			   "ricalibrazione dei circuiti avvenuta con successo",			//it
			   "recalibración de circuitos exitosa",			//es
			   "rekalibracja układów zakończyła się powodzeniem",			//pl
			   "recalibração dos circuitos bem sucedida"			//pt
			);
			AddRow("circuitsRecalibrationFailed",			// the row identifier
			   "circuits recalibration failed",			//en
			   "recalibration des circuits échouée",			//fr
			   "ricalibrazione dei circuiti fallita",			//it
			   "recalibración de circuitos fallida",			//es
			   "rekalibracja układów nie powiodła się",			//pl
			   "circuitos recalibração falhada"			//pt
			);
			AddRow("circuitsRecalibrationNotNecessary",			// the row identifier
			   "no circuits recalibration required",			//en
			   "aucun recalibrage des circuits nécessaire",			//fr
			   "nessuna richiesta di ricalibrazione dei circuiti",			//it
			   "recalibracióin de circuitos no necesaria",			//es
			   "rekalibracja układów nie jest wymagana",			//pl
			   "recalibração dos circuitos não necessária"			//pt
			);
			AddRow("noResultFound",			// the row identifier
			   "no result found",			//en
			   "aucun résultat trouvé",			//fr
			   "Nessun risultato trovato",			//it
			   "ningún resultado encontrado",			//es
			   "nie znaleziono żadnych wyników",			//pl
			   "nenhum resultado encontrado"			//pt
			);
			AddRow("LWlockedInsideScRoom",			// the row identifier
			   "lyokowarrior(s) locked inside supercomputer room",			//en
			   "lyokoguerrier(s) bloqués dans la salle du supercalculateur",			//fr
			   "Guerriero/i Lyoko bloccato/i nella stanza del Supercomputer ",			//it
			   "guerrero(s) de lyoko encerrados en la sala del superordenador",			//es
			   "wojownik/wojownicy zamknięci w pokoju superkomputera",			//pl
			   "Guerreiro(s) de Lyoko presos na sala do supercomputador"			//pt
			);
			AddRow("cannotAddSteps",			// the row identifier
			   "cannot add additional build steps",			//en
			   "impossible d'ajouter des étapes de construction supplémentaires",			//fr
			   "impossibile aggiungere ulteriori passaggi di costruzione",			//it
			   "no se pueden añadir pasos de construcción adicionales",			//es
			   "nie można dodać więcej etapów budowy",			//pl
			   "não é possível adicionar passos de compilação adicionais"			//pt
			);
			AddRow("garageSkidCannotBeCreated",			// the row identifier
			   "cannot build garage skid without carthage",			//en
			   "garage skid non constructible sans carthage",			//fr
			   "impossibile costruire l'hangar della skid senza il settore 5",			//it
			   "no se puede construir el Hangar del Skid sin el Sector 5",			//es
			   "nie można zbudować garażu skida bez kartaginy",			//pl
			   "não se pode construir a garagem do skid sem o sector 5"			//pt
			);
			AddRow("navskidCannotBeCreated",			// the row identifier
			   "cannot build navskid without skidbladnir in the garage",			//en
			   "navskid non constructible sans skidbladnir dans le garage",			//fr
			   "impossibile costruire le navskid senza la skid nell'hangar",			//it
			   "no se pueden construir los Navskids sin el Skidbladnir en su hangar",			//es
			   "nie można zbudować navsikda bez skidbladnira w garażu",			//pl
			   "não é possível construir um navskid sem o skidbladnir na garagem"			//pt
			);
			AddRow("skidbladnirCannotBeCreated",			// the row identifier
			   "cannot build skidbladnir without garage",			//en
			   "skidbladnir non constructible sans garage",			//fr
			   "impossibile costruire la skid senza hangar",			//it
			   "no se puede construir el Skidbladnir sin el Hangar",			//es
			   "nie można zbudować skidbladnira bez garażu",			//pl
			   "não é possível construir o skidbladnir sem a garagem"			//pt
			);
			AddRow("skidSubSystemAdded",			// the row identifier
			   "skid subsystem added",			//en
			   "sous sytème du skid ajouté",			//fr
			   "Sottosistema della Skid aggiunto ",			//it
			   "subsistema del skid añadido",			//es
			   "dodano podsystem skida",			//pl
			   "subsistema do skid adicionado"			//pt
			);
			AddRow("clonesForbidCarthage",			// the row identifier
			   "clones cannot be used on sector 5",			//en
			   "clones inutilisables sur le cinquième territoire",			//fr
			   "I cloni non possono essere utilizzati nel settore 5",			//it
			   "los clones no se pueden utilizar en el Sector 5",			//es
			   "nie można używać klonów w sektorze 5.",			//pl
			   "clones não podem ser usados no setor 5"			//pt
			);
			AddRow("xanaWarriorLocSectorImpo",			// the row identifier
			   "xana warrior localization cannot be performed outside sector displayed in virtual map",			//en
			   "localisation de xana guerrier impossible en dehors du territoire affiché dans la carte virtuelle",			//fr
			   "La localizzazione del guerriero xanificato non può essere eseguita al di fuori del settore visualizzato nella mappa virtuale",			//it
			   "la localización de Guerreros de XANA no puede realizarse fuera de un sector mostrado en el mapa virtual",			//es
			   "lokalizacja wojownika xany nie może zostać wykonana poza sektorem wyświetlanym na mapie wirtualnej",			//pl
			   "a localização de um guerreiro de xana não pode ser feita fora do setor exibido no mapa virtual"			//pt
			);
			AddRow("noDataToRetrieve",			// the row identifier
			   "no data to retrieve",			//en
			   "aucune donnée à récupérer",			//fr
			   "nessun dato da recuperare",			//it
			   "no hay datos que recuperar",			//es
			   "brak danych do odzyskania",			//pl
			   "sem dados a serem recuperados"			//pt
			);
			AddRow("ultrascanAutoCounterFailed",			// the row identifier
			   "auto counter attack failed",			//en
			   "échec de la contre-attaque automatique",			//fr
			   "contrattacco automatico fallito",			//it
			   "contraataque automático fallido",			//es
			   "automatyczny kontratak nieudany",			//pl
			   "auto-contra-ataque falhado"			//pt
			);
			AddRow("pleaseWait",			// the row identifier
			   "Please wait",			//en
			   "Veuillez patienter",			//fr
			   "Attendere prego",			//it
			   "Por favor espera",			//es
			   "Proszę czekać",			//pl
			   "Por favor aguarde"			//pt
			);
			AddRow("impoTowerKo",			// the row identifier
			   "Tower is KO - action is unavailable",			//en
			   "Tour KO: l'action demandée est indisponible",			//fr
			   "La torre è KO - azione non disponibile",			//it
			   "Torre dañada. Acción no disponible",			//es
			   "Wieża zniszczona - akcja niedostępna",			//pl
			   "Torre danificada - ação indisponível"			//pt
			);
			// Rows with two tokens, [X] and [SUBJECT], need both replaced; a token left unreplaced
			// is shown as-is.
			AddRow("noLocationFoundFromX",			// the row identifier
			   "[X]: no [SUBJECT] location available",			//en
			   "[X]: aucune localisation de [SUBJECT] disponible",			//fr
			   "[X]: nessuna posizione disponibile per [SUBJECT]",			//it
			   "[X]: ninguna ubicación de [SUBJECT] disponible",			//es
			   "[X]: lokalizacja [SUBJECT] niedostępna",			//pl
			   "[X]: nenhuma localização de [SUBJECT] disponível"			//pt
			);
			AddRow("cannotExtractInfoFromX",			// the row identifier
			   "[X]: [SUBJECT] location extraction unavailable",			//en
			   "[X]: extraction de la localisation de [SUBJECT] indisponible",			//fr
			   "[X]: estrazione non disponibile per la localizzazione di [SUBJECT]",			//it
			   "[X]: extracción de ubicación de [SUBJECT] imposible",			//es
			   "[X]: pobieranie lokalizacji [SUBJECT] niedostępne",			//pl
			   "[X]: extração da localização de [SUBJECT] indisponível"			//pt
			);
			AddRow("cannotExtractWebInfo",			// the row identifier
			   "web info: extraction unavailable",			//en
			   "information web: extraction indisponible",			//fr
			   "informazione web: estrazione non disponibile",			//it
			   "información web: extracción no disponible",			//es
			   "informacja sieciowa: pobieranie niedostępne",			//pl
			   "informação da web: extração indisponível"			//pt
			);
			AddRow("cannotExtractTvInfo",			// the row identifier
			   "tv info: extraction unavailable",			//en
			   "information tv: extraction indisponible",			//fr
			   "informazione tv: estrazione non disponibile",			//it
			   "información tv: extracción no disponible",			//es
			   "informacja tv: pobieranie niedostępne",			//pl
			   "informação da tv: extração indisponível"			//pt
			);
			AddRow("alreadySyncingData",			// the row identifier
			   "data sync already in progress",			//en
			   "synchronisation de données déjà en cours",			//fr
			   "sincronizzazione dei dati già in corso",			//it
			   "sincronización de datos ya en curso",			//es
			   "synchronizacja danych już w toku",			//pl
			   "sincronização dos dados em progresso"			//pt
			);
			AddRow("waitingForHyperscanInfoTransfer",			// the row identifier
			   "waiting for supercomputer location transfer to digital sea map",			//en
			   "en attente du transfert de la localisation du supercalculateur dans la carte de la mer numérique",			//fr
			   "In attesa del trasferimento della posizione del supercomputer sulla mappa del mare digitale",			//it
			   "esperando a la transferencia de la ubicación del superordenador al mapa del mar digital",			//es
			   "oczekiwanie na przeniesienie lokalizacji superkomputera na mapę morza cyfrowego",			//pl
			   "esperando pela tranferência da localização do supercomputador para o mar digital"			//pt
			);
			AddRow("hyperscanInProgress",			// the row identifier
			   "hyperscan research in progress",			//en
			   "recherche de l'hyperscan en cours",			//fr
			   "Ricerca dell'Hyperscanner in corso",			//it
			   "búsqueda del hiperescaner en curso",			//es
			   "badanie hiperskanu w toku",			//pl
			   "pesquisa do hyperscanner em andamento"			//pt
			);

			AddRow("hyperscanCannotLocateUntilReset",			// the row identifier
			   "latest research needs to be transfered or resetted before starting a new one",			//en
			   "la dernière recherche doit être transférée ou remise à zéro avant d'en lançer une nouvelle",			//fr
			   "Prima di iniziare una nuova ricerca, devi resettare o trasferire la più recente",			//it
			   "la última búsqueda ha de ser transferida o reseteada antes de empezar una nueva",			//es
			   "ostatnie skanowanie musi zostać przeniesione lub zresetowane, przed rozpoczęciem nowego",			//pl
			   "pesquisas mais recentes precisam de ser transferidas ou resetadas antes de iniciar uma nova"			//pt
			);
			AddRow("undefinedHubRoute",			// the row identifier
			   "undefined hub route",			//en
			   "trajet à travers les hubs non défini",			//fr
			   "Itinerario dell'hub indefinito",			//it
			   "ruta de hubs indefinida",			//es
			   "niezdefiniowana trasa węzła",			//pl
			   "trajeto do hub indefinido"			//pt
			);
			AddRow("undefinedHubDestination",			// the row identifier
			   "undefined hub destination",			//en
			   "destination du hub non définie",			//fr
			   "Destinazione dell'hub indefinita",			//it
			   "destino de hubs indefinido",			//es
			   "niezdefiniowany cel węzła",			//pl
			   "destino do hub indefinido"			//pt
			);
			AddRow("calculRouteImpo",			// the row identifier
			   "cannot calculate the route",			//en
			   "impossible de calculer le trajet",			//fr
			   "Impossibile calcolare il percorso",			//it
			   "imposible calcular la ruta",			//es
			   "nie można obliczyć trasy",			//pl
			   "impossível calcular o trajeto"			//pt
			);
			AddRow("hubProximityIsNecessary",			// the row identifier
			   "skidbladnir needs to be close from hub",			//en
			   "le skidbladnir doit être proche d'un hub",			//fr
			   "La Skidbladnir deve essere vicina a un hub",			//it
			   "el Skidbladnir necesita estar cerca de un hub",			//es
			   "skidbladnir musi znajdować się\u00A0blisko węzła",			//pl
			   "o Skidbladnir precisa de estar perto de um hub"			//pt
			);
			AddRow("skidIsNecessary",			// the row identifier
			   "skidbladnir is needed",			//en
			   "le skidbladnir est nécessaire",			//fr
			   "È necessaria la Skidbladnir",			//it
			   "skidbladnir necesario",			//es
			   "wymagany jest Skidbladnir",			//pl
			   "o skidbladnir é necessário"			//pt
			);
			AddRow("skidInSeaIsNecessary",			// the row identifier
			   "skidbladnir needs to be in the digital sea",			//en
			   "le skidbladnir doit être dans la mer numérique",			//fr
			   "La Skidbladnir deve essere nel mare digitale",			//it
			   "el skidbladnir necesita estar en el mar digital",			//es
			   "Skidbladnir musi znajdować się w cyfrowym morzu",			//pl
			   "o skidbladnir precisa de estar no mar digital"			//pt
			);
			AddRow("skidModuleBoostStart",			// the row identifier
			   "[MODULENAME] module - boost started",			//en
			   "module [MODULENAME] - boost démarré",			//fr
			   "[MODULENAME] modulo - potenziamento avviato",			//it
			   "módulo [MODULENAME] - mejora iniciada",			//es
			   "moduł [MODULENAME] - rozpoczęto doładowanie",			//pl
			   "módulo [MODULENAME] - melhoria iniciada"			//pt
			);
			AddRow("skidModuleBoostStop",			// the row identifier
			   "[MODULENAME] module - boost interrupted",			//en
			   "module [MODULENAME] - boost interrompu",			//fr
			   "[MODULENAME] modulo - potenziamento interrotto",			//it
			   "módulo [MODULENAME] - mejora interrumpida",			//es
			   "moduł [MODULENAME] - przerwano doładowanie",			//pl
			   "módulo [MODULENAME] - melhoria interrompida"			//pt
			);
			AddRow("cmpSkidModuleCannotBoost",			// the row identifier
			   "complementary skid module cannot receive boosts",			//en
			   "les modules complémentaires du skid ne peuvent pas recevoir de boost",			//fr
			   "I moduli complementari della Skid non possono ricevere potenziamenti",			//it
			   "el módulo complementario del skid no puede recibir mejoras",			//es
			   "nie można doładowywać uzupełniających modułów skida",			//pl
			   "o módulo complementar do skid não pode receber impulsos"			//pt
			);
			AddRow("skidCannotEmbarkLW",			// the row identifier
			   "energyze-in cannot be performed for [X]",			//en
			   "embarquement impossible pour [X]",			//fr
			   "Impossibile effettuare l'imbarco per [X] ",			//it
			   "embarque imposible para [X]",			//es
			   "nie można przenieść [X] na pokład",			//pl
			   "embarque indisponível para [X]"			//pt
			);
			AddRow("skidCannotDebarkLW",			// the row identifier
			   "energyze-out cannot be performed for [X]",			//en
			   "débarquement impossible pour [X]",			//fr
			   "Impossibile effettuare lo sbarco per [X] ",			//it
			   "desembarque imposible para [X]",			//es
			   "nie można przenieść [X] z pokładu",			//pl
			   "desembarque indisponível para [X]"			//pt
			);
			AddRow("skidCannotTranslateLW",			// the row identifier
			   "teleport-in cannot be performed for [X]",			//en
			   "translation impossible pour [X]",			//fr
			   "Impossibile effettuare il teletrasporto per [X]",			//it
			   "traslación imposible para [X]",			//es
			   "nie można teleportować [X] do celu",			//pl
			   "teletransporte indisponível para [X]"			//pt
			);
			AddRow("skidCannotDetranslateLW",			// the row identifier
			   "teleport-out cannot be performed for [X]",			//en
			   "détranslation impossible pour [X]",			//fr
			   "Impossibile effettuare il teletrasporto inverso per [X]",			//it
			   "traslación de regreso imposible para [X]",			//es
			   "nie można teleportować [X] z powrotem",			//pl
			   "teletransporte de retorno indisponível para [X]"			//pt
			);
			AddRow("cannotDockNoVirtualShell",			// the row identifier
			   "docking unavailable: connection to virtual shell is missing",			//en
			   "arrimage impossible: connexion à l'enveloppe virtuelle manquante",			//fr
			   "Impossibile attraccare la Skid: connessione assente allo scudo virtuale",			//it
			   "anclaje imposible: sin conexión a la coraza virtual",			//es
			   "dokowanie niedostępne: brak połączenia z powłoką wirtualną",			//pl
			   "amarragem indisponível: a conexão com o shell virtual falhou"			//pt
			);
			AddRow("missingCoVirtualShell",			// the row identifier
			   "connection to virtual shell is missing",			//en
			   "connexion à l'enveloppe virtuelle manquante",			//fr
			   "connessione assente allo scudo virtuale",			//it
			   "sin conexión a la coraza virtual",			//es
			   "brak połączenia z powłoką wirtualną",			//pl
			   "a conexão com o shell virtual falhou"			//pt
			);
			AddRow("cannotDockToDamagedTower",			// the row identifier
			   "docking unavailable: tower is damaged",			//en
			   "arrimage impossible: tour endommagée",			//fr
			   "Impossibile ormeggiare la Skid: la torre è danneggiata",			//it
			   "anclaje imposible: torre dañada",			//es
			   "dokowanie niedostępne: wieża jest uszkodzona",			//pl
			   "amarragem indisponível: a torre está danificada"			//pt
			);
			AddRow("cannotDockXana",			// the row identifier
			   "docking unavailable: tower is activated by xana",			//en
			   "arrimage impossible: tour activée par xana",			//fr
			   "Ormeggio impossibile: torre attivata da Xana",			//it
			   "anclaje imposible: torre activada por xana",			//es
			   "dokowanie niedostępne: wieża jest aktywowana przez Xanę",			//pl
			   "amarragem indisponível: torre ativada pela xana"			//pt
			);
			AddRow("cannotDockAgainDuringThisTime",			// the row identifier
			   "unavailable: a docking has already been performed on this replika\ncome back later",			//en
			   "indisponible: un arrimage à déjà été effectué sur le replika\nrevenez plus tard",			//fr
			   "non disponibile: è stato già effettuato un ormeggio su questa replika\ntorna più tardi",			//it
			   "no disponible: un anclaje ya ha sido realizado en esta Replika\nvuelve más tarde",			//es
			   "niedostępne: dokowanie zostało już przeprowadzone w tej replice\nwróć tutaj później",			//pl
			   "indisponível: já foi efetuada uma amarragem nesta replika\nvolta mais tarde."			//pt
			);


			AddRow("emergencyUndocking",			// the row identifier
			   "emergency undocking: tower activated by Xana",			//en
			   "désarrimage d'urgence: tour activée par Xana",			//fr
			   "disormeggio d'emergenza: torre attivata da Xana",			//it
			   "desanclaje de emergencia: torre activada por xana",			//es
			   "awaryjne odłączenie: wieża aktywowana przez Xanę",			//pl
			   "amarragem de emergência: torre ativada pela xana"			//pt
			);
			AddRow("emergencyDetranslation",			// the row identifier
			   "emergency teleport back: tower deactivated",			//en
			   "détranslation d'urgence: tour désactivée",			//fr
			   "teletrasporto inverso d'emergenza: torre disattivata",			//it
			   "traslación de regreso de emergencia: torre desactivada",			//es
			   "awaryjna teleportacja powrotna: wieża dezaktywowana",			//pl
			   "teletransporte regresso de emergência: torre desativada"			//pt
			);
			AddRow("dockField_useTransmTooltip",			// the row identifier
			   "Use transm to refill docking field and enable auto-skid repairing (hull, shield, modules)",			//en
			   "Utilisez transm pour recharger le champ d'amarrage et activer la réparation auto du skid (coque, boucliers, modules)",			//fr
			   "Utilizza transm per ripristinare il campo di attracco e abilitare la riparazione automatica della Skid (scafo, scudo, moduli)",			//it
			   "Usa transm para recargar el campo de amarre y activar la autoreparación del Skid (casco, escudo, módulos)",			//es
			   "Użyj transm, aby doładować pole dokujące oraz włączyć auto-naprawę skida (kadłub, tarcza, moduły)",			//pl
			   "Utiliza transm para reabastecer o campo de amarragem e ativar a reparação auto. do skid (casco, escudo, módulos)"			//pt
			);
			AddRow("skidFinalize_useTransmTooltip",			// the row identifier
			   "Use transm to finalize skid materialization",			//en
			   "Utilisez transm pour terminer la matérialisation du skid",			//fr
			   "Utilizza transm per ultimare la materializzazione della Skid",			//it
			   "Usa transm para acabar la materialización del Skid",			//es
			   "Użyj transm, aby sfinalizować materializację skida",			//pl
			   "Utiliza transm para finalizar a materialização do skid"			//pt
			);
			AddRow("cannotFoundDestination",			// the row identifier
			   "destination couldn't be found",			//en
			   "destination introuvable",			//fr
			   "La destinazione non può essere trovata",			//it
			   "no se encontró el destino",			//es
			   "nie można odnaleźć celu",			//pl
			   "o destino não pôde ser encontrado"			//pt
			);
			AddRow("skidModulesRepairCompleted",			// the row identifier
			   "skid modules repairing completed",			//en
			   "réparation des modules du skid terminée",			//fr
			   "Riparazione dei moduli della Skid: completata",			//it
			   "reparación de módulos del Skid completada",			//es
			   "naprawa modułów skida zakończona",			//pl
			   "reparos de módulos do skid completos"			//pt
			);
			AddRow("skidModulesRepairStarted",			// the row identifier
			   "skid modules repairing started",			//en
			   "réparation des modules du skid commençée",			//fr
			   "Riparazione dei moduli della Skid: avviata",			//it
			   "reparación de módulos del Skid iniciada",			//es
			   "naprawa modułów skida rozpoczęta",			//pl
			   "reparos de módulos do skid iniciados"			//pt
			);
			AddRow("skidModulesRepairCancelled",			// the row identifier
			   "skid modules repairing cancelled",			//en
			   "reparation des modules du skid annulée",			//fr
			   "Riparazione dei moduli dela Skid: cancellata",			//it
			   "reparación de módulos del Skid cancelada",			//es
			   "naprawa modułów skida anulowana",			//pl
			   "reparos de módulos do skid cancelados"			//pt
			);
			AddRow("noSkidModuleToRepair",			// the row identifier
			   "no damaged skid module to repair",			//en
			   "aucun module du skid n'est endommagé",			//fr
			   "Non vi è alcun danno ai moduli della Skid",			//it
			   "ningún módulo del Skid está dañado para repararlo",			//es
			   "brak uszkodzonych modułów skida do naprawy",			//pl
			   "sem módulos danificados do skid para reparar"			//pt
			);
			AddRow("skidModuleRepaired",			// the row identifier
			   "[SKIDMODULENAME] module: repaired",			//en
			   "module [SKIDMODULENAME]: réparé",			//fr
			   "[SKIDMODULENAME] modulo: riparato",			//it
			   "módulo [SKIDMODULENAME]: reparado",			//es
			   "moduł [SKIDMODULENAME]: naprawiony",			//pl
			   "módulo [SKIDMODULENAME]: reparado"			//pt
			);
			AddRow("skidModuleDamaged",			// the row identifier
			   "[SKIDMODULENAME] module: damaged",			//en
			   "module [SKIDMODULENAME]: endommagé",			//fr
			   "[SKIDMODULENAME] modulo: danneggiato",			//it
			   "módulo [SKIDMODULENAME]: dañado",			//es
			   "moduł [SKIDMODULENAME]: uszkodzony",			//pl
			   "módulo [SKIDMODULENAME]: danificado"			//pt
			);
			AddRow("skidSetCap",			// the row identifier
			   "skid cap set to: [CAPVALUE]",			//en
			   "cap du skid défini: [CAPVALUE]",			//fr
			   "Angolazione delle Skid impostata su: [CAPVALUE]",			//it
			   "rumbo del skid establecido en: [CAPVALUE]",			//es
			   "kurs skida ustawiony na: [CAPVALUE]",			//pl
			   "destino do skid ajustado para: [CAPVALUE]"			//pt
			);
			AddRow("skidSetHelixSpeed",			// the row identifier
			   "turbohelix speed set to: [SPEEDVALUE]",			//en
			   "vitesse turbo-hélices définie: [SPEEDVALUE]",			//fr
			   "Velocità della turboelica impostato a: [SPEEDVALUE]",			//it
			   "velocidad de la turbohélice establecida en: [SPEEDVALUE]",			//es
			   "prędkość turbośruby ustawiona na: [SPEEDVALUE]",			//pl
			   "velocidade da turbohélice ajustada para: [SPEEDVALUE]"			//pt
			);
			AddRow("setAsPilotOfSkid",			// the row identifier
			   "[LWNAME] set as pilot of the skid",			//en
			   "[LWNAME] défini.e en tant que pilote du skidbladnir",			//fr
			   "[LWNAME] impostato come pilota della Skid",			//it
			   "[LWNAME] establecido/a piloto del Skid",			//es
			   "[LWNAME] wybrany na pilota skida",			//pl
			   "[LWNAME] ajustado como piloto do skid"			//pt
			);
			AddRow("isAlreadyPilot",			// the row identifier
			   "[LWNAME] already is pilot of the skid",			//en
			   "[LWNAME] est déjà pilote du skidbladnir",			//fr
			   "[LWNAME] è già pilota della Skid",			//it
			   "[LWNAME] ya es piloto del skid",			//es
			   "[LWNAME] jest już pilotem skida",			//pl
			   "[LWNAME] já está como piloto do skid"			//pt
			);
			AddRow("needsEbqMode",			// the row identifier
			   "skid needs to be in -energyze in- mode",			//en
			   "le skid doit être en mode -embarquement-",			//fr
			   "La Skid deve essere in modalità -imbarco-",			//it
			   "el Skid ha de estar en modo embarque",			//es
			   "skid musi być w trybie -przeniesienia do-",			//pl
			   "o skid precisa de estar no modo -embarcar-"			//pt
			);
			AddRow("skidCockpitIsUsed",			// the row identifier
			   "skid cockpit is being used",			//en
			   "le cockpit du skid est en cours d'utilisation",			//fr
			   "La cabina di comando è già occupata",			//it
			   "la cabina del piloto ya está ocupada",			//es
			   "kokpit skida jest używany",			//pl
			   "cabina do skid em uso"			//pt
			);
			AddRow("cannotSetAsPilotWhileNavskid",			// the row identifier
			   "[LWNAME] cannot be set as pilot while being inside a navskid",			//en
			   "[LWNAME] ne peut être défini en tant que pilote du skid si il est dans un navskid",			//fr
			   "[LWNAME] non può essere designato come pilota mentre si trova all'interno di una navskid",			//it
			   "[LWNAME] no puede establecerse como piloto del Skid si está en un Navskid",			//es
			   "[LWNAME] nie może być wybarny na pilota, kiedy jest w navskidzie",			//pl
			   "[LWNAME] não pode ser colocado como piloto enquanto estiver dentro de um navskid"			//pt
			);
			AddRow("cannotBoostDamagedModule",			// the row identifier
			   "cannot boost damaged module",			//en
			   "impossible de boosté un module endommagé",			//fr
			   "Impossibile potenziare il modulo danneggiato",			//it
			   "no se puede mejorar un módulo dañado",			//es
			   "nie można doładować uszkodzonego modułu",			//pl
			   "não é possível melhorar um módulo danificado"			//pt
			);
			AddRow("cannotRepairWhileDocked",			// the row identifier
			   "skid module repairing unavailable: skid undocked from garage skid",			//en
			   "reparation des modules du skid impossible: skid désarrimé du garage skid",			//fr
			   "Riparazione del modulo della Skid non disponibile: Skid non attraccata nell'hangar",			//it
			   "reparación de módulos del Skid imposible: Skid no anclado en el Hangar",			//es
			   "naprawa modułów skida niedostępna: skid nie jest zadokowany w garażu skida",			//pl
			   "reparação de módulo do skid indisponível: skid solto do hangar"			//pt
			);
			AddRow("cannotRepairWhileDrained",			// the row identifier
			   "skid module repairing unavailable: skid is under attack",			//en
			   "reparation des modules du skid impossible: skid attaqué",			//fr
			   "Riparazione del modulo della Skid non disponibile: Skid sotto attacco",			//it
			   "reparación de módulos del Skid imposible: Skid atacado",			//es
			   "naprawa modułów skida niedostępna: skid jest atakowany",			//pl
			   "reparação de módulo do skid indisponível: o skid está sob ataque"			//pt
			);
			AddRow("alreadyChangingMode",			// the row identifier
			   "skid mode is already being modified",			//en
			   "le mode du skid est déjà en changement",			//fr
			   "La modalità della Skid è già in fase di modifica",			//it
			   "ya se está modificando el modo del Skid",			//es
			   "skid jest już w trakcie zmiany trybu",			//pl
			   "o modo do skid já está a ser modificado"			//pt
			);
			AddRow("diffVirtNoRef",			// the row identifier
			   "differed virt need at least one lyokowarrior already virtualized, conscious and reachable",			//en
			   "la virtualisation différée nécessite un lyokoguerrier déjà virtualisé, conscient et atteignable",			//fr
			   "la virtualizzazione differita richiede un Guerriero Lyoko virtualizzato, conscio e localizzabile",			//it
			   "la virtualización diferida necesita al menos a un Guerrero de Lyoko virtualizado, consciente y localizable",			//es
			   "opóźniona wirtualizacja wymaga co najmniej jednego już zwirtualizowanego i przytomnego wojownika lyoko",			//pl
			   "a virtualização automática precisa de pelo menos 1 Guerreiro de Lyoko virtualizado, consciente e alcançável"			//pt
			);
			AddRow("skidIsManoeuvering",			// the row identifier
			   "skid is manoeuvering",			//en
			   "le skid est en manoeuvre",			//fr
			   "La Skid sta compiendo la manovra",			//it
			   "el skid está maniobrando",			//es
			   "skid jest w ruchu",			//pl
			   "o skid está a manobrar"			//pt
			);
			AddRow("cannotAddValue_SimInProgress",			// the row identifier
			   "cannot add value: simulation is in progress",			//en
			   "impossible d'ajouter la valeur : simulation en cours",			//fr
			   "impossibile aggiungere il valore: simulazione in corso",			//it
			   "imposible añadir valor: simulación en curso",			//es
			   "nie można dodać wartości: symulacja w toku",			//pl
			   "impossível adicionar valor: simulação em progresso"			//pt
			);
			AddRow("createMissionTitle",			// the row identifier
			   "New mission",			//en
			   "Nouvelle mission",			//fr
			   "Nuova missione",			//it
			   "Nueva misión",			//es
			   "Nowa misja",			//pl
			   "Nova missão"			//pt
			);
			AddRow("createMissionTitleB",			// the row identifier
			   "Custom mission",			//en
			   "Mission personnalisée",			//fr
			   "Missione personalizzata",			//it
			   "Misión personalizada",			//es
			   "Misja własna",			//pl
			   "Missão customizada"			//pt
			);
			AddRow("createMissionTitle2",			// the row identifier
			   "Automatic mission",			//en
			   "Mission automatique",			//fr
			   "Missione automatica",			//it
			   "Misión automática",			//es
			   "Misja automatyczna",			//pl
			   "Missão automática"			//pt
			);
			AddRow("createMissionTuto",			// the row identifier
			   "Use [ICON_STARTMISSION] in the radial menu to launch your own mission on Lyoko and more",			//en
			   "Utilisez [ICON_STARTMISSION] dans le menu radial pour lancer votre propre mission sur Lyoko et plus encore.",			//fr
			   "Utilizza [ICON_STARTMISSION] nel menu radiale per iniziare la tua missione a Lyoko e altro ancora",			//it
			   "Usa [ICON_STARTMISSION] en el menú radial para empezar tu propia misión en Lyoko",			//es
			   "Użyj [ICON_STARTMISSION] w okrągłym menu, aby rozpocząć swoją własną misję w Lyoko oraz wiele więcej",			//pl
			   "Usa [ICON_STARTMISSION] no menu radial para iniciar a tua própria missão em Lyoko e mais"			//pt
			);

			AddRow("endMissionTuto",			// the row identifier
			   "Use [ICON_ENDMISSION] in the radial menu to end the mission",			//en
			   "Utilisez [ICON_ENDMISSION] dans le menu radial pour terminer la mission",			//fr
			   "Utilizza [ICON_ENDMISSION] nel menu radiale per terminare la missione",			//it
			   "Usa [ICON_ENDMISSION] en el menú radial para acabar la misión",			//es
			   "Użyj [ICON_ENDMISSION] w okrągłym menu, aby zakończyć misję",			//pl
			   "Usa [ICON_ENDMISSION] no menu radial para terminar a missão"			//pt
			);

			AddRow("createMissionTuto2",			// the row identifier
			   "Use the clock on the agenda to wait for an attack from Xana",			//en
			   "Utilisez l'horloge sur l'agenda pour attendre une attaque de Xana",			//fr
			   "Utilizza l'orologio nell'agenda per attendere un attacco di Xana",			//it
			   "Usa el reloj en la agenda para esperar a un ataque de XANA",			//es
			   "Użyj zegara w terminarzu, aby poczekać na atak Xany",			//pl
			   "Usa o relógio na agenda para esperar por um ataque da Xana"			//pt
			);
			AddRow("endMissionTitle",			// the row identifier
			   "Alerts resolved",			//en
			   "Alertes résolues",			//fr
			   "Allarmi risolti",			//it
			   "Alertas resueltas",			//es
			   "Alerty rozwiązane",			//pl
			   "Alertas resolvidos"			//pt
			);
			AddRow("noMoreInfo",			// the row identifier
			   "No more information",			//en
			   "Pas plus d'informations",			//fr
			   "Non sono disponibili altre informazioni",			//it
			   "No hay más información",			//es
			   "Brak dodatkowych informacji",			//pl
			   "Não há mais informação"			//pt
			);
			AddRow("noTowerActionOnFollow",			// the row identifier
			   "Tower actions unavailable while following lyokowarrior in the tower",			//en
			   "Actions indisponibles en suivant un lyokoguerrier dans une tour",			//fr
			   "Azioni non disponibili mentre un Guerriero Lyoko ne segue un altro in una torre",			//it
			   "Acciones de torre no disponibles al seguir a un guerrero de lyoko al interior de una torre",			//es
			   "Akcje wieży są niedostępne, kiedy jest w niej podążający wojownik lyoko",			//pl
			   "Ações de torre indisponíveis enquanto estiver a seguir um guerreiro de lyoko no interior de uma torre"			//pt
			);
			AddRow("rttpTooClose",			// the row identifier
			   "Rttp countdown is too advanced",			//en
			   "Le compte à rebours du fenleren est trop avançé",			//fr
			   "Il timer del ritorno al passato è troppo elevato",			//it
			   "La cuenta atrás de la vuelta al pasado está demasiado avanzada",			//es
			   "Zostało zbyt mało czasu przed powrotem do przeszłości",			//pl
			   "A contagem regressiva do regresso ao passado está muito avançada"			//pt
			);
			AddRow("lastAttackNotResolved",			// the row identifier
			   "Previous attack isn't completely resolved",			//en
			   "L'attaque précédente n'est pas complètement résolue",			//fr
			   "L'attacco precedente non è stato completamente risolto",			//it
			   "El último ataque no ha sido resuelto completamente",			//es
			   "Poprzedni atak nie został całkowicie zneutralizowany",			//pl
			   "O último ataque não foi completamente resolvido"			//pt
			);
			AddRow("cannotStartMissionWarning",			// the row identifier
			   "Resolve current mission before starting a new one",			//en
			   "Résolvez la mission en cours avant d'en commencer une nouvelle",			//fr
			   "Completa la missione corrente prima di iniziarne una nuova",			//it
			   "Resuelve la misión actual antes de empezar una nueva",			//es
			   "Zakończ aktualną misję przed rozpoczęciem nowej",			//pl
			   "Termina a missão atual antes de iniciar uma nova"			//pt
			);
			AddRow("cannotStartSessionWarning",			// the row identifier
			   "Missing elements to start session",			//en
			   "Eléments manquants pour lancer une session de travail",			//fr
			   "Elementi mancanti per iniziare una sessione",			//it
			   "Faltan elementos para lanzar una sesión de trabajo",			//es
			   "Brak elementów do rozpoczęcia sesji",			//pl
			   "Elementos em falta para iniciar a sessão"			//pt
			);
			AddRow("cannotStartSessionBcMissionWarning",			// the row identifier
			   "Resolve current mission before starting a work session",			//en
			   "Résolvez la mission en cours avant de lancer une session de travial",			//fr
			   "Risolvi la missione corrente prima di iniziare una sessione di lavoro",			//it
			   "Resuelve la misión actual antes de empezar una sesión de trabajo",			//es
			   "Zakończ aktualną misję przed rozpoczęciem sesji pracy",			//pl
			   "Resolve a missão atual antes de iniciar uma sessão de trabalho"			//pt
			);
			AddRow("oneScannerRequired",			// the row identifier
			   "Minimum of one scanner plugged and available required.",			//en
			   "Nécessite au moins un scanner branché et fonctionnel",			//fr
			   "C'è bisogno di almeno uno scanner collegato e disponibile",			//it
			   "Necesita al menos un escáner enchufado y disponible",			//es
			   "Wymaga co najmniej jednego podłączonego i dostępnego skanera",			//pl
			   "Necessário ter pelo menos um scanner conectado e disponível"			//pt
			);
			AddRow("lyokoIsRequired",			// the row identifier
			   "Lyoko is required",			//en
			   "Lyoko est requis",			//fr
			   "Lyoko è necessario",			//it
			   "Lyoko es necesario",			//es
			   "Lyoko jest wymagane",			//pl
			   "Lyoko é necessário"			//pt
			);
			AddRow("blocVirtualComInProgress",			// the row identifier
			   "virtual communication in progress",			//en
			   "communication virtuelle en cours",			//fr
			   "Comunicazione virtuale in corso",			//it
			   "comunicación virtual en progreso",			//es
			   "Komunikacja wirtualna w trakcie działania.",			//pl
			   "comunicação virtual em progresso"			//pt
			);
			AddRow("noReplikaFoundYetWarning",			// the row identifier
			   "No Replika has been discovered yet.",			//en
			   "Aucun Replika n'a été découvert pour le moment.",			//fr
			   "Non è stata ancora scoperta nessuna replika.",			//it
			   "Ninguna Replika descubierta aún",			//es
			   "Nie odkryto jeszcze żadnej Repliki.",			//pl
			   "Ainda nenhuma réplika foi descoberta."			//pt
			);
			AddRow("fenlerenRunningWarning",			// the row identifier
			   "Return to the past program is running",			//en
			   "Le programme de retour vers le passé est en cours d'exécution",			//fr
			   "Il programma del ritorno al passato è in corso",			//it
			   "El programa de Vuelta al Pasado está ejecutándose",			//es
			   "Program Powrotu do Przeszłości w trakcie dzialania.",			//pl
			   "O programa do regresso ao passado está em execução"			//pt
			);
			AddRow("firewallWarning",			// the row identifier
			   "Firewall is running",			//en
			   "Le parefeu est en cours d'exécution",			//fr
			   "Il firewall è in esecuzione",			//it
			   "El Firewall se está ejecutando",			//es
			   "Firewall jest uruchomiony",			//pl
			   "Firewall em execução"			//pt
			);
			AddRow("sectorIsMutating",			// the row identifier
			   "Sector mutation in progress",			//en
			   "Mutation de territoire en cours",			//fr
			   "Mutazione del settore in corso",			//it
			   "Mutación del sector en curso",			//es
			   "Mutacja sektora w toku",			//pl
			   "Mutação do setor em andamento"			//pt
			);
			AddRow("noSurfaceWarning",			// the row identifier
			   "No surface sector could be found",			//en
			   "Aucun territoire de surface n'a pu être trouvé",			//fr
			   "Nessun settore superficiale trovato",			//it
			   "No se encontró ningún sector superficial",			//es
			   "Nie znaleziono żadnego sektora powierzchniowego",			//pl
			   "nenhum setor superficial encontrado"			//pt
			);
			AddRow("sectorXCreated",			// the row identifier
			   "Sector [X] created",			//en
			   "Territoire [X] créé",			//fr
			   "Settore [X] creato",			//it
			   "Sector [X] creado",			//es
			   "Stworzono sektor [X]",			//pl
			   "Setor [X] criado"			//pt
			);
			AddRow("xanaCannotAttackYet",			// the row identifier
			   "XANA cannot attack yet",			//en
			   "XANA ne peut pas attaquer pour le moment",			//fr
			   "Xana non può ancora attaccare",			//it
			   "XANA aún no puede atacar",			//es
			   "xana nie może jeszcze zaatakować",			//pl
			   "a XANA ainda não pode atacar"			//pt
			);
			AddRow("coreNotFound",			// the row identifier
			   "Virtual core cannot be found",			//en
			   "Coeur virtuel introuvable",			//fr
			   "Il nucleo virtuale non può essere localizzato",			//it
			   "No se puede encontrar el núcleo virtual",			//es
			   "Nie można znaleźć wirtualnego rdzenia",			//pl
			   "O núcleo virtual não pode ser encontrado"			//pt
			);
			AddRow("unknownIdentifier",			// the row identifier
			   "Identifier unknown to the supercomputer",			//en
			   "Identifiant inconnu au supercalculateur",			//fr
			   "Identificatore sconosciuto al supercomputer",			//it
			   "Identificador desconocido para el superordenador",			//es
			   "Identyfikator nierozpoznany przez superkomputer",			//pl
			   "Identificador desconhecido para o supercomputador"			//pt
			);
			AddRow("skidOutOfBounds",			// the row identifier
			   "Skid out of detectable zone",			//en
			   "Skid en dehors de la zone détectable",			//fr
			   "Skid al di fuori di una zona rilevabile",			//it
			   "Skid fuera de la zona detectable",			//es
			   "Skid poza wykrywalną strefą",			//pl
			   "Skid fora da zona detectável"			//pt
			);
			AddRow("noLgFoundToDoSkidTransfer",			// the row identifier
			   "no LW found to do skid transfer",			//en
			   "aucun LG trouvé pour faire un transfert de skid",			//fr
			   "nessun guerriero lyoko trovato per effettuare il trasferimento nella skid",			//it
			   "no se han encontrado Guerreros de Lyoko para transferir al skid",			//es
			   "brak WL do przeprowadzenia transferu Skida",			//pl
			   "nenhum Guerreiro de Lyoko encontrado para realizar transferência do skid"			//pt
			);
			AddRow("towerBeingTakenByXana",			// the row identifier
			   "An activated tower is being taken by xana",			//en
			   "Une tour activée est en train d'être prise de contrôle par Xana",			//fr
			   "Xana sta assumendo il controllo di una torre attiva",			//it
			   "Una torre activada está siendo robada por X.A.N.A.",			//es
			   "Aktywowana wieża jest przejmowana przez Xanę",			//pl
			   "Uma torre ativada está a ser roubada pela Xana."			//pt
			);
			AddRow("towerActivatedByXana",			// the row identifier
			   "A tower is activated by Xana",			//en
			   "Une tour est activée par Xana",			//fr
			   "Una torre è attivata da Xana",			//it
			   "Una torre está activada por X.A.N.A.",			//es
			   "Wieża aktywowana przez Xanę",			//pl
			   "Uma torre está ativada pela Xana"			//pt
			);
			AddRow("towerBeingActivatedByXana",			// the row identifier
			   "A tower is being activated by Xana",			//en
			   "Une tour est en cours d'activation par Xana",			//fr
			   "Una torre sta per essere attivata da Xana",			//it
			   "Una torre está siendo activada por X.A.N.A.",			//es
			   "Wieża jest w trakcie aktywacji przez Xanę",			//pl
			   "Uma torre está a ser ativada pela XANA"			//pt
			);
			AddRow("xanaIsAboutToAttack",			// the row identifier
			   "Xana is about to attack",			//en
			   "Xana est sur le point d'attaquer",			//fr
			   "Xana è sul punto di attaccare",			//it
			   "X.A.N.A. está a punto de atacar",			//es
			   "XANA wkrótce zaatakuje",			//pl
			   "A XANA está prestes a atacar"			//pt
			);
			AddRow("cooldownDisabled",			// the row identifier
			   "Supercomputer cooling system is unstable",			//en
			   "Le système de refroidissement du supercalculateur est instable",			//fr
			   "Il sistema di raffreddamento del Supercomputer è instabile",			//it
			   "El sistema de refrigeración del superordenador es inestable",			//es
			   "System chłodzenia superkomputera jest niestabilny",			//pl
			   "O sistema de arrefecimento do supercomputador está instável."			//pt
			);
			AddRow("functionProtectedByMC",			// the row identifier
			   "Function is protected by mastercode",			//en
			   "Fonction protégée par le code maître",			//fr
			   "La funzione è protetta dal codice principale",			//it
			   "Función protegida por código maestro",			//es
			   "Funkcja jest chroniona przez masterkod",			//pl
			   "Função protegida pelo código mestre"			//pt
			);
			AddRow("secret",			// the row identifier
			   "Can you keep a secret?",			//en
			   "Sauras-tu garder un secret ?",			//fr
			   "Sai tenere un segreto?",			//it
			   "¿Puedes guardar un secreto?",			//es
			   "Potrafisz dochować\u00A0tajemnicy?",			//pl
			   "Podes guardar um segredo?"			//pt
			);
			AddRow("clue_0",			// the row identifier
			   "Only manually you’ll find me",			//en
			   "Manuellement, tu me trouveras",			//fr
			   "Solo manualmente puoi trovarmi",			//it
			   "Sólo me encontrarás manualmente",			//es
			   "Możesz mnie znaleźć tylko ręcznie",			//pl
			   "Só manualmente me irás encontrar"			//pt
			);
			AddRow("clue_1",			// the row identifier
			   "Only one character can see me",			//en
			   "Un seul personnage pourra me voir",			//fr
			   "Solo un personaggio può vedermi",			//it
			   "Sólo un personaje puede verme",			//es
			   "Tylko jedna postać może mnie zobaczyć",			//pl
			   "Apenas uma personagem me consegue ver"			//pt
			);
			AddRow("stopWaitingKey",			// the row identifier
			   "[ESC] to stop waiting",			//en
			   "[ECHAP] pour arrêter d'attendre",			//fr
			   "[ESC] per fermare la modalità di attesa",			//it
			   "[ESC] para dejar de esperar",			//es
			   "[ESC] aby przerwać oczekiwanie",			//pl
			   "[ESC] para deixar de esperar"			//pt
			);
			AddRow("skipKey",			// the row identifier
			   "[ESC] to skip credits",			//en
			   "[ECHAP] pour passer les crédits",			//fr
			   "[ESC] per saltare i crediti",			//it
			   "[ESC] para saltar créditos",			//es
			   "[ESC] aby pominąć napisy końcowe",			//pl
			   "[ESC] para saltar os créditos"			//pt
			);
			AddRow("cutsceneCannotBeSkipped",			// the row identifier
			   "This cutscene cannot be skipped",			//en
			   "Cette cinématique ne peux être passée",			//fr
			   "Questo filmato non può essere saltato",			//it
			   "Esta escena no se puede saltar",			//es
			   "Ten przerywnik nie może zostać pominięty",			//pl
			   "Esta cena não pode ser ignorada"			//pt
			);
			AddRow("objectDamaged",			// the row identifier
			   "Damaged object",			//en
			   "Objet endommagé",			//fr
			   "Oggetto danneggiato",			//it
			   "Objeto dañado",			//es
			   "Objekt uszkodzony",			//pl
			   "Objeto danificado"			//pt
			);
			AddRow("objectDamagedDESCR",			// the row identifier
			   "Maybe a return to the past will fix it?",			//en
			   "Peut être qu'un retour vers le passé le réparera?",			//fr
			   "Potrebbe aggiustarlo un ritorno al passato?",			//it
			   "¿Puede que una vuelta al pasado lo arregle?",			//es
			   "Może powrót do przeszłości to naprawi?",			//pl
			   "Talvez um regresso ao passado o conserte?"			//pt
			);
			AddRow("compilationSuccessful",			// the row identifier
			   "Compilation Successful",			//en
			   "Compilation réussie",			//fr
			   "Compilazione Conseguita",			//it
			   "Compilación exitosa",			//es
			   "Kompilacja pomyślna",			//pl
			   "Compilação bem sucedida"			//pt
			);
			AddRow("compilationSuccessfulDESCR",			// the row identifier
			   "On bedroom's computer, sync the macrocode data to the cd player and burn a blank cd",			//en
			   "Sur l'ordinateur de la chambre, synchroniser les données de l'éditeur de macrocode avec le lecteur cd et graver un cd vierge avec le programme",			//fr
			   "Sul computer della camera da letto, sincronizza i dati della console del macro con il lettore cd e masterizza un cd vuoto",			//it
			   "En el ordenador de la habitación, sincroniza los datos de la consola de macros con el lector de CD y graba un CD en blanco.",			//es
			   "Na komputerze w sypialni, zsynchronizuj dane makro-kodu z napędem CD i wypal czystą płytę",			//pl
			   "No computador do quarto, sincroniza os dados do macrocode no leitor de CDs e grave em um CD vazio"			//pt
			);
			AddRow("programInstalable",			// the row identifier
			   "Instalable Program",			//en
			   "Programme Installable",			//fr
			   "Programma installabile",			//it
			   "Programa instalable",			//es
			   "Program Instalowalny",			//pl
			   "Programa instalável"			//pt
			);
			AddRow("programInstalableDESCR",			// the row identifier
			   "Require to be installed on the computer to run",			//en
			   "Nécessite d'être installé sur l'ordinateur pour être exécuté",			//fr
			   "Richiede di essere installato sul computer per poter funzionare",			//it
			   "Necesita ser instalado en el ordenador para funcionar",			//es
			   "Musi zostać zainstalowany na komputerze przed uruchomieniem",			//pl
			   "Requer instação no computador para executar"			//pt
			);
			AddRow("programStandalone",			// the row identifier
			   "Standalone Program",			//en
			   "Programme Autonome",			//fr
			   "Programma Autonomo",			//it
			   "Programa autoejecutable",			//es
			   "Program Natywny",			//pl
			   "Programa autônomo"			//pt
			);
			AddRow("programStandaloneDESCR",			// the row identifier
			   "Runs directly on the computer, without installation",			//en
			   "S'exécute directement sur l'ordinateur, sans installation",			//fr
			   "Si avvia direttamente sul computer, senza installazione",			//it
			   "Se ejecuta directamente en el ordenador, sin instalación",			//es
			   "Działa od razu na komputerze, nie wymaga instalacji",			//pl
			   "Executa diretamente no computador, sem instalação"			//pt
			);
			AddRow("programStandaloneSecured",			// the row identifier
			   "Standalone Secured Program",			//en
			   "Programme Autonome Securisé",			//fr
			   "Programma Autonomo Protetto",			//it
			   "Programa autoejecutable seguro",			//es
			   "Zabezpieczony Program Natywny",			//pl
			   "Programa Autónomo Protegido"			//pt
			);
			AddRow("programStandaloneSecuredDESCR",			// the row identifier
			   "Runs directly on the computer, without installation.\nProtected by the Master Code system.",			//en
			   "S'exécute directement sur l'ordinateur, sans installation.\nProtégé par le système de Code Maitre.",			//fr
			   "Si avvia direttamente sul computer, senza installazione.\nProtetto dal sistema di Codice Principale.",			//it
			   "Se ejecuta directamente en el ordenador, sin instalación.\nProtegido por el sistema de Código Maestro.",			//es
			   "Działa od razu na komputerze, nie wymaga instalacji.\nChroniony przez system Master Kodów.",			//pl
			   "Corre diretamente no computador, sem instalação.\nProtegido pelo sistema Master Code."			//pt
			);
			AddRow("needsStudySession",			// the row identifier
			   "Study session needed",			//en
			   "Besoin de session d'étude",			//fr
			   "Sessione di studio necessaria",			//it
			   "Necesita sesión de estudio",			//es
			   "Wymagana sesja nauki",			//pl
			   "Sessão de estudo necessária"			//pt
			);
			AddRow("needsStudySessionDESCR",			// the row identifier
			   "Rendez vous to a study spot (library, bedroom, big park tree...)",			//en
			   "Rendez vous à un lieu d'étude (libraire, chambre, grand arbre dans le parc...)",			//fr
			   "Dirigiti verso un luogo di studio (biblioteca, camera da letto, l'albero grande del bosco,...)",			//it
			   "Ve a un lugar de estudio (biblioteca, habitación, el Gran Árbol del parque...)",			//es
			   "Udaj się do miejsca nauki (biblioteka, sypialnia, duże drzewo w parku...)",			//pl
			   "Dirige-te a um ponto de estudo (biblioteca, quarto, árvore do parque maior...)"			//pt
			);
			AddRow("needsResearchSession",			// the row identifier
			   "Research session needed",			//en
			   "Besoin de session de recherche",			//fr
			   "Sessione di ricerca necessaria",			//it
			   "Necesita sesión de investigación",			//es
			   "Wymagana sesja researchu",			//pl
			   "Sessão de investigação necessária"			//pt
			);
			AddRow("needsResearchSessionDESCR",			// the row identifier
			   "Look out for inspiration with the subject [X]",			//en
			   "Cherchez de l'inspiration avec le sujet de recherche [X]",			//fr
			   "Cerca ispirazione per il soggetto di ricerca [X]",			//it
			   "Busca inspiración sobre el tema [X]",			//es
			   "Poszukaj inspiracji w temacie [X]",			//pl
			   "Proccura inspiração com o sujeito [X]"			//pt
			);

			AddRow("readyToStructure",			// the row identifier
			   "Ready for structuring",			//en
			   "Prêt à structurer",			//fr
			   "Pronto per l'inizializzazione",			//it
			   "Listo para estructurar",			//es
			   "Gotowe do konstrukcji",			//pl
			   "Pronto para estruturação"			//pt
			);
			AddRow("readyToStructureDESCR",			// the row identifier
			   "On bedroom's computer:\n-load the floppy disk\n-use the floppy drive program to set up the program structure",			//en
			   "Sur l'ordinateur de la chambre:\n-charger la disquette\n-utilisez le programme du lecteur de disquette pour établir la structure du programme",			//fr
			   "Sul computer della camera da letto:\n-carica il disco\n-utilizza i comandi del programma del disco per stabilire la struttura del programma",			//it
			   "En el ordenador de la habitación:\n-carga un disquete\n-usa los comandos del programa de disquete para establecer la estructura del programa",			//es
			   "Na komputerze w sypialni:\n- załaduj dyskietkę\n- użyj programu z dyskietki, aby ustawić konstrukcję programu",			//pl
			   "No computador do quarto:\n-carrega a disquete\n-usa o programa da drive de disquete para configurar a estrutura do programa"			//pt
			);
			AddRow("readyToCompile",			// the row identifier
			   "Ready to compile",			//en
			   "Prêt à compiler",			//fr
			   "Pronto per la compilazione",			//it
			   "Listo para compilar",			//es
			   "Gotowy do kompilacji",			//pl
			   "Pronto para compilar"			//pt
			);
			AddRow("readyToCompileDESCR",			// the row identifier
			   "On bedroom's computer:\n-load floppy disc in macrocode editor \n-use \"mcode.compile\"",			//en
			   "Sur l'ordinateur de la chambre:\n-charger la disquette dans l'éditeur de macrocode\n-utilisez \"mcode.compile\"",			//fr
			   "Sul computer della camera da letto:\n-carica il disco nell'editor macrocode\n-utilizza \"mcode.compile\"",			//it
			   "En el ordenador de la habitación:\n-carga un disquete en el editor de código macro\n-usa \"mcode.compile\"",			//es
			   "Na komputerze w pokoju:\n-załaduj dyskietkę\u00A0w edytorze makrokodu\n-użyj \"mcode.compile\"",			//pl
			   "No computador do quarto, usa o programa de compilação.\n-insere um disquete no editor de macrocódigo\n-usa \"mcode.compile\""			//pt
			);
			AddRow("readyToEdit",			// the row identifier
			   "Ready to edit",			//en
			   "Prêt à éditer",			//fr
			   "Pronto per la programmazione",			//it
			   "Listo para programar",			//es
			   "Gotowy do kodowania",			//pl
			   "Pronto para programar"			//pt
			);
			AddRow("readyToEditDESCR",			// the row identifier
			   "On bedroom's computer (or laptop):\n-load floppy disc in macrocode editor \n-fix issues left in the code",			//en
			   "Sur l'ordinateur de la chambre (ou le portable):\n-charger la disquette dans l'éditeur de macrocode\n-corriger les dernières erreurs du programme",			//fr
			   "Sul computer della camera da letto (o portatile):\n-carica il disco nell'editor macrocode\n-risolvi i problemi rimasti nel codice",			//it
			   "En el ordenador de la habitación (o en el portátil):\n-carga un disquete en el editor de código macro\n-arregla los problemas que haya en el código",			//es
			   "Na komputerze w pokoju (lub laptopie):\n-załaduj dyskietkę w edytorze makrokodu\n-napraw pozostałe błędy w kodzie",			//pl
			   "No computador do quarto:\n-insere o disquete no editor de macrocode\n-corrige os restantes erros no código"			//pt
			);
			AddRow("needsCodeSession",			// the row identifier
			   "Code session needed",			//en
			   "Besoin de session de code",			//fr
			   "Sessione di programmazione necessaria",			//it
			   "Necesita sesión de programación",			//es
			   "Wymagana sesja programowania",			//pl
			   "Sessão de programação necessária"			//pt
			);
			AddRow("needsCodeSessionDESCR",			// the row identifier
			   "In the agenda, select 'code session' and choose the action 'make a code session'.",			//en
			   "Dans l'agenda, selectionnez 'session de code' et choisissez l'action 'faire une session de code'.",			//fr
			   "Nell'agenda, seleziona 'sessione di programmazione' e scegli l'azione 'crea una sequenza di codice'.",			//it
			   "En la agenda, selecciona \"sesión de programación\" y elige la acción \"hacer una sesión de programación\".",			//es
			   "W terminarzu, wybierz \"sesja\u00A0programowania\", a następnie wybierz akcję \"zaplanuj sesję\u00A0kodowania\". ",			//pl
			   "Na agenda, seleciona \"sessão de programação\" e escolhe a ação \"fazer uma sessão de programação\"."			//pt
			);
			AddRow("readyToSync",			// the row identifier
			   "Ready to sync and burn",			//en
			   "Prêt à synchroniser et graver",			//fr
			   "Pronto per la sincronizzazione e masterizzazione",			//it
			   "Listo para sincronizar y grabar",			//es
			   "Gotowy do synchronizacji i wypalania",			//pl
			   "Pronto para sinc. e gravar"			//pt
			);
			AddRow("readyToSyncDESCR",			// the row identifier
			   "On bedroom's computer:\n-load floppy disk in macrocode editor \n-load an empty disk (get one in the drawer next to the closet)\n-use \"cd.syncfrom.mcode\"",			//en
			   "Sur l'ordinateur de la chambre:\n-charger la disquette dans l'éditeur de macrocode\n-charger un cd vierge (prenez en un dans le tiroir à côté de l'armoire)\n-utilisez \"cd.syncfrom.mcode\"",			//fr
			   "Sul computer della camera da letto:\n-carica il disco nell'editor macrocode\n-carica un disco vuoto (prendine uno nel cassetto accanto al guardaroba)\n-utilizza \"cd.syncfrom.mcode\"",			//it
			   "En el ordenador de la habitación:\n-carga un disquete en el editor de código macro\n-inserta un disco vacío (coge uno del cajón junto al armario)\n-usa \"cd.syncfrom.mcode\"",			//es
			   "Na komputerze w pokoju:\n-załaduj dyskietkę w edytorze makrokodu\n-załaduj pustą płytę (weź jedną z szuflady obok szafy)\n-użyj \"cd.syncfrom.mcode\"",			//pl
			   "No computador do quarto:\n-insere o disquete no editor de macrocode\n-insere um disco vazio (obtém um na gaveta ao pé do roupeiro)\n-usa \"cd.syncfrom.mcode\""			//pt
			);
			AddRow("needsRevision",			// the row identifier
			   "Needs revisions",			//en
			   "Besoin de revisions",			//fr
			   "Revisione necessaria",			//it
			   "Necesita revisión",			//es
			   "Wymaga poprawek",			//pl
			   "Necessita revisão"			//pt
			);
			AddRow("needsRevisionDESCR",			// the row identifier
			   "Upload the code to Aelita so she can revise it.\n-\"lyokoconnect\"\n-\"lyokoconnect.upload.fd\"",			//en
			   "Mettez le code en ligne pour qu'Aelita puisse l'améliorer.\n- \"lyokoconnect\"\n- \"lyokoconnect.upload.fd\"",			//fr
			   "Invia il codice ad Aelita cosicchè lei possa revisionarlo.\n-\"lyokoconnect\"\n-\"lyokoconnect.upload.fd\"",			//it
			   "Sube el código para que Aelita lo revise.\n-\"lyokoconnect\"\n-\"lyokoconnect.upload.fd\"",			//es
			   "Wyślij kod do Aelity, aby mogła go przejrzeć.\n- \"lyokoconnect\"\n- \"lyokoconnect.upload.fd\"",			//pl
			   "Carrega o código para a aelita para que ela o possa rever.\n-\"lyokoconnect\"\n-\"lyokoconnect.upload.fd\""			//pt
			);
			AddRow("needsRevision_Earth",			// the row identifier
			   "Needs revisions",			//en
			   "Besoin de revisions",			//fr
			   "Revisione necessaria",			//it
			   "Necesita revisión",			//es
			   "Wymaga poprawek",			//pl
			   "Necessita revisão"			//pt
			);
		
			AddRow("needsRevision_EarthDESCR",			// the row identifier
			   "Ask Aelita to revise it by visiting her and giving her the floppy disk.",			//en
			   "Demandez à Aelita de l'améliorer en allant la voir et en lui donnant la disquette.",			//fr
			   "Chiedi ad Aelita di revisionarlo andando da lei e dandole il disco.",			//it
			   "Pide a Aelita que lo revise visitándola y dándole el disquete.",			//es
			   "Poproś Aelitę o przejrzenie kodu odwiedzając ją\u00A0i przekazując jej odpowiednią\u00A0dyskietkę.",			//pl
			   "Pede a Aelita que o reveja, visitando-a e dando-lhe a disquete."			//pt
			);
			AddRow("underRevision",			// the row identifier
			   "Under revision",			//en
			   "En cours de revision",			//fr
			   "In revisione",			//it
			   "En revisión",			//es
			   "W trakcie poprawek",			//pl
			   "Sob revisão"			//pt
			);


			AddRow("underRevisionDESCR",			// the row identifier
			   "Aelita has the code on her side and is fixing it.\nShe'll inform you when it will be available again for editing.",			//en
			   "Aelita fait des corrections du code de son côté.\nElle vous informera lorsqu'il sera de nouveau éditable",			//fr
			   "Aelita possiede il codice dall'altra parte e ci sta lavorando su. Ti avviserà non appena quest'ultimo sarà nuovamente disponibile per ulteriori modifiche.",			//it
			   "Aelita tiene el código con ella y lo está arreglando.\nTe informará cuando lo vuelva a tener disponible para editar.",			//es
			   "Aelita ma kod u siebie i jest w trakcie jego poprawiania.\nPoinformuje cię, kiedy będzie znowu dostępny do edycji.",			//pl
			   "A Aelita está com o código e está a repará-lo.\nEla irá informar-te quando estiver disponível novamente para edição."			//pt
			);
			AddRow("needsRevisionDESCR_OLD",			// the row identifier
			   "Ask for a revision of your code. ([FRIEND])",			//en
			   "Demandez une revision de votre code ([FRIEND])",			//fr
			   "Chedi per una revisione del tuo codice. ([FRIEND])",			//it
			   "Pide a un amigo que revise tu código ([FRIEND])",			//es
			   "Poproś o poprawienie swojego kodu. ([FRIEND])",			//pl
			   "Pede uma revisão do teu código. ([FRIEND])"			//pt
			);
			AddRow("waiting",			// the row identifier
			   "Pending",			//en
			   "En attente",			//fr
			   "In attesa",			//it
			   "Pendiente",			//es
			   "Oczekiwanie",			//pl
			   "Pendente"			//pt
			);
			AddRow("waitingDESCR",			// the row identifier
			   "Wait for code revisions ([FRIEND])",			//en
			   "Attendez les revisions de code ([FRIEND])",			//fr
			   "Attendi le revisioni del codice ([FRIEND])",			//it
			   "Espera a las revisiones del código ([FRIEND])",			//es
			   "Czekaj na poprawienie kodu ([FRIEND])",			//pl
			   "Espera por revisões de código ([FRIEND])"			//pt
			);
			AddRow("XwantsToCrossYourPath",			// the row identifier
			   "[FRIEND] wants to cross your path",			//en
			   "[FRIEND] veut croiser votre chemin",			//fr
			   "[FRIEND] vorrebbe incrociare il tuo percorso",			//it
			   "[FRIEND] quiere cruzar tu camino",			//es
			   "[FRIEND] chce otworzyć przejście",			//pl
			   "[FRIEND] qrer atravessar o teu caminho"			//pt
			);
			AddRow("failedToGetInfo",			// the row identifier
			   "[FRIEND] couldn't find the information you requested",			//en
			   "[FRIEND] n'a pas réussi à trouver les informations que vous lui avez demandé",			//fr
			   "[FRIEND] non è riuscito a trovare l'informazione che gli hai richiesto",			//it
			   "[FRIEND] no ha podido encontrar la información que le has pedido",			//es
			   "[FRIEND] nie mógł znaleźć informacji, które chciałeś",			//pl
			   "[FRIEND] não pôde encontrar a informação que pediste"			//pt
			);
			

			AddRow("showObjectiveInfos",			// the row identifier
			   "Display objective's informations",			//en
			   "Afficher les informations de l'objectif",			//fr
			   "Mostra le informazioni dell'obiettivo",			//it
			   "Mostrar la información del objetivo",			//es
			   "Wyświetl informacje o celu",			//pl
			   "Mostrar as informações do objetivo"			//pt
			);


			AddRow("chapterToBeCompleted",			// the row identifier
			   "Chapter to be completed",			//en
			   "Chapitre à compléter",			//fr
			   "Capitolo da completare",			//it
			   "Capítulo por completar",			//es
			   "Rozdział do ukończenia",			//pl
			   "Capítulo por completar"			//pt
			);
			AddRow("gameOver_chapterFail",			// the row identifier
			   "Chapter Failed",			//en
			   "Echec du chapitre",			//fr
			   "Capitolo non completato",			//it
			   "Capítulo no superado",			//es
			   "Rozdział zakończony niepowodzeniem",			//pl
			   "Capítulo Falhado"			//pt
			);
			AddRow("gameOver_chapterComplete",			// the row identifier
			   "Chapter Completed",			//en
			   "Chapitre complété",			//fr
			   "Capitolo completato",			//it
			   "Capítulo completado",			//es
			   "Rozdział ukończony",			//pl
			   "Capítulo Completo"			//pt
			);
			AddRow("gameOver_objectiveFailed",			// the row identifier
			   "Objective Failed",			//en
			   "Echec de l'objectif",			//fr
			   "Obiettivo fallito",			//it
			   "Objetivo fallado",			//es
			   "Cel niespełniony",			//pl
			   "Objetivo Falhado"			//pt
			);
			AddRow("gameOver_objectiveSucceded",			// the row identifier
			   "Objective Succeded",			//en
			   "Objectif atteint",			//fr
			   "Obiettivo conseguito",			//it
			   "Objetivo conseguido",			//es
			   "Cel wypełniony",			//pl
			   "Objetivo Bem-Sucedido"			//pt
			);
			

			AddRow("gameOver_dataStolen",			// the row identifier
			   "Xana has stolen all data from supercomputer",			//en
			   "Xana a volé toutes les données du supercalculateur",			//fr
			   "Xana ha rubato tutti i dati dal supercomputer",			//it
			   "Xana ha robado todos los datos del superordenador",			//es
			   "Xana ukradł wszystkie dane z superkomputera",			//pl
			   "a xana roubou todos os dados do supercomputador"			//pt
			);
			AddRow("gameOver_hopper",			// the row identifier
			   "Taldalor Hopper lost",			//en
			   "Taldalor Hopper perdu",			//fr
			   "Taldalor Hopper perso ",			//it
			   "Taldalor Hopper perdido",			//es
			   "Taldalor Hopper utracony",			//pl
			   "Taldalor Hopper perdido"			//pt
			);
			AddRow("gameOver_skidbladnir",			// the row identifier
			   "Skidbladnir lost",			//en
			   "Skidbladnir perdu",			//fr
			   "Skidbladnir persa",			//it
			   "Skidbladnir perdido",			//es
			   "Skidbladnir utracony",			//pl
			   "Skidbladnir perdido"			//pt
			);
			AddRow("gameOver_navskid",			// the row identifier
			   "Navskid and Lyokowarrior lost",			//en
			   "Navskid et Lyokoguerrier perdu",			//fr
			   "Navskid e Guerriero Lyoko persi",			//it
			   "Navskid y Guerrero de Lyoko perdidos",			//es
			   "Navskid oraz Wojownik Lyoko utraceni",			//pl
			   "Navskid e Guerreiro de Lyoko perdido"			//pt
			);
			AddRow("gameOver_xanaClefsLyoko",			// the row identifier
			   "Xana has stolen the keys of Lyoko from Aelita",			//en
			   "Xana a volé les clefs de Lyoko d'Aelita",			//fr
			   "Xana ha rubato le chiavi di Lyoko da Aelita",			//it
			   "Xana ha robado a Aelita las llaves de Lyoko",			//es
			   "Xana ukradł Aelicie klucze do Lyoko",			//pl
			   "a xana roubou da Aelita as chaves de Lyoko"			//pt
			);
			AddRow("gameOver_pylon",			// the row identifier
			   "Nuclear power plant has been destroyed",			//en
			   "La centrale nucléaire a été détruite",			//fr
			   "La centrale nucleare è stata distrutta",			//it
			   "La central nuclear ha sido destruida",			//es
			   "Elektrownia atomowa została zniszczona",			//pl
			   "A central nuclear foi destruída"			//pt
			);
			AddRow("gameOver_meteor",			// the row identifier
			   "The meteorite has destroyed the factory",			//en
			   "La météorite a détruit l'usine",			//fr
			   "Il meteorite ha distrutto la fabbrica",			//it
			   "El meteorito ha destruido la fábrica",			//es
			   "Meteoryt zniszczył fabrykę",			//pl
			   "O meteorito destruiu a fábrica"			//pt
			);
			AddRow("gameOver_autobus",			// the row identifier
			   "Electric bus has collided with petrochemical plant.",			//en
			   "L'autobus est rentré en colision avec l'usine pétrochimique",			//fr
			   "L'autobus si è scontrato con l'impianto petrolchimico",			//it
			   "El bus eléctrico ha chocado con la planta petroquímica",			//es
			   "Elektryczny autobus uszkodził zakład petrochemiczny.",			//pl
			   "O autocarro elétrico colidiu com a central petroquímica."			//pt
			);
			AddRow("gameOver_train",			// the row identifier
			   "Train collision occurred",			//en
			   "La colision de trains s'est produite",			//fr
			   "I treni si sono collisi",			//it
			   "Se ha producido una colisión de trenes",			//es
			   "Pociągi zderzyły się",			//pl
			   "Ocorreu a colisão de comboios"			//pt
			);
			AddRow("gameOver_spectre",			// the row identifier
			   "Xana´s attack - too much damages has been done",			//en
			   "L'attaque de xana a fait trop de dégâts sur terre",			//fr
			   "Attacco di Xana - sono stati inflitti troppi danni",			//it
			   "El ataque de xana ha causado demasiados daños",			//es
			   "Atak Xany spowodował zbyt duże zniszczenia",			//pl
			   "O ataque da xana causou muitos danos"			//pt
			);
			AddRow("gameOver_lyokoCore",			// the row identifier
			   "Lyoko's core has been destroyed",			//en
			   "Le coeur de lyoko a été détruit",			//fr
			   "Il nucleo di Lyoko è stato distrutto",			//it
			   "El núcleo de lyoko ha sido destruido",			//es
			   "Rdzeń lyoko został zniszczony",			//pl
			   "O núcleo de lyoko foi destruído"			//pt
			);
			AddRow("gameOver_discretion",			// the row identifier
			   "Your secret has been uncovered by the authorities!",			//en
			   "Votre secret a été révélé aux autorités",			//fr
			   "Il vostro segreto è stato smascherato dalle autorità!",			//it
			   "¡las autoridades han descubierto tu secreto!",			//es
			   "Twój sekret został odkryty przez służby!",			//pl
			   "O teu segredo foi descoberto pelas autoridades!"			//pt
			);
			// Only the English text is filled in; the other five languages hold empty strings.
			AddRow("gameOver_vitality",			// the row identifier
			   "vitality game over",			//en
			   "",			//fr
			   "",			//it
			   "",			//es
			   "",			//pl
			   ""			//pt
			);
			AddRow("gameOver_lostLw",			// the row identifier
			   "You've lost definitely a lyokowarrior",			//en
			   "Vous avez perdu un lyokoguerrier de manière définitive",			//fr
			   "Un Guerriero Lyoko è stato perso definitivamente",			//it
			   "Has perdido definitivamente un Guerrero de Lyoko",			//es
			   "Utraciłeś bezpowrotnie wojownika lyoko",			//pl
			   "Perdeste permanentemente um Guerreiro de Lyoko!"			//pt
			);
			AddRow("gameOver_noWakeUp",			// the row identifier
			   "Nobody was available to wake you up during the attack",			//en
			   "Personne n'a pu vous réveiller pendant l'attaque",			//fr
			   "Nessuno era disponibile per svegliarti durante un attacco",			//it
			   "Nadie ha podido despertarte durante un ataque",			//es
			   "Nikt nie mógł cię obudzić podczas ataku",			//pl
			   "Ninguém estava disponível para acordá-lo durante o ataque"			//pt
			);
			AddRow("gameOver_surchauffe",			// the row identifier
			   "Supercomputer has overheated too much!",			//en
			   "Le supercalculateur a trop surchauffé !",			//fr
			   "Il supercomputer si è surriscaldato troppo!",			//it
			   "¡el superordenador de ha sobrecalentado!",			//es
			   "Superkomputer za bardzo się przegrzał!",			//pl
			   "O supercomputador sobreaqueceu demais!"			//pt
			);
			AddRow("gameOver_securitybreach",			// the row identifier
			   "XANA compromised the supercomputer by taking over your activated tower.",			//en
			   "XANA a compromis le supercalculateur en prenant le contrôle de votre tour activée.",			//fr
			   "Xana ha compromesso il supercomputer assumendo il controllo della torre che avevi attivato.",			//it
			   "X.A.N.A. ha comprometido el superordenador tomando el control de la torre que habías activado.",			//es
			   "XANA przejął superkomputer poprzez przejęcie aktywowanej przez ciebie wieży.",			//pl
			   "A Xana comprometeu o supercomputador tomando posse da tua torre ativada."			//pt
			);
			AddRow("gameOver_gameEnd",			// the row identifier
			   "Game ended",			//en
			   "Fin de partie",			//fr
			   "Gioco terminato",			//it
			   "Fin del juego",			//es
			   "Koniec gry",			//pl
			   "Jogo terminado"			//pt
			);
			AddRow("gameOver_skidbreachOLD",			// the row identifier
			   "XANA compromised the Skidbladnir by taking over your activated tower.",			//en
			   "XANA a compromis le Skidbladnir en prenant le contrôle de votre tour activée.",			//fr
			   "Xana ha compromesso la Skidbladnir assumendo il controllo della torre che avevi attivato.",			//it
			   "X.A.N.A. ha comprometido el Skidbladnir tomando el control de la torre que habías activado.",			//es
			   "XANA przejął Skidbladnir poprzez przejęcie aktywowanej przez ciebie wieży.",			//pl
			   "A XANA comprometeu o Skidbladnir ao tomar controlo da tua torre ativada."			//pt
			);

			AddRow("skidDataCompromised",			// the row identifier
			   "Skidbladnir data compromised by XANA",			//en
			   "Données du Skidbladnir compromises par XANA",			//fr
			   "I dati della Skidbladnir sono stati compromessi da Xana",			//it
			   "Datos del Skidbladnir comprometidos por X.A.N.A.",			//es
			   "Dane Skidbladnira przejęte przez Xanę",			//pl
			   "Dados do Skidbladnir comprometidos pela XANA"			//pt
			);
			AddRow("allChallengesCompleted",			// the row identifier
			   "All challenges have been completed!",			//en
			   "Tous les défis ont été relevés!",			//fr
			   "Tutte le challenge sono state completate!",			//it
			   "¡Se han completado todos los desafíos!",			//es
			   "Wszystkie wyzwania zostały ukończone!",			//pl
			   "Todos os desafios foram completados!"			//pt
			);
			AddRow("clockNoSafeOut",			// the row identifier
			   "Lyokowarriors outside tower",			//en
			   "Lyokoguerriers en dehors des tours",			//fr
			   "Guerrieri lyoko al di fuori dalla torre",			//it
			   "Guerreros de lyoko fuera de una torre",			//es
			   "Wojownicy lyoko poza wieżą",			//pl
			   "Guerreiros de lyoko fora da torre"			//pt
			);
			AddRow("clockNoSafeOutAndSkid",			// the row identifier
			   "Lyokowarriors outside tower or Skid",			//en
			   "Lyokoguerriers en dehors des tours ou du Skid",			//fr
			   "Guerrieri lyoko al di fuori dalla torre o dalla Skid",			//it
			   "Guerreros de lyoko fuera de una torre o del Skid",			//es
			   "Wojownicy lyoko poza wieżą lub Skidem",			//pl
			   "Guerreiros de lyoko fora da torre ou Skid"			//pt
			);
			AddRow("saveGameOptionsConflict",			// the row identifier
			   "Save game conflict",			//en
			   "Erreur de sauvegarde du jeu",			//fr
			   "Conflitto nel salvataggio di gioco",			//it
			   "Conflicto en el guardado del juego",			//es
			   "Błąd zapisu gry",			//pl
			   "Conflito de jogo salvo"			//pt
			);
			AddRow("saveSettingsConflict",			// the row identifier
			   "Save settings conflict",			//en
			   "Erreur de sauvegarde de la configuration",			//fr
			   "Conflitto nel salvataggio di configurazione",			//it
			   "Conflicto en el guardado de los ajustes",			//es
			   "Błąd zapisu ustawień",			//pl
			   "Conflito de configuração de salvamento"			//pt
			);
			AddRow("saveProfileConflict",			// the row identifier
			   "Save profile conflict",			//en
			   "Erreur de sauvegarde du profil de joueur",			//fr
			   "Conflitto nel salvataggio del profilo",			//it
			   "Conflicto en el guardado del perfil",			//es
			   "Błąd zapisu profilu",			//pl
			   "Conflito de salvamento de perfil"			//pt
			);
			AddRow("selectProfilePrevious",			// the row identifier
			   "Select profile from a previous cycle",			//en
			   "Sélectionner le profil d'un cycle précédent",			//fr
			   "Seleziona un profilo da un ciclo precedente",			//it
			   "Selecciona un perfil de un ciclo anterior",			//es
			   "Wybierz profil z poprzedniego cyklu",			//pl
			   "Selecionar perfil de um ciclo anterior"			//pt
			);
			AddRow("doWhitelist",			// the row identifier
			   "Please whitelist the game from your antivirus",			//en
			   "Merci de whitelister le jeu dans vos antivirus",			//fr
			   "Per favore, crea un'eccezione per il gioco dal tuo antivirus",			//it
			   "Por favor agrega el juego a las excepciones de tu antivirus",			//es
			   "Proszę wykluczyć grę ze skanowania w swoim antywirusie",			//pl
			   "Por favor, permite o jogo no teu antivírus"			//pt
			);
			AddRow("saveAndQuitDiary",			// the row identifier
			   "Save and quit",			//en
			   "Sauvegarder et quitter",			//fr
			   "Salva ed esci",			//it
			   "Salir y guardar",			//es
			   "Zapisz I wyjdź",			//pl
			   "Salvar e sair"			//pt
			);
			AddRow("unavailableTillAttackEnds",			// the row identifier
			   "Unavailable for the rest of the attack",			//en
			   "Indisponible jusqu'à la fin de l'attaque",			//fr
			   "Non disponibile per il resto dell'attacco",			//it
			   "No disponible hasta que acabe el ataque",			//es
			   "Niedostępne przez resztę ataku",			//pl
			   "Indisponível pelo resto do ataque"			//pt
			);
			AddRow("unavailableTillMissionEnds",			// the row identifier
			   "Unavailable for the rest of the mission",			//en
			   "Indisponible jusqu'à la fin de la mission",			//fr
			   "Non disponibile per il resto della missione",			//it
			   "No disponible hasta que acabe la misión",			//es
			   "Niedostępne przez resztę misji",			//pl
			   "Indisponível até ao fim da missão"			//pt
			);
			AddRow("unavailableBlockedUsePhone",			// the row identifier
			   "Absent, reachable by phone",			//en
			   "Absent, joignable par téléphone",			//fr
			   "Assente, raggiungibile con cellulare",			//it
			   "Ausente, alcanzable con el teléfono",			//es
			   "Nieobecny, dostępny przez telefon",			//pl
			   "Ausente, alcançável pelo telemóvel"			//pt
			);
			AddRow("linkToSkidLostClone",			// the row identifier
			   "Link to skid lost - dematerializing clone",			//en
			   "Lien au skid perdu - dematérialisation du clone",			//fr
			   "Collegamento alla skid perso - dematerializzazione del clone",			//it
			   "Vínculo con el Skid perdido - desmaterializando clon",			//es
			   "Połączenie ze skidem utracone - dematerializacja klona",			//pl
			   "Vínculo com o skid perdido - a desmaterializar o clone"			//pt
			);
			AddRow("linkToSkidLost_DematerX",			// the row identifier
			   "Link to skid lost : dematerializing [X]",			//en
			   "Lien au skid perdu : dematérialisation [X]",			//fr
			   "Collegamento con la skid perduto : dematerializzazione",			//it
			   "Vínculo con el Skid perdido: desmaterializando [X]",			//es
			   "Połączenie ze skidem utracone: dematerializowanie [X]",			//pl
			   "Vínculo com o skid perdido - a desmaterializar [X]"			//pt
			);
			AddRow("cloneBeingMater",			// the row identifier
			   "clone is being materialized",			//en
			   "clone en cours de materialisation",			//fr
			   "clone in fase di materializzazione",			//it
			   "un clon está siendo materializado",			//es
			   "Klon w trakcie materializacji",			//pl
			   "clone a ser materializado"			//pt
			);
			AddRow("inDevirt",			// the row identifier
			   "In devirtualization",			//en
			   "En dévirtualisation",			//fr
			   "in devirtualizzazione",			//it
			   "En desvirtualización",			//es
			   "W trakcie dewirtualizacji",			//pl
			   "Em desvirtualização"			//pt
			);
			AddRow("inVirtualWorld",			// the row identifier
			   "In a virtual world",			//en
			   "Dans un monde virtuel",			//fr
			   "In un mondo virtuale",			//it
			   "En un mundo virtual",			//es
			   "W świecie wirtualnym",			//pl
			   "Em um mundo virtual"			//pt
			);
			AddRow("inFrontier",			// the row identifier
			   "Trapped in the frontier",			//en
			   "Piégée.e dans la frontiere",			//fr
			   "Intrappolato nella frontiera",			//it
			   "Atrapado en la frontera",			//es
			   "Uwięziony na granicy",			//pl
			   "Preso na fronteira"			//pt
			);
			AddRow("notAvailableViaRemote",			// the row identifier
			   "Unavailable through remote access",			//en
			   "Indisponible via l'accès distant",			//fr
			   "Non disponibile attraverso accesso remoto",			//it
			   "No disponible en remoto",			//es
			   "Niedostępne poprzez dostęp zdalny",			//pl
			   "Indisponível através de acesso remoto"			//pt
			);
			AddRow("onlyWorksIfEarthAttacks0",			// the row identifier
			   "can only be used when earth attacks option is at 0",			//en
			   "ne peut être utilisé que lorsque l'option 'attaques terrestres' de Xana est à 0",			//fr
			   "Può essere utilizzato solamente quando l'opzione 'attacchi sulla terra' è su 0",			//it
			   "sólo puede ser utilizado cuando la opción de Ataques en la Tierra está a 0",			//es
			   "może być używane tylko wtedy, kiedy opcja ataku na ziemię ma wartość 0",			//pl
			   "só pode ser usado quando a opção de ataques na Terra é 0"			//pt
			);
			// [A] and [B] are separate tokens and must each be replaced by the caller; a
			// translation without one of them shows nothing for it.
			AddRow("saveOlderButCompatible",			// the row identifier
			   "Older version ([A]) but same cycle ([B]), the save should be compatible.",			//en
			   "Ancienne version ([A]) mais cycle identique ([B]), la sauvegarde devrait être compatible.",			//fr
			   "La versione più vecchia ([A]) ma dello stesso ciclo ([B]), il salvataggio dovrebbe essere compatibile.",			//it
			   "Versión antigua ([A]) pero del mismo ciclo([B]), el guardado debería ser compatible.",			//es
			   "Starsza wersja ([A]) ale z tego samego cyklu ([B]), zapis powinien być kompatybilny.",			//pl
			   "Versão antiga ([A]) mas mesmo ciclo ([B]), o jogo salvo deve ser compatível"			//pt
			);
			AddRow("saveIsNewer",			// the row identifier
			   "Save version ([A]) is newer than current version ([B]).",			//en
			   "La version de la sauvegarde ([A]) est plus récente que la version actuelle ([B]).",			//fr
			   "La versione del salvataggio ([A]) è più recente della versione attuale ([B]).",			//it
			   "La versión del guardado ([A]) es más reciente que la versión actual ([B]).",			//es
			   "Wersja zapisu ([A]) jest nowsza od aktualnej wersji ([B]).",			//pl
			   "Versão do jogo salvo ([A]) é mais recente do que a versão atualmente jogada."			//pt
			);
			AddRow("differentBuild",			// the row identifier
			   "Save build ([A]) is different from current build ([B]).",			//en
			   "Build de la sauvegarde ([A]) différente de la build actuelle ([B]).",			//fr
			   "La build del salvataggio ([A]) è differente da quella attuale ([B]).",			//it
			   "La compilación del guardado ([A]) es diferente que la actual ([B]).",			//es
			   "Build zapisu ([A]) jest inny niż aktualny build ([B]).",			//pl
			   "A build do jogo salvo ([A]) é diferente da build atual ([B])."			//pt
			);
			AddRow("incompatibleBuild",			// the row identifier
			   "Save build ([A]) is incompatible with current build ([B]).",			//en
			   "Build de la sauvegarde ([A]) incompatible avec la build actuelle ([B]).",			//fr
			   "La build del salvataggio ([A]) non è compatibile con quella attuale ([B]).",			//it
			   "La compilación del guardado ([A]) no es compatible con la compilación actual ([B]).",			//es
			   "Build zapisu ([A]) jest niekompatybilny z aktualnym buildem ([B]).",			//pl
			   "A build do jogo salvo ([A]) é incompatível com a build atual ([B])."			//pt
			);
			AddRow("agentDematerAutomatically",			// the row identifier
			   "Multi-agent systems automatically dematerialize once their task is completed.",			//en
			   "Les systèmes multi-agents se dématerialisent automatiquement une fois leur tâche terminée.",			//fr
			   "I sistemi multi-agente si dematerializzeranno da soli quando il loro compito si sarà concluso.",			//it
			   "Los sistemas multiagente se desmaterializan automáticamente cuando su tarea se completa.",			//es
			   "Systemy wieloczynnikowe dematerializują\u00A0się automatycznie po wykonaniu swojego zadania.",			//pl
			   "Os sistemas multiagentes desmaterializam-se automaticamente quando a sua tarefa for concluída."			//pt
			);
			AddRow("backToHelpCategories",			// the row identifier
			   "back to help menu categories ([SHORTCUT_BACKHELP])",			//en
			   "retour aux categories d'aide ([SHORTCUT_BACKHELP])",			//fr
			   "Torna alle categorie del menu ([SHORTCUT_BACKHELP])",			//it
			   "Volver a las categorías del menú de ayuda ([SHORTCUT_BACKHELP])",			//es
			   "wróć do kategorii menu pomocy ([SHORTCUT_BACKHELP])",			//pl
			   "Voltar às categorias do menu de ajuda ([SHORTCUT_BACKHELP])"			//pt
			);
		
			AddRow("fewHoursEarlier",			// the row identifier
			   "A few hours earlier...",			//en
			   "Quelques heures plus tôt...",			//fr
			   "Qualche ora prima...",			//it
			   "Unas horas antes...",			//es
			   "Kilka godzin wcześniej...",			//pl
			   "Algumas horas antes..."			//pt
			);
			AddRow("fewHoursLater",			// the row identifier
			   "A few hours later",			//en
			   "Quelques heures plus tard",			//fr
			   "Qualche ora dopo",			//it
			   "Unas horas más tarde",			//es
			   "Kilka godzin później",			//pl
			   "Algumas horas depois"			//pt
			);
			AddRow("inOtherTimes",			// the row identifier
			   "In other times",			//en
			   "En d'autres temps",			//fr
			   "In altri tempi",			//it
			   "En otros tiempos",			//es
			   "W innych czasach",			//pl
			   "Noutros tempos"			//pt
			);
			AddRow("foreverLost",			// the row identifier
			   "Forever lost",			//en
			   "Perdu.e pour toujours",			//fr
			   "Perso/a per sempre",			//it
			   "Perdido/a para siempre",			//es
			   "Utracony na zawsze",			//pl
			   "Perdido/a para sempre"			//pt
			);
			AddRow("possessedByXana",			// the row identifier
			   "Definitely possessed by Xana",			//en
			   "Définitivement possédé.e par Xana",			//fr
			   "Posseduto/a definitivamente da Xana",			//it
			   "Definitivamente poseído por XANA",			//es
			   "Bezpowrotnie opętany przez Xanę",			//pl
			   "Possuído permanentemente pela XANA"			//pt
			);
			AddRow("focusWindowReminder",			// the row identifier
			   "FOCUS ON WINDOW (TAB+CTRL / Double click)",			//en
			   "FOCUS SUR LA FENETRE (TAB+CTRL / Double clic)",			//fr
			   "FOCUS SULLA FINESTRA (TAB+CTRL / Doppio click)",			//it
			   "ENFOCA LA VENTANA (TAB+CTRL / Doble click)",			//es
			   "FOKUS NA OKNIE (TAB+CTRL / Podwójny klik)",			//pl
			   "FOCAR NA JANELA (TAB+CTRL / Duplo clique)"			//pt
			);
			AddRow("askCompleteDiary",			// the row identifier
			   "Press any key to fill the diary",			//en
			   "Pressez n'importe quelle touche pour remplir le journal",			//fr
			   "Premere qualsiasi tasto per riempire il diario",			//it
			   "Pulsa cualquier tecla para llenar el diario",			//es
			   "Naciśnij dowolny klawisz, aby uzupełnić dziennik",			//pl
			   "Pressiona qualquer tecla para preencher o diário"			//pt
			);
			AddRow("askCompleteDate",			// the row identifier
			   "Input entry date (Day/Month/Year)",			//en
			   "Rentrez la date du jour (Jour/Mois/Année)",			//fr
			   "Inserisci la data del giorno (Giorno/Mese/Anno)",			//it
			   "Introduce la fecha de la entrada (Día/Mes/Año)",			//es
			   "Wprowadź datę wpisu (Dzień/Miesiąc/Rok)",			//pl
			   "Insere a data de entrada (Dia/Mês/Ano)"			//pt
			);
			AddRow("alreadyInstalledProgram",			// the row identifier
			   "program is already installed",			//en
			   "le programme est déjà installé",			//fr
			   "programma già installato",			//it
			   "el programa ya está instalado",			//es
			   "program jest już zainstalowany",			//pl
			   "programa já instalado"			//pt
			);
			AddRow("noAnswerAelita",			// the row identifier
			   "No answer",			//en
			   "Pas de réponse",			//fr
			   "Nessuna risposta",			//it
			   "Sin respuesta",			//es
			   "Brak odpowiedzi",			//pl
			   "Sem resposta"			//pt
			);
			AddRow("cannotFindTower",			// the row identifier
			   "tower cannot be found",			//en
			   "tour introuvable",			//fr
			   "La torre non può essere trovata",			//it
			   "Imposible encontrar torre",			//es
			   "nie można znaleźć wieży",			//pl
			   "a torre não pode ser encontrada"			//pt
			);
			AddRow("openCloseX",			// the row identifier
			   "open/close: [X]",			//en
			   "ouvrir/fermer: [X]",			//fr
			   "apri/chiudi: [X]",			//it
			   "abrir/cerrar: [X]",			//es
			   "otwórz/zamknij: [X]",			//pl
			   "abrir/fechar: [X]"			//pt
			);
			AddRow("enableDisableTransfBar",			// the row identifier
			   "enable/disable transf bar procedure",			//en
			   "active/désactive la procédure de transfert",			//fr
			   "abilita/disabilita la procedura della barra di trasferimento",			//it
			   "activar/desactivar proceso de barra de transferencia",			//es
			   "włącz/wyłącz pasek procedury transferu",			//pl
			   "ativar/desativar processo da barra de transferência"			//pt
			);


			AddRow("cineSwitzTitle",			// the row identifier
			   "Switzerland",			//en
			   "Suisse",			//fr
			   "Svizzera",			//it
			   "Suiza",			//es
			   "Szwajcaria",			//pl
			   "Suíça"			//pt
			);
			AddRow("ch03introTitle",			// the row identifier
			   "October 8th, 2004_",			//en
			   "8 Octobre 2004_",			//fr
			   "8 ottobre 2004",			//it
			   "8 de octubre de 2004_",			//es
			   "8 października 2004_",			//pl
			   "8 de Outubro, 2004_"			//pt
			);
			AddRow("ch02annexTitleOLD",			// the row identifier
			   "Kadic Academy\nFebruary 4th, 2004_",			//en
			   "Lycée Collège Kadic\n4 Février 2004_",			//fr
			   "Collegio Kadic\n4 febbraio 2004_",			//it
			   "Academia Kadic\n4 de febrero de 2004_",			//es
			   "Akademia Kadic\n4 lutego 2004_",			//pl
			   "Academia Kadic\n4 de Fevereiro, 2004_"			//pt
			);
			AddRow("ch01introTitle",			// the row identifier
			   "Kadic Academy\nOctober 9th, 2003_",			//en
			   "Lycée Collège Kadic\n9 Octobre 2003_",			//fr
			   "Collegio Kadic\n9 ottobre 2003_",			//it
			   "Academia Kadic\n9 de octubre de 2003_",			//es
			   "Akademia Kadic\n9 października 2003_",			//pl
			   "Academia Kadic\n9 de Outubro de 2003_"			//pt
			);
			AddRow("ch00introTitle",			// the row identifier
			   "April 13th, 2010_",			//en
			   "13 Avril 2010_",			//fr
			   "13 aprile 2010_",			//it
			   "13 de abril de 2010_",			//es
			   "13 kwietnia 2010_",			//pl
			   "13 de Abril de 2010_"			//pt
			);

			// This key is added again further down; since lookup returns the first match, the text
			// in this row is the one callers get.
			AddRow("accessDenied",			// the row identifier
			   "access denied",			//en
			   "accès refusé",			//fr
			   "Accesso negato",			//it
			   "acceso denegado",			//es
			   "odmowa dostępu",			//pl
			   "acesso negado"			//pt
			);
		
			AddRow("accessGranted",			// the row identifier
			   "access granted",			//en
			   "accès autorisé",			//fr
			   "Accesso concesso",			//it
			   "acceso concedido",			//es
			   "dostęp przyznany",			//pl
			   "acesso permitido"			//pt
			);
			AddRow("virtualShellAccess",			// the row identifier
			   "virtual shell access",			//en
			   "accès enveloppe virtuelle",			//fr
			   "Accesso all'involucro virtuale",			//it
			   "Acceso al núcleo virtual",			//es
			   "dostęp do powłoki wirtualnej",			//pl
			   "acesso ao virtual shell"			//pt
			);




			AddRow("gatherTeam",			// the row identifier
			   "Gather the team at the factory!",			//en
			   "Rassemble l'équipe à l'usine!",			//fr
			   "Raduna la squadra nella fabbrica!",			//it
			   "¡Reúne al equipo en la fábrica!",			//es
			   "Zbierz drużynę w fabryce!\n",			//pl
			   "Reúne a equipa na fábrica!"			//pt
			);


			AddRow("damagesIndispoTV",			// the row identifier
			   "damages evaluation unavailable\nmonitor the TV window",			//en
			   "estimation des degats indisponible\nsurveiller la fenêtre TV",			//fr
			   "stima dei danni non disponibile\ncontrolla la finestra della TV",			//it
			   "evaluación de daños no disponible\ncomprueba la TV",			//es
			   "diagnoza zniszczeń niedostępna\nsprawdź okno TV",			//pl
			   "avaliaçãos de danos indisponível\nverifica a janela de TV"			//pt
			);
			AddRow("damagesAnalyzedGmap",			// the row identifier
			   "timing before impact analyzed\nmonitor the global map",			//en
			   "temps avant impact analysé\nsurveiller la carte globale",			//fr
			   "tempo prima dell'impatto analizzato\nmonitorare la mappa globale",			//it
			   "tiempo antes del impacto analizado\nmonitorizar el mapa global",			//es
			   "czas do uderzenia przeanalizowany\nmonitoruj mapę globalną",			//pl
			   "tempo antes do impacto analisado\nmonitorizar o mapa global."			//pt
			);
			AddRow("damagesIndispoLwState",			// the row identifier
			   "damages evaluation unavailable\nmonitor lyokowarrior's state",			//en
			   "estimation des degats indisponible\nsurveiller l'état des lyokoguerriers",			//fr
			   "stima dei danni non disponibile\ncontrolla lo stato dei guerrieri lyoko",			//it
			   "evaluación de daños no disponible\nmonitoriza el estado de los Guerreros de Lyoko",			//es
			   "diagnoza zniszczeń niedostępna\nsprawdź stan zdrowia Wojownika Lyoko",			//pl
			   "avaliaçãos de danos indisponível\nverifica o estado do Guerreiro de Lyoko"			//pt
			);
			AddRow("damagesReplikaFactory",			// the row identifier
			   "damages evaluation unavailable\nmonitor the factory replika map",			//en
			   "estimation des degats indisponible\nsurveiller la carte de l'usine de replika",			//fr
			   "stima dei danni non disponibile\ncontrolla la finestra \"mappa fabbrica replika\"",			//it
			   "evaluación de daños no disponible\nmonitoriza el mapa de la fábrica de la Replika",			//es
			   "diagoza zniszczeń niedostępna\nsprawdź\u00A0mapę replik fabryki",			//pl
			   "avaliação de danos não disponível\nmonitoriza o mapa da replika da fábrica"			//pt
			);
			AddRow("locUnavailableOutsideAlert",			// the row identifier
			   "Localization info unavailable outside alert mode",			//en
			   "Info de localisation indisponible en dehors du mode alerte",			//fr
			   "Informazioni di localizzazione non disponibili al di là della modalità allarme",			//it
			   "Información de la ubicación no disponible fuera del modo alerta",			//es
			   "Informacje o lokalizacji niedostępne poza trybem alertu",			//pl
			   "Informação de localização indisponível fora do modo de alerta"			//pt
			);
			AddRow("disconnectedByHost",			// the row identifier
			   "Disconnected by host",			//en
			   "Déconnecté par l'hôte",			//fr
			   "Disconnesso dall'host",			//it
			   "Desconectado por el anfitrión",			//es
			   "Rozłączony przez hosta",			//pl
			   "desconectado pelo host"			//pt
			);
			AddRow("disconnectionIn",			// the row identifier
			   "Disconnecting in...",			//en
			   "Deconnexion dans...",			//fr
			   "Disconnessione in...",			//it
			   "Desconectando en...",			//es
			   "Rozłączenie za...",			//pl
			   "desconectando em..."			//pt
			);
			AddRow("increaseCalculationPower",			// the row identifier
			   "Increase calculation power",			//en
			   "Augmentation de la puissance de calcul",			//fr
			   "Incrementazione della potenza di calcolo",			//it
			   "Incremento de potencia de cálculo",			//es
			   "Zwiększ moc obliczeniową",			//pl
			   "aumentar poder de cálculo"			//pt
			);
			AddRow("decreaseCalculationPower",			// the row identifier
			   "Decrease calculation power",			//en
			   "Diminution de la puissance de calcul",			//fr
			   "Diminuzione della potenza di calcolo",			//it
			   "Decremento de potencia de cálculo",			//es
			   "Zmniejsz moc obliczeniową",			//pl
			   "diminuir poder de cálculo"			//pt
			);
			AddRow("warningSecurity",			// the row identifier
			   "warning: security breach\nhigh encryption activated",			//en
			   "attention : brêche de sécurité\nencryptage élevé activé",			//fr
			   "attenzione: violazione della sicurezza\nAlta crittografia attivata",			//it
			   "Atención: Brecha de seguridad\nEncriptación máxima activada",			//es
			   "ostrzeżenie: naruszenie zabezpieczeń\naktywowano głębokie szyfrowanie",			//pl
			   "atenção: falha de segurança\nencriptação máxima ativada"			//pt
			);
			AddRow("tooltipXRequest",			// the row identifier
			   "request: [X] ID ",			//en
			   "requête: ID [X]",			//fr
			   "Richiesto: [X] ID",			//it
			   "requisito: [X] ID",			//es
			   "żądanie: ID [X]",			//pl
			   "requisição: [X] ID"			//pt
			);
			AddRow("tooltipRequested",			// the row identifier
			   "identifier requested",			//en
			   "identifiant requis",			//fr
			   "Richiesto identificatore",			//it
			   "identificador requerido",			//es
			   "żądanie identyfikatora",			//pl
			   "identificador requisitado"			//pt
			);
			AddRow("addressRequested",			// the row identifier
			   "address requested",			//en
			   "adresse requis",			//fr
			   "Richiesto indirizzo",			//it
			   "dirección requerida",			//es
			   "żądanie adresu",			//pl
			   "endereço requisitado"			//pt
			);
			AddRow("requestResolved",			// the row identifier
			   "request resolved",			//en
			   "requête résolue",			//fr
			   "Richiesta assolta",			//it
			   "búsqueda resuelta",			//es
			   "żądanie wykonane",			//pl
			   "requisição resolvida"			//pt
			);
			AddRow("readyForSync",			// the row identifier
			   "sync. ready",			//en
			   "sync. prête",			//fr
			   "sincronizzazione pronta",			//it
			   "sincronización lista",			//es
			   "synch. gotowa",			//pl
			   "sincronização pronta"			//pt
			);
			AddRow("syncing",			// the row identifier
			   "syncing",			//en
			   "synchronisation",			//fr
			   "sincronizzazione",			//it
			   "sincronización",			//es
			   "synchronizowanie",			//pl
			   "sincronizando"			//pt
			);
			AddRow("syncingCancel",			// the row identifier
			   "syncing error",			//en
			   "erreur de synchronisation",			//fr
			   "errore di sincronizzazione",			//it
			   "error de sincronización",			//es
			   "błąd synchronizacji",			//pl
			   "erro de sincronização"			//pt
			);
			AddRow("syncCompleted",			// the row identifier
			   "sync. completed",			//en
			   "sync. complétée",			//fr
			   "sincr. completata",			//it
			   "sincr. completada",			//es
			   "synch. zakończona",			//pl
			   "sincronização completa"			//pt
			);
			AddRow("compilationInProgress",			// the row identifier
			   "compilation in progress",			//en
			   "compilation en cours",			//fr
			   "compilazione in corso",			//it
			   "compilación en curso",			//es
			   "kompilacja w toku",			//pl
			   "compilação em progresso"			//pt
			);
			AddRow("compilationReady",			// the row identifier
			   "compilation ready",			//en
			   "compilation prête",			//fr
			   "compilazione pronta",			//it
			   "compilación lista",			//es
			   "kompilacja gotowa",			//pl
			   "compilação pronta"			//pt
			);
			AddRow("simulationReady",			// the row identifier
			   "simulation ready",			//en
			   "simulation prête",			//fr
			   "simulazione pronta",			//it
			   "simulación lista",			//es
			   "symulacja gotowa",			//pl
			   "simulação pronta"			//pt
			);
			AddRow("unresolvedIssuesLeft",			// the row identifier
			   "issues are waiting for edit",			//en
			   "erreurs en attente d'édition",			//fr
			   "ci sono errori in attesa di essere esaminati",			//it
			   "hay problemas esperando a ser editados",			//es
			   "błędy oczekujące na edycję",			//pl
			   "problemas há espera para edição"			//pt
			);
			AddRow("codeCompilationFailed_revisionNeeded",			// the row identifier
			   "unavailable: compilation failed, waiting for code revision",			//en
			   "indisponible: compilation échouée, en attente de revision du code",			//fr
			   "non disponibile: compilazione fallita, in attesa della revisione del codice",			//it
			   "no disponible: compilación fallida, esperando a revisión del código",			//es
			   "niedostępne: kompilacja nie powiodła się, oczekiwanie na kod",			//pl
			   "indisponível: a compilação falhou, à espera de um código"			//pt
			);
			
			AddRow("dataSourceRequired",			// the row identifier
			   "data source required",			//en
			   "source de données requise",			//fr
			   "fonte di dati necessaria",			//it
			   "fuente de datos necesaria",			//es
			   "wymagane źródło danych",			//pl
			   "fonte de dados necessária"			//pt
			);
			AddRow("nothingToBreak",			// the row identifier
			   "nothing to decrypt",			//en
			   "rien à decrypter",			//fr
			   "nulla da decifrare",			//it
			   "nada que desencriptar",			//es
			   "nic do odszyfrowania",			//pl
			   "nada para descodificar"			//pt
			);
			AddRow("lineBeingEdited",			// the row identifier
			   "line is being edited in the software code",			//en
			   "ligne en cours d'édition dans le code du programme",			//fr
			   "la riga è in fase di modifica nel codice del programma",			//it
			   "una línea está siendo editada en el código del programa",			//es
			   "linia jest w trakcie edycji w kodzie programu",			//pl
			   "a linha está a ser editada no código do programa"			//pt
			);
			AddRow("blockCodeNotReadySim",			// the row identifier
			   "the block of code isn't ready for simulation",			//en
			   "le bloc de code n'est pas prêt pour la simulation",			//fr
			   "il blocco di codice non è pronto per la simulazione",			//it
			   "el bloque de código no está listo para simulación",			//es
			   "blok kodu nie jest gotowy do symulacji",			//pl
			   "o bloco de código não está pronto para simulação"			//pt
			);
			AddRow("cdBurnInProgress",			// the row identifier
			   "cd burn in progress",			//en
			   "gravure de cd en cours",			//fr
			   "masterizzazione del cd in corso",			//it
			   "grabación de cd en curso",			//es
			   "wypalanie cd w toku",			//pl
			   "gravação do cd em progresso"			//pt
			);
			AddRow("softwareInstallInProgress",			// the row identifier
			   "software installation in progress",			//en
			   "installation de programme en cours",			//fr
			   "installazione del programma in corso",			//it
			   "instalación de software en curso",			//es
			   "instalacja oprogramowania w toku",			//pl
			   "instalação do software em progresso"			//pt
			);
			AddRow("cdCannotBeBurned",			// the row identifier
			   "this cd cannot be burned",			//en
			   "ce cd ne peut être gravé",			//fr
			   "questo cd non può essere masterizzato",			//it
			   "este cd no se puede grabar",			//es
			   "ta płyta nie może zostać wypalona",			//pl
			   "este cd não pode ser gravado"			//pt
			);
			AddRow("cdBurnCompleted",			// the row identifier
			   "cd burn completed",			//en
			   "gravure de cd terminée",			//fr
			   "masterizzazione del cd completata",			//it
			   "grabación de cd terminada",			//es
			   "zakończono wypalanie cd",			//pl
			   "gravação do cd completa"			//pt
			);
			AddRow("compilationAlreadyEnded",			// the row identifier
			   "compilation already ended",			//en
			   "compilation déjà terminée",			//fr
			   "compilazione già terminata",			//it
			   "compilación ya terminada",			//es
			   "kompilacja już zakończona",			//pl
			   "compilação já terminada"			//pt
			);
			AddRow("propulsorsDESCR",			// the row identifier
			   "Moves the Skid when outside the digital sea.",			//en
			   "Déplacement hors de la mer numérique.",			//fr
			   "Muove la Skid quando si trova fuori dal mare digitale.",			//it
			   "Mueve el Skid cuando está fuera del Mar Digital.",			//es
			   "Napędzają Skida, kiedy ten jest poza cyfrowym morzem",			//pl
			   "Move o Skid quando está fora do mar digital."			//pt
			);
			AddRow("propulsorsDMG",			// the row identifier
			   "Slows overall speed.",			//en
			   "Vitesse globalement moins rapide.",			//fr
			   "Diminuisce la velocità complessiva.",			//it
			   "Disminuye la velocidad media.",			//es
			   "Zmniejszona ogólna prędkość",			//pl
			   "Diminui a velocidade média."			//pt
			);
			AddRow("turboHelixDESCR",			// the row identifier
			   "Moves the Skid while inside the digital sea.",			//en
			   "Déplacement dans la mer numérique.",			//fr
			   "Muove la Skid quando si trova all'interno del mare digitale.",			//it
			   "Mueve el Skid cuando está en el Mar Digital.",			//es
			   "Napędza Skdia, kiedy ten jest w cyfrowym morzu",			//pl
			   "Move o Skid quando está no mar digital."			//pt
			);
			AddRow("turboHelixDMG",			// the row identifier
			   "Slows overall speed.",			//en
			   "Vitesse globalement moins rapide.",			//fr
			   "Diminuisce la velocità complessiva.",			//it
			   "Disminuye la velocidad media.",			//es
			   "Zmniejszona ogólna prędkość",			//pl
			   "Diminui a velocidade média."			//pt
			);
			AddRow("mainAxisDESCR",			// the row identifier
			   "Automatic main axis rotation management of the Skid.",			//en
			   "Gestion automatique de la rotation du bras principal.",			//fr
			   "Gestisce la rotazione automatica dell'asse principale della Skid.",			//it
			   "Manejo de la rotación automática del eje principal del Skid.",			//es
			   "Automatyczne zarządzanie rotacją osi głównej Skida",			//pl
			   "Manuseamento automático da rotação do eixo principal do Skid."			//pt
			);
			AddRow("mainAxisDMG",			// the row identifier
			   "Can damage the Skid while rotating.",			//en
			   "Risque d'endommagement du Skid lors de la rotation.",			//fr
			   "Può danneggiare la Skid durante la rotazione.",			//it
			   "Puede dañar al Skid cuando esté rotando.",			//es
			   "Możliwość uszkodzenia Skida podczas rotacji",			//pl
			   "Pode danificar o Skid durante a rotação."			//pt
			);
			AddRow("shieldsDESCR",			// the row identifier
			   "Provides full protection for the hull.\nRegenerates when the Skid is subject to a docking field (at 100%).\n",			//en
			   "Fourni une protection complète de la coque.\nRégénère lorsque le Skid est soumis au champ d'amarrage (à 100%).",			//fr
			   "Fornisce protezione completa allo scafo.\nSi ripristina quando la Skid è protetta da un campo di attracco (al 100%).\n",			//it
			   "Proporciona protección completa del casco.\nSe regenera cuando el Skid está protegido por el Campo de Amarre (y éste está al 100%).",			//es
			   "Zapewniają pełną ochronę kadłuba.\nRegenerują się, kiedy Skid znajduje się\u00A0w polu dokującym (przy 100%).",			//pl
			   "Fornece proteção total para o casco.\nRegenera quando o Skid está num campo de amarragem (em 100%)."			//pt
			);
			AddRow("shieldsDMG",			// the row identifier
			   "The hull has become vulnerable.",			//en
			   "La coque devient vulnérable.",			//fr
			   "Lo scafo è diventato vulnerabile.",			//it
			   "El casco se vuelve vulnerable.",			//es
			   "Kadłub jest odsłonięty na ataki.",			//pl
			   "O casco tornou-se vulnerável."			//pt
			);
			AddRow("torpedosDESCR",			// the row identifier
			   "Weapons used in battle.",			//en
			   "Armes utilisées en combat.",			//fr
			   "Armi utilizzate in battaglia.",			//it
			   "Armas utilizadas en el combate.",			//es
			   "Broń używana podczas walki.",			//pl
			   "Armas utilizadas em batalha."			//pt
			);
			AddRow("torpedosDMG",			// the row identifier
			   "Fewer torpedos can be regenerated in battle.",			//en
			   "Moins de torpilles peuvent être regénérées au cours en combat.",			//fr
			   "Si possono rigenerare meno siluri durante la battaglia.",			//it
			   "Se pueden regenerar menos torpedos durante el combate.",			//es
			   "Mniej torped może zostać zregenerowanych podczas walki.",			//pl
			   "Menos torpedos podem ser regenerados durante a batalha."			//pt
			);

			AddRow("clampsDESCR",			// the row identifier
			   "Controls the docking and undocking of navskids to the Skid.\nNavskid shields and torpedos are reload from the Skid.",			//en
			   "Arrimage et desarrimage des navskids au skid\nRechargement des boucliers / torpilles des Navskids depuis le Skid.",			//fr
			   "Controlla l'aggancio e lo sgancio delle Navskid alla Skid.",			//it
			   "Controla el anclaje y desanclaje de los Navskids al Skid.",			//es
			   "Kontroluje dokowanie i oddokowanie navskidów od Skida.",			//pl
			   "Controla a amarragem e desamarragem dos navskids ao Skid."			//pt
			);
			AddRow("clampsDMG",			// the row identifier
			   "(Un)docking in battle can fail.",			//en
			   "Risque d'échec de l'arrimage ou du désarrimage en combat.",			//fr
			   "L'aggancio e lo sgancio delle Navskid possono fallire durante una battaglia.",			//it
			   "Riesgo de fallo al anclar o desanclar en un combate.",			//es
			   "Oddokowanie w trakcie walki może się nie powieść.",			//pl
			   "A desamarragem pode falhar durante a batalha"			//pt
			);
		
			AddRow("digitalKeyDESCR",			// the row identifier
			   "Input coordinates to hubs, establishes a connection between the Skid and the Cryptosmasher.",			//en
			   "Rentrer les crd dans les hubs, etablie la connexion entre le Skid et le cryptosmasher.",			//fr
			   "Trasmette le coordinate agli Hub, stabilsce una connessione tra la Skid e il Cryptosmasher.",			//it
			   "Introduce las coordenadas en los hubs y establece una conexión entre el Skid y el Desencriptador (Cryptosmasher).",			//es
			   "Wprowadza koordynaty do hubów, ustanawia połączenie między Skidem, a deszyfratorem (Cryptosmasher).",			//pl
			   "Insere as coordenadas nos eixos, estabelece uma conexão entre o Skid e o Descodificador (Cryptosmasher)."			//pt
			);
			AddRow("digitalKeyDMG",			// the row identifier
			   "Using the Cryptosmasher will alert Xana more than usual.",			//en
			   "L'utilisation du cryptosmasher alertera Xana plus qu'à l'accoutumée.",			//fr
			   "L'utilizzo del Cryptosmasher allerterà Xana più del solito.",			//it
			   "La utilización del Desencriptador (Cryptosmasher) alertará a XANA más de lo normal.",			//es
			   "Używanie deszyfratora (Cryptosmasher) będzie alarmować Xanę częściej niż normalnie.",			//pl
			   "Usar e Descriptografador irá alertar a Xana mais que o normal."			//pt
			);
			AddRow("sonarDESCR",			// the row identifier
			   "Provides current digital sea danger level, and enables locating of a scrambled signal Navskid.",			//en
			   "Fourni le niveau de danger actuel de la mer numérique, permet de retrouver un navskid dont le signal est brouillé.",			//fr
			   "Fornisce il livello di pericolo attuale del mare digitale, e permette la localizzazione di segnali danneggiati delle Navskid.",			//it
			   "Proporciona el nivel de peligro actual del Mar Digital, y permite encontrar la señal dañada de un Navskid.",			//es
			   "Dostarcza informacje o aktualnym poziomie zagrożenia w morzu oraz pozwala na lokalizowanie zakłóconych sygnałów Navskidów.",			//pl
			   "Força o nível de perigo atual do mar digital, e permite localizar o sinal embaralhado de um Navskid."			//pt
			);
			AddRow("sonarDMG",			// the row identifier
			   "Prevents usage of the supersonar.",			//en
			   "Empêche l'utilisation du supersonar.",			//fr
			   "Impedisce l'utilizzo del supersonar.",			//it
			   "Impide la utilización del supersonar.",			//es
			   "Uniemożliwia użycie supersonaru.",			//pl
			   "Impede o uso do supersonar."			//pt
			);


			AddRow("stabilizersDESCR",			// the row identifier
			   "Stabilize the Skid upon exiting a Hub at high speed.",			//en
			   "Stabilise le Skid à la sortie d'un Hub.",			//fr
			   "Stabilizza la Skid durante l'ingresso a un Hub a forti velocità.",			//it
			   "Estabilizan el Skid al salir de un Hub.",			//es
			   "Stabilizują Skida po wyjściu z Hub'a z dużą prędkością.",			//pl
			   "Estabiliza o Skid ao sair em rápida velocidade de um eixo."			//pt
			);
			AddRow("stabilizersDMG",			// the row identifier
			   "The Skid can be damaged upon exiting a Hub.",			//en
			   "Risque d'endommagement du Skid à la sortie d'un Hub.",			//fr
			   "La Skid può danneggiarsi durante l'uscita da un Hub.",			//it
			   "El Skid puede dañarse al salir de un Hub.",			//es
			   "Skid może zostać uszkodzony przy wychodzeniu z Hub'a.",			//pl
			   "O Skid pode ser danificado ao sair de um eixo."			//pt
			);
		
			AddRow("retroBrakesDESCR",			// the row identifier
			   "Protects the Skid from strong accelerations.",			//en
			   "Protège le Skid des accélérations et décélerations importantes.",			//fr
			   "Protegge la Skid da forti accelerazioni.",			//it
			   "Protege el Skid de aceleraciones bruscas.",			//es
			   "Chronią Skida przed silnym przyspieszeniem.",			//pl
			   "Protege o Skid de fortes acelerações."			//pt
			);
			AddRow("retroBrakesDMG",			// the row identifier
			   "The Skid can be damaged upon exiting a Hub or entering a trap.",			//en
			   "Risque d'endommagement du Skid à la sortie ou l'entrée d'un piège.",			//fr
			   "La Skid può danneggiarsi durante l'ingresso in un Hub o a causa di una trappola.",			//it
			   "El Skid puede dañarse al salir de un Hub o al entrar en una trampa.",			//es
			   "Skid może zostać uszkodzony przy wychodzeniu z Hub'a lub przy wejściu w pułapkę.",			//pl
			   "O Skid pode ser danificado ao sair de um eixo ou de uma armadilha."			//pt
			);
			AddRow("missingMatercodesBypassedWithSkid",			// the row identifier
			   "Missing codes bypassed with the Skid.",			//en
			   "Mater codes manquants contournés avec le Skid.",			//fr
			   "Codici mancanti elusi grazie alla presenza della Skid.",			//it
			   "Códigos ausentes saltados a través del Skid.",			//es
			   "Brakujące kody pominięte przez Skida.",			//pl
			   "Códigos em falta foram contornados pelo Skid."			//pt
			);
			AddRow("materCodesObtained",			// the row identifier
			   "carthage/5th sector - mater codes obtained",			//en
			   "carthage/5e territoire - mater codes obtenus",			//fr
			   "settore 5 - codice di materializzazione ottenuto",			//it
			   "Sector 5 - códigos de materialización obtenidos",			//es
			   "kartagina/sektor piąty - uzyskano kody materializacyjne",			//pl
			   "Setor 5 - códigos de materialização obtidos"			//pt
			);
			AddRow("materCodesGeneration",			// the row identifier
			   "generating matercodes",			//en
			   "génération des mater codes",			//fr
			   "Generazione del codice di materializzazione",			//it
			   "generando códigos de materialización",			//es
			   "generowanie kodów materializacyjnych",			//pl
			   "gerando os códigos de mater."			//pt
			);

			AddRow("materCodesRequired",			// the row identifier
			   "carthage/5th sector - mater codes required",			//en
			   "carthage/5e territoire - mater codes required",			//fr
			   "cartagine/settore 5 - codici di materializzazione richiesti",			//it
			   "Sector 5 - códigos de materialización requeridos",			//es
			   "kartagina/sektor piąty - wymagane kody materializacyjne",			//pl
			   "carthage/setor 5 - códigos de materialização necessários"			//pt
			);
			AddRow("propagatingMultiagent",			// the row identifier
			   "MultiAgent propagation: started",			//en
			   "Propagation du Multiagent: démarré",			//fr
			   "Propagazione del MultiAgente: avviata",			//it
			   "Propagación del MultiAgente: comenzada",			//es
			   "Propagacja MultiAgenta: rozpoczęto",			//pl
			   "Propagação do MultiAgente: iniciada"			//pt
			);
			AddRow("entityXTransfered",			// the row identifier
			   "entity transfered: [X]",			//en
			   "entitée transférée: [X]",			//fr
			   "entità trasferita: [X]",			//it
			   "entidad transferida: [X]",			//es
			   "przetransferowano obiekt: [X]",			//pl
			   "entidade transferida: [X]"			//pt
			);
			AddRow("entityXScanned",			// the row identifier
			   "entity scanned: [X]",			//en
			   "entitée scannée: [X]",			//fr
			   "entità scannerizzata: [X]",			//it
			   "entidad escaneada: [X]",			//es
			   "zeskanowano obiekt: [X]",			//pl
			   "entitade scaneada: [X]"			//pt
			);
			AddRow("entityXVirtualized",			// the row identifier
			   "entity virtualized: [X]",			//en
			   "entitée virtualisée: [X]",			//fr
			   "entità virtualizzata: [X]",			//it
			   "entidad virtualizada: [X]",			//es
			   "zwirtualizowano obiekt: [X]",			//pl
			   "entidade virtualizada: [X]"			//pt
			);
			AddRow("entityTransferRequired",			// the row identifier
			   "required: entity transfer",			//en
			   "requis: transfert d'entité",			//fr
			   "necessario: trasferimento entità",			//it
			   "requisito: transferencia de entidad",			//es
			   "wymagane: transfer obiektu",			//pl
			   "necessário: entidade transferida"			//pt
			);
			AddRow("entityScanRequired",			// the row identifier
			   "required: entity scan",			//en
			   "requis: scan d'entité",			//fr
			   "necessario: scanner entità",			//it
			   "requisito: escaneo de entidad",			//es
			   "wymagane: skan obiektu",			//pl
			   "necessário: entidade scaneada"			//pt
			);
			AddRow("noAvailableInDev",			// the row identifier
			   "Not available - Under development",			//en
			   "Non disponible - En cours de développement",			//fr
			   "Non disponibile - In fase di sviluppo",			//it
			   "No disponible - En desarrollo",			//es
			   "Niedostępne - W trakcie tworzenia",			//pl
			   "Indisponível - Em desenvolvimento"			//pt
			);
			AddRow("lessThanOneDay",			// the row identifier
			   "less than one day",			//en
			   "moins d'une journée",			//fr
			   "meno di un giorno",			//it
			   "menos de un día",			//es
			   "mniej niż jeden dzień",			//pl
			   "menos de um dia"			//pt
			);
			AddRow("insertFDtoLoad",			// the row identifier
			   "Insert floppy disc in the reader",			//en
			   "Insérer une disquette dans le lecteur de disquettes",			//fr
			   "Inserisci il disco nel lettore",			//it
			   "Inserta un disquete en el lector",			//es
			   "Włóż dyskietkę do czytnika",			//pl
			   "insere o disquete no leitor"			//pt
			);
			AddRow("selectBlockEdit",			// the row identifier
			   "Select a block to edit",			//en
			   "Selectionner un bloc à editer",			//fr
			   "Seleziona un blocco da modificare",			//it
			   "Selecciona un bloque para editarlo",			//es
			   "Wybierz blok do edycji",			//pl
			   "seleciona um bloco para editar"			//pt
			);
			AddRow("pressToContinueEdit",			// the row identifier
			   "press 'return' to continue editing",			//en
			   "appuyez sur 'entrer' pour continuer l'édition",			//fr
			   "premi 'invio' per continuare a editare",			//it
			   "pulsa \"enter\" para continuar editando",			//es
			   "naciśnij 'enter', aby kontynuować edycję",			//pl
			   "pressiona 'enter' para continuar a editar"			//pt
			);
			AddRow("pressToExitBlock",			// the row identifier
			   "press 'return' to go back to source code",			//en
			   "appuyez sur 'entrer' pour revenir au code source",			//fr
			   "premi 'invio' per tornare indietro al codice sorgente",			//it
			   "pulsa \"enter\" para volver al código fuente",			//es
			   "naciśnij 'enter', aby wrócić do kodu źródłowego",			//pl
			   "pressiona 'enter' para voltar ao código fonte"			//pt
			);
			AddRow("noTime",			// the row identifier
			   "This is not the time.",			//en
			   "Ce n'est pas le moment.",			//fr
			   "Non è il momento adatto",			//it
			   "No es el momento adecuado",			//es
			   "To nie jest odpowiedni moment",			//pl
			   "Este não é o momento certo"			//pt
			);
			AddRow("nothingToDo_planCodeSession",			// the row identifier
			   "No floppy disk containg software code to work on.",			//en
			   "Aucune disquette contenant du code à programmer.",			//fr
			   "Nessun disco con codice software su cui lavorare.",			//it
			   "No hay disquetes con código de software en el que trabajar.",			//es
			   "Brak dyskietki zawierającej kod programu do edycji.",			//pl
			   "Nenhum disquete que contenha código de software para trabalhar."			//pt
			);
			AddRow("nothingToDo_planStudySession",			// the row identifier
			   "No book to study.",			//en
			   "Aucun livre à étudier.",			//fr
			   "Nessun libro da studiare.",			//it
			   "No hay libros para estudiar.",			//es
			   "Brak książki do nauki.",			//pl
			   "Nenhum livro para estudar."			//pt
			);
			AddRow("nothingToDo_planResearchSession",			// the row identifier
			   "No research to do.",			//en
			   "Aucune recherche à faire.",			//fr
			   "",			//it
			   "",			//es
			   "",			//pl
			   ""			//pt
			);
			AddRow("nothingToDo_planNeuralDiveSession",			// the row identifier
			   "No neural card to use.",			//en
			   "Aucune carte neurale à utiliser.",			//fr
			   "",			//it
			   "",			//es
			   "",			//pl
			   ""			//pt
			);
			AddRow("nothingToDo_survival",			// the row identifier
			   "Look out in the agenda to discover new books and codes to appear.",			//en
			   "Observez l'agenda pour découvrir les nouveaux livres et programmes qui apparaissent.",			//fr
			   "Guarda nell'agenda per scoprire nuovi libri e codici da visualizzare",			//it
			   "Mira en la agenda para descubrir nuevos libros y códigos que aparecerán.",			//es
			   "Sprawdź terminarz, aby dowiedzieć się kiedy pojawią się nowe książki i kody źródłowe",			//pl
			   "Observa a agenda para descobrir novos livros e códigos que aparecerão."			//pt
			);


			AddRow("signatureRequired",			// the row identifier
			   "Contract signature required",			//en
			   "Signature de contrat requise",			//fr
			   "Richiesta firma di contratto",			//it
			   "Firma de contrato requerida",			//es
			   "Wymagane podpisanie kontraktu",			//pl
			   "Assinatura de contrato necessária"			//pt
			);
			AddRow("updateInProgress",			// the row identifier
			   "Update In Progress",			//en
			   "Mise à jour En Cours",			//fr
			   "Aggiornamento in corso",			//it
			   "Actualización en curso",			//es
			   "Aktualizacja w toku",			//pl
			   "Atualização em andamento"			//pt
			);
			AddRow("enterSecurityDisk",			// the row identifier
			   "Enter the security boot floppy disk",			//en
			   "Entrez la disquette de démarrage sécurisé",			//fr
			   "Inserisci il disco di avvio sicuro",			//it
			   "Introduce el disquete de arranque seguro",			//es
			   "Włóż dyskietkę bezpiecznego rozruchu",			//pl
			   "Insere o disquete de inicialização segura"			//pt
			);
			AddRow("licenceProvidedByX",			// the row identifier
			   "Licence provided by [X]",			//en
			   "Licence fournie par [X]",			//fr
			   "Licenza fornita da [X]",			//it
			   "Licencia otorgada por [X]",			//es
			   "Licencja udzielona przez [X]",			//pl
			   "Licença providenciada por [X]"			//pt
			);
			// The same key was already added above, so GetRow never returns this row.
			AddRow("accessDenied",			// the row identifier
			   "Access Denied",			//en
			   "Accès Refusé",			//fr
			   "Accesso Negato",			//it
			   "Acceso denegado",			//es
			   "Odmowa dostępu",			//pl
			   "Acesso Negado"			//pt
			);
			AddRow("accessRightsRequired",			// the row identifier
			   "Access Rights Level 5 Required",			//en
			   "Droits d'Accès Niveau 5 Requis",			//fr
			   "Accesso Diritti Livello 5 Richiesti",			//it
			   "Derechos de acceso Nivel 5 Requeridos",			//es
			   "Wymagany 5 poziom uprawnień dostępu",			//pl
			   "Permissões de Acesso Nível 5 Necessárias"			//pt
			);
			AddRow("contractSignatureComplete",			// the row identifier
			   "Contract signature performed",			//en
			   "Signature de contrat effectuée",			//fr
			   "Firma di contratto eseguita",			//it
			   "Firma de contrato realizada",			//es
			   "Podpisywanie kontraktu zakończone",			//pl
			   "Assinatura de contrato realizada"			//pt
			);
			AddRow("contractAlreadySigned",			// the row identifier
			   "Contract signatured already performed",			//en
			   "Signature de contrat déjà effectuée",			//fr
			   "Firma di contratto già eseguita",			//it
			   "Firma de contrato ya realizada",			//es
			   "Kontrakt został już podpisany",			//pl
			   "Assinatura de contrato já realizada"			//pt
			);
			AddRow("readDevPlan",			// the row identifier
			   "read the development plan",			//en
			   "consulter le plan de développement",			//fr
			   "consultare il piano di sviluppo",			//it
			   "consultar el plan de desarrollo",			//es
			   "przeczytaj plan developmentu",			//pl
			   "lê o plano de desenvolvimento"			//pt
			);
			

			AddRow("relatedSubjects",			// the row identifier
			   "Related subjects: ",			//en
			   "Sujets en relation : ",			//fr
			   "Argomenti correlati:",			//it
			   "Temas relacionados:",			//es
			   "Powiązane tematy:",			//pl
			   "Assuntos relacionados:"			//pt
			);
			AddRow("checkFdSecurityBoot",			// the row identifier
			   "New boot floppy disc\n-> check with Ian",			//en
			   "Nouvelle disquette de démarrage\n-> voir avec Ian",			//fr
			   "Nuovo disco di avvio\n-> verificare con lan",			//it
			   "Nuevo disquete de arranque\n-> comprobar con Ian",			//es
			   "Nowa dyskietka rozruchowa\n-> porozmawiaj z Ian'em",			//pl
			   "novo disquete de arranque\n-> verificar com lan"			//pt
			);
			
			AddRow("sociopathAbandonLw",			// the row identifier
			   "Sociopath: Abandon a LW to skip time.",			//en
			   "Sociopathe: Abandonner un LG pour passer le temps.",			//fr
			   "Sociopatico: Abbandona un GL per far scorrere il tempo rapidamente.",			//it
			   "Sociópata: Abandona a un Guerrero de Lyoko para pasar tiempo",			//es
			   "Socjopata: Porzuć WL, aby przeskoczyć w czasie.",			//pl
			   "Sociopata: Abandona um GL para passar o tempo à frente."			//pt
			);
			AddRow("enableKeyboardInteract",			// the row identifier
			   "Enable Keyboard Interactions\n(Double click or CTRL+TAB)",			//en
			   "Activer les Interactions Clavier\n(Double clic ou CTRL+TAB)",			//fr
			   "Abilita le Interazioni della Tastiera\n(Doppio Click o CTRL+TAB)",			//it
			   "Activar Interacciones de Teclado\n(Doble clic o CTRL+TAB)",			//es
			   "Włącz kontrolę z klawiatury\n(Podwójny klik lub CTRL+TAB)",			//pl
			   "Habilitar Interações de Teclado\n(Duplo clique ou CTRL+TAB)"			//pt
			);
			// The color tags are rich-text markup, left in the stored string for the text
			// component to render; the color value must stay identical in every language.
			AddRow("matrixuse",			// the row identifier
			   "matrix<color=#008584>NUMBER</color>\nbased on its line below",			//en
			   "matrix<color=#008584>CHIFFRE</color>\nbasé sur la ligne en dessous",			//fr
			   "matrix<color=#008584>NUMERO</color> basato sulla riga di sotto",			//it
			   "matrix<color=#008584>NÚMERO</color>\nbasado en la línea inferior",			//es
			   "matrix<color=#008584>NUMER</color>\noparty o linię poniżej",			//pl
			   "matrix<color=#008584>NUMERO</color>\nbaseado na sua linha abaixo"			//pt
			);
			AddRow("matrixdontuse",			// the row identifier
			   "matrix<color=#008584>infinite</color>\ndon't use line below",			//en
			   "matrix<color=#008584>infinite</color>\nn'utilisez pas la ligne en dessous",			//fr
			   "matrix<color=#008584>infinite</color> non utilizzare la riga di sotto",			//it
			   "matrix<color=#008584>infinite</color>\nno usa la línea inferior",			//es
			   "matrix<color=#008584>infinite</color>\nnie używaj linii poniżej",			//pl
			   "matrix<color=#008584>infinite</color>\nnão utilizar a linha abaixo"			//pt
			);
			AddRow("learnTab",			// the row identifier
			   "Use the Tab key to re-enter one by one the last parts of the commands issued in the terminal",			//en
			   "Utilisez la touche Tab pour ré-entrer une par une les parties de la dernière commande émise dans le terminal",			//fr
			   "Scorciatoia: Utilizza il tasto Tab per reinserire (una per una) le ultime parti del programma digitato nel terminale",			//it
			   "Utiliza la tecla Tab para volver a introducir una por una las partes del último comando utilizado en la terminal",			//es
			   "Użyj klawisza Tab, aby ponownie wprowadzać (jeden po drugim) ostatnie części komend wprowadzanych w terminalu",			//pl
			   "Atalho: Utiliza a tecla Tab para reintroduzir, uma por uma, as últimas partes de comandos inseridos no terminal"			//pt
			);
			AddRow("clickHereToWrite",			// the row identifier
			   "click here to write",			//en
			   "cliquez ici pour écrire",			//fr
			   "clicca qui per scrivere",			//it
			   "haz clic aquí para escribir",			//es
			   "kliknij tutaj, aby pisać",			//pl
			   "clica aqui para escrever"			//pt
			);
			AddRow("clickHereToWriteTodaysDate",			// the row identifier
			   "click here to write today's date",			//en
			   "cliquez ici pour écrire la date du jour",			//fr
			   "clicca qui per scrivere la data di oggi",			//it
			   "haz clic aquí para escribir la entrada",			//es
			   "kliknij tutaj, aby wpisać\u00A0dzisiejszą datę",			//pl
			   "clica aqui para escrever a data de hoje"			//pt
			);

			AddRow("osOriginForRemoteNotBooted",			// the row identifier
			   "os origin for remote program isn't booted",			//en
			   "le système d'exploitation d'origine du programme distant n'est pas démarré",			//fr
			   "il sistema operativo originale del programma remoto non è avviato",			//it
			   "el sistema de explotación original del programa remoto no está arrancado",			//es
			   "system operacyjny dla programu zdalnego nie jest uruchomiony",			//pl
			   "o sistema operativo original do programa remoto não foi iniciado"			//pt
			);

			AddRow("kadicAntennaConnectedToX",			// the row identifier
			   "Kadic Antenna connected to: [X]",			//en
			   "Antenne de Kadic connectée avec : [X]",			//fr
			   "Antenna del Kadic connessa a: [X]",			//it
			   "Antena de Kadic conectada a: [X]",			//es
			   "Antena w Kadic podłączona do: [X]",			//pl
			   "Antena da Kadic conectada a: [X]"			//pt
			);
			AddRow("kadicAntennaDisconnected",			// the row identifier
			   "Kadic Antenna disconnected",			//en
			   "Antenne de Kadic deconnectée",			//fr
			   "Antenna del Kadic disconnessa",			//it
			   "Antena de Kadic desconectada",			//es
			   "Antena w Kadic podłączona do: [X]",			//pl
			   "Antena da Kadic desconectada"			//pt
			);
			AddRow("calculationInProgress",			// the row identifier
			   "calculation in progress...",			//en
			   "calcul en cours...",			//fr
			   "calcoli in corso...",			//it
			   "cálculos en curso...",			//es
			   "Antena w Kadic odłączona",			//pl
			   "cálculos em progresso..."			//pt
			);
			AddRow("netcontrolSlowdownStarted",			// the row identifier
			   "deceleration started",			//en
			   "ralentissement démarré",			//fr
			   "rallentamento avviato",			//it
			   "deceleración comenzada",			//es
			   "spowalnianie rozpoczęte",			//pl
			   "desacelaração iniciada"			//pt
			);
			AddRow("netcontrolSlowdownFinished",			// the row identifier
			   "deceleration finished",			//en
			   "ralentissement terminé",			//fr
			   "rallentamento terminato",			//it
			   "deceleración terminada",			//es
			   "spowalnianie zakończone",			//pl
			   "desacelaraçã terminada"			//pt
			);
			AddRow("targetNotSpecified",			// the row identifier
			   "target not specified",			//en
			   "cible non spécifiée",			//fr
			   "obiettivo non specificato",			//it
			   "objetivo no especificado",			//es
			   "nie określono celu",			//pl
			   "alvo não especificado"			//pt
			);
			AddRow("operationAlreadyStarted",			// the row identifier
			   "operation already started",			//en
			   "opération déjà démarrée",			//fr
			   "operazione già iniziata",			//it
			   "operación ya arrancada",			//es
			   "operacja już rozpoczęta",			//pl
			   "operação já iniciada"			//pt
			);
			AddRow("holidayEdition",			// the row identifier
			   "Holiday Edition!\n(No really. I'm just in holidays... There's nothing different)",			//en
			   "Edition Speciale Vacances!\n(Non vraiment. Je suis juste en vacances... Y'a rien de différent)",			//fr
			   "Edizione Speciale Vacanze!\n(No, seriamente. Sono solo in vacanza... Non c'è niente di diverso)",			//it
			   "¡Edición especial vacaciones!\n(No, en serio. Solo es que estoy de vacaciones... No hay nada diferente)",			//es
			   "Specjalna Edycja Wakacyjna!\n(A tak serio, po prostu jestem na wakacjach... Nic się\u00A0nie zmieniło)",			//pl
			   "Edição de férias!\n(Não, a sério. Só estou de férias... Não há nada de diferente)"			//pt
			);

			AddRow("cannotTransmWhileAnticipating",			// the row identifier
			   "unavailable: xana is gathering resources",			//en
			   "indisponible : xana rassemble des ressources",			//fr
			   "non disponibile: xana sta accumulando risorse",			//it
			   "no disponible: XANA está reuniendo recursos",			//es
			   "niedostępne: xana komuluje zasoby",			//pl
			   "indisponível: XANA está a reunir recursos"			//pt
			);
			AddRow("sneakingTImeStarted",			// the row identifier
			   "Don't get caught!",			//en
			   "Ne vous faites pas repérer !",			//fr
			   "Non farti scoprire!",			//it
			   "¡No te dejes pillar!",			//es
			   "Nie daj się\u00A0złapać!",			//pl
			   "Não sejas apanhado!"			//pt
			);
			AddRow("sneakingTImeFailed",			// the row identifier
			   "You got caught!",			//en
			   "Repéré !",			//fr
			   "Ti hanno scoperto!",			//it
			   "¡Te han pillado!",			//es
			   "Dałeś się złapać!",			//pl
			   "Foste apanhado!"			//pt
			);
			AddRow("emplacements_DESCR",			// the row identifier
			   "Go to a location",			//en
			   "Prendre un lieu pour destination.",			//fr
			   "Dirigiti verso un luogo del settore",			//it
			   "Ir a un lugar del sector",			//es
			   "Idź do lokalizacji.",			//pl
			   "Ir para um lugar do setor"			//pt
			);
			AddRow("lyokoguerriers_DESCR",			// the row identifier
			   "Go to / follow a Lyokowarrior.",			//en
			   "Prendre un Lyokoguerrier pour destination.",			//fr
			   "Drigiti verso / segui un Guerriero Lyoko",			//it
			   "Ir hacia / seguir a un Guerrero de Lyoko",			//es
			   "Idź do / podążaj za Wojownikiem Lyoko.",			//pl
			   "Ir para / seguir um Guerreiro de Lyoko."			//pt
			);
			AddRow("monstres_DESCR",			// the row identifier
			   "Go to / follow a monster.",			//en
			   "Prendre un monstre pour destination.",			//fr
			   "Dirigiti verso / segui un mostro",			//it
			   "Ir hacia / seguir a un monstruo",			//es
			   "Idź do / podążaj za potworem.",			//pl
			   "Ir para / seguir um monstro."			//pt
			);
			AddRow("overv_DESCR",			// the row identifier
			   "Go to / follow an overvehicle.",			//en
			   "Prendre un overvehicule pour destination.",			//fr
			   "Dirigiti verso / segui un veicolo",			//it
			   "Ir hacia / seguir a un vehículo",			//es
			   "Idź do / podążaj za pojazdem.",			//pl
			   "Ir para / seguir um veículo."			//pt
			);
			AddRow("RK_CoreDESCR",			// the row identifier
			   "The main objective to take down. Protected by forcefield.",			//en
			   "L'objectif principal à détruire. Protégé par un champ de force.",			//fr
			   "Il principale obiettivo da distruggere. Protetto da un campo di forza.",			//it
			   "El objetivo principal a destruir. Protegido por un campo de fuerza.",			//es
			   "Główny cel do zniszczenia. Chroniony przez pole siłowe.",			//pl
			   "O objetivo principal a executar. Protegido pelo campo de forças."			//pt
			);
			AddRow("RK_GeneratorMaintenanceDESCR",			// the row identifier
			   "Provides energy of the forcefields and elevators of the facility.",			//en
			   "Fournit de l'électricité aux champs de force et ascenceurs de l'usine.",			//fr
			   "Fornisce energia ai campi di forza e agli ascensori dell'edificio.",			//it
			   "Proporciona energía a los campos de fuerza y los elevadores de las instalaciones.",			//es
			   "Dostarcza energię\u00A0do pól siłowych oraz wind na terenie obiektu.",			//pl
			   "Fornece energia dos campos de força e dos elevadores da instalação."			//pt
			);
			AddRow("RK_GeneratorTowerDESCR",			// the row identifier
			   "Provides virtual energy for Xana to take control of Replika towers.",			//en
			   "Fournit de l'énergie virtuelle à Xana pour prendre le contrôle des tours de Replika.",			//fr
			   "Fornisce energia virtuale a Xana per assumere il controllo delle torri della replika.",			//it
			   "Proporciona energía virtual para que X.A.N.A. tome el control de las torres de la Replika.",			//es
			   "Dostarcza wirtualną\u00A0energię dla Xany, aby ten mógł przejąć kontrolę nad wieżami w Replice.",			//pl
			   "Fornece energia virtual para a XANA tomar o controlo das torres da Replika."			//pt
			);
			// Every translation here is empty, so a lookup succeeds and returns a row that holds
			// no text.
			AddRow("RK_GeneratorAuxiliaryDESCR",			// the row identifier
			   "",			//en
			   "",			//fr
			   "",			//it
			   "",			//es
			   "",			//pl
			   ""			//pt
			);
			AddRow("RK_TerminalDESCR",			// the row identifier
			   "Controls the doors. Deactivate them to open several doors directly.",			//en
			   "Contrôle les portes. Désactivez-les pour directement ouvrir plusieurs portes.",			//fr
			   "Controlla le porte. Disattivalo per aprire direttamente più porte insieme.",			//it
			   "Controla las puertas. Desactívala para abrir directamente múltiples puertas.",			//es
			   "Kontroluje drzwi. Wyłącz, aby otworzyć bezpośrednio\u00A0wiele drzwi.",			//pl
			   "Controla as portas. Desativa-as para abrir diretamente várias portas."			//pt
			);
			AddRow("RK_StairsDESCR",			// the row identifier
			   "Allows units to change floor.",			//en
			   "Permet aux unités de changer d'étage.",			//fr
			   "Consente alle unità di cambiare piano.",			//it
			   "Permite que las unidades cambien de piso.",			//es
			   "Pozwalają jednostkom na zmianę piętra.",			//pl
			   "Permite às unidades mudar de piso."			//pt
			);
			AddRow("RK_ElevatorDESCR",			// the row identifier
			   "Allow units to change floor, but can be made inoperant when related generator are damaged.",			//en
			   "Permet aux unités de changer d'étage, mais peut être rendu inopérant lorsque le générateur associé est endommagé.",			//fr
			   "Consente alle unità di cambiare piano, ma potrebbe essere messo fuori uso quando i generatori che li alimentano sono danneggiati.",			//it
			   "Permite que las unidades cambien de piso, pero puede quedar inutilizado si se daña el generador que lo alimenta.",			//es
			   "Pozwala jednostkom na zmianę piętra, ale może zostać\u00A0wyłączona z użytku, jeżeli powiązany generator zostanie uszkodzony.",			//pl
			   "Permiti que as unidades mudem de piso, mas pode ser inoperante quando o respetivo gerador é danificado."			//pt
			);
			AddRow("RK_ServerDESCR",			// the row identifier
			   "Hacking these to increase energyze time of the units.",			//en
			   "Le piratage de ceux-ci permet d'augmenter le temps de translation des unités.",			//fr
			   "Manipolarli consente di aumentare il tempo del teletrasporto delle unità.",			//it
			   "Hackéalos para incrementar el tiempo de traslación de las unidades.",			//es
			   "Jego zhackowanie przedłuża czas teleportacji jednostek.",			//pl
			   "Hackear estes para aumentar o tempo de embarque das unidades."			//pt
			);
			AddRow("RK_SecurityDoorDESCR",			// the row identifier
			   "Locks the rooms. Can be damaged manually or hacked.",			//en
			   "Verrouille les pièces. Peuvent être endommagées manuellement ou piratées.",			//fr
			   "Porte chiuse. Possono essere danneggiate o hackerate.",			//it
			   "Puertas bloqueadas. Pueden dañarse o hackearse manualmente.",			//es
			   "Blokują pokoje. Mogą zostać\u00A0ręcznie uszkodzony lub zhackowane.",			//pl
			   "Portas bloqueadas. Podem ser danificadas manualmente ou pirateadas."			//pt
			);
			AddRow("RK_CoolingSystemDESCR",			// the row identifier
			   "As an alternative to destroying the supercomputer, you can take all of them down.",			//en
			   "Au lieu de détruire le superordinateur, vous pouvez détruire ceux-ci.",			//fr
			   "Come alternativa alla distruzione del supercomputer, potresti distruggerli tutti.",			//it
			   "Como alternativa a destruir el superordenador, puedes destruirlos todos.",			//es
			   "Zamiast niszczyć\u00A0superkomputer, możesz\u00A0też zniszczyć wszystkie obiekty tego typu.",			//pl
			   "Como alternativa à destruição do supercomputador, podes destruir todos eles."			//pt
			);
			AddRow("RK_TurbinesDESCR",			// the row identifier
			   "As an alternative to destroying the supercomputer, you can take all of them down.",			//en
			   "Au lieu de détruire le superordinateur, vous pouvez détruire ceux-ci.",			//fr
			   "Come alternativa alla distruzione del supercomputer, potresti distruggerli tutti.",			//it
			   "Como alternativa a destruir el superordenador, puedes destruirlos todos.",			//es
			   "Zamiast niszczyć superkomputer, możesz też zniszczyć wszystkie obiekty tego typu.",			//pl
			   "Como alternativa à destruição do supercomputador, podes destruir todos eles."			//pt
			);
			AddRow("RK_CryptedDESCR",			// the row identifier
			   "Crypted room",			//en
			   "Salle cryptée",			//fr
			   "Stanza criptata.",			//it
			   "Sala encriptada.",			//es
			   "Zaszyfrowany pokój",			//pl
			   "Sala encriptada"			//pt
			);
			AddRow("RK_UnknownDESCR",			// the row identifier
			   "Crypted room",			//en
			   "Salle cryptée",			//fr
			   "Stanza criptata.",			//it
			   "Sala encriptada.",			//es
			   "Zaszyfrowany pokój",			//pl
			   "Sala encriptada"			//pt
			);
			AddRow("RK_EnergyCellDESCR",			// the row identifier
			   "Gives back energyze points back to units.",			//en
			   "Redonne des points d'énergie aux unités.",			//fr
			   "Restituisce alle unità punti di energia.",			//it
			   "Devuelve a las unidades puntos de energía de traslación.",			//es
			   "Oddaje jednostkom punkty energii teleportacji.",			//pl
			   "Devolve os pontos de energia de embarque às unidades."			//pt
			);
			AddRow("RK_AntennaDESCR",			// the row identifier
			   "Reveal enemy units in crypted rooms.",			//en
			   "Révéler les unités ennemies dans les salles cryptées.",			//fr
			   "Rivela le unità nemiche nelle stanze criptate.",			//it
			   "Revela unidades enemigas en las salas encriptadas.",			//es
			   "Pokazuje jednoski wroga w zaszyfrowanych pokojach.",			//pl
			   "Revelar unidades inimigas em salas encriptadas."			//pt
			);
			AddRow("RK_NotAvailableDESCR",			// the row identifier
			   "Not yet available",			//en
			   "Indisponible pour le moment",			//fr
			   "Non ancora disponibile.",			//it
			   "Aún no disponible.",			//es
			   "Jeszcze niedostępne",			//pl
			   "Ainda não disponível"			//pt
			);
			AddRow("previouslyCh01",			// the row identifier
			   "Ex-Chapter 1 - Part 1. Enhanced.",			//en
			   "Ex-Chapitre 1 - Partie 1. Amélioré.",			//fr
			   "Ex-Capitolo 1 - Parte 1. Migliorato.",			//it
			   "Antiguo Capítulo 1 - Parte 1. Mejorado.",			//es
			   "Ex-Rozdział 1 - Część 1. Poprawiona.",			//pl
			   "Ex-Capítulo 1 - Parte 1. Melhorado"			//pt
			);
			AddRow("previouslyCh02",			// the row identifier
    		   "Ex-Chapter 1 - Part 2. Enhanced.",			//en
			   "Ex-Chapitre 1 - Partie 2. Amélioré.",			//fr
			   "Ex-Capitolo 1 - Parte 2. Migliorato.",			//it
			   "Antiguo Capítulo 1 - Parte 2. Mejorado.",			//es
			   "Ex-Rozdział 1 - Część 2. Poprawiona.",			//pl
			   "Ex-Capítulo 1 - Parte 2. Melhorado"			//pt
			);
			AddRow("previouslyCh03",			// the row identifier
			   "Ex-Chapter 2 - Part 2. Enhanced.",			//en
			   "Ex-Chapitre 2 - Partie 2. Amélioré.",			//fr
			   "Ex-Capitolo 2 - Parte 2. Migliorato.",			//it
			   "Antiguo Capítulo 2 - Parte 2. Mejorado.",			//es
			   "Ex-Rozdział 2 - Część 2. Poprawiona.",			//pl
			   "Ex-Capítulo 2 - Parte 2. Melhorado"			//pt
			);
			AddRow("unlockingDoors",			// the row identifier
			   "unlocking doors",			//en
			   "déblocage des portes",			//fr
			   "sbloccando le porte",			//it
			   "desbloqueo de puertas",			//es
			   "odblokowywanie drzwi",			//pl
			   "desbloquear portas"			//pt
			);
			AddRow("forcefieldInfo",			// the row identifier
			   "forcefield enabled",			//en
			   "champ de force activé",			//fr
			   "scudo di energia attivo",			//it
			   "campo de fuerza activado",			//es
			   "włączono pole siłowe",			//pl
			   "campo de forças ativado"			//pt
			);
			AddRow("destructionUnavailableForceField",			// the row identifier
			   "Destruction unavailable: forcefield enabled",			//en
			   "Destruction impossible: champ de force activé",			//fr
			   "Distruzione non disponibile: scudo di energia attivo",			//it
			   "Destrucción imposible: campo de fuerza activado",			//es
			   "Zniszczenie niedostępne: pole siłowe jest aktywne",			//pl
			   "Destruição não disponível: campo de forças ativado"			//pt
			);
			AddRow("bugReportIssue",			// the row identifier
			   "The bug report could not be sent. Please try again later.",			//en
			   "Le rapport de bug n'a pas pu être envoyé. Veuillez réessayer plus tard.",			//fr
			   "Non è stato possibile inviare la segnalazione. Per favore, riprova più tardi.",			//it
			   "El informe de bugs no se ha podido enviar. Por favor, inténtalo de nuevo más tarde.",			//es
			   "Raport błędu nie mógł zostać wysłany. Spróbuj ponownie później.",			//pl
			   "O relatório de bugs não pôde ser enviado. Por favor, tenta novamente mais tarde."			//pt
			);
			AddRow("anotherActionIsAlreadyInProgress",			// the row identifier
			   "another action is already in progress",			//en
			   "une autre action est déjà en cours",			//fr
			   "è già in corso un'altra azione",			//it
			   "ya hay otra acción en curso",			//es
			   "wykonywana jest już\u00A0inna akcja",			//pl
			   "já está em progresso outra ação"			//pt
			);
			AddRow("setCodeBlockX_AT_NUM",			// the row identifier
			   "set codeblock [X] at [NUM]",			//en
			   "block code défini [X] en [NUM]",			//fr
			   "blocco di codice [X] definito a [NUM]",			//it
			   "bloque de código [X] definido en [NUM]",			//es
			   "ustaw blok kodu [X] w miejscu: [NUM]",			//pl
			   "define bloco de código [X] em [NUM]"			//pt
			);
			AddRow("uploadingFd",			// the row identifier
			   "uploading floppydisk content...",			//en
			   "mise en ligne: contenu de la disquette...",			//fr
			   "caricamento del contenuto del disco...",			//it
			   "subiendo contenido del disquete...",			//es
			   "przesyłanie zawartości dyskietki...",			//pl
			   "a carregar o conteúdo da disquete..."			//pt
			);
			AddRow("uploadingMissingFd",			// the row identifier
			   "unable to upload: floppy disk missing",			//en
			   "mise en ligne impossible: disquette manquante",			//fr
			   "invio impossibile: disco assente",			//it
			   "imposible subir: no hay disquete",			//es
			   "błąd przesyłania: brak dyskietki",			//pl
			   "não é possível carregar: disquete em falta"			//pt
			);
			AddRow("uploadingStructuredFd",			// the row identifier
			   "unable to upload: structure not saved",			//en
			   "mise en ligne impossible: structure non sauvegardée",			//fr
			   "invio impossibile: struttura non salvata",			//it
			   "imposible subir: estructura no guardada",			//es
			   "błąd przesyłania: nie zapisano struktury",			//pl
			   "não é possível carregar: estrutura não guardada"			//pt
			);


		}
        /// <summary>Removes all rows and their identification keys</summary>
        public void ClearRows()
        {
            // Both lists are emptied together to keep the key-to-row index pairing; clearing only
            // one would make GetRow return the wrong row or index out of range.
            rowIDs.Clear();
            this.Rows.Clear();
        }

		/// <summary>This will add a new row at runtime for autogeneration purposes</summary>
        public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
		{
			// The key and its row are appended together so that rowIDs[i] always names Rows[i];
			// GetRow relies on this index pairing, so every change to one list must be matched in
			// the other.
			rowIDs.Add(ID);
			// Translations are stored in a fixed order: en, fr, it, es, pl, pt. A caller passing
			// them in another order puts text under the wrong language with no error.
			Rows.Add(new Row(ID, en, fr, it, es, pl, pt));				
		}
		/// <summary>Provides access to a row by passing the row identification key as argument</summary>
		public Row GetRow(string in_RowString)
		{
			Row returnVal = null;
			
			// Unknown keys, including null and keys dropped by ClearRows, are logged and return
			// null, so callers must null-check. This check and the IndexOf below each scan the
			// whole key list, so a lookup costs two linear passes over several hundred keys.
			if(!rowIDs.Contains(in_RowString))
			{
                // The message quotes the key so that empty or whitespace keys are still visible in
                // the log.
                Debug.LogError("\"" + in_RowString + "\" is not a member of the \"Sentences\" IDs enumeration.");
				return returnVal;
			}
			
			
			// IndexOf returns the first match, so when a key was added more than once, only the
			// earliest row with that key is ever returned and later rows with the same key stay
			// unreachable.
			returnVal = Rows[rowIDs.IndexOf(in_RowString)];
			return returnVal;		
		}
		
		/// <summary>Singleton pattern implementation</summary>
		public static Sentences Instance
		{	get { return NestedDB.instance; }	}

		/// <summary>
		/// The nested class delays building the table until Instance is first read, and the
		/// runtime's type initializer runs that construction only once even if several threads
		/// reach it together.
		/// </summary>
		private class NestedDB
		{
			/// <summary>
			/// Built once and never reassigned; ClearRows and AddRow still change its contents,
			/// which all callers share.
			/// </summary>
			internal static readonly Sentences instance = new Sentences();
		}
	}
}
