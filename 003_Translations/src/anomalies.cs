/*
 * Holds a fixed table of status and error messages, each stored under a text ID with one text per
 * language in English, French, Italian, Spanish, Polish and Portuguese order. A single instance is
 * built through a nested holder class, and its private constructor fills the table by calling
 * AddRow once per message. AddRow keeps two lists side by side, the IDs in rowIDs and the Row
 * objects in Rows, so that an ID's position in one list is also the position of its Row in the
 * other. GetRow finds an ID's position in rowIDs and returns the Row at that same position in
 * Rows, or logs an error and returns null if the ID was never added.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Translations{
	/// <summary>
	/// Sealed and with only a private constructor, so the object in NestedDB.instance is the only
	/// Anomalies there can be, and code outside reaches it through the Instance property.
	/// </summary>
	public sealed class Anomalies : DB
	{
		/// <summary>
		/// Holder for the singleton: its static field is set by the runtime's type initialization,
		/// which runs once, is thread-safe, and completes no later than the first read of Instance.
		/// </summary>
		private class NestedDB {
			public NestedDB(){}
			/// <summary>
			/// Creating the instance runs the Anomalies constructor, so the whole message table is
			/// filled before any caller can get the reference.
			/// </summary>
			internal static readonly Anomalies instance = new Anomalies();
            }
		/// <summary>
		/// Rows are stored in call order, so the first AddRow lands at index 0 of both lists, the
		/// second at index 1, and so on. Each call passes the ID first and then the six texts in
		/// the parameter order of AddRow. Tokens such as [X] and [LG_NAME] are stored literally in
		/// the text; nothing in this class replaces them.
		/// </summary>
		private Anomalies(){
		AddRow("earthMaterCodeMissing","devirt impossible: materialization codes missing","devirt indisponible : codes de matérialisation manquants","Devirt. impossibile: codici di materializzazione mancanti","Desvirtualización imposible: faltan códigos de materialización","dewirtualizacja niemożliwa: brak kodów materializacyjnych","Desvirtualização impossível: faltam códigos de materialização");
			AddRow("frontEraseInProgress","lyokowarrior erasure in progress","effacement de lyokoguerrier en cours","eliminazione Guerriero Lyoko in corso","borrado de un Guerrero de Lyoko en curso","usuwanie Wojownika Lyoko w toku","Eliminação do Guerreiro de Lyoko em progresso");
			AddRow("useRevirtCommand","use frontrevirt.aelita / frontrevirt.exe command","utilisez la commande frontrevirt.aelita / frontrevirt.exe","utilizza il comando frontrevirt.aelita / frontrevirt.exe","usa el comando frontrevirt.aelita / frontrevirt.exe","użyj komend frontrevirt.aelita / frontrevirt.exe","usa os comandos frontrevirt.aelita / frontrevirt.exe");
			// The embedded \n puts the second clause on its own line, and every translation of
			// this row keeps the same break.
			AddRow("systemLaunchRecent","cannot launch program\nboot systems are loading","impossible de lancer le programme\nsystèmes d'allumage en cours de chargement","impossibile avviare il programma\nsistemi di avvio in caricamento","Imposible lanzar programa\nSistemas de arranque en marcha","nie można uruchomić programu\nsystem rozruchu w trakcie ładowania","impossível iniciar o programa\nos sistemas de boot estão a carregar");
			AddRow("devirtNoScannerGoFront","no scanner available while devirting - LW sent to frontier","pas de scanner disponible pendant la dévirtualisation - LG envoyé en frontière","Nessuno scanner disponibile durante la devirtualizzazione - GL inviato nella frontiera","ningún escáner disponible al desvirtualizar: Guerrero de Lyoko enviado a la frontera","brak wolnego skanera podczas dewirtualizacji - WL wysłany na granicę","Nenhum scanner disponível na desvirtualização - Guerreiro de Lyoko enviado para a fronteira");
			// [X] marks where a name goes, and each translation puts the token at its own place in
			// the sentence, so any value put in must be applied to the chosen language's text
			// rather than by position.
			AddRow("virtToLwUnavailable","[X] cannot be found in the virtual world to be used as a virtualization destination","[X] est introuvable dans le monde virtuel pour être utilisé.e en tant que destination de virtualisation","[X] non può essere trovato nel mondo virtuale scelto per la virtualizzazione","No se puede encontrar a [X] en el mundo virtual para usarlo/a como objetivo de virtualización","[X] nie może zostać znaleziony w wirtualnym świecie jako cel wirtualizacji","[X] não pôde ser encontrado no mundo virtuado para ser utilizado como destino de virtualização");
			AddRow("shellNotConnected","Virtual shell isn't connected","Enveloppe virtuelle non connectée","Lo scudo virtuale non è connesso","Coraza virtual no conectada","Brak połączenia z powłoką wirtualną","o shell virtual não está conectado");
			AddRow("transferPtcMustBeTerrestrial","Transfer protocols must be configured to terrestrial entities","Les protocoles de transfert doivent être configurés pour les entités terrestres","I protocolli di trasferimento devono essere configurati per le entità terrestri","Los protocolos de transmisión deben estar configurados a entidades terrestres","Protokoły transferu muszą zostać skonfigurowane dla obiektów ziemskich","Os protocolos de transferência devem ser configurados para entidades terrestres");
			AddRow("transferPtcMustBeVirtual","Transfer protocols must be configured to virtual entities","Les protocoles de transfert doivent être configurés pour les entités virtuelles","I protocolli di trasferimento devono essere configurati per le entità virtuali","Los protocolos de transmisión deben estar configurados a entidades virtuales","Protokoły transferu muszą zostać skonfigurowane dla obiektów wirtualnych","Os protocolos de transferência devem ser configurados para entidades virtuais");
			// Starts a run of query_ rows, most of whose texts open with a required label in each
			// language followed by the missing condition.
			AddRow("query_ReplikaTower_Dock","required: docking - replika's tower","requis: arrimage - tour du replika","requisito: aggancio - torre della replika","requisito: anclaje - torre de Replika","wymaganie: dokowanie  - wieża w replice","necessário: amarrar a uma torre da replika");
			AddRow("query_FifthSector_Co","required: virtual shell connexion : fifth sector","requis: connexion enveloppe virtuelle : cinquième territoire","requisito: connessione all'involucro virtuale : quinto settore","requisito: conexión coraza virtual - Sector 5","wymaganie: połączenie z powłoką wirtualną : sektor piąty","necessário: conexão com o shell virtual: setor 5");
			AddRow("query_ReplikaShell_Co","required: virtual shell connexion : replika","requis: connexion enveloppe virtuelle : replika","requisito: connessione all'involucro virtuale : replika","requisito: conexión coraza virtual - de Replika","wymaganie: połączenie z powłoką wirtualną : replika","o superscaner não consegue localizar a torre - conexão com a Réplika não estabelecida");
			AddRow("query_SkidReplika_Pos","required: skid position : replika","requis: position du skid : replika","requisito: posizione della skid : replika","requisito: posición del skid: replika","wymaganie: położenie skida : replika","necessário: posição do skid: replika");
			AddRow("query_VehicleX_Wo","required: workable vehicle : [X]","requis: vehicule fonctionnel : [X]","requisito: veicolo funzionante : [X]","requisito: vehículo funcional: [X]","wymaganie: pojazd funkcyjny : [X]","necessário: veículo funcional: [X}");
			AddRow("query_VirtualBuild_Code","required: virtual build code","requis: code de construction virtuelle","requisito: codice di costruzione virtuale","requisito: código de construcción virtual","wymaganie: kod budowli wirtualnej","necessário: código de construção virtual");
			AddRow("query_Skid_Dock","required: docking : skid","requis: arrimage : skid","requisito: aggancio : skid","requisito: anclaje: skid","wymaganie: dokowanie : skid","necessário: amarragem: skid");
			AddRow("query_DataTunnel_Open","required: opening - data tunnel ","requis: ouverture - tunnel de données","requisito: apertura - flusso del tunnel","requisito: apertura - túnel de datos","wymaganie: otwieranie - tunel danych","necessário: abertura - túnel de dados");
			AddRow("query_LW_AtLimit","required: surface sector limits : lyokowarriors","requis: limites des territoires de surface : lyokoguerriers","requisito: limiti della superficie del settore : Guerrieri Lyoko","requisito: límites de los sectores: guerreros de Lyoko","wymaganie: granica sektora powierzchniowego : wojownicy lyoko","transportador indisponível: não há Guerreiros de Lyoko nos limites do setores");
			AddRow("query_LW_InArena","required: arena : lyokowarriors","requis: arena : lyokoguerriers","requisito: arena : Guerrieri Lyoko","requisito: arena: guerreros de Lyoko","wymaganie: arena : wojownicy lyoko","transportador indisponível: não há Guerreiros de Lyoko na arena");
			AddRow("query_Skid_GarageDock","required: garage skid docking : skid","requis: arrimage garage skid : skid","requisito: aggancio Hangar : Skid","requisito: anclaje Hangar del Skid: Skid","wymaganie: dokowanie w garażu skida : skid","necessário: amarrar à garagem do skid: skid");
			AddRow("query_blankCD","required: blank CD","requis: CD vierge","requisito: CD in bianco","requisito: CD en blanco","wymaganie: pusta CD","necessário: CD vazio");
			AddRow("query_multiagentCD","required: multiagent CD program","requis: CD de programme multiagent","requisito: CD del programma multiagente","requisito: CD de programa multiagente","wymaganie: CD programu multiagent","necessário: CD do programa multiagente");
			AddRow("query_masterCtypeCD","required: secured CD program","requis: CD de programme sécurisé","requisito: CD del programma protetto","requisito: CD de programa seguro","wymaganie: CD programu zabezpieczonego","necessário: CD de programa protegido");
			AddRow("query_blockCodeInEditor","required: block code loaded in macrocode editor","requis: bloc de code chargé dans l'éditeur de macrocode","requisito: blocco di codice caricato nell'editor macrocode","requisito: bloque de código cargado en el editor de código macro","wymaganie: blok kodu załadowany do edytora makro kodu","necessário: código de block carregado no editor macrocode");
			AddRow("query_softwareInEditor","required: software loaded in macrocode editor","requis: programme chargé dans l'éditeur de macrocode","requisito: programma caricato nell'editor di macrocode","requisito: programa cargado en el editor de código macro","wymaganie: oprogramowanie w edytorze makro kodu","necessário: software no editor macrocode");
			// Generic requirement row: only the label is fixed, and [X] stands for the entire
			// requirement that follows it.
			AddRow("query_X","required: [X]","requête: [X]","requisito: [X]","requisito: [X]","wymaganie: [X]","necessário: [X]");
			AddRow("cannotFindSoftwareInEditor","loaded software in macrocode editor cannot be found","programme chargé dans l'éditeur de macro code introuvable","impossibile trovare il programma caricato nell'editor macrocode","programa cargado en el editor de código macro no encontrado","nie można znaleźć oprogramowania załadowanego do edytora makrokodu","o software carregado no editor macrocode não foi encontrado");
			AddRow("impoInterfaceUtilisation","virtual interface is being used","interface virtuelle en cours d'utilisation","l'interfaccia virtuale del settore 5 è in uso","interfaz virtual en uso","interfejs wirtualny jest używany","interface virtual em uso");
			AddRow("programNotCompiledBefore","program recompilation in progress","recompilation du programme en cours","ricompilazione del programma in corso ","recompilación del programa en curso","program w trakcie rekompilacji","recompilação do programa em progresso");
			AddRow("carthageVirtLimit","tower choice unavailable for carthage","choix de tour indisponible pour carthage","torre selezionata non disponibile per il settore 5","selección de torre no disponible para el sector 5","wybór wieży jest niedostępny dla Kartaginy","seleção de torre indisponível no setor 5");
			// The visual_ rows give reasons a signal cannot be kept, each as a full sentence
			// rather than a labelled query.
			AddRow("visual_needsAlone","Aelita needs to be alone in a sector or a tower to maintain the signal","Aelita doit être seule sur un territoire ou une tour pour maintenir le signal","Aelita deve essere sola nel settore o nella torre per poter mantenere il segnale","Aelita debe estar sola en el sector o en la torre para mantener la señal","Aelita musi być w wieży lub sektorze sama, aby utrzymać sygnał","A aelita precisa de estar sozinha num setor para manter o sinal");
			AddRow("visual_unstableMovement","Unstable movement","Mouvement trop instable","Movimento instabile","Movimiento inestable","Niestabilny ruch","Movimento instável");
			AddRow("visual_unstableUnconscious","Aelita is unconscious","Aelita est inconsciente","Aelita è incosciente","Aelita está inconsciente","Aelita jest nieprzytomna","A Aelita está inconsciente");
			AddRow("visual_notThroughSea","Signal cannot be transmitted through digital sea","Signal non transmissible à travers la mer numérique","Il segnale non può essere trasmesso attraverso il mate digitale","No se puede transmitir la señal a través del mar digital","Sygnał nie może zostać przesłany przez cyfrowe morze","O sinal não pode ser transmitido pelo mar digital");
			AddRow("visual_notOnCarthage","Signal cannot be transmitted from carthage","Signal non transmissible depuis carthage","Il segnale non può essere trasmesso dal settore 5","No se puede transmitir la señal desde el sector 5","Sygnał nie może zostać przesłany z kartaginy","O sinal não pode ser transmitido do setor 5");
			AddRow("visual_unstableSector","Sector status is unstable","État instable du territoire","Stato del settore instabile","El sector es inestable","Status sektora jest niestabilny","Estado do setor instável");
			AddRow("alreadyBoundToDevirt","Lyokowarrior bound to devirtualization process","Lyokoguerrier lié au processus de dévirtualisation","Guerriero Lyoko vincolato al processo di devirtualizzazione","Guerrero de Lyoko vinculado al proceso de desvirtualización","Wojownik Lyoko powiązany z procesem dewirtualizacji","Guerreiro de Lyoko vinculado ao processo de desvirtualização");
			AddRow("alreadyBoundToRevirt","Lyokowarrior bound to revirtualization process","Lyokoguerrier lié au processus de revirtualisation","Guerriero Lyoko vincolato al processo di revirtualizzazione","Guerrero de Lyoko vinculado al proceso de revirtualización","Wojownik Lyoko powiązany z procesem rewirtualizacji","Guerreiro de Lyoko vinculado ao processo de revirtualização");
			AddRow("userNotInFront","User isn't in frontier.","L'utilisateur n'est pas en frontière.","L'utente non è nella frontiera.","El usuario no está en la frontera.","Użytkownik nie jest na granicy.","O usuário não está na fronteira.");
			AddRow("lwTrappedInsideScanner","Lyokowarrior stuck into a scanner","Lyokoguerrier coincé dans un scanner","Guerriero Lyoko intrappolato nello scanner","Guerrero de Lyoko atrapado en un escáner","Wojownik Lyoko uwięziony w skanerze","Guerreiro de Lyoko preso num scanner");
			AddRow("healthScanInterrupted","Health scan Interrupted","Scan de santé interrompu","Controllo stato di salute interrotto","Escáner de salud interrumpido","Skan zdrowia przerwany","Análise de saúde interrompida");
			// This row carries [X] for the scanner, while scannerUnfindable right after it has no
			// token, so only this one needs a value put in.
			AddRow("scannerUnavailable","The scanner [X] is unplugged or damaged.","Le scanner [X] est débranché ou endommagé.","Lo scanner [X] è scollegato o danneggiato","El escáner [X] está desconectado o dañado.","Skaner [X] jest odłączony lub uszkodzony.","O scanner [X] está desligado ou danificado.");
			AddRow("scannerUnfindable","No available scanner could be found","Aucun scanner disponible n'a été trouvé","Nessuno scanner disponibile trovato","No se ha encontrado ningún escáner disponible","Nie można było znaleźć żadnego dostępnego skanera.","Nenhum scanner disponível encontrado");
			AddRow("memoryCacheXlost","memory cache storage of [X] has been lost","cache mémoire de [X] perdu","l'accumulo di memoria cache di [X] è andato perduto","memoria en caché de [X] perdida","pamięć podręczna osoby [X] została utracona","a memoria em cache de [x] foi perdida");
			// This row uses [LG_NAME] rather than [X] as its token, so any substitution for it has
			// to look for that token instead.
			AddRow("LGteleportedBy","[LG_NAME] : teleported by external entity","[LG_NAME] : téléporté par une entité extèrieure","[LG_NAME] : teletrasportato da un'entità esterna","[LG_NAME]: teletransportado por entidad externa","[LG_NAME]: teleportowany przez jednostkę zewnętrzną","[LG_NAME]: foi teleportado por uma entidade externa");
			// The rows from here through ImpoSkidLwInSea all begin with an unavailable label
			// followed by the state that blocks the operation.
			AddRow("devirtImpoParalyser","unavailable: Lyokowarrior paralyzed","indisponible : Lyokoguerrier paralysé","non disponibile: il Guerriero Lyoko è paralizzato","no disponible: Guerrero de Lyoko paralizado","niedostępne: Wojownik Lyoko jest sparaliżowany","indisponível: Guerreiro de Lyoko paralisado");
			AddRow("ImpoXanatif","unavailable: Lyokowarrior xanafied","indisponible : Lyokoguerrier xanatifié","non disponibile: il Guerriero Lyoko è xanificato","no disponible: Guerrero de Lyoko xanificado","niedostępne: Wojownik Lyoko jest zxanafikowany","indisponível: Guerreiro de Lyoko xanificado");
			AddRow("ImpoInconscient","unavailable: Lyokowarrior unconscious","indisponible : Lyokoguerrier inconscient","non disponibile: il Guerriero Lyoko è incosciente","no disponible: Guerrero de Lyoko inconsciente","niedostępne: Wojownik Lyoko jest nieprzytomny","indisponível: Guerreiro de Lyoko inconsciente");
			AddRow("ImpoTransporteur","unavailable: Lyokowarrior in transporter","indisponible : Lyokoguerrier dans le transporteur","non disponibile: il Guerriero Lyoko è nel trasportatore","no disponible: Guerrero de Lyoko en el transportador","niedostępne: Wojownik Lyoko jest w transporterze","indisponível: Guerreiro de Lyoko no transportador");
			AddRow("ImpoAdn","unavailable: Lyokowarrior's DNA is glitched","indisponible : ADN du Lyokoguerrier erroné","non disponibile: il DNA del Guerriero Lyoko è danneggiato","no disponible: ADN del Guerrero de Lyoko dañado","niedostępne: DNA Wojownika Lyoko jest uszkodzone","indisponível: ADN do Guerreiro de Lyoko está danificado");
			AddRow("ImpoNavskidUndock","unavailable: Lyokowarrior in undocked navskid","indisponible : Lyokoguerrier dans un navskid désarrimé","non disponibile: il Guerriero Lyoko è in una navskid sganciata","no disponible: Guerrero de Lyoko en un navskid desanclado","niedostępne: Wojownik Lyoko w niezadokowanym navskidzie","indisponível: Guerreiro de Lyoko está num navskid desamarrado");
			AddRow("ImpoSkidLwInSea","unavailable: Lyokowarrior in the digital sea","indisponible : Lyokoguerrier dans la mer numérique","non disponibile: Guerriero Lyoko nel mare digitale","no disponible: Guerrero de Lyoko en el Mar Digital","niedostępne: Wojownik Lyoko w cyfrowym morzu","indisponível: Guerreiro de Lyoko está no mar digital");
			// The hyperscan and supersonar rows come in pairs: one for corrupted location info and
			// one for a search that finished with nothing found.
			AddRow("hyperscanInfoCorrupted","supercomputer location info is corrupted","information de localisation de supercalculateur corrompue","Le informazioni sulla posizione del Supercomputer sono corrotte","información de ubicación de superordenador corrupta","informacje o lokalizacji superkomputera są uszkodzone","informação de localização do supercomputador corrompida");
			AddRow("supersonarInfoCorrupted","signal location info is corrupted","information de localisation de signal","Le informazioni di localizzazione del segnale sono corrotte","información de ubicación de la señal corrupta","informacje o lokalizacji sygnału są uszkodzone","informação de localização do sinal corrompida");
			AddRow("supersonarSignalNotFound","supersonar finished but no signal has been found","supersonar terminé mais aucun signal trouvé","Supersonar terminato senza rilevare alcun segnale","supersónar terminado sin encontrar ninguna señal","supersonar zakończył działanie, lecz nie odnalazł żadnego sygnału","supersonar finalizado porém nenhum sinal foi encontrado");
			AddRow("hyperscanScNotFound","hyperscan finished but no supercomputer has been found","hyperscan terminé mais aucun supercalculateur trouvé","Hyperscanner terminato senza rilevare alcun Supercomputer","hiperescaner finalizado sin encontrar superordenadores","hiperskan zakończył działanie, lecz nie został znaleziony żaden superkomputer","Hyperscaner concluído, mas nenhum supercomputador encontrado");
			AddRow("cryptoLinkLost","Crypto-link lost","Crypto-lien perdu","Crypto-link perso","Crypto-enlace perdido","Utracono Crypto-link","Crypto-link perdido");
			AddRow("webInfoCorrupted","web info is corrupted","information web corrompue","informazioni del web corrotte","Información de la web corrupta","informacje sieciowe są uszkodzone","informação da internet está corrompida");
			AddRow("cryptoInsufficientCalculationPower","Insufficient calculation power assigned.","Puissance de calcul assignée insuffisante.","Potere di calcolo assegnato insufficiente","Potencia de cálculo asignada insuficiente","Przydzielono niewystarczającą moc obliczeniową","poder de cálculo designado insuficiente.");
			AddRow("undockNavskidFail","operation failed: clamps damaged","échec de l'opération: pinces endommagées","operazione fallita: ancore danneggiate","operación fallida: anclajes dañados","operacja nieudana: wiązania uszkodzone","operação falhou: amarragem danificada");
			AddRow("sonarDamaged","operation failed: sonar damaged","échec de l'opération: sonar endommagé","operazione fallita: sonar danneggiati","operación fallida: sónar dañado","operacja nieudana: sonar uszkodzony","operação falhou: sonar danificado");
			AddRow("cannotTransfWhileDrained","skid transfer unavailable: skid is under attack","transfert via le skid impossible: skid attaqué","Trasferimento nella Skid non disponibile: Skid sotto attacco","teletransportación imposible: skid atacado","transfer skida niedostępny: skid jest atakowany","tranferência ao skid indisponível: o skid está sob ataque");
			AddRow("tower_noConnect_Carthage","tower connexion unavailable","connexion à la tour indisponible","connessione con la torre non disponibile","conexión a la torre no disponible","połączenie z wieżą\u00A0niedostępne","conexão com a torre indisponível");
			AddRow("theTowerBeingTakenByXana","The tower is being taken by xana","La tour est en train d'être prise de contrôle par Xana","Xana sta assumendo il controllo della torre","La torre está siendo robada por X.A.N.A.","Wieża jest przejmowana przez Xanę","A torre está a ser roubada pela Xana.");
			AddRow("systemDoesNotRespond","System does not respond","Le système ne répond pas","Il sistema non risponde","El sistema no responde","System nie odpowiada","O sistema não responde");
			AddRow("skidUpgradeInProgress","Skid upgrade in progress...","Mise à jour du skid en cours...","Aggiornamento della Skid in corso...","Actualización del Skid en curso...","Aktualizacja skida w toku...","Atualização do Skid em progresso...");
			AddRow("tvInfoCorrupted","tv info is corrupted","information tv corrompue","informazioni della tv corrotte","información de la tv corrupta","informacje tv są uszkodzone","informação da tv corrompida");
			AddRow("query_connectToAntenna","required: laptop connected to kadic Antenna","requis: ordinateur portable connecté à l'antenne kadic","requisito: portatile collegato all'antenna del kadic","requisito: portátil conectado a la antena de Kadic","wymaganie: laptop podłączony do anteny w Kadic","necessário: portátil conectado à antena da Kadic");
			AddRow("ImpoTranslatedOnce","unavailable: Lyokowarrior already energyzed once","indisponible : Lyokoguerrier déjà translaté une fois","non disponibile: Guerriero Lyoko teletrasportato già una volta","no disponible: Guerrero de Lyoko ya trasladado una vez","niedostępne: Wojownik Lyoko został już raz doładowany","indisponível: Guerreiro de Lyoko já embarcado uma vez");
			// Unlike most query_ rows, this text and the query_towerAnalysis text carry no
			// required label; each is only the name of the action.
			AddRow("query_replikaTowerActivation","replika's tower activation","activation de la tour du replika","attivazione della torre della replika","activación torre de Replika","aktywacja wieży w replice","ativação da torre da replika");
			AddRow("cryptoReload","cryptosmasher reloading in progress","rechargement du cryptosmasher en cours","caricamento del cryptosmasher in corso","recarga del cryptosmasher en curso","przeładowywanie cryptosmasher'a w toku","recarregamento do cryptosmasher em progresso");
			AddRow("cannotEnergyzeOnLyoko","energyze isn't available on Lyoko","translation impossible sur Lyoko","il teletrasporto non è disponibile su Lyoko","traslación no disponible en Lyoko","transfer nie jest dostępny w lyoko","embarcar não disponível em Lyoko");
			AddRow("query_towerAnalysis","analysis of the tower","analyse de la tour","analisi della torre","análisis de la torre","analiza wieży","análise da torre");
			// This row and blocksDoesntMatchProgram both report code blocks that do not fit the
			// program; this one also states that the memory limit was reached.
			AddRow("memoryLimitError_wrongBlocks","memory limit reached, some codeblocks do not correspond to the desired program","limite de mémoire atteinte, certains blocs codes ne correspondent pas au programme souhaité","limite della memoria raggiunto, alcuni blocchi di codice non corrispondono al programma desiderato","límite de memoria alcanzado, algunos bloques de código no corresponden al programa deseado","osiągnięto limit pamięci, niektóre bloki kodu nie są zgodne z tworzonym programem","limite de memória atingido, alguns blocos de código não correspondem ao programa desejado");
			AddRow("blocksDoesntMatchProgram","code blocks do not correspond to the program","les blocs de code ne correspondent pas au programme","i blocchi di codice non corrispondono al programma ","los bloques de código no corresponden al programa","bloki kodu nie są zgodne z tworzonym programem","os blocos de código não correspondem ao programa");
		}
		/// <summary>
		/// Row objects in insertion order, where index i belongs to rowIDs[i]. C# runs field
		/// initializers before any constructor body whatever their place in the class, so this list
		/// and _rowIDs already exist when the constructor's AddRow calls run. Both lists are
		/// public, so a direct change must touch both at the same index to keep GetRow correct.
		/// </summary>
		public List<Row> Rows = new List<Row>();
		/// <summary>
		/// Backing list for rowIDs, created empty so the constructor's first AddRow can append to
		/// it.
		/// </summary>
		public List<string> _rowIDs = new List<string> {};
		/// <summary>
		/// The setter swaps in a whole new ID list without touching Rows; afterwards positions line
		/// up only if the new list holds the same IDs in the same order as Rows.
		/// </summary>
		public List<string> rowIDs { get => _rowIDs; set { _rowIDs = value; } }
		/// <summary>
		/// No check for repeated IDs: adding "cryptoReload" twice leaves two entries, and GetRow
		/// returns the first one because IndexOf stops at the earliest match. Null or empty IDs are
		/// also accepted as given.
		/// </summary>
		public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
		{
			// Both appends go to the end of their lists, so after the call each list has grown by
			// one and the new ID and Row share the same last index.
			rowIDs.Add(ID);
			Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}
		/// <summary>
		/// Empties both lists together, keeping them aligned at length zero. The constructor is the
		/// only place here that fills the table, and it runs once for the singleton, so after this
		/// call every GetRow logs an error and returns null until rows are added again through
		/// AddRow.
		/// </summary>
		public void ClearRows()
		{
			this.rowIDs.Clear();
			this.Rows.Clear();
		}
		
		/// <summary>
		/// Looks up by exact, case-sensitive string match. Example: "frontEraseInProgress" was the
		/// second AddRow call, so IndexOf gives 1 and Rows[1] is returned. A miss returns null, so
		/// callers must check for null before reading the Row.
		/// </summary>
		public Row GetRow(string in_RowString){
            // Stays null when the ID is missing, which is the value returned on that path.
            Row result = null;
            // Contains and IndexOf each scan the ID list from the start, so a found ID costs two
            // passes up to its position and a missing one a full pass.
            if(!rowIDs.Contains(in_RowString)){
                // The message quotes the ID, so a mistyped ID shows up in the Unity console as
                // written; a null ID prints as empty quotes, because string concatenation treats
                // null as an empty string.
                Debug.LogError("\"" + in_RowString + "\"" + " is not a member of the \"Anomalies\" IDs enumeration.");
                return result;
            }
            // Relies on the two lists staying aligned: the ID's index in rowIDs is used directly
            // as the index into Rows.
            result = Rows[rowIDs.IndexOf(in_RowString)];
            return result;
        }
		
		/// <summary>
		/// The only public way to get the table; every read returns the same object, so rows added
		/// or cleared through it are seen by all callers.
		/// </summary>
		public static Anomalies Instance { get { return NestedDB.instance; } }
	}
}
