/*
 * Holds every tooltip string of the game in six languages and serves them by text ID through a
 * single shared instance. The private constructor fills two parallel lists, one of IDs and one of
 * Row objects, by calling AddRow once per entry, so position i in the ID list always names the row
 * at position i in Rows. GetRow finds an ID's position in the ID list and returns the Row at that
 * same position, or logs an error and returns null when the ID is unknown. The lists are only
 * correct while AddRow and ClearRows are the only code that changes them, since both act on the
 * two lists together.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Translations
{
    /// <summary>
    /// Sealed and given only a private constructor, so the instance created inside NestedDB is the
    /// only Tooltips object; code outside this class reaches it through Instance.
    /// </summary>
    public sealed class Tooltips : DB
    {
        /// <summary>
        /// Parallel to _rowIDs: the row at index i belongs to the ID at index i. Field initializers
        /// run before the constructor body, so this list already exists when the constructor's
        /// AddRow calls reach it.
        /// </summary>
        public List<Row> Rows = new List<Row>();
        /// <summary>
        /// Kept in the same order as Rows and searched linearly by GetRow. It is public, so any
        /// outside Add or Remove on it alone shifts the index pairing and makes GetRow return the
        /// row of a different ID.
        /// </summary>
        public List<string> _rowIDs = new List<string>();

        /// <summary>
        /// Assigning a new list replaces only the ID index and leaves Rows untouched, so the two
        /// stay aligned only if the new list holds the same IDs in the same order as Rows.
        /// </summary>
        public List<string> rowIDs
        {
            get { return _rowIDs; }
            set { _rowIDs = value; }
        }

        /// <summary>
        /// Runs once, when NestedDB creates the shared instance. The order of the AddRow calls sets
        /// the index of each entry in both lists, and where an ID is added twice the earlier call
        /// is the one GetRow finds.
        /// </summary>
        private Tooltips()
        {
            // Each AddRow takes the ID, then the texts in the fixed order English, French,
            // Italian, Spanish, Polish, Portuguese; swapping two arguments would put text in the
            // wrong language slot without any error. A "\n" in a text starts a new line in the
            // tooltip.
            AddRow("xanaRetrieving",
                "Xana is inactive and won't take the initiative to attack you.\nWarning: Xana can still counterattack or react to your actions.",
                "Xana est en sommeil et ne prendra pas l'initiative de vous attaquer.\nAttention: Xana peut toujours contre-attaquer ou réagir à vos actions.",
                "Xana è inattivo e non prenderà iniziative per attaccarti in alcun modo.\nAttenzione: Xana può ancora contrattaccare o raeagire alle tue azioni.",
                "XANA está durmiendo y no tomará la iniciativa de atacarte.\nAtención: XANA aún puede contraatacar o reaccionar a tus acciones.",
                "Xana jest uśpiony i nie podejmie inicjatywy, aby cię zaatakować.\nUwaga: Xana dalej może odpowiedzieć na twój atak lub zareagować na twoje działania.",
                "A Xana está a dormir e não vai ter a iniciativa de te atacar.\nAtenção: A Xana ainda pode contra atacar ou reagir às tuas ações.");

            // Added with its own ID, separate from xanaRetrieving, so each Xana state looks up its
            // own text.
            AddRow("xanaKnockedOut",
                "Xana is knocked out and won't even be able to counter attack or react to your actions.",
                "Xana est sonné et n'est plus en mesure de contre-attaquer ou de réagir à vos actions.",
                "Xana è stato sconfitto e non sarà nemmeno in grado di contrattaccare o reagire alle tue azioni.",
                "XANA está aturdido y ni siquiera podrá contraatacar o reaccionar a tus acciones.",
                "Xana jest ogłuszony i nie będzie w stanie kontratakować ani regować na twoje działania.",
                "A Xana está nocauteada e nem sequer será capaz de contrariar ataques ou reagir às tuas acções.");


            // Text only: the danger level and battle chance it describes are not computed here.
            AddRow("seaDanger",
                "Danger level increases depending on Skid actions (entering a hub, moving quickly in the sea...)\nWhen the level is very high, the chance to get caught in a battle increases.",
                "Le niveau de danger augmente selon les actions du Skid (entrer dans un hub, se déplacer rapidement dans la mer...)\nLorsque le niveau est très élevé, les chances d'être engagé dans un combat augmentent.",
                "Il livello di pericolo aumenta a seconda delle azioni compiute dalla Skid (ingresso in un hub, movimento rapido nel mare digitale,...)\nQuando il livello è molto alto, aumenta ugualmente la probabilità di rimanere coinvolti in uno scontro.",
                "El nivel de daños aumenta dependiendo de las acciones del Skid (entrar a un hub, moverse rápido por el mar...)\nCuando el nivel es muy alto, las probabilidades de activar una batalla aumentan.",
                "Poziom zagrożenia zwiększa się w zależności od działania Skida (wejście do hubu, szybkie poruszanie się w morzu...)\nKiedy poziom jest bardzo wysoki, szanse na rozpoczęcie walki się zwiększają.",
                "O nível de perigo aumenta dependendo das ações do Skid (entrar num hub, mover-se rapidamente no mar...)\nQuando o nível estiver muito alto, as chances de ser apanhado numa batalha aumenta.");

            // Goes with replikaFactoryDangerOLD below: both IDs are registered and both stay
            // reachable through GetRow, each returning its own wording.
            AddRow("replikaFactoryDanger",
                "Alert level increases depending on actions taken into the replika factory (sending/moving a LW, destroying a door...)\nWhen the level is very high, Xana activates a tower to attack in the virtual world or in real world of the Replika.",
                "Le niveau d'alerte augmente en fonction des actions effectuées dans l'usine du Replika (envoyer/déplacer un LG, détruire une porte...)\nLorsque le niveau est très élevé, Xana active une tour pour attaquer dans le monde virtuel ou dans le monde réel dudit Replika.",
                "Il livello di allerta aumenta a seconda delle azioni intraprese nella fabbrica (inviare un guerriero lyoko, distruggere una porta...).\nQuando il livello è molto alto, Xana attiverà una torre per attaccare nel mondo virtuale o nel mondo reale della replika.",
                "El nivel de alerta aumenta dependiendo de las acciones realizadas en la fábrica de la Replika (enviar/mover un Guerrero de Lyoko, destruir una puerta...)\nCuando el nivel es muy alto, X.A.N.A. activa una torre para atacar en el mundo virtual o en el mundo real de la Replika.",
                "Poziom alertu podnosi się w zależności od działań podjętych w replice fabryki (wysłanie wojownika lyoko, zniszczenie drzwi...)\nKiedy poziom jest bardzo wysoki, Xana aktywuje wieżę, aby zaatakować\u00a0świat wirtualny lub prawdziwy świat Repliki.",
                "\"O nível de alerta aumenta dependendo das ações tomadas na fábrica (enviar/mover um Guerreiro de Lyoko, destruir uma porta...)\nQuando o nível é muito alto, a XANA ativa uma torre para atacar no mundo virtual ou no mundo real da Replika.");

            // The OLD suffix is part of the ID string and has no effect on lookup; GetRow needs
            // the exact string "replikaFactoryDangerOLD" to return this row.
            AddRow("replikaFactoryDangerOLD",
                "Alert level increases depending on actions taken into the factory (sending a LW, move a LW, destroying a door...)\nWhen the level is very high, Xana activates a tower to energyze more monsters in order to defend even more the factory.",
                "Le niveau d'alerte augmente en fonction des actions effectuées dans l'usine (envoi d'un LG, déplacement, destruction d'une porte...).\nLorsque le niveau est très élevé, Xana active une tour pour translater des monstres afin de défendre encore plus l'usine.",
                "Il livello di allerta aumenta a seconda delle azioni intraprese nella fabbrica (inviare un guerriero lyoko, distruggere una porta...).\nQuando il livello è molto alto, Xana attiva una torre per teletrasportare più mostri, così da difendere la fabbrica ulteriormente.",
                "El nivel de alerta aumenta dependiendo de las acciones realizadas en la fábrica (enviar a un Guerrero de Lyoko, destruir una puerta...)\nCuando el nivel es muy alto, XANA activa una torre para trasladar más monstruos y defender aún más la fábrica.",
                "Poziom alertu podnosi się w zależności od działań podjętych w fabryce (wysłanie wojownika lyoko, zniszczenie drzwi...)\nKiedy poziom jest bardzo wysoki, rośnie prawdopodobieństwo aktywacji wieży przez Xanę w celu silniejszej obrony fabryki.",
                "O nível de alerta aumenta dependendo das ações tomadas na fábrica (enviar um GL, mover um GL, destruir uma porta...)\nQuando o nível é muito alto, a Xana ativa uma torre para embarcar mais monstros, para defender ainda mais a fábrica.");

            // Text only; the one-hour threshold it mentions is not checked anywhere in this class.
            AddRow("infiniteWaitBar",
                "Wait that lasts more than one hour. Use the clock in the agenda from pause menu to skip time.",
                "Attente de plus d'une heure. Utilisez l'horloge dans l'agenda du menu pause pour passer le temps.",
                "Aspetta almeno per più di un'ora. Utilizza l'orologio nell'agenda dal menù di pausa per saltare il tempo.",
                "Espera que dura más de una hora. Usa el reloj de la agenda o el menú de pausa para saltar tiempo.",
                "Poczekaj minimum jedną godzinę. Użyj zegara w terminarzu w menu pauzy, aby przewinąć czas.",
                "Espera que dura mais que uma hora. Usa o relógio na agenda do menu de pausa para passar o tempo.");

            // The quoted command names are identical in every language, so the player types the
            // same command whatever language is shown.
            AddRow("readyToCompile",
                "-use 'mcode.compile' to launch the compiler\n-once launched, use \"mcode.exe\"",
                "-utilisez 'mcode.compile' pour démarrer le compilateur\n-une fois démarré, utilisez \"mcode.exe\"",
                "-utilizza 'mcode.compile' per lanciare il compilatore\n-una volta lanciato, utilizza 'mcode.exe'",
                "-usa 'mcode.compile' para lanzar el compilador\n-una vez lanzado, usa 'mcode.exe'",
                "-użyj 'mcode.compile', aby uruchomić kompilator\n-po uruchomieniu, użyj 'mcode.exe'",
                "-usa 'mcode.compile' para iniciar o compilador\n-uma vez iniciado, usa 'mcode.exe'");

            // A short entry whose six texts are packed two per line; the argument order is the
            // same as in every other AddRow call.
            AddRow("useCryptosmasher",
                "Must be decyphered with cryptosmasher", "Doit être décrypté avec le cryptosmasher",
                "Dev'essere decifrato con il cryptosmasher", "Debe ser descifrado con el desencriptador (cryptosmasher)",
                "Musi zostać odszyfrowane z użyciem cryptosmashera", "Deve ser descodificado com o cryptosmasher");

            // The three lines of this text are separated by "\n", so each step shows on its own
            // line in the tooltip.
            AddRow("syncReadyToBurn",
                "Burn a cd while syncing this compiled source code\n-load an empty disk (get one in the drawer next to the closet)\n-use \"cd.syncfrom.mcode\"",
                "Graver un cd tout en synchronisant ce code source compilé\n-chargez un cd vierge (prenez en un dans le tiroir à côté de l'armoire)\n-utilisez \"cd.syncfrom.mcode\"",
                "Masterizza un cd sincronizzando questo codice sorgente compilato\n-carica un disco vuoto (prendine uno dal cassetto accanto al guardaroba)\n-utilizza \"cd.syncfrom.mcode\"",
                "Graba un CD mientras sincronizas el código fuente compilado\n-carga un disco vacío (coge uno del cajón junto al armario)\n- usa \"cd.syncfrom.mcode\"",
                "Wypal CD, synchronizując skompilowany kod źródłowy\n-załaduj pustą płytę (weź jedną z szuflady obok szafy)\n-użyj \"cd.syncfrom.mcode\"",
                "Grava um cd enquanto sincronizas esse código fonte compilado\n-insere um disco vazio (obtém um na gaveta ao pé do roupeiro)\n-usa \"cd.syncfrom.mcode\"");

            // Differs from syncSupersonarSmap below only in the command's last word; each is a
            // separate ID, so callers pick the source by ID.
            AddRow("syncHyperscanSmap",
                "Synchronize those datas to the digital sea map to display them\n-use \"smap.syncfrom.hyperscan\"",
                "Synchronisez ces données sur la carte de la mer numérique pour les y afficher\n-utilisez \"smap.syncfrom.hyperscan\"",
                "Sincronizza questi dati con la mappa del mare digitale per visualizzarli sullo schermo\n-utilizza \"smap.syncfrom.hyperscan\"",
                "Sincroniza esos datos con el mapa del mar digital para mostrarlos\n-usa \"smap.syncfrom.hyperscan\"",
                "Zsynchronizuj dane z mapą morza cyfrowego, aby je wyświetlić\n-użyj \"smap.syncfrom.hyperscan\"",
                "Sincroniza esses dados com o mapa do mar digital para exibí-los\n-usa \"smap.syncfrom.hyperscan\"");

            AddRow("syncSupersonarSmap",
                "Synchronize those datas to the digital sea map to display them\n-use \"smap.syncfrom.supersonar\"",
                "Synchronisez ces données sur la carte de la mer numérique pour les y afficher\n-utilisez \"smap.syncfrom.supersonar\"",
                "Sincronizza questi dati con la mappa del mare digitale per visualizzarli sullo schermo\n-utilizza \"smap.syncfrom.supersonar\"",
                "Sincroniza esos datos con el mapa del mar digital para mostrarlos\n-usa \"smap.syncfrom.supersonar\"",
                "Zsynchronizuj dane z mapą morza cyfrowego, aby je wyświetlić\n-użyj \"smap.syncfrom.supersonar\"",
                "Sincroniza esses dados com o mapa do mar digital para exibí-los\n-usa \"smap.syncfrom.supersonar\"");

            // Unlike the other command hints, the last part of the command is written in each
            // language's own words, so the exact command text shown depends on the selected
            // language.
            AddRow("getTvDataGmap",
                "Synchronize those datas to the global map to display them\n-use \"gmap.tv.itemIdentifier\"",
                "Synchronisez ces données sur la carte globale pour les y afficher\n-utilisez \"gmap.tv.identifiantObjet\"",
                "Sincronizza questi dati sulla mappa globale per visualizzarli\n-utilizza \"gmap.tv.identificatoreOggetto\"",
                "Sincroniza estos datos con el mapa global para mostrarlos\n-usa \"gmap.tv.identificadorObjeto\"",
                "Zsynchronizuj dane z mapą globalną, aby je wyświetlić\n- użyj \"gmap.tv.identyfikatorObiektu\"",
                "Sincroniza esses dados com o mapa global para os visualizar\n-usa \"gmap.tv.identificadorObjeto\".");

            // First of two AddRow calls with the ID "syncWebNetControl". GetRow uses IndexOf,
            // which returns the first match, so a lookup of this ID returns this row.
            AddRow("syncWebNetControl",
                "Synchronize those datas to the network decelerator to influence them\n-use \"netcontrol.syncfrom.web\"",
                "Synchroniser ces données au ralentisseur de réseau pour les influencer\n-utilisez \"netcontrol.syncfrom.web\"",
                "Sincronizza questi dati sul rallentatore di rete per influenzarli\n-utilizza \"netcontrol.syncfrom.web\"",
                "Sincroniza estos datos con el ralentizador de red para influenciarlos\n-usa \"netcontrol.syncfrom.web\"",
                "Zsynchronizuj dane ze spowalniaczem sieci, aby na nie wpłynąć\n- użyj \"netcontrol.syncfrom.web\"",
                "Sincroniza esses dados com o desacelerador de rede para influenciá-los\n-usa \"netcontrol.syncfrom.web\".");

            // Same pattern as the other sync hints: a sentence, then "\n", then the literal
            // command.
            AddRow("syncTvGmap",
                "Synchronize those datas to the global map to display them\n-use \"gmap.syncfrom.tv\"",
                "Synchronisez ces données sur la carte globale pour les y afficher\n-utilisez \"gmap.syncfrom.tv\"",
                "Sincronizza questi dati con la mappa globale per visualizzarli sullo schermo\n-utilizza \"gmap.syncfrom.tv\"",
                "Sincroniza esos datos con el mapa global para mostrarlos\n-usa \"gmap.syncfrom.tv\"",
                "Zsynchronizuj dane z mapą globalną, aby je wyświetlić\n-użyj \"gmap.syncfrom.tv\"",
                "Sincronize esses dados com o mapa global para exibí-los\n-usa \"gmap.syncfrom.tv\"");


            // Two calls follow on consecutive lines with no blank line between them; each still
            // gets its own index in both lists.
            AddRow("clickToOpenHelp", "Click to open help", "Cliquez pour ouvrir l'aide", "Clicca per aprire 'aiuto'",
                "Haz clic para abrir la ayuda", "Kliknij, aby otworzyć pomoc", "Clica para abrir a ajuda");
            AddRow("healthIssueLinkWindow", "decaying health\n- use \"scanners\" to observe evolution",
                "santé en décomposition\n- utilisez \"scanners\" pour observer l'évolution",
                "salute in peggioramento\n- utilizza \"scanners\" per osservarne l'evoluzione",
                "salud en deterioro\n- utiliza \"scanners\" para observar la evolución",
                "pogarszające się\u00a0zdrowie\n- użyj \"scanners\", aby obserwować\u00a0zmiany",
                "Saúde a diminuir\n- usa \"scanners\" para observar a evolução");


            // IDs starting with "OLD_" are added exactly like current ones and remain reachable
            // through GetRow; they do not replace the matching "tm_" entries further down, which
            // have different IDs.
            AddRow("OLD_tm_xanaCanReattackENDED", "Xana loss of initiative ended",
                "Perte d'initiative de Xana terminée", "Periodo di inattività di Xana terminato",
                "Periodo de inactividad de XANA terminado", "Koniec okresu bezczynności Xany",
                "Perda de iniciativa da Xana terminou");
            AddRow("OLD_tm_buildEndsENDED", "Virtual build ended", "Construction virtuelle terminée",
                "Costruzione virtuale completata", "Construcción virtual terminada", "Zakończono budowę wirtualną",
                "Construção virtual terminou");
            // "[X]" is a literal token stored as part of the text; nothing in this class replaces
            // it, so a caller must substitute the name before display or the brackets are shown
            // as-is.
            AddRow("OLD_tm_lwRecoverEndsENDED", "Recovering period of [X] ended",
                "Période de récupération de [X] terminée", "Periodo di recupero di [X] terminato",
                "Periodo de recuperación de [X] terminado", "Zakończył się okres regeneracji - [X]",
                "Período de recuperação de [X] terminou");
            AddRow("OLD_tm_lwTiredEndsENDED", "Tired period of [X] ended", "Période de fatigue de [X] terminée",
                "Periodo di stanchezza di [X] terminato", "Periodo de cansancio de [X] terminado",
                "Zakończył się okres zmęczenia - [X]", "Período de cansaço de [X] terminou");
            AddRow("OLD_tm_lwExhaustedEndsENDED", "Exhausted period of [X] ended",
                "Période d'épuisement de [X] terminée", "Periodo di stress di [X] terminato",
                "Periodo de agotamiento de [X] terminado", "Zakończył się okres wyczerpania - [X]",
                "Período de esgotamento de [X] terminou");
            AddRow("OLD_tm_megascanRecompiledENDED", "Megascan program restored", "Rechargement du Megascan terminé",
                "Programma di megascanner ripristinato", "Recarga del Megaescáner terminada",
                "Przywrócono program Megaskanu", "Programa de megascan restaurado");
            AddRow("OLD_tm_rebootRecompiledENDED", "Reboot program restored", "Rechargement du Reboot terminé",
                "Programma di riavvio ripristinato", "Recarga del Reinicio terminada",
                "Przywrócono program Restartu", "Programa de reinicialiazação restaurado");
            AddRow("OLD_tm_programInstalledENDED", "Program Installation ended", "Installation de programme terminée",
                "Installazione del programma completata", "Instalación de programas terminada",
                "Zakończono instalację", "Instalação completa");
            AddRow("OLD_tm_programBurnedENDED", "CD burn ended", "Gravure de CD terminée",
                "Masterizzazione del CD completata", "Grabación de CD terminada", "Zakończono wypalanie CD",
                "Gravação de CD completa");

            // Second AddRow with the ID "syncWebNetControl". It still gets its own slot in both
            // lists, but GetRow finds the earlier entry first, so a lookup of "syncWebNetControl"
            // returns the row added above, not this one.
            AddRow("syncWebNetControl", "Network Decelerator program restoration",
                "Rechargement du Ralentisseur de réseau", "Ristabilimento del rallentatore di rete",
                "Recarga del Ralentizador de Red", "Przywrócono program Spowalniacza Sieci",
                "Restauração do programa de Desacelaração de Rede");
            // The "tm_" entries are short labels; "[X]" placeholders appear in some of them and
            // are left for the caller to fill in.
            AddRow("tm_megascanRecompiled", "Megascan program restoration", "Rechargement du Megascan",
                "Ristabilimento del megascanner", "Recarga del Megaescáner", "Przywrócono program Megaskanu",
                "Programa de megascan restaurado");
            AddRow("tm_rebootRecompiled", "Reboot program restoration", "Rechargement du Reboot",
                "Ristabilimento del programma di riavvio", "Recarga del Reinicio", "Przywrócono program Restartu",
                "Programa de reinicialiazação restaurado");
            AddRow("tm_overbikeRecompiled", "Overbike program restoration", "Rechargement de l'Overbike",
                "Ristabilimento dell'overbike", "Recarga de la overbike", "Przywrócono program Overbike",
                "Programa da Overbike restaurado");
            AddRow("tm_overboardRecompiled", "Overboard program restoration", "Rechargement de l'Overboard",
                "Ristabilimento dell'overboard", "Recarga de la overboard", "Przywrócono program Overboard",
                "Programa da Overboard restaurado");
            AddRow("tm_overwingRecompiled", "Overwing program restoration", "Rechargement de l'Overwing",
                "Ristabilimento dell'overwing ", "Recarga de la overwing", "Przywrócono program Overwing",
                "Programa da Overwing restaurado");
            // The English text reads "RTTP" while the French text reads "FENLEREN" and the other
            // languages spell out a phrase; each language slot returns exactly the string given
            // here.
            AddRow("tm_fenlerenRecompiled", "RTTP program restoration", "Rechargement du FENLEREN",
                "Ristabilimento del programma del ritorno al passato", "Recarga programa Vuelta al Pasado",
                "Przywrócono program Powrotu do Przeszłości", "Programa do RTTP restaurado");
            AddRow("tm_hyperscanEnds", "Hyperscan research", "Recherche de l'Hyperscan", "Ricerca hyperscanner",
                "Búsqueda del Hiperescáner", "Badanie Hiperskanu", "Pesquisa do hyperscanner");
            // This entry and the next two carry identical texts under three different IDs, so a
            // lookup of any one of the three IDs succeeds.
            AddRow("tm_xanaCanReattack", "Xana's renewed initiative", "Regain d'initiative de Xana",
                "Iniziativa di Xana rinnovata", "Iniciativa de XANA renovada", "Xana odnowił inicjatywę",
                "Iniciativa da Xana renovada");
            // Same texts as tm_xanaCanReattack; kept as its own row because lookup is by exact ID
            // string.
            AddRow("tm_xanaCanReattackBefore", "Xana's renewed initiative", "Regain d'initiative de Xana",
                "Iniziativa di Xana rinnovata", "Iniciativa de XANA renovada", "Xana odnowił inicjatywę",
                "Iniciativa da Xana renovada");
            AddRow("tm_xanaCanReattackAfter", "Xana's renewed initiative", "Regain d'initiative de Xana",
                "Iniziativa di Xana rinnovata", "Iniciativa de XANA renovada", "Xana odnowił inicjatywę",
                "Iniciativa da Xana renovada");
            // Each language text here carries its own punctuation, such as the leading "¡" in
            // Spanish; the strings are stored exactly as written.
            AddRow("tm_xanaIsAttacking", "Xana's attacking!", "Xana attaque!", "Xana sta attaccando!",
                "¡XANA está atacando!", "Xana atakuje!", "A Xana está a atacar!");
            AddRow("tm_buildEnds", "Virtual build", "Construction virtuelle", "Costruzione virtuale",
                "Construcción virtual", "Konstrukcja wirtualna", "Construção virtual");
            // This and the next two entries put "[X]" in a different place depending on the
            // language, so a caller must replace the token rather than add the name at a fixed
            // position.
            AddRow("tm_lwRecoverEnds", "Recovering period of [X]", "Période de récupération de [X]",
                "Periodo di recupero di [X]", "Tiempo de recuperación de [X]", "Okres regeneracji - [X]",
                "Período de recuperação de [X]");
            AddRow("tm_lwTiredEnds", "Tired period of [X]", "Période de fatigue de [X]",
                "Periodo di stanchezza di [X] ", "Tiempo de cansancio de [X]", "Okres zmęczenia - [X]",
                "Período de cansaço de [X]");
            AddRow("tm_lwExhaustedEnds", "Exhausted period of [X]", "Période d'épuisement de [X]",
                "Periodo di stress di [X]", "Tiempo de agotamiento de [X]", "Okres wyczerpania - [X]",
                "Período de esgotamento de [X]");
            // Again uses the "[X]" token, which is not substituted by this class.
            AddRow("tm_lwXanafiedReuse", "Xanafied [X] reuse available",
                "Réutilisation possible de [X] xanatifié(e)", "Riutilizzo disponibile di [X] xanificato/a",
                "Reutilización posible de [X] xanificado", "Możliwe ponowne użycie xanafikowanego - [X]",
                "Xanificado [X] reutilização disponível");
            // Registered like every other entry; its position in the lists follows from where this
            // call sits in the constructor.
            AddRow("tm_programInstalled", "Program Installation", "Installation de programme", "Installazione del programma",
                "Instalación de programa", "Instalacja programu", "Instalação de programa");

            AddRow("tm_programBurned", "CD burn", "Gravure de CD", "Masterizzazione del CD", "Grabación de CD",
                "Wypalenie płyty CD", "Gravação de CD");
            AddRow("tm_guardianCanBeReused", "Guardian monster reloading", "Recharge du monstre gardien",
                "Riutilizzo del mostro Guardiano", "Recarga del monstruo guardián",
                "Przeładowywanie potwora strażnika", "Recarga do monstro guardião");
            AddRow("tm_scyphozoaCanBeReused", "Scyphozoa reloading", "Recharge de la méduse",
                "Riutilizzo del mostro Scyphozoa", "Recarga de la Scyphozoa", "Przeładowywanie Scyfozoi",
                "Recarga do Scyphozoa");
            AddRow("tm_netcontrolRecompiled", "Network control program restoration",
                "Rechargement du Contrôle Réseau", "Ristabilimento del programma di controllo di rete",
                "Restauración del programa de control de red", "Przywracanie programu kontroli sieci",
                "Restauração do programa de controlo de rede");


            // A bare label ending in a colon; the French text keeps a space before its colon, and
            // each string is returned exactly as written.
            AddRow("endedTM", "Ended:", "Terminé :", "Terminato:", "Terminado:", "Zakończono:", "Terminado:");
            AddRow("clickToGetUp", "Click to get up", "Cliquez pour vous lever", "Clicca per alzarti",
                "Haz clic para levantarte", "Kliknij, aby wstać", "Clica para levantar");
            AddRow("clickToFinishWorkingSession", "Click to finish working session",
                "Cliquez pour terminer la session de travail", "Clicca per finire la sessione di lavoro",
                "Haz clic para finalizar la sesión de trabajo", "Kliknij, aby skończyć sesję\u00a0pracy",
                "Clica para finalizar a sessão de trabalho");
            // These three period labels are separate from the tm_lw... entries above, which also
            // have "[X]"; these have no placeholder.
            AddRow("recoverPeriod", "Recovering period", "Période de récupération", "Stato di recupero",
                "Periodo de recuperación", "Okres odnowienia", "Período de recuperação");
            AddRow("tiredPeriod", "Tired period", "Période de fatigue", "Stato di stanchezza", "Periodo de cansancio",
                "Okres zmęczenia", "Período de cansaço");
            AddRow("exhaustedPeriod", "Exhausted period", "Période d'épuisement", "Stato di esaurimento",
                "Periodo de agotamiento", "Okres wyczerpania", "Período de esgotamento");

            // The number-to-sector list is only display text; this class does not map a number to
            // a sector. The line breaks put each pair on its own line.
            AddRow("towerScanInfoSector", "Sector’s number\n0 = 5th sector\n1 = Mountain\n2 = Forest\n3 = Desert\n4 = Ice",
                "Numéro du territoire\n0 = 5e territoire\n1 = Montagne\n2 = Forêt\n3 = Desert\n4 = Banquise",
                "Numero del settore\n0 = Settore 5\n1 = Montagna\n2 = Foresta\n3 = Deserto\n4 = Ghiaccio",
                "Número de sector\n0 = Sector 5\n1 = Montañas\n2 = Bosque\n3 = Desierto\n4 = Hielo",
                "Numer sektora\n0 = Sektor 5.\n1 = Sektor Górski\n2 = Sektor Leśny\n3 = Sektor Pustynny\n4 = Sektor Polarny",
                "Número do Setor\n0 = Setor 5\n1 = Montanha\n2 = Floresta\n3 = Deserto\n4 = Gelo");
            AddRow("towerScanInfoTower", "Tower number in the sector.", "Numéro de la tour sur le territoire",
                "Numero della torre nel settore.", "Número de torre en el sector", "Numer wieży w danym sektorze.",
                "Número da torre no setor");
            // Text only: it lists the world number as two digits, with 00 for Lyoko.
            AddRow("towerScanInfoWorld", "Virtual world number.\n00 = Lyoko\n01, 02 ,03...= Others",
                "Numéro du monde virtuel.\n00 = Lyoko\n01,02,03... = Autres",
                "Numero del mondo virtuale.\n00 = Lyoko\n01, 02 ,03...= Ulteriori",
                "Número de mundo virtual\n00 = Lyoko\n01, 02, 03... = Otros",
                "Numer świata wirtualnego.\n00 = Lyoko\n01, 02, 03...= Pozostałe",
                "Número do mundo virtual.\n00 = Lyoko\n01, 02 ,03...= Outros");
            AddRow("towerScanInfoCoordinates", "Virtual coordinates", "Coordonnées virtuelles", "Coordinate virtuali",
                "Coordenadas virtuales", "Koordynaty wirtualne", "Coordenadas virtuais");


            // The ID contains an underscore, and GetRow matches the ID string exactly, case
            // included.
            AddRow("devImpo_Info", "Devirtualization is impossible for this user.",
                "La dévirtualisation est impossible pour cet utilisateur.",
                "Devirtualizzazione non disponibile per questo utente.",
                "Desvirtualización imposible para este usuario.", "Dewirtualizacja nie jest możliwa dla tego użytkownika.",
                "Não é possível desvirtualizar este utilizador.");


            // example tooltip
            AddRow("tooltipExample", "<size=80%>Click to open help:</size>\n\"Dedicated help\"", "<size=80%>Cliquez pour ouvrir l'aide :</size>\n\"Aide dédiée\"",
                "<size=80%>Clicca per aprire aiuto:</size>\n\"Aiuto dedicato\"", "\"<size=80%>Haz clic para abrir la ayuda:</size>\n\"Ayuda específica\"",
                "<size=80%>Kliknij, aby otworzyć pomoc:</size>\n\"Dedykowana pomoc\"", "<size=80%>Clica para abrir a ajuda:</size>\n\"Ajuda dedicada\"");
            // A plain label with no tags or placeholders.
            AddRow("tooltipAdditionalHelp", "Additional assistance", "Aide supplémentaire", "Aiuto supplementare",
                "Ayuda adicional", "Dodatkowa pomoc", "Ajuda adicional");


            // "[X]" stands where the chapter goes and, as elsewhere, is not filled in here.
            AddRow("completeChXToUnlock", "Complete chapter [X] to unlock this chapter",
                "Terminez le chapitre [X] pour débloquer ce chapitre", "Completa il capitolo [X] per sbloccare questo capitolo",
                "Completa el capítulo [X] para desbloquear este capítulo", "Ukończ rozdział [X], aby odblokować ten rozdział",
                "Completa o capítulo [X] para desbloquear este capítulo");
            AddRow("completePrologueToUnlock", "Complete prologue to unlock this chapter",
                "Terminez le prologue pour débloquer ce chapitre", "Completa il prologo per sbloccare questo capitolo",
                "Completa el prólogo para desbloquear este capítulo", "Ukończ prolog, aby odblokować ten rozdział",
                "Completa o prólogo para desbloquear este capítulo");
            // Text only; no version check is made in this class.
            AddRow("waitFutureVersion", "Will be available in a future version of the game.",
                "Sera disponible dans une future version du jeu.", "Sarà disponibile in una versione futura del gioco.",
                "Estará disponible en una versión futura del juego.", "Dostępne w przyszłej wersji gry.",
                "Estará disponível numa versão futura do jogo");

            // The shield energy it names is not computed or stored in this class; only the label
            // is.
            AddRow("totalCoreShield", "Total energy of the core shields",
                "Energie totale des boucliers du coeur", "Energia totale degli strati protettivi del nucleo",
                "Energía total de los escudos del núcleo", "Całkowita energia tarcz rdzenia",
                "Energia total dos escudos do núcleo");
            // The 25% figure is part of the text and is not used in any calculation here.
            AddRow("coreShieldA", "Each surface sector provide 25% of energy to the first shield of the core.",
                "Chaque secteur de surface fournit 25 % de l'énergie du premier bouclier du coeur",
                "Ciascun settore di superficie fornisce 25% di energia al primo strato protettivo del nucleo.", 
                "Cada sector superficial aporta un 25% de energía al primer escudo del núcleo.",
                "Każdy z sektorów powierzchniowych dostarcza 25% energii do pierwszej tarczy rdzenia.",
                "Cada setor de superfície fornece 25% da energia para o primeiro escudo do núcleo.");
            // Last AddRow of the constructor; once it returns, the shared instance holds every row
            // and GetRow can serve any of these IDs.
            AddRow("basicCoreShields", "Basic shields of the core.", "Boucliers de base du coeur", "Strati protettivi di base del nucleo.",
                "Escudos básicos del núcleo.", "Podstawowe tarcze rdzenia.", "Escudos básicos do núcleo.");
        }

        /// <summary>
        /// Appends to both lists in one call, so each ID and its Row get the same index. It does
        /// not check for an existing ID; a repeated ID adds a second entry that GetRow never
        /// returns, because the earlier one is found first.
        /// </summary>
        public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            // The ID is added before the row; both Add calls must run for the pairing to hold,
            // since nothing in between can fail except the Row constructor.
            rowIDs.Add(ID);
            // The Row receives the ID and the six texts in the same order as AddRow's parameters.
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }

        /// <summary>
        /// Empties both lists together so they stay aligned. Afterwards every GetRow call logs an
        /// error and returns null until rows are added again, and since the constructor runs only
        /// once, nothing here refills them.
        /// </summary>
        public void ClearRows()
        {
            // Clearing only one of the two lists would break the index pairing that GetRow depends
            // on.
            rowIDs.Clear();
            Rows.Clear();
        }

        /// <summary>
        /// Searches the ID list twice in a row, once with Contains and once with IndexOf, each a
        /// linear scan, then uses the index found to read Rows. With duplicate IDs the first one
        /// added wins. An unknown ID, or a null argument that is not in the list, yields null, so
        /// callers must check for null before using the result.
        /// </summary>
        public Row GetRow(string in_RowString)
        {
            // Starts as null so that the early return for an unknown ID hands back null.
            Row row = null;
            // Checked before IndexOf because IndexOf returns -1 for a missing ID, and indexing
            // Rows with -1 would throw an ArgumentOutOfRangeException.
            if (!rowIDs.Contains(in_RowString))
            {
                // Logs through Unity's console with the ID in quotes, for example "foo" is not a
                // member of the "Tooltips" IDs enumeration., then returns null rather than
                // throwing.
                Debug.LogError("\"" + in_RowString + "\" is not a member of the \"Tooltips\" IDs enumeration.");
                return row;
            }
            // The index found in rowIDs is valid for Rows only while both lists have been kept in
            // step; if rowIDs was replaced or changed alone, this can return another ID's row or
            // throw.
            row = Rows[rowIDs.IndexOf(in_RowString)];
            return row;
        }

        /// <summary>
        /// Every caller gets the same object, the one stored in NestedDB; reading this property is
        /// what causes NestedDB to be initialized.
        /// </summary>
        public static Tooltips Instance => NestedDB.instance;

        /// <summary>
        /// Holds the instance in a separate nested class, so the Tooltips constructor and all its
        /// AddRow calls run when NestedDB's static field is initialized, which the runtime does at
        /// the latest on first access of Instance.
        /// </summary>
        private class NestedDB
        {
            /// <summary>
            /// A static readonly field is set once by the runtime's type initializer, which runs
            /// one time even with several threads. As a nested class it may call the private
            /// Tooltips constructor.
            /// </summary>
            internal static readonly Tooltips instance = new Tooltips();
        }
    }
}
