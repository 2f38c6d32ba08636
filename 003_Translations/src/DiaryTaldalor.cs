/*
 * Builds a single in-memory table of multilingual text rows, filled once in the private
 * constructor and reached through a static accessor backed by a nested holder class. Each row is
 * stored in two parallel lists: its ID string in _rowIDs and its Row object in Rows, at the same
 * index. Every lookup method finds the ID's position in the ID list and reads Rows at that
 * position, so any change to one list has to be mirrored in the other. The many getters, setters,
 * add, clear and lookup methods all work on these same two lists, whatever their names.
 */
namespace Translations
{
	/// <summary>
	/// Sealed, with only a private constructor, so the one instance held by NestedDB is the only
	/// way to get the table.
	/// </summary>
	public sealed class DiaryTaldalor : DB
	{
		/// <summary>
		/// Holds the rows in insertion order. Position i here belongs to the ID at position i in
		/// _rowIDs, and every lookup relies on that pairing.
		/// </summary>
		public System.Collections.Generic.List<Row> Rows = new System.Collections.Generic.List<Row>();

		/// <summary>
		/// Returns the row whose ID equals in_RowString, or logs an error and returns null when the
		/// ID is absent.
		/// </summary>
		public Row FindRow(string in_RowString)
		{
			Row row = null;
			// Contains and the IndexOf below each scan the whole ID list, so a lookup costs two
			// linear passes over all IDs.
			if (!rowIDs.Contains(in_RowString))
			{
				UnityEngine.Debug.LogError("-" + in_RowString + "William...");
				return row;
			}
			// IndexOf returns the first match, so if an ID was added twice the later row can never
			// be found by ID.
			row = Rows[GetRowIDList().IndexOf(in_RowString)];
			return row;
		}

		/// <summary>
		/// Returns the shared instance held by NestedDB, the same object that Instance,
		/// GetSharedInstance and GetDefaultInstance return.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public static DiaryTaldalor GetInstance()
		{
			return NestedDB.instance;
		}

		/// <summary>
		/// Empties both lists together so they stay the same length; clearing only one would pair
		/// IDs with the wrong rows.
		/// </summary>
		public void ResetRows()
		{
			GetIDs().Clear();
			Rows.Clear();
		}

		/// <summary>
		/// Read-only entry point to the shared table; it creates nothing itself, and each call
		/// returns the same object.
		/// </summary>
		public static DiaryTaldalor Instance
		{
			get
			{
				return NestedDB.instance;
			}
		}

		/// <summary>
		/// Adds one row; the ID goes to the end of the ID list and the Row to the end of Rows, so
		/// both get the same index as long as the lists had equal length before the call.
		/// </summary>
		public void InsertRow(string ID, string en, string fr, string it, string es, string pl, string pt)
		{
			// Duplicate IDs are not checked here; a repeated ID is stored again, but lookups only
			// ever reach its first copy.
			GetIDs().Add(ID);
			Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}

		/// <summary>
		/// Returns the live ID list itself, not a copy, so changes made by the caller show up in
		/// every lookup.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public System.Collections.Generic.List<string> GetRowIDs()
		{
			return _rowIDs;
		}

		/// <summary>
		/// Same lookup as FindRow: missing or null IDs give a logged error and a null result
		/// instead of an exception.
		/// </summary>
		public Row LookupRow(string in_RowString)
		{
			Row row = null;
			if (!GetIDs().Contains(in_RowString))
			{
				UnityEngine.Debug.LogError("Universidad Técnica de Ioannina" + in_RowString + "polski");
				return row;
			}
			// The index comes from the same list that Contains just checked, so it is never -1 at
			// this point.
			row = Rows[rowIDs.IndexOf(in_RowString)];
			return row;
		}

		/// <summary>
		/// Clears IDs and rows in one step; afterwards every lookup logs an error and returns null
		/// until rows are added again.
		/// </summary>
		public void RemoveAllRows()
		{
			rowIDs.Clear();
			Rows.Clear();
		}

		/// <summary>
		/// Replaces the ID list with the caller's list without touching Rows, so the new list has
		/// to hold the IDs in the same order as Rows for lookups to return the right row.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public void SetRowIDs(System.Collections.Generic.List<string> value)
		{
			_rowIDs = value;
		}

		/// <summary>
		/// Backing list for all ID accessors. Like Rows, it is created by a field initializer, and
		/// field initializers run before the constructor body, so it already exists when AddRow
		/// runs.
		/// </summary>
		public System.Collections.Generic.List<string> _rowIDs = new System.Collections.Generic.List<string>();

		/// <summary>
		/// Loads 105 rows, one AddRow call each, in the order written. Each call passes the ID
		/// followed by English, French, Italian, Spanish, Polish and Portuguese text, in that
		/// order.
		/// </summary>
		private DiaryTaldalor()
		{
			// Being the first row added, this ID sits at index 0.
			// GetRow("ICanHelpYou_taldalor_003") finds that ID at index 2 and returns Rows[2].
			AddRow("ICanHelpYou_taldalor_001", "[HIDENAME]I ca...can...helpyu...I want to to get in ...touchwith\nou now now... ko am I fra... ho I am lyoko...", "[HIDENAME]Je p..aid..euxze...Je veux rtcatn... vous...maintenant...\nfra hop ...neuom... aider... lyoko createur...lyoko", "[HIDENAME]Po...posso...aiutart...Voglio entrare in ...contatto con\ne ora ora... ko sono fra... sono lyoko...", "[HIDENAME]Pue...pdo...yudrte fr...qiro Lyk pnerm e cotto cotio\nahra hpe sy raz nac opr so l rdor e loo...", "[HIDENAME]J ac…hcę…wampo…Chcę się z wami t …erazskont ak tow ac…\nja jes em fra… ho jes w lyoko…", "[HIDENAME]Eu pos... posso... ajudar vs... Eu quero entrar... Contactcom vocs ago agora... por sou eu fra... ho Eu sou lyoko...");
			AddRow("ICanHelpYou_taldalor_002", "[HIDENAME]I can help you...get in...with...ko am I ...now...\nam now... can... I help can... you anz am lyoko.", "[HIDENAME]Je fra..euxze...Vous aider rtcatn... taldalor_..lyoko...\nfra hop ...createur aider... lyoko.", "[HIDENAME]Io posso aiutarti...entrare in...con...ko sono ...ora...\nora sono... posso... posso aiutarti... tu anz sono lyoko.", "[HIDENAME]Puedo...drtae... en quior permeno cotgoin caoncto aroha...\nfrzna hpoepr syo... le ed caerodr syo lokyo.", "[HIDENAME]Mogę wam pomóc…wejść do…z…ko jestem Ja…teraz…\nteraz… mogę… pomóc… wam anz w lyoko.", "[HIDENAME]Eu posso ajudar vocês...entrar em...com...eu sou...agora...\neu agora... posso... eu ajudar posso... vocês sou lyoko.");
			AddRow("ICanHelpYou_taldalor_003", "[HIDENAME]I can help you, I want to get in touch with you now! ", "[HIDENAME]Je peux vous aider, je veux rentrer en contact avec vous maintenant!", "[HIDENAME]Posso aiutarti! Voglio entrare in contatto con te, adesso!", "[HIDENAME]Puedo ayudarte, ¡quiero ponerme en contacto contigo ahora! ", "[HIDENAME]Mogę wam pomóc, chcę się z wami teraz skontaktować!", "[HIDENAME]Eu posso ajudar-vos, eu quero entrar em contacto convosco agora!");
			AddRow("ICanHelpYou_taldalor_004", "I'm Taldalor Hopper! I'm the creator of Lyoko!", "Je suis Taldalor Hopper! Je suis le créateur de Lyoko!", "Sono Taldalor Hopper! Il creatore di Lyoko!", "¡Soy Taldalor Hopper! ¡Soy el creador de Lyoko!", "Jestem Taldalor Hopper! Jestem twórcą Lyoko!", "Eu sou o Taldalor Hopper! Eu sou o criador de Lyoko!");
			// Many rows from here on carry only English text, with "-" or an empty string in the
			// other language columns; the table stores these values as given.
			AddRow("day0002_taldalor_001", "June 6, 1994….Day 2? ", "-", "", "-", "-", "");
			AddRow("day0002_taldalor_002", "This… this defies imagination!", "-", "", "-", "-", "");
			AddRow("day0002_taldalor_003", "Even the neural headset was nothing compared to this! ", "-", "", "-", "-", "");
			AddRow("day0002_taldalor_004", "From now on, I’ll record everything... everything that ever happens or ever will.", "-", "", "-", "-", "");
			AddRow("day0003_taldalor_001", "June 6, 1994, day 3.", "-", "", "-", "-", "");
			AddRow("day0003_taldalor_002", "I should start with a simple question.", "-", "", "-", "", "");
			AddRow("day0003_taldalor_003", "Who Am I ?", "-", "", "-", "", "");
			AddRow("day0003_taldalor_004", "Does that mean where I’m from ?...", "-", "", "-", "", "");
			AddRow("day0003_taldalor_005", "What I’ve done?… What I do?...", "-", "", "-", "", "");
			AddRow("day0003_taldalor_006", "What I dream?… What I...fear ?...", "-", "", "-", "", "");
			AddRow("day0003_taldalor_007", "Who I love?... Who I lost?...", "-", "", "-", "", "");
			AddRow("day0003_taldalor_008", "Who...am I ?", "-", "", "-", "", "");
			AddRow("day0003_taldalor_009", "I think I am the sum of my changes. ", "-", "", "-", "", "");
			AddRow("day0003_taldalor_010", "I...am, Taldalor Hopper.", "-", "", "-", "", "");
			AddRow("day0003_taldalor_011", "But before that,\nI was Waldo Schaeffer.", "-", "", "-", "", "");
			AddRow("day0011_taldalor_001", "June 6, 1994, day 11.", "-", "", "-", "-", "");
			AddRow("day0011_taldalor_002", "I was brilliant, but not made for theoretical research.", "-", "", "-", "", "");
			AddRow("day0011_taldalor_003", "So I followed my mother’s steps,", "-", "", "-", "", "");
			AddRow("day0011_taldalor_004", "I got hired in the army which gave me the opportunity to leave France and travel around the world.", "-", "", "-", "", "");
			AddRow("day0012_taldalor_001", "June 6, 1994, day 12.", "-", "", "-", "-", "");
			AddRow("day0035_taldalor_001", "June 6, 1994, day 35.", "-", "", "-", "-", "");
			AddRow("day0067_taldalor_001", "June 6th, 1994, day 67.", "-", "-", "-", "-", "-");
			AddRow("day0067_taldalor_002", "Project Carthage was a military program used to block enemy communications", "-", "-", "-", "-", "-");
			AddRow("day0067_taldalor_003", "...destined to become the next tool in what they called the ‘digital war’ to come.", "-", "-", "-", "-", "-");
			AddRow("day0067_taldalor_004", "It was far from the digital heaven of knowledge that I dreamed about.", "-", "-", "-", "-", "-");
			AddRow("day0068_taldalor_001", "June 6th, 1994, day 68.", "-", "", "-", "-", "");
			AddRow("day0080_taldalor_001", "June 6th, 1994, day 80.", "-", "", "-", "-", "");
			AddRow("day0081_taldalor_001", "June 6th, 1994, day 81.", "-", "", "-", "-", "");
			AddRow("day0085_taldalor_001", "June 6th, 1994, day 85.", "-", "", "-", "-", "");
			AddRow("day0090_taldalor_001", "June 6th, 1994, day 90.", "-", "", "-", "-", "");
			AddRow("day0104_taldalor_001", "June 6th, 1994, day 104.", "-", "", "-", "-", "");
			AddRow("day0106_taldalor_001", "June 6th, 1994, day 106.", "-", "", "-", "-", "");
			// Rows with text in all six languages follow the same column order as every other
			// call: en, fr, it, es, pl, pt.
			AddRow("day0200_taldalor_001", "June 6th, 1994, day 200.", "6 Juin 1994, jour 200.", "6 Giugno 1994, giorno 200", "6 de junio de 1994, día 200.", "6 czerwca, 1994, dzień 200.", "6 de junho de 1994, dia 200");
			AddRow("day0200_taldalor_002", "Simone wasn’t there anymore, \nand finally,", "Simone n'était plus là,\net finalement,", "Simona non era più lì, \nE finalmente,", "Simone ya no estaba allí,\ny finalmente,", "Simone już tu nie było,\ni nareszcie,", "Simone não estava mais lá,\ne finalmente,");
			AddRow("day0200_taldalor_003", "June 6th 1994 arrived...", "le 6 Juin 1994 arriva...", "Arrivò il 6 Giugno 1994", "el 6 de junio de 1994 llegó...", "Nadszedł 6 czerwca 1994 roku...", "6 de Junho de 1994 chegou...");
			AddRow("day0200_taldalor_004", "That day...The day my enemies found us,\nAelita and I. ", "Ce jour... Le jour où mes ennemis nous ont retrouvés,\nAelita et moi.", "Il giorno...Il giorno in cui i miei nemici ci hanno trovato,\nAelita e io. ", "Aquel día... El día que mis enemigos nos encontraron,\na Aelita y a mí.", "Ten dzień... Dzień, w którym znaleźli nas moi wrogowie,\nAelitę i mnie.", "Aquele dia... o dia em que meus enimigos me encontraram,\neu e a Aelita.");
			AddRow("day0205_taldalor_001", "June 6th, 1994, day 205.", "-", "", "-", "", "");
			AddRow("day0205_taldalor_002", "Aelita was shot. This was bad, really bad.", "-", "", "-", "", "");
			AddRow("day0205_taldalor_003", "I thought she was dead.", "-", "", "-", "", "");
			AddRow("day0205_taldalor_004", "I wanted to destroy the supercomputer,\nand destroy all evidence of my activities.", "-", "", "-", "", "");
			AddRow("day0205_taldalor_005", "That’s when I discovered one of its fascinating properties... returning to the past.", "-", "", "-", "", "");
			AddRow("day0205_taldalor_006", "It gave me all the time I could possibly need to perfect my great project.", "-", "", "-", "", "");
			AddRow("day0205_taldalor_007", "The only thing that would allow me to escape my enemies. ", "-", "", "-", "", "");
			AddRow("day0205_taldalor_008", "I...I think that’s it...I’ve told everything I could…", "-", "", "-", "", "");
			AddRow("day0205_taldalor_009", "Time to catch up with what’s happening now.", "-", "", "-", "", "");
			AddRow("day0206_taldalor_001", "June 6th, 1994, day 206.", "6 Juin 1994, jour 206.", "6 Giugno, 1994, giorno 206.", "6 de junio de 1994, día 206.", "6 czerwca, 1994, dzień 206.", "6 de Junho, de 1994, dia 206.");
			AddRow("day0206_taldalor_002", "The return to the past program has proved to be very useful.", "Le programme du retour vers le passé s'est vite avéré être indispensable.", "Il ritorno al passato si è dimostrato molto utile. ", "El programa de vuelta al pasado ha resultado ser muy útil.", "Program powrotu do przeszłości okazał się być bardzo przydatny.", "O programa do regresso ao passado provou ser bem útil.");
			AddRow("day0206_taldalor_003", "I can go back for 24 hours each day, each time, and make progress on Lyoko and Xana.", "Je peux retourner 24 heures dans le passé, chaque jour, chaque fois, tout en faisant des progrès sur Lyoko et Xana.", "Posso tornare indietro di 24 ore ogni giorno, ogni volta, e fare progressi su Lyoko e Xana.", "Puedo retroceder 24 horas cada día, cada vez y hacer progresos en Lyoko y en XANA.", "Mogę cofać się o 24 godziny każdego dnia, za każdym razem. I rozwijać Lyoko oraz Xanę.", "Eu posso regressar atrás 24 horas a cada dia, a cada vez, e fazer progresso em Lyoko e em Xana.");
			AddRow("day0206_taldalor_004", "And the supercomputer seems to get more powerful every time.", "Et le supercalculateur semble gagner de la puissance à chaque fois.", "E il Supercomputer sembra acquisire più potere ogni volta.", "Y el superordenador parece hacerse más poderoso cada vez.", "I Superkomputer wydaje się\u00A0stawać za każdym razem coraz potężniejszy.", "E o supercomputador parece ficar mais poderoso a cada vez.");
			AddRow("day0300_taldalor_001", "June 6th, 1994, day 300.", "-", "-", "-", "-", "-");
			AddRow("day0326_taldalor_001", "June 6th, 1994, day 326.", "-", "-", "-", "-", "-");
			AddRow("day0327_taldalor_001", "June 6th, 1994, day 327.", "-", "-", "-", "-", "-");
			AddRow("day0609_taldalor_001", "June 6th, 1994, day 609.", "", "", "", "", "");
			AddRow("day0620_taldalor_001", "June 6th, 1994, day 620.", "-", "-", "-", "-", "-");
			AddRow("day0639_taldalor_001", "June 6th, 1994, day 639.", "-", "-", "-", "-", "-");
			AddRow("day0639_taldalor_002", "The new prototype of Xana is collecting data from the military services", "-", "-", "-", "-", "-");
			AddRow("day0639_taldalor_003", "to seek and destroy project Carthage, but also, anything related to it", "-", "-", "-", "-", "-");
			AddRow("day0639_taldalor_004", "On latest report, he was indexing the people that worked on the project -including me- as a list of ‘potential obstacles’.", "-", "-", "-", "-", "-");
			AddRow("day0639_taldalor_005", "I have to be careful about his emerging behaviours.", "-", "-", "-", "-", "-");
			AddRow("day0779_taldalor_001", "June 6th, 1994, day 779.", "6 Juin 1994, jour 779.", "6 Giugno, 1994, giorno 779.", "6 de junio de 1994, día 779.", "6 czerwca 1994, dzień 779.", "6 de Junho de 1994, dia 779.");
			AddRow("day0779_taldalor_002", "Xana and Lyoko are ready...\nAfter so many sacrifices, they're both...ready.", "Xana et Lyoko sont prêts...\nAprès tant de sacrifices, ils sont tout les deux...prêts.", "Xana e Lyoko sono pronti...\nDopo così tanti sacrifici, sono entrambi...pronti. ", "XANA y Lyoko están listos...\nDespués de tantos sacrificios, están los dos... listos.", "Xana i Lyoko są gotowe...\nPo tak wielu wyrzeczeniach, oba są...gotowe.", "A XANA e Lyoko estão prontos... \nApós muitos sacrifícios, ambos estão...prontos.");
			AddRow("day0930_taldalor_001", "June 6th, 1994, day 930.", "6 Juin 1994, jour 930.", "6 Giugno 1994, giorno 930.", "6 de junio de 1994, día 930.", "6 czerwca 1994, dzień 930.", "6 de Junho de 1994, dia 930.");
			AddRow("day0930_taldalor_002", "Oooh... Will I ever finish?", "Oooh... Est-ce qu'un jour j'en aurais fini ?", "Oooh... Riuscirò mai a finire? ", "Oooh...¿Acabaré alguna vez?", "Oooh...Czy kiedykolwiek skończę?", "Oooh... Irei eu algum dia acabar?");
			AddRow("day0937_taldalor_001", "June 6th, 1994, day 937.", "-", "-", "-", "-", "-");
			// The ID is unique even when the text is only "-", so this row can still be looked up
			// by its ID.
			AddRow("day0937_taldalor_002", "-", "", "", "", "", "");
			AddRow("day0942_taldalor_001", "June 6th, 1994, day 942.", "-", "-", "-", "-", "-");
			AddRow("day0942_taldalor_002", "-", "", "", "", "", "");
			AddRow("day0980_taldalor_001", "June 6th, 1994, day 980.", "-", "-", "-", "-", "-");
			AddRow("day0980_taldalor_002", "-", "", "", "", "", "");
			AddRow("day0982_taldalor_001", "June 6th, 1994, day 982.", "-", "-", "-", "-", "-");
			AddRow("day0982_taldalor_002", "-", "", "", "", "", "");
			AddRow("day1080_taldalor_001", "June 6th, 1994, day 1080.", "-", "-", "-", "-", "-");
			AddRow("day1080_taldalor_002", "-", "", "-", "", "", "");
			AddRow("day1085_taldalor_001", "June 6th, 1994, day 1085.", "-", "-", "-", "-", "-");
			AddRow("day1085_taldalor_002", "-", "-", "-", "-", "-", "-");
			AddRow("day1086_taldalor_001", "June 6th, 1994, day 1086.", "-", "-", "-", "-", "-");
			AddRow("day1086_taldalor_002", "-", "", "", "", "", "");
			AddRow("day1092_taldalor_001", "June 6th, 1994, day 1092.", "-", "-", "-", "-", "-");
			AddRow("day1092_taldalor_002", "-", "", "", "", "", "");
			AddRow("day1203_taldalor_001", "June 6th, 1994, day 1203.", "-", "-", "-", "-", "-");
			AddRow("day1203_taldalor_002", "-", "-", "-", "-", "-", "-");
			AddRow("day1265_taldalor_001", "June 6th, 1994, day 1256.", "6 Juin 1994, jour 1256.", "6 Giugno, 1994, giorno 1256.", "6 de junio de 1994, día 1256.", "6 czerwca 1994, dzień 1256.", "6 de Junho de 1994, dia 1256.");
			AddRow("day1265_taldalor_002", "Someone's watching me. Someone wants to get rid of me.\n...How could I fail every single time otherwise?", "Quelqu'un m'espionne. Quelqu'un qui veut m'éliminer...\n...Comment pourrais-je échouer à chaque fois autrement?", "Qualcuno mi sta spiando. Qualcuno vuole sbarazzarsi di me.\n...Come potrei fallire ogni volta altrimenti?", "Alguien me vigila. Alguien quiere librarse de mí.\n...¿Cómo puedo fallar siempre si no fuera así?", "Ktoś mnie obserwuje. Ten ktoś chce się mnie pozbyć.\n...Jak w innym wypadku mógłbym za każdym razem odnosić\u00A0porażkę?", "Alguém está me observando. Alguém quer se livrar de mim.");
			AddRow("day1265_taldalor_003", "...No...no I have to stay put.", "...Non...non je dois rester concentré.", "...No...no. Devo rimanere concentrato.", "...No...no, me tengo que mantener concentrado.", "...Nie...nie. Nie mogę dać się\u00A0rozproszyć.", "...Não...não eu tenho de ficar parado.");
			AddRow("day1265_taldalor_004", "It’s only my 180th attempt, I can still try again.", "Ce n'est que ma 180e tentative, je peux encore ré-essayer.", "È soltanto il mio 180esimo tentativo, posso provarci ancora.", "Tan sólo es mi 180º intento, aún puedo probar otra vez.", "To dopiero moje 180 podejście, ciągle mogę próbować.", "É apenas a minha 180ª tentativa, eu ainda posso tentar outra vez.");
			AddRow("day1800_taldalor_001", "-", "-", "-", "-", "-", "-");
			AddRow("day1800_taldalor_002", "-", "-", "-", "-", "-", "-");
			AddRow("day2546_taldalor_001", "June 6th, 1994, day 2546.", "6 Juin 1994, jour 2546.", "6 Giugno 1994, giorno 2546.", "6 de junio de 1994, día 2546.", "6 czerwca 1994, dzień 2546.", "6 de Junho, de 1994, dia 2546.");
			AddRow("day2546_taldalor_002", "The scanners and virtualization programs are ready.", "Les scanners et les programmes de virtualisation sont prêts.", "Gli scanner e i programmi di virtualizzazione sono pronti.", "Los escáneres y los programas de virtualización están listos.", "Skanery i programy wirtualizujące są gotowe.", "Os scanners e os programas de virtualização estão prontos.");
			AddRow("day2546_taldalor_003", "In a few hours, I will go, to Lyoko with Aelita.", "D'ici quelques heures, je m'en irai sur Lyoko avec Aelita. ", "Fra poche ore, andrò a Lyoko con Aelita.", "En unas pocas horas, me iré a Lyoko con Aelita.", "Za parę godzin, pójdę do Lyoko z Aelitą.", "Daqui a pouco, vou para Lyoko com a Aelita.");
			AddRow("day2546_taldalor_004", "Just like me, Aelita will hold the keys to Lyoko...", "Tout comme moi, Aelita détiendra les clefs de Lyoko...", "Proprio come me, Aelita terrà le chiavi di Lyoko...", "Al igual que yo, Aelita tendrá la llave de Lyoko...", "Tak jak ja, Aelita będzie posiadała klucze do Lyoko...", "Assim como eu, ela terá as chaves de Lyoko...");
			AddRow("day2546_taldalor_005", "Together, we will be the absolute masters,", "Ensemble, nous en serons les maîtres absolus,", "Insieme saremo i padroni assoluti,", "Juntos, seremos los dueños absolutos.", "Razem, będziemy władcami absolutnymi,", "Juntos, seremos os mestres absolutos,");
			AddRow("day2546_taldalor_006", "we will live together...Forever.", "et nous pourrons y vivre elle et moi...à tout jamais.", "vivremo insieme...per sempre.", "¡Viviremos juntos!... para siempre", "będziemy żyć razem...Wiecznie.", "Viveremos juntos...Para sempre.");
			// Row IDs are plain strings; lookups compare them exactly and case-sensitively, so
			// "day4500_taldalor_001" has to match character for character.
			AddRow("day4500_taldalor_001", "April 13th, 2010.", "13 Avril, 2010.", "13 Aprile, 2010", "13 de abril de 2010.", "13 kwietnia 2010", "13 de Abril de 2010");
			AddRow("day4500_taldalor_002", "I am an anomaly...", "Je suis une anomalie...", "Io sono un'anomalia...", "Soy una anomalía...", "Ja, jestem anomalią...", "Eu sou uma anomalia...");
			AddRow("day4500_taldalor_003", "...a glitch, in the fabric of reality.", "...un accroc, dans le tissu même de cette réalité.", "...una falla, nella fabbrica della realtà.", "...un fallo, en el tejido de la realidad.", "...błędem, w strukturze rzeczywistości.", "...uma falha, no tecido da realidade.");
			AddRow("day4500_taldalor_004", "This 'alternate' reality, whatever you call it", "Cette réalité...«alternative», quelque soit la manière dont tu l'appelles.", "Questa realtà 'alternativa', in qualsiasi modo la si chiami", "Esta realidad \"alternativa\", o como quiera que la llames.", "To 'alternatywna' rzeczywistość, jakkolwiek chcesz ją sobie nazywać", "Esta realidade 'alternativa', o que quer que lhe chames");
			AddRow("day4500_taldalor_005", "This...'parallel world'.", " Ce... ce «monde parallèle»...", "Questo...'mondo parallelo'.", "Este... \"mundo paralelo\".", "To... 'równoległy świat'", "Este... 'mundo parelo'.");
			AddRow("day4500_taldalor_006", "Mmh, that’s funny. That’s one of the ways I used to think about Lyoko…\n\n\n", "Mmh, c’est amusant. C’est l’une des façons dont je considérais Lyoko..\n", "Hmm...quanto è ironico. Una volta ero abituato a riferirmi a Lyoko con simili appellativi...", "Mmm... es divertido. Esa es una de las formas de las que solía pensar en Lyoko...", "Mmh, czy to nie zabawne? To jeden ze sposobów, w jaki myślałem o Lyoko...", "Mmh, isso é engraçado. Essa é uma das formas que eu pensava acerca de Lyoko...");
			AddRow("day4500_taldalor_007", "A parallel world…", "Un monde parallèle.", "Un mondo parallelo...", "Un mundo paralelo...", "Równoległy świat...", "Um mundo paralelo...");
			AddRow("day4500_taldalor_008", "But...I know...I'm still...dead.", "Mais pourtant... Je le sais... Je suis toujours... mort.", "Ma...lo so...sono ancora...morto.", "Pero... lo sé... aún estoy... muerto.", "Ale... Wiem... Że nadal jestem... martwy.", "Mas...Eu sei...Eu ainda estou...morto.");
		}

		/// <summary>
		/// Another accessor returning the same NestedDB instance; it does nothing different from
		/// Instance.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public static DiaryTaldalor GetSharedInstance()
		{
			return NestedDB.instance;
		}

		/// <summary>
		/// Looks up a row through GetRowKeys and GetRowIDs, which both return _rowIDs, so the check
		/// and the index use the same list.
		/// </summary>
		public Row GetRowByID(string in_RowString)
		{
			Row row = null;
			// A null ID passes through Contains as false here, unless a null was added as an ID,
			// so the call logs an error and returns null.
			if (!GetRowKeys().Contains(in_RowString))
			{
				UnityEngine.Debug.LogError("cannotDockXana" + in_RowString + "Arrivo fra pochi minuti.");
				return row;
			}
			row = Rows[GetRowIDs().IndexOf(in_RowString)];
			return row;
		}

		/// <summary>
		/// Swaps in a new ID list without touching Rows. The same rule holds as for SetRowIDs: the
		/// new list must stay in step with Rows.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public void SetRowIDList(System.Collections.Generic.List<string> value)
		{
			_rowIDs = value;
		}

		/// <summary>
		/// Returns the same single instance; no default or second table is created.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public static DiaryTaldalor GetDefaultInstance()
		{
			return NestedDB.instance;
		}

		/// <summary>
		/// Clears both parallel lists; the order of the two Clear calls does not matter because
		/// nothing runs between them.
		/// </summary>
		public void ClearRows()
		{
			rowIDs.Clear();
			Rows.Clear();
		}

		/// <summary>
		/// Same contract as the other lookups: the row at the first index of the ID, or null with
		/// an error logged when the ID is missing.
		/// </summary>
		public Row FetchRow(string in_RowString)
		{
			Row row = null;
			if (!GetRowKeys().Contains(in_RowString))
			{
				UnityEngine.Debug.LogError("Encontra a árvore estranha" + in_RowString + "rapido setup dei controlli ");
				return row;
			}
			// GetRowIDList returns _rowIDs, the same list GetRowKeys checked, so the index matches
			// the Contains result.
			row = Rows[GetRowIDList().IndexOf(in_RowString)];
			return row;
		}

		/// <summary>
		/// Appends an ID and its row together. A failing Row constructor would leave the ID added
		/// without a row, which shifts every later pairing.
		/// </summary>
		public void AppendRow(string ID, string en, string fr, string it, string es, string pl, string pt)
		{
			GetRowIDs().Add(ID);
			Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}

		/// <summary>
		/// One of several accessors that all return the same list object, _rowIDs.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public System.Collections.Generic.List<string> GetRowIDList()
		{
			return _rowIDs;
		}

		/// <summary>
		/// The constructor uses this method to fill the table. It adds through the rowIDs property,
		/// which reads and writes _rowIDs.
		/// </summary>
		public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
		{
			// The ID has to be appended in the same call as its Row so both lists grow by one
			// together.
			rowIDs.Add(ID);
			Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}

		/// <summary>
		/// Same effect as ResetRows, RemoveAllRows, ClearRows and EmptyRows: both lists end up
		/// empty.
		/// </summary>
		public void ClearAllRows()
		{
			GetRowIDs().Clear();
			Rows.Clear();
		}

		/// <summary>
		/// Replaces the ID list used by every accessor, because they all read _rowIDs.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public void SetIDs(System.Collections.Generic.List<string> value)
		{
			_rowIDs = value;
		}

		/// <summary>
		/// Empties IDs and rows; rows added later start again at index 0.
		/// </summary>
		public void EmptyRows()
		{
			rowIDs.Clear();
			Rows.Clear();
		}

		/// <summary>
		/// The reference lookup: it checks membership and finds the index through the rowIDs
		/// property, then logs a readable message naming the missing ID.
		/// </summary>
		public Row GetRow(string in_RowString)
		{
			Row row = null;
			if (!rowIDs.Contains(in_RowString))
			{
				// Logs a message that quotes the ID and names this table. The call then returns
				// null, so callers must check for null before using the row.
				UnityEngine.Debug.LogError("\"" + in_RowString + "\" is not a member of the \"DiaryTaldalor\" IDs enumeration.");
				return row;
			}
			// Rows[index] reads the row at the ID's position. This only works while both lists are
			// the same length and in the same order.
			row = Rows[rowIDs.IndexOf(in_RowString)];
			return row;
		}

		/// <summary>
		/// Replaces the list that GetRowKeys and every other ID accessor return.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public void SetRowKeys(System.Collections.Generic.List<string> value)
		{
			_rowIDs = value;
		}

		/// <summary>
		/// Property view over _rowIDs; assigning through it replaces the list just like the Set
		/// methods, and Rows is left unchanged.
		/// </summary>
		public System.Collections.Generic.List<string> rowIDs
		{
			get
			{
				return _rowIDs;
			}
			set
			{
				_rowIDs = value;
			}
		}

		/// <summary>
		/// Adds one row the same way as AddRow, InsertRow and AppendRow, keeping the two lists at
		/// equal length.
		/// </summary>
		public void PushRow(string ID, string en, string fr, string it, string es, string pl, string pt)
		{
			GetRowIDs().Add(ID);
			Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}

		/// <summary>
		/// Returns _rowIDs directly; ResetRows clears the shared ID list through this accessor.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public System.Collections.Generic.List<string> GetIDs()
		{
			return _rowIDs;
		}

		/// <summary>
		/// Checks the ID through GetIDs and takes its index through GetRowIDs; both return _rowIDs,
		/// so the check and the index agree.
		/// </summary>
		public Row SelectRow(string in_RowString)
		{
			Row row = null;
			if (!GetIDs().Contains(in_RowString))
			{
				UnityEngine.Debug.LogError("ch_32" + in_RowString + "Oui je sais...");
				return row;
			}
			// Returns the row at the first index where the ID appears.
			row = Rows[GetRowIDs().IndexOf(in_RowString)];
			return row;
		}

		/// <summary>
		/// Accessor returning _rowIDs, used by GetRowByID and FetchRow for their membership checks.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public System.Collections.Generic.List<string> GetRowKeys()
		{
			return _rowIDs;
		}

		/// <summary>
		/// Holds the single instance in a static readonly field of a nested class, so the table is
		/// built when the runtime initializes NestedDB and not when DiaryTaldalor itself loads.
		/// </summary>
		private class NestedDB
		{
			public NestedDB()
			{
			}

			/// <summary>
			/// The runtime runs a type's static initializers once, so the constructor, and with it
			/// the whole AddRow sequence, runs a single time for the program.
			/// </summary>
			internal static readonly DiaryTaldalor instance = new DiaryTaldalor();
		}
	}
}
