/*
 * Builds one shared, in-memory lookup table that maps string IDs to rows of text in six columns,
 * and returns a row by ID. The private constructor fills the table by calling AddRow once per
 * entry, which appends the ID to rowIDs and a new Row to Rows at the same index. GetRow finds an
 * ID's position in rowIDs and reads Rows at that position. The single instance is created through
 * the nested NestedDB holder and reached through Instance, so every caller shares the same two
 * lists, and AddRow or ClearRows calls made by one caller are seen by all. Lookups are exact,
 * case-sensitive string matches on the ID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Translations {
    /// <summary>
    /// Sealed, with only a private constructor, so the instance held by NestedDB is the only Names
    /// object. Its data lives in two public lists, Rows and rowIDs. These must keep the same
    /// length, with the Row at each index belonging to the ID at that index.
    /// </summary>
    public sealed class Names : DB {
        /// <summary>
        /// Fills the whole table in one pass when the single instance is created. In C# the Rows
        /// and _rowIDs field initializers run before this body, so both lists already exist when
        /// the first AddRow call appends to them. Entries are stored in call order: the first
        /// AddRow lands at index 0 of both lists, the second at index 1, and so on. GetRow locates
        /// rows by ID, so reordering these calls changes positions but not what an ID returns,
        /// except where an ID is repeated.
        /// </summary>
        private Names () {
            // An AddRow call may wrap onto a second line, and its seventh argument still fills the
            // last column. As the first call, this row sits at index 0: GetRow("scFrance2") passes
            // the Contains test, IndexOf returns 0 and Rows[0] is returned.
            AddRow("scFrance2", "Boulogne Billancourt Factory", "Usine de Boulogne Billancourt", "Fabbrica di Boulogne Billancourt", "Fábrica de Boulogne-Billancourt", "Fabryka w Boulogne Billancourt",
                "Fábrica de Boulogne Billancourt");
            // A column may hold the same text as the ID or as other columns. Every value is stored
            // exactly as written, and in this row only the pt column differs.
            AddRow("replika", "replika", "replika", "replika", "replika", "replika", "réplika");
            AddRow("replikamountain", "mountain replika", "replika montagne", "replika della montagna", "replika de las montañas", "górska replika", "réplika das montanhas");
            AddRow("replikadesert", "desert replika", "replika desert", "replika del deserto", "replika del desierto", "pustynna replika", "réplika do deserto");
            AddRow("replikaforest", "forest replika", "replika foret", "replika della foresta", "replika del bosque", "leśna replika", "réplika da floresta");
            AddRow("replikaice", "ice replika", "replika banquise", "replika del ghiaccio", "replika del hielo", "lodowa replika", "réplika do gelo");
            AddRow("replikacarthage", "carthage replika", "replika carthage", "replika del settore 5", "replika del sector 5", "replika kartaginy", "réplika do setor 5");
            // IDs can mix upper and lower case. Because the lookup compares case-sensitively,
            // callers must pass reseauLyoko in exactly this casing, while reseau below is a
            // separate key.
            AddRow("reseauLyoko", "lyoko network", "réseau lyoko", "rete di lyoko", "red de lyoko", "sieć Lyoko", "rede de lyoko");
            AddRow("reseau", "network", "réseau", "rete", "red", "sieć", "rede");
            AddRow("maze", "maze", "labyrinthe", "labirinto", "laberinto", "labirynt", "labirinto");
            AddRow("digitalSea", "digital sea", "mer numérique", "mare digitale", "mar digital", "cyfrowe morze", "mar digital");
            AddRow("rorkal", "rorkal", "rorkal", "rorkal", "rorkal", "rorkal", "rorkal");
            AddRow("navskid", "navskid", "navskid", "navskid", "navskid", "navskid", "navskid");
            AddRow("navskidP", "purple navskid", "navskid violet", "navskid viola", "navskid morado", "fioletowy navskid", "navskid roxa");
            AddRow("navskidS", "silver navskid", "navskid argenté", "navskid argento", "navskid plateado", "srebrny navskid", "navsid prata");
            AddRow("navskidY", "yellow navskid", "navskid jaune", "navskid gialla", "navskid amarillo", "żółty navskid", "navsikid amarela");
            AddRow("navskidR", "red navskid", "navskid rouge", "navskid rossa", "navskid rojo", "czerwony navskid", "navskid vermelha");
            AddRow("garageSkid", "skid garage", "garage skid", "hangar della Skid", "hangar del skid", "garaż skida", "hangar do Skid");
            AddRow("skidbladnir", "skidbladnir", "skidbladnir", "skidbladnir", "skidbladnir", "skidbladnir", "skidbladnir");
            AddRow("transporteur", "transporter", "transporteur", "trasportatore", "transportador", "transporter", "transportador");
            AddRow("neutre", "neutral", "neutre", "neutro", "neutro", "neutralny", "neutro");
            // These two IDs share the en text but differ in the other columns. They remain
            // separate keys, so each is found only by its own ID.
            AddRow("lgXana", "xanafiedLw", "lgXanatifié", "GL Xanificato", "GLXanificado", "zxanafikowanyWL", "GLXanificado");
            AddRow("lgXanaPluriel", "xanafiedLw", "lgXanatifiés", "GL Xanificati", "GLXanificados", "zxanafikowaniWL", "GLXanificados");

            //les persos:
            AddRow("delmas", "mr delmas", "m. delmas", "sig. delmas", "sr. delmas", "pan delmas", "sr. delmas");
            AddRow("hertz", "mrs hertz", "mlle hertz", "sig.ra hertz", "srta. hertz", "pani hertz", "sra. hertz");
            AddRow("dellarobbia", "mr. dellarobbia", "m. dellarobbia", "sig. dellarobbia", "sr. dellarobbia", "pan dellarobbia", "sr. dellarobbia");
            AddRow("dellarobbia2", "ms. dellarobbia", "mme. dellarobbia", "sig.ra dellarobbia", "sra. dellarobbia", "pani dellarobbia", "sra. dellarobbia");
            AddRow("dunbar", "mr. dunbar", "m. dunbar", "sig. dunbar", "sr. dunbar", "pan dunbar", "sr. dunbar");
            AddRow("dunbar2", "ms. dunbar", "mme. dunbar", "sig.ra dunbar", "sra. dunbar", "pani dunbar", "sra. dunbar");
            AddRow("stern", "mr. stern", "m. stern", "sig. stern", "sr. stern", "pan stern", "sr. stern");
            AddRow("stern2", "ms. stern", "mme. stern", "sig.ra stern", "sra. stern", "pani stern", "sra. stern");
            AddRow("ishiyama", "mr. ishiyama", "m. ishiyama", "sig. ishiyama", "sr. ishiyama", "pan ishiyama", "sr. ishiyama");
            AddRow("ishiyama2", "ms. ishiyama", "mme. ishiyama", "sig.ra ishiyama", "sra. ishiyama", "pani ishiyama", "sra. ishiyama");
            // A different ID can carry exactly the same six strings as another row, here the row
            // above. The rows stay separate entries, so changing the text of one leaves the other
            // as it is.
            AddRow("aikiko", "ms. ishiyama", "mme. ishiyama", "sig.ra ishiyama", "sra. ishiyama", "pani ishiyama", "sra. ishiyama");
            AddRow("jimmorales", "jim morales", "jim morales", "jim morales", "jim morales", "jim morales", "jim morales");
            // Differs from the row above only in the fr column. Callers choose between the two
            // rows solely by ID.
            AddRow("jimmorales2", "jim morales", "jim moralès", "jim morales", "jim morales", "jim morales", "jim morales");
            AddRow("hiroki", "hiroki ishiyama", "hiroki ishiyama", "hiroki ishiyama", "hiroki ishiyama", "hiroki ishiyama", "hiroki ishiyama");
            AddRow("johnny", "johnny cleary", "johnny cleary", "johnny cleary", "johnny cleary", "johnny cleary", "johnny cleary");
            AddRow("nicolas", "nicolas poliakoff", "nicolas poliakoff", "nicolas poliakoff", "nicolás poliakoff", "nicolas poliakoff", "nicolas poliakoff");
            AddRow("herve", "herb pichon", "hervé pichon", "herb pichon", "herb pichon", "herb pichon", "herb pichon");
            AddRow("milly", "milly solovieff", "milly solovieff", "milly solovieff", "milly solovieff", "milly solovieff", "milly solovieff");
            AddRow("tamiya", "tamiya diopp", "tamiya diopp", "tamiya diopp", "tamiya diopp", "tamiya diopp", "tamiya diopp");
            AddRow("sandra", "sandra dialo", "sandra dialo", "sandra dialo", "sandra dialo", "sandra dialo", "sandra dialo");
            AddRow("sissidelmas", "sissi delmas", "sissi delmas", "sissi delmas", "sissi delmas", "sissi delmas", "sissi delmas");
            AddRow("city", "City", "Ville", "Città", "Ciudad", "Miasto", "Cidade");
            AddRow("kadic", "Kadic", "Kadic", "Kadic", "Kadic", "Kadic", "Kadic");
            AddRow("woods", "Woods", "Bois", "Bosco", "Bosque", "Bór", "Bosque");
            AddRow("factory", "Factory", "Usine", "Fabbrica", "Fábrica", "Fabryka", "Fábrica");
            // This ID is added again further down with the same text. Both calls append, so rowIDs
            // holds it twice. GetRow uses IndexOf, which returns the first match, so lookups
            // return this earlier row.
            AddRow("ishihouse", "Yumi's House", "Maison de Yumi", "Casa di Yumi", "Casa de Yumi", "Dom Yumi", "Casa da Yumi");
            AddRow("virtualWorld", "Virtual World", "Monde Virtuel", "Mondo Virtuale", "Mundo virtual", "Świat Wirtualny", "Mundo Virtual");
            // The classic and variation IDs map to identical text. An edit to one row's wording
            // has to be repeated in the other to keep them alike.
            AddRow("classroomclassic", "Classroom", "Salle de classe", "Classe", "Clase", "Klasa", "Sala de Aula");
            AddRow("classroomvariation", "Classroom", "Salle de classe", "Classe", "Clase", "Klasa", "Sala de Aula");
            AddRow("towerinterior", "Tower", "Tour", "Torre", "Torre", "Wieża", "Torre");
            AddRow("towercorridor", "Corridor", "Couloir", "Corridoio", "Pasillo", "Korytarz", "Corredor");
            AddRow("dam", "Dam", "Barrage", "Diga", "Presa", "Tama", "Barragem");
            AddRow("canteen", "Canteen", "Réfectoire", "Mensa", "Cafetería", "Stołówka", "Cantina");
            AddRow("adminhall", "Administration", "Administration", "Amministrazione", "Administración", "Administracja", "Administração");
            AddRow("adminentrance", "Admin. - Entrance", "Admin. - Entrée", "Amministr. - Ingresso", "Administ. - Entrada", "Admin. - Wejście", "Administração - Entrada");
            AddRow("admincorridor", "Admin. - Corridor", "Admin. - Couloir", "Amministr. - Corridoio", "Administr. - Pasillo", "Admin. - Korytarz", "Administração - Corredor");
            AddRow("secretariat", "Secretariat", "Secrétariat", "Segreteria", "Secretaría", "Sekretariat", "Secretaria");
            AddRow("principaloffice", "Principal office", "Bureau du proviseur", "Ufficio del direttore", "Despacho del director", "Gabinet dyrektora", "Sala do Diretor");
            // adminfront is added a second time below with different text. GetRow resolves the ID
            // to this row, because IndexOf stops at the first occurrence.
            AddRow("adminfront", "Central path", "Chemin central", "Percorso principale", "Camino central", "Centralna ścieżka", "Caminho central");
            AddRow("schoolyarda", "Schoolyard A", "Cour A", "Cortile A", "Patio A", "Plac A", "Pátio A");
            AddRow("schoolyarda2", "Schoolyard A", "Cour A", "Cortile A", "Patio A", "Plac A", "Pátio A");
            AddRow("schoolyardb", "Schoolyard B", "Cour B", "Cortile B", "Patio B", "Plac B", "Pátio B");
            AddRow("schoolyardc", "Schoolyard C", "Cour C", "Cortile C", "Patio C", "Plac C", "Pátio C");
            AddRow("schoolyarde", "Schoolyard E", "Cour E", "Cortile E", "Patio E", "Plac E", "Pátio E");
            // This row and the next three IDs carry the same six strings. Each is its own row, so
            // a wording change has to be made in all four to keep them consistent.
            AddRow("schoolyardscience", "Schoolyard Science Building", "Cour Bâtiment des Sciences", "Cortile Edificio di Scienze", "Patio Edificio de Ciencias", "Plac przy Budynku Nauk Ścisłych", "Pátio do Prédio de Ciências");
            AddRow("schoolyardscienceroad", "Schoolyard Science Building", "Cour Bâtiment des Sciences", "Cortile Edificio di Scienze", "Patio Edificio de Ciencias", "Plac przy Budynku Nauk Ścisłych", "Pátio do Prédio de Ciências");
            AddRow("schoolyardscienceback", "Schoolyard Science Building", "Cour Bâtiment des Sciences", "Cortile Edificio di Scienze", "Patio Edificio de Ciencias", "Plac przy Budynku Nauk Ścisłych", "Pátio do Prédio de Ciências");
            AddRow("schoolyardback2", "Schoolyard Science Building", "Cour Bâtiment des Sciences", "Cortile Edificio di Scienze", "Patio Edificio de Ciencias", "Plac przy Budynku Nauk Ścisłych", "Pátio do Prédio de Ciências");
            // This ID and the next one map to identical text but are independent rows.
            AddRow("adminroadfront", "Road to Administration Building", "Chemin vers le Bâtiment Administratif", "Sentiero per la Palazzina Amministrativa", "Camino al Edificio de Administración",
                "Droga do Budynku Administracji", "Caminho para o Edifício da Administração");
            AddRow("annex_topark_1", "Road to Administration Building", "Chemin vers le Bâtiment Administratif", "Sentiero per la Palazzina Amministrativa", "Camino al Edificio de Administración",
                "Droga do Budynku Administracji", "Caminho para o Edifício da Administração");
            // Second row under the ID adminfront. It is appended to Rows like any other row, but
            // GetRow("adminfront") returns the earlier entry because IndexOf yields the lowest
            // matching index. This row can be reached only by reading Rows directly at its
            // position.
            AddRow("adminfront", "Administration Building", "Bâtiment Administratif", "Palazzina Amministrativa", "Edificio de Administración", "Budynek Administracji", "Prédio Administrativo");
            AddRow("adminroadangle", "Administration Building Corner", "Angle du Bâtiment Administratif", "Angolo della Palazzina Amministrativa", "Esquina del Edificio de Administración", "Róg Budynku Administracji",
                "Edifício de Administração - Canto");
            AddRow("gymarcades", "Gym - Arcades", "Gymnase - Arcades", "Palestra - Portici", "Gimnasio - Soportales", "Sala gimnastyczna - Arkady", "Ginásio - Arcadas");
            AddRow("gymcorridor", "Gym - Corridor", "Gymnase - Corridor", "Palestra - Corridoio", "Gimnasio - Pasillo", "Sala gimnastyczna - Korytarz", "Ginásio - Corredor");
            AddRow("gymlockers", "Gym - Lockers", "Gymnase - Vestiaires", "Palestra - Armadietti", "Gimnasio - Vestuarios", "Sala gimnastyczna - Szafki", "Ginásio - Armários");
            AddRow("gymstorage", "Gym - Storage", "Gymnase - Entrepôt", "Palestra - Ripostiglio", "Gimnasio - Almacén", "Sala gimnastyczna - Magazyn", "Ginásio - Armazém");
            AddRow("gymboiler", "Gym - Boiler", "Gymnase - Chaufferie", "Palestra - Caldaia", "Gimnasio - Calderas", "Sala gimnastyczna - Kotłownia", "Ginásio - Caldeiras");
            AddRow("gymbackyard", "Gym - Backyard", "Gymnase - Arrière-cour", "Palestra - Retro", "Gimnasio - Patio trasero", "Sala gimnastyczna - Podwórko", "Ginásio - Pátio Traseiro");

            // dorm is added again later with longer text. Lookups by this ID return this row, the
            // first one appended.
            AddRow("dorm", "Dorms", "Dortoirs", "Dormitori", "Dormitorios", "Internat", "Dormitórios");
            AddRow("dormgf", "Dorms - Ground Floor", "Dortoirs - Rez de chaussée", "Dormitori - Piano terra", "Dormitorios - Planta baja", "Internat - parter", "Dormitórios - Térreo");
            AddRow("dormshowers", "Showers", "Douches", "Docce", "Duchas", "Prysznice", "Chuveiros");
            AddRow("dormstairsboys", "Boys Floor - Stairs", "Étage des Garçons - Escalier", "Piano dei ragazzi - Gradini", "Planta de los chicos - Escalera", "Piętro Chłopców - Schody",
                "Piso dos Rapazes - Escadas");
            AddRow("dormstairsgirls", "Girls Floor - Stairs", "Étage des Filles - Escalier", "Piano delle ragazze - Gradini", "Planta de las chicas - Escalera", "Piętro Dziewczyn - Schody",
                "Piso das Raparigas - Escadas");
            AddRow("dormstairsattic", "Attic - Stairs", "Grenier - Escalier", "Attico - Gradini", "Ático - Escalera", "Strych - Schody", "Sótão - Escadas");
            AddRow("toilets", "Toilets", "Toilettes", "Bagni", "Aseos", "Toalety", "Casas de banho");
            AddRow("frontfactory", "Factory's bow", "Proue de l'usine", "Prua della fabbrica ", "Proa de la fábrica", "dziób fabryki", "Proa da Fábrica");
            // The fr through pt columns are stored as empty strings exactly as passed; only the en
            // column carries text for this ID.
            AddRow("buffer", "Buffer", "", "", "", "", "");

            // Two IDs with the same text. Lookup never falls back from one ID to another, so each
            // must be present under its exact spelling.
            AddRow("dormboys_exitbedroom_j", "Boys Floor", "Étage des Garçons", "Piano dei ragazzi", "Planta de chicos", "Piętro Chłopców", "Andar dos meninos");
            AddRow("dormboys", "Boys Floor", "Étage des Garçons", "Piano dei ragazzi", "Planta de chicos", "Piętro Chłopców", "Andar dos meninos");
            AddRow("dormgirls", "Girls Floor", "Étage des Filles", "Piano delle ragazze", "Planta de chicas", "Piętro Dziewczyn", "Andar das meninas");
            AddRow("dormattic", "Attic", "Grenier", "Attico", "Ático", "Strych", "Sotão");
            AddRow("dormatticentrance", "Attic Entrance", "Entrée du Grenier", "Ingresso dell'attico", "Entrada al ático", "Wejście na strych", "Entrada do Sotão");

            // Second dorm row. As with every repeated ID, GetRow returns the first dorm entry,
            // added earlier, so this one is reached only through Rows.
            AddRow("dorm", "Building.A - Dorms", "Bat.A - Dortoir", "Edif.A - Dormitori", "Edif.A - Dormitorios", "Bud.A - Internat", "Edif. A - Dormitórios");
            AddRow("dormb", "Building.B - Dorms", "Bat.B - Dortoir", "Edif.B - Dormitori", "Edif.B - Dormitorios", "Bud.B - Internat", "Edif. B - Dormitórios");
            AddRow("dormc", "Building.C - Dorms", "Bat.C - Dortoir", "Edif.C - Dormitori", "Edif.C - Dormitorios", "Bud.C - Internat", "Edif. C - Dormitórios");

            AddRow("arcadesa", "Building.A - Arcades", "Bat.A - Arcades", "Edif.A - Portici", "Edif.A - Soportales", "Bud.A - Arkady", "Edif. A - Arcadas");
            AddRow("arcadesb", "Building.B - Arcades", "Bat.B - Arcades", "Edif.B - Portici", "Edif.B - Soportales", "Bud.B - Arkady", "Edif B. - Arcadas");
            AddRow("hallb", "Building.B - Hall", "Bat.B - Hall", "Edif.B - Hall", "Edif.B - Hall", "Bud.B - Hol", "Edif. B - Hall");
            AddRow("dormboiler", "Building.B - Boiler", "Bat.B - Chaufferie", "Edif.B - Caldaia", "Edif.B - Calderas", "Bud.B - Kotłownia", "Edif. B - Caldeiras");
            AddRow("arcadesc", "Building.C - Arcades", "Bat.C - Arcades", "Edif.C - Portici", "Edif.C - Soportales", "Bud.C - Arkady", "Edif. C - Arcadas");
            AddRow("arcadesf", "Back Arcades", "Arcades arrières", "Portici Posteriori", "Soportales traseros", "Tylne Arkady", "Arcadas Traseiras");

            AddRow("gym", "Gym", "Gymnase", "Palestra", "Gimnasio", "Sala gimnastyczna", "Ginásio");
            AddRow("gymfield", "Sports Field", "Terrain de Sport", "Campo Sportivo", "Campo de deportes", "Boisko", "Campo de desporto");

            AddRow("dormextfacade", "Exterior Facade", "Facade Extérieure", "Facciata Esteriore", "Fachada exterior", "Fasada zewnętrzna", "Fachada Exterior");

            //parc
            AddRow("park", "Park", "Parc", "Parco", "Parque", "Park", "Parque");
            AddRow("parkegouts", "Park sewers", "Parc égouts", "Tombino del parco", "Alcantarillas del parque", "Kanały w Parku", "Esgotos do parque");
            AddRow("parkroadentrance", "Park road entrance", "Parc chemin entrée", "Ingresso sentiero del parco", "Entrada al camino del parque", "Wejście na Parkową ścieżkę", "Entrada do caminho do parque");
            AddRow("parkroadannex", "Park road annex", "Parc chemin annexe", "Ingresso parco annesso", "Camino del parque anexo", "Łącznik parkowej ścieżki", "Anexo do Caminho do Parque");
            AddRow("parkroadangle", "Park road - angle", "Parc chemin - angle", "Sentiero del parco", "Camino del parque", "Parkowa ścieżka", "Caminho C do Parq");
            AddRow("parkroada", "Park road A", "Parc chemin A", "Sentiero del parco A", "Camino del parque A", "Parkowa ścieżka A", "Caminho A do Parque");
            AddRow("parkroadb", "Park road B", "Parc chemin B", "Sentiero del parco B", "Camino del parque B", "Parkowa ścieżka B", "Caminho B do Parque");
            AddRow("parkroadarcades", "Park road arcades", "Parc chemin arcades", "Portici sentiero del parco", "Soportales camino del parque", "Arkady przy Parkowej ścieżce", "Arcadas do caminho do Parque");
            AddRow("parkbigtree", "Park - big tree", "Parc - grand arbre", "Parco - albero grande", "Parque - Gran Árbol", "Park - duże drzewo", "Parque - árvore grande");
            AddRow("parklong", "Park - long road", "Parc - long chemin", "Parco - strada lunga", "Parque - Camino largo", "Park - długa droga", "Parque - estrada longa");
            AddRow("parktoolshed", "Toolshed", "Cabane à outils", "Capanno degli attrezzi", "Cobertizo", "Szopa", "Saguão de Ferramentas");

            AddRow("underground", "Underground", "Souterrain", "Sotterraneo", "Subterráneo", "Podziemia", "subterrâneo");
            AddRow("factoryshore", "Factory - Left Shore", "Usine - Rive Gauche", "Fabbrica - Litorale Sinistro", "Fábriga - Ribera izquierda", "Fabryka - Lewy brzeg",
                "Fábrica - Costa Esquerda");
            AddRow("factoryshoreright", "Factory - Right Shore", "Usine - Rive Droite", "Fabbrica - Litorale Destro", "Fábrica - Ribera derecha", "Fabryka - Prawy brzeg",
                "Fábrica - Costa Direita");

            //égouts
            AddRow("egouts", "Sewers", "Egouts", "Fogne", "Alcantarillas", "Kanały", "Esgotos");
            AddRow("sewerstairs", "Sewers - Stairs", "Egouts - Escaliers", "Fogne - Gradini", "Alcantarillas - Escaleras", "Kanały - Schody", "Esgotos - Escadas");
            AddRow("sewerkadicstairs", "Sewers - Kadic Stairs", "Egouts - Escaliers Kadic", "Fogne - Gradini Kadic", "Alcantarillas - Escaleras Kadic", "Kanały - Schody Kadic", "Esgotos - Escadas Kadic");
            AddRow("sewerside", "Sewers - Side Corridor", "Egouts - Corridor Côté", "Fogne - Corridoio Laterale", "Alcantarillas - Pasillo lateral", "Kanały - Boczny korytarz", "Esgotos - Corredor Lateral");
            AddRow("sewerfactoryladder", "Sewers - Factory Ladder", "Egouts - Echelle Usine", "Fogne - Scala Fabbrica", "Alcantarillas - Escalera Fábrica", "Kanały - Drabina przy Fabryce", "Esgotos - Escadas Fábrica");
            AddRow("sewerhermitagestairs", "Sewers - Hermitage Stairs", "Egouts - Escaliers Hermitage", "Fogne - Gradini Hermitage", "Alcantarillas - Ermita", "Kanały - Schody do Pustelni",
                "Esgotos - Escadas Hermitage");
            AddRow("sewerhub", "Sewers - Hub", "Egouts - Hub", "Fogne - Hub", "Alcantarillas - Hub", "Kanały - Łącznik", "Esgotos - Centro");

            //Ish
            AddRow("ishihouse", "Yumi's House", "Maison de Yumi", "Casa di Yumi", "Casa de Yumi", "Dom Yumi", "Casa da Yumi");
            // Shares its text with ishihouse. The rows are distinct, and GetRow returns whichever
            // one matches the exact ID passed.
            AddRow("ishistreet", "Yumi's House", "Maison de Yumi", "Casa di Yumi", "Casa de Yumi", "Dom Yumi", "Casa da Yumi");
            AddRow("ishikitchen", "Kitchen", "Cuisine", "Cucina", "Cocina", "Kuchnia", "Cozinha");
            AddRow("ishiupfloor", "Upper Floor", "Etage", "Primo piano", "Planta de arriba", "Piętro", "Andar Superior");
            AddRow("ishisalon", "Living Room", "Salon", "Sala da pranzo", "Salon", "Salon", "Sala de Estar");
            AddRow("ishicorridor", "Entrance", "Entrée", "Ingresso", "Entrada", "Wejście", "Entrada");
            AddRow("ishibathroomext", "Bathroom", "Salle de bain", "Bagno", "Cuarto de baño", "Łazienka", "Casa de Banho");
            AddRow("ishibathroomint", "Bathroom", "Salle de bain", "Bagno", "Cuarto de baño", "Łazienka", "Casa de Banho");
            AddRow("ishibedroom", "Bedroom", "Chambre", "Camera da letto", "Habitación", "Sypialnia", "Quarto");
            AddRow("ishigarden", "Garden", "Jardin", "Giardino", "Jardín", "Ogród", "Jardim");


            /* WOODS STUFF*/
            AddRow("citybakerypastry", "Chez Madame Salut", "Chez Madame Salut", "Chez Madame Salut", "Chez Madame Salut", "Chez Madame Salut", "Chez Madame Salut");

            AddRow("bridgefactory", "Bridge", "Pont", "Ponte", "Puente", "Most", "Ponto");

            AddRow("woodsroad", "Forest path", "Chemin forestier", "Strada nel bosco", "Camino del bosque", "Leśna Droga", "Caminho do Bosque");
            AddRow("woodscrossroad", "Crossroads", "Croisée des chemins", "Incrocio del bosco", "Cruce del bosque", "Rozdroże", "Cruzamento do Bosque");
            AddRow("woodsentrance", "Edge of the woods", "Orée du bois", "Estremità del bosco", "Entrada al bosque", "Krawędź lasu", "Entrada do Bosque");

            AddRow("pathwaya", "Woods road A", "Bois sentier A", "Strada del bosco A", "Camino del bosque A", "Las - droga A", "Caminho da Floresta A");
            AddRow("pathwayb", "Woods road B", "Bois sentier B", "Strada del bosco B", "Camino del bosque B", "Las - droga B", "Caminho da Floresta B");
            AddRow("pathwayc", "Woods road C", "Bois sentier C", "Strada del bosco C", "Camino del bosque C", "Las - droga C", "Caminho da Floresta C");
            AddRow("pathwayd", "Woods road D", "Bois sentier D", "Strada del bosco D", "Camino del bosque D", "Las - droga D", "Caminho da Floresta D");
            AddRow("pathwaye", "Woods road E", "Bois sentier E", "Strada del bosco E", "Camino del bosque E", "Las - droga E", "Caminho da Floresta E");

            // Only the en, fr and es columns carry text here. The it, pl and pt columns are stored
            // as empty strings.
            AddRow("therock", "The big rock", "Le grand rocher", "", "La gran roca", "", "");

            AddRow("hospitalext", "Hospital", "Hôpital", "Ospedale", "Hospital", "Szpital", "Hospital");
            AddRow("hospitalcorridor", "Hospital - Corridor", "Hôpital - Couloir", "Ospedale - Corridoio", "Hospital - Pasillo", "Szpital - korytarz", "Hospital - Corredor");
            AddRow("hospitalrooma113", "Hospital - Room A113", "Hôpital - Chambre A113", "Ospedale - Stanza A113", "Hospital - Habitación A113", "Szpital - Pokój A113", "Hospital - Quarto A113");

            AddRow("coffeestreet", "Coffee Street", "Rue du Café", "Strada del Caffé", "Calle del Café", "Ulica Kawowa", "Rua do Café");

            AddRow("kiosquestreet", "Newsstand", "Kiosque à Journaux", "Chiosco del giornalaio", "Kiosco", "Kiosk", "Banca de jornais");

            AddRow("mountaincabin", "Mountain Cabin", "Chalet", "", "Chalet", "", "");


            AddRow("deadtree", "Dead Tree", "L'Arbre mort", "Albero morto", "Arbol Muerto", "Martwe Drzewo", "Árvore Morta");
            AddRow("cliffs", "Cliffs", "Falaises", "Scogliere", "Acantilados", "Klify", "Penhasco");

            AddRow("lab", "Lab", "Laboratoire", "Laboratorio", "Laboratorio", "Laboratorium", "Laboratório");
            AddRow("superc", "Supercomputer", "Supercalculateur", "Supercomputer", "Superordenador", "Superkomputer", "Supercomputador");

            AddRow("bedroomj", "Jeremy's bedroom", "Chambre de Jérémie", "Camera da letto di Jeremy", "Habitación de Jeremy", "pokój Jeremiego", "Quarto do Jeremie");
            AddRow("bedroomj2", "Jeremy's bedroom", "Chambre de Jérémie", "Camera da letto di Jeremy", "Habitación de Jeremy", "pokój Jeremiego", "Quarto do Jeremie");
            AddRow("bedroomjim", "Jim's bedroom", "Chambre de Jim", "Camera da letto di Jim", "Habitación de Jim", "pokój Jima", "Quarto do Jim");
            AddRow("bedroomulrichodd", "Odd & Ulrich's bedroom", "Chambre d'Ulrich et Odd", "Camera da letto di Odd e Ulrich", "Habitación de Ulrich y Odd", "pokój Odda i Ulricha", "Quarto do Odd & Ulrich");
            AddRow("bedroomnicoherve", "Nicolas & Herb's bedroom", "Chambre de Nicolas et Hervé", "Camera da letto di Herb e Nicolas", "Habitación de Nicolás y Herb",
                "pokój Nicolasa i Herba", "Quarto do Nicolas & Herb");
            AddRow("bedrooma", "Aelita's bedroom", "Chambre d'Aelita", "Camera da letto di Aelita", "Habitación de Aelita", "pokój Aelity", "Quarto da Aelita");
            AddRow("bedroomsissi", "Sissi's bedroom", "Chambre de Sissi", "Camera da letto di Sissi", "Habitación de Sissi", "pokój Sissi", "Quarto da Sissi");
            AddRow("bedroomjulien", "Julien's bedroom", "Chambre de Julien", "Camera da letto di Julien", "Habitación de Julien", "pokój Julien", "Quarto do Julien");
            AddRow("bedroombastien", "Bastien's bedroom", "Chambre de Bastien", "Camera da letto di Bastien", "Habitación de Bastien", "pokój Bastien", "Quarto do Bastien");
            AddRow("bedroomchristophe", "Christophe's bedroom", "Chambre de Christophe", "Camera da letto di Christophe", "Habitación de Christophe", "pokój Christophe", "Quarto do Christophe");
            AddRow("bedroommatthieu", "Matthieu's bedroom", "Chambre de Matthieu", "Camera da letto di Matthieu", "Habitación de Matthieu", "pokój Matthieu", "Quarto do Matthieu");
            AddRow("bedroommathias", "Mathias's bedroom", "Chambre de Mathias", "Camera da letto di Mathias", "Habitación de Mathias", "pokój Mathias", "Quarto do Mathias");
            AddRow("bedroommillytamiya", "Milly & Tamiya's bedroom", "Chambre de Milly et Tamiya", "Camera da letto di Milly e Tamiya", "Habitación de Milly y Tamiya", "pokój Milly i Tamiyi",
                "Quarto de Milly & Tamiya");

            AddRow("library", "Library", "Librairie", "Biblioteca", "Biblioteca", "Biblioteka", "Biblioteca");
            AddRow("adminarchives", "Archives", "Archives", "Archivi", "Archivos", "Archiwum", "Arquivo");


            AddRow("infirmary", "Infirmary", "Infirmerie", "Infermeria", "Enfermería", "Szpital", "Enfermaria");
            AddRow("infirmaryoffice", "Yolanda's Office", "Bureau de Yolande", "Ufficio di Yolanda", "Despacho de Yolanda", "Gabinet Yolandy", "Sala da Yolanda");

            AddRow("annexentrance", "Annex - Entrance", "Annexe - Entrée", "Annesso - Ingresso", "Anexo - Entrada", "Łącznik - Wejście", "Anexo - Entrada");
            AddRow("annexextup", "Annex - Entrance", "Annexe - Entrée", "Annesso - Ingresso", "Anexo - Entrada", "Łącznik - Wejście", "Anexo - Entrada");
            AddRow("annextheater", "Theater", "Salle de spectacle", "Sala da ballo", "Salón de baile", "Sala balowa", "Salão de Baile");
            AddRow("annexhall", "Annex - Hall", "Annexe - Hall", "Annesso - Hall", "Anexo - Hall", "Łącznik - Hol", "Anexo - Hall");
            AddRow("annexfloor", "Annex - Floor", "Annexe - Etage", "Annesso - Piano", "Anexo - Planta", "Łącznik - Piętro", "Anexo - Térreo");
            AddRow("annexcorridor", "Annex - Corridor", "Annexe - Couloir", "Annesso - Corridoio", "Anexo - Pasillo", "Łącznik - Korytarz", "Anexo - Corredor");
            AddRow("annexbackdoor", "Annex - Backdoor", "Annexe - Porte Arrière", "Annesso - Porta sul Retro", "Anexo - Puerta trasera", "Łącznik - Tylne drzwi",
                "Anexo - Porta Traseira");


            AddRow("science", "Classroom", "Salle de classe", "Classe", "Clase", "Klasa", "Sala de aula");
            AddRow("sciencecorridor", "Science Building - Corridor", "Bâtiments des Sciences - Couloir", "Edificio di Scienze - Corridoio", "Edificio de Ciencias - Pasillo",
                "Budynek Nauk Ścisłych - Korytarz", "Edifício de Ciências - Corredor");
            AddRow("sciencecorridorlower", "Science Building - Corridor", "Bâtiments des Sciences - Couloir", "Edificio di Scienze - Corridoio", "Edificio de Ciencias - Pasillo",
                "Budynek Nauk Ścisłych - Korytarz", "Edifício de Ciências - Corredor");
            AddRow("sciencecomputerroom", "Computers room", "Salle informatique", "Aula di informatica", "Sala de informática", "Sala komputerowa", "Sala de informática");
            AddRow("sciencehall", "Science Building - Hall", "Bâtiments des Sciences - Hall", "Edificio di Scienze - Hall", "Edificio de Ciencias - Hall", "Budynek Nauk Ścisłych - Hol",
                "Edifício de Ciências - Hall");
            AddRow("classroomscience", "Science Classroom", "Salle de classe", "Aula di scienze", "Clase de ciencias", "Klasa przyrodnicza", "Sala de aula");
            AddRow("scienceroofstairs", "Science Building - Roof (Stairs)", "Toit du bâtiment des Sciences (Escaliers)", "Edificio di Scienze - Tetto (Scale)", "Edificio de Ciencias - Tejado (Escaleras)",
                "Budynek Nauk Ścisłych - Dach (Schody)", "Edifício de Ciências - Telhado (Escadas)");
            AddRow("scienceroof", "Science Building - Roof", "Toit du bâtiment des Sciences", "Edificio di Scienze - Tetto", "Edificio de Ciencias - Tejado", "Budynek Nauk Ścisłych - Dach",
                "Edifício de Ciências - Telhado");
            AddRow("bayroom", "Glass room", "Salle vitrée", "Sala vetrata", "Sala acristalada", "Szklarnia", "Sala de vidro");

            AddRow("corridorneural", "Corridor", "Corridor", "Corridoio", "Pasillo", "Korytarz", "Corredor");
            AddRow("corridorcat", "Corridor C", "Corridor C", "Corridoio C", "Pasillo C", "Korytarz C", "Corredor C");
            AddRow("corridorcontrol", "Corridor CC", "Corridor CC", "Corridoio CC", "Pasillo CC", "Korytarz CC", "Corredor CC");

            AddRow("factorymachines", "Engine room", "Salle des machines", "Sala macchine", "Sala de máquinas", "Maszynownia", "Sala de máquinas");
            AddRow("machines2", "Engine room 2", "Salle des machines 2", "Sala macchine 2", "Sala de máquinas 2", "Maszynownia 2", "Sala de máquinas 2");
            AddRow("factoryboiler", "Boiler room", "Chaufferie", "Sala della caldaia", "Sala de calderas", "Kotłownia", "Sala das caldeiras");
            AddRow("factoryboilerk", "Boiler room", "Chaufferie", "Sala della caldaia", "Sala de calderas", "Kotłownia", "Sala das caldeiras");
            // Every column after en holds a single hyphen, stored as given.
            AddRow("factoryskies", "Factory sky", "-", "-", "-", "-", "-");
            AddRow("control", "Control room", "Salle de contrôle", "Sala di controllo", "Sala de control", "Dyspozytornia", "Sala de controlo");
            AddRow("turbines", "Turbines room", "Salle des turbines", "Sala dei turbini", "Sala de turbinas", "Hala turbin", "Sala das turbinas");
            AddRow("level25", "2.5 room", "Salle 2.5", "Sala 2.5", "Sala 2.5", "Pokój 2.5", "Sala 2.5");
            // This row and the damaged variant that follows carry identical text, as do the two
            // scanner rows after them. Each variant is still a separate key and needs its own
            // entry.
            AddRow("cathedral", "Cathedral room", "Salle cathedrale", "Ingresso della fabbrica", "Catedral", "Pokój katedralny", "Catedral");
            AddRow("cathedraldamaged", "Cathedral room", "Salle cathedrale", "Ingresso della fabbrica", "Catedral", "Pokój katedralny", "Catedral");
            AddRow("scanners", "Scanners room", "Salle des scanners", "Sala scanner", "Escáneres", "Pokój skanerów", "Scanners");
            AddRow("scannersdamaged", "Scanners room", "Salle des scanners", "Sala scanner", "Escáneres", "Pokój skanerów", "Scanners");
            AddRow("cable", "Cable", "Cable", "Cavi", "Cable", "Kable", "Cabos");
            AddRow("frontier", "Frontier", "Frontière", "Frontiera", "Frontera", "Granica", "Fronteira");
            AddRow("kadicentrance", "Entrance gate", "Portail d'entrée", "Cancello di ingresso", "Puerta de entrada", "Brama wejściowa", "Portão de Entrada");

            AddRow("hall", "Hall", "Hall", "Hall", "Hall", "Przedpokój", "Hall");
            AddRow("hermitage", "Hermitage", "Hermitage", "Hermitage", "Hermita", "Pustelnia", "Casa Abandonada");
            AddRow("hermitagebedroom", "Hermitage - Bedroom", "Hermitage - Chambre", "Hermitage - Camera da letto", "Hermita - Habitación", "Pustelnia - Sypialnia", "Casa Abandonada - Quarto");
            AddRow("hermitageentranceint", "Hermitage - Entrance", "Hermitage - Entrée", "Hermitage - Ingresso", "Hermita - Entrada", "Pustelnia - Wejście", "Casa Abandonada - Entrada");
            AddRow("hermitageentranceintdamaged", "Hermitage - Entrance", "Hermitage - Entrée", "Hermitage - Ingresso", "Hermita - Entrada", "Pustelnia - Wejście", "Casa Abandonada - Entrada");
            AddRow("hermitageentranceext", "Hermitage - Entrance (Ext)", "Hermitage - Entrée (Ext)", "Hermitage - Ingresso (Ext)", "Hermita - Entrada (Ext)", "Pustelnia - Wejście (Ext)",
                "Casa Abandonada - Entrada (Ext)");
            AddRow("hermitagegarden", "Garden", "Jardin", "Giardino", "Jardín", "Ogród", "Jardim");
            AddRow("hermitagegardendamaged", "Garden", "Jardin", "Giardino", "Jardín", "Ogród", "Jardim");
            AddRow("hermitageoffice", "Office", "Bureau", "Ufficio", "Despacho", "Gabinet", "Sala");
            AddRow("hermitagekitchen", "Kitchen", "Cuisine", "Cucina", "Cocina", "Kuchnia", "Cozinha");
            AddRow("hermitagekitchendamaged", "Kitchen", "Cuisine", "Cucina", "Cocina", "Kuchnia", "Cozinha");
            AddRow("hermitagesalon", "Living room", "Salon", "Salone", "Salón", "Pokój dzienny", "Sala de estar");
            AddRow("hermitagesalondamaged", "Living room", "Salon", "Salone", "Salón", "Pokój dzienny", "Sala de estar");
            AddRow("hermitageboiler", "Boiler room", "Chaufferie", "Sala della caldaia", "Sala de calderas", "Kotłownia", "Sala das caldeiras");

            AddRow("cagibi", "Storeroom", "Cagibi", "Ripostiglio", "Trastero", "Schowek", "Sala de Armários");
            AddRow("closedelevator", "Closed Elevator", "Élévateur Fermé", "Ascensore chiuso", "Ascensor cerrado", "Zamknięta Winda", "Elevador Fechado");

            AddRow("countryRoad", "Country road", "Route de campagne", "Strada di campagna", "Carretera de campo", "Wiejska droga", "Estrada de campo");
            AddRow("gare", "Train Station - Campagne", "Gare - Campagne", "Stazione - Campagne", "Estación de tren - Campagne", "Stacja kolejowa - Campagne", "Estação de Comboios - Campagne");
            AddRow("garelyon", "Train Station", "Gare", "Stazione", "Estación de tren", "Dworzec kolejowy", "Estação de Comboios");
            AddRow("garelockers", "Train Station - Lockers", "Gare - Casiers", "Stazione - Armadietti", "Estación de tren - Taquillas", "Dworzec kolejowy - Szafki", "Estação de Comboios - Cacifos");
            AddRow("gareHall", "Train Station - Hall", "Gare - Hall", "Stazione - Hall", "Estación de tren - Vestíbulo", "Dworzec kolejowy - Hala", "Estação de Comboios - Hall");

            AddRow("river", "River", "Fleuve", "Riva", "Río", "Rzeka", "Rio");

            AddRow("damlab", "Laboratory", "Laboratoire", "Laboratorio", "Laboratorio", "Laboratorium", "Laboratório");
            AddRow("damcorridor", "Corridor", "Couloir", "Corridoio", "Pasillo", "Korytarz", "Corredor");
            AddRow("dammeetingroom", "Meeting Room", "Salle de réunion", "Sala delle riunioni", "Sala de reuniones", "Pokój spotkań", "Sala de Reuniões");
            AddRow("damturbines", "Turbines room", "Salle des turbines", "Sala delle turbine", "Sala de turbinas", "Pokój turbin", "Sala das turbinas");
            AddRow("damparking", "Parking", "Parking", "Parking", "Parking", "Parking", "Estacionamento");
            AddRow("damarchives", "Archives", "Archives", "Archivi", "Archivos", "Archiwum", "Arquivo");
            AddRow("damoffice", "Office", "Bureau", "Ufficio", "Oficina", "Biuro", "Escritório");
            AddRow("damlockers", "Lockers", "Vestiaires", "Armadietti", "Taquillas", "Szatnia", "Cacifos");

            // The ID begins with upper-case letters. Since lookup is case-sensitive, only this
            // exact casing finds the row.
            AddRow("OLDcorridorwindow", "Laboratory - Bayroom", "Laboratoire - Baie", "Laboratorio - Baia", "Laboratorio - Ventanal", "Laboratorium - Trakt", "Laboratório - Baía");

            AddRow("genevaRoom", "Geneva", "Genève", "Ginevra", "Ginebra", "Geneva", "Geneva");
            // This row and several that follow fill only en and fr. The remaining four columns
            // hold empty strings.
            AddRow("genevaHotelCorridor", "Hotel Corridor", "Hotel Corridor", "", "", "", "");
            AddRow("genevaHospital", "Hospital", "Hospital", "", "", "", "");

            AddRow("monmartre", "Paul Bert Street", "Rue Paul Bert", "", "", "", "");
            AddRow("monmartreview", "Jean-Paul Sartre Street", "Rue Jean-Paul Sartre", "", "", "", "");
            AddRow("abattoirs", "Old Slaughterhouse", "Anciens Abattoirs", "", "", "", "");
            AddRow("concertHall", "Concert Hall", "Salle de concert", "", "", "", "");

            AddRow("besaid", "Besaid Village", "Village de Besaid", "Villaggio di Besaid", "Pueblo de Besaid", "Wioska Besaid", "Vila Besaid");
            // Text is stored exactly as written, so the trailing space in the en value is kept in
            // the Row.
            AddRow("awakening", "Station of Awakening ", "Palier de l'Éveil", "Stazione del Risveglio", "Estación del Despertar", "Stacja Przebudzenia", "Estação do Despertar");

            // These test rows fill only the en column.
            AddRow("testroomblue", "Test Room Blue", "", "", "", "", "");
            AddRow("testscenegeneral", "Test Scene General", "", "", "", "", "");
            AddRow("testroomorange", "Test Room Orange", "", "", "", "", "");
            AddRow("testroomgrey", "Test Room Grey", "", "", "", "", "");
            AddRow("testroomhall", "Test Room Hall", "", "", "", "", "");
            AddRow("testroomblack", "Test Room Black", "", "", "", "", "");
            AddRow("testroompuzzle", "Test Room Puzzle", "", "", "", "", "");
            // none is an ordinary entry: GetRow("none") returns a real Row and logs nothing. An ID
            // that was never added instead logs an error and returns null.
            AddRow("none", "none", "", "", "", "", "");

            // week and weekend are distinct keys, even where a column holds the same text in both
            // rows.
            AddRow("earth", "earth", "terre", "terra", "tierra", "ziemia", "terra");
            AddRow("week", "week", "semaine", "settimana ", "semana", "tydzień", "semana");
            AddRow("weekend", "weekend", "semaine", "weekend", "fin de semana", "weekend", "final de semana");

            // The separator is itself a normal row with the ID GAMEPLAYWORDS. It takes a slot in
            // both lists and can be looked up like any other entry.
            AddRow("GAMEPLAYWORDS", "-------------------------", "-------------------------", "-------------------------", "-------------------------", "-------------------------",
                "-------------------------"); // sépare les mots du jeu

            // Rows after the separator follow the same layout. GetRow gives their position in the
            // list no meaning; only the ID decides which row is returned.
            AddRow("shields", "shields", "boucliers", "scudi", "escudos", "tarcze", "escudos");
            AddRow("sonar", "sonar", "sonar", "sonar", "sónar", "sonar", "sonar");
            AddRow("stabilizers", "stabilizers", "stabilisateurs", "stabilizzatori", "estabilizadores", "stabilizatory", "estabilizadores");
            AddRow("missiles", "missiles", "missiles", "missili", "misiles", "pociski", "mísseis");
            AddRow("torpedos", "torpedos", "torpilles", "siluri", "torpedos", "torpedy", "torpedos");
            AddRow("clamps", "clamps", "pinces", "agganci", "anclajes", "wiązania", "engate");
            AddRow("digitalKey", "digital key", "clef numerique", "chiave numerica", "clave numérica", "klucz cyfrowy", "chave numérica");
            AddRow("turboHelix", "turbohelix", "turbohelice", "turboelica ", "hélice turbo", "turbośruba", "hélice turbo");
            AddRow("retroBrakes", "retrobrakes", "retrofreins", "retro-freni", "retrofrenos", "retrohamulce", "retro freios");
            AddRow("mainAxis", "main axis", "axe principal", "asse principale", "eje principal", "oś\u00A0podstawowa", "eixo principal");
            AddRow("propulsors", "propulsors", "propulseurs", "propulsori", "propulsores", "napęd", "propulsores");

            // IDs match only as whole strings, so mountain and replikamountain are unrelated keys.
            // GetRow does no prefix or substring matching.
            AddRow("mountain", "mountain", "montagne", "montagna", "montañas", "góry", "montanhas");
            AddRow("desert", "desert", "desert", "deserto", "desierto", "pustynia", "deserto");
            AddRow("ice", "ice", "banquise", "ghiaccio", "hielo", "lód", "gelo");
            AddRow("forest", "forest", "foret", "foresta", "bosque", "las", "floresta");
            AddRow("carthage", "carthage", "carthage", "settore 5", "sector 5", "kartagina ", "setor 5");


            // In these last three rows only the pt column differs from the ID text.
            AddRow("overbike", "overbike", "overbike", "overbike", "overbike", "overbike", "aeromota");
            AddRow("overwing", "overwing", "overwing", "overwing", "overwing", "overwing", "planador");
            AddRow("overboard", "overboard", "overboard", "overboard", "overboard", "overboard", "prancha");
        }
        /// <summary>
        /// Returns the single instance held by NestedDB. That instance, and so the full table,
        /// exists by the first read, and every later read returns the same object.
        /// </summary>
        public static Names Instance => NestedDB.instance;

        /// <summary>
        /// Parallel to rowIDs: the Row at index i belongs to the ID at index i. As a public mutable
        /// field it can be edited from outside. Adding or removing here without the matching change
        /// in rowIDs shifts the pairing, so GetRow can return another ID's row, or throw when the
        /// found index is past the end of Rows.
        /// </summary>
        public List<Row> Rows = new List<Row>();

        /// <summary>
        /// Backing list for rowIDs, holding the IDs in the order they were added. Repeated IDs are
        /// kept as separate entries.
        /// </summary>
        public List<string> _rowIDs = new List<string>();
        /// <summary>
        /// Plain pass-through to _rowIDs. Assigning a new list here replaces the ID list without
        /// touching Rows, so the caller must supply IDs in the same order and count as Rows for
        /// lookups to pair up correctly.
        /// </summary>
        public List<string> rowIDs { get => _rowIDs; set => _rowIDs = value; }

        /// <summary>
        /// Appends one entry to the end of both lists. No check is made for an existing ID, so
        /// repeating an ID adds a second entry that GetRow will not return. Null values are passed
        /// through to the Row constructor as given.
        /// </summary>
        public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt) {
            // The ID is appended here and the Row on the next line. Both appends are needed so
            // that positions in the two lists keep matching.
            rowIDs.Add(ID);
            // The six text arguments go to Row in the same order AddRow receives them, en through
            // pt.
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }
        /// <summary>
        /// Looks up an ID with the default string equality, which is ordinal and case-sensitive.
        /// Contains scans rowIDs once to test membership, then IndexOf scans again for the position
        /// used to index Rows. For example, GetRow("replika") finds the ID at index 1 and returns
        /// Rows[1], while GetRow("Replika") matches nothing, logs an error and returns null.
        /// Callers must therefore handle a null result.
        /// </summary>
        public Row GetRow(string in_RowString) {
            // Starts as null so the not-found branch can return it unchanged.
            Row row = null;
            // A null ID also ends up in this branch, unless a null ID has been added through
            // AddRow. In that case the string concatenation in the log message shows an empty
            // quoted ID.
            if (!(rowIDs.Contains(in_RowString))) {
                // Reports through Unity's Debug.LogError instead of throwing, so a missing ID
                // appears in the console while execution continues with a null row.
                Debug.LogError("\"" + in_RowString + "\" is not a member of the \"Names\" IDs enumeration.");

                return row;
            }
            // IndexOf returns the first matching position, which is why the earliest of any
            // repeated IDs wins. The index is valid for Rows only while both lists have stayed
            // paired.
            row = Rows[rowIDs.IndexOf(in_RowString)];
            return row;
        }

        /// <summary>
        /// Empties both lists together, leaving them paired at length zero. The constructor does
        /// not run again for the single instance. From then on every GetRow call logs an error and
        /// returns null until rows are added back through AddRow.
        /// </summary>
        public void ClearRows() {
            rowIDs.Clear();
            Rows.Clear();
        }

        #region Singleton
        /// <summary>
        /// Holds the single instance. Its static field is set once by the runtime's type
        /// initialization, no later than the first access through Instance. This way Instance needs
        /// no locking or null check of its own.
        /// </summary>
        private class NestedDB {
            /// <summary>
            /// Calls the private constructor, which NestedDB can reach because it is nested inside
            /// Names. readonly keeps the field from ever being pointed at another instance.
            /// </summary>
            internal static readonly Names instance = new Names();
        }
        #endregion
    }
}
