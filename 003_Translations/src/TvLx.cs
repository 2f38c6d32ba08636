/*
 * Holds a fixed, in-memory table of localized headline and label texts, each keyed by a string ID
 * and carrying six language variants in the fixed order en, fr, it, es, pl, pt. The single
 * instance fills the table once, in its private constructor, through repeated AddRow calls. Each
 * call appends the ID to one list and a matching Row to a second list. GetRow later finds an ID's
 * position in the first list and returns the Row at the same index in the second. Correct lookups
 * therefore depend on both lists being appended and cleared together, so that position i in each
 * always describes the same entry.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Translations
{
	/// <summary>
	/// Sealed, with a private constructor, so the singleton below is the only instance. Callers
	/// reach it through Instance rather than constructing their own, and every caller therefore
	/// shares the same two lists.
	/// </summary>
	public sealed class TvLx : DB
	{
		// thread-safe singleton property
		public static TvLx Instance { get { return NestedDB.instance; } }
		/// <summary>
		/// Holding the instance in a nested class keeps its creation apart from the outer type's
		/// statics. The runtime runs a type's static field initializer once, so the constructor's
		/// rows are added exactly one time.
		/// </summary>
		private class NestedDB
		{
			/// <summary>
			/// Created by this static initializer, this is the only object the private constructor
			/// ever builds. Instance returns this same reference on every access.
			/// </summary>
			internal static readonly TvLx instance = new TvLx();
		}

		/// <summary>
		/// Parallel to _rowIDs: Rows[i] is the entry for _rowIDs[i]. The field is public, so
		/// outside code can add to or remove from it directly. Doing so without the same change to
		/// the ID list shifts every later mapping, and GetRow would return the wrong Row.
		/// </summary>
		public List<Row> Rows = new List<Row>();

		/// <summary>
		/// Ordered list of IDs used only for lookup, since the Row objects are not searched
		/// directly. Its index order must match Rows exactly. Both this field and the property
		/// below expose the same list object.
		/// </summary>
		public List<string> _rowIDs = new List<string>();
		/// <summary>
		/// The setter swaps in a whole new ID list but leaves Rows as it is. After an assignment,
		/// GetRow maps the new list's positions onto the old Rows by index alone. Any replacement
		/// must therefore list the IDs in the same order and with the same length as Rows.
		/// </summary>
		public List<string> rowIDs
		{
			get { return _rowIDs; }
			set { _rowIDs = value; }
		}

		/// <summary>
		/// Runs once, from the nested class's initializer, and adds 63 entries, one per AddRow call
		/// below. The order of the calls fixes each entry's index, for example tvClassic at 0 and
		/// tvWeatherDisaster at 1. Each call passes the six texts in the same parameter order as
		/// AddRow: en, fr, it, es, pl, pt.
		/// </summary>
		private TvLx()
		{
			// This entry has a single dash in all six languages. A lookup of tvClassic succeeds
			// and returns a Row, but its text in every language is just "-".
			AddRow("tvClassic", "-", "-", "-", "-", "-", "-");
			// IDs are plain case-sensitive strings, so lookups must use the exact spelling given
			// here. For example, GetRow("tvweatherdisaster") fails, and so would a tvToxicGas
			// lookup for the tvToxicGaz entry.
			AddRow("tvWeatherDisaster", "Catastrophic snowstorm in town", "Tempête glaçiaire catastrophique dans la ville", "Bufera catastrofica in città", "Catastrófica tormenta de nieve en la ciudad", "Katastrofalna zamieć śnieżna w mieście", "Nevão catastrófico na cidade");
			AddRow("tvElectricSphere", "Electrical sphere phenomenom - three people injured", "Phénomène de la sphère électrique - trois blessés", "Fenomeno della sfera elettrica - tre persone ferite", "Fenómeno de esfera eléctrica - tres heridos", "Zjawisko elektrycznej sfery - trzy osoby ranne", "Fenômeno da esfera elétrica - três pessoas em estado grave");
			AddRow("tvToxicGaz", "Bacteriologic attack in town", "Attaque bactériologique en cours", "Attacco batteriologico in città", "Ataque bacteriológico en la ciudad", "Atak bakteriologiczny w mieście", "Ataque bactereológico na cidade");
			// Entry at index 4, counting tvClassic 0, tvWeatherDisaster 1, tvElectricSphere 2 and
			// tvToxicGaz 3. GetRow("tvMeteor") finds it at IndexOf 4 and returns Rows[4].
			AddRow("tvMeteor", "Meteor alert: Towards a catastrophic impact?", "Alerte meteorite: Vers un impact catastrophique ?", "Emergenza meteorite: verso un impatto catastrofico?", "Alerta de meteoro: ¿Hacia un impacto catastrófico?", "Alarm meteorytowy: Zbliżamy się do katastrofalnego zderzenia?", "Alerta de meteoro: Em direção de um impacto catastrófico?");
			AddRow("tvNuclearOverload", "Alarming overload of power grid", "Surcharge alarmante du réseau électrique", "Preoccupante sovraccarico della rete elettrica", "Sobrecarga preocupante de la red energética", "Niepokojące przeciążenie sieci energetycznej", "Sobrecarga alarmante na central elétrica");
			AddRow("tvMIB", "Investigation at Kadic School", "Investigation à Kadic.", "Investigazioni al collegio Kadic", "Investigación en el Instituto Kadic", "Śledztwo w szkole Kadic", "Investigação na escola Kadic");
			AddRow("tvTeacher", "Kadic Principal kidnaps teenagers", "Adolescents kidnappés par le proviseur de Kadic", "Il preside del Kadic rapisce gli studenti", "Director de kadic rapta a alumnos", "Dyrektor Kadic porywa nastolatków", "o Diretor do colégio Kadic sequestra alunos");
			AddRow("tvStudent", "Student violences at Kadic school", "Violences étudiantes au Collège-Lycée Kadic", "Atti di bullismo e di violenza tra studenti al Kadic", "Alumnos muestran conductas violentas en Kadic", "Przemoc wśród uczniów szkoły Kadic", "Alunos do colégio Kadic demonstram um comportamento violento");
			AddRow("tvCriminal", "Criminal mastermind Peter Duncan on the run", "Le criminel Pierre Nanquin en fuite", "Il boss criminale Peter Duncan è in fuga", "El criminal Peter Duncan se fuga de prisión", "Niebezpieczny przestępca Peter Duncan na wolności", "O violento criminoso Peter Duncan fugiu");
			AddRow("tvCrows", "Crows attacks at Kadic - investigation in progress", "Attaques de corbeaux à Kadic - Enquête en cours", "Corvi attaccano il Kadic - investigazioni in corso", "Ataques de cuervos en Kadic - investigación en curso", "Ataki kruków w Kadic - śledztwo w toku", "Ataque de corvos na Kadic - investigação em progresso");
			AddRow("tvWolves", "Wolves seen near Boulogne Billancourt forest", "Loups repérés près de la forêt de Boulogne Billancourt", "Avvisamento di lupi vicino alla foresta di Boulogne Billancourt", "Lobos avistados cerca del bosque de Boulogne Billancourt", "Wilki widziane niedaleko lasu Boulogne Billancourt", "Lobos foram vistos perto da floresta de Boulogne Billancourt");
			AddRow("tvRats", "Worrying rats proliferation in city's sewers", "Inquiétante prolifération de rats dans les égoûts de la ville", "Preoccupante proliferazione di ratti nelle fogne della città", "Preocupante proliferación de ratas en el alcantarillado de la ciudad", "Niepokojący przyrost liczby szczurów w miejskich kanałach", "Proliferação preocupante de ratos nos esgotos da cidade");
			AddRow("tvHornets", "Hornets attacks at Kadic - investigation in progress", "Attaques de frêlons à Kadic - Enquête en cours", "Calabroni attaccano il Kadic - indagini in corso", "Ataques de avispas en kadic - investigación en curso", "Ataki szerszeni w Kadic - śledztwo w toku", "Ataque de vespas no colégio Kadic - investigação em progresso");
			AddRow("tvKiwi2", "Robots dogs attacking in city center.", "Attaque de chiens robots dans le centre ville.", "Cani robot stanno assediando il centro della città", "Perros robot atacando en el centro de la ciudad.", "Psy-roboty atakują w centrum miasta.", "Cães robôs atacam no centro da cidade.");
			AddRow("tvSamuraiArmor", "Dangerous armored man attacking neighboorhood.", "Dangereux homme en armure dans les rues.", "Pericoloso uomo armato attacca il quartiere", "Hombre armado y peligroso ataca el barrio.", "Uzbrojony i niebezpieczny mężczyzna atakuje w okolicy.", "Homem armado e perigoso atacando a vizinhança.");
			AddRow("tvFactoryRobot", "Agressive humanoid robot roaming in the streets.", "Robot humanoide agressif repéré en ville.", "Robot umanoide aggressivo si aggira fra le strade", "Robot humanoide agresivo amenaza las calles.", "Agresywny humanoidalny robot włóczy się po ulicach.", "Robô humanoide agressivo vageando pelas ruas.");
			AddRow("tvMovieRobot", "Dangerous alien movie robot gone free.", "Dangereux robot alien libre de ses mouvements.", "Pericoloso alieno robot del noto film è ora in libertà", "Peligroso robot alienígena de una película se escapa.", "Niebezpieczny robot-kosmita uciekł z planu filmowego.", "Perigoso robô alienígena de filme escapa.");
			AddRow("tvLyokomonsters", "Dangerous animals seen in town", "Animaux dangereux repérés dans la ville", "Sono state avvistate in città specie alcune animali pericolose", "Animales peligrosos avistados en la ciudad", "Niebezpieczne zwierzęta widziane w mieście", "Animais perigosos foram avistados na cidade");
			// Some languages wrap the satellite name in escaped double quotes and others in single
			// quotes. The quote characters are part of the stored text exactly as written.
			AddRow("tvMilitaryLaserSat", "Control lost on French Military satellite 'Mirage'", "Perte de contrôle du satellite Militaire français 'Mirage'", "È stato perso controllo del satellite militare francese 'Mirage'", "Se pierde el control del Satélite Militar Francés \"Mirage\"", "Utracono kontrolę nad francuskim satelitą militarnym \"Mirage\"", "O controlo sobre o Satélite Militar Francês \"Mirage\" foi perdido");
			AddRow("tvMagneticFieldOverload", "Paranormal magnetic overload around Kadic", "Surcharge magnétiques surnaturelles autour de Kadic", "Sovraccarico energetico paranormale al Kadic", "Sobrecarga magnética paranormal en Kadic", "Nienaturalne przeciążenia magnetyczne wokół Kadic", "Sobrecarga magnética paranormal nos arredores do colégio Kadic");
			AddRow("tvPrologueAtk", "Sismic activity detected around the center of Paris", "Activité sismique détectée autour du centre de Paris", "Attività sismica rilevata nel centro di Parigi", "Actividad sísmica detectada en la zona céntrica de París", "Aktywność sejsmiczna wykryta w okolicy centrum Paryża", "Atividade sísmica detetada na zona central de Paris");
			AddRow("tvArtCenter", "Art center closes for the year.", "Le Centre d'Art ferme pour l'année.", "Il Centro d'Arte rimarrà chiuso per il resto dell'anno", "El Centro de Arte cierra por este año.", "Centrum Sztuki zamknięte na rok.", "O centro de arte fecha durante este ano.");
			AddRow("tvRetirementHome", "New retirement home in town.", "Nouvelle maison de retraite en ville.", "Nuova casa di riposo in città", "Nuevo hogar de retiro en la ciudad.", "Nowy dom spokojnej starości w mieście.", "Novo lar de idosos na cidade.");
			AddRow("tvNewOffice", "Office buildings desertion intensifies in periurban aeras.", "L'abandon des bâtiments de bureaux s'intensifie en zone périurbaine.", "L'abbandono degli edifici per uffici sta aumentando nelle zone extraurbane", "El abandono de edificios de oficinas se intensifica en los barrios periféricos.", "Coraz więcej opuszczonych biurowców na obszarach podmiejskich.", "A deserção dos edifícios de escritórios intensifica-se nas áreas periurbanas.");
			AddRow("tvCanteen", "Scandal on high school canteen budgets", "Scandale sur les budgets des cantines d'école secondaires", "Scandalo sui costi delle mense delle scuole superiori", "Escándalo en presupuestos de comedor escolar", "Skandal w sprawie budżetów szkolnych stołówek", "Escândalo na escolas devido ao orçamento nas cantinas");
			AddRow("tvPills", "Reform on generic medicine costs", "Réforme sur les coûts des médicaments", "Riforma sui costi delle medicine generiche", "Reforma en costes de medicina general", "Reforma listy leków refundowanych", "Reforma nos custos de remédios genéricos");
			AddRow("tvJournal", "Big contest of in-school journalism", "Grand concours du journalisme des écoles", "Grande competizione giornalistica nelle scuole", "Gran concurso de periodismo interescolar", "Wielki konkurs wewnątrzszkolnego dziennikarstwa", "Grande concurso de jornalismo nas escolas");
			AddRow("tvFoot", "New ranking for the Champions League Final", "Nouveau classement pour la finale de Ligue 1", "Nuova classifica per la finale della Champions League", "Nueva clasificación para la Final de la Champions League", "Nowy ranking na finał Ligii Mistrzów", "Novo ranking para a Liga Final dos Campeões");
			AddRow("tvPaco", "Paco the king of disco is back with a new album", "Paco le roi du disco est de retour avec un nouvel album", "Paco il Re della disco è tornato con un nuovo album", "Paco el Rey de la Disco vuelve con un nuevo álbum", "Paco król disco powraca z nowym albumem", "Paco, O Rei do Disco está de volta com um novo álbum");
			AddRow("tvMoney", "Small savings to be threathened this year", "Les petites épargnes menaçées cette année", "I piccoli risparmi devono essere trattenuti per quest'anno", "Pequeños ahorros amenzados este año", "Drobne oszczędności są w tym roku zagrożone", "Pequenas economias para se preocupar este ano");
			AddRow("tvConcert", "Subdigitals live concert all the week", "Subdigitals en concert toute la semaine", "Per i fan più sfegatati! Subdigitals in concerto per tutta la settimana", "Subdigitales en concierto toda la semana", "Subdigitals na żywo przez cały tydzień", "Concerto ao vivo dos Subdigitais durante toda a semana");
			AddRow("tvFiremen", "Firemen achievements celebrated in north district", "Les exploits des pompiers célébrés dans le quartier nord", "Successi dei pompieri festeggiati nel distretto Nord", "Logros del cuerpo de bomberos celebrados en el distrito norte", "Świętowanie osiągnięć\u00A0strażaków w północnej dzielnicy", "Conquistas do Corpo de Bombeiros celebradas no distrito Norte");
			AddRow("tvPolice", "Investigation on the new police stations", "Enquête sur les nouvelles gendarmeries", "Indagini in corso sulla nuova stazione di polizia", "Investigación sobre las nuevas comisarías", "Śledztwo w sprawie nowych komisariatów", "Investigações das Novas Estações de Polícia");
			AddRow("tvPhones", "The phone coverage doubled within the next two years", "Une couverture téléphonique doublée d'ici 2 ans", "La copertura telefonica sarà raddoppiata nei prossimi due anni", "La cobertura telefónica se doblará en los próximos dos años", "Zasięg telefonii komórkowej podwoi się w ciągu dwóch lat", "A cobertura telefônica aumentou nesses últimos dois anos");
			AddRow("tvForest", "Spotlight on preserving the Boulogne forest", "La préservation des bois de Boulogne à l'honneur", "La preservazione della foresta di Boulogne è nell'occhio del mirino", "La conservación del bosque de Boulogne en el punto de mira", "Rzucamy światło na sprawę\u00A0ratowania lasu w Boulogne", "A preservação da floresta Boulogne está a ser um sucesso");
			AddRow("tvFood", "The dangers of junk food highlighted", "Les dangers de la malbouffe pointés du doigt", "Pericoli e conseguenze del cibo spazzatura", "Los peligros de la comida basura", "Demaskujemy niebezpieczeństwa śmieciowego jedzenia", "Os perigos das comidas gordurosas");
			AddRow("tvTrainStation", "North train Station under renovations", "Renovations de la gare du nord", "In corso la restaurazione della stazione nord", "Reformas de la estación del norte", "Północna stacja kolejowa w remoncie", "A estação de comboios do Norte está em reforma");
			AddRow("tvHospital", "Hospital staff under major pressure", "Le personnel des hopitaux sous la pression", "Personale dell'ospedale sotto stress", "Personal del hospital bajo presión", "Personel szpitala pod dużą presją", "Administração do hospital está sob pressão");
			AddRow("tvStrikeBus", "Bus and Car company strikes extended", "Grêve des transports reconduite", "È stato indetto uno sciopero delle compagnie di pullman e automobili", "Huelgas de transportes prolongadas", "Strajk pracowników komunikacji miejskiej przedłużony", "Greve de transportes públicos foi extendida");
			AddRow("tvSwimmingPool", "Reopening of Big Park's swimming pool", "Reouverture de la piscine du Grand Parc", "Riapertura della piscina del Parco Maggiore", "Reapertura de la piscina del Parque Mayor", "Ponowne otwarcie pływalni Big Park", "Reabertura da piscina do Parque Maior");
			AddRow("tvCastleRenovation", "Renovation of Armand Castle", "Renovation du chateau d'Armand", "Ristrutturazione del Castello di Armand", "Renovación del Castillo de Armand", "Renowacja Zamku Armand", "Renovação do Castelo de Armand");
			AddRow("tvLyceeOpening", "Open house at the Lycée Diderot", "Portes ouvertes du Lycée Diderot", "Open house al Liceo Diderot", "Puertas abiertas en el Liceo Diderot", "Dni otwarte w Liceum Diderot", "Casa aberta no Liceu Diderot");
			AddRow("tvMuseumRenovation", "Renovation of the Museum of Dramatic Art", "Renovation du musée d'Art Dramatique", "Ristrutturazione del Museo delle Arti Drammatiche", "Renovación del Museo de Arte Dramático", "Renowacja Muzeum Sztuki Dramatycznej", "Renovação do Museu de Arte Dramática");
			AddRow("tvFloodingRisk", "Flooding risks in rural areas", "Risques de crues en zones rurales", "Rischi di alluvione in zone rurali", "Riesgos de inundación en las áreas rurales", "Zagrożenie powodziowe na obszarach wiejskich", "Riscos de inundação nas zonas rurais");
			AddRow("tvRadioStation", "New radio station in the South End", "Nouvelle station de radio dans le quartier Sud", "Nuova stazione radio nel quartiere Sud", "Nueva estación de radio en el barrio Sur", "Nowa stacja radiowa na południu miasta", "Nova estação de rádio na zona sul");
			AddRow("tvTechnoInstitute", "Record number of visits to the Institute of Technology", "Record de visites à l'institut de Technologie", "Record di visite all'Istituto di Tecnologia", "Récord de visitas al Instituto de Tecnología", "Rekordowa liczba zwiedzających w Instytucie Technologii", "Número recorde de visitas ao Instituto de Tecnologia");
			AddRow("tvSpace", "A new satelite operational this year", "Un nouveau satellite opérationnel cette année", "Un nuovo satellite è operativo quest'anno", "Nuevo satélite operativo este año", "Nowy satelita w użytku już od tego roku", "Novo satélite em operação este ano");
			AddRow("tvStreets", "Contest of most original streets names", "Concours des noms de rue les plus originaux", "Concorso sulle strade con nomi più originali", "Concurso de nombres de calles más originales", "Konkurs ulic z najoryginalniejszymi nazwami", "Concurso de nomes de ruas mais originais");
			AddRow("tvWeather", "A sunny week for the whole country", "Une semaine ensoleillée pour tout le territoire", "In arrivo una settimana di sole per tutto il paese", "Semana soleada en todo el país", "Słoneczny tydzień w całym kraju", "Uma semana ensolarada em todo o país");
			// Unlike the headline entries, this row is a short phrase with a bracketed token,
			// [METEORNAME], in every language. The token is stored literally; nothing in this
			// table replaces it.
			AddRow("theMeteorX", "the meteor '[METEORNAME]'", "le météore '[METEORNAME]'", "Meteorite \"[METEORNAME]\"", "el meteoro \"[METEORNAME]\"", "meteor \"[METEORNAME]\"", "o meteoro '[METEORNAME]'");
			AddRow("tvSuicideAutobus", "Electric bus out of control.", "Bus électrique hors de contrôle.", "Pullman fuori controllo.", "Bus eléctrico fuera de control.", "Elektryczny autobus poza kontrolą.", "Autocarro elétrico fora de controlo.");
			// Same pattern as theMeteorX, with the [AUTOBUSNAME] token. The Italian and Polish
			// variants have no article, so the phrase differs slightly in form between languages.
			AddRow("theAutobusX", "the bus '[AUTOBUSNAME]'", "le bus '[AUTOBUSNAME]'", "pullman '[AUTOBUSNAME]'", "el bus '[AUTOBUSNAME]'", "autobus '[AUTOBUSNAME]'", "o autocarro '[AUTOBUSNAME]'");
			// This and the next two rows share the generic [NAME] token, unlike the two rows
			// above, which each use their own token name. Text that is meant to fill in a name
			// must look for [NAME] here.
			AddRow("thePylonX", "the pylon '[NAME]'", "le pylône '[NAME]'", "il pilone '[NAME]'", "el poste '[NAME]'", "pylon '[NAME]'", "a torre '[NAME]'");
			AddRow("theTrainX", "the train '[NAME]'", "le train '[NAME]'", "il treno '[NAME]'", "el tren '[NAME]'", "pociąg '[NAME]'", "o comboio '[NAME]'");
			AddRow("theAircraftX", "the aircraft '[NAME]'", "l'avion '[NAME]'", "l'aereo militare '[NAME]'", "el avión '[NAME]'", "samolot '[NAME]'", "o avião '[NAME]'");
			AddRow("tvFutureAstronaut", "Arrival of the French astronaut", "Arrivée de l'astronaute Français", "Arrivo dell'astronauta francese", "Llegada del astronauta francés", "Przybycie francuskiego astronauty", "Chegada do astronauta francês");
			AddRow("tvFutureTree", "Re-planting of the southern forest woods", "Reimplentation des bois de la forêt sud", "Rimboschimento della flora della foresta meridionale", "Reforestación de la flora del bosque del sur", "Ponowne zalesianie lasów południowych", "Reflorestamento das florestas do sul");
			AddRow("tvFutureBase", "Renovation of the control towers", "Renovation des tours de contrôle", "Rinnovazione del controllo delle torri", "Renovación de las torres de control", "Remont wież kontrolnych", "Renovação das torres de controlo");
			AddRow("tvFutureBus", "New bus lines in June", "Nouvelles lignes de bus en Juin", "Nuova linea dell'autobus a giugno", "Nuevas líneas de bus en junio", "Nowe linie autobusowe w czerwcu", "Novas linhas de autocarro em junho");
			AddRow("tvFutureBuilding", "Development of the station area", "Aménagement du quartier de la gare", "Sviluppo dell'area della stazione", "Desarrollo de la zona de la estación", "Rozbudowa obszaru dworca", "Desenvolvimento da área da estação");
			AddRow("tvFutureCity", "Free opening of the museums", "Ouverture gratuite des musée", "Apertura gratuita dei musei", "Apertura gratuita de los museos", "Bezpłatne wejściówki do muzeów", "Abertura grátis dos museus");
			AddRow("tvFutureSport", "Triathlon champion's new achievement", "Nouvel exploit de la championne de Triathlon", "Nuovo traguardo del campione di triathlon", "El nuevo logro del campeón de triatlón", "Nowe osiągnięcie mistrza triathlonu", "Nova conquista do campeão de Triatlo");
		}
		/// <summary>
		/// Appends to both parallel lists in the same call, which keeps them the same length. The
		/// language strings are forwarded to the Row constructor in the order they arrive. No check
		/// is made for a duplicate ID: a second "tvMeteor" would be stored, but GetRow always
		/// resolves to the first one, because IndexOf returns the lowest index.
		/// </summary>
		public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
		{
			// The ID must go into rowIDs in the same call that adds the Row. If either line is
			// skipped, or only one of them succeeds, every later entry's index is off by one.
			rowIDs.Add(ID);
			Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}


		/// <summary>
		/// Looks up a Row by exact ID. It returns the matching Row, or null after logging an error
		/// when the ID is absent. Callers must handle a null result, for example from a misspelled
		/// ID or after ClearRows. The search is linear: Contains and IndexOf each scan the ID list,
		/// so a hit walks it twice.
		/// </summary>
		public Row GetRow(string in_RowString)
		{
			// Starts as null so that the failure branch can return it unchanged.
			Row temp = null;
			// Contains only decides whether the ID exists. Without this guard, IndexOf would
			// return -1 for a missing ID and Rows[-1] would throw an ArgumentOutOfRangeException.
			if (!rowIDs.Contains(in_RowString))
			{
				// Writes to the Unity console with the requested ID in quotes and then carries on
				// with a null result. No exception is thrown, so a missing ID shows up only in the
				// log.
				Debug.LogError("\"" + in_RowString + "\" is not a member of the \"TvLx\" IDs enumeration.");
				return temp;
			}

			// IndexOf gives the first position of the ID, for example 4 for tvMeteor. Because the
			// lists are parallel, the Row at that same position is the matching entry.
			temp = Rows[rowIDs.IndexOf(in_RowString)];

			return temp;
		}

		/// <summary>
		/// Empties both lists together so they stay aligned at zero length. After this, every
		/// GetRow call logs an error and returns null until AddRow is called again. The constructor
		/// does not run a second time, so the built-in entries are not restored automatically.
		/// </summary>
		public void ClearRows()
		{
			// Both lists must be cleared. Clearing only one leaves the other's leftover items
			// misaligned with any rows added later.
			rowIDs.Clear();
			Rows.Clear();
		}
	}
}
