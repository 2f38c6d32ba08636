/*
 * Holds a fixed table of alert titles and alert descriptions in six languages, each row keyed by a
 * string ID, and returns rows by ID. The private constructor fills two parallel lists through
 * AddRow: one of IDs and one of Row objects, so the ID at position i belongs to the Row at
 * position i. GetRow depends on that pairing. It finds an ID's position in the ID list and reads
 * the Row at the same position. One shared object is reached through the Instance property, which
 * returns a static field of the nested NestedDB class, so the constructor and the whole table are
 * built once. ClearRows empties both lists together, and nothing in the class fills them again
 * afterwards.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Translations
{
    /// <summary>
    /// Auto-generated
    /// </summary>
    public sealed class Alerts : DB
    {
        /// <summary>
        /// Auto-generated
        /// </summary>
        public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            // The ID is appended first and the Row second, one of each per call, which keeps both
            // lists the same length and in the same order. If either Add were skipped, or one list
            // changed elsewhere, every later GetRow would read the wrong Row. No check for an
            // existing ID is made. A repeated ID would add a second entry, and because GetRow uses
            // the first match, the later Row would never be returned.
            rowIDs.Add(ID);
            // The arguments reach the Row constructor in the order they arrive: the ID, then the
            // texts for en, fr, it, es, pl and pt. Every parameter is a string, so a caller that
            // swaps two columns still compiles. Each AddRow call must keep this column order.
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }

        /// <summary>
        /// Looks up a row by its exact ID. List&lt;string&gt;.Contains and IndexOf both use
        /// ordinal, case-sensitive string equality and scan rowIDs from the start, so one lookup
        /// makes up to two linear passes over the 65 IDs. Example: GetRow("alert_useRttp") finds
        /// that ID at position 9, the tenth AddRow call in the constructor. It returns Rows[9], the
        /// row whose English text is "Use RTTP to repair damages.".
        /// </summary>
        public Row GetRow(string in_RowString)
        {
            // Starts as null so the miss branch can return it unchanged. Callers get null, not an
            // exception, for an unknown ID, and must check for it before reading the row.
            Row row = null;
            // A null argument does not throw here, because Contains returns false when no null ID
            // is stored, so the call ends in the error branch. An ID that differs only in case
            // also misses: "AlertTowerActivated" does not match "alertTowerActivated".
            if (!rowIDs.Contains(in_RowString))
            {
                // Unity's Debug.LogError writes the message to the console as an error entry. If
                // in_RowString is null, string concatenation treats it as empty, giving a message
                // that starts with two quote marks and nothing between them.
                Debug.LogError("\"" + in_RowString + "\" is not " +
                               "a member of the \"Alerts\" IDs enumeration.");
                // Returning here skips the IndexOf call below. For a missing ID, IndexOf would
                // give -1, and Rows[-1] would throw ArgumentOutOfRangeException.
                return row;
            }
            // IndexOf gives the position of the first equal ID, and the same position in Rows
            // holds its Row because AddRow appends to both lists together. If rowIDs has been
            // replaced through its setter by a list longer than Rows, an ID near its end can pass
            // the Contains check and still index past the end of Rows, which throws
            // ArgumentOutOfRangeException.
            row = Rows[rowIDs.IndexOf(in_RowString)];

            // Row is a reference type, since the variable above starts as null. The caller
            // receives the same object that Rows holds, not a copy of it.
            return row;
        }


        /// <summary>
        /// Filled in step with _rowIDs, one Row per ID at the same position. Field initializers run
        /// before the constructor body, so this list already exists when the private constructor
        /// starts calling AddRow. As a public field, it can be changed from outside without
        /// touching the ID list. Any such change must be mirrored in rowIDs, or GetRow will read
        /// the wrong Row.
        /// </summary>
        public List<Row> Rows = new List<Row>();

        /// <summary>
        /// IDs list - auto-generated
        /// </summary>
        public List<string> _rowIDs = new List<string>();

        /// <summary>
        /// Auto-generated
        /// </summary>
        public List<string> rowIDs
        {
            // The getter and setter read and write _rowIDs directly, so the property and the
            // public field are two routes to the same list.
            get
            {
                // Returns the live list, not a copy. A caller that inserts or removes IDs through
                // it shifts their positions relative to Rows.
                return _rowIDs;
            }
            set
            {
                // Stores the given list as it is: no copy, and no check of its length or order
                // against Rows. Assigning null makes the next AddRow, GetRow or ClearRows throw
                // NullReferenceException when it calls a method on the list.
                _rowIDs = value;
            }
        }

        /// <summary>
        /// Auto-generated
        /// </summary>
        public void ClearRows()
        {
            // Both lists are cleared in the same call, so they stay aligned at length zero.
            // Afterwards GetRow logs an error and returns null for every ID. The constructor is
            // private and runs once, so only further AddRow calls would put rows back.
            rowIDs.Clear();
            Rows.Clear();
        }

        /// <summary>
        /// Auto-generated
        /// </summary>
        public static Alerts Instance
        {
            // There is no setter, and the constructor is private, so this static property is the
            // only route to an Alerts object.
            get
            {
                // Each read returns the same Alerts object held in NestedDB.instance. The runtime
                // runs a type's static initialization once, even when several threads reach it, so
                // the constructor and its 65 AddRow calls also run once. A ClearRows or AddRow
                // call on this object is seen by every other user of Instance.
                return NestedDB.instance;
            }
        }

        /// <summary>
        /// Auto-generated
        /// </summary>
        private Alerts()
        {
            // Rows are added in a fixed order, which decides each ID's position in both lists;
            // this row is at position 0. The parameter names and the texts show the column order:
            // English, French, Italian, Spanish, Polish, then Portuguese.
            AddRow("alertTowerActivated", "Tower activated!", "Tour activée !", "Torre attiva!", "¡Torre activada!", "Wieża aktywowana!", "Torre ativada!");
            // alertCoreAttacked and alertCoreDrained hold the same texts in every column, but they
            // are separate IDs with separate rows. Each is found on its own, and editing the
            // wording of one leaves the other unchanged.
            AddRow("alertCoreAttacked", "Monsters approaching Lyoko's Core room!", "Monstres en approche de la salle du Coeur !", "Dei mostri si stanno avvicinando alla stanza del nucleo di Lyoko!", "¡Monstruos aproximándose al Núcleo de Lyoko!", "Potwory zbierają się w komorze Rdzenia Lyoko!", "Monstros aproximam-se da sala do Núcleo de Lyoko!");
            AddRow("alertCoreDrained", "Monsters approaching Lyoko's Core room!", "Monstres en approche de la salle du Coeur !", "Dei mostri si stanno avvicinando alla stanza del nucleo di Lyoko!", "¡Monstruos aproximándose al Núcleo de Lyoko!", "Potwory zbierają się w komorze Rdzenia Lyoko!", "Monstros aproximam-se da sala do Núcleo de Lyoko!");
            // As with the two core rows above, alertSkidAttacked and alertSkidDrained share every
            // text but are two distinct entries, at positions 3 and 4.
            AddRow("alertSkidAttacked", "Monsters approaching Skidbladnir!", "Monstres en approche du Skidbladnir!", "Dei mostri si stanno avvicinando alla Skidbladnir!", "¡Monstruos aproximándose al Skidbladnir!", "Potwory zbliżają się do Skidbladnira!", "Monstros aproximam-se do Skidbladnir!");
            AddRow("alertSkidDrained", "Monsters approaching Skidbladnir!", "Monstres en approche du Skidbladnir!", "Dei mostri si stanno avvicinando alla Skidbladnir!", "¡Monstruos aproximándose al Skidbladnir!", "Potwory zbliżają się do Skidbladnira!", "Monstros aproximam-se do Skidbladnir!");
            AddRow("alertTrapFront", "A Lyokowarrior got trapped into the frontier", "Un Lyokoguerrier s'est retrouvé.e piégé.e dans la frontière", "Un Guerriero Lyoko è intrappolato nella frontiera", "Un Guerrero de Lyoko se ha quedado atrapado en la frontera", "Wojownik Lyoko został uwięziony na granicy", "Um Guerreiro de Lyoko ficou preso na fronteira");
            // Several IDs starting with "alert_" have a matching "alertDESCR_" ID further down
            // with the same suffix, such as alert_devirtLw and alertDESCR_devirtLw. Nothing in
            // this class links such a pair; each is looked up on its own by its full ID.
            AddRow("alert_devirtLw", "Devirtualize all Lyokowarriors", "Dévirtualiser les lyokoguerriers", "Devirtualizza tutti i Guerrieri Lyoko", "Desvirtualiza a todos los Guerreros de Lyoko", "Dewirtualizuj wszystkich Wojowników Lyoko", "Desvirtualiza todos os Guerreiros de Lyoko");
            AddRow("alert_saveFrontierLw", "Get lyokowarrior(s) out of frontier", "Sortir le(s) lyokoguerrier(s) de la frontière", "Porta il/i Guerriero/i Lyoko fuori dalla frontiera", "Saca a los Guerreros de Lyoko de la frontera", "Wydostań Wojownika/Wojowników z granicy", "Salva o(os) Guerreiro(s) de Lyoko da fronteira");
            AddRow("alert_findScrambledNavskid", "Find back scrambled signal navskid(s)", "Retrouver le(s) navskid(s) au signal brouillé", "Ritrova il/i segnale/i danneggiato/i della/e Navskid", "Encuentra la señal dañada de los navskids perdidos", "Odszukaj zakłócone sygnały navskidów/navskida", "encontra o sinal embaralhado de um ou mais navskids");
            AddRow("alert_useRttp", "Use RTTP to repair damages.", "Utiliser le FENLEREN pour reparer les dommages.", "Lancia il ritorno al passato per riparare i danni", "Usa la Vuelta al Pasado para arreglar los daños", "Użyj powrotu do przeszłości, aby naprawić zniszczenia", "Usa um RTTP para reparar os danos");
            AddRow("alert_useRttpMeteor", "Stop the meteor fall with the RTTP.", "Arrêter la chute du météore avec le FENLEREN.", "Impedisci lo schianto del meteorite con il RTTP", "Detén la caída del meteorito con una Vuelta al Pasado.", "Zapobiegnij zderzeniu z meteorytem używając Powrotu do Przeszłości.", "Pára a queda dos meteoros com o RTTP.");
            AddRow("alert_defendCore", "Defend the core of Lyoko (Monsters)", "Défendre le coeur de Lyoko (Monstres)", "Difendi il nucleo di Lyoko (Mostri)", "Defiende el núcleo de Lyoko (Monstruos)", "Broń rdzenia Lyoko (Potwory)", "Defende o núcleo de Lyoko (Monstros)");
            AddRow("alert_defendCoreAnthozoa", "Defend the core of Lyoko (Anthozoa)", "Défendre le coeur de Lyoko (Anthozoa)", "Difendi il nucleo di Lyoko (Anthozoa)", "Defiende el núcleo de Lyoko (Anthozoa)", "Broń rdzenia Lyoko (Anthozoa)", "Defende o núcleo de Lyoko (Anthozoa)");
            AddRow("alert_defendSkid", "Defend Skidbladnir (Monsters)", "Défendre le Skidbladnir (Monstres)", "Difendi la Skidbladnir (Mostri)", "Defiende el Skidbladnir (monstruos)", "Broń Skidbladnira (Potwory)", "Defende o Skidbladnir (Monstros)");
            // alert_defendSkidReplika repeats every text of alert_defendSkid. Its description row,
            // alertDESCR_defendSkidReplika, has wording of its own.
            AddRow("alert_defendSkidReplika", "Defend Skidbladnir (Monsters)", "Défendre le Skidbladnir (Monstres)", "Difendi la Skidbladnir (Mostri)", "Defiende el Skidbladnir (monstruos)", "Broń Skidbladnira (Potwory)", "Defende o Skidbladnir (Monstros)");
            AddRow("alert_defendSkidScyphozoa", "Defend Skidbladnir (Scyphozoa)", "Défendre le Skidbladnir (Méduse)", "Difendi la Skidbladnir (Scyphozoa)", "Defiende el Skidbladnir (Scyphozoa)", "Broń Skidbladnira (Scyfozoa)", "Defende o Skidbladnir (Scyphozoa)");
            AddRow("alert_defendSkidCytato", "Defend Skidbladnir (Cytato)", "Défendre le Skidbladnir (Cytato)", "Difendi la Skidbladnir (Cytato)", "Defiende el Skidbladnir (Cytato)", "Broń Skidbladnira (Kalmar)", "Defende o Skid (Cytato)");
            AddRow("alert_escapeSkidFromWorld", "Escape the Skidbladnir", "Faire s'échapper le Skidbladnir", "Fai fuggire la Skidbladnir", "Escapa en el Skidbladnir", "Ucieknij ze Skidbladnirem", "Escapar com o Skidbladnir");
            AddRow("alert_lwInMaze", "Find the key of the maze", "Trouver la clef du labyrinthe", "Trova la chiave del labirinto", "Encontrar la llave del laberinto", "Znajdź\u00A0klucz do labiryntu", "Encontra a chave do labirinto");
            AddRow("alert_deactivateLyokoTower", "Deactivate Xana's Tower", "Désactiver la tour activée par Xana", "Disattiva la torre attivata da Xana", "Desactiva la torre de XANA", "Dezaktywuj wieżę Xany", "Desativa a torre da XANA");
            // The bracketed "[Optional]" tag and its translations are part of the stored text.
            // Code that shows this row prints the tag as it stands.
            AddRow("alert_deactivateReplikaTower", "[Optional] Deactivate Xana's Replika Tower", "[Optionel] Désactiver la tour de Replika activée par Xana", "[Facoltativo] Disattiva la torre della replika attivata da Xana", "[Opcional] Desactiva la torre activada por XANA en la Replika", "[Opcjonalne] Dezaktywuj wieżę Xany w Replice", "[Opcional] Desativar a Torre da XANA na Replika");
            AddRow("alert_destroyReplika", "-", "-", "-", "-", "-", "");
            AddRow("alert_repairSc", "Stabilize the Supercomputer", "Stabiliser le Supercalculateur", "Stabilizza il Supercomputer", "Estabiliza el superordenador", "Ustabilizuj Superkomputer", "Repara o supercomputador");
            AddRow("alert_aelitaEvenSaferTower", "Move Aelita to a safer shelter", "Déplacer Aelita dans un abri plus sûr", "Porta Aelita in un rifugio più sicuro", "Mueve a Aelita a un refugio más seguro", "Przenieś\u00A0Aelitę\u00A0do bezpieczniejszego schronienia", "Deixa a Aelita segura");
            AddRow("alert_sectorBeingDestroyed", "Protect from sector destruction", "Protéger de la destruction de territoire", "Proteggiti dalla distruzione del settore", "Protégete de la destrucción del sector", "Zapobiegnij zniszczeniu sektora", "Proteger da destruição do setor");
            AddRow("alert_lwStuckInScanner", "Liberate stucked Lyokowarriors", "Libérer les lyokoguerriers coincés", "Libera i Guerrieri Lyoko intrappolati", "Libera a los Guerreros de Lyoko atrapados", "Uwolnij uwięzionych Wojowników Lyoko", "Liberta os Guerreiros de Lyoko presos");
            AddRow("alert_reconnectLyoko", "Reconnect the interface to Lyoko", "Reconnecter l'interface à Lyoko", "Riconnetti l'interfaccia a Lyoko", "Reconecta la interfaz a Lyoko", "Podłącz ponownie interfejs do Lyoko", "Reconecta o interface com Lyoko");
            AddRow("alert_issueOn5thSector", "Investigate Sector 5 issue", "Enquêter sur une anomalie du 5e Territoire", "Indaga l'anomalia nel settore 5", "Investiga el problema en el Sector 5", "Zbadaj problem w Sektorze 5", "Investiga o problema do Setor 5");
            AddRow("alert_stabilizeLwHealth", "Stabilize Lyokowarrior's health", "Stabiliser la santé du LyokoGuerrier", "Stabilizza la salute del Guerriero Lyoko", "Estabiliza la salud del Guerrero de Lyoko", "Ustabilizuj zdrowie Wojownika Lyoko", "Estabiliza a saúde do Guerreiro de Lyoko");
            AddRow("alert_surviveAssaults", "Survive to assaults", "Survivre aux assauts", "Sopravvivi agli assalti", "Sobrevivir a los asaltos", "Przetrwaj ataki", "Sobrevive aos ataques");
            AddRow("alert_protectDiaryDecypher", "Protect diary decyphering", "Protéger le decryptage du journal", "Proteggi la decodificazione del diario", "Protege el descifrado del diario", "Chroń odszyfrowywanie dziennika", "Protege a descodificação do diário");
            AddRow("alert_aelitaSafeTower", "Move Aelita to a safe tower", "Déplacer Aelita à l'abri dans une tour", "Porta Aelita in una torre sicura", "Mueve a Aelita a una torre segura", "Przenieś Aelitę do bezpiecznej wieży", "Deixa a Aelita segura");
            AddRow("alert_incompleteDna", "Incomplete DNA", "ADN Incomplet", "DNA incompleto", "ADN incompleto", "Niekompletne DNA", "ADN incompleto");
            AddRow("alert_aelitaTempXanafied", "Save Aelita from temporary Xanafication", "Sauver Aelita de sa xanatification temporaire", "Salva Aelita dalla xanificazione temporanea", "Salva a Aelita de la xanificación temporal", "Uratuj Aelitę przed tymczasową Xanafikacją", "Salva a Aelita da Xanificação temporária");
            AddRow("alert_completeLyokoMissionNoATK", "Complete virtual world objectives", "Compléter les objectifs du monde virtuel", "Completa gli obiettivi nel mondo virtuale", "Completa los objetivos del mundo virtual", "Zrealizuj cele w świecie wirtualnym", "Completa os objectivos do mundo virtual");
            // Titles and descriptions share the one table and are told apart only by the ID text.
            // This description, crisisLockdown, has no "alert_" title with the same suffix.
            AddRow("alertDESCR_crisisLockdown", "You can't exit the factory or speed up time while there's a mission active.", "Impossible de quitter l'usine ou d'accélérer le temps tant qu'une mission est en cours.", "non puoi uscire dalla fabbrica o accelelare il tempo quando c'è una missione attiva.", "No puedes salir de la fábrica o acelerar el tiempo durante una misión", "Nie możesz opuścić fabryki, ani przyspieszyć czasu, podczas gdy misja jest aktywna.", "Não podes sair da fábrica ou acelerar o tempo durante uma missão");
            // Each \n in these texts ends a line. The English text here spans five lines: the
            // sentence, "link", "devirt", "-/ devirt.lwName" and "-/ devirt.exe". The row is
            // reached only by the full ID OLDalertDESCR_devirtLw.
            AddRow("OLDalertDESCR_devirtLw", "Once attack averted, bring back LW on earth:\nlink\ndevirt\n-/ devirt.lwName\n-/ devirt.exe", "Une fois l'attaque écartée, ramenez les LG sur terre:\nlink\ndevirt\n-/ devirt.nomLG\n-/ devirt.exe", "Una volta fermato l'attacco, riporta i Guerrieri Lyoko sulla Terra:\nlink\ndevirt\n-/ devirt.nomeGL\n-/ devirt.exe", "Una vez acabado el ataque, devuelve a los Guerreros de Lyoko a la Tierra:\nlink\ndevirt\n-/ devirt.nombreGL\n-/ devirt.exe", "Po odparciu ataku, sprowadź WL na ziemię:\nlink\ndevirt\n-/ devirt.imięWL\n-/ devirt.exe", "Uma vez que o ataque for impedido, trás os GL de volta para a Terra:\nlink\ndevirt\n-/ devirt.nomeGL\n-/ devirt.exe");
            AddRow("alertDESCR_devirtLw", "-", "-", "-", "-", "-", "");
            // Some columns quote the action name with double quotes written as \" inside the C#
            // string literal, and the stored text holds plain double quotes. Other columns use
            // single quotes, which need no escape.
            AddRow("alertDESCR_saveFrontierLw", "Send a LW to the upper platform of a way tower or to the interface of Sector 5.\nUse the 'Retrieve data' action.\nAelita will perform the task faster than anyone else.", "Envoyez un LG sur la plateforme supérieure d'une tour ou devant l'interface du 5e territoire.\nUtilisez l'action 'Recupérer Données'\nAelita est la plus rapide pour ce genre d'action.", "Invia un GL alla piattaforma superiore di una torre o all'interfaccia del settore 5.\nUtilizza l'azione 'Recupera dati'.\nAelita sarà molto più rapida di qualsiasi altro GL.", "Envía a un Guerrero de Lyoko a la plataforma superior de una torre de paso o a la interfaz del Sector 5.\nUsa la acción \"Recuperar datos\".\nAelita realizará la tarea mucho más rápido que cualquier otro.", "Wyślij WL na górna platformę wieży przejścia lub do interfejsu w sektorze 5.\nUżyj akcji \"Odzyskaj dane\".\nAelita wykona te zadanie szybciej niż pozostali.", "Envia um GL para a plataforma superior de uma torre de passagem ou ao interface do Setor 5.\nUse a ação \"Recuperar dados\".\nAelita realizará a tarefa muito mais rápido que os outros.");
            // The English text spans four lines: the sentence, then "rttp", "-/ rttp.exe" and "-/
            // rttp.now". The next row, alertDESCR_useRttpMeteor, repeats these texts in every
            // column under its own ID.
            AddRow("alertDESCR_useRttp", "Once tower is deactivated, launch a return to the past:\nrttp\n-/ rttp.exe\n-/ rttp.now", "Dès que la tour est désactivée, lancez un retour vers le passé:\nfenleren\n-/ fenleren.exe\n-/ fenleren.now", "Una volta che la torre è stata disattivata, lancia il ritorno al passato:\nrttp\n-/ rttp.exe\n-/ rttp.now", "Una vez la torre está desactivada, lanza una vuelta al pasado:\nrttp\n-/ rttp.exe\n-/ rttp.now", "Po dezaktywowaniu wieży, uruchom powrót do przeszłości:\nrttp\n-/ rttp.exe\n-/ rttp.now", "Assim que uma torre for desativada, inicia um regresso ao passado:\nrttp\n-/ rttp.exe\n-/ rttp.now");
            AddRow("alertDESCR_useRttpMeteor", "Once tower is deactivated, launch a return to the past:\nrttp\n-/ rttp.exe\n-/ rttp.now", "Dès que la tour est désactivée, lancez un retour vers le passé:\nfenleren\n-/ fenleren.exe\n-/ fenleren.now", "Una volta che la torre è stata disattivata, lancia il ritorno al passato:\nrttp\n-/ rttp.exe\n-/ rttp.now", "Una vez la torre está desactivada, lanza una vuelta al pasado:\nrttp\n-/ rttp.exe\n-/ rttp.now", "Po dezaktywowaniu wieży, uruchom powrót do przeszłości:\nrttp\n-/ rttp.exe\n-/ rttp.now", "Assim que uma torre for desativada, inicia um regresso ao passado:\nrttp\n-/ rttp.exe\n-/ rttp.now");
            // The longest descriptions hold five lines each, one instruction per line, and are
            // stored and returned as single strings. Splitting them into lines is left to the code
            // that shows them.
            AddRow("alertDESCR_defendCore", "Materialize overvehicles on the bridge of Sector 5.\nIf necessary, recompile them on Sector 5 interface.\nSend LW to the South Pole\nUse the action 'Get in (core)'.\nSend them to the upper part of the room and battle all of the monsters.", "Materialisez les overvehicules sur le pont du 5e territoire\nSi nécessaire, recompilez les vehicules sur l'interface du 5eme territoire.\nEnvoyez les LG au Pôle Sud.\nUtilisez l'action 'Entrer dans le coeur'\nEnvoyez les dans la partie supérieure de la salle pour combattre les monstres", "Materializza i veicoli sul ponte del settore 5\n(Se necessario, prima ricompilali attraverso l'interfaccia del settore 5)\nInvia i GL al Polo Sud.\nUtilizza l'azione 'Entra nel nucleo'.\nInviali nella parte superiore della camera virtuale e sconfiggi tutti i mostri.", "Materializa los vehículos en el puente del Sector 5.\nSi es necesario, recompílalos en la interfaz del Sector 5.\nEnvía a los Guerreros de Lyoko al Polo Sur.\nUsa la acción \"Entrar al núcleo\".\nEnvía a los Guerreros de Lyoko a la parte superior y combate a todos los monstruos.", "Zmaterializuj pojazdy na moście w sektorze 5.\nJeżeli to konieczne, rekompiluj je za pomocą interfesju w sektorze 5.\nWyślij WL na południowy biegun sektora 5.\nUżyj akcji \"Wejdź (rdzeń)\".\nWyślij pojazdy do górnej części pokoju i pokonaj wszystkie potwory.", "Materializa os veículos na ponte do Setor 5.\nSe necessário, recompila-os na interface do Setor 5.\nEnvia os GL ao Polo Sul\nUsa a ação 'Entrar (núcleo)'.\nEnvia-os para a parte superior da sala e batalha com todos os monstros.");
            AddRow("alertDESCR_defendSkid", "Send LW to the skid garage to defeat all of the monsters.\nTo reach each of them, select them in the 'Monsters' menu of the comcards.", "Envoyez les LG au Garage Skid pour vous débarassez des monstres\nPour les atteindre, selectionner les via le menu 'Monstres' de la comcarte.", "Invia i GL nell'hangar della Skid per sconfiggere tutti i mostri.\nPer poterli raggiungere, selezionali nel menu \"Mostri\" delle tessere di comunicazione (comcard).", "Envía a los Guerreros de Lyoko al hangar del Skid para derrotar a todos los monstruos.\nPara llegar a cada uno de ellos, selecciónalos en el menú \"Monstruos\" de las tarjetas com.", "Wyślij WL do garażu Skida, aby pokonać wszystkie potwory.\nAby dotrzeć\u00A0do każdego z nich, wybierz je w sekcji \"Potwory\" w menu komunikatorów.", "Envia os GL à garagem do Skid para derrotar todos os monstros.\nPara alcançar cada um deles, seleciona-os no menu 'Monstros' nos cartões com.");
            AddRow("alertDESCR_defendSkidReplika", "Teleport LW's to the skid pods or virtualize them close to the skid to defend it from the monsters.", "Débarquez les LG sur les pods du skid ou virtualisez les près du Skid pour le défendre des monstres.", "Trasferisci i Guerrieri Lyoko fuori dalla Skid o virtualizzali nelle sue prossimità per difenderla dai mostri.", "Teletransporta a los Guerreros de Lyoko a los transportadores del Skid o virtualízalos cerca del Skid para defenderlo de los monstruos", "Teleportuj WL do podów skida lub zwirtualizuj ich blisko skida, aby bronili go przed potworami.", "Teletransporta GL's para as cápsulas do skid ou virtualiza-os perto do skid para o defender dos monstros.");
            AddRow("alertDESCR_defendCoreAnthozoa", "-", "-", "-", "-", "-", "");
            AddRow("alertDESCR_defendSkidScyphozoa", "The Scyphozoa is too far away to battle it with LW. Destroy all the monsters around, or boost the docking field.", "La méduse est trop éloignée pour être combattue par les LG. Detruisez les autres monstres, ou boostez l'énergie du champ d'amarrage.", "Lo Scyphozoa è troppo lontano per poter combatterlo con i Guerrieri Lyoko.\nDistruggi tutti i mostri che lo circondano, oppure potenzia lo scudo di attracco.", "La Scyphozoa está demasiado lejos para combatirla con Guerreros de Lyoko.\nDestruye a todos los monstruos de alrededor, o potencia el escudo de amarre del Skid.", "Scyfozoa jest za daleko, aby WL mogli z nią walczyć.\nZniszcz wszystkie potwory w pobliżu lub doładuj energię pola dokującego.", "O Scyphozoa está muito longe para batalhar com um GL.\nDestrói todos monstros ao redor, ou impulsiona campo de amarragem.");
            AddRow("alertDESCR_escapeSkidFromWorld", "The Skidbladnir is inside a sector that is being destroyed. Make the skid escape!", "Le Skidbladnir se trouve dans un territoire en cours de destruction. Faites en sorte que le skid s'échappe !", "La Skidbladnir è all'interno di un settore in distruzione. Falla fuggire!", "El Skidbladnir está en un sector que se está destruyendo. ¡Escapa del sector!", "Skidbladnir jest w sektorze, który jest w trakcie kasowania. Zabierz go stąd szybko!", "O Skidbladnir está dentro de um setor que está a ser destruído. Escapa do setor com o skid!");
            AddRow("alertDESCR_defendSkidCytato", "-", "-", "-", "-", "-", "");
            AddRow("alertDESCR_lwInMaze", "", "", "", "", "", "");
            AddRow("alertDESCR_findScrambledNavskid", "", "", "", "", "", "");
            AddRow("alertDESCR_deactivateLyokoTower", "Send Aelita at the upper level of the activated tower.\nUse the action 'Code Lyoko'", "Envoyez Aelita sur le niveau supérieur de la tour.\nUtilisez l'action 'Code Lyoko'", "Invia Aelita al piano superiore della torre attiva.\nDigita l'azione: 'Codice Lyoko'", "Envía a Aelita al nivel superior de la torre activada.\nUsa la acción 'Código Lyoko'.", "Wyślij Aelitę na górny poziom aktywowanej wieży.\nUżyj akcji \"Kod Lyoko\"", "Envia a Aelita para a plataforma superior da torre ativada.\nUsa a ação 'Código Lyoko'");
            AddRow("alertDESCR_deactivateReplikaTower", "Deactivate the tower. Alternatively, flee the Replika.", "Désactivez la tour. Alternativement, fuyez le Replika.", "Disattiva la torre. In alternativa, abbandona la replika.", "Desactiva la torre. Alternativamente, huye de la Replika.", "Dezaktywuj wieżę. Alternatywnie, możesz uciec\u00A0z Repliki.", "Desativa a torre. Em alternativa, foge da Replika.");
            AddRow("alertDESCR_sectorBeingDestroyed", "A sector is being destroyed.\nKeep your Lyokowarriors safe until destruction is ended.", "Un territoire est en cours de destruction.\nGardez vos Lyokoguerriers en sécurité le temps que la destruction soit terminée.", "Un settore è in distruzione.\nMantieni al sicuro i tuoi Guerrieri Lyoko fino al termine del processo.", "Un sector se está destruyendo.\nMantén a tus Guerreros de Lyoko a salvo mientras la destrucción termina.", "Sektor jest w trakcie usuwania.\nDbaj o bezpieczeństwo Wojowników Lyoko, dopóki usuwanie się nie zakończy.", "Um setor está a ser destruído.\nMantém os Guerreiros de Lyoko em segurança até a destruição acabar.");
            AddRow("alertDESCR_lwStuckInScanner", "Lyokowarriors are stucked into unplugged scanners.\nTry to re-enable them with:\nscanners \nscanners.all\nscanners.on\nAnd/Or repairing them manually in the scanner room. (not yet available)", "Des Lyokoguerriers sont coinçés dans des scanners débranchés.\nTentez de les réactiver avec:\nscanners\nscanners.all\nscanners.on\nEt/Ou en les réparant manuellement dans la salle des scanners. (indisponible pour l'instant)", "I Guerrieri Lyoko sono intrappolati all'interno degli scanner scollegati.\nProva a riabilitarli con:\nscanners \nscanners.all\nscanners.on\nE/Altrimenti dovrai ripararli manualmente nella stanza degli scanner. (non ancora disponibile)", "Los Guerreros de Lyoko se han quedado atrapados en los escáneres desenchufados.\nIntenta volver a activarlos con:\nscanners\nscanners.all\nscanners.on\nY/O arreglarlos manualmente en la sala de escáneres (aún no disponible).", "Wojownicy Lyoko są uwięzieni w odłączonych skanerach.\nSpróbuj je ponownie uruchomić:\nscanners\nscanners.all\nscanners.on\nI/Lub napraw je manualnie w pokoju skanerów. (jeszcze niedostępne)", "Os Guerreiros de Lyoko estão presos nos scanners desconectados.\nTenta religá-los com:\nscanners \nscanners.all\nscanners.on\nE/Ou repará-los manualmente na sala dos scanners. (Não disponível de momentol)");
            AddRow("alertDESCR_repairSc", "Stabilize the supercomputer by reactivating the cooldown:\nscstatus\nscstatus.cooldown.on\nAnd/Or repairing it manually in the supercomputer room. (not yet available)", "Stabilisez le supercalculateur en réactivant le refroidissement:\nscstatus\nscstatus.cooldown.on\nEt/Ou en le réparant manuellement dans la salle du supercalculateur. (indisponible pour l'instant)", "Stabilizza il supercomputer disabilitando il raffreddamento con:\nscstatus\nscstatus.cooldown.on\nE/Altrimenti dovrai ripararlo manualmente nella stanza del supercomputer. (non ancora disponibile)", "Estabiliza el superordenador activando la refrigeración:\nscstatus\nscstatus.cooldown.on\nY/O arreglándolo manualmente en la sala del superordenador (aún no disponible).", "Ustabilizuj Superkomputer uruchamiając procedurę chłodzenia:\nscstatus\nscstatus.cooldown.on\nI/Lub napraw go manualnie w pokoju supercomputera. (jeszcze niedostępne)\n", "Estabiliza o supercomputador ao reativar o resfriamento:\nscstatus\nscstatus.cooldown.on\nE/Ou repará-lo manualmente na sala do supercomputador. (ainda indisponível)");
            AddRow("alertDESCR_aelitaEvenSaferTower", "The tower Aelita is in (or Aelita herself) can be targetted by monsters.\nSend Aelita to a safer tower or sector as soon as possible.", "La tour dans laquelle se trouve Aelita (ou Aelita elle même) peut être la cible de monstres.\nEnvoyez Aelita vers une tour ou un territoire plus sûr dès que possible.", "La torre in cui si trova Aelita (oppure Aelita stessa) potrebbe essere presa di mira dai mostri.\nInvia Aelita in una torre o settore più sicuri non appena possibile.", "La torre en la que está Aelita (o la propia Aelita) puede ser atacada por monstruos.\nEnvía a Aelita a una torre o sector más seguros tan pronto como puedas.", "Wieża, w której znajduje się Aelita (lub Aelita sama z siebie), może zostać zaatakowana przez potwory.\nWyślij Aelitę do bezpieczniejszej wieży lub sektora, tak szybko jak to możliwe.", "A torre em que a Aelita está (ou a própria Aelita) pode ser atacada por monstros.\nEnvia a Aelita para uma torre ou um setor mais seguro, assim que possível.");
            AddRow("alertDESCR_aelitaSafeTower", "As she can not be devirted, Aelita must be kept safe in a tower on Lyoko.", "Comme elle ne peut pas être devirtualisée, Aelita doit être gardée en sécurité dans une tour sur Lyoko.", "Dal momento che non può essere devirtualizzata, Aelita deve essere tenuta al sicuro in una torre di Lyoko.", "Como no puede ser desvirtualizada, Aelita debe mantenerse segura en una torre de Lyoko.", "Ponieważ Aelita nie może zostać zdewirtualizowana, musi pozostać w bezpiecznej wieży w Lyoko.", "Como ela não pode ser desvirtualizada, a Aelita deve permanecer em segurança dentro de uma torre em Lyoko.");
            // The English text spans four lines: two sentences, then "lyokoconnect" and
            // "lyokoconnect.on".
            AddRow("alertDESCR_reconnectLyoko", "You can't know if Xana will attack.\nReconnect with:\nlyokoconnect\nlyokoconnect.on", "Vous ne pouvez plus savoir si Xana attaque.\nReconnectez avec:\nlyokoconnect\nlyokoconnect.on", "Non potrai sapere se Xana sta attaccando.\nImposta la connessione a Lyoko con:\nlyokoconnect\nlyokoconnect.on", "No puedes saber si XANA ataca.\nReconéctate con:\nlyokoconnect\nlyokoconnect.on", "Nie jesteś w stanie sprawdzić, czy Xana atakuje.\nPołącz się ponownie używając:\nlyokoconnect\nlyokoconnect.on", "Não irás saber se a Xana irá atacar.\nReconecta-te com:\nlyokoconnect\nlyokoconnect.on");
            AddRow("alertDESCR_issueOn5thSector", "There's something wrong in the 5th sector:\nReconnect with command 'carthage' and enter the password.", "Il y a quelque chose qui cloche sur le 5eme territoire.\nReconnectez avec la commande 'carthage' et entrez le mot de passe.", "C'è qualcosa che non va con il settore 5:\nRiconnettiti con il comando \"carthage\" e inserisci la password.", "Hay algún problema en el Sector 5:\nVuevle a conectarte con el comando \"sector5\" e introduce la contraseña", "Coś jest nie tak w sektorze 5:\nPołącz się ponownie używając komendy 'carthage' i wprowadź hasło.", "Há algo de errado com o setor 5:\nReconecta-te com o comando 'carthage' e insire a senha.");
            AddRow("alertDESCR_stabilizeLwHealth", "A Lyokowarrior's health is weakening strongly.\nSlow down its weakening and follow its condition with:\ntransf\ntransf.lwName\nlink\nhscan.lwName\n", "La santé d'un LyokoGuerrier s'affaiblit dangereusement\nRalentissez son affaiblissement et suivez son état avec:\ntransf\ntransf.nomLG\nlink\nhscan.nomLG", "La salute di uno dei Guerrieri Lyoko sta peggiorando a vista d'occhio.\nRallenta il suo indebolimento e segui i passaggi:\ntransf\ntransf.nomeGL\nlink\nhscan.nomeGL", "La salud de un Guerrero de Lyoko se está debilitando peligrosamente\nRalentiza este proceso y comprueba su estado con:\ntransf\ntransf.nombreGL\nlink\nhscan.nombreGL", "Zdrowie Wojownika Lyoko szybko się\u00A0pogarsza.\nSpowolnij uszkodzenia i śledź\u00A0jego stan:\ntransf\ntransf.imięWL\nlink\nhscan.imięWL", "A saúde de um Guerreiro de Lyoko está diminuir gravemente. Abranda o dano e verifica o seu estado com:\ntransf\ntransf.nombreGL\nlink\nhscan.nombreGL");
            AddRow("alertDESCR_protectDiaryDecypher", "A tower has been activated to allow decyphering.\nThe tower musn't be taken back by Xana, otherwise he will get access to the secure part of the supercomputer.", "Une tour a été activée pour permettre le décryptage.\nLa tour ne doit pas être reprise par Xana, sinon il aura accès à la partie sécurisée du supercalculateur.", "Una torre è stata attivata per permettere la decodificazione del diario.\nLa torre non deve finire sotto il controllo di Xana, altrimenti quest'ultimo otterrà l'accesso ai programmi ad accesso limitato del supercomputer.", "Una torre ha sido activada para permitir el descifrado.\nLa torre no debe ser robada por X.A.N.A., u obtendrá acceso a la parte segura del superordenador.", "Aby umożliwić deszyfrowanie, została aktywowana wieża.\nNie może ona zostać pod żadanym pozorem przejęta przez Xanę, w przeciwnym wypadku uzyska on dostęp do zabezpieczonej części superkomputera.", "Uma torre foi ativada para permitir a descodificação.\nA torre não deve ser atacada pela Xana, caso contrário ela pode obter acesso à parte protegida do supercomputador.");
            // This ID has a space after "alertDESCR_". GetRow compares exact strings, so a lookup
            // must include that space. "alertDESCR_incompleteDna" without it would log an error
            // and return null.
            AddRow("alertDESCR_ incompleteDna", "A Lyokowarrior's DNA is now incomplete due to its original DNA issue counterpart being lost.\nRecompose the dna in a tower.", "L'ADN d'un LyokoGuerrier est désormais incomplet car son homologue d'origine a été perdu.\nRecomposez l'adn dans une tour.", "Il DNA di un Guerriero Lyoko è ora incompleto, in quanto la sua controparte di DNA originale è andata perduta.\nRicomponi il DNA in una torre.", "El ADN de un Guerrero de Lyoko ahora está incompleto debido a que su compañero del problema de ADN original se ha perdido.\nRecomponlo el ADN en una torre.", "DNA wojownika Lyoko jest w tym momencie niekompletne, ponieważ odpowiednik oryginalnego DNA zaginął.\nZrekomponuj DNA w wieży.", "O ADN de um Guerreiro de Lyoko está agora incompleto devido à perda da sua contraparte original de emissão de ADN.\nRecompõe o ADN numa torre.");
            AddRow("alertDESCR_aelitaTempXanafied", "", "", "", "", "", "");
            AddRow("alertDESCR_surviveAssaults", "", "", "", "", "", "");
            // This last AddRow brings the table to 65 rows at positions 0 to 64, the count that
            // Rows and rowIDs each hold once the constructor finishes.
            AddRow("alertDESCR_completeLyokoMissionNoATK", "", "", "", "", "", "");
        }

        /// <summary>
        /// Lazily created single instance
        /// </summary>
        private class NestedDB
        {
            /// <summary>
            /// NestedDB has only this empty instance constructor and no static constructor. The
            /// language then promises only that instance is set before its first read, not the
            /// exact moment the Alerts object is built.
            /// </summary>
            public NestedDB()
            {
            }

            /// <summary>
            /// Being nested inside Alerts lets this initializer call the private Alerts
            /// constructor, which no code outside Alerts can reach. readonly stops the field from
            /// being reassigned after initialization, so Instance keeps returning this one object.
            /// </summary>
            internal static readonly Alerts instance = new Alerts();
        }
    }
}
