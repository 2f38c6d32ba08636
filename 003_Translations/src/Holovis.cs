/*
 * Holds a fixed table of short names and longer descriptions, each in six languages, and hands out
 * one row per string ID. A single instance is built the first time Instance is read. The private
 * constructor calls AddRow once per entry, and AddRow appends the ID to the ID list and a Row to
 * the row list in the same call, so the two lists stay aligned index by index. GetRow finds an
 * ID's position in the ID list and returns the Row at that same position in the row list; when the
 * ID is absent it logs an error and returns null. ClearRows empties both lists together.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Translations
{
    /// <summary>
    /// Sealed and given only a private constructor, so the object reachable through Instance is the
    /// only Holovis that can exist; it derives from DB, but the storage and lookup members used on
    /// it in this file are declared in this class itself.
    /// </summary>
    public sealed class Holovis : DB
    {
        /// <summary>
        /// Row objects in insertion order. Position i here must describe the ID at position i in
        /// _rowIDs, because GetRow reads this list with an index taken from that one. The field is
        /// public, so an outside Add, Remove or Insert on this list alone shifts every later row
        /// against its ID.
        /// </summary>
        public List<Row> Rows = new List<Row>();
        /// <summary>
        /// IDs in the same order as Rows. Lookups compare IDs with the default string equality,
        /// which is exact and case sensitive: "tower" is found, "Tower" is not. An ID added twice
        /// stays in the list twice, and GetRow only ever uses its first position.
        /// </summary>
        public List<string> _rowIDs = new List<string>();

        #region Get/Set Methods
        /// <summary>
        /// The getter returns the very list stored in _rowIDs, not a copy, so changes made through
        /// it land in the table. The setter swaps in a new ID list without touching Rows, so any
        /// list assigned here has to hold the IDs for the existing Rows in the same order, or
        /// GetRow will hand back the wrong row or none.
        /// </summary>
        public List<string> rowIDs
        {
            get { return _rowIDs; }
            set { _rowIDs = value; }
        }
        #endregion

        /// <summary>
        /// Runs once, when the nested holder first builds the instance. Entries come in pairs: a
        /// short name under one key, then its description under the same key with DESCR appended.
        /// The order of the calls fixes each row's index. The 32 calls place "tower" at 0,
        /// "wayTower" at 2 and "dalrenorDESCR" at 31. Description texts keep \n escapes for line
        /// breaks inside a single entry.
        /// </summary>
        private Holovis()
        {
            //Put here the content of the Table
            //Syntax : AddRow("ID","EN","FR","IT","ES","PL","PT");
            AddRow("tower","tower","tour","torre","torre","wieża","torre");
            AddRow("towerDESCR","Towers are the most important calculators and databanks from a virtual world.\nWhen feed with enough energy and their inhibitors down, they can be activated to the profit of any entity.\n\nTowers can be accessed by lyoko humanoids, and some monsters. On the top, there are virtual interface for interacting.\n\nIts usage can be multiple, act on Earth via electricity, decypher complex programs, crack the DNA of a virtual creature and more. \n\nIf in the possession of the enemy, towers can generate no-virt zones.","Les tours sont les calculateurs et les banques de données les plus importantes d'un monde virtuel.\nLorsqu'elles sont alimentées par suffisamment d'énergie et que leurs inhibiteurs sont désactivés, elles peuvent être activées au profit de n'importe quelle entité.\n\nLes tours sont accessibles aux humanoides virtuels ainsi que certains monstres. Au sommet, une interface virtuelle leur permet d'interagir avec cette dernière.\n\nLeur usage peut être multiple: agir sur Terre via l'électricité, décrypter des programmes complexes, craquer l'ADN d'une créature virtuelle et plus encore.\n\nEn possession de l'ennemi, les tours peuvent générer des no-virt zones.","Le torri sono i calcolatori e le banche dati più importanti di un mondo virtuale.\nQuando sono inondate con energia sufficiente e i loro inibitori sono abbattuti, possono essere attivate a vantaggio di qualsiasi entità.\n\nLe entità virtuali possono entrare nelle torri, come i Guerrieri Lyoko e anche alcuni mostri. Al piano superiore c'è un'interfaccia virtuale con cui interagire.\n\nIl loro utilizzo può essere molteplice, come intervenire sulla Terra tramite l'elettricità, decifrare programmi complessi, craccare il DNA di una creatura virtuale e altro ancora. \n\nSe sono in possesso del nemico, le torri possono generare zone no-virt.","Las torres son las calculadoras y bancos de datos más importantes de un mundo virtual.\nCuando se alimentan con suficiente energía y se desactivan sus inhibidores, pueden ser activadas para el beneficio de cualquier entidad.\n\nLas torres pueden ser accedidas por entidades virtuales como Guerreros de Lyoko y algunos monstruos. En la parte superior hay una interfaz virtual para interactuar con ella.\n\nPueden tener muchos usos, actuar en la Tierra a través de la electricidad, descifrar programas complejos, crackear el ADN de una criatura virtual y más cosas.\n\nSi están en posesión del enemigo, las torres pueden generar zonas de no virtualización.","Wieże to najważniejsze obiekty obliczeniowe oraz bazy danych w świecie wirtualnym.\nKiedy dostarczy się\u00A0do nich wystarczającą\u00A0ilość\u00A0energii oraz dezaktywuje się ich inhibitory, mogą zostać\u00A0aktywowane, aby wykonywać\u00A0zadania dla wybranego użytkownika.\n\nDo wież dostęp mają\u00A0Wojownicy Lyoko, oraz niektóre potwory. Na górnym poziomie znajduje się interfejs wirtualny, z którym można wchodzić w interakcje.\n\nWieże można wykorzystać\u00A0w wielu zastosowaniach: działnia na ziemii z użyciem elektryczności, deszyfrowanie złożonych programów, łamanie DNA istot wirtualnych i wiele więcej.\n\nJeżeli wieża jest pod kontrolą\u00A0wroga, może generować\u00A0ona strefę\u00A0no-virt.","\"As torres são as calculadoras e bancos de dados mais importantes de um mundo virtual.\nQuando se alimentam com energia suficiente e os seus inibidores desligados, podem ser ativadas para o benefício de qualquer entidade.\n\nAs torres podem ser acedidas por Guerreiros de Lyoko, e alguns monstros. No topo, há uma interface virtual para interagir.\n\nA sua utilização pode ser múltipla, atuar na Terra através da electricidade, descodificar programas complexos, crackear o ADN de uma criatura virtual e muito mais. \n\nSe estiver na posse do inimigo, as torres podem gerar zonas de não-virtualização\"");
            AddRow("wayTower","way-tower","tour de passage","torre con ripetitore","torre de paso","wieża przejścia","torre de passagem");
            AddRow("wayTowerDESCR","Towers located at the extremities of the sectors. (generally the 1st and the 10th).\nThey contain a pathway for life forms to access other sectors.\nThey also sometimes contain specific data that is not accessible in regular towers.","Tours situées aux extremités des territoires (généralement la 1ere et la 10eme).\nElles contiennent un passage qui permet aux formes de vies virtuelles d'accéder aux autres territoires.\nElles contiennent aussi parfois des données spécifiques qui ne sont pas accessibles dans des tours normales.","Le torri che si trovano all'estremità dei territori (generalmente la prima e la decima).\nAccolgono un passaggio che consente alle forme di vita di accedere agli altri settori.\nSpesso contengono anche dei dati specifici che non sono accessibili nelle torri regolari.","Torres situadas en los extremos de los sectores (generalmente la 1 y la 10).\nContienen un camino para que las formas de vida accedan a otros sectores.\nTambién permiten a veces obtener datos concretos que no son accesibles desde una torre normal.","Wieże zlokalizowane na brzegach sektora. (zazwyczaj wieże numer 1 oraz 10).\nZawierają one przejścia, umożliwiające żyjącym istotom dostęp do innych sektorów.\nCzasami zawierają również specyficzne dane, które nie są dostępne w zwykłych wieżach.","Torres localizadas nas extremidades dos sectores. (geralmente a 1ª e a 10ª).\nElas contêm um caminho para as formas de vida acederem a outros setores.\nPor vezes, também contêm dados específicos que não estão acessíveis nas torres normais.");
            AddRow("towerFOW","cyphered tower","tour chiffrée","torre criptata","torre encriptada","zaszyforwana wieża","Torre Encriptada");
            AddRow("towerFOWDESCR","Unless analyzed, automatically or not, the state of the tower (activation, hp...) is cyphered.\nUnanalyzed tower also hides any monster within its perimeter.\nA virtual entity (like a virtual humanoid) must reach the surroundings of the tower to analyze it. Otherwise you can use a towerscan program (Monoscan, Superscan...) to target the tower and analyze it manually.","A moins d'avoir été analysée (automatiquement ou non) l'état de la tour (activation, hp...) est chiffré.\nUne tour non analysée cache aussi les monstres alentours.\nUne entité virtuelle (comme un humanoide virtuel) doit atteindre les environs de la tour pour l'analyser. Sinon, vous pouvez utiliser un programme de scan de tour (Monoscan, Superscan...) pour l'analyser manuellement.","A meno che non siano analizzate, automaticamente o no, lo stato delle torri (attivazione, punti salute,...) sarà criptato.\nUn'entità virtuale (come un Guerriero Lyoko) dovrà avvicinarsi in prossimità della torre per analizzarla. In alternativa, puoi utilizzare un programma di analisi delle torri (Monoscanner, Superscanner...) per individuarle e analizzarle manualmente.","A no ser que las torres se analicen, ya sea automática o manualmente, el estado de una torre (activación, puntos de vida,...) está cifrado.\nUna entidad virtual (como un Guerrero de Lyoko) puede llegar a los alrededores de la torre para analizarla. Si no, puedes usar un programa de escáner de torres (Monoescáner, Superescáner,...) para analizarla manualmente.","Przed wykonaniem analizy, automatycznej bądź\u00A0ręcznej, stan wieży (aktywacja, punkty zdrowia...) jest zaszyfrowany.\nNieprzeanalizowane wieże dodatkowo ukrywają\u00A0obecność potworów w swojej okolicy.\nIstota wirtualna (np. Wojownik Lyoko) musi dotrzeć\u00A0w okolice wieży, aby ją\u00A0przeanalizować. Innym sposobem jest użycie programu skanującego wieże (Monoscan, Superscan...), wskazanie w nim pożądanej wieży i jej ręczna analiza.","A menos que seja analisado, automaticamente ou não, o estado da torre (ativação, hp...) é encriptado.\nUma torre não analisada também esconde qualquer monstro dentro do seu perímetro.\nUma entidade virtual (como um Guerreiro de Lyoko) tem de chegar perto da torre para a analisar. Caso contrário, pode usar um programa de scan de torres (Monoscan, Superscan...) para atingir uma torre e analisá-la manualmente.");
            AddRow("lyoko","lyoko","lyoko","lyoko","Lyoko","Lyoko","");
            AddRow("lyokoDESCR","Lyoko is a virtual world made up of 4 sectors, floating in the digital ocean of the web.\nThe environment is generated by the supercomputer and allows its users to interact with each other via objects in the virtual space. \nThe structure of this world supports autonomous virtual entities (humanoids, creatures...) and access to virtual computing power beyond the limits of the physical world.","Lyoko est un monde virtuel composé de 4 territoires, flottant dans l'océan numérique du web.\nL'environnement est généré par le supercalculateur et permet à ses utilisateurs d'interagir les uns avec les autres via des objets dans l'espace virtuel. \nLa structure de ce monde permet de supporter des entités virtuelles autonomes (humanoides, créatures...) et d'avoir accès à une puissance de calcul virtuelle supérieure aux limites du monde physique.","Lyoko è un mondo virtuale costituito da 4 settori, sospesi sopra l'oceano digitale del web.\nL'ambiente è generato dal supercomputer e permette ai suoi utenti di interagire tra loro attraverso degli oggetti nello spazio virtuale. \nLa struttura di questo mondo supporta entità virtuali autonome (umanoidi, creature...) e l'accesso alla potenza di calcolo virtuale oltre i limiti del mondo fisico.","Lyoko es un mundo virtual compuesto por 4 sectores, flotando en el océano digital de la web.\nEl entorno es generado por el superordenador y permite a sus usuarios interactuar entre sí a través del espacio virtual.\nLa estructura de este mundo soporta entidades virtuales autónomas (humanoides, criaturas...) y permite el acceso a poder de computación virtual más allá de los límites del mundo físico.","Lyoko to świat wirtualny, złożony z 4 sektorów, unoszący się w cyfrowym morzu sieci internetowej.\nWirtualne środowisko jest generowane przez superkomputer i pozwala użytkownikom na wzajemne wchodzenie w interakcje, używając obiektów w przestrzeni wirtualnej.\nStruktura tego świata wspiera autonomiczne istoty wirtualne (humanoidy, stworzenia...) oraz dostęp do wirtualnej mocy obliczeniowej wykraczającej poza limity fizycznego świata.","Lyoko é um mundo virtual composto por 4 setores, flutuando no oceano digital da web.\nO ambiente é gerado pelo supercomputador e permite aos seus utilizadores interagir uns com os outros através de objetos no espaço virtual. \nA estrutura deste mundo suporta entidades virtuais autónomas (humanóides, criaturas...) e o acesso ao poder computacional virtual para além dos limites do mundo físico.");
            AddRow("aelita","Aelita","Aelita","Aelita","Aelita","Aelita","Aelita");
            AddRow("aelitaDESCR","Aelita is a virtual humanoid, guardian of Lyoko.\nShe can interact with the data towers that dot the territories.","Aelita est une humanoide virtuelle, gardienne de Lyoko.\nElle peut intéragir avec les tours de données qui parsèment les territoires.","Aelita è un'umanoide virtuale, la guardiana di Lyoko.\nPuò interagire con le torri dati che punteggiano i territori.","Aelita es una humanoide virtual, guardiana de Lyoko.\nPuede interactuar con las torres de datos que están repartidas por los sectores.","Aelita to wirtualny humanoid, strażnik Lyoko.\nMoże wchodzić w interakcje z wieżami danych, które rozsiane są po całym terenie.","A Aelita é uma humanóide virtual, guardiã de Lyoko.\nEla pode interagir com as torres de dados que estão espalhadas pelos territórios.");
            AddRow("sector","sector","territoire","settore","sector","sektor","setor");
            AddRow("sectorDESCR","-","-","-","-","-","-");
            AddRow("forest","forest sector","territoire forêt","settore foresta","sector del bosque","sektor leśny","setor da floresta");
            AddRow("forestDESCR","-","-","-","-","-","-");
            AddRow("desert","desert sector","territoire désert","settore deserto","sector del desierto","sektor pustynny","setor do deserto");
            AddRow("desertDESCR","-","-","-","-","-","-");
            AddRow("mountain","mountain sector","territoire montagne","settore montagna","sector de las montañas","sektor górski","setor das montanhas");
            AddRow("mountainDESCR","-","-","-","-","-","-");
            AddRow("ice","ice sector","territoire banquise","settore ghiaccio","sector del hielo","sektor lodowy","setor do gelo");
            AddRow("iceDESCR","-","-","-","-","-","-");
            AddRow("fifthSector","fifth sector","cinquième territoire","quinto settore","sector 5","sektor piąty","setor cinco");
            AddRow("fifthSectorDESCR","-","-","-","-","-","-");
            AddRow("krabe","krabe","krabe","krab","cangrejo","krab","krab");
            AddRow("krabeDESCR","-","-","-","-","-","-");
            AddRow("kankrelat","kankrelat","kankrelat","kankrelat","cucaracha","karaluch","kankrelat");
            AddRow("kankrelatDESCR","Weak monsters that generally attacks in group","Monstres faibles qui attaquent généralement en groupe","Mostri deboli che attaccano generalmente in gruppo.","Débiles monstruos que atacan generalmente en grupo","Słabe potwory, które generalnie atakują w grupach","Monstros fracos que geralmente atacam em grupo");
            AddRow("block","block","block","block","bloque","blok","bloco");
            AddRow("blockDESCR","-","-","-","-","-","-");
            AddRow("hornet","hornet","frolion","hornet","avispón","szerszeń","vespa");
            AddRow("hornetDESCR","Flying monsters that generally attacks in group","Monstres volants qui attaquent généralement en groupe","Mostri volanti che attaccano generalmente in gruppo.","Monstruos voladores que atacan generalmente en grupo","Latające potwory, które generalnie atakują w grupach","Monstros voadores que geralmente atacam em grupo");
            AddRow("dalrenor","kawabata","kawabata","kawabata","Kawabata","kawabata","kawabata");
            AddRow("dalrenorDESCR","Dalrenor' is an extra-metaversal creature, capable of breaking both the game modes and the 4th wall.\nIt comes straight from the defunct project 'Lyoko Conquerors' of the creator of IFSCL.\nLittle is known about his life and origin, Xana's minion turned good (more or less), emitting a blue light from his eye rather than a red one. He has a strong resent against purple color in general.\n\nSeeing that the project in which he was invented is lost in limbo, he invited himself many times through hidden rooms available throughout the game until cycle 4.0.X.\nHe then disappeared, promising to share a tea with the player when they met again.\nIt is said that he searches through the game files for traces of the future of the story mode.\nNot without messing up everything in his path.","Dalrenor', de son petit nom, est une créature extra-metaverselle, capable de briser autant les modes de jeu que le 4ieme mur.\nTout droit venu du défunt projet 'Lyoko Conquerors' du créateur de l'IFSCL. \nOn sait peu de choses sur sa vie et ses origines, le monstre de Xana est devenu bon (plus ou moins), émettant une lumière bleue de son œil au lieu d'une lumière rouge. Il a également un fort ressentiment contre la couleur violette de manière générale.\n\nVoyant que le projet dans lequel il avait été inventé est perdu dans les limbes, il s'est invité à de nombreuses reprises par le biais de salles cachées disponibles à travers le jeu jusqu'au cycle 4.0.X.\nIl disparu par la suite, promettant de partager un thé avec le joueur quand ils se retrouveraient.\nOn raconte qu'il cherche à travers les fichiers du jeu des traces du futur du mode histoire.\nNon sans tout salir sur son passage.","Dalrenor' è una creatura extra-metaversale, in grado di rompere sia le modalità di gioco che la quarta parete.\nProviene direttamente dal progetto defunto 'Lyoko Conquerors' del creatore di IFSCL.\nPur conoscendo assai poco della sua vita e delle sue origini, si tratta di un seguace di Xana che è passato dalla parte del bene (più o meno) e dal suo occhio si irradia una luce blu piuttosto che una rossa. Nutre un forte risentimento nei confronti del colore viola in generale.\n\nDal momento che il progetto che gli aveva dato i natali si è perso in un limbo, si è invitato più volte nel gioco attraverso le stanze nascoste giocabili, disponibili fino al ciclo 4.0.X.\nPoi è scomparso, promettendo al giocatore di prendere il tè insieme al loro prossimo incontro.\nSi dice che vaghi tra i file di gioco alla ricerca di informazioni sul futuro della Modalità Storia.\nNon senza seminare il caos sul suo cammino.","Dalrenor', es una criatura extra-metaversal capaz de romper ambos modos de juego y la 4ª pared.\nViene directo del difunto proyecto \"Lyoko Conquerors\" del creador de la IFSCL.\nSe sabe poco sobre su vida y origen, un minion de X.A.N.A. que se ha pasado al lado del bien (más o menos), y emite una luz azul en lugar de roja por su ojo. Tiene un fuerte resentimiento contra el color morado en general.\n\nEn vista de que el proyecto para el que fue inventado se ha perdido en el limbo, se ha invitado a sí mismo en múltiples ocasiones a través de salas ocultas disponibles en el juego hasta el ciclo 4.0.X.\nDespués desapareció prometiendo compartir un té con el jugador cuando se volviesen a encontrar.\nSe dice que deambula por los archivos del juego, buscando rastros del futuro del Modo Historia.\nNo sin liarlo todo a su paso.","Dalrenor to stworzenie ekstra meta-wersalne, które może pojawiać się w obu trybach gry oraz także jest zdolne do burzenia tzw. czwartej ściany.\nPochodzi prosto z porzuconego projektu \"Lyoko Conquerors\", stworzonego przez autora IFSCL.\nNiewiele wiadomo o jego pochodzeniu i dotychczasowym życiu, stwór Xany przeszedł na dobrą (mniej więcej)\u00A0stronę, a z jego oka świeci światło w kolorze niebieskim, zamiast czerwonego. Ma też\u00A0silną\u00A0niechęć\u00A0do czegokolwiek w kolorze fioletowym.\n\nWidząc jak projekt z którego pochodzi, odchodził powoli w niepamięć, postanowił co i raz odwiedzać nas poprzez ukryte pokoje, dostępne w grze aż do wersji 4.0.X.\nPotem jednak zniknął, obiecując graczowi wspólną\u00A0herbatę, po tym jak znowu się spotkają.\nMówi się, że przeszukuje pliki gry w poszukiwaniu śladów kolejnych rozdziałów z trybu opowieści.\nPrzy okazji powoduje przy tym trochę błędów.","Dalrenor é uma criatura extra-metaversal, capaz de quebrar tanto os modos de jogo como a 4ª parede.\nVem diretamente do defunto projeto \"Lyoko Conquerors\", do criador do IFSCL.\nPouco se sabe sobre a sua vida e origem, o lacaio de XANA tornou-se bom (mais ou menos), emitindo uma luz azul do seu olho em vez de uma luz vermelha. Tem um forte ressentimento contra a cor roxa em geral.\n\nVendo que o projeto em que ele foi inventado se perdeu no limbo, ele convidou-se muitas vezes através de salas escondidas disponíveis ao longo do jogo até ao ciclo 4.0.X.\nDesapareceu então, prometendo partilhar um chá com o jogador quando se encontrassem de novo.\nDiz-se que ele procura nos ficheiros do jogo por vestígios do futuro do modo história.\nNão sem estragar tudo no seu caminho.");
        }

        //The instance of our Database, the private constructor is called with instance being null at first
        //Afterwards it will remain and you can call is with Holovis.Instance
        public static Holovis Instance //Singleton declaration
        {
              // Reading this property is what first touches NestedDB, and the runtime runs that
              // class's static initializer only once. Every read therefore returns the same
              // object, and the constructor's rows are added a single time.
              get { return NestedDB.instance; }
              //Setting (write) is not allowed since it is private
        }

        /// <summary>
        /// Keeping the static field in a nested class keeps construction apart from Holovis's own
        /// static members. The field's initializer runs at the latest on the first read of
        /// instance; because this class has no static constructor, the runtime may run it earlier.
        /// </summary>
        private class NestedDB //That's the way to ensure that only 1 DB is created at the start. (No real muli-thread support)
		{
            /// <summary>
            /// Created by the type initializer and never reassigned, since the field is readonly.
            /// The lists inside the object are still public and mutable, and nothing here locks
            /// them, so AddRow, ClearRows and GetRow calls made from several threads at once are
            /// not coordinated.
            /// </summary>
            internal static readonly Holovis instance = new Holovis();
		}


        //Adapted methods that work the same as their original counterparts (Cf DB.cs)

        public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            // Both lists grow by one in the same call, which keeps position i of the ID list
            // pointing at position i of Rows. No check for an existing ID is made: adding "tower"
            // a second time appends a second entry, but GetRow keeps returning the first one.
            rowIDs.Add(ID);
            // The Row is built from the ID and the six texts, in the same order as this method's
            // parameters.
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }

        public void ClearRows()
        {
            // Empties both lists in one call, so they stay equal in length at zero. The singleton
            // itself remains and its constructor does not run again. After this, every GetRow call
            // logs an error and returns null until AddRow refills the table.
            rowIDs.Clear();
            Rows.Clear();
        }


        //------------------------- Here are the newly added Holovis methods...-------------------------

        public Row GetRow(string in_RowString)
        {//to call it, just use the following syntax : Holovis.Instance.GetRow("rowID")


            // Callers must check the result for null before reading from it.
            Row rowItem = null; //Null row to return if rowID is not included in the database

            // Contains scans the ID list from the start, using exact, case-sensitive comparison.
            // An ID of "towerdescr" fails here even though "towerDESCR" exists. A null argument
            // also fails, unless a null ID was added.
            if (!rowIDs.Contains(in_RowString))
            {
                // The message goes to Unity's console through Debug.LogError and does not stop
                // execution. The quotes around the ID show exactly what was passed, including
                // stray spaces. For a null argument, the concatenation inserts nothing between the
                // quotes.
                Debug.LogError("\"" + in_RowString + "\" is not a member of the \"Holovis\" IDs enumeration.");
                return rowItem; //If an incorrect rowID is passed, will send a null row
            }

            // IndexOf makes a second scan and returns the first matching position; the Contains
            // check above ensures that position is at least 0. Example: "wayTowerDESCR" comes from
            // the fourth AddRow call, so IndexOf gives 3, and Rows[3] is the row built with that
            // ID. Both scans are linear in the number of rows, which is 32 as built by the
            // constructor.
            rowItem = Rows[rowIDs.IndexOf(in_RowString)]; //finds the rowID within database, and returns the row at the same position

            // Row is a reference type (the method starts from null), so this is the same Row
            // object held in Rows, not a copy.
            return rowItem;
        }
    }
}
