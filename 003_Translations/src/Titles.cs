/*
 * Holds a fixed table of display titles and serves it through one shared Titles object. Each entry
 * is a string ID with six text columns. The private constructor fills two parallel lists through
 * AddRow, one of IDs and one of Row objects, so the ID at a given index belongs to the Row at the
 * same index. GetRow finds an ID's index and returns the Row stored there, or logs an error and
 * returns null for an unknown ID. ClearRows empties both lists together, and nothing refills them
 * afterwards unless AddRow is called again.
 */
using UnityEngine;
using System.Collections.Generic;
namespace Translations
{
     /// <summary>
     /// The class is sealed and can only be reached through Instance. Its constructor has no access
     /// modifier and is therefore private, so outside code cannot build a second table, and every
     /// caller shares the same two lists.
     /// </summary>
     public sealed class Titles : DB
     {
        /// <summary>
        /// Public wrapper over _rowIDs, used by AddRow, GetRow and ClearRows. The setter replaces
        /// the whole ID list without touching Rows. Any list assigned here must match Rows in
        /// length and order, or GetRow will pair an ID with the wrong Row, or throw an
        /// index-out-of-range exception when the index passes the end of Rows.
        /// </summary>
        public List<string> rowIDs
        {
            get { return _rowIDs; }
            set { _rowIDs = value; }
        }
        /// <summary>
        /// Returns the one Titles object held by NestedDB. The runtime runs NestedDB's static field
        /// initializer once, no later than the first read of this property. The constructor and its
        /// long run of AddRow calls therefore execute once, and later reads return the same stored
        /// reference.
        /// </summary>
        public static Titles Instance { get { return NestedDB.instance; } }
        /// <summary>
        /// Row objects in insertion order, index-aligned with _rowIDs so that Rows[i] belongs to
        /// rowIDs[i]. Being public, the list can be changed from outside, and any change must be
        /// mirrored in the ID list to keep that pairing.
        /// </summary>
        public List<Row> Rows = new List<Row>();
        /// <summary>
        /// Backing list for rowIDs. Field initializers run before the constructor body, so this
        /// list and Rows already exist when the first AddRow call in the constructor appends to
        /// them.
        /// </summary>
        public List<string> _rowIDs = new List<string>();
        /// <summary>
        /// Builds the whole table in the order written here, which is also the order in which
        /// GetRow's searches meet the IDs. Because the instance is created only once, this body
        /// runs once.
        /// </summary>
        Titles()
        {
// Each call passes the ID first, then the six text columns in the order of AddRow's parameters:
// en, fr, it, es, pl, pt. Many IDs come in pairs whose second member ends in MIN, for example
// scancard with scan card and scancardMIN with scan.c. The two are independent entries, and GetRow
// finds the MIN one only when asked for its exact ID.
AddRow("anomaly", "anomaly", "anomalie", "anomalia", "anomalía", "anomalia","anomalia");
AddRow("firewall", "firewall", "pare-feu", "firewall", "cortafuegos", "firewall","proteção");
AddRow("scancard", "scan card", "carte scan", "carta dello scanner", "tarjeta escaneo","karta skanu","cartão de scanner");
AddRow("scancardMIN", "scan.c", "c.scan", "c.scan","t.escan","kar.sk.","scan.c");
AddRow("diffvirt", "deferred virt", "virt différée", "virt. ritardata", "virt. retardada","opóźniona wirtualizacja","virt. automática");
AddRow("diffvirtMIN", "def.virt", "virtdiff.", "virt.rit", "virt.ret","op.wir.","virt.aut");
AddRow("devirt", "devirt", "devirt", "devirt", "devirt", "devirt", "desvirt");
AddRow("cam", "factory cams", "caméras usine", "videocamere della fabbrica", "cámaras fábrica","monitoring fabryki","câmeras da fábrica");
AddRow("camMIN", "factory.c", "c.usine", "videoc.fab","cam.fáb","mon. fab.","cam.fáb");
AddRow("virtualmap", "virtual map", "carte virtuelle", "mappa virtuale", "mapa virtual","mapa lyoko","mapa virtual");
AddRow("virtualmapMIN", "v.map", "carte.v", "mappa.v","mapa.v","m.lyoko","mapa.v");
AddRow("gmap", "global map", "carte globale", "mappa globale", "mapa global","mapa globalna","mapa global");
AddRow("gmapMIN", "g.map", "carte.g", "mappa.gl","mapa.gl","m.glob.","mapa.gl");
AddRow("nethack", "network antennas", "réseaux antennes", "antenne di rete", "antenas de red","sieć\u00A0anten","antenas de rede");
AddRow("nethackMIN", "network a.", "réseaux a.", "ant.rete", "a. red","sieć\u00A0a.","a. rede");
// The OLD and OLD_ prefixes have no effect in this class. They are simply part of the ID string,
// so a lookup must include them exactly.
AddRow("OLD_netControl", "network decelerator", "ralentisseur de réseau", "rallentatore di rete", "ralentizador de red","spowalniacz sieci","desacelarador de rede");
AddRow("netcontrol", "network control", "contrôle réseau", "controllo della rete", "control de red","kontrola sieci","controlo de rede");
AddRow("netcontrolMIN", "network c.", "contrôle r.", "cont. rete", "control r.","kontrola s.","controlo r.");
AddRow("sathack", "network satellites", "réseaux satellites", "rete di satelliti", "red de satélites","sieć sateiltarna","satélites de rede");
AddRow("sathackMIN", "network satellites", "réseaux s.", "rete sat.", "red sat.","sieć sat.","sat. rede");
// First of two calls that use the ID satcontrol. GetRow finds IDs with IndexOf, which stops at the
// first match, so GetRow("satcontrol") returns this row, with satellite control in its en column.
AddRow("satcontrol", "satellite control", "contrôle satellite", "controllo del satellite", "control de satélite","kontrola satelity","controlo de satélite");
AddRow("satcontrolMIN", "satellite c.", "contrôle s.", "contr. sat.", "contr. sat.","kontrola sat.","con. sat.");
AddRow("scstatus", "sc status", "statut sc", "stato sc", "estado superordenador","status chł. sup.","estado do sc");
AddRow("scstatusMIN", "scstat", "statsc", "statsc", "est.so","statcs","est. sc");
AddRow("remote", "remote control status", "statut contrôle distant", "stato controllo remoto ", "estado control remoto","status zdalnego sterowania","estado do controle remoto");
// The short form paired with remote is stored under the ID remtoeMIN, so a lookup must use exactly
// that spelling. GetRow("remoteMIN") takes the not-found branch and returns null.
AddRow("remtoeMIN", "remo.", "ctrl dist.", "ctrl.rem", "ctrl.rem","zdal. ster.","ctrl. rem.");
AddRow("surveillance", "surveillance", "surveillance", "Monitoraggio", "vigilancia","nadzór","vigilância");
AddRow("surveillanceMIN", "surv.", "surv.", "Monit.", "vig.","nadz.","vigil.");
AddRow("folder", "folder", "dossier", "cartella", "carpeta","folder","pasta");
AddRow("folderMIN", "folder", "dossier", "cartella", "carpeta","folder","arq.");
AddRow("monoscan", "monoscan", "monoscan", "monoscanner", "monoescáner","monoskan","monoscan");
AddRow("superscan", "superscan", "superscan", "superscanner", "superescáner","superskan","superscan");
AddRow("megascan", "megascan", "megascan", "megascanner", "megascáner","megaskan","megascan");
AddRow("hyperscan", "hyperscan", "hyperscan", "hyperscanner", "hiperescáner","hiperskan","hyperscan");
AddRow("ultrascan", "ultrascan", "ultrascan", "ultrascanner", "ultraescáner","ultraskan","ultrascan");
AddRow("cloneae", "virtual cloning", "clonage virtuel", "clonazione virtuale", "clonación virtual","wirtualne klonowanie","clonagem virtual");
AddRow("cloneaeMIN", "cloning", "clone", "clonaggio", "clon.virt","klon.","clon.virt");
AddRow("com", "com.", "com.", "com.", "com.","kom.","com.");
AddRow("combat", "battle", "combat", "battaglia", "combate","walka","batalha");
AddRow("terminal", "terminal", "terminal", "terminale", "terminal","terminal","comandos");
AddRow("debug", "debug", "debug", "debug", "debug","debug","debug");
AddRow("cdplayer", "cederom player", "lecteur cederom", "lettore cd", "lector cd","napęd cd","leitor de cd");
AddRow("cdplayerMIN", "cd", "cd", "cd", "cd","cd","cd");
AddRow("fdplayer", "floppy disc player", "lecteur disquette", "lettore disco", "reproductor de disquete","odtwarzacz dyskietek","leitor de disquetes");
AddRow("fdplayerMIN", "fd", "ld", "ld", "disquete","dysk.","disquete");
AddRow("lyokoconnect", "lyoko connection", "connexion à lyoko", "connessione lyoko", "conexión lyoko","połączenie z Lyoko","conexão com lyoko");
AddRow("lyokoconnectMIN", "lyoko.c", "lyoko.c", "conn.lyoko", "con.lyoko","pol.z.ly","con.lyoko");
AddRow("connexionWeb", "web connection", "connexion au web", "connessione web", "conexión a la red","połączenie z siecią","conexão com a rede");
AddRow("connexionWebMIN", "web.c", "web.c", "conn.web", "con.web","pol.z.si","con.rede");
AddRow("consolecode", "code", "code", "code", "code","code","código");
AddRow("macrocodeconsole", "macrocode console", "console macrocode", "console macrocode", "consola macrocode","konsola makrokodu","console de macrocode");
AddRow("macrocodeeditor", "macrocode editor", "editeur macrocode", "editor macrocode", "editor macrocode","edytor makrokodu","editor macrocode");
AddRow("macrocodecompiler", "macrocode compiler", "compilateur macrocode", "compilatore macrocode", "compilador macrocode","kompilator makrokodu","compilador macrocode");
AddRow("macrocodedebugger", "macrocode debugger", "débogueur macrocode", "debugger macrocode", "depurador macrocode","debugger makrokodu","depurador macrocode");
AddRow("cryptosmasher", "cryptosmasher", "cryptosmasher", "cryptosmasher", "cryptosmasher","cryptosmasher","cryptosmasher");
AddRow("cryptosmasherMIN", "crypto.", "crypto.", "crypto.", "crypto.","crypto.","crypto.");
AddRow("OLDcarthagekey", "5th sector key", "clef 5e territoire", "chiave del settore 5", "llave del sector 5","klucz sektora piątego","chave do setor 5");
AddRow("OLDcarthagekeyMIN", "5th key", "clef 5e", "chiave S5", "llave S5","klucz 5.","chave S5");
AddRow("carthagetunnel", "5th sector tunnel", "tunnel 5e territoire", "tunnel del settore 5", "túnel del sector 5","tunel sektora piątego","túnel do setor 5");
AddRow("carthagetunnelMIN", "5th tunnel", "tunnel 5e", "tunnel S5", "túnel S5","tunel 5.","túnel S5");
AddRow("carthageCoreStatus", "core status", "statut coeur", "stato del cuore", "estado del núcleo","status rdzenia","estado do núcleo");
AddRow("carthageCoreStatusMIN", "5th core", "core 5e", "cuore S5", "núcleo S5","rdzeń","núcleo S5");
AddRow("carthageDataFlux", "fifth sector data", "données 5e territoire", "dati del settore 5", "datos sector 5","dane sektora piątego","dados do setor 5");
AddRow("carthageDataFluxMIN", "5th data", "data 5e", "dati S5", "datos S5","dane 5.","dados S5");
AddRow("carthagecountdown", "key chrono", "chrono clef", "timer della chiave", "crono llave","czas klucza","chrono chave");
AddRow("carthagecountdownMIN", "k.chrono", "chrono.c", "t.chiave", "crono","cz. klu.","crono.ch");
AddRow("carthagesensors", "5th sector sensors", "capteurs 5e territoire", "sensori del settore 5", "sensores del sector 5","sensory sektora piątego","sensores do setor 5");
AddRow("carthagesensorsMIN", "5th sens.", "capt. 5e", "sens.S5", "sens.S5","sens. 5.","sens. S5");
AddRow("seasensors", "digital sea sensors", "capteurs mer numérique", "sensori del mare digitale ","sensores mar digital","sensory cyfrowego morza","sensores do mar digital");
AddRow("seasensorsMIN", "sea sens.", "capt.num", "sens.mare", "sens.mar","s.morz.","sens. mar");
AddRow("statsenergy", "energy stats", "stats energie", "statistiche energia", "estado de energía","status energetyczny","estado de energia");
AddRow("statsenergyMIN", "e.stats", "stats.e", "stat.en", "energía","st.ener.","energia");
AddRow("energieTransm", "energy transmission", "transmission énergie", "trasferimento dell'energia", "transmisión de energía","transmisja energii","transmissão de energia");
AddRow("energieTransmMIN", "e.transm", "transm.e", "transf.en", "transm.en","trans.en.","transm.en");
AddRow("weaponreload", "weapon materialization", "materialisation arme", "materializzazione dell'arma", "materialización armas","materializacja broni","materialização de armas");
AddRow("weaponreloadMIN", "w.mat", "mat.a", "mat.arma", "mat.armas","mat.br.","mat. armas");
AddRow("jeremification", "Jeremification", "Jeremification", "Jeremificazione", "Jeremificación","Jeremifikacja","Jeremificação");
AddRow("jeremificationMIN", "jerem.", "jerem.", "jerem.", "jerem.","jerem.","jerem.");
AddRow("help", "help", "aide", "aiuto", "ayuda","pomoc","ajuda");
AddRow("inhibitors", "inhibitors", "inhibiteurs", "inibitori", "inhibidores","inhibitory","inibidores");
AddRow("inhibitorsMIN", "inhib.", "inhib.", "inib.", "inhib.","inhib.","inib.");
AddRow("bubblefranz", "human envelope status", "statut enveloppe humaine", "stato involucro umano", "estado avatar humano","status osłony osobowej","estado do avatar humano");
AddRow("bubblefranzMIN", "human env.", "env. humaine", "stato. inv.um.", "est. ava.h.","status osł. os.","est. ava. h");
AddRow("bubblejeremy", "human envelope status", "statut enveloppe humaine", "stato involucro umano", "estado avatar humano","status osłony osobowej","estado do avatar humano");
AddRow("bubblejeremyMIN", "human env.", "env. humaine", "stato inv. u.", "est. ava.h.","status osł. os.","est. ava. h");
AddRow("bubbleguardian", "guardian bubble", "bulle gardienne", "", "burbuja guardián","","");
AddRow("bubbleguardianMIN", "sim. guardian", "bulle gard.", "", "burbuja guar.","","");
AddRow("bubblesimulation", "simulation bubble", "bulle de simulation", "", "burbuja de simulación","","");
AddRow("bubblesimulationMIN", "sim. bubble", "bulle sim.", "", "burbuja sim.","","");
AddRow("vehiclecompiler", "vehicle - compiler", "compilateur - vehicule", "Compilatore - veicolo", "compilador - vehículo","pojazd - kompilator","veículo - compilador");
AddRow("structurecompiler", "structure - compiler", "compilateur - structure", "Compilatore - struttura", "compilador - estructura","struktura - kompilator","estrutura - compilador");
AddRow("assemblerStructureMIN", "struct.a", "a.struct", "ass.strutt", "ens.estr","k.struktur","estrutura.a");
AddRow("encryptaudio", "vocal synthesizer", "synthétiseur vocal", "sintetizzatore vocale", "sintetizador de voz","syntezator głosu","sintetizador de voz");
AddRow("encryptaudioMIN", "v.synth", "s.vocal", "Sint.voc", "sint.vocal","synt.gł.","sint. voz");
AddRow("journaldecrypt", "journal decyphering", "décryptage du journal", "decodificazione diario", "descodificación diario","deszyfrowanie dziennika","descodificador do diário");
AddRow("journaldecryptMIN", "decyph.", "decrypt.", "decod.d", "desc.diario","deszyfr.","desc. diario");
AddRow("videorecorder", "Video Recorder", "Enregistreur Video", "Video Registratore", "grabadora de vídeo","Nagrywarka wideo","Gravador de Vídeo");
AddRow("videorecorderMIN", "Video R.", "E. Video", "V. Registratore", "g. vídeo","Nagr. wideo","G. Vídeo");
AddRow("videoplayer", "Video Player", "Lecteur Video", "Video Riproduttore", "reproductor vídeo","Odtwarzacz wideo","Leitor de Vídeo");
AddRow("videoplayerMIN", "Video P.", "L. Video", "V. Riproduttore", "r. vídeo","Odt. wideo","L. Vídeo");
AddRow("journalfranz", "Diary (Taldalor)", "Journal (Taldalor)", "Diario (Taldalor)", "diario (Taldalor)","Dziennik (Taldalor)","Diário (Taldalor)");
AddRow("journalfranzMIN", "Diary.F", "Journal.F", "Diario.F", "Diario.F","Dziennik.F","Diario.F");
AddRow("diarytextwriter", "Diary (Jeremy)", "Journal (Jérémie)", "Diario (Jeremy) ", "diario (Jeremy)","Dziennik (Jeremy)","Diário (Jeremy)");
AddRow("diarytextwriterMIN", "Diary.J", "Journal.J", "Diario.J", "Diario.J","Dziennik.J","Diario.J");
AddRow("diarytextviewer", "document reader", "lecteur de document", "Lettore documento", "lector de documentos","czytnik dokumentów","leitor de documentos");
AddRow("diarytextviewerMIN", "dc reader", "lecteur doc.", "Lettore doc", "lector docs","czytnik dok.","leitor de docs");
AddRow("virtualcom", "virtual communicator", "communicateur virtuel", "comunicatore virtuale", "comunicador virtual","komunikator wirtualny","comunicador virtual");
AddRow("virtualcomMIN", "vcom.", "vcom.", "com.", "vcom.","kom. w.","comv.");
AddRow("whiteboard", "lyoko build codes", "lyoko build codes", "codici di costruzione di Lyoko", "códigos de construcción de lyoko","kody budowy lyoko","códigos de construção de Lyoko");
AddRow("immusroom", "immu's room", "immu's room", "immu's room", "immu's room","immu's room","quarto do immu");
AddRow("legend", "virtual map legend", "légende carte virtuelle", "legenda mappa virtuale", "leyenda mapa virtual","legenda mapy wirtualnej","legenda do mapa virtual");
AddRow("legendMIN", "legend", "légende", "legenda", "leyenda","legenda","legenda");
AddRow("legendrmap", "replika map legend", "légende carte replika", "legenda mappa replika", "leyenda mapa replika","legenda mapy replik","legenda do mapa da replika");
AddRow("legendrmapMIN", "legend", "légende", "legenda", "leyenda","legenda","legenda");
AddRow("matersim", "materialization simulation", "simulation materialisation", "simulazione di materializzazione", "simulación de materialización","symulacja materializacji","simulação de materialização");
AddRow("matersimMIN", "mat.sim", "mat.sim", "sim.mat", "mat. aelita","sym.mat","sim.mat");
AddRow("marabounta", "marabounta", "marabounta", "marabunta", "marabunta","marabunta","marabounta");
AddRow("memoirelg", "brain analysis", "analyse cerveau", "Analisi cerebrale", "análisis cerebro","analiza mózgu","análise cerebral");
AddRow("memoirelgMIN", "brain.", "cerveau.", "mem.gl", "mem. GL","mózg","mem. GL");
AddRow("elevatorlock", "elevator", "monte-charges", "ascensore", "ascensor","winda","elevador");
AddRow("elevatorlockMIN", "elev.", "m.charges", "asc.", "asc.","winda","elev.");
AddRow("overbike", "overbike", "overbike", "overbike", "overbike","overbike","overbike");
AddRow("overboard", "overboard", "overboard", "overboard", "overboard","overboard","overboard");
AddRow("overwing", "overwing", "overwing", "overwing", "overwing","overwing","overwing");
AddRow("fenleren", "return to the past", "retour vers le passé", "ritorno al passato", "vuelta al pasado","powrót do przeszłości","regressar ao passado");
AddRow("fenlerenMIN", "rttp", "fenleren", "rttp", "rttp","rttp","rttp");
AddRow("reboot", "reboot", "reboot", "riavvio", "reinicio","reboot","reiniciar");
AddRow("web", "web browser", "navigateur web", "navigazione web", "navegador web","przeglądarka inter.","navegador web");
AddRow("webMIN", "web", "web", "web", "web","internet","web");
AddRow("scannerindiv", "indiv. scanner", "scanner indiv.", "scanner individ.", "escaneo indiv.","skaner indywidualny","scanner individual");
AddRow("scanners", "scanners", "scanners", "scanner", "escáner","skanery","scanners");
AddRow("OLDmonitor", "monitor", "moniteur", "monitor", "monitor","monitor","monitor");
AddRow("OLDmonitorsat", "sat. monitor", "moniteur sat.", "monitor sat.", "monitor sat.","monitor sat.","monitor sat.");
AddRow("OLDmonitorPowerGrid", "power grid", "réseau électrique", "rete elettrica", "red eléctrica","sieć elektryczna","rede elétrica");
AddRow("OLDmonitorPowerGridMIN", "power g.", "r.elec", "rete.el", "red el.","s.elekt.","red elet.");
AddRow("unixfsn", "boot service", "boot service", "boot service", "boot service","boot service","boot service");
AddRow("telephone", "phone", "téléphone", "telefono", "teléfono","telefon","telefone");
AddRow("transition", "link", "liaison", "transizione", "enlace","łącze","link");
AddRow("transporter", "transporter", "transporteur", "trasportatore", "transportador","transporter","transportador");
AddRow("seamap", "digital sea map", "carte de la mer numérique", "mappa del mare digitale", "mapa mar digital","mapa cyfrowego morza","mapa do mar digital");
AddRow("supersonar", "supersonar", "supersonar", "supersonar", "supersónar","supersonar","supersonar");
AddRow("OLDtranslationmap", "translation map", "carte translation", "mappa di translazione", "mapa translación","mapa tłumaczeń","mapa do teletransporte");
AddRow("OLDreplikafactory", "security map", "plan de sécurité", "mappa di sicurezza", "mapa de seguridad","mapa ochrony","mapa de segurança");
AddRow("replikafactorymap", "replika factory map", "carte d'usine replika", "mappa fabbrica replika", "mapa fábrica replika","mapa fabryki w replice","mapa da fábrica replika");
AddRow("replikafactoryplan", "replika factory plan", "plan d'usine replika", "piano fabbrica replika", "plano fabrica replica","plan fabryki w replice","plano da fábrica replika");
AddRow("chat", "chat", "tchat", "chat", "chat","chat","chat");
AddRow("voicelegend", "voices legend", "légende voix", "legenda vocale", "leyenda voces","legenda głosów","legenda vocal");
AddRow("visuelaelita", "virtual visual", "visuel virtuel", "visuale virtuale", "visión virtual","widok wirtualny","visão virtual");
AddRow("vbuildsim", "v.build sim.", "v.constr. sim.", "sim.constr.virt", "sim.constr.virt","w.konst. sym.","sim.constr.virt");
AddRow("vscanmultiagent", "m.a.scan", "m.a.scan", "m.a.scanner", "m.a. escáner","m.a.skan","m.a.scan");
AddRow("transferprotocols", "transfer protocols", "protocoles de transfert", "protocolli di trasferimento", "protocolos de transmisión","protokoły transferu","protocolos de transferência");
AddRow("virtualbuilder", "virtual builder", "constructeur virtuel", "costruttore virtuale ", "constructor virtual","wirtualny konstruktor","construtor virtual");
AddRow("virtualbuilderMIN", "v.builder", "v.constr", "costr.v", "constr.virt","w.konstruktor","cons.virt");
AddRow("virtualshell", "virtual shell", "enveloppe virtuelle", "involucro virtuale", "coraza virtual","wirtualna powłoka","shell virtual");
AddRow("virtualshellMIN", "v.shell", "enveloppe v.", "involucro.v", "coraza.v","w. powłoka","shell.v");
AddRow("waytowerinfo", "way tower infos", "infos tours de passage", "info delle torri con ripetitore", "info. torres de paso","info. wieży przejścia","informações das torres de passagem");
AddRow("skidenergyze", "energyze", "embarquement", "imbarco", "embarque","przenoszenie","embarque");
AddRow("OLDskidDocking", "skid docking", "arrimage skid", "ancora della skid", "anclaje skid","dokowanie skida","amarragem do skid");
AddRow("skiddockingfield", "docking field", "champ d'arrimage", "campo di attracco", "campo de amarre","pole dokujące","campo de amarragem");
AddRow("skidcontrol", "skidbladnir control", "contrôle skidbladnir", "controllo della skidbladnir", "control skidbladnir","kontrola skidbladnira","controle do skidbladnir");
AddRow("skidcontrolMIN", "skid control", "contrôle skid", "controllo della skid", "control skid","kontrola skida","controle do skid");
AddRow("navskidcontrol", "navskid", "navskid", "navskid", "navskid","navskid","navskid");
AddRow("xanac", "code corrupted", "code corrompu", "codice corrotto", "código corrupto","kod uszkodzony","código corrompido");
AddRow("emergentcode", "emergent code", "code emergent", "codice emergente", "código emergente","emergentny kod","código emergente");
AddRow("xanat", "xana-earth link", "lien terre-xana", "link Xana-terra", "vínculo xana-tierra","połączenie Xany z ziemią","ligação xana-terra");
AddRow("television", "television", "television", "televisione", "televisión","telewizja","televisão");
AddRow("horloge", "clock", "horloge", "orologio", "reloj","zegar","relógio");
AddRow("resolve", "dna repair", "correction adn", "correzione del DNA", "corrección ADN","korekta DNA","reparação de ADN");
AddRow("resolveearthcode", "EarthCode repair", "correction code terre", "correzione del Codice Terra", "corrección Código Tierra","naprawa Kodu Ziemia","reparação do Código Terra");
AddRow("resolvemix", "DNA mix status", "etat melange ADN", "stato di miscela del DNA", "estado mezcla ADN","status pomieszania DNA","condição da mistura de ADN");
AddRow("resolveskid", "skidbladnir modules repair", "reparation modules skid", "riparazione moduli skid", "reparación módulos skid","naprawa modułów skidbladnira","reparo dos módulos do skidbladnir");
AddRow("OLD_resolveAntenna", "antenna connected", "connexion antenne", "antenna collegata", "antena conectada","antena podłączona","antena conectada");
AddRow("gmapSlowdown", "network slowdown", "ralentissement réseau", "rete rallentata", "ralentizado de red","sieć spowolniona","desaceleração da rede");
AddRow("gmapFreeze", "network freeze", "blocage réseau", "rete bloccata", "bloqueo de red","sieć zatrzymana","congelamento da rede");
AddRow("pictureviewer", "picture viewer", "visionneuse d'images", "visualizzatore d'immagine", "visor de imágenes","przeglądarka obrazów","visualizador de imagens");
AddRow("matercodegen", "matercode generator", "générateur de matercode", "generatore del codice di materializzazione", "gen. códigos de materialización","generator kodów mater.","gerador de códigos de mater.");
AddRow("elementzoom", "element zoom", "zoom élément", "zoom elemento", "ampliación elemento","powiększenie elementu","ampliar elemento");
AddRow("holo", "holo", "holo", "holo", "holo","holo","holo");
AddRow("history", "history", "historique", "storico", "historial","historia","histórico");
AddRow("equipment", "equipment", "equipement", "equipaggiamento", "equipamiento","ekwipunek","equipamento");
AddRow("systemInfo", "system Info", "infos système", "info sistema", "info sistema","info. o sys.","info sistema");
AddRow("multiagent", "multiagent", "multiagent", "multiagente", "multiagente","multiagent","multiagente");
AddRow("mastercode", "master code", "code maître", "codice principale", "código maestro","kod główny","código mestre");
AddRow("kiwi", "kiwi search", "recherche kiwi", "ricerca kiwi", "búsqueda kiwi","wyszukiwanie kiwi","busca kiwi");
AddRow("kiwiMIN", "kiwi.s", "r.kiwi", "r.kiwi", "b. kiwi","wys.kiwi","b. kiwi");
// Second entry with the ID satcontrol. It still takes its own index in both lists, so both counts
// grow by one. GetRow never returns it, because the earlier satcontrol is found first; it can be
// reached only by indexing Rows directly.
AddRow("satcontrol", "sat. control", "contrôle sat.", "controllo sat.", "control sat.","kontrola satelitów","controlo do sat.");
AddRow("satweb", "sat. web", "web sat.", "web sat.", "web sat.","sieć satelitarna","web sat.");
AddRow("OLD_digitalSeaDeepLocator", "deep sea locator", "localisateur profond", "localizzatore profondo", "localizador profundo","lokalizator głębinowy","localizador profundo");
AddRow("OLD_vehicleAssembler", "vehicle assembler", "assembleur - vehicule", "assemblaggio - veicolo", "ensamblador - vehículo","konstruktor pojazdów","construtor de veículos");
AddRow("OLD_assemblerStructure", "structure assembler", "assembleur - structure", "assemblaggio- struttura", "ensamblador - estructura","konstruktor struktur","construtor de estruturas");
        }
        /// <summary>
        /// Appends one entry to both lists in the same call, which keeps rowIDs[i] equal to the ID
        /// of Rows[i]. No check is made for an ID already present, so adding an ID twice stores two
        /// entries, and GetRow then returns the earlier one. Calling this on Instance after
        /// construction changes the table seen by every caller.
        /// </summary>
        public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            // Both adds are plain appends to the end. After any sequence of AddRow calls the two
            // lists have equal counts and matching positions.
            rowIDs.Add(ID);
            // The Row receives the ID along with the six column strings, in the same order as this
            // method's parameters.
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }
        /// <summary>
        /// Looks up an entry by its exact ID. List Contains and IndexOf compare strings with
        /// default equality, which is ordinal and case-sensitive. GetRow("help") returns the row
        /// whose en column is help, while GetRow("Help") logs an error and returns null, so callers
        /// must check the result for null. Each call scans the ID list from the start twice, once
        /// for Contains and once for IndexOf.
        /// </summary>
        public Row GetRow(string in_RowString)
        {
            Row row = null;
            // Taken for any ID that was never added and for every ID after ClearRows. A null
            // argument also lands here, since the constructor adds no null ID.
            if (!rowIDs.Contains(in_RowString))
            {
                // Reports through Unity's error log instead of throwing. A bad ID shows up in the
                // console while the caller carries on with the null result.
                UnityEngine.Debug.LogError("\""+in_RowString+"\""+" is not a member of the \"Titles\" IDs enumeration.");
                return row;
            }
            // IndexOf gives the position of the first matching ID, and because AddRow keeps the
            // lists aligned, Rows holds that ID's Row at the same position. For example, anomaly
            // is the first ID added, so its index is 0 and Rows[0] is returned.
            row = Rows[rowIDs.IndexOf(in_RowString)];
            return row;
        }
        /// <summary>
        /// Empties both lists together so they stay aligned at zero entries. The constructor does
        /// not run again for the shared instance, so from then on every GetRow call logs an error
        /// and returns null until entries are added through AddRow.
        /// </summary>
        public void ClearRows()
        {
            rowIDs.Clear();
            Rows.Clear();
        }
        /// <summary>
        /// Keeps the single instance in a private nested class, so the instance field is set during
        /// NestedDB's own static initialization. The runtime performs that initialization once and
        /// guards it against concurrent first access.
        /// </summary>
        private sealed class NestedDB
        {
            /// <summary>
            /// readonly stops the reference from being replaced after initialization. The private
            /// Titles constructor can be called here because a nested type can use the private
            /// members of the type that encloses it.
            /// </summary>
            internal static readonly Titles instance = new Titles();
        }
     }
}
