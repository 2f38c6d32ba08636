/*
 * Holds one table of localized objective texts, filled once by a private constructor and reached
 * through the static Instance property. Each entry lives in two parallel lists: rowIDs holds the
 * string key, and Rows holds the Row built from that key plus six texts passed in the parameter
 * order en, fr, it, es, pl, pt. AddRow appends to both lists together, ClearRows empties both, and
 * GetRow finds a key's position in rowIDs and returns the Row at the same position in Rows. Every
 * caller of Instance shares these lists, so anything that clears or edits them changes what all
 * later lookups see.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Translations
{
    /// <summary>
    /// Sealed, and its only constructor has no access modifier, which C# treats as private. Outside
    /// code therefore cannot create a second table and must go through Instance to get this one.
    /// </summary>
    public sealed class Objectives : DB
    {
        /// <summary>
        /// Row objects in insertion order. Rows[i] belongs to the key at rowIDs[i] as long as both
        /// lists change only through AddRow and ClearRows. The list is public, so code that adds or
        /// removes entries here directly must make the same change to rowIDs, or GetRow will pair
        /// keys with the wrong rows.
        /// </summary>
        public List<Row> Rows = new List<Row>();
        /// <summary>
        /// Backing list for rowIDs. It is initialized here because field initializers run before
        /// the constructor body. The constructor's AddRow calls need both lists to exist before the
        /// first row is added, or they would throw on a null list.
        /// </summary>
        public List<string> _rowIDs = new List<string>();

        /// <summary>
        /// Returns the single table held in NestedDB's static field. The runtime runs NestedDB's
        /// static initialization once, before the field is first read; that step calls the
        /// constructor and fills every row. Every later access returns the same object.
        /// </summary>
        public static Objectives Instance
        {
            get { return NestedDB.instance; }
        }

        /// <summary>
        /// Exposes the key list to callers. The setter replaces only the ID list and leaves Rows
        /// untouched. A replacement list must therefore carry the same keys in the same order as
        /// Rows for GetRow to keep pairing them correctly. Assigning null makes ClearRows, AddRow
        /// and GetRow throw a NullReferenceException when they next touch the list.
        /// </summary>
        public List<string> rowIDs
        {
            get { return _rowIDs; }
            set { _rowIDs = value; }
        }

        /// <summary>
        /// Empties both lists together so they stay the same length. Because the table is shared,
        /// this removes every text for all callers at once. The constructor does not run again, so
        /// GetRow logs an error and returns null for each key until rows are added back with
        /// AddRow.
        /// </summary>
        public void ClearRows()
        {
            rowIDs.Clear();
            Rows.Clear();
        }

        /// <summary>
        /// Appends the key and its Row at the same index in both lists. After construction, the
        /// third key added sits at index 2 in rowIDs and its Row at index 2 in Rows. Duplicate keys
        /// are not checked: a second row with an existing ID is stored, but GetRow keeps returning
        /// the first one because IndexOf stops at the first match. Empty strings are accepted and
        /// stored as given.
        /// </summary>
        public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            // Both appends run back to back with nothing in between. This is what keeps each key's
            // index equal to its Row's index.
            rowIDs.Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }

        /// <summary>
        /// Finds the key with two linear scans of rowIDs, Contains and then IndexOf, using ordinary
        /// case-sensitive string equality. For example, right after construction GetRow("bootupSc")
        /// passes the Contains check, IndexOf gives 2, and Rows[2] is the row built with "Boot up
        /// the supercomputer". GetRow("BootupSc") matches nothing and takes the error path.
        /// </summary>
        public Row GetRow(string in_RowString)
        {
            // An unknown key is written to the Unity console as an error and answered with null,
            // so callers must check the result before using it. A null argument also lands here
            // unless a null key was added. String concatenation then prints it as an empty pair of
            // quotes.
            if (!rowIDs.Contains(in_RowString))
            {
                Debug.LogError("\"" + in_RowString + "\" is not a member of the \"Objectives\" IDs enumeration.");
                return null;
            }
            // IndexOf cannot return -1 here because Contains has just succeeded on the same list.
            // The index is therefore in range for Rows whenever Rows has at least as many entries
            // as rowIDs, which AddRow and ClearRows preserve.
            return Rows[rowIDs.IndexOf(in_RowString)];
        }

        /// <summary>
        /// Holds the instance in a static readonly field of a nested class. The runtime creates it
        /// once under its type-initialization guarantee, which covers first access from several
        /// threads, and the reference cannot be reassigned afterward.
        /// </summary>
        private class NestedDB
        {
            /// <summary>
            /// A nested class may call the enclosing class's private constructor, so this is the
            /// only place outside Objectives itself where the table is created.
            /// </summary>
            internal static readonly Objectives instance = new Objectives();
        }

/// <summary>
/// Fills the table once, calling AddRow for each objective in the listed order. The position of
/// each call is the index its row gets in both lists. Reordering calls changes those indexes but
/// not which row a key returns, because lookups go by key.
/// </summary>
Objectives()
{
    // Keys are free-form strings checked only at run time. Callers of GetRow must spell them
    // exactly as written here, including letter case and prefixes. A misspelled key is not caught
    // by the compiler; it is caught only by the logged error and the null result.
    AddRow("findYourNextObjective", "Find your next objective", "Trouvez votre prochain objectif"
, "Cerca il tuo prossimo obiettivo", "Encuentra tu próximo objetivo", "Znajdź swój następny cel"
, "Encontra o teu próximo objetivo");
    // Quotation marks inside a text are escaped as \" in the literal, while other languages in the
    // same row use single quotes. Both are stored exactly as written, and nothing here normalizes
    // punctuation between languages.
    AddRow("installRemoteOnPc", "Install 'Remote Access' program on bedroom's PC"
, "Installer le programme d'Acces Distant sur le PC de la chambre", "Installa il programma 'Accesso Remoto' sul PC della camera da letto"
, "Instala el programa \"Acceso Remoto\" en el PC", "Zainstaluj program dostępu zdalnego na komputerze w pokoju"
, "Instala o programa \"Acesso Remoto\" no PC do quarto");
    AddRow("bootupSc", "Boot up the supercomputer", "Rallumer le supercalculateur", "Avvia il supercomputer"
, "Arranca el superordenador", "Uruchom superkomputer", "Liga o supercomputador");
    AddRow("chargeNeuralHeadset", "Charge the neural headset", "Charger le casque neuronal", "Carica la cuffia neuronale"
, "Carga el casco neuronal", "Naładuj słuchawki neuronowe", "Carrega o capacete neural");
    AddRow("recalibrateScCircuits", "Recalibrate SC quantum circuits", "Recalibrer les circuits quantiques du SC"
, "Ricalibra i circuiti quantici del SC", "Recalibra los circuitos cuánticos del superordenador", "Rekalibruj układy kwantowe superkomputera"
, "Recalibra os circuitos quânticos do supercomputador");
    AddRow("gotoParkSewer", "Go to the sewer's entrance in the park", "Se rendre à l'entrée des égouts dans le parc"
, "Vai all'entrata delle fogne nel parco", "Ve a la boca de alcantarilla del parque", "Idź do wejścia do kanałów w parku"
, "Vai para a entrada dos esgotos no parque");
    AddRow("rdvSupercomputerLevel", "Go to the level of the supercomputer ", "Se rendre à l'étage du supercalculateur"
, "Scendi nella sala del Supercomputer", "Ve a la planta del superordenador", "Zjedź na poziom superkomputera"
, "Vai para o piso do supercomputador");
    AddRow("repairScannerCommandBox", "Repair the scanner box", "Réparer le boitier du scanner"
, "Ripara la scatola dello scanner ", "Arregla la caja de los escáneres", "Napraw skrzynkę skanera"
, "Repara a caixa do scanner");
    AddRow("signNewContract", "Sign the digital contract on the interface", "Signer le contrat numérique sur l'interface"
, "Firma il contratto digitale sull'interfaccia", "Firma el contrato digital en la interfaz", "Podpisz cyfrowy kontrakt w interfejsie"
, "Assina o contrato digital na interface");
    // A row's texts are not always word-for-word translations of the English, and a name can
    // differ between languages. Each text therefore has to be edited on its own rather than
    // derived from another column.
    AddRow("followDalrenor", "Follow Dalrenor", "Suivre Dalrenor", "Segui Dalrenor", "Sigue a Dalrenor", "Idź za Kawą", "Segue o Dalrenor");
    AddRow("openLabDoor", "Open the lab door", "Ouvrir la porte du laboratoire", "Apri la porta del laboratorio"
, "Abre la puerta del laboratorio", "Otwórz drzwi do laboratorium", "Abre a porta do laboratório");
    AddRow("locateAelita", "Locate Aelita with virtual map", "Localiser Aelita avec la carte virtuelle", "Localizza Aelita con la mappa virtuale"
, "Localiza a Aelita con el mapa virtual", "Zlokalizuj Aelitę na mapie wirtualnej", "Localiza a Aelita com o mapa virtual");
    AddRow("rdvLab", "Go to the lab", "Se rendre au labo", "Vai in laboratorio", "Ve al laboratorio", "Idź\u00A0do laboratorium", "Vai para o laboratório");
    AddRow("transfUlrichAndYumi", "Transfer Ulrich and/or Yumi", "Transferer Ulrich et/ou Yumi", "Trasferisci Ulrich e/o Yumi"
, "Transfiere a Ulrich y/o Yumi", "Przetransferuj Ulricha i/lub Yumi", "Transfere o Ulrich e/ou a Yumi");
    AddRow("writeDiaryOnPC", "Open the diary program on your PC", "Ecrire dans le journal sur le PC", "Scrivi nel diario sul PC"
, "Escribe en el diario del PC", "Dodaj wpis w dzienniku na komputerze stacjonarnym", "Escreve no diário no PC");
    AddRow("codeMonoscan", "Complete the monoscan programming", "Finir de coder le monoscan", "Completa la programmazione del Monoscanner"
, "Completa la programación del monoescáner", "Ukończ programowanie monoskanu", "Completa a programação do monoscan");
    AddRow("burnMonoscan", "Burn a CD of monoscan on bedroom's PC", "Graver un CD du monoscan sur le PC de la chambre", "Masterizza un CD del Monoscanner sul PC della camera da letto"
, "Graba un CD del monoescáner en el PC de la habitación", "Wypal CD z monoskanem na komputerze w pokoju", "Grava um CD do monoscan no PC do quarto");
    AddRow("goTalkOddUlrich", "Go talk to Odd & Ulrich", "Aller parler à Odd et Ulrich", "Vai a parlare con Odd & Ulrich"
, "Ve a hablar con Odd y Ulrich", "Pójdź porozmawiać z Odd'em i Ulrich'em", "Fala com o Odd e o Ulrich");
    AddRow("findPhilippe", "Find Philippe", "Trouver Philippe", "Cerca Philippe", "Encuentra a Philippe", "Znajdź Philippe'a", "Encontra o Philippe");
    AddRow("installMonoscanSc", "Install 'Monoscan' program on the supercomputer", "Installer le programme 'Monoscan' sur le supercalculateur"
, "Installa il programma 'Monoscanner' sul supercomputer", "Instala el programa \"Monoescáner\" en el superordenador."
, "Zainstaluj program \"Monoskan\" na superkomputerze", "Instala o programa \"Monoscan\" no supercomputador");
    AddRow("findTowerWithMonoscan", "Find an activated tower with the monoscan", "Trouver une tour activée avec le monoscan"
, "Rintraccia una torre attiva con il Monoscanner", "Encuentra una torre activada con el monoescáner", "Znajdź aktywowaną wieżę za pomocą monoskanu"
, "Encontra uma torre ativada com o monoscan");
    AddRow("changeSectorAelita", "Move Aelita to the sector of the activated tower", "Déplacer Aelita sur le territoire de la tour activée"
, "Guida Aelita verso il settore della torre attiva", "Mueve a Aelita al sector con la torre activada"
, "Przejdź Aelitą do sektora z aktywowaną\u00A0wieżą", "Move a Aelita para o setor da torre ativada");
    AddRow("keepOddAlive", "Monitor and slow down Odd's injuries", "Observer et ralentir les blessures d'Odd", "Controlla e rallenta le ferite di Odd"
, "Monitoriza y ralentiza los daños de Odd", "Monitoruj i spowolnij obrażenia Odd'a", "Acompanha e abranda os ferimentos do Odd");
    AddRow("joinTeamOnBridge", "Join the team on the factory bridge", "Rejoindre l'équipe sur le pont de l'usine", "Raggiungi il gruppo sul ponte della fabbrica"
, "Reúnete con el equipo en el puente de la fábrica", "Dołącz do drużyny na moście przy fabryce", "Vai ter com a equipa à ponte da fábrica");
    AddRow("getProgrammingBook", "Get the programming book from Herb", "Récupérer le livre de programmation chez Hervé", "Recupera il libro di programmazione da Herb"
, "Recupera el libro de programación de Herb", "Weź książkę\u00A0programistyczną od Herb'a", "Recupera o livro de programação do Herb");
    AddRow("bootupPCinterface", "Boot up the PC interface", "Allumer l'interface du PC", "Avvia l'interfaccia del PC", "Arranca la interfaz del ordenador"
, "Uruchom interfejs na komputerze stacjonarnym", "Inicía o interface do PC");
    AddRow("exitInterface", "Exit computer screen", "Sortir de l'écran", "Esci dallo schermo del computer", "Sal de la pantalla del ordenador"
, "Wyjdź z ekranu komputera", "Sai do ecrã do computador");
    AddRow("wakeupYumi", "Wake up Yumi", "Réveiller Yumi", "Sveglia Yumi", "Despierta a Yumi", "Obudź\u00A0Yumi", "Acorda a Yumi");
    AddRow("contactAelita", "Contact Aelita", "Contacter Aelita", "Contatta Aelita", "Contacta con Aelita", "Skontaktuj się\u00A0z Aelitą"
, "Contacta a Aelita");
    AddRow("devirtLW", "Devirtualize the Lyokowarriors", "Devirtualiser les Lyokoguerriers", "Devirtualizza i Guerrieri Lyoko"
, "Desvirtualiza a los Guerreros de Lyoko", "Zdewirtualizuj Wojowników Lyoko", "Desvirtualiza os Guerreiros de Lyoko");
    AddRow("launchRTTP", "Launch a return to the past", "Lancer un retour vers le passé", "Lancia un ritorno al passato"
, "Lanza una Vuelta al Pasado", "Uruchom Powrót do Przeszłości", "Lança um regresso ao passado");
    AddRow("bootupSCinterface", "Boot up the SC interface (level -1)", "Allumer l'interface du SC (niveau -1)", "Avvia l'interfaccia del supercomputer (piano -1)"
, "Arranca la interfaz del superordenador (planta -1)", "Uruchom interfejs superkomputera (poziom -1)"
, "Liga a interface do supercomputador (piso -1)");
    AddRow("launchEnhancedRTTP", "Launch the enhanced return to the past", "Lancer le retour vers le passé amélioré", "Lancia il ritorno al passato perfezionato"
, "Lanza una Vuelta al Pasado Mejorada", "Uruchom ulepszony Powrót do Przeszłości", "Lançar o regresso ao passado melhorado");
    AddRow("findTaldalor", "Find Taldalor", "Trouver Taldalor", "Cerca Taldalor", "Encuentra a Taldalor", "Znajdź Taldalor'a", "Encontra o Taldalor");
    AddRow("confirmScCircuitsCalibration", "Confirm circuits calibration", "Confirmer le calibrage des circuits", "Conferma la calibrazione dei circuiti"
, "Confirma la calibración de circuitos", "Zatwierdź kalibrację układów", "Confirmar calibração dos circuitos");
    AddRow("unlockMasterCode", "Enter the master code", "Entrez le code maître", "Inserisci il codice principale", "Introduce el código maestro"
, "Odblokuj master kod", "Introduzir o Código Mestre");
    AddRow("launchAntiXana", "Launch the anti-xana program", "Lancer le programme anti-xana", "Lancia il programma anti-xana"
, "Lanza el programa Anti-XANA", "Uruchom program anty-xanowy", "Lançar o programa anti-xana");
    AddRow("findUlrichWallet", "Find Ulrich's diary", "Trouver le journal d'Ulrich", "Cerca il diario di Ulrich", "Encuentra el diario de Ulrich"
, "Znajdź\u00A0pamiętnik Ulrich'a", "Encontra o diário do Ulrich");
    AddRow("gotoForest", "Go to the forest", "Se rendre dans la forêt", "Vai nel bosco", "Ve al bosque", "Idź do Lasu", "Vai para a floresta");
    AddRow("findStrangeTree", "Find the strange tree", "Trouver l'arbre étrange", "Cerca l'albero strano", "Encuentra el árbol extraño", "Znajdź dziwne drzewo", "Encontra a árvore estranha");
    AddRow("findYumi", "Join Yumi at school entrance", "Rejoindre Yumi à l'entrée de l'école", "Raggiungi Yumi all'ingresso del collegio"
, "Reúnete con Yumi en la entrada del colegio", "Dołącz do Yumi przy wejściu do szkoły", "Junta-te à Yumi na entrada da escola");
    AddRow("gotoBathroom", "Go to the bathroom", "Se rendre à la salle de bain", "Entra nel bagno", "Ve al cuarto de baño", "Idź\u00A0do łazienki", "Vai para a casa de banho");
    AddRow("codeMaterAelita", "Work on Aelita's materialization program", "Travailler sur la materialisation d'Aelita", "Lavora al programma di materializzazione di Aelita"
, "Trabaja en el programa de materialización de Aelita", "Popracuj nad programem materializacyjnym Aelity"
, "Trabalha no programa de materialização da Aelita");
    AddRow("syncWebDataToNetControl", "Sync the bus web data with the network decelerator", "Synchroniser les données web du bus avec le ralentisseur de réseau"
, "Sincronizza i dati web del pullman con il deceleratore di rete", "Sincroniza los datos de la página web del bus con el ralentizador de red"
, "Zsynchronizuj dane o autobusach z internetu ze spowalniaczem sieci", "Sincroniza os dados da web do autocarro com o desacelarador de rede");
    // Keys such as bootupSc, bootupSCinterface and bootUpCarthageSc are distinct strings. Since
    // lookup is case-sensitive, even two keys that differed only in letter case would be treated
    // as separate rows.
    AddRow("bootUpCarthageSc", "Boot up Carthage supercomputer", "Allumer le supercalculateur de carthage", "Avvia il supercomputer di Cartagine", "Arranca el superordenador de Cartago"
, "Uruchom superkomputer Kartaginy", "Liga o supercomputador da Carthage");
    AddRow("openSc", "Open the supercomputer (level -3)", "Ouvrir le supercalculateur (niveau -3)", "Apri il supercomputer (piano -3)"
, "Abre el superordenador (planta -3)", "Uruchom superkomputer (poziom -3)", "Abre o supercomputador (piso -3)");
    AddRow("discoverAllRoomSecrets", "Discover all the secrets of the Dalrenor's Room", "Decouvrir tout les secrets de la Dalrenor's Room", "Scopri tutti i segreti della Dalrenor's Room"
, "Descubrir todos los secretos de la Dalrenor's Room", "Odkryj wszystkie sekrety Pokoju Kawy", "Descobre todos os segredos do Dalrenor's Room");
    AddRow("completeChapter", "Complete the chapter", "Compléter le chapitre", "Completa il capitolo", "Completa el capítulo", "Ukończ rozdział", "Completa o capítulo");
    AddRow("resumePC", "Resume PC from sleep mode", "Sortir le PC du mode veille", "Riaccendi il PC dalla modalità sospensione"
, "Encender el PC de su suspensión", "Wybudź komputer stacjonarny z trybu uśpienia", "Retoma o PC do modo suspenso");
    AddRow("writeDiaryOnLP", "Write in the diary program on the laptop", "Ecrire dans le journal sur l'ordinateur portable", "Apri il programma del diario sul portatile"
, "Abre el programa del diario en tu portátil", "Zrób wpis w dzienniku na laptopie", "Escreve no programa do diário no portátil");
    AddRow("sendSissiBus", "Send Sissi to Kadic's Antenna", "Envoyer Sissi à l'antenne de Kadic", "Invia Sissi all'antenna del Kadic"
, "Envía a Sissi a la antena de Kadic", "Wyślij Sissi do antenty w Kadic", "Envia a Sissi para a antena da Kadic");
    AddRow("findYumiWoods", "Find Yumi in the woods", "Trouver Yumi dans les bois.", "Trova Yumi nel bosco", "Encuentra a Yumi en el bosque", "Znajdź Yumi w lesie"
, "Encontra a Yumi na floresta");
    AddRow("useNetworkDecelerator", "Use the network decelerator", "Utilisez le ralentisseur de réseau", "Utilizza il deceleratore di rete", "Usa el ralentizador de red"
, "Użyj spowalniacza sieci", "Usa o desacelarador de rede");
    AddRow("followBusOnGmap", "Follow the bus on the global map", "Suivre l'autobus sur la carte globale", "Segui il pullman sulla mappa globale"
, "Sigue al bus en el mapa global", "Śledź autobus na mapie globalnej", "Segue o autocarro no mapa global");
    // Keys from here through challenge_other10 share the challenge_ prefix. The prefix is just
    // part of the string. GetRow does no prefix or group matching, so each row must be requested
    // by its full key.
    AddRow("challenge_buildSkidbladnir", "Build the skidbladnir", "Construire le skidbladnir", "Costruisci la Skidbladnir", "Construir el Skidbladnir"
, "Zbuduj Skidbladnira", "Construir o skidbladnir");
    // [SECTOR_NAME] is stored as literal text in every language, and nothing in this class
    // replaces it. The texts in the returned Row still contain the token until some caller
    // substitutes a name.
    AddRow("challenge_buildSectorNAME", "Build [SECTOR_NAME] sector", "Construire le territoire [SECTOR_NAME]", "Costruisci il settore [SECTOR_NAME]"
, "Construir el sector [SECTOR_NAME]", "Zbuduj sektor: [SECTOR_NAME]", "Construir o setor [SECTOR_NAME]");
    AddRow("challenge_buildLyoko", "Build Lyoko", "Construire Lyoko", "Costruisci Lyoko", "Construir Lyoko", "Zbuduj Lyoko", "Construir Lyoko");
    AddRow("challenge_destroySectorNAME", "Destroy [SECTOR_NAME] sector", "Détruire le territoire [SECTOR_NAME]", "Distruggi il settore [SECTOR_NAME]"
, "Destruir el sector [SECTOR_NAME]", "Zniszcz sektor: [SECTOR_NAME]", "Destruir o setor [SECTOR_NAME]");
    // [X] is a literal token like [SECTOR_NAME], and it does not sit in the same place in every
    // language. The Polish wording moves it to the end after a colon, while the others put it
    // before the noun. Substitution must therefore replace the token wherever it appears rather
    // than rely on a fixed position.
    AddRow("challenge_deactivateXxanatower", "Deactivate [X] Towers of XANA", "Desactiver [X] tour(s) de XANA", "Disattiva [X] torri di XANA"
, "Desactivar [X] torres de X.A.N.A.", "Dezaktywuj tyle wież\u00A0XANY: [X]", "Desativar [X] Torres da XANA");
    AddRow("challenge_destroyOneReplikaOrMore", "Destroy 1 Replika or more", "Détruire 1 Replika ou plus", "Distruggi 1 replika o più", "Destruye 1 o más Replikas"
, "Zniszcz minimum 1 replikę", "Destrói 1 Replika ou mais");
    AddRow("challenge_decypherDiary", "Decypher Taldalor's diary", "Decrypter le journal de Taldalor Hopper", "Decifra il diario di Hopper"
, "Desencriptar el diario de Taldalor Hopper", "Odszyfruj dziennik Taldalor'a", "Descodificar o diário do Taldalor");
    AddRow("challenge_surviveXWeeks", "Survive [X] weeks", "Survivre [X] semaines", "Sopravvivi [X] settimane", "Sobrevivir [X] semanas"
, "Przetrwaj tyle tygodni: [X]", "Sobreviver [X] semanas");
    AddRow("challenge_surviveXDays", "Survive [X] days", "Survivre [X] jours", "Sopravvivi [X] giorni", "Sobrevivir [X] días", "Przetrwaj tyle dni: [X]", "Sobreviver [X] dias");
    AddRow("challenge_destroyAllReplikas", "Destroy all the Replikas", "Detruire tout les Replikas", "Distruggi tutte le replike", "Destruír todas las Replikas"
, "Zniszcz wszystkie Repliki", "Destrói todas as Replikas");
    // These keys carry empty text in all six languages. GetRow still finds them and returns a Row,
    // not null, so a null check alone cannot tell an unused slot from a real objective. Adding
    // text to one of them changes only its strings, not its index.
    AddRow("challenge_other2", "", "", "", "", "", "");
    AddRow("challenge_other3", "", "", "", "", "", "");
    AddRow("challenge_other4", "", "", "", "", "", "");
    AddRow("challenge_other5", "", "", "", "", "", "");
    AddRow("challenge_other6", "", "", "", "", "", "");
    AddRow("challenge_other7", "", "", "", "", "", "");
    AddRow("challenge_other8", "", "", "", "", "", "");
    AddRow("challenge_other9", "", "", "", "", "", "");
    AddRow("challenge_other10", "", "", "", "", "", "");
    // Keys with and without prefixes such as ch01_, ch02_ and ch03_ are mixed freely from here on.
    // Because lookup goes by exact key, the order of these calls matters only for the index each
    // row gets, not for which row a key returns.
    AddRow("gotoLibrary", "Go to the library", "Rendez vous à la bibliothèque", "Vai in biblioteca", "Ve a la biblioteca", "Idź do biblioteki", "Vai para a biblioteca");
    // A text may end with a period in one language and not in another. Every string is stored
    // exactly as typed, so any display formatting has to accept both forms.
    AddRow("ch03_findEntertainmentForInspiration", "Find entertainment to increase inspiration.", "Trouver un divertissement pour augmenter l'inspiration"
, "Cerca un intrattenimento per aumentare l'ispirazione", "Encuentra entretenimiento para aumentar la inspiración."
, "Znajdź źródło rozrywki, aby zwiększyć\u00A0poziom inspiracji", "Encontra entretenimento para aumentar a inspiração.");
    AddRow("configureAntennasMap", "Configure Map of Relay Antennas ", "Configurer la carte des antennes relais ", "Configura la mappa delle antenne di relé"
, "Configura el Mapa de Antenas de Relés", "Skonfiguruj mapę przekaźników antenowych", "Configurar o Mapa das Antenas dos Relés");
    AddRow("freeAelitaFromGuardian", "Free Aelita from Guardian", "Libérer Aelita du Gardien", "Libera Aelita dal Guardiano", "Libera a Aelita del Guardián"
, "Uwolnij Aelitę ze Strażnika", "Libertar a Aelita do Guardião");
    AddRow("escortAelitaToATower", "Escort Aelita to a tower", "Escorter Aelita vers une tour", "Porta Aelita in una torre", "Escolta a Aelita a una torre"
, "Eskortuj Aelitę do wieży", "Escoltar a Aelita até uma torre");
    AddRow("ch03_goToSportClass", "Go to sports class", "Se rendre en cours de sport", "Vai alla lezione di educazione fisica", "Ve a educación física"
, "Idź na lekcje\u00A0WF-u", "Vai à aula de ginástica");
    AddRow("findWhosThere", "Find who's there", "Trouver qui est là", "Scopri chi c'è", "Descubre quién está ahí", "Dowiedz się kto tu jest"
, "Descobre quem lá está");
    AddRow("ch01_interactWithHolomap", "Interact with the holomap", "Intéragissez avec l'holomap", "Interagisci con l'holomappa"
, "Interactúa con el holomapa", "Wejdź\u00A0w interakcję z holomapą", "Interage com o holomapa");
    AddRow("makeAelitaGoOut", "Make Aelita go out of the tower", "Faites sortir Aelita de la tour", "Fai uscire Aelita dalla torre"
, "Haz salir a Aelita de la Torre", "Wyciągnij Aelitę\u00A0z wieży", "Faz a Aelita sair da torre.");
    AddRow("fleeTheFights", "Flee the fights", "Fuyez les combats", "Fuggi dagli scontri", "Huye de los combates", "Ucieknij przed walką", "Foge dos combates");
    AddRow("moveAelitaToNewTower", "Get Aelita into the 8th tower", "Faites rentrer Aelita dans la 8eme tour", "Fai entrare Aelita nella torre 8"
, "Lleva a Aelita a la 8ª torre", "Zaprowadź\u00A0Aelitę\u00A0do 8. wieży", "Leva a Aelita à 8ª torre");
    AddRow("ch02_sendOdd", "Send Odd to Lyoko to join Aelita", "Envoyer Odd sur Lyoko pour rejoindre Aelita", "Invia Odd su Lyoko per incontrare Aelita"
, "Envía a Odd a Lyoko a encontrarse con Aelita", "Wyślij Odd'a do Lyoko, aby dołączył do Aelity"
, "Enviar o Odd para Lyoko para se juntar à Aelita");
    AddRow("ch02_findKeyBoiler", "Find key of the boiler room", "Trouver la clef de la chaufferie", "Cerca la chiave della sala caldaie"
, "Encuentra la llave de la sala de calderas", "Znajdź klucz do kotłowni", "Encontrar a chave da sala da caldeira");
    AddRow("ch02_findCodeBook", "Find coding book", "Trouver le livre de programmation", "Cerca il libro di programmazione", "Encuentra el libro de programación"
, "Znajdź książkę do programowania", "Encontrar livro de programação");
    AddRow("ch02_useFloppyForAelitaMater", "Start work on the materialization program", "Débuter le travail sur le programme de matérialisation"
, "Inizia a lavorare sul programma di materializzazione", "Empieza a trabajar en el programa de materialización"
, "Rozpocznij prace nad programem materializacyjnym", "Começar a trabalhar no programa de materialização");
    AddRow("ch02_escortAelitaToWayTower", "Retrieve data in way tower 1 (Forest Sector)", "Récupérer les données dans la tour de passage 1 (Territoire Forêt)."
, "Recupera i dati nella torre con ripetitore 1 (Settore Foresta)", "Recupera datos en la torre de paso 1 (Sector del Bosque)"
, "Pobierz dane w wieży przejścia nr 1 (Sektor Leśny)", "Recupera dados na torre de passagem 1 (Setor da floresta)");
    AddRow("ch02_fightEnemiesWithOdd", "Fight the monsters till Odd gets devirtualized", "Combattre les monstres jusqu'à ce qu'Odd soit dévirtualisé"
, "Combatti con i mostri finché Odd non viene devirtualizzato", "Lucha contra los monstruos hasta que Odd sea desvirtualizado"
, "Walcz z potworami, dopóki Odd nie zostanie zdewirtualizowany", "Luta contra os monstros até que o Odd seja desvirtualizado");
    AddRow("ch02_keepOddVirt", "Keep Odd virtualized", "Garder Odd virtualisé", "Mantieni Odd virtualizzato", "Mantén a Odd virtualizado"
, "Utrzymaj Odd'a w stanie wirtualizacji", "Mantém o Odd virtualizado");
    AddRow("keepAll_LGVirt", "Keep All LW virtualized", "Garder tout les LG virtualisés", "Mantieni tutti i GL virtualizzati"
, "Mantén a todos los Guerreros de Lyoko virtualizados", "Utrzymaj wszystkich WL w stanie wirtualizacji"
, "Mantém todos os GL virtualizados");
    AddRow("ch02_talkToTeam", "Talk to the team", "Parler à l'équipe", "Parla con la squadra", "Habla con el equipo", "Porozmawiaj z drużyną", "Fala com a equipa");
    AddRow("ch02_locateTowerPulsations", "Locate activated tower with Aelita", "Localiser la tour activée avec Aelita", "Rintraccia la torre attiva con Aelita"
, "Ubica la torre activada con Aelita", "Zlokalizuj aktywowaną\u00A0wieżę\u00A0z pomocą Aelity"
, "Localiza a torre ativada com a Aelita");
    AddRow("ch03_takeMeds", "Take some meds", "Prendre des médicaments", "Prendi le medicine", "Toma medicamentos", "Weź\u00A0leki", "Toma alguns medicamentos");
    AddRow("ch03_findScoop", "Find a scoop", "Trouver un scoop", "Cerca uno scoop", "Encuentra una exclusiva", "Znajdź sensację", "Encontra um furo");
    AddRow("ch03_giveScoopToMilly", "Give scoop to Milly", "Donner le scoop à Milly", "Consegna lo scoop a Milly", "Da la exclusiva a Milly"
, "Przekaż sensacyjne plotki Milly", "Dá o furo à Milly");
    AddRow("happeningDestroyReplika", "Destroy the Replika", "Detruire le Replika", "Distruggi la replika", "Destruye la Replika", "Zniszcz Replikę", "Destrói a Replika");
    AddRow("ch03_startAWorkingSequence", "Start a coding sequence with agenda", "Lancer une séquence de codage avec l'agenda"
, "Inizia una sequenza di programmazione con l'agenda", "Empieza una secuencia de programación con la agenda"
, "Rozpocznij sekwencję\u00A0kodowania używając terminarza", "Inicia uma sequência de codificação com a agenda");
    AddRow("ch02_studyBook", "Find a place to study the book", "Trouver un endroit où étudier le livre", "Cerca un posto per studiare il libro"
, "Encuentra un lugar en el que estudiar el libro", "Znajdź miejsce do studiowania książki", "Encontra um sítio para estudar o livro");
    AddRow("joinTeamInGym", "Join the team at the gym", "Rejoindre l'équipe au gymnase", "Raggiungi la squadra in palestra", "Únete al equipo en el gimnasio"
, "Dołącz do drużyny w siłowni", "Junta-te à equipa no ginásio");
    // Last row added in the constructor. Right after construction its index is one less than the
    // Count of both lists, and any AddRow call made later lands after it.
    AddRow("findGlasses", "Find the glasses", "Trouver les lunettes", "Cerca gli occhiali", "Encuentra las gafas", "Znajdź okulary", "Encontra os óculos");
}
}
}
