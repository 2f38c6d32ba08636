/*
 * Holds the help text for the terminal's commands as a fixed table in six languages. Each row
 * pairs a string ID with one text per language, in the order English, French, Italian, Spanish,
 * Polish and Portuguese. The private constructor fills the table with thirty-eight AddRow calls,
 * and the one instance is built by a nested holder class and reached through Instance. Callers
 * then pass an ID to GetRow, which finds the ID's position in rowIDs and returns the Row at the
 * same position in Rows, or logs an error and returns null. Rows and rowIDs are two parallel lists
 * that every member reads or writes.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Translations
{
    /// <summary>
    /// The class is sealed and its constructor is private, so the only object of this type is the
    /// one that NestedDB creates. Other code can still change that object's table, because Rows,
    /// _rowIDs, rowIDs, AddRow and ClearRows are all public. Nothing in the class checks that an ID
    /// is unique, that a text is non-null, or that the six texts of a row say the same thing. A
    /// text is stored exactly as it was passed in and handed back inside its Row.
    /// </summary>
    public sealed class Readme_Cmd : DB
    {
        /// <summary>
        /// Row objects in the order they were added. The entry at index i belongs to the ID at
        /// index i of rowIDs, and GetRow depends on that pairing. After construction the list holds
        /// 38 rows, with "carthage" at index 0 and "other" at index 37. The field is public and
        /// writable. Adding or removing entries here without doing the same in rowIDs makes lookups
        /// return the wrong row. It can also make GetRow throw ArgumentOutOfRangeException when an
        /// ID's index is not below Rows.Count.
        /// </summary>
        public System.Collections.Generic.List<Row> Rows = new List<Row>();
        /// <summary>
        /// Backing list for the rowIDs property. It holds the ID strings in the same order as Rows.
        /// The field is public too, so it can be used directly as well as through the property.
        /// Both names refer to the same list unless the property setter has replaced it. IDs are
        /// compared with the default string equality, which is ordinal and case-sensitive, so
        /// "buildSkid" and "buildskid" count as different IDs.
        /// </summary>
        public System.Collections.Generic.List<string> _rowIDs = new List<string>();
        /// <summary>
        /// Passes straight through to _rowIDs with no copying and no checks. AddRow, ClearRows and
        /// GetRow all use this property rather than the field, so whatever list the property holds
        /// is the one those three methods keep in step with Rows.
        /// </summary>
        public System.Collections.Generic.List<string> rowIDs {
            // Returns the live list itself, not a copy. A caller that adds or removes entries in
            // the returned list changes what GetRow can find, with no matching change in Rows.
            // After ClearRows this is an empty list.
            get { return _rowIDs; }
            // Replaces the ID list without touching Rows. The new list must hold the same IDs in
            // the same order as Rows. For example, assigning a list with "clock" at index 0 would
            // make GetRow("clock") return the "carthage" row, because the carthage Row sits at
            // Rows[0]. Assigning null makes the next AddRow, ClearRows or GetRow throw
            // NullReferenceException when it calls a method on the list.
            set { _rowIDs = value; }
        }

        /// <summary>
        /// Private, so the table is built only when NestedDB's static field is initialised. Field
        /// initialisers run before base() and before this body, so Rows and _rowIDs already exist
        /// when the first AddRow below runs. The calls below fix the order of the table. GetRow
        /// looks rows up by ID and does not depend on that order, but anything that walks rowIDs or
        /// Rows by index sees the rows in exactly this sequence.
        /// </summary>
        private Readme_Cmd() : base ()
        {
            // Each AddRow call takes the ID first, then six texts. Their positions, not their
            // content, decide the language: the second argument is stored as en, the third as fr,
            // then it, es, pl and pt. All seven parameters are strings, so a translation passed in
            // the wrong position still compiles and is returned under the wrong language. Each
            // text is joined with + into one string. Its first line is a heading, "\n" ends each
            // line, and "\n\n" leaves a blank line between groups of commands, here after the
            // carthage group and after transp.
            AddRow("carthage",                   
                "Fifth Sector\ncarthage or sector5 //display simple activity of the fifth sector core (pulses) - needs password/$\n" +
                "-/ carthage.core\n" +
                "-/ carthage.<cr>sensors</c>\n" +
                "-/ -/ sensors.key //automatically called with maze/$\n\n" +
                "transp\n" +
                "-/ transp.exe\n\n" +
                "tunnel\n" +
                "-/ tunnel.sectorName\n" +
                "-/ tunnel.exe\n" +
                "-/ tunnel.stop",
                
                "Cinquième territoire\ncarthage ou sector5 //affiche l’activité simplifiée du coeur du 5e territoire (pulsations) - nécessite mot de passe/$\n" +
                "-/ carthage.coeur\n" +
                "-/ carthage.<cr>capteurs</c>\n" +
                "-/ -/ capteurs.clef //appelée automatiquement lors de l'ouverture du labyrinthe/$\n\n" +
                "transp\n" +
                "-/ transp.exe\n\n" +
                "tunnel\n" +
                "-/ tunnel.sectorName\n" +
                "-/ tunnel.exe\n" +
                "-/ tunnel.stop",
                
                "Settore 5\ncarthage o sector5 //mostra una semplice attività del nucleo del settore 5 (pulsazioni) - richiede password/$\n" +
                "-/ carthage.core\n" +
                "-/ carthage.<cr>sensors</c>\n" +
                "-/ -/ sensors.key //visualizzato automaticamente con il labirinto/$\n\n" +
                "transp\n" +
                "-/ transp.exe\n\n" +
                "tunnel\n" +
                "-/ tunnel.nomeSettore\n" +
                "-/ tunnel.exe\n" +
                "-/ tunnel.stop",
                "Sector 5\nsector5 o carthage //mostrar actividad simple del sector 5 (pulsos) - necesita contraseña/$\n" +
                "-/ sector5.core\n" +
                "-/ sector5.<cr>sensors</c>\n" +
                "-/ -/ sensors.key //automáticamente activado por el laberinto/$\n\n" +
                "transp\n" +
                "-/ transp.exe\n\n" +
                "tunnel\n" +
                "-/ tunnel.nombreSector\n" +
                "-/ tunnel.exe\n" +
                "-/ tunnel.stop",
                "Sektor piąty\ncarthage lub sector5 //wyświetla podstawową aktywność rdzenia sektora piątego (pulsacje) - wymagane hasło/$\n" +
                "-/ carthage.core\n" +
                "-/ carthage.<cr>sensors</c>\n" +
                "-/ -/ sensors.key //wywołane automatycznie po wejściu do labiryntu/$\n\n" +
                "transp\n" +
                "-/ transp.exe\n\n" +
                "tunnel\n" +
                "-/ tunnel.nazwaSektora\n" +
                "-/ tunnel.exe\n" +
                "-/ tunnel.stop",
                "Setor 5\ncarthage ou sector5 //Exibir atividade simples do núcleo do quinto setor (batimentos) - precisa de senha/$\n" +
                "-/ carthage.core\n" +
                "-/ carthage.<cr>sensors</c>\n" +
                "-/ -/ sensors.key //Chamado automaticamente na abertura do labirinto/$\n\n" +
                "transp\n" +
                "-/ transp.exe\n\n" +
                "tunnel\n" +
                "-/ tunnel.nomeSetor\n" +
                "-/ tunnel.exe\n" +
                "-/ tunnel.stop"            
            );

            // The shortest of the three build rows: a heading, the bare command, and one
            // sub-command that takes a surface sector name. A line that starts with "-/ " is a
            // sub-command of the line above it, and a line that starts with "-/ -/ " (used in the
            // carthage and build rows) sits one level deeper. The number of prefixes therefore
            // carries the command's place in the tree. Editing a translation must keep the same
            // prefix count as the English for each line, or the texts stop matching each other's
            // layout.
            AddRow("buildcodes", 
                "Build (sectors codes)\n" +
                "buildcodes\n" +
                "-/ buildcodes.surfaceSectorName", 
                
                "Construction (codes des territoires)\n" +
                "buildcodes\n" +
                "-/ buildcodes.nomTerritoireDeSurface",
                
                "Costruzione (codici settori)\n" +
                "buildcodes\n" +
                "-/ buildcodes.superficieNomeSettore",
                
                "Construcción (códigos de los sectores)\n" +
                "buildCodes\n" +
                "-/ buildCodes.nombreSectorSuperficial",

                "Konstruowanie (kody sektorów)\n" +
                "buildcodes\n" +
                "-/ buildcodes.nazwaSektoraPowierzchniowego",

                "Construção (códigos dos setores)\n" +
                "buildcodes\n" +
                "-/ buildcodes.nomeSetor"
            );

            // The longest row. A note about a command follows it on the same line, opening with
            // "//" and closing with "/$". A line made only of a note, such as "//Last steps/$",
            // works as a sub-heading inside the text. These markers are characters inside string
            // literals, not C# comments, so they stay in the stored text, and this class passes
            // them on unchanged. Every translation gives the steps in the same order: build, the
            // per-build settings, build.maze, build.garageSkid, then simulate, compile and exe.
            // The range 300 to 600 and the ".0.0" value appear as digits in all six texts.
            AddRow("build", 
                "Build\n" +
                "build\n" +
                "-/ build.buildName //add the build in the virtual builder/$\n" +
                "-/ build.restore //load a backup of previously entered construction parameters and builds/$\n\n" +
                "//To configure a sector:/$\n" +
                "-/ -/ buildName.code.uniqueValue //displayed in lyoko codes window/$\n" +
                "-/ -/ buildName.bipolarcrd.uniqueValue.uniqueValue //displayed in lyoko codes window - .0.0 for 5th sector/$\n" +
                "-/ -/ buildName.towerroad.uniqueValue //displayed in lyokoCodes window - not needed for 5th sector/$\n" +
                "-/ -/ buildName.toweraccess.uniqueValue //displayed  in vmap.toweraccess window - not needed for 5th sector/$\n" +
                "-/ -/ buildName.sealevel.uniqueValue //between 300 & 600/$\n" +
                "-/ -/ buildName.allocate.uniqueValue //displayed in energystats/$\n\n" +
                "//To add the maze to 5th sector's build:/$\n" +
                "-/ build.maze\n\n" +
                "//To add the Garage Skid (after building 5th sector):/$\n" +
                "-/ build.garageSkid\n" +
                "-/ garageSkid.code.uniqueValue //can be found inside inventory books/$\n" +
                "-/ garageSkid.bipolarcrd.uniqueValue.uniqueValue //can be found inside inventory books/$\n" +
                "-/ garageSkid.allocate.uniqueValue //displayed in energystats/$\n\n" +
                "//Last steps/$\n" +
                "-/ build.simulate //to check all the values before compiling/$\n" +
                "-/ build.compile //to launch all the added builds/$\n" +
                "-/ build.exe",
                
                "Construction\n" +
                "build\n" +
                "-/ build.nomConstruction //ajoute la construction dans le constructeur virtuel/$\n" +
                "-/ build.restaurer //pour restaurer les paramètres de construction précédemment entrés/$\n\n" +
                "//Pour configurer un territoire:/$ \n" +
                "-/ nomConstruction.code.valeurUnique //affiché dans la fenêtre des codes de lyoko/$\n" +
                "-/ nomConstruction.bipolarcrd.valeurUnique.valeurUnique //affichées dans la fenêtre des codes de lyoko - .0.0 pour le 5e territoire/$\n" +
                "-/ nomConstruction.routetour.valeurUnique //affichée dans la fenêtre des codes de lyoko - not needed for 5th sector/$\n" +
                "-/ nomConstruction.accestour.valeurUnique //affichée dans la fenêtre vmap.accestour - not needed for 5th secto/$\n" +
                "-/ nomConstruction.niveaumer.valeurUnique //entre 300 & 600/$\n" +
                "-/ nomConstruction.allouer.valeurUnique //affichée dans la fenêtre stats d'énergie/$\n\n" +
                "//Pour rajouter le labyrinthe à la construction du 5e territoire:/$\n" +
                "-/ build.maze\n\n" +
                "//Pour rajouter le garageSkid (après la construction du 5e territoire):/$\n" +
                "-/ build.garageSkid\n" +
                "-/ garageSkid.code.valeurUnique //trouvable dans les livres de l'inventaire/$\n" +
                "-/ garageSkid.bipolarcrd.valeurUnique.valeurUnique //trouvable dans les livres de l'inventaire/$\n" +
                "-/ garageSkid.allocate.valeurUnique //affichée dans la fenêtre stats d'énergie/$\n\n" +
                "//Dernières étapes/$\n" +
                "-/ build.simulate //pour tester toutes les valeurs avant la compilation/$\n" +
                "-/ build.compile //pour lancer les constructions ajoutées/$\n" +
                "-/ build.exe",
                
                "Costruzione\n" +
                "build\n" +
                "-/ build.nomeCostruzione //aggiunge la costruzione nel costruttore virtuale/$\n" +
                "-/ build.restore //carica un backup dei parametri di costruzione e delle costruzioni precedentemente inserite/$\n\n" +
                "//Per configurare un settore:/$\n" +
                "-/ -/ nomeCostruzione.code.valoreUnico //può essere visualizzato nella finestra dei codici di Lyoko/$\n" +
                "-/ -/ nomeCostruzione.bipolarcrd.valoreUnico.valoreUnico //può essere visualizzato nella finestra dei codici di Lyoko - .0.0 per il settore 5/$\n" +
                "-/ -/ nomeCostruzione.towerroad.valoreUnico //può essere visualizzato nella finestra dei codici di Lyoko - non necessario per il settore 5/$\n" +
                "-/ -/ nomeCostruzione.toweraccess.valoreUnico //può essere visualizzato nella finestra vmap.toweraccess - non necessario per il settore 5/$\n" +
                "-/ -/ nomeCostruzione.sealevel.valoreUnico//compreso tra 300 & 600/$\n" +
                "-/ -/ nomeCostruzione.allocate.valoreUnico //può essere visualizzato nella finestra di stato dell'energia (energystats)/$\n\n" +
                "//Per aggiungere il labirinto alla costruzione del settore 5:/$\n" +
                "-/ build.maze\n\n" +
                "//Per aggiungere l'hangar della Skid al settore 5 (dopo aver ultimato la sua costruzione):/$\n" +
                "-/ build.garageSkid\n" +
                "-/ garageSkid.code.valoreUnico //può essere trovato nei libri all'interno dell'inventario/$\n" +
                "-/ garageSkid.bipolarcrd.valoreUnico.valoreUnico //può essere trovato nei libri all'interno dell'inventario/$\n" +
                "-/ garageSkid.allocate.valoreUnico //può essere visualizzato nella finestra di stato dell'energia (energystats)/$\n\n" +
                "//Ultimi procedimenti/$\n" +
                "-/ build.simulate //per controllare tutti i valori prima della compilazione/$\n" +
                "-/ build.compile //per avviare tutte le costruzioni aggiunte alla lista/$\n" +
                "-/ build.exe",

                "Construcción\n" +
                "build\n" +
                "-/ build.nombreConstrucción //añadir la construcción al constructor virtual/$\n" +
                "-/ build.restore //cargar un backup de los parámetros y construcciones previamente introducidos/$\n\n" +
                "//Para configurar un sector:/$\n" +
                "-/ -/ nombreConstrucción.code.valorÚnico //mostrado en la ventana de códigos de Lyoko/$\n" +
                "-/ -/ nombreConstrucción.bipolarcrd.valorÚnico.valorÚnico //mostrados en la ventana de Códigos de Lyoko - .0.0 para el Sector 5/$\n" +
                "-/ -/ nombreConstrucción.towerroad.valorÚnico //mostrado en la ventana de Códigos de Lyoko - innecesario para el Sector 5/$\n" +
                "-/ -/ nombreConstrucción.toweraccess.valorÚnico //mostrado en la ventana de vmap.toweraccess - innecesario para el Sector 5/$\n" +
                "-/ -/ nombreConstrucción.sealevel.valorÚnico //entre 300 & 600/$\n" +
                "-/ -/ nombreConstrucción.allocate.valorÚnico //mostrado en la ventana de estado de energía/$\n\n" +
                "//Para añadir el laberinto a la construcción del Sector 5:/$\n" +
                "-/ build.maze\n\n" +
                "//Para configurar el Skidbladnir y el Hangar:/$\n" +
                "-/ build.garageSkid\n" +
                "-/ garageSkid.code.valorÚnico //puede encontrarse en los libros del inventario/$\n" +
                "-/ garageSkid.bipolarcrd.valorÚnico //puede encontrarse en los libros del inventario/$\n" +
                "-/ garageSkid.allocate.valorÚnico //mostrado en la ventana de estado de energía/$\n\n" +
                "//Últimos pasos/$\n" +
                "-/ build.simulate //comprobar todos los valores antes de compilar/$\n" +
                "-/ build.compile //para ejecutar todas las construcciones añadidas/$\n" +
                "-/ build.exe",

                "Konstruowanie\n" +
                "build\n" +
                "-/ build.nazwaBudowy //dodaj budowę do wirtualnego konstruktora/$\n" +
                "-/ build.restore //załaduj kopię zapasową budowy i poprzednio wprowadzonych parametrów konstrukcji/$\n\n" +
                "//Aby skonfigurować sektor:/$\n" +
                "-/ -/ nazwaBudowy.code.unikatowaWartość //wyświetlane w oknie kodów lyoko/$\n" +
                "-/ -/ nazwaBudowy.bipolarcrd.unikatowaWartość.unikatowaWartość //wyświetlane w oknie kodów lyoko - .0.0 dla sektora 5./$\n" +
                "-/ -/ nazwaBudowy.towerroad.unikatowaWartość //wyświetlane w oknie kodów lyoko - nie potrzebne dla sektora 5./$\n" +
                "-/ -/ nazwaBudowy.toweraccess.unikatowaWartość //wyświetlane w oknie vmap.toweraccess - nie potrzebne dla sektora 5./$\n" +
                "-/ -/ nazwaBudowy.sealevel.unikatowaWartość //pomiędzy 300, a 600/$\n" +
                "-/ -/ nazwaBudowy.allocate.unikatowaWartość //wyświetlane w oknie statusu energii (energystats)/$\n\n" +
                "//Aby dodać labirynt do tworzonej Kartaginy:/$\n" +
                "-/ build.maze\n\n" +
                "//Aby dodać\u00A0Garaż Skida (po wybudowaniu sektora 5.):/$\n" +
                "-/ build.garageSkid\n" +
                "-/ garageSkid.code.unikatowaWartość //może zostać znalezione w książkach z ekwipunku/$\n" +
                "-/ garageSkid.bipolarcrd.unikatowaWartość.unikatowaWartość //może zostać znalezione w książkach z ekwipunku/$\n" +
                "-/ garageSkid.allocate.unikatowaWartość //wyświetlane w oknie statusu energii (energystats)/$\n\n" +
                "//Ostatnie kroki/$\n" +
                "-/ build.simulate //aby sprawdzić poprawność wszystkich wartości przed kompilacją/$\n" +
                "-/ build.compile //aby uruchomić wszystkie dodane budowy/$\n" +
                "-/ build.exe",

                "Build\n" +
                "build\n" +
                "-/ build.nomeConstrução //adicionar a construção no construtor virtual/$\n" +
                "-/ build.restore //carregar um backup de parâmetros de construção e compilações previamente inseridos/$\n\n" +
                "//para configurar um sector:/$\n" +
                "-/ -/ nomeConstrução.code.valorÚnico //exibido na janela dos códigos de lyoko/$\n" +
                "-/ -/ nomeConstrução.bipolarcrd.valorÚnico.valorÚnico //exibido na janela dos códigos de lyoko - .0.0 para o Setor 5/$\n" +
                "-/ -/ nomeConstrução.towerroad.valorÚnico //exibido na janela dos códigos de lyoko - não necessário para o Setor 5/$\n" +
                "-/ -/ nomeConstrução.toweraccess.valorÚnico //exibido na janela vmap.toweraccess - não necessário para o Setor 5/$\n" +
                "-/ -/ nomeConstrução.sealevel.valorÚnico //entre 300 & 600/$\n" +
                "-/ -/ nomeConstrução.allocate.valorÚnico //exibido na janela de status de energia/$\n\n" +
                "//Para criar o labirinto na criação do sector 5:/$\n" +
                "-/ build.maze\n\n" +
                "//para criar a Garagem do Skid (após construir o Setor 5):/$\n" +
                "-/ build.garageSkid\n" +
                "-/ garageSkid.code.valorÚnico //o código poderá ser encontrado nos livros do inventário/$\n" +
                "-/ garageSkid.bipolarcrd.valorÚnico //o código poderá ser encontrado nos livros do inventário/$\n" +
                "-/ garageSkid.allocate.valorÚnico //mostrado na janela de status de energia/$\n\n" +
                "//Últimos passos/$\n" +
                "-/ build.simulate //para verificar todos os valores antes de compilar/$\n" +
                "-/ build.compile //para executar todas as construções adicionadas/$\n" +
                "-/ build.exe"
            );

            // Skid construction: the skid's code, coordinates and energy allocation, the module
            // order, and how to add navskids. The navskid colour letters p, y, r and s stay the
            // same in every language while the colour names around them are translated, because
            // the letter is part of the command the text shows. The final note runs over two
            // lines: it opens with "//" before a "\n" and closes with "/$" on the next line. A
            // note can therefore contain line breaks, and a translation has to keep both markers
            // around the whole span.
            AddRow("buildSkid", 
                "Build (skid)\n" +
                "build\n" +
                "-/ build.skid\n" +
                "-/ skid.code.uniqueValue //can be found inside inventory books/$\n" +
                "-/ skid.bipolarcrd.uniqueValue.uniqueValue //can be found inside inventory books/$\n" +
                "-/ skid.allocate.uniqueValue //displayed in energystats/$\n" +
                "//Skid modules needs to be added in the right order/$\n" +
                "-/ skid.order.moduleName //can be found inside inventory books/$\n\n" +
                "//To add navskids to Skidbladnir construction:/$\n" +
                "-/ build.navskidx //replace the letter x with the one from the navskid color (p=purple, y=yellow, r=red, s=silver)/$\n" +
                "-/ navskidx.code.uniqueValue //can be found inside inventory books/$\n\n" +
                "//The skid needs to be finalized quickly after its construction.\n" +
                "Check energy redistribution with transmit commands./$",
                
                "Construction (skid)\n" +
                "build\n" +
                "-/ build.skid\n" +
                "-/ skid.code.valeurUnique //trouvable dans les livres de l'inventaire/$\n" +
                "-/ skid.bipolarcrd.valeurUnique.valeurUnique //trouvable dans les livres de l'inventaire/$\n" +
                "-/ skid.allocate.valeurUnique //affichée dans la fenêtre stats d'énergie/$\n" +
                "//Les modules du skid doivent être rentrés, dans le bon ordre/$\n" +
                "-/ skid.ordre.nomModule //trouvables dans les livres de l'inventaire/$\n\n" +
                "//Pour rajouter les navskids à la construction du Skid:/$\n" +
                "-/ build.navskidx //remplacer la lettre x par celle de la couleur du navskid (p=purple,y=yellow,r=red,s=silver)/$\n" +
                "-/ navskidx.code.valeurUnique //trouvable dans les livres de l'inventaire/$\n\n" +
                "//le skid nécessite d'être finalisé rapidement après sa construction.\nRéférez vous aux commandes de redistribution d'énergie avec la commande transmit./$",
                
                "Costruzione (skid) \n" +
                "build\n" +
                "-/ build.skid\n" +
                "-/ skid.code.ValoreUnico //può essere trovato nei libri all'interno dell'inventario/$\n" +
                "-/ skid.bipolarcrd.ValoreUnico.ValoreUnico //può essere trovato nei libri all'interno dell'inventario/$\n" +
                "-/ skid.allocate.ValoreUnico //può essere visualizzato nella finestra di stato dell'energia (energystats)/$\n" +
                "//I moduli della Skid devono essere aggiunti nell'ordine corretto/$\n" +
                "-/ skid.order.NomeModulo //può essere trovato nei libri all'interno dell'inventario/$\n\n" +
                "//Per aggiungere le Navskid alla costruzione della Skidbladnir:/$\n" +
                "-/ build.navskidx //sostituisci la lettera 'x' con l'iniziale di quella del colore della Navskid desiderata (p=viola, y=giallo, r=rosso, s=argento)/$\n" +
                "-/ navskidx.code.ValoreUnico //può essere trovato nei libri all'interno dell'inventario/$\n\n" +
                "//La Skid deve essere ultimata rapidamente dopo la sua costruzione.\nControlla la ridistribuzione di energia con i comandi di trasmissione (transmit)./$",
                
                "Construcción (Skid)\n" +
                "build\n" +
                "-/ build.skid\n" +
                "-/ skid.code.valorÚnico //puede encontrarse en los libros del inventario/$\n" +
                "-/ skid.bipolarcrd.valorÚnico.valorÚnico //puede encontrarse en los libros del inventario/$\n" +
                "-/ skid.allocate.valorÚnico //mostrado en la ventana de estado de energía/$\n" +
                "//Múltiples comandos de construcción han de ser introducidos en el orden correcto/$\n" +
                "-/ skid.order.nombreMódulo //puede encontrarse en los libros del inventario/$\n\n" +
                "//Para añadir los NavSkids a la construcción del Skidbladnir:/$\n" +
                "-/ build.navskidx //sustituir la letra x con la del color del Navskid (p=purple-morado, y=yellow-amarillo, r=red-rojo, s=silver-plata)/$\n" +
                "-/ navskidx.code.valorÚnico //puede encontrarse en los libros del inventario/$\n\n" +
                "//El Skid ha de ser terminado en poco tiempo tras su construcción\nComprobar la redistribución de la energía con los comandos de transmisión (\"transmit\")/$",

                "Konstruowanie (skid)\n" +
                "build\n" +
                "-/ build.skid\n" +
                "-/ skid.code.unikatowaWartość //może zostać znalezione w książkach z ekwipunku/$\n" +
                "-/ skid.bipolarcrd.unikatowaWartość.unikatowaWartość //może zostać znalezione w książkach z ekwipunku/$\n" +
                "-/ skid.allocate.unikatowaWartość //wyświetlane w oknie statusu energii (energystats)/$\n" +
                "//Wymagane jest wprowadzenie wielu komend konstrukcji, w odpowiedniej kolejności/$\n" +
                "-/ skid.order.nazwaModułu //może zostać znalezione w książkach z ekwipunku/$\n\n" +
                "//Aby dodać Navskidy do konstrukcji Skidbladnira:/$\n" +
                "-/ build.navskidx //zastąp literę x jednym z kolorów navskida (p=fioletowy, y=żółty, r=czerwony, s=srebrny)/$\n" +
                "-/ navskidx.code.unikatowaWartość //może zostać znalezione w książkach z ekwipunku/$\n\n" +
                "//Skid musi zostać szybko sfinalizowany po jego konstrukcji.\nSprawdź redystrybucję energii za pomocą komend transm./$",

                "Build (skid)\n" +
                "build\n" +
                "-/ build.skid\n" +
                "-/ skid.code.valorÚnico //podes encontrar o código nos livros do inventário/$\n" +
                "-/ skid.bipolarcrd.valorÚnico.valorÚnico //podes encontrar o código nos livros do inventário/$\n" +
                "-/ skid.allocate.valorÚnico //mostrado na janela de status de energia/$\n" +
                "//Os módulos do Skid precisam ser adicionados na ordem correta/$\n" +
                "-/ skid.order.nomeMódulo //podes encontrar o código nos livros do inventário/$\n\n" +
                "//Para adicionar os NavSkids à construção do Skidbladnir:/$\n" +
                "-/ build.navskidx //substitua a letra x pela cor do Navskid (p = purple-roxo, y = yellow-amarelo, r = red-vermelho, s = silver-prata)/$\n" +
                "-/ navskidx.código.valorÚnico //podes encontrar o código nos livros do inventário/$\n\n" +
                "//O Skid deve ser finalizado rapidamente após sua construção\nVerifica a redistribuição da energia com os comandos de transmissão./$"
            );

            // CD and floppy disc commands. "cd //or/$ cederom" shows that a note can also sit in
            // the middle of a line between two command names, not only at the end. Each language
            // translates the word between the markers ("ou", "o", "lub") but keeps both command
            // names. cd.syncfrom.programName is the only entry here with three dot-separated
            // parts. The fd group has no insert line; it lists eject and exe only.
            AddRow("cd-fd", 
                "CD and Floppy Disc players\n" +
                "//use a cd from your inventory by clicking on the cd tray of the interface you're using/$\n" +
                "cd //or/$ cederom\n" +
                "-/ cd.insert\n" +
                "-/ cd.eject\n" +
                "-/ cd.exe //relaunch the program currently loaded/$\n\n" + 
                "-/ cd.syncfrom.programName //to sync the data of the program with cd/$\n\n" +
                "fd //or/$ floppydisc\n" +
                "-/ fd.eject\n" +
                "-/ fd.exe //relaunch the program currently loaded/$",
                
                "CD et Disquettes (Lecteurs)\n" +
                "//utilisez un cd de votre inventaire en cliquant sur le lecteur de cd de l'interface que vous utilisez/$\n" +
                "cd //ou/$ cederom\n" +
                "-/ cd.insert\n" +
                "-/ cd.eject\n" +
                "-/ cd.exe //relance le programme chargé/$\n\n" +
                "-/ cd.syncfrom.nomProgramme //pour synchroniser les données du programme avec cd/$\n\n" +
                "fd //ou/$ disquette\n" +
                "-/ fd.eject\n" +
                "-/ fd.exe //relance le programme chargé/$",
                
                "Lettore CD e dischi\n" +
                "//utilizza un cd dal tuo inventario cliccando nell'alloggio del cd dell'interfaccia che stai usando/$\n" +
                "cd //o/$ cederom\n" +
                "-/ cd.insert\n" +
                "-/ cd.eject\n" +
                "-/ cd.exe //rilancia il programma attualmente caricato/$\n\n" +
                "-/ cd.syncfrom.nomeProgramma //per sincronizzare i dati del programma con il cd/$\n\n" +
                "fd //o/$ floppydisc\n" +
                "-/ fd.eject\n" +
                "-/ fd.exe //rilancia il programma attualmente caricato/$",
                
                "CD y disquete (lectores)\n" +
                "//Usa un CD de tu inventario haciendo clic en la bandeja de cd de la interfaz que estés usando/$\n" +
                "cd //o/$ cederom\n" +
                "-/ cd.insert\n" +
                "-/ cd.eject\n" +
                "-/ cd.exe //relanzar el programa actualmente cargado/$\n\n" +
                "-/ cd.syncfrom.nombrePrograma //para sincronizar los datos del programa con el cd/$\n\n" +
                "fd //o/$ floppydisc\n" +
                "-/ fd.eject\n" +
                "-/ fd.exe //volver a ejecutar el programa cargado/$",

                "Odtwarzanie CD oraz Dyskietek\n" +
                "//użyj płyty CD ze swojego ekwipunku, klikając na napęd dysków interfejsu, którego używasz/$\n" +
                "cd //lub/$ cederom\n" +
                "-/ cd.insert\n" +
                "-/ cd.eject\n" +
                "-/ cd.exe //przeładuj aktualnie załadowany program/$\n\n" +
                "-/cd.syncfrom.nazwaProgramu //synchronizuje dane programu z płytą CD/$\n\n" +
                "fd //lub/$ floppydisc\n" +
                "-/ fd.eject\n" +
                "-/ fd.exe //przeładuj aktualnie załadowany program/$",

                "Tocadores de CD ou Disquete\n" +
                "//usa um cd do teu inventário ao clicar na bandeja de cd do interface que estás a usar/$\n" +
                "cd //ou/$ cederom\n" +
                "-/ cd.insert\n" +
                "-/ cd.eject\n" +
                "-/ cd.exe //reinicia o programa atualmente carregado/$\n\n" +
                "-/ cd.syncfrom.nomePrograma //para sincronizar os dados do programa com o cd/$\n\n" +
                "fd //ou/$ floppydisc\n" +
                "-/ fd.eject\n" +
                "-/ fd.exe //reinicia o programa atualmente carregado/$"
            );

            // Written as a single-line call because each text is only a heading and the bare
            // command. The English and Portuguese texts are identical, and the other four
            // translate only the heading. Even a row this short needs all six texts, since AddRow
            // has no optional parameters and no overload with fewer languages.
            AddRow("clock", "Clock\nclock", "Horloge\nclock", "Orologio\nclock", "Reloj\nclock", "Zegar\nclock", "Clock\nclock");

            // Cloning commands. clone.to.destinationName takes the destination as a third
            // dot-separated part, while clone.lwName takes the warrior name as the second part.
            // The note on clone.evirt points the reader to the transfer protocol settings that the
            // "transferProtocols" row describes. The two rows are independent entries, so changing
            // the wording of one does not update the other. The French text writes the analysis
            // sub-command as "clone.analyse" while the others write "clone.analyze". Each spelling
            // is stored as given.
            AddRow("clone", 
                "Cloning (lyokowarrior)\n" +
                "clone\n" +                
                "-/ clone.lwName //sets the LW/$\n" +
                "-/ clone.to.destinationName\n" +
                "-/ clone.evirt //transfer protocols configuration required/$\n" +
                "-/ clone.analyze //move to the nearest schyphozoa / guardian or it’s model/$\n" +
                "-/ clone.stop\n" +
                "-/ clone.demater",
                
                "Clonage (lyokoguerrier)\n" +
                "clone\n" +
                "-/ clone.nomLG //définir le LG/$\n" +
                "-/ clone.to.nomDestination\n" +
                "-/ clone.evirt //configuration des protocoles de transfert nécessaire/$\n" +
                "-/ clone.analyse //déplace vers la méduse, le gardien le plus proche, ou son modèle/$\n" +
                "-/ clone.stop\n" +
                "-/ clone.demater",
                
                "Clonazione (guerrieri lyoko)\n" +
                "clone\n" +
                "-/ clone.nomeGL //imposta il GL/$\n" +
                "-/ clone.to.nomeDestinazione\n" +
                "-/ clone.evirt //richiesta configurazione dei protocolli di trasferimento/$\n" +
                "-/ clone.analyze //direzione: Scyphozoa più vicino o il Guardiano o il suo modello/$\n" +
                "-/ clone.stop\n" +
                "-/ clone.demater",
                
                "Clonación (Guerreros de Lyoko)\n" +
                "clone\n" +
                "-/ clone.nombreGL //establecer el Guerrero de Lyoko/$\n" +
                "-/ clone.to.nombreDestino\n" +
                "-/ clone.evirt //requiere configuración de los protocolos de transmisión/$\n" +
                "-/ clone.analyze //moverse a la Scyphozoa o Guardián más cercanos o a su modelo/$\n" +
                "-/ clone.stop\n" +
                "-/ clone.demater",

                "Klonowanie (lyokowarrior)\n" +
                "clone\n" +
                "-/ clone.imięWL //wybiera Wojownika Lyoko/$\n" +
                "-/ clone.to.nazwaCelu\n" +
                "-/ clone.evirt //wymagana konfiguracja protokołów transferu/$\n" +
                "-/ clone.analyze //przenosi do najbliższej scyfozoi / strażnika lub jego modelu/$\n" +
                "-/ clone.stop\n" +
                "-/ clone.demater",

                "Cloning (lyokowarrior)\n" +
                "clone\n" +
                "-/ clone.nomeGL //Define o GL/$\n" +
                "-/ clone.to.nomeDestino\n" +
                "-/ clone.evirt //necessário configurar os protocolos de transferência/$\n" +
                "-/ clone.analyze //mover para o schyphozoa / guardião ou o seu modelo/$\n" +
                "-/ clone.stop\n" +
                "-/ clone.demater"
            );

            // Transfer protocol modes. The notes chain three command names with hyphens, as in
            // "etransf-escan-evirt", to show a sequence rather than a single command. The Spanish
            // text is one literal with embedded "\n" instead of a + chain. Both ways give one
            // string of the same form; the choice only changes how the source reads. The Spanish
            // text writes the second mode as "transfptc.mode.terrestre", matching the French,
            // while the others write "terrestrial".
            AddRow("transferProtocols", 
                "Transfer Protocols (mode)\n" +
                "transfptc\n" +
                "-/ transfptc.mode.virtual //etransf-escan-evirt for a virtual entity/$\n" +
                "-/ transfptc.mode.terrestrial //transf-scan-virt an entity from the scanners/$",

                "Protocole de transfert (mode)\n" +
                "transfptc\n" +
                "-/ transfptc.mode.virtuel //etransf-escan-evirt une entité virtuelle/$\n" +
                "-/ transfptc.mode.terrestre //transf-scan-virt une entité depuis les scanners/$",

                "Protocolli di Trasferimento (permesso)\n" +
                "transfptc\n" +
                "-/ transfptc.mode.virtual //etransf-escan-evirt per un'entità virtuale/$\n" +
                "-/ transfptc.mode.terrestrial //transf-scan-virt un'entità dagli scanner/$",

                "Protocolos de transmisión (modo)\ntransfptc\n-/ transfptc.mode.virtual //etransf-escan-evirt para una entidad virtual/$\n-/ transfptc.mode.terrestre //transf-scan-virt para una entidad desde los escáneres/$",

                "Protokoły Transferu (tryb)\n" +
                "transfptc\n" +
                "-/ transfptc.mode.virtual //etransf-escan-evirt dla obiektów wirtualnych/$\n" +
                "-/ transfptc.mode.terrestrial //transf-scan-virt dla obiektów w skanerach/$",

                "Protocolos de Transferência (modo)\n" +
                "transfptc\n" +
                "-/ transfptc.mode.virtual //etransf-escan-evirt para uma entidade virtual/$\n" +
                "-/ transfptc.mode.terrestrial //transf-scan-virt uma entidade dos scanners/$"
            );

            // Password-breaking commands: boost and unboost raise and lower calculation power, a
            // target name breaks that target's protection, and rmap targets the factory door
            // password window. The last word of crypto.rmap is the same as the "rmap" row's ID
            // further down, but the two are separate entries with no link between them here. The
            // Spanish and Polish headings translate the tool's name, while the other four keep
            // "Cryptosmasher".
            AddRow("crypto", 
                "Cryptosmasher\n" +
                "crypto\n" +
                "-/ crypto.boost //increase calculation power/$\n" +
                "-/ crypto.unboost //decrease calculation power/$\n" +
                "-/ crypto.cryptoTargetName //break target protection/$\n" +
                "-/ crypto.rmap //break foreign factory door window password/$", 
                
                "Cryptosmasher\n" +
                "crypto\n" +
                "-/ crypto.boost //augmente la puissance de calcul/$\n" +
                "-/ crypto.unboost //décroit la puissance de calcul/$\n" +
                "-/ crypto.nomCibleCrypto //casse la protection ciblée/$\n" +
                "-/ crypto.rmap //casse le mot de passe de la porte d'usine d'un replika/$",
                
                "Cryptosmasher\n" +
                "crypto\n" +
                "-/ crypto.boost //incrementa la potenza di calcolo/$\n" +
                "-/ crypto.unboost //diminuisce la potenza di calcolo/$\n" +
                "-/ crypto.nomeObiettivoCrypto //disabilita la protezione del bersaglio/$\n" +
                "-/ crypto.rmap //disabilita la finestra d'inserimento della password della porta del laboratorio straniero/$",

                "Desencriptador de contraseñas\n" +
                "crypto\n" +
                "-/ crypto.boost //aumenta el poder de cálculo/$\n" +
                "-/ crypto.unboost //reduce el poder de cálculo/$\n" +
                "-/ crypto.nombreObjetivoCrypto //romper la protección del objetivo/$\n" +
                "-/ crypto.rmap //crackear la contraseña de la ventana de fábrica extranjera/$",
                
                "Deszyfrowanie\n" +
                "crypto\n" +
                "-/ crypto.boost //zwiększa moc obliczeniową/$\n" +
                "-/ crypto.unboost //zmniejsza moc obliczeniową/$\n" +
                "-/ crypto.nazwaCeluDeszyfrowania //łamie zabezpieczenia podanego celu/$\n" +
                "-/ crypto.rmap //łamie hasło w oknie drzwi obcej fabryki/$",

                "Cryptosmasher\n" +
                "crypto\n" +
                "-/ crypto.boost //aumenta o poder de cálculo/$\n" +
                "-/ crypto.unboost //diminui o poder de cálculo/$\n" +
                "-/ crypto.cryptoNomeAlvo //quebra a proteção de um alvo/$\n" +
                "-/ crypto.rmap //quebra a senha da janela da fábrica estrangeira/$"
                );

            // The whole command block of every translation is wrapped in a "<cg>" tag that opens
            // before "cam" on the heading's next line and closes with "</c>" after the last
            // sub-command. The tag therefore spans several lines of the string, and both ends must
            // stay in place when a line is added or removed inside it. The carthage and
            // transf-link rows use "<cr>" with the same "</c>" closing tag, around single words.
            // This class stores all such tags as ordinary characters.
            AddRow("cam", 
                "Factory cameras\n" +
                "<cg>cam\n" +
                "-/ cam.numCam\n" +
                "-/ cam.zoom\n" +
                "-/ cam.dezoom</c>",
                
                "Cameras de l'usine\n" +
                "<cg>cam\n" +
                "-/ cam.numCam\n" +
                "-/ cam.zoom\n" +
                "-/ cam.dezoom</c>",
                
                "Videocamere della fabbrica\n" +
                "<cg>cam\n" +
                "-/ cam.numCam\n" +
                "-/ cam.zoom\n" +
                "-/ cam.dezoom</c>",
                
                "Cámaras de la fábrica\n" +
                "<cg>cam\n" +
                "-/ cam.numeroCámara\n" +
                "-/ cam.zoom\n" +
                "-/ cam.dezoom</c>",
                
                "Kamery w fabryce\n" +
                "<cg>cam\n" +
                "-/ cam.numCam\n" +
                "-/ cam.zoom\n" +
                "-/ cam.dezoom</c>",
                
                "Câmeras da fábrica\n" +
                "<cg>cam\n" +
                "-/ cam.numCam\n" +
                "-/ cam.zoom\n" +
                "-/ cam.dezoom</c>"
            );

            // Supercomputer status commands: cooldown on and off take a third dot-separated part,
            // and circuits has its own calibrate sub-command. The only note explains when
            // calibrate is needed, after the quantum circuits have been rearranged. The command
            // words are identical in all six languages, and only the heading and that note are
            // translated.
            AddRow("scstat", 
                "Supercomputer status\n" +
                "scstat\n" +
                "-/ scstat.cooldown.off\n" +
                "-/ scstat.cooldown.on\n" +
                "-/ scstat.circuits\n" +
                "-/ scstat.circuits.calibrate //when quantum circuits have been rearranged/$",
                
                "Status du supercalculateur\n" +
                "scstat\n" +
                "-/ scstat.cooldown.off\n" +
                "-/ scstat.cooldown.on\n" +
                "-/ scstat.circuits\n" +
                "-/ scstat.circuits.calibrate //lorsque les circuits ont été réarrangés/$",
                
                "Stato del Supercomputer \n" +
                "scstat\n" +
                "-/ scstat.cooldown.off\n" +
                "-/ scstat.cooldown.on\n" +
                "-/ scstat.circuits\n" +
                "-/ scstat.circuits.calibrate //dopo aver riorganizzato i circuiti quantici/$",
                
                "Estado del superordenador\n" +
                "scstat\n" +
                "-/ scstat.cooldown.off\n" +
                "-/ scstat.cooldown.on\n" +
                "-/ scstat.circuits\n" +
                "-/ scstat.circuits.calibrate //cuando los circuitos cuánticos han sido reubicados/$",

                "Status Superkomputera\n" +
                "scstat\n" +
                "-/ scstat.cooldown.off\n" +
                "-/ scstat.cooldown.on\n" +
                "-/ scstat.circuits\n" +
                "-/ scstat.circuits.calibrate //kiedy układy kwantowe zmieniły miejsce/$",

                "Status do supercomputador\n" +
                "scstat\n" +
                "-/ scstat.cooldown.off\n" +
                "-/ scstat.cooldown.on\n" +
                "-/ scstat.circuits\n" +
                "-/ scstat.circuits.calibrate //quando circuitos quânticos tiverem sido reordenados/$"
            );

            // The ID here is "mceditor" while the command in the text is "mcode". Lookups must use
            // the ID, not the command word. The first two notes state that the tool is not
            // available on the supercomputer and that a double click lets the keyboard drive the
            // window. The English text's last line refers the reader to the "cd-fd" row by a title
            // written inside the text. That reference is plain text, so renaming the other row's
            // heading does not update it.
            AddRow("mceditor", 
                "Macrocoding\n" +
                "//Not available on the supercomputer/$\n" +
                "//Double click on the mcode window to interact with keyboard (return and arrow keys)/$\n" +
                "mcode\n" +
                "-/ mcode.sim\n" +
                "-/ mcode.compile //once all the code blocks have been simulated/$\n\n" +
                "//For more info regarding CD burn, check out 'CD and Floppy Disc players commands'/$",
                
                "Macrocodage\n" +
                "//Non disponible sur le supercalculateur/$\n" +
                "//Double cliquez sur la fenêtre mcode pour interagir avec le clavier (entrer/touche directionnelles)/$\n" +
                "mcode\n" +
                "-/ mcode.sim\n" +
                "-/ mcode.compile //dès que tout les bloc-codes ont été simulés/$\n\n" +
                "//Pour plus d'infos sur la gravure des CD, consultez 'Lecteurs de CD et de Disquettes'/$",
                
                "Macroprogrammazione\n" +
                "//Non disponibile sul supercomputer/$\n" +
                "//Fai doppio click sulla finestra per interagire direttamente con la tastiera (invio e tasti direzionali)/$\n" +
                "mcode\n" +
                "-/ mcode.sim\n" +
                "-/ mcode.compile //una volta che tutti i blocchi di codice hanno superato la simulazione/$\n\n" +
                "//Per ulteriori informazioni sulla masterizzazione dei CD, controlla 'Lettore CD e dischi'/$",
                
                "Macroprogramación\n" +
                "//No disponible en el superordenador/$\n" +
                "//Haz doble clic en la ventana para interactuar directamente desde el teclado (Enter y flechas de dirección)/$\n" +
                "mcode\n" +
                "-/ mcode.sim\n" +
                "-/ mcode.compile //una vez todos los bloques de código han sido simulados/$\n\n" +
                "//Para más información sobre grabar el código en un CD, mira los comandos de \"Lectores de CD y disquete\"/$",

                "Makrokodowanie\n" +
                "//Niedostępne na superkomputerze/$\n" +
                "//Naciśnij dwa razy na okno, aby móc wchodzić z nim w interakcję za pomocą klawiatury (enter oraz strzałki kierunkowe)$\n" +
                "mcode\n" +
                "-/ mcode.sim\n" +
                "-/ mcode.compile //po tym, jak wszystkie bloki kodu zostaną zasymulowane/$\n\n" +
                "//Po więcej informacji dotyczących wypalania płyt CD, sprawdź komendy w sekcji 'Odtwarzanie CD oraz Dyskietek'/$",

                "Macrocodificação\n" +
                "//Indisponível no supercomputador/$\n" +
                "//Duplo clique na janela para interagir diretamente com o teclado (teclas de retorno e setas)/$\n" +
                "mcode\n" +
                "-/ mcode.sim\n" +
                "-/ mcode.compile //assim que todos os blocos de código forem simulados/$"
            );

            // Each floor appears with both a name and a number alias in a note: cathedral 0, lab
            // -1, scanners -2, supercomputer -3. A negative number follows the dot directly, as in
            // "elevator.-1". The French text translates some command words (portes, cathedrale,
            // labo, supercalculateur) while keeping on, off, open and close. The Spanish text is a
            // single literal with embedded "\n".
            AddRow("elevator", 
                "Factory elevator\n" +
                "elevator\n" +
                "-/ elevator.on\n" +
                "-/ elevator.off\n" +
                "-/ elevator.doors.open\n" +
                "-/ elevator.doors.close\n" +
                "-/ elevator.cathedral //or elevator.0/$\n" +
                "-/ elevator.lab //or elevator.-1/$\n" +
                "-/ elevator.scanners //or elevator.-2/$\n" +
                "-/ elevator.supercomputer //or elevator.-3/$", 
                
                "Monte-charges de l'usine\n" +
                "elevator\n" +
                "-/ elevator.on\n" +
                "-/ elevator.off\n" +
                "-/ elevator.portes.open\n" +
                "-/ elevator.portes.close\n" +
                "-/ elevator.cathedrale //ou elevator.0 /$\n" +
                "-/ elevator.labo //ou elevator.-1 /$\n" +
                "-/ elevator.scanners //ou elevator.-2 /$\n" +
                "-/ elevator.supercalculateur //ou elevator.-3 /$", 
                
                "Ascensore della fabbrica \n" +
                "elevator\n" +
                "-/ elevator.on\n" +
                "-/ elevator.off\n" +
                "-/ elevator.doors.open\n" +
                "-/ elevator.doors.close\n" +
                "-/ elevator.cathedral //o elevator.0/$\n" +
                "-/ elevator.lab //o elevator.-1/$\n" +
                "-/ elevator.scanners //o elevator.-2/$\n" +
                "-/ elevator.supercomputer //o elevator.-3/$", 
                
                "Ascensor de la fábrica\nelevator\n-/ elevator.on\n-/ elevator.off\n-/ elevator.doors.open\n-/ elevator.doors.close\n-/ elevator.cathedral //o elevator.0/$\n-/ elevator.lab //o elevator.-1/$\n-/ elevator.scanners //o elevator.-2/$\n-/ elevator.supercomputer //o elevator.-3/$", 
                
                "Winda w fabryce\n" +
                "elevator\n" +
                "-/ elevator.on\n" +
                "-/ elevator.off\n" +
                "-/ elevator.doors.open\n" +
                "-/ elevator.doors.close\n" +
                "-/ elevator.cathedral //lub elevator.0/$\n" +
                "-/ elevator.lab //lub elevator.-1/$\n" +
                "-/ elevator.scanners //lub elevator.-2/$\n" +
                "-/ elevator.supercomputer //lub elevator.-3/$", 
                
                "Elevador da fábrica\n" +
                "elevator\n" +
                "-/ elevator.on\n" +
                "-/ elevator.off\n" +
                "-/ elevator.doors.open\n" +
                "-/ elevator.doors.close\n" +
                "-/ elevator.cathedral //ou elevator.0/$\n" +
                "-/ elevator.lab //ou elevator.-1/$\n" +
                "-/ elevator.scanners //ou elevator.-2/$\n" +
                "-/ elevator.supercomputer //ou elevator.-3/$"
            );

            // Energy transmission. solo is marked as the default mode and sends energy
            // continuously to one tower. combine sends energy temporarily to 4 neutral surface
            // towers and directs their combined computing power at a target chosen with
            // transm.skid. The to, exe and shutdown lines carry the deeper "-/ -/ " prefix like
            // transm.skid. As in other rows, the Spanish text is one long literal rather than a +
            // chain.
            AddRow("transm", 
                "Energy transmission\n" +
                "transm\n" +
                "-/ transm.mode.solo //(default) transmit energy continuously to a tower to activate it and get access to its computing power/$\n\n" +
                "-/ transm.mode.combine //transmit energy temporarily to 4 neutral towers from surface to get access to their combined raw computing power into a target/$\n" +
                "-/ -/ transm.skid //target the object which should temporarily receive the combined computing power/$\n\n" +
                "-/ -/ transm.to.towerDestinationName\n" +
                "-/ -/ transm.exe\n\n" +
                "-/ -/ transm.shutdown.towerDestinationName\n" +
                "-/ -/ transm.shutdown.all",
                
                "Transmission d'énergie\n" +
                "transm\n" +
                "-/ transm.mode.solo //(defaut) transmettre continuellement de l'énergie à une tour afin d'en prendre le contrôle et d'accéder à sa puissance de calcul/$\n\n" +
                "-/ transm.mode.combine // transmettre temporairement de l'énergie à 4 tours neutres de surface afin d'accéder à leur puissances de calcul combinées sur une cible/$\n" +
                "-/ -/ transm.skid //cibler l'objet devant temporairement recevoir la puissance de calcul combinée/$\n\n" +
                "-/ -/ transm.to.nomDestinationTour\n" +
                "-/ -/ transm.exe\n\n" +
                "-/ -/ transm.shutdown.nomDestinationTour\n" +
                "-/ -/ transm.shutdown.all",
                
                "Trasmissione di energia\n" +
                "transm\n" +
                "-/ transm.mode.solo //(standard) trasmette continuamente energia a una torre per attivarla e per ottenere l'accesso alla sua potenza di calcolo/$\n\n" +
                "-/ transm.mode.combine //trasmette temporaneamente energia a 4 torri neutrali dalla superficie dei settori per ottenere l'accesso alle loro potenze di calcolo combinate verso un obiettivo/$\n" +
                "-/ -/ transm.skid //imposta l'obiettivo che dovrebbe ricevere temporaneamente la potenza di calcolo combinata/$\n\n" +
                "-/ -/ transm.to.nomeDestinazioneTorre\n" +
                "-/ -/ transm.exe\n\n" +
                "-/ -/ transm.shutdown.nomeDestinazioneTorre\n" +
                "-/ -/ transm.shutdown.all",
                
                "Transmisión de energía\ntransm\n-/ transm.mode.solo //(predeterminado) transmitir energía continuamente a una torre para activarla y acceder a su poder computacional/$\n\n-/ transm.mode.combine //transmitir temporalmente energía a 4 torres para activarlas y acceder a su poder computacional combinado y enfocarlo a un único objetivo/$\n-/ -/ transm.skid //escoger el objeto que recibirá temporalmente el poder computacional combinado/$\n\n-/ -/ transm.to.nombreTorreDestino\n-/ -/ transm.exe\n\n-/ -/ transm.shutdown.nombreTorreDestino\n-/ -/ transm.shutdown.all", 
                
                "Transmisja energii\n" +
                "transm\n" +
                "-/ transm.mode.solo //(domyślnie) przesyła energię w sposób ciągły do wieży, aby ją aktywować i otrzymać dostęp do jej mocy obliczeniowej/$\n\n" +
                "-/ transm.mode.combine //przesyła tymczasowo energię\u00A0do 4 neutralnych wież z powierzchni, aby dać wybranemu celowi dostęp do ich połączonej mocy obliczeniowej/$\n" +
                "-/ -/ transm.skid //wskazuje objekt, który powinien tymczasowo otrzymywać połączoną moc obliczeniową/$\n\n" +
                "-/ -/ transm.to.nazwaWieżyDocelowej\n" +
                "-/ -/ transm.exe\n\n" +
                "-/ -/ transm.shutdown.nazwaWieżyDocelowej\n" +
                "-/ -/ transm.shutdown.all",
                
                "Transmissão de energia\n" +
                "transm\n" +
                "-/ transm.mode.solo //(padrão) transmite energia continuamente para uma torre para ativá-la e ter acesso ao seu poder computacional/$\n\n" +
                "-/ transm.mode.combine //transmite energia temporariamente a 4 torres neutras da superfície para ter acesso ao seu poder de processamento e dar-lhe a um alvo/$\n" +
                "-/ -/ transm.skid //escolher o objeto que deve receber temporariamente poder computacional combinado/$\n\n" +
                "-/ -/ transm.to.nomeTorreDestino\n" +
                "-/ -/ transm.exe\n\n" +
                "-/ -/ transm.shutdown.nomeTorreDestino\n" +
                "-/ -/ transm.shutdown.all"
            );

            // The ID joins two command names, "transf" and "link", with a hyphen. The link line
            // lists the categories that can be opened directly, each wrapped in "<cr>" and "</c>",
            // and the same tagged names reappear as sub-headings below it. The notes on most
            // categories say that they are optional when the window is already open. The text ends
            // with a separate paragraph, not in note markers, for bringing a lyokowarrior back
            // from the frontier with frontrevirt. The French text translates several command words
            // (liaison, territoire, adn, memoire) and keeps the others in English.
            AddRow("transf-link", 
                "Transf, scan, virt, diffvirt, dna...\n" +
                "transf\n" +
                "-/ transf.lwName\n\n" +
                "link //or direct categories: <cr>scan</c> or <cr>hscan</c> or <cr>virt</c> or <cr>devirt</c> or <cr>diffvirt</c> or <cr>sector</c>/$\n" +
                "-/ <cr>scan</c> //(not necessary if window is already opened)/$\n" +
                "-/ -/ scan.lwName\n" +
                "-/ <cr>virt</c> //(not necessary if window is already opened)/$\n" +
                "-/ -/ virt.to.destinationName\n" +
                "-/ -/ virt.exe\n" +
                "-/ <cr>devirt</c> //(not necessary if window is already opened)/$\n" +
                "-/ -/ devirt.lwName\n" +
                "-/ -/ devirt.exe\n" +
                "-/ <cr>diffvirt</c>\n" +
                "-/ -/ diffvirt.lwName\n" +
                "-/ -/ diffvirt.numSeconds\n" +
                "-/ -/ diffvirt.exe\n" +
                "-/ <cr>sector</c> //(Optional if link is already opened)/$\n" +
                "-/ -/ sector.sectorName //show the sector status (does not work for replikas)/$\n" +
                "-/ dna.lwName\n" +
                "-/ memory.lwName\n" +
                "-/ link.lwName //to select the LW’s tab (if window already is opened)/$\n" +
                "-/ hscan.lwName //variation of the scan, keeps the Lyokowarrior in scanner without virtualizing him/$\n" +
                "-/ hscan.stop //revert back hscan to standard scan/$\n\n" +
                "To bring back a lyokowarrior from frontier directly to Lyoko:\n" +
                "-/ <cr>frontrevirt</c> //(Optional if link is already opened)/$\n" +
                "-/ -/ frontrevirt.lwName\n" +
                "-/ -/ frontrevirt.exe",
                
                "Transf, scan, virt, diffvirt, adn...\n" +
                "transf\n" +
                "-/ transf.nomLG\n\n" +
                "liaison //ou catégories directes : <cr>scan</c> ou <cr>hscan</c> ou <cr>virt</c> ou <cr>devirt</c> ou <cr>diffvirt</c> ou <cr>territoire</c>/$\n" +
                "-/ <cr>scan</c> //(non nécessaire si la fenêtre est déjà ouverte)/$\n" +
                "-/ -/ scan.nomLG\n" +
                "-/ <cr>virt</c> //(non nécessaire si la fenêtre est déjà ouverte)/$\n" +
                "-/ -/ virt.to.nomDestination\n" +
                "-/ -/ virt.exe\n" +
                "-/ <cr>devirt</c> //(non nécessaire si la fenêtre est déjà ouverte)/$\n" +
                "-/ -/ devirt.nomLG\n" +
                "-/ -/ devirt.exe\n" +
                "-/ <cr>diffvirt</c>\n" +
                "-/ -/ diffvirt.nomLG\n" +
                "-/ -/ diffvirt.nbSecondes\n" +
                "-/ -/ diffvirt.exe\n" +
                "-/ <cr>territoire</c> //(non nécessaire si la fenêtre est déjà ouverte)/$\n" +
                "-/ -/ territoire.nomTerritoire //affiche le statut du territoire (ne fonctionne pas pour les replikas)/$\n" +
                "-/ adn.nomLG\n" +
                "-/ memoire.nomLG\n" +
                "-/ liaison.nomLG //pour selectionner l’onglet d’un LG (si la fenêtre est ouverte)/$\n" +
                "-/ hscan.nomLG //variation du scan, garde le LG dans le scanner sans le virtualiser/$\n" +
                "-/ hscan.stop //transforme le hscan en scan standard/$\n\n" +
                "Pour faire revenir un Lyokoguerrier libéré de la frontière directement dans Lyoko:\n" +
                "-/ <cr>frontrevirt</c> //(optionnel si la fenêtre est déjà ouverte)/$\n" +
                "-/ -/ frontrevirt.lwName\n" +
                "-/ -/ frontrevirt.exe",
                
                "Transf, scan, virt, diffvirt, dna...\n" +
                "transf\n" +
                "-/ transf.nomeGL\n\n" +
                "link //o categorie dirette: <cr>scan</c> o <cr>virt</c> o <cr>devirt</c> o <cr>diffvirt</c> o <cr>sector</c>/$\n" +
                "-/ <cr>scan</c> //(Opzionale se la finestra di transizione 'link' è già aperta)/$\n" +
                "-/ -/ scan.nomeGL\n" +
                "-/ <cr>virt</c> //(Opzionale se la finestra di transizione 'link' è già aperta)/$\n" +
                "-/ -/ virt.to.nomeDestinazione\n" +
                "-/ -/ virt.exe\n" +
                "-/ <cr>devirt</c> //(Opzionale se la finestra di transizione 'link' è già aperta)/$\n" +
                "-/ -/ devirt.nomeGL\n" +
                "-/ -/ devirt.exe\n" +
                "-/ <cr>diffvirt</c>\n" +
                "-/ -/ diffvirt.nomeGL\n" +
                "-/ -/ diffvirt.numSecondi\n" +
                "-/ -/ diffvirt.exe\n" +
                "-/ <cr>sector</c> //(Opzionale se la finestra di transizione 'link' è già aperta)/$\n" +
                "-/ -/ sector.nomeSettore //mostra lo stato del settore (non funziona per le replike)/$\n" +
                "-/ dna.nomeGL\n" +
                "-/ memory.nomeGL\n" +
                "-/ link.nomeGL //per selezionare la scheda dei GL se la finestra di transizione 'link' è già aperta/$\n" +
                "-/ hscan.nomeGL //variazione della fase \"scanner\", mantiene il Guerriero Lyoko all'interno dello scanner senza procedere con la virtualizzazione/$\n" +
                "-/ hscan.stop //riporta la schermata indietro alla fase \"scanner\"/$\n\n" +
                "Per riportare direttamente su Lyoko un guerriero dalla frontiera:\n" +
                "-/ <cr>frontrevirt</c> //(Opzionale se la finestra di transizione 'link' è già aperta)/$\n" +
                "-/ -/ frontrevirt.nomeGL\n" +
                "-/ -/ frontrevirt.exe",
                
                "Transf., escaneo, virt., virt. diferida, ADN...\n" +
                "transf\n" +
                "-/ transf.nombreGL\n\n" +
                "link //o directamente las categorías: <cr>scan</c> o <cr>hscan</c> o <cr>virt</c> o <cr>devirt</c> o <cr>diffvirt</c> o <cr>sector</c>/$\n" +
                "-/ <cr>scan</c> //(Opcional si la ventana link está abierta)/$\n" +
                "-/ -/ scan.nombreGL\n" +
                "-/ <cr>virt</c> //(Opcional si la ventana link está abierta)/$\n" +
                "-/ -/ virt.to.nombreDestino\n" +
                "-/ -/ virt.exe\n" +
                "-/ <cr>devirt</c> //(Opcional si la ventana link está abierta)/$\n" +
                "-/ -/ devirt.nombreGL\n" +
                "-/ -/ devirt.exe\n" +
                "-/ <cr>diffvirt</c>\n" +
                "-/ -/ diffvirt.nombreGL\n" +
                "-/ -/ diffvirt.numSegundos\n" +
                "-/ -/ diffvirt.exe\n" +
                "-/ <cr>sector</c> //(Opcional si la ventana link está abierta)/$\n" +
                "-/ -/ sector.nombreSector //mostrar el estado del sector (no funciona con Replikas)/$\n" +
                "-/ adn.nombreGL\n" +
                "-/ memory.nombreGL\n" +
                "-/ link.nombreGL //para seleccionar la pestaña del Guerrero de Lyoko si link está abierta/$\n" +
                "-/ hscan.nombreGL //variación del escáner, mantiene al Guerrero de Lyoko en el escáner sin virtualizarlo/$\n" +
                "-/ hscan.stop //revertir el escaneo a un escaneo estándar/$\n\n" +
                "Para traer de vuelta a un Guerrero de Lyoko directamente desde la frontera hasta Lyoko:\n" +
                "-/ <cr>frontrevirt</c> //(Opcional si la ventana link está abierta)/$\n" +
                "-/ -/ frontrevirt.nombreGL\n" +
                "-/ -/ frontrevirt.exe",

                "Transf, scan, virt, diffvirt, dna...\n" +
                "transf\n" +
                "-/ transf.imięWL\n\n" +
                "link //lub bezpośrednio kategoria : <cr>scan</c> lub <cr>hscan</c> lub <cr>virt</c> lub <cr>devirt</c> lub <cr>diffvirt</c> lub <cr>sector</c>/$\n" +
                "-/ <cr>scan</c> //(Opcjonalne jeżeli link jest już otwarty)/$\n" +
                "-/ -/ scan.imięWL\n" +
                "-/ <cr>virt</c> //(Opcjonalne jeżeli link jest już otwarty)/$\n" +
                "-/ -/ virt.to.nazwaCelu\n" +
                "-/ -/ virt.exe\n" +
                "-/ <cr>devirt</c> //(Opcjonalne jeżeli link jest już otwarty)/$\n" +
                "-/ -/ devirt.imięWL\n" +
                "-/ -/ devirt.exe\n" +
                "-/ <cr>diffvirt</c>\n" +
                "-/ -/ diffvirt.imięWL\n" +
                "-/ -/ diffvirt.liczbaSekund\n" +
                "-/ -/ diffvirt.exe\n" +
                "-/ <cr>sector</c> //(Opcjonalne jeżeli link jest już otwarty)/$\n" +
                "-/ -/ sector.nazwaSektora //pokazuje status sektora (nie działa dla replik)/$\n" +
                "-/ dna.imięWL\n" +
                "-/ memory.imięWL\n" +
                "-/ link.imięWL //aby wybrać zakładkę WL jeżeli link jest już otwarty/$\n" +
                "-/ hscan.imięWL //rodzaj skanu, utrzymuje Wojownika Lyoko w skanerze bez wirtualizowania go/$\n" +
                "-/ hscan.stop //przełącza skan z powrotem w standardowy tryb/$\n\n" +
                "Aby przywrócić Wojownika Lyoko z granicy bezpośrednio do Lyoko:\n" +
                "-/ <cr>frontrevirt</c> //(Opcjonalne jeżeli link jest już otwarty)/$\n" +
                "-/ -/ frontrevirt.imięWL\n" +
                "-/ -/ frontrevirt.exe",
                
                "Transf, scan, virt, diffvirt, dna...\n" +
                "transf\n" +
                "-/ transf.nomeGL\n\n" +
                "link //ou categorias diretas: <cr>scan</c> ou <cr>virt</c> ou <cr>devirt</c> ou <cr>diffvirt</c> ou <cr>setor</c>/$\n" +
                "-/ <cr>scan</c> //(Opcional se link já estiver aberto)/$\n" +
                "-/ -/ scan.nomeGL\n" +
                "-/ <cr>virt</c> //(Opcional se link já estiver aberto)/$\n" +
                "-/ -/ virt.to.nomeDestino\n" +
                "-/ -/ virt.exe\n" +
                "-/ <cr>devirt</c> //(Opcional se link já estiver aberto)/$\n" +
                "-/ -/ devirt.nomeGL\n" +
                "-/ -/ devirt.exe\n" +
                "-/ <cr>diffvirt</c>\n" +
                "-/ -/ diffvirt.nomeGL\n" +
                "-/ -/ diffvirt.numSegundos\n" +
                "-/ -/ diffvirt.exe\n" +
                "-/ <cr>sector</c> //(Opcional se link já estiver aberto)/$\n" +
                "-/ -/ sector.nomeSetor //mostra o status do setor (não funciona em réplikas)/$\n" +
                "-/ dna.nomeGL\n" +
                "-/ memory.nomeGL\n" +
                "-/ link.nomeGL //to select the LW’s tab if link is already opened/$\n" +
                "-/ hscan.nomeGL //variação do scan, mantem o Guerreiro de Lyoko no scanner sem o virtualizar/$\n" +
                "-/ hscan.stop //reverte o hscan para um scan normal/$\n\n" +
                "Para trazer de volta um Guerreiro de Lyoko da fronteira diretamente para Lyoko:\n" +
                "-/ <cr>frontrevirt</c> //(Opcional se link já estiver aberto)/$\n" +
                "-/ -/ frontrevirt.nomeGL\n" +
                "-/ -/ frontrevirt.exe"
            );

            // Connection commands whose words (on, off, vcom) are the same in every language. Only
            // the heading line differs between the six texts, and the English, French and
            // Portuguese texts share the same command lines character for character.
            AddRow("lyokoconnect", 
                "Connection to lyoko\n" +
                "lyokoconnect\n" +
                "-/ lyokoconnect.on\n" +
                "-/ lyokoconnect.off\n" +
                "-/ lyokoconnect.vcom", 
                
                "Connexion à lyoko\n" +
                "lyokoconnect\n" +
                "-/ lyokoconnect.on\n" +
                "-/ lyokoconnect.off\n" +
                "-/ lyokoconnect.vcom", 
                
                "Connessione a Lyoko\n" +
                "lyokoconnect\n" +
                "-/ lyokoconnect.on\n" +
                "-/ lyokoconnect.off\n" +
                "-/ lyokoconnect.vcom", 
                
                "Conexión con Lyoko\n" +
                "lyokoconnect\n" +
                "-/ lyokoconnect.on\n" +
                "-/ lyokoconnect.off\n" +
                "-/ lyokoconnect.vcom", 
                
                "Połączenie z Lyoko\n" +
                "lyokoconnect\n" +
                "-/ lyokoconnect.on\n" +
                "-/ lyokoconnect.off\n" +
                "-/ lyokoconnect.vcom", 
                
                "Conexão com lyoko\n" +
                "lyokoconnect\n" +
                "-/ lyokoconnect.on\n" +
                "-/ lyokoconnect.off\n" +
                "-/ lyokoconnect.vcom"
            );

            // The multiagent commands require a CD, as the note on magent says. The etransf line's
            // note ties this row to the transfer protocol settings shown under
            // "transferProtocols", the same requirement the clone.evirt note states. The etransf,
            // escan and evirt sub-commands appear in that order in every language, matching the
            // chain "etransf-escan-evirt" written in the transfer protocol notes.
            AddRow("multiagent", 
                "Multiagent\n" +
                "magent //cd required/$\n" +
                "-/ magent.etransf //transfer protocols configuration required/$\n" +
                "-/ magent.escan\n" +
                "-/ magent.evirt\n" +
                "-/ magent.demater", 
                
                "Multiagent\n" +
                "magent //cd requis/$\n" +
                "-/ magent.etransf //configuration des protocoles de transfert nécessaire/$\n" +
                "-/ magent.escan\n" +
                "-/ magent.evirt\n" +
                "-/ magent.demater", 
                
                "Multiagente\n" +
                "magent //richiesto cd corrispondente/$\n" +
                "-/ magent.etransf //richiesta configurazione dei protocolli di trasferimento/$\n" +
                "-/ magent.escan\n" +
                "-/ magent.evirt\n" +
                "-/ magent.demater", 
                
                "Multiagente\n" +
                "magent //cd requerido/$\n" +
                "-/ magent.etransf //requiere configuración de los protocolos de transmisión/$\n" +
                "-/ magent.escan\n" +
                "-/ magent.evirt\n" +
                "-/ magent.demater", 
                
                "Multiagent\n" +
                "magent //wymagana płyta cd/$\n" +
                "-/ magent.etransf //wymagana konfiguracja protokołów transferu/$\n" +
                "-/ magent.escan\n" +
                "-/ magent.evirt\n" +
                "-/ magent.demater", 
                
                "Multiagente\n" +
                "magent //cd necessário/$\n" +
                "-/ magent.etransf //necessário configurar os protocolos de transferência/$\n" +
                "-/ magent.escan\n" +
                "-/ magent.evirt\n" +
                "-/ magent.demater"
            );

            // Vehicle commands. overvehicles on its own materialises every vehicle for its owner,
            // while each of the three named vehicles takes a lyokowarrior name as the second part,
            // and each has its own demater sub-command. The groups are separated by "\n\n". The
            // French text spells the group command "overvehicules" while keeping overbike,
            // overwing and overboard.
            AddRow("overvehicles", 
                "Overvehicles\n" +
                "overvehicles //materialize all vehicles to their respective owners/$\n" +
                "-/ overvehicles.demater\n\n" +
                "overbike.lwName //materialize overbike to a lyokowarrior/$\n" +
                "-/ overbike.demater\n\n" +
                "overwing.lwName //materialize overwing to a lyokowarrior/$\n" +
                "-/ overwing.demater\n\n" +
                "overboard.lwName //materialize overboard to a lyokowarrior/$\n" +
                "-/ overboard.demater", 
                
                "Overvehicules\n" +
                "overvehicules //materialise tout les vehicules vers leurs propriétaires respectifs/$\n" +
                "-/ overvehicules.demater\n\n" +
                "overbike.nomLG //materialiser l'overbike vers le lyokoguerrier choisi/$\n" +
                "-/ overbike.demater\n\n" +
                "overwing.nomLG //materialiser l'overwing vers le lyokoguerrier choisi/$\n" +
                "-/ overwing.demater\n\n" +
                "overboard.nomLG //materialiser l'overboard vers le lyokoguerrier choisi/$\n" +
                "-/ overboard.demater", 
                
                "Veicoli\n" +
                "overvehicles //materializza tutti i veicoli ai loro rispettivi propietari/$\n" +
                "-/ overvehicles.demater\n\n" +
                "overbike.nomeGL //materializza l'Overbike per un Guerriero Lyoko/$\n" +
                "-/ overbike.demater\n\n" +
                "overwing.nomeGL //materializza l'Overwing per un Guerriero Lyoko/$\n" +
                "-/ overwing.demater\n\n" +
                "overboard.nomeGL //materializza l'Overboard per un Guerriero Lyoko/$\n" +
                "-/ overboard.demater", 
                
                "Vehículos\n" +
                "overvehicles //materializar todos los vehículos a sus dueños respectivos/$\n" +
                "-/ overvehicles.demater\n\n" +
                "overbike.nombreGL //materializar la moto al Guerrero de Lyoko elegido/$\n" +
                "-/ overbike.demater\n\n" +
                "overwing.nombreGL //materializar el aerodeslizador al Guerrero de Lyoko elegido/$\n" +
                "-/ overwing.demater\n\n" +
                "overboard.nombreGL //materializar la tabla al Guerrero de Lyoko elegido/$\n" +
                "-/ overboard.demater", 
                
                "Pojazdy\n" +
                 "overvehicles //materializuje wszystkie pojazdy odpowiednim postaciom/$\n" +
                "-/ overvehicles.demater\n\n" +
                "overbike.imięWL //materializuje motor dla danego wojownika lyoko/$\n" +
                "-/ overbike.demater\n\n" +
                "overwing.imięWL //materializuje hulajnogę dla danego wojownika lyoko/$\n" +
                "-/ overwing.demater\n\n" +
                "overboard.imięWL //materializuje deskę\u00A0dla danego wojownika lyoko/$\n" +
                "-/ overboard.demater", 
                 
                "Veiculos\n" +
                "overvehicles //materializar os veículos para os seus respectivos donos/$\n" +
                "-/ overvehicles.demater\n\n" +
                "overbike.nomeGL //materializa a aeromoto para um Guerreiro de Lyoko/$\n" +
                "-/ overbike.demater\n\n" +
                "overwing.nomeGL //materializa o planador para um Guerreiro de Lyoko/$\n" +
                "-/ overwing.demater\n\n" +
                "overboard.nomeGL //materializa a prancha para um Guerreiro de Lyoko/$\n" +
                "-/ overboard.demater"
            );

            // Phone and voice modifier. phone takes either a phone number or a lyokowarrior name
            // as its second part. voicem sits one level deeper, with "-/ -/ " lines for a
            // character name and for a legend of voices that affect characters blocking
            // lyokowarriors. The French text names the sub-command "mvoix", and its legend note
            // describes the legend in more general words.
            AddRow("phone", 
                "Phone and voice modifier\n" +
                "phone\n" +
                "-/ phone.phoneNum\n" +
                "-/ phone.lwName\n" +
                "-/ phone.voicem\n" +
                "-/ -/ voicem.characterName\n" +
                "-/ -/ voicem.legend //display voices that can influence characters blocking lyokowarriors on earth/$", 
                
                "Telephone et modificateur de voix\n" +
                "phone\n" +
                "-/ phone.numeroDeTelephone\n" +
                "-/ phone.nomLG\n" +
                "-/ phone.mvoix\n" +
                "-/ -/ mvoix.nomPersonnage\n" +
                "-/ -/ mvoix.legende //affiche des infos sur quelles voix influent sur quels personnages/$", 
                
                "Cellulare e sintetizzatore vocale\n" +
                "phone\n" +
                "-/ phone.numTelefono\n" +
                "-/ phone.nomeGL\n" +
                "-/ phone.voicem\n" +
                "-/ -/ voicem.nomePersonaggio\n" +
                "-/ -/ voicem.legend //visualizza le voci che possono influenzare i personaggi che bloccano i Guerrieri Lyoko sulla terra/$", 
                
                "Teléfono y modulador de voz\n" +
                "phone\n" +
                "-/ phone.numTeléfono\n" +
                "-/ phone.nombreGL\n" +
                "-/ phone.voicem\n" +
                "-/ -/ voicem.nombrePersonaje\n" +
                "-/ -/ voicem.legend //mostrar voces que pueden afectar a los personajes que estén bloqueando a los Guerreros de Lyoko en la Tierra/$", 
                
                "Telefon i modulator głosu\n" +
                "phone\n" +
                "-/ phone.numerTelefonu\n" +
                "-/ phone.imięWL\n" +
                "-/ phone.voicem\n" +
                "-/ -/ voicem.imięOsoby\n" +
                "-/ -/ voicem.legend //wyświetla głosy, które mogą wpłynąć na osoby blokujące Wojowników Lyoko na Ziemi/$", 
                
                "Telefone e modificador de voz\n" +
                "phone\n" +
                "-/ phone.numTelemóvel\n" +
                "-/ phone.nomeGL\n" +
                "-/ phone.voicem\n" +
                "-/ -/ voicem.nomePersonagem\n" +
                "-/ -/ voicem.legend //Exibir as vozes das pessoas que podem influenciar as personagens que bloqueiam os guerreiros de Lyoko na Terra/$"
            );

            // The French text uses "fenleren" for the command where the other languages use "rttp".
            // Each language's text shows its own spelling.
            AddRow("rttp", 
                "Return to the past\n" +
                "-/ rttp //cannot work if XANA is attacking/$\n" +
                "-/ rttp.exe\n" +
                "-/ rttp.now //force direct execution/$",
                
                "Retour vers le passé\n" +
                "-/ fenleren //ne fonctionne pas si XANA attaque/$\n" +
                "-/ fenleren.exe\n" +
                "-/ fenleren.now //force l'exécution directe/$",
                
                "Ritorno al passato\n" +
                "-/ rttp //non può essere lanciato se XANA sta attaccando/$\n" +
                "-/ rttp.exe\n" +
                "-/ rttp.now //forza l'esecuzione diretta/$",
                
                "Vuelta al Pasado\n" +
                "-/ rttp //no puede funcionar si XANA está atacando/$\n" +
                "-/ rttp.exe\n" +
                "-/ rttp.now //forzar la ejecución directa/$",

                "Powrót do przeszłości\n" +
                "-/ rttp //nie działa jeśli wieża jest aktywowana przez Xanę/$\n" +
                "-/ rttp.exe\n" +
                "-/ rttp.now //wymuś natychmiastowe uruchomienie/$",

                "Retorno ao passado\n" +
                "-/ rttp //não funciona se houver uma torre ativada pela XANA/$\n" +
                "-/ rttp.exe\n" +
                "-/ rttp.now //forçar execução direta/$"
            );

            // Scanner commands: a scanner number or "all" selects scanners, and on and off switch
            // them. The command words stay in English in every translation, while the
            // scanner-number argument name is translated (scannerNum, numScanner, númeroEscáner,
            // numerSkanera).
            AddRow("scanners", 
                "Scanners\n" +
                "scanners\n" +
                "-/ scanners.all\n" +
                "-/ scanners.scannerNum\n" +
                "-/ scanners.on\n" +
                "-/ scanners.off", 
                
                "Scanners\n" +
                "scanners\n" +
                "-/ scanners.all\n" +
                "-/ scanners.numScanner\n" +
                "-/ scanners.on\n" +
                "-/ scanners.off", 
                
                "Scanner\n" +
                "scanners\n" +
                "-/ scanners.all\n" +
                "-/ scanners.numScanner\n" +
                "-/ scanners.on\n" +
                "-/ scanners.off", 
                
                "Escáneres\n" +
                "scanners\n" +
                "-/ scanners.all\n" +
                "-/ scanner.númeroEscáner\n" +
                "-/ scanners.on\n" +
                "-/ scanners.off", 
                
                "Skanery\n" +
                "scanners\n" +
                "-/ scanners.all\n" +
                "-/ scanners.numerSkanera\n" +
                "-/ scanners.on\n" +
                "-/ scanners.off", 
                
                "scanners\n" +
                "scanners\n" +
                "-/ scanners.all\n" +
                "-/ scanners.numScanner\n" +
                "-/ scanners.on\n" +
                "-/ scanners.off"
            );

            // The Spanish and Portuguese notes on the xana/jeremy/taldalor line describe the check
            // differently from the English. Only the text changes; the command shown is the same.
            AddRow("superscan", 
                "Superscan (tower localization)\n" +
                "superscan\n" +
                "-/ superscan.xana or .jeremy or .taldalor //detect latest activated tower/$\n" +
                "-/ superscan.superscanTargetName\n" +
                "-/ superscan.inhib\n" +
                "-/ superscan.auto.on\n" +
                "-/ superscan.auto.off //disable auto analysis of towers, save some energy/$",
                
                "Superscan (localisation tour)\n" +
                "superscan\n" +
                "-/ superscan.xana ou .jeremie ou .taldalor //détecte la dernière tour activée/$\n" +
                "-/ superscan.nomCibleSuperscan\n" +
                "-/ superscan.inhib\n" +
                "-/ superscan.auto.on\n" +
                "-/ superscan.auto.off //désactive l'analyse automatique des tours, plus économe en énergie/$",
                
                "Superscanner (localizzazione delle torri)\n" +
                "superscan\n" +
                "-/ superscan.xana o .jeremy o .taldalor //rintraccia l'ultima torre attivata/$\n" +
                "-/ superscan.destinazioneSuperscanner\n" +
                "-/ superscan.inhib\n" +
                "-/ superscan.auto.on\n" +
                "-/ superscan.auto.off //disabilita l'analisi automatica delle torri, risparmiando un po' di energia/$",
                
                "Superescáner (localización de torres)\n" +
                "superscan\n" +
                "-/ superscan.xana o .jeremy o .taldalor //detectar si uno tiene una torre activada/$\n" +
                "-/ superscan.destinoSuperescáner\n" +
                "-/ superscan.inhib\n" +
                "-/ superscan.auto.on\n" +
                "-/ superscan.auto.off //desactivar el análisis automático de torres, ahorra algo de energía/$",

                "Superskan (lokalizacja wież)\n" +
                "superscan\n" +
                "-/ superscan.xana lub .jeremy lub .taldalor //sprawdza ostatnio aktywowaną\u00A0wieżę/$\n" +
                "-/ superscan.nazwaCeluSuperskanu\n" +
                "-/ superscan.inhib\n" +
                "-/ superscan.auto.on\n" +
                "-/ superscan.auto.off //wyłącza automatyczną analizę wież, oszczędza trochę energii/$",

                "Superscan (localização da torre)\n" +
                "superscan\n" +
                "-/ superscan.xana ou .jeremy ou .taldalor // detectar se alguém tem uma torre ativada/$\n" +
                "-/ superscan.nomeTorreDestino\n" +
                "-/ superscan.inhib\n" +
                "-/ superscan.auto.on\n" +
                "-/ superscan.auto.off //desativar a análise automática das torres, poupar alguma energia/$"
            );

            // Same layout as the superscan row, but without the auto on and off lines. It adds
            // monoscan.exe, whose note says that it finds any activated tower and takes longer
            // than naming xana, jeremy or taldalor, which finds the latest one. The three names
            // stay the same in every language except the French "jeremie", which the superscan row
            // also uses.
            AddRow("monoscan", 
                "Monoscan (tower localization)\n" +
                "monoscan\n" +
                "-/ monoscan.xana or .jeremy or .taldalor //detect latest activated tower/$\n" +
                "-/ monoscan.exe //detect any activated tower (longer)/$\n" +
                "-/ monoscan.monoscanTargetName\n" +
                "-/ monoscan.inhib", 
                
                "Monoscan (localisation tour)\n" +
                "monoscan\n" +
                "-/ monoscan.xana ou .jeremie ou .taldalor //détecte la dernière tour activée/$\n" +
                "-/ monoscan.exe //détecte toute tour activée (plus long)/$\n" +
                "-/ monoscan.nomCibleMonoscan\n" +
                "-/ monoscan.inhib", 
                
                "Monoscanner (localizzazione delle torri)\n" +
                "monoscan\n" +
                "-/ monoscan.xana or .jeremy or .taldalor //rintraccia l'ultima torre attivata/$\n" +
                "-/ monoscan.exe //individua una possibile torre attiva, ma più a lungo/$\n" +
                "-/ monoscan.destinazioneMonoscanner\n" +
                "-/ monoscan.inhib", 
                
                "Monoescáner (localización de torres)\n" +
                "monoscan\n" +
                "-/ monoscan.xana o .jeremy o .taldalor //detectar si uno tiene una torre activada/$\n" +
                "-/ monoxcan.exe //detectar cualquier torre activada (pero tarda más)/$\n" +
                "-/ monoscan.destinoMonoescáner\n" +
                "-/ monoscan.inhib", 

                "Monoskan (lokalizacja wież)\n" +
                "monoscan\n" +
                "-/ monoscan.xana lub .jeremy lub .taldalor //sprawdź czy wieża została aktywowana/$\n" +
                "-/ monoscan.exe //szuka dowolnej aktywowanej wieży, ale trwa dłużej/$\n" +
                "-/ monoscan.nazwaCeluMonoskanu\n" +
                "-/ monoscan.inhib", 

                "Monoscan (localização de torre)\n" +
                "monoscan\n" +
                "-/ monoscan.xana ou .jeremy ou .taldalor //detecta se algum tiver uma torre ativada/$\n" +
                "-/ monoscan.exe //detectar qualquer torre activada mas mais longa/$\n" +
                "-/ monoscan.nomeAlvoMonoscan\n" +
                "-/ monoscan.inhib"
            );

            // Master code entry. Glyphcodes are entered one at a time by number, erase removes the
            // latest one, reset starts over, and exe confirms the code. The heading is translated
            // in every language, while the four command words stay the same.
            AddRow("masterCode", 
                "Master Code\n" +
                "masterc\n" +
                "-/ masterc.glyphcodeNumber //enter the glyphcode by its number/$\n" +
                "-/ masterc.erase //remove latest glyphcode/$\n" +
                "-/ masterc.reset\n" +
                "-/ masterc.exe //confirm the code/$",
                
                "Code Maitre\n" +
                "masterc\n" +
                "-/ masterc.numeroGlyphcode //entrer le glyphcode par son numéro/$\n" +
                "-/ masterc.erase //supprimer le dernier glyphcode/$\n" +
                "-/ masterc.reset\n" +
                "-/ masterc.exe //confirm the code/$",
                
                "Codice Principale\n" +
                "masterc\n" +
                "-/ masterc.numeroCodiceGlifo //inserisce il glifo dal suo numero/$\n" +
                "-/ masterc.erase\n" +
                "-/ masterc.reset\n" +
                "-/ masterc.exe",
                
                "Código Maestro\n" +
                "masterc\n" +
                "-/ masterc.númeroCódigoGlifo //introduce el glifo por su código/$\n" +
                "-/ masterc.erase //borrar el último glifo/$\n" +
                "-/ masterc.reset\n" +
                "-/ masterc.exe //confirmar su código/$",
                
                "Master Kod\n" +
                "masterc\n" +
                "-/ masterc.numerGlifkodu //wprowadź glifkod za pomocą jego numeru/$\n" +
                "-/ masterc.erase //usuń ostatni glifkod/$\n" +
                "-/ masterc.reset\n" +
                "-/ masterc.exe //zatwierdź kod/$",
                
                "Código Mestre\n" +
                "masterc\n" +
                "-/ masterc.numeroGlifo //introduzir o glifo pelo seu número /$\n" +
                "-/ masterc.erase //remover o ultimo glifo/$\n" +
                "-/ masterc.reset\n" +
                "-/ masterc.exe //confirmar o código/$"
            );

            // Navskid search. The value passed to supersonar is a navskid build code that the
            // player finds in an inventory book, as in the buildSkid row. The exe note names the
            // follow-up command, smap.syncfrom.supersonar, which the "smap" row also lists. The
            // two rows hold that command name as separate text, so renaming it means changing both
            // rows in all six languages.
            AddRow("supersonar", 
                "Supersonar (navskid localization)\n" +
                "supersonar //cd required/$\n" +
                "-/ supersonar.uniqueValue //enter navskid buildcode which can be found inside inventory book/$\n" +
                "-/ supersonar.exe //once completed, sync the result to digital sea map (smap.syncfrom.supersonar)/$", 
                
                "Supersonar (localisation navskid)\n" +
                "supersonar //cd requis/$\n" +
                "-/ supersonar.valeurUnique //entre le buildcode du Navskid (trouvable dans les livres de l'inventaire)/$\n" +
                "-/ supersonar.exe //une fois complété, synchronisez le résultat à la carte de la mer numérique (smap.syncfrom.supersonar)/$", 
                
                "Supersonar (localizzazione navskid)\n" +
                "supersonar //richiesto cd corrispondente/$\n" +
                "-/ supersonar.valoreUnico //inserire il codice di costruzione della navskid che può essere trovato nel libro all'interno dell'inventario/$\n" +
                "-/ supersonar.exe //una volta completato, sincronizza il risultato sulla mappa del mare digitale (smap.syncfrom.supersonar)/$", 
                
                "Supersónar (localización de Navskids)\n" +
                "supersonar //cd requerido/$\n" +
                "-/ supersonar.valorÚnico //introduce el código de construcción del navskid, que puedes encontrar en un libro del inventario /$\n" +
                "-/ supersonar.exe //una vez completado, sincroniza los resultados con el mapa del mar digital (smap.syncfrom.supersonar)/$", 
                
                "Supersonar (lokalizacja navskidów)\n" +
                "supersonar //wymagana płyta cd/$\n" +
                "-/ supersonar.unikatowaWartość //wprowadź kod budowy navskida, który może zostać znaleziony w książce z ekwipunku/$\n" +
                "-/ supersonar.exe //po zakończeniu, zsynchronizuj wynik poszukiwań z mapą\u00A0morza cyfrowego (smap.syncfrom.supersonar)/$", 
                
                "Supersonar (localização navskid)\n" +
                "supersonar\n" +
                "-/ supersonar.valorUnico //introduz o códido de construção do navskid que pode ser encontrado dentro de um livro no inventário/$\n" +
                "-/ supersonar.exe //uma vez completo, sincroniza o resultado com o mapa do mar digital (smap.syncfrom.supersonar)/$"
            );

            // Skid control. The cap note gives a range of 0 to 360, and the hspeed note gives a
            // range from 0 to the bracketed token [MAX_HELIX_SPEED]. That token appears unchanged
            // in all six texts and is stored here as plain characters like the rest of the text.
            // This class does not check either range. The manual controls split into "to"
            // destinations and "do" actions. The French text translates those destination and
            // action words (tour, mer, arrimer, plonger, ...), while the other languages keep them
            // in English.
            AddRow("skid", 
                "Skid (control)\n" +
                "skid //opens skid control if skid is finalized and docking field if its docked/$\n" +
                "-/ skid.demater //destroy the skid/$\n\n" +
                "//On skid control window, manage the modules of the skid/$\n" +
                "-/ skid.cap.capValue //set the cap (between 0 and 360) to move in the sea with turbohelixes/$\n" +
                "-/ skid.hspeed.speedValue //set the turbohelix speed (between 0 and [MAX_HELIX_SPEED])/$\n" +
                "-/ skid.checkup //check if modules are damaged/$\n" +
                "-/ skid.autopilot.on\n" +
                "-/ skid.autopilot.off\n\n" +
                "//Manual controls/$\n" +
                "-/ skid.to.sectorName //sector's tunnel choice in the 5th sector/$\n" +
                "-/ skid.to.garage //when inside 5th sector/$\n" +
                "-/ skid.to.towerNum\n" +
                "-/ skid.to.tower.towerNum\n" +
                "-/ skid.to.sea\n" +
                "-/ skid.to.passage\n" +
                "-/ skid.do.dock\n" +
                "-/ skid.do.undock\n" +
                "-/ skid.do.enter\n" +
                "-/ skid.do.align\n" +
                "-/ skid.do.leave\n" +
                "-/ skid.do.dive", 
                
                "Skid (contrôle)\n" +
                "skid //ouvre le contrôle du skid si il est finalisé et le champ d'arrimage si il est arrimé/$\n" +
                "-/ skid.demater //détruit le skid/$\n\n" +
                "//Sur la fenêtre de contrôle du skid, gèrez les modules du skid/$\n" +
                "-/ skid.cap.valeurCap //configure le cap (entre 0 et 360) pour se déplacer dans la mer numérique avec les turbohélices/$\n" +
                "-/ skid.hspeed.valeurVitesse //configure la vitesse des turbohélices (entre 0 and [MAX_HELIX_SPEED])/$\n" +
                "-/ skid.checkup //vérifie si les modules sont endommagés/$\n" +
                "-/ skid.autopilotage.on\n" +
                "-/ skid.autopilotage.off\n\n" +
                "//Contrôles manuels/$\n" +
                "-/ skid.to.nomTerritoire //choix du tunnel de territoire dans le 5e territoire/$\n" +
                "-/ skid.to.garage //dans le 5e territoire/$\n" +
                "-/ skid.to.numTour\n" +
                "-/ skid.to.tour.numTour\n" +
                "-/ skid.to.mer\n" +
                "-/ skid.to.passage\n" +
                "-/ skid.do.arrimer\n" +
                "-/ skid.do.desarrimer\n" +
                "-/ skid.do.entrer\n" +
                "-/ skid.do.aligner\n" +
                "-/ skid.do.desengager\n" +
                "-/ skid.do.plonger", 
                
                "Skid (controllo) \n" +
                "skid //apre la finestra di controllo della skid se questa è finalizzata, mentre il campo di attracco se è ancorata/$\n" +
                "-/ skid.demater //distrugge la Skid/$\n\n" +
                "//Sulla finestra di controllo della Skid, controlla i moduli di quest'ultima/$\n" +
                "-/ skid.cap.valoreAngolazione //imposta l'angolazione della Skid (fra 0° e 360°) per il movimento nel mare digitale con le turbo eliche/$\n" +
                "-/ skid.hspeed.valoreVelocità //imposta la velocità della turboelica (fra 0 e [MAX_HELIX_SPEED])/$\n" +
                "-/ skid.checkup //controlla se i moduli sono danneggiati/$\n" +
                "-/ skid.autopilot.on\n" +
                "-/ skid.autopilot.off\n\n" +
                "//Controlli manuali/$\n" +
                "-/ skid.to.nomeSettore //destinazione per il tunnel corrispondente nel settore 5/$\n" +
                "-/ skid.to.garage //quando la Skid si trova all'interno del settore 5/$\n" +
                "-/ skid.to.numeroTorre\n" +
                "-/ skid.to.tower.numeroTorre\n" +
                "-/ skid.to.sea\n" +
                "-/ skid.to.passage\n" +
                "-/ skid.do.dock\n" +
                "-/ skid.do.undock\n" +
                "-/ skid.do.enter\n" +
                "-/ skid.do.align\n" +
                "-/ skid.do.leave\n" +
                "-/ skid.do.dive", 
                
                "Skid (control)\n" +
                "skid //abre el control del skid si el skid está acabado y el campo de amarre si está amarrado/$\n" +
                "skid.demater //destruir el skid/$\n\n" +
                "//En la ventana de control del Skid, controlar los módulos del Skid/$\n" +
                "-/ skid.cap.valorRumbo //establecer un rumbo para el Skid (entre 0 y 360) cuando navega con la hélice turbo/$\n" +
                "-/ skid.hspeed.valorVelocidad //establecer la velocidad de la turbohélice (entre 0 y [MAX_HELIX_SPEED])/$\n" +
                "-/ skid.checkup //comprobar si los módulos están dañados/$\n" +
                "-/ skid.autopilot.on\n" +
                "-/ skid.autopilot.off\n\n" +
                "//Controles manuales/$\n" +
                "-/ skid.to.nombreTúnel //elección de túnel en el Sector 5/$\n" +
                "-/ skid.to.garage //estando dentro del Sector 5/$\n" +
                "-/ skid.to.númeroTorre\n" +
                "-/ skid.to.tower.númeroTorre \n" +
                "-/ skid.to.sea\n" +
                "-/ skid.to.passage\n" +
                "-/ skid.do.dock\n" +
                "-/ skid.do.undock\n" +
                "-/ skid.do.enter\n" +
                "-/ skid.do.align\n" +
                "-/ skid.do.leave\n" +
                "-/ skid.do.dive", 
                
                "Skid (sterowanie)\n" +
                "skid //otwiera kontrolę skida, jeśli skid jest ukończony oraz pole dokujące, jeśli jest zadokowany/$\n" +
                "-/ skid.demater //destrukcja skida/$\n\n" +
                "//W oknie kontroli skida, zarządzaj głównymi (strona lewa) i dodatkowymi (strona prawa) modułami skida/$\n" +
                "-/ skid.cap.wartośćKierunku //ustaw kierunek skida (w zakresie od 0 do 360), aby poruszać się w morzu za pomocą turbośrub/$\n" +
                "-/ skid.hspeed.wartośćPrędkości //ustaw prędkość turbośruby (w zakresie od 0 do [MAX_HELIX_SPEED])/$\n" +
                "-/ skid.checkup //sprawdza, czy moduły są uszkodzone/$\n" +
                "-/ skid.autopilot.on\n" +
                "-/ skid.autopilot.off\n\n" +
                "//Sterowanie ręczne/$\n" +
                "-/ skid.to.nazwaSektora //wybór tunelu do innego sektora w sektorze 5./$\n" +
                "-/ skid.to.garage //kiedy wewnątrz sektora 5./$\n" +
                "-/ skid.to.numWieży\n" +
                "-/ skid.to.tower.numWieży \n" +
                "-/ skid.to.sea\n" +
                "-/ skid.to.passage\n" +
                "-/ skid.do.dock\n" +
                "-/ skid.do.undock\n" +
                "-/ skid.do.enter\n" +
                "-/ skid.do.align\n" +
                "-/ skid.do.leave\n" +
                "-/ skid.do.dive", 
                
                "Skid (controle)\n" +
                "skid //abre os controles do skid, se ele estiver finalizado, e no campo de amarragem, se estiver amarrado/$\n" +
                "-/ skid.demater //destrói o Skid/$\n\n" +
                "//Na janela de controle do skid, gerencia os módulos do skid/$\n" +
                "-/ skid.cap.valorCap //ajusta o ângulo do skid (entre 0 e 360) para te movimentares no mar com as turbohélices/$\n" +
                "-/ skid.hspeed.valorVelocidade //ajusta a velocidade da turbohélice (entre 0 e [MAX_HELIX_SPEED])/$\n" +
                "-/ skid.checkup //verifica se os módulos estão danificados/$\n" +
                "-/ skid.autopilot.on\n" +
                "-/ skid.autopilot.off\n\n" +
                "//Controles manuais/$\n" +
                "-/ skid.to.nomeSetor //escolha de túnel do setor no Setor 5/$\n" +
                "-/ skid.to.garage //quando estiver dentro do Setor 5/$\n" +
                "-/ skid.to.numTorre\n" +
                "-/ skid.to.tower.numTorre\n" +
                "-/ skid.to.sea\n" +
                "-/ skid.to.passage\n" +
                "-/ skid.do.dock\n" +
                "-/ skid.do.undock\n" +
                "-/ skid.do.enter\n" +
                "-/ skid.do.align\n" +
                "-/ skid.do.leave\n" +
                "-/ skid.do.dive"
            );

            // Skid transfer modes, followed by how to select lyokowarriors and a final exe. The
            // note in the middle says that selection is automatic when loading into the skid, so
            // lwName, all and reset matter for the other modes. The mode names differ by language:
            // the English, Italian, Polish and Portuguese texts use ein, eout, tpin and tpout, the
            // French uses ebq, dbq, tsl and dtsl, and the Spanish uses ebq and dbq with tpin and
            // tpout.
            AddRow("sktrans", 
                "Skid (transfer) \n" +
                "//Manage LW's transfers through the skid/$\n" +
                "sktrans\n" +
                "-/ sktrans.ein //set skid to ENERGISE IN, to load LW into the skid/$\n" +
                "-/ sktrans.eout //set skid to ENERGISE OUT, to unload LW from inside the skid/$\n" +
                "-/ sktrans.tpin //set skid to TELEPORT IN, to send LW from the skid into the factory that houses current supercomputer/$\n" +
                "-/ sktrans.tpout //set skid to TELEPORT OUT, to send LW into the skid from supercomputer location/$\n\n" +
                "//(LW selection is automatic in the case of energise in)/$\n" +
                "-/ sktrans.lwName //select a LW/$\n" +
                "-/ sktrans.all //select all LWs/$\n" +
                "-/ sktrans.reset //unselect the LWs/$\n\n" +
                "-/ sktrans.exe //transfer selected LWs through selected mode, if they're available/$", 
                
                "Skid (transfert)\n" +
                "//Gérer les transferts de LG via le skid/$\n" +
                "sktrans\n" +
                "-/ sktrans.ebq //configure le skid pour embarquer les LG/$\n" +
                "-/ sktrans.dbq //configure le skid pour débarquer les LG/$\n" +
                "-/ sktrans.tsl //configure le skid pour translater (téléporter) les LG dans le lieu abritant le supercalculateur/$\n" +
                "-/ sktrans.dtsl //configure le skid pour detranslater (téléporter) les LG depuis le lieu abritant le supercalculateur/$\n\n" +
                "//(la selection des LG est automatique dans le cas de l'embarquement)/$\n" +
                "-/ sktrans.nomLG //selectionne un LG/$\n" +
                "-/ sktrans.all //selectionne tout les LG/$\n" +
                "-/ sktrans.reset //déselectionne les LG/$\n\n" +
                "-/ sktrans.exe //transfère les LG selectionnés via le mode choisi, si ils sont disponibles/$", 
                
                "Skid (trasferimento)\n" +
                "//Gestisci il trasferimento dei GL (Skid)/$\n" +
                "sktrans\n" +
                "-/ sktrans.ein //imposta la Skid per l'IMBARCO, ovvero il trasferimento dei GL nella Skid/$\n" +
                "-/ sktrans.eout //imposta la Skid per lo SBARCO, ovvero il trasferimento dei GL fuori dalla Skid/$\n" +
                "-/ sktrans.tpin //imposta la Skid per il TELETRASPORTO, ovvero per trasferire i GL dalla Skid nel luogo che ospita il Supercomputer/$\n" +
                "-/ sktrans.tpout //imposta la Skid per il TELETRASPORTO INVERSO, ovvero per trasferire i GL dalla posizione attuale direttamente nella Skid/$\n\n" +
                "//(Nel caso dell'imbarco, la selezione è automatica)/$\n" +
                "-/ sktrans.nomeGL //seleziona un GL/$\n" +
                "-/ sktrans.all //seleziona tutti i GL/$\n" +
                "-/ sktrans.reset //deseleziona tutti i GL/$\n\n" +
                "-/ sktrans.exe /trasferisce i GL selezionati attraverso la modalità selezionata, se questi ultimi sono disponibili/$", 
                
                "Skid (transferencia)\n" +
                "//Manejar las transferencias de Guerreros de Lyoko mediante el Skid/$\n" +
                "sktrans\n" +
                "-/ sktrans.ebq //preparar el EMBARQUE para cargar Guerreros de Lyoko al Skid/$\n" +
                "-/ sktrans.dbq //preparar el DESEMBARQUE para descargar Guerreros de Lyoko desde el Skid/$\n" +
                "-/ sktrans.tpin //preparar el skid para TELETRANSPORTAR AL MUNDO REAL, mandar los GL del skid a la ubicación del superordenador actual/$\n" +
                "-/ sktrans.tpout //preparar el skid para TELETRANSPORTAR AL MUNDO VIRTUAL, devolver los GL al skid desde la ubicación del superordenador/$\n\n" +
                "//(La selección de Guerrero de Lyoko es automática en el caso del embarque)/$\n" +
                "-/ sktrans.nombreGL //seleccionar un Guerrero de Lyoko/$\n" +
                "-/ sktrans.all //seleccionar todos los Guerreros de Lyoko en las proximidades del Skid (o en un teletransportador en el Hangar)/$\n" +
                "-/ sktrans.reset //deseleccionar todos los Guerreros de Lyoko/$\n\n" +
                "-/ sktrans.exe //transferir los Guerreros de Lyoko seleccionados con el modo seleccionado, si están disponibles/$", 
                
                "Skid (transfer)\n" +
                "//Zarządzaj przenoszeniem WL na/z skida/$\n" +
                "sktrans\n" +
                "-/ sktrans.ein //ustaw skida na PRZENIESIENIE DO, aby przenieść WL do środka skida/$\n" +
                "-/ sktrans.eout //ustaw skida na PRZENIESIENIE Z, aby przenieść WL na zewnątrz skida/$\n" +
                "-/ sktrans.tpin //ustaw skida na TELEPORTACJĘ DO, aby wysłać WL ze skida do lokalizacji aktualnego superkomputera/$\n" +
                "-/ sktrans.tpout //ustaw skida na TELEPORTACJĘ Z, aby wysłać WL z miejsca, w którym znajduje się superkomputer, z powrotem do skida/$\n\n" +
                "//(wybór jest automatyczny w przypadku przeniesienia do)/$\n" +
                "-/ sktrans.imięWL /wybierz WL/$\n" +
                "-/ sktrans.all //wybierz wszystkich WL w pobliżu skida (lub na platformie, w przypadku garażu skida)/$\n" +
                "-/ sktrans.reset //anuluj aktualny wybór WL/$\n\n" +
                "-/ sktrans.exe //przenieś wybranych WL w wybrany wcześniej sposób, jeśli są dostępni/$", 
                
                "Skid (transferência) \n" +
                "//Gerenciar transferência dos GL pelo skid/$\n" +
                "sktrans\n" +
                "-/ sktrans.ein //define o skid para EMBARCAR os Guerreiros de Lyoko ao skid/$\n" +
                "-/ sktrans.eout //define o skid para DESEMBARCAR os Guerreiros de lyoko de dentro do skid/$\n" +
                "-/ sktrans.tpin //define o skid para TELEPORTAR os Guerreiros de Lyoko do skid para o local em que o atual supercomputador está/$\n" +
                "-/ sktrans.tpout //define o skid para DEVOLVER os Guerreiros de Lyoko para o skid da localização do supercomputador/$\n\n" +
                "//(A seleção de GL é automática em caso de embarque)/$\n" +
                "-/ sktrans.nomeGL //seleciona um GL/$\n" +
                "-/ sktrans.all //seleciona todos os GL nas proximidades do skid (ou em um pod, no caso do hangar)/$\n" +
                "-/ sktrans.reset //desmarcar os GL/$\n\n" +
                "-/sktrans.exe //transferir os GL selecionados pelo modo selecionado, se estiverem disponíveis/$"
            );

            // Replika search by continent. The eight continent arguments are the bracketed tokens
            // [C_EUROPE] to [C_SPACE], and they are the same in every language, while the notes
            // around them are translated. all targets every continent, and the note on the group
            // says that targeting one continent gives a shorter search. The exe note names
            // smap.syncfrom.hyperscan, the same command the "smap" row lists, as the way to pass
            // the result to the sea map.
            AddRow("hyperscan", 
                "Hyperscan (replika localization)\n" +
                "hyperscan\n" +
                "-/ hyperscan.all //to target all continents/$\n\n" +
                "//To specifically target a continent (shorter research)/$\n" +
                "-/ hyperscan.[C_EUROPE]\n" +
                "-/ hyperscan.[C_NAMERICA]\n" +
                "-/ hyperscan.[C_SAMERICA]\n" +
                "-/ hyperscan.[C_ASIA]\n" +
                "-/ hyperscan.[C_AFRICA]\n" +
                "-/ hyperscan.[C_OCEANIA]\n" +
                "-/ hyperscan.[C_ANTARCTICA]\n" +
                "-/ hyperscan.[C_SPACE]\n\n" +
                "-/ hyperscan.reset\n" +
                "-/ hyperscan.exe //once completed, sync the result to digital sea map (smap.syncfrom.hyperscan)/$", 
                
                "Hyperscan (localisation replikas)\n" +
                "hyperscan\n" +
                "-/ hyperscan.all //pour cibler tout les continents/$\n\n" +
                "//Pour cibler un continent spécifique (recherche plus courte)/$\n" +
                "-/ hyperscan.[C_EUROPE]\n" +
                "-/ hyperscan.[C_NAMERICA]\n" +
                "-/ hyperscan.[C_SAMERICA]\n" +
                "-/ hyperscan.[C_ASIA]\n" +
                "-/ hyperscan.[C_AFRICA]\n" +
                "-/ hyperscan.[C_OCEANIA]\n" +
                "-/ hyperscan.[C_ANTARCTICA]\n" +
                "-/ hyperscan.[C_SPACE]\n\n" +
                "-/ hyperscan.reset\n" +
                "-/ hyperscan.exe //une fois complété, synchronisez le résultat à la carte de la mer numérique (smap.syncfrom.hyperscan)/$", 
                
                "Hyperscan (localizzazione della replika)\n" +
                "hyperscan\n" +
                "-/ hyperscan.all //per prendere di mira tutti i continenti/$\n\n" +
                "//per prendere di mira un continente specifico (ricerca più breve)/$\n" +
                "-/ hyperscan.[C_EUROPE]\n" +
                "-/ hyperscan.[C_NAMERICA]\n" +
                "-/ hyperscan.[C_SAMERICA]\n" +
                "-/ hyperscan.[C_ASIA]\n" +
                "-/ hyperscan.[C_AFRICA]\n" +
                "-/ hyperscan.[C_OCEANIA]\n" +
                "-/ hyperscan.[C_ANTARCTICA]\n" +
                "-/ hyperscan.[C_SPACE]\n\n" +
                "-/ hyperscan.reset\n" +
                "-/ hyperscan.exe //una volta completata la ricerca, sincronizza il risultato sulla mappa del mare digitale (smap.syncfrom.hyperscan)/$", 
                
                "Hiperescáner (localización de Replikas)\n" +
                "hyperscan\n" +
                "-/ hyperscan.all //para establecer como objetivo todos los continentes/$\n\n" +
                "//Para establecer un objetivo específico (si no busca en todo el mundo)/$\n" +
                "-/ hyperscan.[C_EUROPE]\n" +
                "-/ hyperscan.[C_NAMERICA]\n" +
                "-/ hyperscan.[C_SAMERICA]\n" +
                "-/ hyperscan.[C_ASIA]\n" +
                "-/ hyperscan.[C_AFRICA]\n" +
                "-/ hyperscan.[C_OCEANIA]\n" +
                "-/ hyperscan.[C_ANTARCTICA]\n" +
                "-/ hyperscan.[C_SPACE]\n\n" +
                "-/ hyperscan.reset\n" +
                "-/ hyperscan.exe //una vez completado, sincronizar los resultados con el mapa del mar digital (smap.syncfrom.hyperscan)/$",

                "Hiperskan (lokalizacja replik)\n" +
                "hyperscan\n" +
                "-/ hyperscan.all //aby wybrać wszystkie kontynenty/$\n\n" +
                "//aby wybrać konkretny kontynent (szybsze badanie)/$\n" +
                "-/ hyperscan.[C_EUROPE]\n" +
                "-/ hyperscan.[C_NAMERICA]\n" +
                "-/ hyperscan.[C_SAMERICA]\n" +
                "-/ hyperscan.[C_ASIA]\n" +
                "-/ hyperscan.[C_AFRICA]\n" +
                "-/ hyperscan.[C_OCEANIA]\n" +
                "-/ hyperscan.[C_ANTARCTICA]\n" +
                "-/ hyperscan.[C_SPACE]\n\n" +
                "-/ hyperscan.reset\n" +
                "-/ hyperscan.exe //po zakończeniu, zsynchronizuj wyniki z mapą cyfrowego morza (smap.syncfrom.hyperscan)/$", 
                
                "Hyperscan (localização de replikas)\n" +
                "hiperescan\n" +
                "-/ hyperscan.all //para escolher todos os continentes/$\n\n" +
                "//para escolher especificamente um continente (pesquisa mais curta)/$\n" +
                "-/ hyperscan.[C_EUROPE]\n" +
                "-/ hyperscan.[C_NAMERICA]\n" +
                "-/ hyperscan.[C_SAMERICA]\n" +
                "-/ hyperscan.[C_ASIA]\n" +
                "-/ hyperscan.[C_AFRICA]\n" +
                "-/ hyperscan.[C_OCEANIA]\n" +
                "-/ hyperscan.[C_ANTARCTICA]\n" +
                "-/ hyperscan.[C_SPACE]\n\n" +
                "-/ hyperscan.reset\n" +
                "-/ hyperscan.exe //assim que for completo, sincroniza os resultados para o mapa do mar digital (smap.syncfrom.hyperscan)/$"
            );

            // Digital sea map. The two syncfrom lines take in the results of hyperscan and
            // supersonar, whose rows point here. The route commands accept a hub identifier, a
            // world identifier, or an X and Z pair written as two dot-separated parts, as in
            // smap.route.crdX.crdZ. The comment above the route lines says that the skid's closest
            // hub is the origin point. route.reset clears the route.
            AddRow("smap", 
                "SMap (digital sea)\n" +
                "smap //digital sea map gathering all found replikas and hubs/$\n" +
                "-/ smap.syncfrom.hyperscan //import latest replika location found with the hyperscan/$\n" +
                "-/ smap.syncfrom.supersonar //import latest lost signal location found with the supersonar/$\n\n" +
                "//Calculate the route with the closest hub from skid as origin point/$\n" +
                "-/ smap.route.hubIdentifier //calculate the route to an already-discovered hub/$\n" +
                "-/ smap.route.worldIdentifier //calculate the route to closest hub from an already-discovered world/$\n" +
                "-/ smap.route.crdX.crdZ //calculate the route to closest hub from a set of crd/$\n" +
                "-/ smap.route.reset", 
                
                "Smap (carte mer numérique)\n" +
                "smap //carte de la mer numérique recensant les coordonnées de tout les replika trouvés et hubs/$\n" +
                "-/ smap.syncfrom.hyperscan //importe la dernière localisation de replika trouvée par l'hyperscan/$\n" +
                "-/ smap.syncfrom.supersonar //importe la dernière localisation de signal perdu trouvé par le supersonar/$\n\n" +
                "//Calculer la route depuis le hub le plus proche du skid en tant que point d'origine/$\n" +
                "-/ smap.route.identifiantHub //calculer la route vers le hub le plus proche déjà découvert/$\n" +
                "-/ smap.route.identifiantMonde //calculer la route vers le hub le plus proche d'un monde déjà découvert/$\n" +
                "-/ smap.route.crdX.crdZ //calculer la route vers le hub le plus proche des crd entrées/$\n" +
                "-/ smap.route.reset", 
                
                "SMap (mare digitale) \n" +
                "smap //mappa del mare digitale che annota tutte le replike e gli hub scoperti/$\n" +
                "-/ smap.syncfrom.hyperscan //importa la posizione dell'ultima replika scoperta con l'hyperscanner/$\n" +
                "-/ smap.syncfrom.supersonar //importa la posizione dell'ultimo segnale disperso trovato con il supersonar/$\n\n" +
                "//Calcola il percorso per l'Hub più vicino considerando la Skid come punto di partenza/$\n" +
                "-/ smap.route.IdentificatoreHub //calcola il percorso per un altro hub già scoperto/$\n" +
                "-/ smap.route.IdentificatoreMondo //calcola il percorso per l'hub più vicino da un mondo già scoperto/$\n" +
                "-/ smap.route.crdX.crdZ //calcola il percorso per l'hub più vicino da un set di coordinate/$\n" +
                "-/ smap.route.reset", 
                
                "SMap (mapa mar digital)\n" +
                "smap //mapa del Mar Digital recopilando todas las Replikas y hubs encontrados/$\n" +
                "-/ smap.syncfrom.hyperscan //importar ubicación de la última ubicación de Replika encontrada con el Hiperescáner/$\n" +
                "-/ smap.syncfrom.supersonar //importar la última ubicación de señal perdida encontrada con el supersónar/$\n\n" +
                "//Calcular la ruta con el hub más cerca o al Skid Como punto de origen/$\n" +
                "-/ smap.route.identificadorHub //calcular la ruta a un hub ya descubierto/$\n" +
                "-/ smap.route.identificadorMundo //calcular la ruta al hub más cercano a un mundo ya descubierto/$\n" +
                "-/ smap.route.crdX.crdZ //calcular la ruta al hub más cercano a unas ciertas coordenadas/$\n" +
                "-/ smap.route.reset", 
                
                "SMap (morze cyfrowe)\n" +
                "smap //mapa morza cyfrowego, zawierająca wszystkie odnalezione repliki i węzły/$\n" +
                "-/ smap.syncfrom.hyperscan //zaimportuj lokalizację ostatnio odnalezionej za pomocą hiperskanu repliki/$\n" +
                "-/ smap.syncfrom.supersonar //zaimportuj lokalizację ostatnio utraconego sygnału znalezionego za pomocą supersonaru/$\n\n" +
                "//Oblicza trasę przez najbliższy węzeł od skida jako punkt startowy/$\n" +
                "-/ smap.route.identyfikatorWęzła //oblicz trasę do już odnalezionego węzła/$\n" +
                "-/ smap.route.identyfikatorŚwiata //oblicz trasę do węzła najbliższego już odkrytemu światowi/$\n" +
                "-/ smap.route.crdX.crdZ //oblicz trasę do węzła najbliszego podanym koordynatom/$\n" +
                "-/ smap.route.reset", 
                
                "SMap (mapa mar digital)\n" +
                "smap //mapa do mar digital que reúne todas as replikas e hubs encontrados/$\n" +
                "-/ smap.syncfrom.hyperscan //importa as últimas localizações de réplikas encontradas com o hyperscan/$\n" +
                "-/ smap.syncfrom.supersonar //importa última localização do sinal perdido encontrado com o supersonar/$\n\n" +
                "//Calcula a rota com o hub mais próximo do skid como ponto de origem/$\n" +
                "-/ smap.route.numeroHub //calcula a rota para um hub já descoberto/$\n" +
                "-/ smap.route.identificadorMundo //calcula a rota para o hub mais próximo de um mundo já descoberto/$\n" +
                "-/ smap.route.crdX.crdZ //calcula a rota para o hub mais próximo de um grupo de coordenadas/$\n" +
                "-/ smap.route.reset"
            );

            // Virtual world map. crd switches the coordinate display, printcrd writes the
            // coordinates to the terminal, legend explains the minicards, and toweraccess shows
            // the way towers. The build row's notes send the reader to the vmap.toweraccess window
            // for tower access values. The French text calls these commands imprcrd and
            // accestours, and the French build row writes "vmap.accestour". The texts are stored
            // independently and nothing here compares them.
            AddRow("vmap", 
                "VMap (virtual world)\n" +
                "vmap\n" +
                "-/ vmap.crd //activate or deactivate current coordinates display/$\n" +
                "-/ vmap.printcrd //print current coordinates onto the terminal/$\n" +
                "-/ vmap.legend //show minicards meaning/$\n" +
                "-/ vmap.toweraccess //show way towers status/$\n" +
                "-/ vmap.destinationName\n" +
                "-/ vmap.sector5DestinationName", 
                
                "Vmap (carte monde virtuel)\n" +
                "vmap\n" +
                "-/ vmap.crd //active ou désactive l’affichage des coordonnées/$\n" +
                "-/ vmap.imprcrd //imprime les coordonnées actuelles dans le terminal de commandes/$\n" +
                "-/ vmap.legend //affiche la signification des minicartes/$\n" +
                "-/ vmap.accestours //affiche l'état des tours de passage/$\n" +
                "-/ vmap.nomDestination\n" +
                "-/ vmap.nomDestination5eTerritoire", 
                
                "VMap (mondo virtuale) \n" +
                "vmap\n" +
                "-/ vmap.crd //attiva o disattiva la visualizzazione delle coordinate correnti/$\n" +
                "-/ vmap.printcrd //stampa le coordinate correnti sul terminale/$\n" +
                "-/ vmap.legend //mostra i significati delle minicard/$\n" +
                "-/ vmap.toweraccess //mostra lo stato delle torri con ripetitore/$\n" +
                "-/ vmap.nomeDestinazione\n" +
                "-/ vmap.nomeDestinazioneSettore5", 
                
                "VMap (mapa mundo virtual)\n" +
                "vmap\n" +
                "-/ vmap.crd //activar o desactivar el indicador de coordenadas/$\n" +
                "-/ vmap.printcrd //enviar las coordenadas actuales a la terminal/$\n" +
                "-/ vmap.legend //mostrar los significados de las minitarjetas/$\n" +
                "-/ vmap.toweraccess //mostrar el estado de las torres de paso/$\n" +
                "-/ vmap.nombreDestino\n" +
                "-/ vmap.nombreDestinoSector5", 
                
                "VMap (świat wirtualny)\n" +
                "vmap\n" +
                "-/ vmap.crd //aktywuje lub dezaktywuje wyświetlanie aktualnych koordynatów/$\n" +
                "-/ vmap.printcrd //wpisuje aktualne koordynaty do terminala/$\n" +
                "-/ vmap.legend //pokazuje znaczenie mini-kart/$\n" +
                "-/ vmap.toweraccess //pokazuje status wież przejścia/$\n" +
                "-/ vmap.nazwaCelu\n" +
                "-/ vmap.nazwaCeluSektora5", 
                
                "VMap (mapa mundo virtual)\n" +
                "vmap\n" +
                "-/ vmap.crd //ativa ou desativa a exibição das coordenadas atuais/$\n" +
                "-/ vmap.printcrd //imprime as coordenadas atuais no terminal/$\n" +
                "-/ vmap.legend //mostra os significados dos mini-cartões/$\n" +
                "-/ vmap.toweraccess //mostra o estado das torres de passagem/$\n" +
                "-/ vmap.nomeDestino\n" +
                "-/ vmap.nomeDestinoSetor5"
            );

            // Global map. gmap.district gives the overall view. A location name, a monitor name or
            // a lyokowarrior name can follow gmap directly, and the three are told apart only by
            // the value. syncfrom.tv takes data from the TV window, opened by the bare "tv"
            // command in the "other" row. The French text writes the district command as
            // "gmap.quartier".
            AddRow("gmap", 
                "GMap (global)\n" +
                "gmap\n" +
                "-/ gmap.district //overall view/$\n" +
                "-/ gmap.locationName\n" +
                "-/ gmap.monitorName\n" +
                "-/ gmap.lwName\n" +
                "-/ gmap.syncfrom.tv //get data from tv window/$", 
                
                "Gmap (carte globale)\n" +
                "gmap\n" +
                "-/ gmap.quartier //vue d'ensemble/$\n" +
                "-/ gmap.nomLieu\n" +
                "-/ gmap.nomMoniteur\n" +
                "-/ gmap.nomLG\n" +
                "-/ gmap.syncfrom.tv //synchroniser des données depuis la fenêtre TV/$", 
                
                "GMap (globale) \n" +
                "gmap\n" +
                "-/ gmap.district //visione generale/$\n" +
                "-/ gmap.nomePosizione\n" +
                "-/ gmap.nomeMonitor\n" +
                "-/ gmap.nomeGL\n" +
                "-/ gmap.syncfrom.tv //recupera dati dalla finestra della tv/$", 
                
                "GMap (mapa global)\n" +
                "gmap\n" +
                "-/ gmap.district //vista global/$\n" +
                "-/ gmap.nombreLugar\n" +
                "-/ gmap.nombreMonitor\n" +
                "-/ gmap.nombreGL\n" +
                "-/ gmap.syncfrom.tv //sincronizar los datos seleccionados en la ventana de TV/$", 
                
                "GMap (globalna)\n" +
                "gmap\n" +
                "-/ gmap.district //ogólny widok/$\n" +
                "-/ gmap.nazwaLokacji\n" +
                "-/ gmap.nazwaMonitora\n" +
                "-/ gmap.imięWL\n" +
                "-/ gmap.syncfrom.tv //pobiera dane z okna tv/$", 
                
                "GMap (mapa global)\n" +
                "gmap\n" +
                "-/ gmap.district //visão geral/$\n" +
                "-/ gmap.nomeLocal\n" +
                "-/ gmap.nomeMonitor\n" +
                "-/ gmap.nomeGL\n" +
                "-/ gmap.syncfrom.tv //sincroniza os dados selecionados da janela web/$"
            );

            // Replika factory map. legend explains what the map's elements mean, and a
            // lyokowarrior name selects that warrior and makes them group leader. The crypto row's
            // rmap sub-command uses the same word but is a separate entry.
            AddRow("rmap", 
                "RMap (replika factory map)\n" +
                "rmap\n" +
                "-/ rmap.legend //show elements meaning/$\n" +
                "-/ rmap.lwName //select and set the LW as group leader/$", 
                
                "RMap (carte usines de replika)\n" +
                "rmap\n" +
                "-/ rmap.legend //affiche la signification des éléments/$\n" +
                "-/ rmap.nomLG //sélectionne et définit le LW comme chef de groupe/$", 
                
                "RMap (mappa fabbrica replika)\n" +
                "rmap\n" +
                "-/ rmap.legend //mostra il significato degli elementi/$\n" +
                "-/ rmap.nomeGL //seleziona e imposta il GL come leader del gruppo/$", 
                
                "RMap (mapa fábrica Replika)\n" +
                "rmap\n" +
                "-/ rmap.legend //mostrar el significado de los elementos/$\n" +
                "-/ rmap.nombreGL //seleccionar y establecer el Guerrero de Lyoko como líder/$", 
                
                "RMap (mapa fabryki repliki)\n" +
                "rmap\n" +
                "-/ rmap.legend //pokazuje znaczenie elementów/$\n" +
                "-/ rmap.imięWL //wybiera i ustawia WL jako lidera grupy/$", 
                
                "RMap (mapa da fábrica da replika)\n" +
                "rmap\n" +
                "-/ rmap.legend //mostrar o significado dos elementos/$\n" +
                "-/ rmap.nomeGL //selecionar e definir o GL como líder do grupo/$"
            );

            // Replika factory floor plans. A floor number jumps to that floor, and down and up
            // step one floor at a time. Only the floor-number argument name and the heading are
            // translated.
            AddRow("rplan", 
                "RPlans (replika factory plans)\n" +
                "rplan\n" +
                "-/ rplan.floorNumber\n" +
                "-/ rplan.down\n" +
                "-/ rplan.up", 
                
                "RPlans (plans usines de replika)\n" +
                "rplan\n" +
                "-/ rplan.numeroEtage\n" +
                "-/ rplan.down\n" +
                "-/ rplan.up", 
                
                "RPlans (piano fabbrica replika)\n" +
                "rplan\n" +
                "-/ rplan.numeroPiano\n" +
                "-/ rplan.down\n" +
                "-/ rplan.up", 
                
                "RPlans (planos fábrica Replika)\n" +
                "rplan\n" +
                "-/ rplan.númeroPlanta\n" +
                "-/ rplan.down\n" +
                "-/ rplan.up", 
                
                "RPlans (plany fabryki repliki)\n" +
                "rplan\n" +
                "-/ rplan.numerPiętra\n" +
                "-/ rplan.down\n" +
                "-/ rplan.up", 
                
                "RPlans (planos de fábrica da replika)\n" +
                "rplan\n" +
                "-/ rplan.numeroPiso\n" +
                "-/ rplan.down\n" +
                "-/ rplan.up"
            );

            AddRow("nethack", 
                "NetHack (antenna's network)\n" +
                "nethack //only from laptop connected to kadic's antenna/$\n" +
                "-/ nethack.loc\n" +
                "-/ nethack.antennaIdentifier\n" +
                "-/ nethack.exe", 
                
                "NetHack (réseau d'antennes)\n" +
                "nethack //uniquement depuis l'ordinateur portable branché à l'antenne de Kadic/$\n" +
                "-/ nethack.loc\n" +
                "-/ nethack.identifiantAntenne\n" +
                "-/ nethack.exe", 
                
                "NetHack (rete dell'antenna)\n" +
                "nethack //solamente dal portatile collegato all'antenna del Kadic/$\n" +
                "-/ nethack.loc\n" +
                "-/ nethack.identificatoreAntenna\n" +
                "-/ nethack.exe", 
                
                "NetHack (red de antenas)\n" +
                "nethack //sólo desde el portátil conectado a la antena de Kadic/$\n" +
                "-/ nethack.loc\n" +
                "-/ nethack.identificadorAntena\n" +
                "-/ nethack.exe", 
                
                "NetHack (sieć\u00A0anten)\n" +
                "nethack //tylko z laptopa podłączonego do anteny w kadic/$\n" +
                "-/ nethack.loc\n" +
                "-/ nethack.identyfikatorAnteny\n" +
                "-/ nethack.exe", 
                
                "NetHack (mapa de rede de antenas)\n" +
                "nethack // apenas através do computador portátil ligado à antena da kadic/$\n" +
                "-/ nethack.loc\n" +
                "-/ nethack.identificadorAntena\n" +
                "-/ nethack.exe"
            );

            // Network decelerator. The notes order the two steps: syncfrom.web first takes the
            // data searched in the web tool, described by the "web" row, and exe runs once that
            // data is synchronised.
            AddRow("netcontrol", 
                "NetControl (network decelerator)\n" +
                "netcontrol\n" +
                "-/ netcontrol.syncfrom.web //sync searched data towards network decelerator/$\n" +
                "-/ netcontrol.exe  //once the data is synchronized from the web research/$",
                
                "NetControl (ralentisseur de réseau)\n" +
                "netcontrol\n" +
                "-/ netcontrol.syncfrom.web //synchronise la data recherchée sur le web/$\n" +
                "-/ netcontrol.exe //une fois les donnée synchronisées depuis la recherche web/$",
                
                "NetControl (rallentatore di rete)\n" +
                "netcontrol\n" +
                "-/ netcontrol.syncfrom.web //sincronizza i dati del web verso il deleleratore di rete/$\n" +
                "-/ netcontrol.exe  //dopo che i dati sono stati sincronizzati dalla ricerca sul web/$",
                
                "NetControl (ralentizador de red)\n" +
                "netcontrol\n" +
                "-/ netcontrol.syncfrom.web //sincronizar los datos de la web con el ralentizador de red)/$\n" +
                "-/ netcontrol.exe //una vez los datos están sincronizados de la búsqueda web/$",

                "NetControl (spowalniacz sieci)\n" +
                "netcontrol\n" +
                "-/ netcontrol.syncfrom.web //synchronizuje wyszukane dane ze spowalniaczem sieci/$\n" +
                "-/ netcontrol.exe //po zsynchronizowaniu danych z badania sieci/$",

                "NetControl (desacelerador de rede)\n" +
                "netcontrol\n" +
                "-/ netcontrol.syncfrom.web //sincronizar os dados pesquisados com o desacelerador de rede/$\n" +
                "-/ netcontrol.exe //uma vez que os dados são sincronizados a partir da pesquisa na web/$"
            );

            // Web search commands. home.search, home.suggest and home.suggestionNumber run under
            // "home". suggest opens the suggestion list, and its entries are then picked by
            // number. prev goes back, and reset clears the current input on certain pages. Only
            // the suggestion-number argument name is translated.
            AddRow("web", 
                "Web (research)\n" +
                "web\n" +
                "-/ web.home.search\n" +
                "-/ web.home.suggest //opens research suggestion list/$\n" +
                "-/ web.home.suggestionNumber\n" +
                "-/ web.prev\n" +
                "-/ web.reset //reset current input in specific pages/$",
                
                "Web (recherche)\n" +
                "web\n" +
                "-/ web.home.search\n" +
                "-/ web.home.suggest //ouvre la liste des suggestions de recherche/$\n" +
                "-/ web.home.numeroSuggestion\n" +
                "-/ web.prev\n" +
                "-/ web.reset //enlève l'entrée actuelle selon certaines pages/$",
                
                "Web (ricerca)\n" +
                "web\n" +
                "-/ web.home.search\n" +
                "-/ web.home.suggest //apre la ricerca dell'elenco dei suggerimenti/$\n" +
                "-/ web.home.numeroSuggerimento\n" +
                "-/ web.prev\n" +
                "-/ web.reset //ripristina l'entrata attuale in pagine specifiche/$",
                
                "Web (búsqueda)\n" +
                "web\n" +
                "-/ web.home.search\n" +
                "-/ web.home.suggest //abrir la lista de sugerencias de búsqueda/$\n" +
                "-/ web.home.númeroSugerencia\n" +
                "-/ web.prev\n" +
                "-/ web.reset //resetear la entrada actual en páginas específicas/$",
                
                "Sieć (research)\n" +
                "web\n" +
                "-/ web.home.search\n" +
                "-/ web.home.suggest //otwiera listę sugerowanych badań/$\n" +
                "-/ web.home.numerSugestii\n" +
                "-/ web.prev\n" +
                "-/ web.reset //resetuje aktualnie wpisaną treść na określonych stronach/$",

                "Web (Busca)\n" +
                "web\n" +
                "-/ web.home.search\n" +
                "-/ web.home.suggest //abre a lista de sugestão de pesquisa/$\n" +
                "-/ web.home.numeroSugestão\n" +
                "-/ web.prev\n" +
                "-/ web.reset //reseta a entrada atual em páginas específicas/$"
            );

            // Diary commands. The first note says that decyphering is only available with Aelita
            // in a way tower. The day-number sub-command then opens that day's entry if it has
            // been decrypted. The French text names the command "journalf", and the Polish heading
            // names the diary differently from the other five.
            AddRow("diaryf",     
                "Taldalor Diary\n" +
                "diaryf //decyphering only available with Aelita in a way tower/$\n" +
                "-/ diaryf.dayNumber //open the diary entry corresponding to the day inputted. If decrypted/$", 
                
                "Journal de Taldalor\n" +
                "journalf //decryptage uniquement disponible via Aelita dans une tour de passage/$\n" +
                "-/ journalf.numJour //ouvre le journal sur l'entrée du jour correspondant (si décryptée)/$", 
                
                "Diario di Taldalor\n" +
                "diaryf //decodificazione disponibile solo in una torre con ripetitore/$\n" +
                "-/ diaryf.NumGiorno //apri il diario inserendo il giorno corrispondente. Se decifrato/$", 
                
                "Diario de Taldalor\n" +
                "diaryf //descifrado sólo disponible con Aelita en una torre de paso/$\n" +
                "-/ diaryf.númeroDía //abrir la entrada del diario correspondiente el día introducido, si está desencriptado/$", 
                
                "Dziennik Franza\n" +
                "diaryf //deszyfrowanie dostępne tylko z Aelitą w wieży przejścia/$\n" +
                "-/ diaryf.numerDnia //otwiera w dzienniku zapis z podanego dnia. Jeżeli odszyfrowany/$", 
                
                "Diário do Taldalor\n" +
                "diaryf //descodificação disponível apenas com a Aelita numa torre de passagem/$\n" +
                "-/ diaryf.numeroDia //abrir a entrada correspondente do diario ao dia introduzido. Se decifrado/$"
            );

            // Commands with no row of their own, plus the function-key shortcut form
            // f.numFKey.nameCommand.parameter. Its note gives the usable keys as 4 to 12 and the
            // example f.4.aelita.devirt, and f.clear.4 removes that shortcut. The "…" in ".4… to
            // .12" is a single ellipsis character inside the literal, not three dots. The French
            // text lists the firewall command as "parefeu", and the recorder note marks that
            // command as story mode only.
            AddRow("other", 
                "Other Commands\n" +
                "tv\n" +
                "f.numFKey.nameCommand.parameter //.4… to .12     example: f.4.aelita.devirt/$\n" +
                "f.clear.numFKey //clear the shortcut example: f.clear.4 /$\n" +
                "energystat\n" +
                "surveillance\n" +
                "firewall\n" +
                "remotestatus\n" +
                "files\n" +
                "recorder //story mode only/$\n" +
                "shutdown", 
                
                "Autres commandes\n" +
                "tv\n" +
                "f.numToucheF.nomCommande.paramètre //.4… jusqu’à .12     exemple : f.4.aelita.devirt/$\n" +
                "f.clear.numFKey //supprimer le raccourci    exemple : f.clear.4 /$\n" +
                "energystat\n" +
                "surveillance\n" +
                "parefeu\n" +
                "remotestatus\n" +
                "files\n" +
                "recorder //mode histoire uniquement/$\n" +
                "shutdown", 
                
                "Altri comandi\n" +
                "tv\n" +
                "f.numTastoF.nomeComando.parametro //.4… to .12     per esempio: f.4.devirt.aelita/$\n" +
                "f.clear.numTastoF // elimina la scelta rapida     per esempio : f.clear.4 /$\n" +
                "energystat\n" +
                "surveillance\n" +
                "firewall\n" +
                "remotestatus\n" +
                "files\n" +
                "recorder //soltanto nella modalità storia/$\n" +
                "shutdown", 
                
                "Otros comandos\n" +
                "tv\n" +
                "f.númeroTeclaF.nombreComando.parámetro //.4… a .12     ejemplo: f.4.aelita.devirt/$\n" +
                "f.clear.númeroTeclaF //borrar el atajo     ejemplo: f.clear.4/$\n" +
                "energystat\n" +
                "surveillance\n" +
                "firewall\n" +
                "remotestatus\n" +
                "files\n" +
                "recorder //grabadora - sólo en el modo historia/$\n" +
                "shutdown", 
                
                "Pozostałe komendy\n" +
                "tv\n" +
                "f.numerKlawiszaF.nazwaKomendy.parametr //.4… do .12 \u00A0\u00A0\u00A0\u00A0przykład: f.4.aelita.devirt/$\n" +
                "f.clear.numerKlawiszaF // usuwa skrót, przykład : f.clear.4 /$\n" +
                "energystat\n" +
                "surveillance\n" +
                "firewall\n" +
                "remotestatus\n" +
                "files\n" +
                "recorder //tylko w trybie opowieści/$\n" +
                "shutdown", 
                
                "Outros Comandos\n" +
                "tv\n" +
                "f.númeroTeclaF.nomeComando.parâmetro // .4… a .12     exemplo: f.1.aelita.devirt/$\n" +
                "f.clear.numTeclaF // limpa o atalho, exemplo: f.clear.4 /$\n" +
                "energystat\n" +
                "surveillance\n" +
                "firewall\n" +
                "remotestatus\n" +
                "files\n" +
                "gravador //apenas no modo história/$\n" +
                "shutdown"
            );
        }
        /// <summary>
        /// Holder for the single instance. A nested class may call the enclosing class's private
        /// constructor, which is how this static field can build the object. The runtime runs a
        /// type's static initialisation once, even when several threads reach it at the same time.
        /// The field is therefore set before its first use and never rebuilt, and every caller of
        /// Instance shares one table.
        /// </summary>
        private class NestedDB {internal static readonly Readme_Cmd instance = new Readme_Cmd();}
        /// <summary>
        /// Always returns the same object. The first access may cause the whole constructor to run,
        /// adding all 38 rows, so that first call costs more than later ones.
        /// </summary>
        public static Readme_Cmd Instance {get {return NestedDB.instance;}}
        /// <summary>
        /// Adds the ID to rowIDs and a new Row to Rows, keeping the two lists at the same length
        /// and index. It does not check for duplicates. For example, calling AddRow("clock", ...) a
        /// second time leaves two "clock" entries, and GetRow keeps returning the first one,
        /// because IndexOf stops at the first match. The six texts go to the Row constructor in the
        /// same order as the parameters, so swapping two texts at a call site stores them under the
        /// wrong languages.
        /// </summary>
        public void AddRow (string ID, string en, string fr, string it, string es, string pl, string pt) {rowIDs.Add (ID); Rows.Add (new Row (ID, en, fr, it, es, pl, pt));}
        /// <summary>
        /// Empties both lists together so they stay parallel. The singleton is not rebuilt
        /// afterwards, so after this call every GetRow logs an error and returns null until AddRow
        /// refills the table. Any Row a caller already holds still exists, because clearing only
        /// removes the lists' references to it.
        /// </summary>
        public void ClearRows () {rowIDs.Clear (); Rows.Clear ();}
        /// <summary>
        /// Finds the row for an ID by exact, case-sensitive match: GetRow("smap") scans rowIDs,
        /// finds "smap" at index 28 and returns Rows[28], while GetRow("Smap") fails. Contains and
        /// IndexOf each scan the list from the start, so a lookup costs up to two passes over 38
        /// entries. A missing ID is reported with an error message and a null result, not an
        /// exception, so callers must check for null before using the Row.
        /// </summary>
        public Row GetRow (string in_RowString){
            // Starts as null so the failure branch can return this variable unchanged.
            Row returnRow = null;
            // Checks for the ID before indexing, because IndexOf would return -1 for a missing ID
            // and Rows[-1] would throw. A null argument also ends up here. Contains(null) is false
            // unless a null ID was added, and the message then shows empty quotes, since
            // concatenating null into a string adds nothing.
            if(!rowIDs.Contains(in_RowString)){
                // Writes to the Unity console as an error, showing the requested ID in quotes.
                Debug.LogError("\"" + in_RowString + "\" is not a member of the \"Readme_Cmd\" IDs enumeration.");
                // Returns null instead of throwing, so a wrong ID reaches the caller as a null
                // Row.
                return returnRow;
            }
            // IndexOf gives the first position of the ID in rowIDs, and that position is used
            // directly on Rows. The result is right only while the two lists have the same length
            // and order, which AddRow and ClearRows maintain and direct edits of the public fields
            // can break.
            returnRow = Rows[rowIDs.IndexOf(in_RowString)];
            // The caller receives the Row object stored in Rows itself, not a copy. Row is a
            // reference type, since returnRow can hold null.
            return returnRow;
        }
    }
}
