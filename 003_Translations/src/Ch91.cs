/*
 * Holds a fixed table of dialogue lines, each row pairing a string key with the same line in six
 * languages. The private constructor fills two parallel lists, rowIDs and Rows, by calling AddRow
 * once per line. The nested holder class builds the only instance, so Instance always returns that
 * filled table. GetRow finds a key's position in rowIDs and uses that position to index Rows,
 * logging an error and returning null for an unknown key. ClearRows empties both lists together,
 * because every lookup depends on the two lists staying the same length and order.
 */
using System.Collections.Generic;

namespace Translations
{
    /// <summary>
    /// The class is sealed and its constructor private, so the one object built inside NestedDB is
    /// the only Ch91, and every caller shares its two lists.
    /// </summary>
    public sealed class Ch91 : DB
	{
		/// <summary>
		/// Row objects in the order they were added; entry i belongs to rowIDs[i]. Only AddRow and
		/// ClearRows change both lists in step. Any other edit to this public list must make the
		/// matching change to rowIDs, or GetRow will return a row that belongs to a different key.
		/// </summary>
		public List<Row> Rows = new List<Row>();
		/// <summary>
		/// Backing list for rowIDs, holding the ID from each AddRow call in call order, duplicates
		/// included. After construction it has 52 entries but only 17 distinct IDs, so only 17 rows
		/// can be reached by key.
		/// </summary>
		public List<string> _rowIDs = new List<string>();

	    /// <summary>
	    /// Reading through rowIDs or through _rowIDs gives the same list object, so an entry added
	    /// or removed by either name is seen by the other.
	    /// </summary>
	    public List<string> rowIDs
	    {
	    	// Returns the live list rather than a copy, so a caller that modifies it changes what
	    	// GetRow can find.
	    	get
	    	{
	    		return _rowIDs;
	    	}
	    	set
	    	{
	    		// Replaces the list reference without touching Rows. The new list must match Rows
	    		// entry for entry, because GetRow takes its index from this list and applies it to
	    		// Rows.
	    		_rowIDs = value;
	    	}
	    }

		/// <summary>
        /// Singleton's constructor. Directly add rows to this constructor.
        /// </summary>
		
		private Ch91 ()
		{
			// Rows whose key starts with dg_ hold an empty string in all six language columns, so
			// what they carry is a key and a position in Rows rather than text. Each dg_fq row is
			// immediately followed by a question_tidus row, dg_diary by a run of dalrenor rows,
			// and dg_intro by the tidus rows. This row lands at index 0.
			AddRow(
				"dg_fqAreYou", 
				"", 
				"", 
				"", 
				"", 
				"", 
				""
			);
			// The speaker key is used as the row ID, so several rows share "question_tidus" or
			// "dalrenor". Only the first row with a given key can be found through GetRow.
			AddRow(
				"question_tidus", 
				"Have we met?", 
				"On s'est déjà rencontrés ?", 
				"Ci siamo già incontrati?", 
				"¿Nos habíamos visto antes?", 
				"Spotkaliśmy się kiedyś?", 
				"Nós já nos encontramos?"
			);
			// Starts a run of six consecutive dalrenor rows at indices 2 to 7. The order of the
			// AddRow calls is the order of Rows, so moving a call reorders these lines for
			// anything that walks Rows by index.
			AddRow(
				"dalrenor", 
				"Yeah, it was in the frontier. Such a lonely place...", 
				"Ouais, dans la frontière. C'était du genre...vide.", 
				"Sì, nella frontiera. Che posto solitario...", 
				"Sí, en la frontera. Un lugar tan solitario...", 
				"Tak, to było na granicy. Co za urocze miejsce...", 
				"Sim, eu estava na fronteira. Um lugar ótimo..."
			);
			AddRow(
				"dalrenor", 
				"Last time we saw each other, you were heading for the supercomputer to put on a neural headset.", 
				"La dernière fois que l'on s'est vus, tu partais pour la salle du supercalculateur, pressé de te mettre un casque neuronal sur la tête.", 
				"L'ultima volta che ci siamo visti, eri diretto verso il supercomputer per indossare una cuffia neuronale.", 
				"La última vez que nos vimos, ibas hacia el superordenador a ponerte un casco neuronal.", 
				"Kiedy ostatnio się widzieliśmy, szedłeś do superkomputera, żeby włożyć słuchawki neuronowe.", 
				"A última vez que nos vimos, você estava indo para o supercomputador colocar o capacete neural."
			);
			AddRow(
				"dalrenor", 
				"I'm from LyokoConquerors, one of other games by Evdevo, the creator of IFSCL.", 
				"Je viens de Lyoko Conquerors, un des jeux d'Evdevo, le créateur de l'IFSCL.", 
				"Provengo da LyokoConquerors, uno degli altri giochi sviluppati da Evdevo, il creatore di IFSCL.", 
				"Soy de LyokoConquerors, otro de los juegos de Evdevo, el creador de la IFSCL.", 
				"Jestem z Lyoko Conquerors, jednej z pozostałych gier Evdevo, twórcy IFSCL.", 
				"Sou de LyokoConquerors, um dos jogos do Evdevo, o criador do IFSCL."
			);
			AddRow(
				"dalrenor", 
				"I was happy to be William's Sidekick during his time on Lyoko...", 
				"J'étais content d'être le compagnon de William pendant tout son séjour sur Lyoko...", 
				"Ero felice di essere il fedele compagno di William durante la sua permanenza a Lyoko...", 
				"Me gustaba ser el ayudante de William durante su tiempo en Lyoko...", 
				"Cieszyłem się, że mogłem być pomocnikiem Williama, podczas jego przebywania w Lyoko...", 
				"Eu estava feliz em ser o parceiro do William durante seu tempo em Lyoko..."
			);
			AddRow(
				"dalrenor", 
				"Unfortunately...", 
				"Mais bon..", 
				"Sfortunatamente...", 
				"Por desgracia...", 
				"Niestety...", 
				"Infelizmente..."
			);
			AddRow(
				"dalrenor", 
				"...The game changed many times and the role that I had kinda disappeared.", 
				"...Le jeu a pas mal changé et le rôle que j'y avais n'existe plus.", 
				"...Il gioco è cambiato tante volte e il ruolo che mi era stato affidato è stato cancellato.", 
				"...el juego ha cambiado tantas veces que mi papel en él ha desaparecido.", 
				"...gra wielokrotnie zmieniała koncepcję i rola, którą miałem tam pełnić, jakby zniknęła.", 
				"...O Jogo mudou várias vezes e a função que eu tinha meio que desapareceu."
			);
			// Worked lookup: the rows before this one fill indices 0 to 7, so GetRow("dg_fqRecap")
			// gets 8 from rowIDs.IndexOf and returns Rows[8]. Inserting a row above this point
			// shifts this row and every later index by one. Lookups by key still work, but any
			// stored numeric index no longer points at the same line.
			AddRow(
				"dg_fqRecap", 
				"", 
				"", 
				"", 
				"", 
				"", 
				""
			);
			AddRow(
				"question_tidus", 
				"Did you show me something before?", 
				"Tu m'avais déjà montré des choses avant ?", 
				"Mi hai mostrato qualcosa in precedenza?", 
				"¿Me habías enseñado algo antes?", 
				"Czy pokazałeś mi coś wcześniej?", 
				"Você me mostrou algo anteriormente?"
			);
			AddRow(
				"dalrenor", 
				"Some unconscious Lyokowarriors, some phones, a weird crack in the wall, a smashed bay room...", 
				"Quelques lyokoguerriers inconscients, des téléphones, une fissure dans un mur, une baie vitrée en morceaux...", 
				"Alcuni guerrieri Lyoko sul pavimento...alcuni cellulari, una strana crepa sulle pareti, una baia fracassata...", 
				"Algunos Guerreros de Lyoko inconscientes, algunos teléfonos, una grieta en una pared, una sala acristalada hecha añicos...", 
				"Jacyś nieprzytomni Wojownicy Lyoko, jakieś telefony, dziwna dziura w ścianie, rozwalony trakt...", 
				"Alguns Guerreiros de Lyoko inconscientes, alguns telefones, uma rachadura esquisita na parede, uma sala de baía quebrada..."
			);
			AddRow(
				"dalrenor", 
				"... A mysterious CD...", 
				"... Un CD mystérieux...", 
				"... Un CD misterioso...", 
				"... Un CD misterioso...", 
				"... Tajemnicza płyta CD...", 
				"... Um CD misterioso..."
			);
			AddRow(
				"dalrenor", 
				"You know... Rooms are mostly made for experimental stuff!", 
				"Tu sais... Les <i>rooms</i>, ça sert surtout à expérimenter !", 
				"Sai...le stanze sono fatte per la maggior parte da materiale sperimentale!", 
				"Ya sabes... ¡Las <i>rooms</i> están principalmente hechas para cosas experimentales!", 
				"No wiesz... Pokoje są zrobione głównie do eksperymentów!", 
				"Sabe... Salas geralmente são feitas para experimentar coisas!"
			);
			AddRow(
				"dg_fqKnowYou", 
				"", 
				"", 
				"", 
				"", 
				"", 
				""
			);
			AddRow(
				"question_tidus", 
				"I know you!", 
				"Je te reconnais!", 
				"Ti riconosco!", 
				"¡Yo te conozco!", 
				"Znam cię!", 
				"Eu te conheço!"
			);
			AddRow(
				"dalrenor", 
				"At last! Do you know how many months I've waited for you?", 
				"Pas trop tôt ! Tu sais depuis combien de mois je t'attendais ?", 
				"Finalmente! Sai per quanti mesi ti ho aspettato?", 
				"¡Por fin! ¿Sabes cuántos meses te he estado esperando?", 
				"Nareszcie! Wiesz ile miesięcy czekałem na ciebie?", 
				"Finalmente! Você sabe por quantos meses te esperei?"
			);
			AddRow(
				"dalrenor", 
				"Anyway... Welcome to my place!", 
				"Enfin bon... Bienvenue chez moi !", 
				"Comunque...benvenuto a casa mia!", 
				"¡Bienvenido a mi hogar!", 
				"W każdym razie... Witaj u mnie!", 
				"Bem vindo ao meu lugar!"
			);
			// The \n and \" escapes become a newline and a literal quote in the stored string.
			// Markup such as <i> is not escaped and reaches Row exactly as written. Columns need
			// not share formatting: here some contain a line break and others do not.
			AddRow(
				"dalrenor", 
				"Well, <i>my place</i>- I borrowed some stuff.\nDon't you ever wonder where the chests came from?", 
				"Enfin quand je dis <i>chez moi</i>... C'est un emprunt.\nTu ne t'étais jamais demandé d'où venais les coffres ?", 
				"Beh, <i>casa mia<i>...ho preso in prestito alcune cose. Da dove pensi che vengano gli scrigni?", 
				"Bueno, \"mi hogar\". Cogí prestadas algunas cosas.\n¿Nunca te has preguntado de dónde vienen los cofres?", 
				"Znaczy, 'u mnie'... Co nieco pożyczyłem.\nNie zastanawiałeś się nigdy skąd się biorą te wszystkie skrzynie?", 
				"Bem, 'meu lugar'... Eu peguei algumas coisas emprestadas. Você nunca parou para pensar de onde vieram todos estes baús?"
			);
			AddRow(
				"dg_fqAppearance", 
				"", 
				"", 
				"", 
				"", 
				"", 
				""
			);
			AddRow(
				"question_tidus", 
				"Why do I look like... that ?", 
				"Pourquoi est-ce que je ressemble à ça?", 
				"Perché appaio...così?", 
				"¿Por qué estoy... así?", 
				"Dlaczego tak wyglądam?", 
				"Por que eu pareço... assim?"
			);
			AddRow(
				"dalrenor", 
				"Don't look at me, I didn't get to choose the avatar!", 
				"Houla faut pas me demander, j'ai pas eu le choix moi.", 
				"Non chiederlo a me.\nNon ho mica scelto io!", 
				"No me mires a mí... ¡Yo no escogí el avatar!", 
				"O awatara pretensji do mnie nie miej.\nTo nie ja wybierałem!", 
				"Não venha até mim por causa do avatar.\nEu não pude escolher!"
			);
			AddRow(
				"dalrenor", 
				"The creator loves the game which this avatar comes from.", 
				"Le créateur aime beaucoup le jeu dont cet avatar est tiré...", 
				"Penso che lo sviluppatore ami tanto il gioco da cui quell'avatar derivi.", 
				"Al creador le encanta el juego de donde viene este avatar.", 
				"Myślę, że deweloper zdecydowanie za długo gra w grę, z której on pochodzi.", 
				"Eu só acho que o desenvolvedor está brincando com o jogo. Ele já tem muuito tempo."
			);
			AddRow(
				"dalrenor", 
				"(Seriously, who can play the same game for over 10 years straight?)", 
				"(Sérieusement, qui peux jouer au même jeu pendant plus de 10 ans?)", 
				"(Seriamente, chi può giocare allo stesso gioco per oltre 10 anni di seguito?)", 
				"(En serio, ¿quién puede jugar al mismo juego durante más de 10 años seguidos?)", 
				"(Serio, kto jest w stanie grać w tę samą grę przez ponad 10 lat?)", 
				"(Sério, quem consegue jogar o mesmo jogo por 10 anos seguidos?)"
			);
			AddRow(
				"dalrenor", 
				"I would have put you in William's clothes if I could.", 
				"Je t'aurais mis l'apparence de William si j'avais pu.", 
				"Avrei messo te nei panni di William se avessi potuto.", 
				"Yo te habría puesto la ropa de William si hubiera podido.", 
				"Dałbym tobie ciuchy Williama, gdybym tylko mógł.", 
				"Eu teria te colocado nas roupas do William se pudesse."
			);
			// dg_fqWhatToDo sits at index 24. Its question_tidus row at 25 shares its key with the
			// one at index 1, so GetRow("question_tidus") never returns this one.
			AddRow(
				"dg_fqWhatToDo", 
				"", 
				"", 
				"", 
				"", 
				"", 
				""
			);
			AddRow(
				"question_tidus", 
				"What should I do?", 
				"Qu'est-ce que je dois faire?", 
				"Cosa dovrei fare?", 
				"¿Qué debo hacer?", 
				"Co powinienem zrobić?", 
				"O que devo fazer?"
			);
			AddRow(
				"dalrenor", 
				"All of that is some prototype that helps shaping the future of the game. It's technical stuff.", 
				"Tout ce que tu vois là est une sorte de prototype qui aide à façonner le futur du jeu. C'est très technique.", 
				"Tutto quello è uno strano prototipo che aiuta a plasmare il futuro del gioco. Materiale tecnico, insomma.", 
				"Todo esto es un prototipo que ayuda a dar forma al futuro del juego. Son todo cosas técnicas.", 
				"To wszystko, to rodzaj prototypu, który pozwala kształtować przyszłość gry. Techniczne sprawy.", 
				"Todas essas coisas são protótipos que ajudam a moldar o futuro do jogo. São coisas técnicas."
			);
			AddRow(
				"dalrenor", 
				"I'll let you wander around.\nWhen you're done... Well you can leave by the same place you came in.", 
				"Je te laisse visiter.\nQuand t'auras terminer...bah tu pourras repartir par là où tu est venu.", 
				"Ti permetto di girovagare qui intorno.\nQuando avrai finito...beh, puoi tornare indietro dallo stesso posto da cui provieni.", 
				"Te dejo dar una vuelta.\nCuando acabes... Bueno, puedes irte por el mismo sitio que viniste.", 
				"Pospaceruj sobie.\nKiedy skończysz... Możesz wyjść tak samo jak przyszedłeś.", 
				"Eu deixarei você andar por ai.\nQuando você terminar...Bem, você pode sair por onde entrou."
			);
			AddRow(
				"dalrenor", 
				"Oh and be careful, there's some glitches.", 
				"Ah, et fait attention, il y a quelques bugs.", 
				"Oh, e sii prudente! Ci sono alcuni glitch.", 
				"Ah, pero ten cuidado, hay algunos glitches.", 
				"Oh, i uważaj, jest trochę błędów.", 
				"Ah, e cuidado, existem alguns bugs."
			);
			// dg_fqManiac at index 29 heads only two dalrenor rows, 31 and 32. Runs under each dg_
			// key vary in length, so the end of a run is marked only by the next dg_ row or by a
			// key that is not a speaker key.
			AddRow(
				"dg_fqManiac", 
				"", 
				"", 
				"", 
				"", 
				"", 
				""
			);
			AddRow(
				"question_tidus", 
				"Any advice?", 
				"Un conseil ?", 
				"Qualche consiglio?", 
				"¿Algún consejo?", 
				"Jakieś rady?", 
				"Alguma dica?"
			);
			AddRow(
				"dalrenor", 
				"If you ask me, I would advise you not to trust the creator. He's meniacally meticulous, and while that's pretty and all... ", 
				"Si tu me le demandes, je te dirais de pas faire confiance au créateur. C'est maniaque du détail, c'est très joli et tout mais...", 
				"Se me lo chiedessi, ti consiglierei di non fidarti del creatore. È un vero maniaco dei dettagli, e mentre può sembrare carino e coccoloso...", 
				"Ya que preguntas, no te recomendaría fiarte mucho del creador. Es un detallista meticuloso, y aunque eso está bien y tal...", 
				"Jeśli mnie pytasz, radziłbym nie ufać twórcy. Jest świrem, jeśli chodzi o detale itd. Wszystko pięknie, ślicznie, ale...", 
				"Evdevo é um verdadeiro maníaco em detalhes.\nEu recomendo que você não confie nele."
			);
			AddRow(
				"dalrenor", 
				"He'll use those details against you to lure you away from the truth.", 
				"Il va utiliser ce genre de détails contre toi, pour t'éloigner de la vérité.", 
				"Potrebbe usare quei dettagli per ingannarti, dunque facendoti allontanare dalla verità.", 
				"usará todos esos detalles para alejarte de la verdad.", 
				"On użyje tych detali przeciwko tobie, żeby odwieść cię od prawdy.", 
				"Ele vai usar esses detalhes contra você para te afastar da verdade."
			);
			// dg_fqBye at index 33 is the last dg_fq row. Its group is the shortest in the table:
			// one question_tidus row and one dalrenor row, at 34 and 35.
			AddRow(
				"dg_fqBye", 
				"", 
				"", 
				"", 
				"", 
				"", 
				""
			);
			AddRow(
				"question_tidus", 
				"Bye.", 
				"Je vais y aller", 
				"Ciao", 
				"Me voy. ¡Adiós!", 
				"Do zobaczenia", 
				"Adeus"
			);
			AddRow(
				"dalrenor", 
				"Good luck!", 
				"Bonne chance!", 
				"Buona fortuna!", 
				"¡Buena suerte!", 
				"Powodzenia!", 
				"Boa sorte!"
			);
			// Each key ending in _001 is used exactly once. So each of these five rows, at indices
			// 36 to 40, can be fetched on its own with GetRow, unlike the rows filed under the
			// repeated speaker keys.
			AddRow(
				"soBored_dalrenor_001", 
				"I'm so bored.", 
				"Je m'ennuie tellement...", 
				"Sono così annoiato.", 
				"Me aburro tanto...", 
				"Nudzi mi się", 
				"Estou tão entendiado"
			);
			AddRow(
				"evenHere_dalrenor_001", 
				"Why am I even here in the first place?", 
				"Qu'est-ce que je fais encore là d'ailleurs?", 
				"Perché mai sono qui in primo luogo?", 
				"¿Y por qué estoy yo aquí, de todos modos?", 
				"Dlaczego w ogóle tutaj jestem?", 
				"Em primeiro lugar, por que estou aqui?"
			);
			AddRow(
				"noPlace_dalrenor_001", 
				"There's no place for me anymore.", 
				"Il n'y a plus de place pour moi ici..", 
				"Non c'è più posto per me ormai.", 
				"Ya no hay sitio para mí.", 
				"Nie ma już nigdzie dla mnie miejsca", 
				"Não há mais lugar pra mim"
			);
			AddRow(
				"shouldStop_dalrenor_001", 
				"Maybe I should end this...", 
				"Peut être que je devrais arrêter.", 
				"Forse dovrei interrompere tutto ciò...", 
				"Igual debería terminar esto...", 
				"Może powinienem z tym wszystkim skończyć.", 
				"Talvez eu deva parar com tudo isso..."
			);
			AddRow(
				"timesUp_dalrenor_001", 
				"Maybe my time is up.", 
				"Peut être que mon temps est venu.", 
				"Forse il mio tempo si è esaurito.", 
				"Igual mi tiempo se ha acabado.", 
				"Może skończył się już mój czas.", 
				"Talvez meu tempo tenha acabado."
			);
			// dg_diary sits at index 41, and the six dalrenor rows after it fill indices 42 to 47.
			// Their key matches the run that starts at index 2, so looking up that key lands back
			// at index 2.
			AddRow(
				"dg_diary", 
				"", 
				"", 
				"", 
				"", 
				"", 
				""
			);
			// The English column ends in a trailing \n, so its stored string ends with a newline
			// character.
			AddRow(
				"dalrenor", 
				"Dear player.\n", 
				"Cher joueur.\nC'est mon dernier message.\nJ'espère que tu as eu de bons moments avec moi et que tu as apprécier mon dernier cadeau.", 
				"Caro giocatore.", 
				"Querido jugador.", 
				"Drogi graczu.", 
				"Caro jogador."
			);
			AddRow(
				"dalrenor", 
				"This is my final message. I hope you have made great discoveries with me.", 
				"Ceci est mon dernier message. J'espère que tu as vécu de belles découvertes avec moi.", 
				"Questo è il mio messaggio finale. Spero che tu abbia fatto grandi scoperte con me.", 
				"Este es mi último mensaje. Espero que hayas hecho grandes descubrimientos conmigo.", 
				"To jest moja ostatnia wiadomość. Mam nadzieję, że dokonałeś ze mną wielkich odkryć.", 
				"Essa é minha última mensagem. Espero que você tenha feitos grandes descobertas comigo."
			);
			AddRow(
				"dalrenor", 
				"I'm not sure those discoveries will be relevant anytime soon though- but we never know.", 
				"Je ne pense pas que ces découvertes soient utiles de sitôt.\nMais on ne sait jamais.", 
				"Ma non sono sicuro che queste scoperte saranno tanto rilevanti nel futuro...ma non si può mai sapere!", 
				"No estoy seguro de si estos descubrimientos serán relevantes en algún momento del futuro cercano, pero nunca se sabe.", 
				"Nie jestem pewny, czy te odkrycia będą w najbliższym czasie jakkolwiek istotne. Ale nigdy nie wiadomo.", 
				"Não tenho certeza se as revelações serão relevantes logo. Mas nunca saberemos."
			);
			AddRow(
				"dalrenor", 
				"Now I have to go for good. We'll see each other again in a few years... I hope.", 
				"Maintenant je dois partir. Nous nous reverrons dans quelques années.. J'espère.", 
				"Ora devo andare per davvero. Ci rivedremo ancora in alcuni anni...spero.", 
				"Ahora me he de ir definitivamente. Nos veremos de nuevo en unos años... espero.", 
				"Teraz naprawdę muszę już iść. Zobaczymy się kiedyś ponownie. Za parę lat... Mam nadzieję.", 
				"Agora tenho que ir para sempre. Nos veremos novamente. Em algumas anos... Espero."
			);
			AddRow(
				"dalrenor", 
				"I promised you a tea after all.", 
				"Je t'ai promis un thé après tout.", 
				"Ti ho promesso che avremmo preso un tè dopotutto.", 
				"Después de todo, te prometí tomar un té.", 
				"W końcu obiecałem ci herbatę.", 
				"Afinal de contas, te prometi um chá."
			);
			// Last dalrenor row, at index 47. The \n puts the sign-off and the name on separate
			// lines in every column.
			AddRow(
				"dalrenor", 
				"All the best,\nDalrenor", 
				"Amicalement,\nDalrenor", 
				"Ti auguro il meglio,\nDalrenor", 
				"Te deseo lo mejor,\nDalrenor", 
				"Wszystkiego dobrego,\nDalrenor", 
				"Tudo de bom,\nDalrenor"
			);
			// dg_intro at index 48 is the last dg_ row. The three tidus rows after it close the
			// table at indices 49 to 51, giving Rows.Count of 52 once construction finishes.
			AddRow(
				"dg_intro", 
				"", 
				"", 
				"", 
				"", 
				"", 
				""
			);
			// Every column of the three tidus rows begins with the literal token [HIDENAME]. The
			// token is part of the stored text, so it is present whichever language column is
			// read. Because "tidus" is a different string from "question_tidus", GetRow("tidus")
			// resolves separately, to index 49.
			AddRow(
				"tidus", 
				"[HIDENAME]I thought about a lot of things...", 
				"[HIDENAME]Je me suis posé beaucoup de questions...", 
				"[HIDENAME]Ho pensato a un sacco di cose...", 
				"[HIDENAME]He estado pensando en muchas cosas...", 
				"[HIDENAME]Myślałem o wielu rzeczach...", 
				"[HIDENAME]eu pensei em muitas coisas..."
			);
			AddRow(
				"tidus", 
				"[HIDENAME]Like... Where I was, what I got myself into?", 
				"[HIDENAME]Comme...Où est-ce que j'étais, dans quoi m'étais-je embarqué ?", 
				"[HIDENAME]Del tipo dove mi trovassi, in cosa mi fossi imbattuto.", 
				"[HIDENAME]Como... Dónde estaba, dónde me he metido.", 
				"[HIDENAME]Jakby... Gdzie ja byłem, w co ja się wpakowałem?", 
				"[HIDENAME]Tipo... Onde eu estava, no que me meti?"
			);
			AddRow(
				"tidus", 
				"[HIDENAME]I think, I had a dream.", 
				"[HIDENAME]Je pense que... j'ai fait un rêve.", 
				"[HIDENAME]Penso...di aver fatto un sogno.", 
				"[HIDENAME]Creo... que tuve un sueño.", 
				"[HIDENAME]Myślę, że... Miałem sen.", 
				"[HIDENAME]Eu acho, que tive um sonho."
			);
		}
		
		/// <summary>
		/// Holds the singleton in a static readonly field of a private nested class. The runtime
		/// initialises that field once, no later than its first read, so the constructor's 52
		/// AddRow calls run a single time, and every Instance call returns the same populated
		/// object.
		/// </summary>
		private class NestedDB
		{
            /// <summary>
            /// The nested class is declared inside Ch91, which is what lets it call the private
            /// constructor.
            /// </summary>
            static internal readonly Ch91 instance = new Ch91();
		}
		
		public static Ch91 Instance
		{
			get
			{
				// The first read can trigger NestedDB's type initialisation and so build the whole
				// table. Later reads only return the stored reference.
				return NestedDB.instance;
			}
		}

        /// <summary>
        /// Clears the db.
        /// </summary>
		
		public void ClearRows()
		{
			// Clears through the rowIDs property, so if the setter has replaced the list, the
			// replacement is what gets emptied. Both lists are cleared in the same call to keep
			// their lengths equal.
			rowIDs.Clear();
			// After clearing, GetRow logs an error and returns null for every key. The constructor
			// does not run again, so only fresh AddRow calls put rows back.
			Rows.Clear();
		}
		
		/// <summary>
		/// Returns the row for an ID.
		/// </summary>
		/// <param name="in_RowString">The nameID of the desired translations. e.g. "_01"</param>
		/// <returns>The row, or null if the ID is unknown.</returns>
		
		public Row GetRow(string in_RowString)
		{
			// Stays null on the not-found path, so callers must check for null before using the
			// result.
			Row row = null;
			// List<string>.Contains compares case-sensitively, so "Dalrenor" does not match
			// "dalrenor". A null key matches nothing unless null was added as an ID. This scan and
			// the IndexOf below each walk the list, at most 52 entries here.
			if (!rowIDs.Contains(in_RowString))
			{
                // String concatenation turns a null key into an empty string, so the message shows
                // "" instead of throwing. The message is only logged; the method does not stop
                // execution.
                UnityEngine.Debug.LogError("\""+ in_RowString +"\" is not a member of the \"Ch91\" IDs enumeration.");
				// Returns the null set above rather than throwing, so an unknown key reaches the
				// caller as a null Row.
				return row;
			}
			// Rows and rowIDs are kept as parallel lists, so the index of an ID in rowIDs is the
			// index of its row in Rows. IndexOf returns the first match, so a repeated ID such as
			// "dalrenor" or "question_tidus" always resolves to its earliest row: for "dalrenor" that is
			// the row added at line 50, never the later "dalrenor" lines. Dialogue that needs the
			// later rows has to reach them some other way than by key.
			return Rows[rowIDs.IndexOf(in_RowString)];
		}
		
		/// <summary>
        /// Add rows to the singleton here.
        /// </summary>
		
		public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
		{
			// Appends without checking for an existing entry, so a repeated ID becomes a second
			// row that GetRow cannot reach by key. Adding to rowIDs and then to Rows keeps both
			// lists the same length after each call.
			rowIDs.Add(ID);
			// The language strings are positional: they must arrive in the order en, fr, it, es,
			// pl, pt, and are passed to Row in that order, after the ID. Swapping two arguments at
			// a call site puts a line in the wrong language column.
			Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}
	}
}
