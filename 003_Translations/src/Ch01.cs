/*
 * Builds one shared table of localized text lines, each stored as a Row made from a string ID and
 * six strings passed in the order en, fr, it, es, pl, pt. The private constructor fills the table
 * through AddRow, which appends the ID to rowIDs and the Row to Rows in the same call, so position
 * i in one list belongs with position i in the other for as long as only AddRow and ClearRows
 * change them. Instance hands out the single object created inside the nested NestedDB holder.
 * GetRow finds an ID's position in rowIDs and returns the Row at that same position in Rows, or
 * logs an error and returns null.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using System.Linq;

namespace Translations
{
	/// <summary>
	/// Sealed and given only a private constructor, so the object exposed through Instance is the
	/// only Ch01 that can exist and no subclass can add another way to build one.
	/// </summary>
	public sealed class Ch01 : DB
    {
        /// <summary>
        /// Row objects in insertion order, where entry i pairs with the ID at entry i of _rowIDs.
        /// The field is public, so any outside Add, Remove, Insert or Sort on this list must be
        /// mirrored on the ID list, or GetRow will hand back the row that belongs to a different
        /// ID.
        /// </summary>
        public List<Row> Rows = new List<Row>();
        /// <summary>
        /// IDs in the same order as Rows. GetRow searches them with ordinal, case-sensitive string
        /// equality. AddRow accepts duplicates, but only the first occurrence of an ID can ever be
        /// found.
        /// </summary>
        public List<string> _rowIDs = new List<string>();

        /// <summary>
        /// Wraps _rowIDs. Every method in this class goes through this property rather than the
        /// field, and both routes reach the same list object, because the getter and setter only
        /// read and write the field.
        /// </summary>
        public List<string> rowIDs
        {
            get { return _rowIDs; }
            // Assigning a new list replaces only the IDs and leaves Rows untouched, so the
            // replacement must have the same length and order as Rows. Assigning null makes the
            // next GetRow, AddRow or ClearRows throw a NullReferenceException when it calls a
            // method on rowIDs.
            set { _rowIDs = value; }
        }

        /// <summary>
        /// Global access point. Each read returns the same object, so rows added or cleared through
        /// one reference are seen through every other.
        /// </summary>
        public static Ch01 Instance
        {
            // Reading NestedDB.instance runs NestedDB's type initializer. The runtime runs a type
            // initializer once and makes other threads wait for it, so the constructor and all its
            // AddRow calls finish before any caller receives the object, even when several threads
            // ask at the same moment.
            get { return NestedDB.instance; }
        }

        /// <summary>
        /// With no access modifier this constructor is private, so only code inside Ch01 can call
        /// it, and here that is the nested holder. It runs once per app domain for the shared
        /// instance and seeds both lists. Nothing calls it again after ClearRows, so cleared rows
        /// come back only through new AddRow calls.
        /// </summary>
        Ch01()
        { 
			// First entry, so GetRow("meetHer_jeremie_001") finds index 0 in rowIDs and returns
			// Rows[0]. The arguments after the ID are positional: a string placed in the wrong
			// slot would appear under the wrong language, because AddRow checks nothing about its
			// inputs.
			AddRow("meetHer_jeremie_001",
"Wow",
"Wow",
"Wow...",
"Wow",
"Wow",
"Wow");

// Each \n escape becomes a real newline character in the stored text. Every language places its
// own breaks, and whatever later displays the Row receives the break as part of the string.
AddRow("meetHer_jeremie_002",
"What's all this?\n...A videogame?",
"C'est quoi ce truc ?\n...Une espèce de jeu ?",
"E questo cos'è?\n...Un videogame?",
"¿Qué es todo esto?\n¿Algún tipo de videojuego?",
"Co to jest?\n...Gra komputerowa?",
"O que é isto tudo?\n...Um videojogo?");

// Index 2. GetRow("meetHer_aelita_001") runs Contains, which compares indices 0, 1 and 2 and stops
// at the match. IndexOf then scans again and returns 2, so the caller gets the Row built from
// these seven arguments.
AddRow("meetHer_aelita_001",
"Who are you?",
"Euh... Qui êtes-vous ?",
"Ma... Tu chi sei?",
"Eh... ¿quién eres?",
"Kim jesteś?",
"Quem és tu?");

// The numeric suffix counts per speaker within one prefix, which is why meetHer_jeremie_003 is
// added after meetHer_aelita_002. List position has no effect on lookups, which go by exact ID.
AddRow("meetHer_aelita_002",
"Where am I?",
"Où... Où suis-je ?",
"E dove mi trovo?",
"¿Dónde estoy?",
"Gdzie jestem?",
"Onde é que eu estou?");

// Question marks, apostrophes and other punctuation inside the six texts never reach any
// comparison. Only the first argument, the ID, is matched by GetRow.
AddRow("meetHer_jeremie_003",
"Uh? Did you hear what I just said?",
"Uh ? T'as entendu ce que je viens de dire ?",
"Hm? Hai sentito ciò che ho appena detto?",
"¿Huh? ¿Has entendido lo que acabo de decir?",
"Huh? Czy ty mnie słyszysz?",
"Huh? Ouviste o que eu acabei de dizer?");

// The fr column opens with a doubled word and the rest differ in phrasing. Each column is a
// free-standing string, and none of them is derived from the en text at run time.
AddRow("meetHer_aelita_003",
"Yes of course.\nI see you too!",
"Oui oui bien sûr.\nEt je peux aussi te voir !",
"Sì, certo.\nTi vedo anche!",
"Sí, por supuesto.\n¡Y también puedo verte!",
"Oczywiście, że tak.\nDo tego też cię widzę!",
"Sim, é claro!\nE também te consigo ver!");

// Short exclamations still occupy a full row and a separate index. Insertion order only matters to
// code that reads Rows or rowIDs by position, and adding a row above this one would shift this
// row's index, and every later one, up by one.
AddRow("meetHer_jeremie_004",
"Woah!",
"Waouh !",
"Wow!",
"¡Wow!",
"Wow!",
"Wow!");

// Some columns carry a \n and others do not: en, es and pl break, while fr, it and pt do not. The
// same line may therefore break at a fixed point in one language and be left to the display's own
// wrapping in another.
AddRow("meetHer_jeremie_005",
"Well then, dear artificial intelligence, I guess\nwe're gonna have a few things to talk about.",
"Eh bien, chère intelligence artificielle, je pense qu'on va avoir plein de choses à se dire.",
"Bene bene, cara intelligenza artificiale, suppongo abbiamo un bel po' di cose di cui discutere.",
"Entonces, querida Inteligencia Artificial, supongo\nque tenemos un par de cosas sobre las que hablar.",
"No cóż, sztuczna inteligencjo. Myślę,\nże jest parę rzeczy, o których moglibyśmy sobie porozmawiać.",
"Muito bem então, cara inteligência artificial, acho que vamos ter algumas coisas pra conversar.");

// Index 8, the first row of the foundParts group. Rows sharing a prefix sit next to each other,
// but nothing enforces that, and GetRow would find them just as well if they were scattered
// through the list.
AddRow("foundParts_jim_001",
"So, you found your robot parts?",
"Alors, tu as trouvé de la ferraille pour tes robots ?",
"Allora, hai trovato le parti per il tuo robot?",
"Bueno, ¿encontraste las piezas para tu robot?",
"Więc znalazłeś części do tych swoich robotów?",
"Então, encontraste as peças para o teu robô?");

// Possessives such as gardener's sit inside a double-quoted C# literal, so a plain apostrophe
// needs no escaping. Only a double quote or a backslash would.
AddRow("foundParts_jim_002",
"You didn't go and rob the gardener's shed, did you?",
"Tu n'es pas allé dévaliser la remise du jardinier au moins ?",
"Non sei mica andato a rubare al capanno degli attrezzi, non è così?",
"No habrás ido a robar al cobertizo del jardinero, ¿no?",
"Nie ukradłeś nic z szopy ogrodnika, prawda?",
"Não foste roubar o barracão do jardineiro, pois não?");

// Every AddRow call here passes seven non-null literals, so the constructor itself never stores a
// null ID or a null translation.
AddRow("foundParts_jeremie_001",
"What? No, not at all!",
"Hein ? Heu non, pas du tout !",
"Cosa? No, no, affatto!",
"¿Qué? ¡No! ¡En absoluto!",
"Co? Nie nie, w życiu!",
"O quê? Não, claro que não!");

// The speaker segment in an ID such as jim is only part of the key string. GetRow never splits
// IDs, so the prefix, speaker and number have no separate meaning to this class.
AddRow("foundParts_jim_003",
"I'm kidding. I know you would never do something like that!",
"Je plaisante. Je sais que tu ne ferais jamais un truc pareil !",
"Sto scherzando. So bene che non faresti nulla del genere!",
"Sólo era una broma. ¡Ya sé que nunca harías algo así!",
"Tylko żartuję. Wiem, że nigdy byś czegoś takiego nie zrobił!",
"Estou a brincar. Eu sei que nunca farias algo assim!");

// Short lines still need all six translations, because AddRow has no optional or default
// parameters. A language can only be given an identical or empty string, never left out.
AddRow("stairsNerd_thomas_001",
"Yo.",
"Yo.",
"Yo.",
"Eh, tío.",
"Joł.",
"Yo.");

// Numbers inside the text are plain characters. Nothing here formats or localizes them, so
// changing a figure means editing each column by hand.
AddRow("stairsNerd_thomas_002",
"You're the nerd who gets 20 out of 20 in everything but sports...",
"T'es le nerd qui à 20 sur 20 de partout sauf en sport...",
"Sei quel nerd che prende 20 su 20 in tutto tranne che nello sport.",
"Tú eres el friki que saca siempre 20 de 20 en todo menos en educación física...",
"To ty jesteś tym nerdem, który ma same szóstki ze wszystkiego poza wf-em?",
"És o nerd que consegue ter 20 em 20 a tudo, menos no desporto...");

// A one-line reply still produces its own Row instance. AddRow creates a new Row on every call and
// never reuses an earlier one.
AddRow("stairsNerd_julien_001",
"You're weird.",
"T'es chelou.",
"Sei strano.",
"Eres raro.",
"Jesteś dziwny.",
"És estranho.");

// Opens the warnNotes group. Consecutive lines from the same speaker, such as emilie_002 and
// emilie_003 below, are stored as separate rows rather than one joined string, so each must be
// fetched by its own ID.
AddRow("warnNotes_emilie_001",
"Hey Belpois. Mrs Hertz talked to us about you today.",
"Salut Belpois. Mme Hertz nous as parlé de toi aujourd'hui.",
"Hey Belpois. La prof.ssa Hertz ci ha parlato di te oggi.",
"Hey, Belpois. La Srta. Hertz nos habló de ti ayer.",
"Hej Belpois. Pani Hertz mówiła nam dzisiaj o tobie.",
"Hey, Belpois. A Sra. Hertz falou-nos de ti hoje.");

AddRow("warnNotes_jeremie_001",
"Us... you mean your whole class?",
"Nous... tu veux dire, à toute votre classe ?",
"Ci... intendi a tutta la classe?",
"Nos... quieres decir ¿a toda tu clase?",
"Wam... masz na myśli całą waszą\u00A0klasę?",
"A vocês... queres dizer, a toda a tua turma do nono ano?");

// Accented characters such as those in fr and pt are stored as UTF-16 exactly as written in the
// source. No encoding step happens between the literal and the Row.
AddRow("warnNotes_emilie_002",
"Yeah. She was complaining that we didn't all get as good grades as you...",
"Ouais. Elle se plaignait qu'on n'aient pas tous d'aussi bonnes notes que toi...",
"Sì. Si è lamentata del fatto che non siamo ingegnosi tanto quanto te...",
"Sí. Se quejaba de que no sacamos tanta nota como tú...",
"Tak. Narzekała, że nie mamy takich dobrych ocen jak ty...",
"Sim. Ela estava a queixar-se de que não tinhamos todos notas tão boas como as tuas");

// The en, fr, pt and es columns keep the numeric figure, while pl rewords it. Translations are not
// required to share structure, only to fill the same positional slot.
AddRow("warnNotes_emilie_003",
"Try to get a little less than 20 out of 20, it could avoid jealousy.",
"Essaie d'avoir un peu moins que 20 sur 20, ça pourrait éviter les jalousies..",
"Cerca di prendere meno di 20 su 20, così da evitare che si crei gelosia.",
"Intenta sacar un poco menos de un 20/20. Evitaría los celos.",
"Postaraj się być trochę mniej wzorowy, to może nie będą ci tak zazdrościć.",
"Tenta ter um pouco menos de 20/20, podia evitar ciúmes.");

// The typographic apostrophe in the fr column is an ordinary character in the string. Text is
// stored exactly as typed, with no normalization of quotes or apostrophes.
AddRow("shower_jeremie_001",
"Hm? What are you doing here?",
"Bah alors qu’est-ce que vous faites ici ?",
"Hm? Cosa state facendo qui?",
"Hm... ¿Qué estáis haciendo aquí?",
"Hm? Co wy tutaj robicie?",
"Hm? O que estás aqui a fazer?");

// es puts a \n where the other columns do not, which is another case of per-language line breaks
// living inside the data.
AddRow("shower_milly_001",
"Sissi used up all the hot water on our floor.",
"Sissi a vidé toute l’eau à notre étage.",
"Sissi ha consumato tutta l'acqua calda sul nostro piano.",
"Sissi ha acabado con todo\nel agua caliente de nuestra planta.",
"Sissi zużyła całą ciepłą wodę na naszym piętrze.",
"A Sissi usou toda a água quente do nosso andar.");

// The fr text keeps its trailing ellipsis and line break. Such details are carried through
// untouched because AddRow passes every argument straight into the Row constructor.
AddRow("shower_tamiya_001",
"We came to see if you had any hot water on the boys' floor.",
"On est venues voir si vous aviez de l’eau chaude\nà l’étage des garçons...",
"Siamo venute a vedere se ci fosse acqua calda sul piano dei ragazzi.",
"Hemos venido a ver si a los chicos\nsí os quedaba agua caliente.",
"Przyszłyśmy zobaczyć, czy na piętrze chłopaków została jeszcze jakaś ciepła woda.",
"Viemos aqui ver se há água quente no andar dos meninos.");

// Two sentences separated by \n in every column. The break is one character inside one Row, not a
// split into two rows.
AddRow("shower_tamiya_002",
"And you, what are you doing?\nWere you going out?",
"Et toi, qu’est-ce que tu fais ?\nTu sortais ?",
"E tu, cosa stai facendo?\nStavi uscendo?",
"¿Y tú? ¿Qué estás haciendo?\n¿Vas a salir?",
"A ty, co tu robisz?\nWychodzisz gdzieś?",
"E tu, o que estás a fazer?\nIas sair?");

// Exclamation marks and ellipses are plain text. No part of this class inspects the contents of
// the translations.
AddRow("shower_jeremie_002",
"I have an extra free hour...\nIt's the privilege of being older!",
"J'ai une heure de libre en plus...\nC'est le privilège d'être plus agé !",
"Ho un'ora libera extra...\nÈ un privilegio di essere grandi!",
"Tengo una hora libre extra...\n¡Es el privilegio de ser mayor!",
"Mam dodatkową godzinę czasu wolnego...\nTaki przywilej bycia starszym!",
"Eu tenho uma hora livre extra...\nÉ o privilégio de ser mais velho!");

// en, it, es and pl carry a \n and fr does not, so line breaks for this row differ per language in
// the same way as earlier rows.
AddRow("shower_milly_002",
"A free hour... And yet you're not on your computer?\nThat's strange...",
"Une heure en plus... Et t'es pas sur ton PC ? C'est bizarre...",
"Un'ora libera... E non sei ancora di fronte al tuo computer?\nQuesto sì che è sospetto...",
"¿Una hora libre... y no estás en tu ordenador?\nEso es raro...",
"Wolna godzina... i nie siedzisz przy swoim komputerze?\nTo podejrzane...",
"Uma hora livre... E no entanto não estás no teu computador?\nIsso é suspeito...");

AddRow("shower_milly_003",
"I'd say... You're hiding something!",
"Moi je dis... Tu caches quelque chose !",
"Direi proprio che tu stia nascondendo qualcosa!",
"¡Yo creo que estás ocultando algo!",
"Na pewno coś ukrywasz!",
"Eu diria que estás a esconder alguma coisa!");

// Last of the shower rows. The next group begins with a new prefix, and only that prefix, not any
// marker in the lists, separates one group from another.
AddRow("shower_tamiya_003",
"Careful, Milly, we're very close to a scoop.",
"Attention Milly, on est à deux doigts du scoop !",
"Attenta Milly, siamo vicine a uno scoop.",
"Atenta Milly, ¡estamos muy cerca de una exclusiva!",
"Uważaj Milly, bo zaraz przegniesz.",
"Cuidado Milly, estamos bem perto de um exclusivo.");

// Index 27. [PlayerName] appears unchanged in all six columns. Ch01 stores it as plain text and
// replaces nothing, so any substitution of a name has to happen after GetRow returns.
AddRow("warnLocker_jim_001",
"Ah! [PlayerName].",
"Ah ! [PlayerName]..",
"Ah! [PlayerName].",
"¡Ah! [PlayerName].",
"Ah! [PlayerName].",
"Ah! [PlayerName].");

// fr and es place a \n that the other languages do not. Layout is decided per string, not per row.
AddRow("warnLocker_jim_002",
"Still running around looking for robot parts?",
"Toujours en vadrouille pour chercher de\nla ferraille pour tes robots ?",
"Ancora in giro alla ricerca di scarti per i tuoi robot?",
"¿Aún andas liado buscando restos de piezas\npara tus robots?",
"Znowu szukasz części do swoich robotów?",
"Ainda estás há procura de partes para os teus robôs?");

AddRow("warnLocker_jeremie_001",
"Hem... How did you know?",
"Bah... Comment vous savez ?",
"Ah... Come facevi a saperlo?",
"Eh... ¿Cómo lo sabías?",
"Eee... Skąd wiesz?",
"Eh... Como é que sabes?");

// Uppercase words such as EVERYTHING are literal text. Case matters only in the ID, where
// "warnLocker_Jim_003" would miss because the comparison is case-sensitive.
AddRow("warnLocker_jim_003",
"I know EVERYTHING, [PlayerName].\nMy eyes are everywhere.",
"Je sais TOUT [PlayerName].\nMes yeux sont partout.",
"Io so TUTTO, [PlayerName].\nI miei occhi sono dappertutto.",
"Lo sé TODO [PlayerName].\nTengo ojos por todas partes.",
"Ja wiem WSZYSTKO [PlayerName].\nMoje oczy są wszędzie.",
"Eu sei DE TUDO, [PlayerName].\nOs meus olhos estão em todo o lado.");

// Long lines are stored whole. Nothing here truncates or measures text, so any length limit
// belongs to whatever shows the Row.
AddRow("warnLocker_jim_004",
"Anyway, I'm happy to see you going outside instead of staying in your room behind a screen.",
"Enfin, je suis content de te voir te balader dehors\nplutôt que faire des bêtises devant ton écran.",
"Ad ogni modo, sono felice di vederti girovagare all'esterno, piuttosto che rimanere nella tua stanza dietro lo schermo.",
"En fin, prefiero verte dando una vuelta fuera\nque en tu habitación sentado en tu ordenador.",
"W każdym razie, cieszę się, że wychodzisz na zewnątrz,\nzamiast ciągle siedzieć przed ekranem.",
"Enfim... Fico feliz por te ver cá fora em vez de no teu quarto atrás de um monitor.");

// Each column joins two sentences with \n. Like every row, it is stored once and returned as the
// same Row object on every lookup, because GetRow hands back the stored reference.
AddRow("warnLocker_jim_005",
"I'll let you out for half an hour.\nBe back in the dorms by then.",
"Je te laisse sortir, tu as une demi-heure.\nSois rentré aux dortoirs d'ici là !",
"Ti concedo di rimanere fuori per mezz'ora.\nDopo però rientra nei dormitori.",
"Te dejo salir media hora.\nVuelve a tu cuarto para entonces.",
"Wypuszczam cię na pół godziny.\nWracaj szybko.",
"Vou deixar-te sair por meia hora.\nDepois volta para o teu quarto.");

// Start of the workingLocker group. Its IDs follow the same prefix_speaker_number pattern as the
// rest, and GetRow treats that pattern as an opaque string.
AddRow("workingLocker_jim_001",
"Damn lock! Don't you want to open?",
"Saleté de cadenas ! Tu ne veux pas t'ouvrir ?",
"Dannata serratura! Non vuoi aprirti?",
"¡Maldita taquilla! ¿Por qué no quieres abrirte?",
"Cholerny zamek! Czemu nie chcesz się otworzyć?",
"Porcaria de armário! Não te queres abrir?");

AddRow("workingLocker_jim_002",
"You think you'll be able to resist me?",
"Tu crois que tu vas encore pouvoir me\nrésister encore longtemps ?",
"Pensi di essere in grado di resistermi?",
"¿Crees que podrás resistirte a mí?",
"Myślisz, że dam się\u00A0tak łatwo pokonać?",
"Achas que me podes resistir?");

// The token sits at a different position in each language's sentence. That works because it is
// kept as a marker inside one string rather than split into separate prefix and suffix rows.
AddRow("wanderingTeacher_meyer_001",
"Hello [PlayerName].\nIsn't it a little late to be walking around outside?",
"Bonjour [PlayerName].\nCe ne serait pas un peu tard pour te promener dehors ?",
"Ciao [PlayerName], non è un po' tardi per girovagare fuori a quest'ora?",
"Hola [PlayerName]. ¿No es un poco tarde para estar dando un paseo aquí fuera?",
"Witaj [PlayerName], czy nie jest aby trochę\u00A0za późno na spacerowanie na zewnątrz?",
"Olá, [PlayerName], não é um pouco tarde para andar por aí fora?");

// A row without any token. Nothing in the class distinguishes rows that contain [PlayerName] from
// rows that do not.
AddRow("wanderingTeacher_meyer_002",
"Remember you have a math test tomorrow.",
"N'oublie pas que tu as un contrôle de mathématiques demain.",
"Ricordati che hai una verifica di matematica domani.",
"Recuerda que tienes un examen de matemáticas mañana.",
"Pamiętaj, że jutro jest sprawdzian z matematyki.",
"Lembra-te que tens um teste de matemática amanhã.");

AddRow("wanderingTeacher_suzanne_001",
"I'm sure he'll just do some science experiments in the park.",
"Je suis certaine qu'il va simplement faire quelques expériences scientifiques dans le parc.",
"Sono sicura che faccia solamente qualche esperimento di scienze nel parco.",
"Estoy segura de que sólo va a hacer algunos experimentos de ciencias en el parque.",
"Jestem pewna, że idzie porobić\u00A0jakieś\u00A0eksperymenty w parku.",
"Tenho a certeza de que só vai fazer algumas experiências científicas no parque.");

// The token appears at the end of the sentence in most columns and mid-sentence in pl. Each
// translation decides its own placement.
AddRow("wanderingTeacher_suzanne_002",
"We have a clear sky tonight, make sure\nyou review the constellations [PlayerName].",
"On a un beau ciel ce soir, profites-en pour réviser tes constellations [PlayerName].",
"Questa notte avremo un cielo limpido, assicurati di ripassare le costellazioni, [PlayerName].",
"Tenemos cielo despejado esta noche,\nasegúrate de repasar las constelaciones, [PlayerName].",
"Dzisiejsza noc ma być\u00A0bezchmurna, może poobserwujesz gwiezdne konstelacje [PlayerName].",
"Temos um céu limpo esta noite, lembra-te de rever as constelações [PlayerName].");

// The <i> and </i> tags are stored as literal characters. They become italics only if the
// component that shows the text interprets Unity rich-text tags. The escaped \" keeps quotation
// marks inside the text without ending the C# literal.
AddRow("poetryTime_gilles_001",
"<i>\"I remember!\nI saw everything, flower, spring, furrow...\"</i>",
"<i>\"Je me souviens!\nJ'ai vu tout, fleur, source, sillon...</i>",
"<i>\"Ricordo!\nHo visto tutto, fiore, solco, sorgente...\"</i>",
"<i>\"¡Lo recuerdo!\nLo vi todo, flor, fuente, surco...\"</i>",
"<i>\"Wspomnę!... Widziałem...\nkwiaty, źródło, łan, w dolinie\"</i>",
"<i>\"Eu lembro-me!\nEu vi tudo, flor, primavera, sulco...\"</i>");

// Each column is wrapped in the same pair of tags, so removing them from one language would change
// only that language's formatting.
AddRow("poetryTime_gilles_002",
"<i>\"...swoon under his eye like a beating heart...\"</i>",
"<i>\"...Se pâmer sous son oeil comme un coeur qui palpite...\"</i>",
"<i>\"...come un cuore in deliquio fremere sotto il suo sguardo...\"</i>",
"<i>\"...desfallecer bajo su ojo como un corazón latiendo...\"</i>",
"<i>\"...Omdlewały jak serce drżąc pod jego okiem...\"</i>",
"<i>\"...desmaiou sob o seu olho como um coração palpitante...\"</i>");

// The tags enclose a \n. The tag pair and the newline are both plain characters, and the break
// falls inside the tagged span.
AddRow("poetryTime_gilles_003",
"<i>\"Let us run towards the horizon, it is late, let us run quickly,\nTo catch at least one slanting ray!\"</i>",
"<i>\"Courons vers l'horizon, il est tard, courons vite,\nPour attraper au moins un oblique rayon !\"</i>",
"<i>\"Corriamo, è tardi, corriamo verso l’orizzonte,\nPer afferrarne almeno qualche obliquo raggio!\"</i>",
"<i>\"¡Corramos hacia el horizonte, es tarde, corramos rápido,\nPara atrapar al menos un rayo oblícuo!\"</i>",
"<i>\"Prędzej, do horyzontu biegnijmy przed zmrokiem,\nBy schwytać jeszcze skośny promień, zanim zginie.\"</i>",
"<i>\"Vamos correr em direcção ao horizonte, é tarde, vamos correr depressa,\nPara apanhar pelo menos um raio oblíquo!\"</i>");

// This row has no <i> tags, unlike the three poetryTime rows before it, so its text carries no
// such markup even though the prefix and speaker are the same.
AddRow("poetryTime_gilles_004",
"Yes. I know.\nIt's impressive.",
"Oui, je sais.\nC'est impressionant.",
"Sì. Lo so.\nÈ impressionante.",
"Sí, lo sé.\nEs impresionante.",
"Tak. Wiem.\nRobi wrażenie.",
"Sim. Eu sei.\nÉ impressionante");

// Plain row with no tags or breaks. In every column the text after the ID is stored as one
// uninterrupted sentence.
AddRow("poetryTime_gilles_005",
"How can I be so inspired, while I'm just teaching history and geography?",
"Comment un simple professeur d'histoire-géo peut-il être aussi inspiré ?",
"Come può un semplice professore di storia e geografia, come me, essere tanto ispirato?",
"¿Cómo puede un simple profesor de Geografía e Historia estar tan inspirado?",
"Jak zwykły nauczyciel historii i geografii może być tak inspirujący?",
"Como pode um simples professor de história e geografia ser tão inspirado?");

// The fr column rephrases both sentences rather than mirroring en. Translation content is free as
// long as the slot order holds.
AddRow("poetryTime_gilles_006",
"I don't know.\nIsn't that the beauty of a mystery?",
"Je n'ai pas les mots.\nEn voilà, un mystère à élucider !",
"Non lo so.\nNon è questa la bellezza di un mistero?",
"No lo sé.\n¿Acaso no es esa la belleza de un misterio?",
"Nie mam pojęcia.\nCzyż nie jest to piękno tajemnicy?",
"Eu não sei.\nNão é essa a beleza de um mistério?");

AddRow("wanderingStudents_julien_001",
"How about trying to sneak out tonight for a movie?",
"Ça te dirais pas d'essayer de sortir en douce ce soir pour aller au cinéma ?",
"Che ne dici se stasera sgattaioliamo fuori per vedere un film?",
"¿Qué te parece escaparnos hoy para ir a ver una película?",
"Co powiesz na to,\u00A0żebyśmy wymknęli się\u00A0dzisiaj w nocy i poszli na film?",
"Que tal tentar sair à socapa esta noite para ir ao cinema?");

// Text only. The IDs on either side share the wanderingStudents prefix but have different speaker
// segments, and the class gives those segments no meaning.
AddRow("wanderingStudents_tania_001",
"It's too risky, Jim watches the dorms at night.",
"C'est trop risqué, Jim surveille les dortoirs la nuit.",
"È troppo pericoloso, Jim sorveglia i dormitori di notte.",
"Muy arriesgado. Jim vigila los dormitorios por la noche.",
"To zbyt ryzykowne, Jim plinuje internatu przez całą noc.",
"É demasiado arriscado, o Jim vigia os dormitórios à noite.");

// A semicolon inside the string is ordinary text. It sits inside the literal, so it does not end
// the C# statement.
AddRow("brokenLocker_bastien_001",
"Some moron tried to open the lockers by force;\nthey're all stuck now...",
"Un abruti a forcé sur les cadenas,\ntout est bloqué maintenant...",
"Qualche idiota ha cercato di forzare le serrature; adesso sono tutte bloccate...",
"Algún idiota ha intentado forzar las taquillas;\nahora están todas bloqueadas...",
"Jakiś kretyn próbował siłą otworzyć szafki,\nteraz wszystkie są zablokowane...",
"Algum idiota tentou abrir os armários à força;\nagora todos estão encravados...");

// All six columns hold "...", yet the row still takes its own slot in both lists. Identical text
// across languages is not shared, and the row is a separate Row found only under its own ID.
AddRow("brokenLocker_jeremie_001",
"...",
"...",
"...",
"...",
"...",
"...");

// Start of the newGuy group. The token opens the sentence in en and closes the question in fr, es
// and pl.
AddRow("newGuy_bastien_001",
"[PlayerName], have you heard the news? There's a new guy moving into Ulrich's bedroom.",
"T'as entendu la nouvelle [PlayerName] ?\nY'a un nouveau qui va débarquer dans la chambre d'Ulrich !",
"Hai sentito le ultime novità, [PlayerName]? C'è un nuovo ragazzo che si sistemerà nella stessa camera di Ulrich.",
"¿Has oído las noticias, [PlayerName]?\nHay un chico nuevo que va a dormir en la habitación de Ulrich.",
"Słyszałeś o tym [PlayerName]?\nDo pokoju Ulricha wprowadza się nowy koleś.",
"Ouviste as notícias, [PlayerName]? Há um miúdo novo que se vai mudar para o quarto do Ulrich.");

// The reply row sits between two rows from another speaker. The numbering per speaker, not per
// conversation, is why bastien_002 follows ulrich_001.
AddRow("newGuy_ulrich_001",
"What? What are you talking about?",
"Quoi ? Qu'est-ce que tu racontes ?",
"Cosa? Di che stai parlando?",
"¿Qué? ¿De qué estás hablando?",
"Co? O czym ty mówisz?",
"O quê? Do que é que estás a falar?");

AddRow("newGuy_bastien_002",
"You don't know? But... \nThe principal told us this morning.",
"Tu ne savais pas ? Mais...\nLe principal nous a prévenu ce matin !",
"Non lo sapevi? Ma... \nIl preside ce lo ha comunicato questa mattina.",
"¿No lo sabías? Pero...\n¡El director nos lo ha dicho esta mañana!",
"Nie wiedziałeś? Ale...\nDyrektor mówił nam to dzisiaj rano.",
"Não sabias? Mas...\nO diretor disse-nos de manhã.");

// fr and en both break before the second sentence. Breaks appear in every column here, but at each
// language's own point.
AddRow("newGuy_bastien_003",
"He said it at soccer practice!\nRight before our warm-up.",
"Il l'a dit à l'entrainement de foot !\nJuste avant notre échauffement.",
"Ne ha parlato durante l'allenamento di calcio!\nProprio prima del nostro riscaldamento.",
"Lo dijo en el entrenamiento de fútbol.\nJusto antes de nuestro calentamiento.",
"Mówił to, kiedy mieliśmy trening piłki nożnej!\nZaraz przed naszą rozgrzewką.",
"Ele disse no treino de futebol.\nAntes do nosso aquecimento.");

// A long line stored without breaks in most columns. es and pl add a \n of their own.
AddRow("newGuy_ulrich_002",
"That's not important! And since when can a new guy show up a month after the beginning of the school year?",
"C'est pas important ! Depuis quand un nouveau peut arriver un mois après la rentrée scolaire ?",
"Non è importante! E da quando in qua un nuovo studente si presenta a scuola dopo un mese dall'inizio delle lezioni?",
"¡Eso da igual! ¿Desde cuándo puede aparecer un\nestudiante un mes después de empezar el curso?",
"To bez znaczenia! Od kiedy pojawia się\nnowy uczeń miesiąc po rozpoczęciu roku szkolnego?",
"Isso não importa! E desde quando é que alguém pode aparecer um mês depois do início do ano escolar?");

// es, fr, it, pl and pt each carry a \n like en. Break count and placement still vary by wording.
AddRow("newGuy_bastien_004",
"I don't know, dude, but you have a double bedroom.\nThis was unavoidable.",
"J'en sais rien, mais t'as une chambre double mec.\nC'était inévitable !",
"Non lo so, ma tu hai una camera doppia.\nEra inevitabile.",
"No lo sé, tío, pero tienes una habitación doble.\nEra algo inevitable.",
"Nie wiem, ale masz dwuosobowy pokój, stary.\nTo było do przewidzenia.",
"Eu não sei, mas tu tens um quarto duplo.\nEra inevitável.");

AddRow("newGuy_ulrich_003",
"...Nah!\nI'm sure you're joking.",
"N'importe quoi.\nJe suis sûr que tu me fais marcher.",
"...Nah!\nSono sicuro che si tratta di uno scherzo.",
"¡Nah!\nMe estás tomando el pelo.",
"Eee tam!\nŻartujesz sobie ze mnie.",
"...Nah!\nTenho certeza que estás a gozar.");

// newGuyB is a separate prefix from newGuy. GetRow matches whole IDs only, so a lookup for
// newGuy_bastien_001 returns the earlier row, never this one.
AddRow("newGuyB_bastien_001",
"Ulrich left to clean his bedroom? Am I right?",
"On parie qu'Ulrich est parti ranger sa chambre ?",
"Ulrich è andato a pulire la sua camera? Davvero?",
"¿Ulrich se ha ido a limpiar su habitación, no?",
"Ulrich poszedł posprzątać swój pokój? Mam rację?",
"O Ulrich saiu para limpar o quarto dele? Certo?");

// en and es place a \n inside the first sentence rather than between sentences. The break goes
// wherever the string puts it.
AddRow("newGuyB_bastien_002",
"I hope the new guy isn't gonna\nget on his nerves. Ulrich's not really patient.",
"J'espère que le nouveau va pas\nle mettre sur les nerfs. Ulrich est pas très patient.",
"Spero che il ragazzo nuovo non gli dia sui nervi. Ulrich non è molto paziente.",
"Espero que el chico nuevo no lo ponga\nde los nervios. No es que sea muy paciente.",
"Mam nadzieję, że ten nowy koleś nie będzie go wkurzał. Urlich nie jest zbyt cierpliwy.",
"Espero que o miúdo novo não\nfique nervoso. O Ulrich não é muito paciente.");

// Start of the delmasSearchSissi group. Names inside the text differ between columns, since each
// column is an independent literal.
AddRow("delmasSearchSissi_delmas_001",
"Tell me Jeremy, you haven't seen my daughter, Sissi, around here by any chance?",
"Dites-moi Jérémie, vous n'avez pas vu ma fille Sissi par hasard ?",
"Dimmi, Jeremy, per caso hai visto mia figlia Sissi?",
"Dime, Jeremy, ¿no habrás visto a mi hija Sissi por casualidad?",
"Powiedz mi Jeremy, czy przypadkiem nie widziałeś gdzieś mojej córki, Sissi?",
"Diz-me, Jeremy, por acaso não viste a minha filha, Sissi?");

AddRow("delmasSearchSissi_jeremie_001",
"Hm no sir, sorry.",
"Heu non Monsieur le Principal, désolé.",
"Hm no, Signore, mi dispiace.",
"Hmm... no, lo siento, señor Director.",
"Hmm... niestety nie, panie dyrektorze.",
"Hm não, senhor, desculpe.");

// Closing row of the group. Nothing marks a row as the last of its group, and callers have to know
// which IDs to request.
AddRow("delmasSearchSissi_delmas_002",
"It's fine. Have a good end of day.",
"Ca ne fait rien. Passez une bonne fin de journée.",
"Va bene. Buon proseguimento di giornata.",
"No pasa nada. Que tengas una buena tarde.",
"Rozumiem. W takim razie, życzę miłego dnia.",
"Tudo bem. Tem um bom resto de dia.");

// Start of the interview group, whose first row again carries the token in every column.
AddRow("interview_milly_001",
"Hey, [PlayerName].\nDid you meet him?",
"Hé [PlayerName].\nTu l'as rencontré ?",
"Hey [PlayerName].\nL'hai incontrato?",
"Hey [PlayerName]\n¿Ya lo has conocido?",
"Hej [PlayerName].\nWidziałeś już?",
"Hey, [PlayerName].\nJá o conheceste?");

AddRow("interview_jeremie_001",
"...Who ?",
"...Hein... Qui ?",
"...Chi?",
"¿Eh? ¿A quién?",
"...Kogo?",
"...Quem?");

// Proper names are written the same in each column here, but they are still six separate strings,
// and changing one does not change the others.
AddRow("interview_tamiya_001",
"The new guy in your class! Odd Dellarobbia.",
"Le nouveau dans ta classe ! Odd Dellarobbia.",
"Il nuovo ragazzo della vostra classe! Odd Dellarobbia.",
"¡Al nuevo chico de tu clase! Odd Dellarobbia.",
"Nowego kolesia z twojej klasy! Odd Dellarobbia.",
"O novo rapaz da tua turma! Odd Dellarobbia.");

AddRow("interview_jeremie_002",
"Hm no, I didn't get the chance.\nWhere is he?",
"Heu non, j'ai pas eu l'occasion...\nIl est où ?",
"Hm no, non ho avuto ancora occasione.\nDove si trova?",
"Ah, no. Aún no he tenido la ocasión.\n¿Dónde está?",
"Hmm nie, nie miałem jeszcze okazji.\nGdzie on jest?",
"Hm não, ainda não tive a oportunidade.\nOnde é que ele está?");

AddRow("interview_milly_002",
"He's at the vending machine, go talk to him!",
"Il est au distributeur de boissons, va lui parler !",
"È alle macchinette, va' a parlargli!",
"Está en la máquina de refrescos. ¡Ve a hablar con él!",
"Stoi przy automacie, idź, pogadaj z nim!",
"Está ao pé da máquina de venda automática, vai falar com ele!");

// es places no break where a longer sentence might wrap. Only an explicit \n adds a line break
// from the data side.
AddRow("interview_jeremie_003",
"You're not sending me to get informations or scoop... Are you?",
"Vous m'envoyez pas pour chercher des informations ou un scoop... Si ?",
"Non mi stai mandando per avere informazioni o scoop... Vero?",
"No me estarás mandando para que te consiga información o una exclusiva, ¿no?",
"Wysyłasz mnie do niego, bo chcesz zdobyć\u00A0jakieś\u00A0informacje... prawda?",
"Não me estás a mandar para te arranjar alguma informação ou algum furo... pois não?");

AddRow("interview_milly_003",
"Nope, you're just always alone.\nYou might get along well with him.",
"Non c'est juste que t'es toujours tout seul.\nTu vas p'tèt bien t'entendre avec lui.",
"Nono, è che sei sempre da solo.\nPotresti andare d'accordo con lui.",
"No. Siempre estás solo.\nSeguro que te llevas bien con él.",
"Niee, po prostu widzę, że\u00A0zawsze jesteś taki samotny.\nMoże byś\u00A0się\u00A0z nim dobrze dogadał?",
"Não, é só que estás sempre sozinho.\nPode ser que te dês bem com ele.");

AddRow("interview_jeremie_004",
"Huh... Thanks ?",
"Heu... Merci ?",
"Huh... Grazie?",
"Eh... ¿Gracias?",
"Huh... Dzięki?",
"Uhm... Obrigado?");

// Start of the midClass group. Rows from three speakers alternate here, and their order in the
// lists follows the order of these calls.
AddRow("midClass_milly_001",
"Hey, that's the new guy!",
"Hé, c'est le nouveau !",
"Hey, è il ragazzo nuovo!",
"Ey, ¡ese es el chico nuevo!",
"Hej, to jest ten nowy!",
"Hey, é o novo rapaz!");

AddRow("midClass_odd_001",
"Hi, I'm Odd.",
"Salut, moi c'est Odd.",
"Ciao, mi chiamo Odd.",
"Hola, soy Odd.",
"Cześć, jestem Odd.",
"Olá, sou o Odd.");

// es and pl add a \n before the second sentence, and the other columns keep it on one line.
AddRow("midClass_milly_002",
"You probably have time for a quick interview? We're working on the newspaper.",
"Tu as probablement du temps pour une petite interview? On s'occupe du journal du collège.",
"Non è che avresti tempo per un'intervista veloce? Stiamo lavorando sul giornalino.",
"¿A lo mejor tendrías tiempo para una entrevista rápida?\nTrabajamos para el periódico del colegio.",
"Pewnie znalazłbyś\u00A0chwilę\u00A0na szybki wywiad?\nPracujemy dla szkolnej gazetki.",
"Talvez tenhas tempo para uma entrevista rápida?\nEstamos a trabalhar para o jornal da escola.");

AddRow("midClass_odd_002",
"Hm I...",
"Heu je...",
"Ecco io...",
"Eh, yo...",
"Hmm ja...",
"Hmm eu...");

AddRow("midClass_milly_003",
"You'll see, it'll only be for a few minutes.",
"Tu verras, ça ne prendra que quelques minutes.",
"Vedrai, solo qualche minuto.",
"Ya verás, sólo serán un par de minutos.",
"Zobaczysz, to zajmie tylko kilka minut.",
"Vais ver, são só uns minutos.");

AddRow("midClass_tamiya_001",
"It seems that you are the new best friend of Jeremy and Ulrich ?...",
"A ce qui parait t'es super copain avec Jérémie et Ulrich ?...",
"Pare che tu sia il nuovo migliore amico di Jeremy e Ulrich?...",
"¿Parece que te has hecho muy amigo de Jeremy y Ulrich?",
"Czy to prawda, że zaprzyjaźniłeś się\u00A0z Jeremim i Ulrichem?...",
"Parece que és o novo melhor amigo do Jeremy e do Ulrich?...");

// [...] is bracketed text but not the [PlayerName] token. It is stored verbatim like the rest of
// the string.
AddRow("midClass_milly_004",
"What do you think about him ? [...]",
"Qu'est-ce que tu lui trouves ? [...]",
"Che ne pensi di lui? [...]",
"¿Qué piensas de él? [...]",
"Co o nich myślisz? [...]",
"O que é que pensas dele? [...]");

// Start of the leaveUs group. Its three rows come from three different speakers, each with counter
// 001.
AddRow("leaveUs_sissi_001",
"What do you want?",
"Qu’est-ce que tu veux ?",
"Che cosa vuoi?",
"¿Qué quieres?",
"Czego chcesz?",
"O que é que tu queres?");

AddRow("leaveUs_nicolas_001",
"Do you wanna fight?",
"Tu veux qu'on s'batte ?",
"Vuoi fare a botte?",
"¿Quieres pelea?",
"Chcesz się bić?",
"Queres lutar?");

AddRow("leaveUs_herve_001",
"Go away!",
"Allez, du vent !",
"Va' via!",
"¡Adiós!",
"Spadaj!",
"Sai daqui!");

// Index 79. The opening row of each fq group ends in question_jeremie instead of a number, so
// callers must ask for exactly fqName_question_jeremie. A guessed fqName_jeremie_000 fails the
// Contains check, logs an error and returns null.
AddRow("fqName_question_jeremie",
"What’s your name?",
"Comment est-ce que tu t'appelles ?",
"Come ti chiami?",
"¿Cómo te llamas?",
"Jak masz na imię?",
"Como te chamas?");

// fqName_aelita_001 follows the question row. The speaker's counter starts at 001 again even
// though the question row has already been added before it.
AddRow("fqName_aelita_001",
"I... I don’t know.",
"Je... Je ne sais pas.",
"Io... Io non lo so.",
"No... No lo sé.",
"Ja... Ja nie mam pojęcia.",
"Eu... Eu não sei");

AddRow("fqName_jeremie_001",
"Do you have a...backup?",
"Est-ce que tu as une... sauvegarde ?",
"Hai un backup?",
"¿Tienes una copia de seguridad?",
"Masz jakąś kopię zapasową?",
"Tens algum... backup?");

AddRow("fqName_aelita_002",
"I don't think that's possible.",
"Je ne pense pas que ce soit possible.",
"Non penso di poterne avere uno.",
"No creo ni que pueda.",
"Myślę, że nie mogę mieć.",
"Acho que não consigo fazer um.");

AddRow("fqName_jeremie_002",
"Are there more like you?",
"Il y en a plus comme toi ?",
"C'è qualcun altro come te?",
"¿Hay más como tú?",
"Czy jest tam więcej takich jak ty?",
"Há mais iguais a ti?");

AddRow("fqName_aelita_003",
"Not really.",
"Non, pas vraiment.",
"Non esattamente.",
"No, en realidad no.",
"Raczej nie.",
"Na verdade não.");

AddRow("fqName_jeremie_003",
"Do you have a version number?",
"Tu as un numéro de version ?",
"Hai un numero di versione?",
"¿Tienes un número de versión?",
"Masz jakiś numer wersji?",
"Tens algum número de versão?");

AddRow("fqName_aelita_004",
"Not that I can think of.",
"Pas que je sache.",
"Non che io sappia.",
"No, que yo sepa.",
"Nie mam pojęcia.",
"Que eu saiba, não.");

AddRow("fqName_jeremie_004",
"A creation date?",
"Une date de création ?",
"Una data di creazione?",
"¿Una fecha de creación?",
"Data utworzenia?",
"Uma data de criação?");

AddRow("fqName_aelita_005",
"Monday, June 6th, 1994.",
"Lundi 6 Juin 1994",
"Lunedì 6 giugno, 1994.",
"Lunes 6 de junio de 1994.",
"Poniedziałek, 6 czerwca 1994 roku",
"Segunda, 6 de Junho de 1994");

// Another all-"..." row. It is kept as a separate entry so it can be requested by its own ID
// between the surrounding rows.
AddRow("fqName_jeremie_005",
"...",
"...",
"...",
"...",
"...",
"...");

AddRow("fqName_aelita_006",
"At 6pm.",
"À 18 heures.",
"Alle 6 di pomeriggio.",
"A las 6 de la tarde.",
"O 18:00.",
"Às 6 da tarde.");

AddRow("fqName_jeremie_006",
"...Okay. So, 9 years ago...\nThat's suddenly incredibly precise.",
"...Ok, il y a 9 ans...\nC'est très précis tout à coup !",
"...Ok. Quindi 9 anni fa...\nChe precisione incredibile.",
"...Ok. Así que 9 años...\nEso es muy preciso.",
"...Okej. Więc 9 lat temu...\nTo niewiarygodnie precyzyjna informacja.",
"...Okay. Então há 9 anos...\nIsso é incrivelmente preciso.");

// Last fqName row. The next call starts the fqSleeping prefix.
AddRow("fqName_aelita_007",
"Yes... At least I know something!",
"Oui... au moins je sais quelque chose !",
"Bene. Almeno so qualcosa.",
"Bueno, al menos sé algo.",
"Przynajmniej coś wiem.",
"Sim... bem pelo menos sei alguma coisa!");

// Second of the fq groups, and it follows the same shape: a question_jeremie row, then numbered
// answer and reply rows.
AddRow("fqSleeping_question_jeremie",
"Were you sleeping all along?",
"Tu dormais depuis tout ce temps ?",
"Hai dormito per tutto questo tempo?",
"¿Llevas todo este tiempo durmiendo?",
"Czy ty przez ten cały czas spałaś?",
"Estiveste este tempo todo a dormir?");

AddRow("fqSleeping_aelita_001",
"Sleeping? I... I guess yes.",
"Dormais ? Je... Je suppose, oui.",
"Dormire? Io... Penso di sì.",
"¿Durmiendo? Yo... supongo que sí.",
"Spałam? Chyba... chyba tak.",
"Dormir? Eu... acho que sim.");

AddRow("fqSleeping_jeremie_001",
"You're worse than my mother's cat.",
"T'es pire que le chat de ma mère.",
"Sei peggio del gatto di mia madre.",
"Eres peor que el gato de mi madre.",
"Jesteś gorsza niż kot mojej mamy.",
"És pior que o gato da minha mãe.");

AddRow("fqSleeping_aelita_002",
"Your what what?",
"Le quoi de ta quoi ?",
"Il... Cosa?",
"¿El qué de tu qué?",
"Niż co kogo?",
"O teu quê da tua o quê?");

// Several \n and ellipses sit inside each column. The pt column has no break, so that language's
// line is left to the display's wrapping.
AddRow("fqSleeping_jeremie_002",
"My mother... Cat... Do you know who's your... \nDeveloper? The person that created you?",
"Ma mère... Son chat... Est-ce que tu sais qui est...\nTon développeur ? La personne qui t'a créé ?",
"Il gatto... Di mia madre. Sai per caso chi sia il tuo... \nCreatore? La persona che ti ha creata?",
"El gato... de mi madre... Sabes quién es tu...\n¿Desarrollador? ¿La persona que te ha creado?",
"Kot... mojej mamy... Czy wiesz kto jest twoim...\ndeweloperem? Osobą, która cię stworzyła?",
"O gato... da minha mãe. Sabes quem é o teu... Desenvolvedor? A pessoa que te criou?");

AddRow("fqSleeping_aelita_003",
"Nothing... I think I created myself.",
"Non... Je pense que je me suis créée moi-même.",
"No... Penso di essermi creata da sola.",
"No... Creo que me creé yo sola.",
"Nie mam pojęcia... Chyba sama się stworzyłam.",
"Nada... Acho que me criei a mim própria.");

AddRow("fqSleeping_jeremie_003",
"That's really strange.",
"C'est encore plus étrange.",
"Sarebbe anche più assurdo.",
"Eso es aún más raro.",
"To jeszcze dziwniejsze.",
"Isso é ainda mais estranho.");

// Opening row of fqPurpose, written in the same question_jeremie form that callers must match
// exactly.
AddRow("fqPurpose_question_jeremie",
"What’s your purpose?",
"Quel est ton but ?",
"Qual è il tuo obiettivo?",
"¿Cuál es tu propósito?",
"Jakie jest twoje przeznaczenie?",
"Qual é o teu propósito?");

AddRow("fqPurpose_aelita_001",
"I... I guess protecting this place.",
"Je... Protéger cet endroit, je crois.",
"Io... Io credo sia proteggere questo posto.",
"Yo... supongo que proteger este lugar.",
"Chyba... Chyba ochrona tego miejsca.",
"Eu... Eu acho que é proteger este lugar");

AddRow("fqPurpose_jeremie_001",
"Are you some kind of...intelligent firewall?",
"Tu es une sorte de... parefeu intelligent ?",
"Sei un qualche tipo di... Firewall intelligente?",
"¿Eres algún tipo de... firewall inteligente?",
"Jesteś jakimś... inteligentnym firewallem?",
"Tens algum tipo de... firewall inteligente?");

AddRow("fqPurpose_aelita_002",
"What’s a firewall?",
"Un parefeu ?",
"Che cos'è un firewall?",
"¿Qué es un firewall?",
"Co to firewall?",
"O que é uma firewall?");

// The en column uses a single ellipsis character rather than three dots. Both are just characters,
// and neither form is converted into the other.
AddRow("fqPurpose_aelita_003",
"Wait… Now I know.",
"Attends... Maintenant je sais.",
"Aspetta... Ora lo so.",
"Espera... Ahora sí lo sé.",
"Czekaj... Już wiem.",
"Espera... Acho que já sei.");

AddRow("fqPurpose_aelita_004",
"I didn’t a few seconds ago. And...now I know!",
"Je ne savais pas, il y a quelques secondes.\nEt maintenant je sais !",
"Non lo sapevo, pochi secondi fa. Ma adesso lo so.",
"Hace unos segundos no lo sabía, pero ahora sí.",
"Nie wiedziałam, jeszcze kilka sekund temu. Ale teraz już wiem.",
"Eu não sabia há alguns segundos atrás, mas agora eu sei.");

AddRow("fqPurpose_jeremie_002",
"So you can learn new things. Amazing!",
"Donc tu peux apprendre de nouvelles choses.\nSuper !",
"Quindi sei in grado di apprendere nuove cose. È straordinario!",
"Así que puedes aprender nuevas cosas. Genial.",
"Więc możesz uczyć się nowych rzeczy. Niesamowite!",
"Então podes aprender coisas novas. Incrível!");

// fr breaks the line with \n and the other columns do not.
AddRow("fqPurpose_aelita_005",
"About my role here... I have some privileges.",
"A propos de mon rôle ici... Je crois que j'ai\nquelques droits particuliers.",
"Per quanto riguarda la mia postazione qui... Ho alcuni privilegi.",
"Sobre mi propósito aquí... Tengo algunos privilegios.",
"Jeśli chodzi o moją rolę tutaj... Mam pewne uprawnienia.",
"Sobre o meu propósito aqui... Eu tenho alguns privilégios.");

AddRow("fqPurpose_jeremie_003",
"Like...administrator rights?",
"Comme... des droits administrateurs.",
"Come... I privilegi di amministratore?",
"Como... permisos de administrador.",
"Coś jak... prawa administratora.",
"Como... Permissões administrativas.");

AddRow("fqPurpose_aelita_006",
"Yes, and...not on your interface, but in the virtual world.",
"Oui, pas sur ton interface, mais dans le monde virtuel.",
"Sì, ma non sulla tua interfaccia. Nel mondo virtuale.",
"No en tu interfaz, pero en el mundo virtual.",
"Nie na twoim interfejsie, ale w świecie wirtualnym.",
"Não no teu interface, mas no mundo virtual.");

// Opening row of fqCanTalk, in the question_jeremie form.
AddRow("fqCanTalk_question_jeremie",
"How are you talking to me?",
"Comment est-ce que tu arrives à communiquer ?",
"Come puoi parlare con me?",
"¿Cómo puedes hablarme?",
"W jaki sposób ze mną rozmawiasz?",
"Como é que consegues falar comigo?");

AddRow("fqCanTalk_aelita_001",
"In my world, I have an interface, just like you.",
"Dans mon monde, j'ai une interface, comme toi.",
"Nel mio mondo, ho un'interfaccia, proprio come te.",
"En mi mundo, tengo una interfaz, igual que tú.",
"W moim świecie mam interfejs, tak jak ty.",
"No meu mundo, eu tenho uma interface, tal como tu.");

AddRow("fqCanTalk_aelita_002",
"Your face appeared in front me.",
"Ta tête est apparue en face de moi.",
"Il tuo volto appare di fronte a me.",
"Tu cabeza ha aparecido delante de mí.",
"Twoja twarz pojawiła się przede mną.",
"A tua cara apareceu à minha frente.");

AddRow("fqCanTalk_jeremie_001",
"Just like me...",
"Comme un miroir...",
"Esatto...",
"Como un espejo...",
"Jak w lustrze...",
"Como um espelho...");

// Opening row of fqConnect, in the question_jeremie form. The group that follows has only two
// answer rows, and group sizes vary freely.
AddRow("fqConnect_question_jeremie",
"Are you connected to the internet?",
"Es-tu connectée à Internet ?",
"Sei connessa a internet?",
"¿Estás conectada a Internet?",
"Jesteś podłączona do internetu?",
"Estás conectada à Internet?");

AddRow("fqConnect_aelita_001",
"Through the data tower I’m in, yes.",
"Grâce à la tour de données dans laquelle je suis, oui.",
"Attraverso i dati all'interno della torre lo sono, certo.",
"A través de la torre de datos en la que estoy, sí.",
"Poprzez wieżę danych, w której jestem, tak.",
"Através dos dados da torre em que estou, sim.");

AddRow("fqConnect_aelita_002",
"There’s so much to learn!",
"Il y a tellement à apprendre !",
"C'è così tanto da imparare!",
"¡Hay tanto que aprender!",
"Mogę sprawdzić wszystko w każdej chwili!",
"Há tanto que aprender!");

// Opening row of fqWhere, in the question_jeremie form. The aelita rows that follow run 001
// through 004 with a jeremie row in between.
AddRow("fqWhere_question_jeremie",
"Where exactly are you?",
"Où es-tu ?",
"Dove ti trovi esattamente?",
"¿Dónde estás?",
"Gdzie dokładnie jesteś?",
"Onde é que estás exatamente?");

AddRow("fqWhere_aelita_001",
"In…a virtual world. On the other side.",
"Dans... un monde virtuel. De l'autre côté.",
"In un... Mondo virtuale. Dall'altra parte.",
"En... en un mundo virtual. Al otro lado.",
"W... świecie wirtualnym. Po drugiej stronie.",
"Num... mundo virtual. No outro lado.");

AddRow("fqWhere_aelita_002",
"Whereas you… I suppose you’re...real.",
"Tandis que toi... Je suppose que tu es... Réel.",
"Ovunque tu sia... Suppongo tu sia... Reale.",
"Mientras que tú... supongo que tú eres... real.",
"Podczas gdy... Ty chyba jesteś... rzeczywisty.",
"Enquanto tu... eu suponho que sejas... real.");

AddRow("fqWhere_aelita_003",
"You’re in the real world right?",
"Tu es dans le monde réel, c'est ça ?",
"Tu sei nel mondo reale, giusto?",
"Estás en el mundo real, ¿no?",
"Jesteś teraz w prawdziwym świecie, prawda?",
"Tu estás no mundo real, certo?");

AddRow("fqWhere_jeremie_001",
"Y... Yeah. But you’re real too.\nYou sound human.",
"Heu... Oui. Mais tu es réelle aussi.\nEn tout cas, tu parles de la même façon.",
"S...sì. Ma anche tu sei reale.\nParli come un essere umano.",
"S... sí. Pero tú eres real también.\nSuenas muy humana.",
"T... tak. Ale ty też jesteś prawdziwa.\nBrzmisz jak człowiek.",
"S... Sim. Mas tu também és real.\nTu soas humana.");

AddRow("fqWhere_aelita_004",
"Really? That’s… I like that idea.",
"Vraiment ? C'est... J'adore cette idée.",
"Davvero? È... Mi piace come idea.",
"¿De verdad? Eso es... me gusta esa idea.",
"Naprawdę? To... Bardzo miłe.",
"A sério? Isso é... Eu gosto dessa ideia.");

// Opening row of fqScanner, in the question_jeremie form.
AddRow("fqScanner_question_jeremie",
"What do you know about the scanners?",
"Qu'est-ce que tu sais à propos des scanners ?",
"Cosa sai riguardo agli scanner?",
"¿Qué sabes sobre los escáneres?",
"Co wiesz o skanerach?",
"O que é que sabes sobre os scanners?");

AddRow("fqScanner_aelita_001",
"I think they can...transfer someone.\nI feel the connections through the cables...",
"Je pense qu'ils peuvent... transférer quelqu'un.\nJe sens les connexions à travers les câbles.",
"Penso che possano... Trasferire qualcuno.\nAvverto le connessioni attraverso i cavi.",
"Creo que pueden... transferir a alguien.\nNoto las conexiones, los cables.",
"Myślę, że mogą one... kogoś przenieść.\nCzuję połączenie idące przez kable...",
"Eu acho que eles podem... transferir alguém.\nEu sinto as conexões através dos cabos...");

AddRow("fqScanner_aelita_002",
"They lead to my world.",
"Ils mènent à mon monde.",
"Conducono nel mio mondo.",
"Vienen a mi mundo.",
"One prowadzą do mojego świata.",
"Eles vêm ao meu mundo.");

AddRow("fqScanner_jeremie_001",
"Do you think you could transfer yourself?",
"Tu penses que tu pourrais te transférer, toi ?",
"Pensi che io possa trasferirti?",
"¿Crees que podrías...\ndesvirtualizar tu mente?",
"Myślisz, że możesz się przenieść?",
"Achas que te consegues transferir?");

AddRow("fqScanner_aelita_003",
"...And appear in the scanners?\nAs a real person?",
"...Et apparaître dans les scanners ?\nComme une personne réelle ?",
"...E apparire negli scanner?\nCome una persona reale?",
"...¿Y aparecer en los escáneres?\n¿Como una persona real?",
"...I pojawić się w skanerze?\nJak prawdziwa osoba?",
"...E aparecer nos scanners?\nComo uma pessoa real?");

// The es column ends with a trailing space. Strings are stored exactly, so that space is part of
// the Row text.
AddRow("fqScanner_aelita_004",
"...No.",
"...Non.",
"...No.",
"...No. ",
"...Nie.",
"...Não.");

AddRow("fqScanner_aelita_005",
"There’s something missing.",
"Quelque chose manque.",
"C'è qualcosa che manca.",
"Falta algo.",
"Czegoś brakuje.",
"Falta alguma coisa.");

AddRow("fqScanner_jeremie_002",
"A body?",
"Un corps ?",
"Un corpo?",
"¿Un cuerpo?",
"Ciała?",
"Um corpo?");

AddRow("fqScanner_aelita_006",
"Yeah. I don’t remember ever having one.",
"Oui. Je ne me rappelle pas en avoir déjà eu un.",
"Già. Non ricordo di averne mai avuto uno.",
"Sí. Ni siquiera recuerdo haber tenido uno.",
"Tak. Nie przypominam sobie, żebym jakieś miała.",
"Sim. Eu não me lembro de ter um sequer.");

// Index 132. The nightTalkBeforeSneak rows open with a leading ellipsis, which is only text. Rows
// are linked to one another by nothing but a shared ID prefix.
AddRow("nightTalkBeforeSneak_delmas_001",
"...And the new eighth grader, did you get him settled in well ?",
"...Et le nouvel élève de cinquième, vous l'avez bien installé ?",
"...E il nuovo studente di prima media, sei riuscito a inserirlo?",
"...Y el nuevo estudiante de 1º, ¿está ya bien instalado?",
"...A ten nowy ósmoklasista, dogadałeś się już z nim?",
"...E o novo aluno do oitavo ano, está bem instalado?");

AddRow("nightTalkBeforeSneak_jim_001",
"He won't arrive until tomorrow Sir. I'll put him in Stern's room",
"Il n'arrive que demain m'sieur l'Proviseur. Je le mettrai dans la chambre de Stern",
"Non arriverà prima di domani, signore. Lo metterò in stanza con Stern.",
"No llega hasta mañana, señor. Lo he puesto en la habitación de Stern.",
"Przyjedzie dopiero jutro, Panie Dyrektorze. Wprowadzę\u00A0go do pokoju Sterna.",
"Ele só chega amanhã, senhor. Vou colocá-lo no quarto do Stern");

AddRow("nightTalkBeforeSneak_delmas_002",
"Let's hope that he is a good student, he could influence our high level sportsman in a good way.",
"En espérant qu'il soit bon élève, ça pourrait influencer en bien notre sportif de haut niveau.",
"Speriamo che sia uno studente diligente, potrebbe influenzare il nostro grande sportivo in maniera positiva.",
"Esperemos que sea un buen estudiante. Puede influenciar a nuestro deportista de alto nivel de una forma muy positiva.",
"Miejmy nadzieję, że będzie z niego porządny uczeń. Może pozytywnie wpłynie na naszego roztargnionego sportowca.",
"Esperemos que seja um bom estudante. Ele podia influenciar o nosso desportista de alto nível de uma forma positiva.");

AddRow("nightTalkBeforeSneak_delmas_003",
"Well, I won't keep you any longer. Have a good inspection tour!",
"Bien, je ne vous retiens pas plus longtemps. Bonne tournée d'inspection !",
"Bene, non ti trattengo più. Buon giro di ronda!",
"Bien, no te entretengo más. ¡Que tengas una buena ronda de vigilancia!",
"Dobrze więc, nie trzymam cię już dłużej. Miłego obchodu!",
"Bem, não o vou chatear por mais tempo. Tenha uma boa visita de inspeção!");

// The prefix is used exactly as spelled here, and any caller must reproduce it character for
// character for the lookup to succeed.
AddRow("nightDormSurpriseUlri_ulrich_001",
"I thought it was Jim...\nYou've been sneaking out of school again?",
"Je pensais que c'était Jim ...\nTu t'es de nouveau faufilé hors de l'école?",
"Pensavo fosse Jim...\nSei sgattaiolato fuori dall'istituto di nuovo?",
"Creí que era Jim...\n¿Has estado escabulléndote fuera del colegio otra vez?",
"Myślałem, że to Jim...\nZnowu wymykałeś się ze szkoły?",
"Pensei que era o Jim...\nTens andado outra vez a sair às escondidas da escola?");

AddRow("nightDormSurpriseUlri_jeremie_001",
"Yeah.. Please don't tell Jim.",
"Ouais .. le dis pas à Jim s'il te plait.",
"Sì... Per favore, non dirlo a Jim.",
"Sí. Por favor, no se lo digas a Jim.",
"Tak... Proszę nie mów nic Jimowi.",
"Sim... Por favor, não digas ao Jim.");

AddRow("nightDormSurpriseUlri_ulrich_002",
"Who do you think I am? A snitch?",
"Tu m'prends pour qui ? Un mouchard ?",
"Per chi mi hai preso? Per uno spione?",
"¿Qué te crees que soy? ¿Un chivato?",
"Jasne, myślisz że kim jestem? Jakimś kapusiem?",
"Quem é que pensas que sou? Um chibo?");

AddRow("nightDormSurpriseUlri_jeremie_002",
"Of course not !",
"Bien sûr que non !",
"Cosa? No! Certo che no!",
"¿Qué? ¡No! ¡Claro que no!",
"Co? Nie! Oczywiście, że nie!",
"O quê? Não! Claro que não!");

AddRow("nightDormSurpriseUlri_ulrich_003",
"You know, I'll cover up your activities even if they're illegal, no worries.",
"Tu sais, je couvrirais tes activités mêmes si elles sont illégales, t'inquiètes pas.",
"Lo sai. Coprirei le tue attività anche se fossero illegali, non ti preoccupare.",
"¿Sabes? Cubriría tus actividades aunque fueran ilegales, no te preocupes.",
"Dobrze wiesz, że i tak bym ciebie krył, nawet jeżeli to co robisz byłoby nielegalne, bez obaw.",
"Sabes que mais... Eu encubro as tuas atividades mesmo que sejam ilegais, não te preocupes.");

AddRow("nightDormSurpriseUlri_jeremie_003",
"But how.. I.. I mean I'm not doing anything wrong, I...",
"Mais comment ... je ... je veux dire que je ne fais rien de mal, je ...",
"Ma come... Io... Io non sto facendo nulla di sbagliato, io...",
"Pero cómo... esto... quiero decir, no estoy haciendo nada malo, yo...",
"Ale skąd... Ja... Ja przecież nie robię nic złego, tylko...",
"Mas como... Eu... não estou a fazer nada de mal, eu...");

AddRow("nightDormSurpriseUlri_ulrich_004",
"I'm joking. Relax.\nNo offense but I don't think you're that type of guy anyway.",
"Je te charrie. Détends toi.\nLe prends pas mal mais de toute façon j'pense pas que tu sois ce type de personne.",
"Sto scherzando, rilassati.\nSenza offesa ma non credo che tu sia quel tipo di persona.",
"Estoy bromeando, relájate.\nNo te ofendas, pero no creo que seas ese tipo de tío de todos modos.",
"Żartuję\u00A0sobie. Luzik.\nBez urazy, ale nie wydajesz się być takim typem człowieka.",
"Estou a brincar. Relaxa.\nSem ofensa, mas não acho que sejas esse tipo de pessoa.");

AddRow("nightDormSurpriseUlri_ulrich_005",
"Although one day you'll have to explain to me what you're going to do outside of school...",
"Même si un jour faudra quand même que tu m'expliques ce que tu vas faire en dehors de l'école...",
"Anche se un giorno dovrai dirmi che cosa stai combinando là fuori.",
"Aunque algún día me tendrás que contar qué estás haciendo por ahí fuera.",
"Ale w końcu kiedyś\u00A0będziesz musiał mi powiedzieć, co robisz po nocach...",
"No entanto, um dia vais ter de me contar o que andas a fazer lá fora.");

// Single short reply ending the nightDormSurpriseUlri group.
AddRow("nightDormSurpriseUlri_ulrich_006",
"See ya.",
"À plus.",
"Ci vediamo.",
"Hasta otra.",
"Siema.",
"Vemo-nos por aí.");

// Start of the sharingBedroomIsUnfair group, whose rows come from two speakers in alternating
// order.
AddRow("sharingBedroomIsUnfair_jim_001",
"Wake up, sleepyhead!",
"On se réveille la marmotte !",
"Sveglia, dormiglione!",
"¡Arriba, dormilón!",
"Budzimy się, śpiochu!",
"Acorda, dorminhão!");

AddRow("sharingBedroomIsUnfair_jim_002",
"Right Stern, ready to welcome your new friend to your room?",
"Alors Stern, t’es prêt pour accueillir ton nouveau camarade dans ta chambre ?",
"Bene, Stern, sei pronto ad accogliere il tuo nuovo compagno di stanza?",
"Bien, Stern, ¿listo para conocer a tu nuevo compañero de cuarto?",
"Dzień dobry Stern, gotowy na przywitanie nowego współlokatora w swoim pokoju?",
"Bom, Stern, pronto para receber o teu novo amigo no teu quarto?");

AddRow("sharingBedroomIsUnfair_ulrich_001",
"Really ? You're pulling my leg, aren’t you ?",
"Mais non ! Vous m’faites marcher !",
"Davvero? Mi prendi in giro?",
"¿Qué? ¿Era verdad? ¿No era una broma?",
"Mówisz serio? Chyba sobie żartujesz?",
"O quê? Era a sério? Não era uma piada?");

AddRow("sharingBedroomIsUnfair_jim_003",
"Quit whining! My job as a Gym teacher is to make you run anyway;",
"Ah non, mon rôle de prof d'EPS, c'est de te faire courir!",
"Come insegnante di educazione fisica, il mio compito è proprio quello di fartene fare parecchi, di giri.",
"¿Te parezco un profe de Educación Física gracioso?",
"Czy wyglądam ci na klauna?",
"Pareço-te um professor de educação física ou um palhaço?");

AddRow("sharingBedroomIsUnfair_jim_004",
"Come on, get ready to put it all away...",
"Allez, prépare-toi à ranger tout ça…",
"Forza, inizia a mettere via tutto...",
"...Eso pensaba, no hace falta que contestes. Y ponte a recoger todo eso...",
"Nie guzdraj się tak, i ogarnij w końcu ten pokój...",
"...Pois, foi o que eu pensei. Não respondas a essa pergunta, e arruma as tuas coisas!");

// Each column carries a \n before the second sentence, and pl makes its first line noticeably
// longer than the others.
AddRow("sharingBedroomIsUnfair_ulrich_002",
"And why doesn't he go into Jeremy's room?\nWe can put an extra bed there!",
"Et pourquoi il ne va pas dans la chambre de Jérémie ?\nOn peut y mettre un lit supplémentaire !",
"Ma perché non va nella stanza di Jeremy?\nPotremmo mettere un letto in più lì!",
"¿Y por qué no va a la habitación de Jeremy?\n¡Se puede poner otra cama ahí!",
"Czemu niby nie możecie go przydzielić do pokoju Jeremiego?\nMożecie tam przecież wstawić dodatkowe łóżko!",
"E porque não vai ele para o quarto de Jeremy?\nPodemos pôr lá uma cama extra!");

// The escaped \" in the it column embeds quotation marks in the text without ending the C#
// literal.
AddRow("sharingBedroomIsUnfair_jim_005",
"Nonsense, zero discussion young man.",
"Taratata, pas de discussion jeune homme.",
"Sì sì si, niente \"ma\".",
"Papapapa, sin discusiones, jovencito.",
"Blablabla, koniec dyskusji młody człowieku.",
"Disparate, não há discussão, jovem.");

AddRow("sharingBedroomIsUnfair_ulrich_003",
"That's unfair.",
"C'est pas juste.",
"Non è giusto.",
"No es justo.",
"To nie fair.",
"Não é justo.");

// Index 153, the first of the firstRemoteTalk rows.
AddRow("firstRemoteTalk_jeremie_001",
"Alright Aelita, let’s make sure my remote access is working.",
"Très bien Aelita, on va vérifier que mes accès à distance fonctionnent.",
"Molto bene, Aelita, assucuriamoci che il mio accesso remoto funzioni.",
"Muy bien Aelita, vamos a asegurarnos de que mi acceso remoto funciona.",
"W porządku, Aelita, sprawdźmy czy mój zdalny dostęp działa poprawnie.",
"Muito bem, Aelita, vamos certificar-nos de que os meus acessos remotos estão a funcionar.");

// The pl column starts in lowercase. Case inside translations is stored as given.
AddRow("firstRemoteTalk_aelita_001",
"...You said... Aelita?",
"... Tu as dit... Aelita ?",
"Hai detto... Aelita?",
"...Has dicho... ¿Aelita?",
"...powiedziałeś... Aelita?",
"...Disseste... Aelita ?");

AddRow("firstRemoteTalk_aelita_002",
"...",
"...",
"...",
"...",
"...",
"...Disseste... Aelita ?");

AddRow("firstRemoteTalk_aelita_003",
"Is that my name?",
"C'est mon nom ?",
"È il mio nome?",
"¿Es ese mi nombre?",
"Tak się nazywam?",
"Esse é o meu nome?");

// Each translation mentions the ID's speaker only through its content. The speaker segment of the
// ID is never read by this class.
AddRow("firstRemoteTalk_jeremie_002",
"Of course, you... Yesterday you told me that was your name.",
"Bien sûr, hier tu... Hier, tu m'as dit que c'était ton nom.",
"Ma sicuro, tu... Me lo hai detto tu, ieri, che era quello il tuo nome.",
"Claro, tú... Ayer me dijiste tú que ese era tu nombre.",
"Oczywiście... Wczoraj mówiłaś mi jak masz na imię.",
"Claro, tu... Ontem disseste-me que era esse o teu nome.");

AddRow("firstRemoteTalk_aelita_004",
"You're sure? I don't remember it.",
"Tu es sûr ? J'm'en rappelle pas.",
"Davvero? Non me lo ricordo.",
"¿Seguro? No me acuerdo.",
"Jesteś\u00A0pewny? Nie przypominam sobie tego.",
"Tens a certeza? Não me lembro.");

AddRow("firstRemoteTalk_jeremie_003",
"...",
"...",
"...",
"...",
"...",
"...");

AddRow("firstRemoteTalk_jeremie_004",
"Hmm.. I must have read it in the files somewhere then.",
"Hm... J'ai du le lire quelque part en fouillant dans les fichiers alors.",
"Hm... Allora dovrò averlo letto da qualche parte mentre controllavo i file.",
"Hmm... Entonces he tenido que leerlo mientras buscaba en los archivos.",
"Hmm... A może gdzieś\u00A0to przeczytałem, kiedy przeglądałem pliki?",
"Hm... Talvez o tenha lido em algum sítio, quando estava pesquisar nos ficheiros.");

AddRow("firstRemoteTalk_aelita_005",
"I like it, it ...",
"J'aime bien ce prénom, ça...",
"Mi... Mi piace, è...",
"Me... me gusta.",
"Podoba mi się, te imię...",
"Eu... Eu gosto dele...");

AddRow("firstRemoteTalk_jeremie_005",
"Aelita?",
"Aelita ?",
"Aelita?",
"¿Aelita?",
"Aelita?",
"Aelita?");

AddRow("firstRemoteTalk_jeremie_006",
"Aelita do you read me?",
"Aelita tu me reçois ?",
"Aelita, mi ricevi?",
"¿Aelita me recibes?",
"Aelita, czy mnie słyszysz?",
"Aelita, estás me a ouvir?");

// Long technical sentence stored on a single line in every column.
AddRow("firstRemoteTalk_aelita_006",
"The connection of your personal computer is quite bad compared to the supercomputer.",
"La connexion de ton ordinateur personnel est assez mauvaise par rapport au supercalculateur.",
"La connessione del tuo computer personale è piuttosto scadente rispetto a quella del supercomputer.",
"La conexión de tu ordenador personal es bastante mala comparada a la del superordenador.",
"Połączenie z twoim komputerem osobistym jest dużo słabsze, w porównaniu z superkomputerem.",
"A ligação do teu computador portátil é bastante má comparada com a do supercomputador.");

AddRow("firstRemoteTalk_jeremie_007",
"Hey ! My machine is not that rusty!",
"Hé! Elle est très bien ma bécane !",
"Hey! Il mio computer funziona alla grande!",
"¡Ey! ¡Que mi ordenador funciona estupendamente!",
"Hej! Mój sprzęt nie jest aż tak słaby!",
"Ei! A minha máquina não está assim tão ferrugenta!");

// Very long en text with no \n. The length of the stored string is not limited anywhere in this
// class.
AddRow("firstRemoteTalk_jeremie_008",
"It may not be as advanced as the marvel that sits in the basement of the factory, but it is ahead of the entire Kadic computer park!",
"Elle est p'tèt pas aussi avancée que la merveille qui trône dans les sous-sols de l'usine, mais elle devance tout le parc informatique de Kadic !",
"Non sarà così tecnologico come quel gioiellino nei meandri della fabbrica, ma è il migliore fra tutti i computer del Kadic!",
"No será tan avanzado como la maravilla que hay en el sótano de la fábrica, ¡pero está por encima de cualquier otro en todo el parque informático de Kadic!",
"Może nie jest aż tak zaawansowany jak to cudo w fabryce, ale i tak bije na głowę cały szkolny sprzęt, który mamy w Kadic!",
"Pode não ser tão avançado como a maravilha que está na cave da fábrica, mas está à acima de todo o parque informático da Kadic!");

AddRow("firstRemoteTalk_aelita_007",
"Ah. Well that's not very reassuring for Kadic then.",
"Ah. Bah c'est pas très rassurant pour Kadic.",
"Ah. Non è molto rassicurante per il Kadic, allora.",
"Ah. Bueno, entonces eso no es muy tranquilizador para Kadic.",
"Ah. Cóż, nie świadczy to w takim razie za dobrze o Kadic.",
"Ah. Bem, então isso não é muito tranquilizante para a Kadic.");

// Nested quotation marks are written as \", and fr also uses typographic characters that are
// stored unchanged.
AddRow("remoteAccessConfirmed_aelita_001",
"What is that file, \"Diary of Jeremy Belpois\"…?",
"Qu’est-ce que c’est que ce fichier, \"Journal de Jérémie Belpois\"… ?",
"Che cos'è questo file, \"Diario di Jeremy Belpois\"...?",
"¿Qué es este archivo? ¿\"Diario de Jeremy Belpois\"...?",
"A co to za plik, \"Dziennik Jeremy'ego Belpois\"...?",
"Que ficheiro é esse, \"Diário de Jeremy Belpois\"...?");

// Opening row of fqRemoteYouKnow, in the question_jeremie form.
AddRow("fqRemoteYouKnow_question_jeremie",
"Do you know what it is?",
"Tu sais de quoi il s'agit ?",
"Sai di che si tratta?",
"¿Sabes lo que es?",
"Wiesz co to jest?",
"Sabes o que é?");

AddRow("fqRemoteYouKnow_aelita_001",
"...It's your daily entries? You make them because your memory can't save everything, right?",
"...Ce sont tes entrées journalières ? Tu en fais parce que ta mémoire ne peux pas tout sauvegarder, c’est ça ?",
"...Sono le tue esperienze quotidiane? Le scrivi perché la tua memoria non può conservare tutto, sbaglio?",
"¿...Son tus entradas de diario? Las haces porque tu memoria no puede guardarlo todo, ¿no?",
"...To twój codzienny notatnik? Zapisujesz sobie rzeczy, ponieważ\u00A0nie mieścisz wszystkiego w swojej pamięci, dobrze rozumiem?",
"...São as tuas entradas do diário? Fazes isso porque a tua memória não consegue guardar tudo, certo?");

// Opening row of fqRemotePersonal, in the question_jeremie form. The two answer rows after it
// belong to aelita.
AddRow("fqRemotePersonal_question_jeremie",
"It's personal!",
"C'est personnel !",
"È personale!",
"¡Es personal!",
"To coś osobistego!",
"É pessoal!");

AddRow("fqRemotePersonal_aelita_001",
"Oh sorry. I am not supposed to have access to it?",
"Oh..pardon. Je ne suis pas censée y avoir accès ?",
"Oh, scusa. Non dovrei potervi accedere?",
"Oh, perdón. ¿Se supone que yo no debo tener acceso a él?",
"Oh, przepraszam. W takim razie, chyba nie powinnam mieć do tego dostępu?",
"Oh, desculpa. Não é suposto eu ter acesso a ele?");

AddRow("fqRemotePersonal_aelita_002",
"Strange... It's not computer code...\nIt's some kind of log?",
"C'est étrange, ce n'est pas du code informatique...\nC'est une sorte de journal d'informations ?",
"Che strano... Non è un codice informatico...\nÈ una specie di registro?",
"Es raro... no es código informático...\n¿Es algún tipo de registro?",
"Dziwne... Nie jest to kod maszynowy...\nJakiś rodzaj logu?",
"Estranho... Não é código de computador...\nÉ algum tipo de registo?");

// Start of the remoteAccessFollow group, which has more rows than most and alternates between two
// speakers.
AddRow("remoteAccessFollow_jeremie_001",
"Uh... Sort of. I lost their decryption key anyway, it's gibberish now.",
"Heu… En quelque sorte. J'ai perdu leur clé de décryptage de toute façon, c'est du charabia.",
"Eh... Più o meno. Ho perso comunque la chiave di decrittazione, ora sono soltanto parole senza senso.",
"Ehh... Más o menos. De todos modos he perdido la clave de desencriptado, ahora no es más que un galimatías.",
"Ech... w pewnym sensie. I tak zgubiłem do niego klucz deszyfrujący, teraz to tylko zbiór losowych bitów.",
"Uh... Mais ou menos. De qualquer forma, perdi a chave de descodificação dele, agora é só uma algaraviada.");

AddRow("remoteAccessFollow_aelita_001",
"Yes, as they seemed to be corrupted, I tried to repair them.",
"Oui justement, comme ils semblaient corrompus, j’ai essayé de les réparer.",
"Sì, dal momento che sembravano corrotti, ho provato a ripararli.",
"Sí, como parecían estar corruptos, he intentado repararlos.",
"Tak, właśnie dlatego ten plik wydawał mi się być uszkodzony. Próbowałam go naprawić.",
"Sim, como pareciam estar corrompidos, tentei repará-los.");

AddRow("remoteAccessFollow_jeremie_002",
"I doubt you can decipher them so easily.",
"Je doute que tu puisse les decrypter aussi facilement.",
"Dubito tu possa riuscire a decifrarli così facilmente.",
"Dudo que puedas descifrarlos tan fácilmente.",
"Wątpię, że uda ci się go tak łatwo odszyfrować.",
"Duvido que os consigas decifrar tão facilmente.");

AddRow("remoteAccessFollow_aelita_002",
"I did a test on a first file. I'm decyphering it in my tower.",
"J’ai fait un test sur un premier fichier. Je le decrypte dans ma tour.",
"Ho fatto una prova sul primo file. Lo sto decifrando nella mia torre.",
"He hecho una prueba en un primer archivo. Estoy descifrándolo en mi torre.",
"Spróbowałam z pierwszym plikiem. Deszyfruję go właśnie w mojej wieży.",
"Fiz um teste num primeiro ficheiro. Estou a descodificá-lo na minha torre.");

AddRow("remoteAccessFollow_aelita_003",
"Your schedule indicates that you should be having lunch. You are not hungry?",
"Ton emploi du temps indique que tu devrais être en train de déjeuner. Tu n'as pas faim ?",
"Secondo il tuo programma, adesso dovresti essere a pranzo. Non hai fame?",
"Tu horario indica que deberías estar comiendo. ¿No tienes hambre?",
"W kalendarzu masz wpisany teraz lunch. Nie idziesz czegoś\u00A0zjeść?",
"O teu horário indica que devias estar a almoçar. Não tens fome?");

AddRow("remoteAccessFollow_jeremie_003",
"Nope.",
"Non.",
"No.",
"Nop.",
"Nie.",
"Não.");

// Each column joins two sentences with \n.
AddRow("remoteAccessFollow_aelita_004",
"That's a shame.\nIt must be good to be able to eat...",
"C'est dommage.\nCa doit être bien de pouvoir manger...",
"Che peccato.\nDev'essere bello poter mangiare...",
"Qué lástima.\nDebe estar bien lo de poder comer...",
"Jaka szkoda.\nMusi być fajnie móc jeść...",
"É uma pena.\nDeve ser bom poder comer...");

AddRow("remoteAccessFollow_aelita_005",
"I don’t have that opportunity, if I were you, I would go.",
"Moi je n'ai pas cette chance. A ta place, j'irais.",
"Non ho questa possibilità. Al tuo posto, io andrei.",
"Yo no tengo esa oportunidad. En tu lugar, yo iría.",
"Ja nie wiem jak to jest... Gdybym była na twoim miejscu, to na pewno bym poszła.",
"Não tenho essa hipótese. No teu lugar, eu iria.");

// All-"..." row in the middle of the group. It takes an index like any other row.
AddRow("remoteAccessFollow_jeremie_004",
"...",
"...",
"...",
"...",
"...",
"...");

AddRow("remoteAccessFollow_jeremie_005",
"... Okay ... I'm going.\nBut it's really to please you.",
"...Bon d'accord... J'y vais.\nMais c'est vraiment pour te faire plaisir.",
"...Ok... Sto andando.\nMa lo faccio solo per te.",
"...De acuerdo... Iré.\nPero lo hago por ti.",
"...No dobra, niech ci będzie.... Idę.\nAle robię to tylko dla ciebie.",
"... Ok ... Eu vou.\nMas só para te agradar.");

AddRow("remoteAccessFollow_jeremie_006",
"I really have to install new firewalls on my personal data.",
"Je dois vraiment installer de nouveaux pare-feux sur mes données personnelles.",
"Sul serio, dovrò installare dei nuovi firewall sui miei dati personali.",
"Tengo que instalar unos nuevos cortafuegos en mis datos personales.",
"Chyba muszę wzmocnić zabezpieczenia swoich osobistych plików.",
"Tenho mesmo de instalar novas firewalls nos meus dados pessoais.");

// Start of the lonelyCanteen group. Three speakers appear in it, each with its own counter.
AddRow("lonelyCanteen_ulrich_001",
"Hey Belpois. You're still eating alone?",
"Hé Belpois. Tu manges encore tout seul ?",
"Hey Belpois. Mangi da solo?",
"Hey Belpois. ¿Todavía comes solo?",
"Hej Belpois. Nadal jesz sam?",
"Hey, Belpois. Estás a comer sozinho?");

AddRow("lonelyCanteen_ulrich_002",
"May I sit down?",
"Je peux m'installer ?",
"Posso sedermi?",
"¿Me puedo sentar?",
"Mogę się dosiąść?",
"Posso me sentar?");

AddRow("lonelyCanteen_jeremie_001",
"Ehh yes! Yes of course!",
"Heu... oui ! Oui bien sûr !",
"Ehm... Sì! Ma certo!",
"Ehh... ¡sí! ¡Sí, por supuesto!",
"Yyy... jasne! Siadaj!",
"Ehh, sim! Claro!");

AddRow("lonelyCanteen_jim_001",
"Stern!",
"Stern !",
"Stern!",
"¡Stern!",
"Stern!",
"Stern!");

AddRow("lonelyCanteen_ulrich_003",
"I've tidied my room, sir, just like you said!",
"J'ai rangé ma chambre m'sieur, comme vous l'avez dit!",
"Ho pulito la mia stanza, signore, proprio come mi aveva detto!",
"¡He ordenado mi habitación, como me dijo!",
"Posprzątałem swój pokój, tak jak pan kazał!",
"Eu arrumei o meu quarto, senhor, tal como me disse pra fazer!");

AddRow("lonelyCanteen_jim_002",
"It's not about that. You signed up for Penchak Silat classes, right?",
"C'est pas à propos de ça. Vous vous êtes inscrit aux cours de Penchak Silat non ?",
"Non è per quello. Ti sei iscritto al corso di Penchak Silat, non è così?",
"No es eso. Te has apuntado a clases de Pencak Silat, ¿no?",
"Nie o to mi chodzi. Zapisywałeś\u00A0się na zajęcia z Pencak Silat, prawda?",
"Não é sobre isso. Tu inscreveste-te para as aulas de Penchak Silat, correto?");

AddRow("lonelyCanteen_ulrich_004",
"Yes sir.",
"Oui m'sieur.",
"Sì, signore.",
"Sí, señor.",
"Tak jest.",
"Sim, senhor.");

AddRow("lonelyCanteen_jim_003",
"Great, you wouldn’t mind fighting an older student would you? She’s fierce.",
"Parfait, ça ne vous gêne pas de vous cogner à une camarade de quatrième ? Elle en a dans le ventre !",
"Ottimo, non sarà un problema per te batterti con una studentessa del terzo anno? È forte!",
"Bien, no te importará luchar con una compañera un poco más mayor, ¿no? ¡Tiene mucho genio!",
"Świetnie, nie będzie ci przeszkadzała walka ze starszą\u00A0uczennicą? Jest mocna!",
"Ótimo, não te importas de lutar com uma companheira um pouco mais velha? Ela é feroz!");

AddRow("lonelyCanteen_ulrich_005",
"A girl? Ehh..",
"Une fille ? Heu..",
"Una ragazza? Eh...",
"¿Una chica? Ehh...",
"Z dziewczyną? Ehh...",
"Uma miúda? Ehh...");

// The ellipses inside a name are ordinary dots in the text. Nothing parses or splits them.
AddRow("lonelyCanteen_jim_004",
"Well, you will be paired with Miss Mishi..Noki...yama.",
"Bien, vous serez donc en binôme avec Mademoiselle Mishi..Noki...yama.",
"Bene, sarai in coppia con la signorina Mishi...Noki...yama.",
"Bien, irás con la señorita Mishi...Noki...yama.",
"Dobrze, w takim razie będziesz w parze z panną Mishi...Noki...yama.",
"Vais fazer par com a Mishi... Noki... yama.");

AddRow("lonelyCanteen_jim_005",
"Come, I will introduce you to her.",
"Venez, je vais vous la présenter.",
"Vieni, te la presento.",
"Ven, os voy a presentar.",
"Chodź, przedstawię ją\u00A0tobie.",
"Anda, vou-te apresentar a ela.");

AddRow("lonelyCanteen_ulrich_006",
"Well then... Next time Belpois.",
"Bon bah... Une prochaine fois Belpois.",
"Va bene allora... Alla prossima, Belpois.",
"Bueno, pues la próxima vez será, Belpois.",
"Niech będzie... Do następnego Belpois.",
"Enfim... fica para a próxima, Belpois.");

// Here the inner quotation uses single quotes in most columns and escaped double quotes in es and
// pl. Both are just characters in the stored string.
AddRow("lonelyHearHerb_herve_001",
"...And I said 'Jeremy, you're pathetic with your little robots!'",
"...Et j'ai dit 'Jérémie, t'es pathétique avec tes robots !'",
"...E poi gli ho detto 'Jeremy, sei patetico con i tuoi piccoli robot!'",
"...Y dije \"Jeremy, ¡eres patético con tus robotitos!\"",
"... A, i powiedziałem mu \"Jeremy, te twoje żałosne roboty to zwykłe zabawki!\"",
"...E eu disse 'Jeremy, és patético com os teus robozinhos!'");

AddRow("lonelyHearHerb_sissi_001",
"What a loser.",
"Quel naze.",
"Che perdente.",
"Vaya un perdedor.",
"Co za frajer.",
"Que falhado.");

AddRow("lonelyHearHerb_herve_002",
"So I started making my own robots from scratch!\nYou'll see, you'll be super impressed!",
"J'ai commencé à faire mes propres robots du coup !\nTu verras, tu sera super impressionnée !",
"Così ho iniziato a creare i miei, di robot!\nVedrete, sarete super impressionati!",
"¡Así que empecé a hacer mis propios robots desde cero!\nYa verás, ¡vas a alucinar!",
"I właśnie dlatego zacząłem robić\u00A0swoje własne roboty od podstaw!\nZobaczysz, będziesz pod wrażeniem!",
"Então comecei a fazer os meus próprios robôs a partir do zero!\nVais ver, vais ficar super impressionado!");

// Start of the lonelyHearNoemie group, placed right after lonelyHearHerb. Sharing the lonelyHear
// part of the name gives no grouping, because IDs are matched whole.
AddRow("lonelyHearNoemie_julien_001",
"I heard that Ulrich is going to practice martial arts now.",
"J'ai entendu dire qu'Ulrich allait pratiquer les arts martiaux maintenant.",
"Ho sentito che Ulrich sta andando a lezione di arti marziali adesso.",
"He oído que Ulrich va a practicar artes marciales ahora.",
"Słyszałem, że Ulrich chodzi teraz na treningi sztuk walki.",
"Ouvi dizer que o Ulrich vai agora praticar artes marciais.");

AddRow("lonelyHearNoemie_noemie_001",
"So...?",
"Et... Alors ?",
"Ah... Quindi?",
"¿Y...?",
"No i...?",
"E... ?");

AddRow("lonelyHearNoemie_julien_002",
"So I started learning Kung Fu!\nYou'll see, you'll be super impressed!",
"J'ai commençé à apprendre le Karaté !\nTu verras, tu sera super impressionnée !",
"Beh, ho iniziato a imparare il Kung Fu!\nVedrete, vi lascerò di stucco!",
"¡Así que he empezado a aprender Kung Fu!\nYa verás, ¡vas a alucinar!",
"Więc zacząłem uczyć się Kung Fu!\nZobaczysz, będziesz pod wrażeniem!",
"Por isso, comecei a aprender Kung Fu!\nVais ver, vais ficar super impressionado!");

AddRow("discoverHolomap_aelita_001",
"...If I understand correctly, you have to sleep a fixed number of hours every day, but you find it unpleasant?",
"...Si j'ai bien compris, tu dois dormir un nombre fixe d'heures chaque jour, mais tu trouves ça désagréable ?",
"...Se ho capito bene, devi dormire per un numero preciso di ore ogni giorno, ma lo trovi inadeguato?",
"...Entonces, si lo he entendido bien, ¿tienes que dormir un número determinado de horas al día, pero lo encuentras desagradable?",
"...Jeżeli dobrze zrozumiałam, to musisz spać\u00A0codziennie określoną\u00A0liczbę\u00A0godzin, ale nie podoba ci się\u00A0to?",
"...Então, se bem entendi, tens de dormir um número fixo de horas todos os dias, e achas isso desagradável?");

// The figure inside the sentence is text, not a computed value, and each column states it
// separately.
AddRow("discoverHolomap_jeremie_001",
"Of course, that's such a waste of time! You'll have no trouble calculating that in total we sleep our whole life for about 25 years!",
"Bah ouais, quelle perte de temps ! T'auras aucun mal à calculer que durant toute notre vie on dort environ 25 ans !",
"Sicuro, è una gran perdita di tempo! Calcola che in totale noi dormiamo all'incirca 25 anni nel corso della nostra vita!",
"¡Por supuesto! ¡Es una pérdida de tiempo! ¡No te costaría calcular que en nuestra vida dormimos unos 25 años!",
"Oczywiście, to straszna strata czasu! Bez problemu można policzyć, że przesypiamy około 25 lat przez całe nasze życie!",
"Claro! É uma perda de tempo! Não te iria custar calcular que no total, durante a nossa vida, dormimos cerca de 25 anos!");

AddRow("discoverHolomap_jeremie_002",
"All of that time is lost...before we... Uh..",
"Tout ce temps est perdu avant que l'on... Heu...",
"Quando tempo si perde...prima che... Uh...",
"Todo ese tiempo se pierde... antes de que... eh...",
"Tracimy cały ten czas zanim w końcu... uhm...",
"Todo esse tempo é perdido... até que nós... uh...");

AddRow("discoverHolomap_aelita_002",
"...Before you became obsolete?",
"...Avant que vous ne deveniez obsolètes ?",
"...Prima che tu diventi obsoleto?",
"...¿antes de que os volváis obsoletos?",
"...zanim się zdezaktualizujecie?",
"...até que se tornem obsoletos?");

AddRow("discoverHolomap_jeremie_003",
"I might not have say it that way but... Yeah.\nYou, in your world, you're fine.",
"J'aurais pas dit ça comme ça mais... Ouais.\nAlors que toi, sur ton monde, t'es tranquille.",
"Non credo che sia il modo più giusto per dirlo, ma... Sì.\nTu, nel tuo mondo, tu sei a posto.",
"Creo que no lo habría dicho así, pero... sí.\nPero tú tranquila, que en tu mundo no funciona así.",
"Może nie ująłbym tego w ten sposób, ale... tak.\nCiebie, w twoim świecie, to raczej nie dotyczy.",
"Não o teria dito dessa forma, mas... Sim.\nMas tu, no teu mundo, não precisas de te preocupar com isso");

AddRow("discoverHolomap_jeremie_004",
"Oh? What's that again?",
"Oh ? Qu'est-ce que c'est que ça encore ?",
"Oh? Che cos'è?",
"¿Oh? ¿Qué es eso ahora?",
"Hę? Co to znowu jest?",
"Oh? O que é isso agora?");

AddRow("discoverHolomap_jeremie_005",
"Looks like some sort of holographic map.\nIs it the place where you live?",
"On dirait une sorte de carte holographique.\nC'est là où tu habites ?",
"Sembra una sorta di mappa olografica.\nÈ il posto dove vivi?",
"Parece algún tipo de mapa holográfico.\n¿Es el sitio donde vives?",
"Wygląda jak jakaś\u00A0holograficzna mapa.\nCzy to jest miejsce w którym żyjesz?",
"Parece uma espécie de mapa holográfico.\nÉ o sítio onde vives?");

AddRow("discoverHolomap_aelita_003",
"Yes, it's called... Lyoko.",
"Oui, ça s'appelle... Lyoko.",
"Sì, si chiama... Lyoko.",
"Sí. Se llama... Lyoko.",
"Tak, nazywa się... Lyoko.",
"Sim, chama-se... Lyoko");

AddRow("discoverHolomap_jeremie_006",
"Lyoko... It sounds like Japanese.",
"Lyoko... On dirait du japonais.",
"Lyoko... Sembra quasi giapponese.",
"Lyoko... Suena a japonés.",
"Lyoko... brzmi jak coś\u00A0po japońsku.",
"Lyoko... parece um nome japônes.");

// The en column ends with a trailing space after the ellipsis, and that space is kept as part of
// the text.
AddRow("monsterAppear_jeremie_001",
"What's that? It seems to be some kind of fighting simulator... ",
"Qu'est-ce que c'est ? On dirait une sorte de simulateur de combat...",
"Che cos'è? Sembra una sorta di simulatore di combattimento...",
"¿Qué es eso? Parece algún tipo de simulador de lucha...",
"Co to? Czy to jakiś\u00A0symulator walki...",
"O que é isso? Parece ser uma espécie de simulador de luta...");

AddRow("monsterAppear_aelita_001",
"Hey, there's some kind of...creatures outside,\nAnd they doesn't seem very friendly!",
"Hé, il y a des sortes de... créatures dehors,\net elles n'ont pas l'air très amicales !",
"Hey, ci sono delle specie di... creature là fuori,\ne non sembrano molto amichevoli!",
"Ey, hay algún tipo de... criaturas aquí fuera,\n¡y no parecen querer hacer amigos!",
"Hej, są tutaj jakieś... stworzenia. I nie wydają się być\u00A0pokojowo nastawione!",
"Hey, há algum tipo de... criaturas lá fora,\nE não parecem muito amigáveis!");

AddRow("monsterAppear_jeremie_002",
"Do you have anything to defend yourself?",
"Tu as de quoi te défendre ?",
"Non hai nulla per difenderti?",
"¿Tienes algo con lo que defenderte?",
"Jesteś w stanie się jakoś\u00A0obronić?",
"Tens alguma coisa para te defender?");

AddRow("monsterAppear_aelita_002",
"No! And they're chasing me! Help!",
"Non ! Et elles me poursuivent ! Au secours !",
"No! E mi stanno inseguendo! Aiuto!",
"¡No! ¡Y me están persiguiendo! ¡Ayuda!",
"Nie! I do tego zaczynają\u00A0mnie gonić! Pomocy!",
"Não! E estão a perseguir-me! Ajuda!");

// Start of the enoughEmotions group, three rows alternating between two speakers.
AddRow("enoughEmotions_jeremie_001",
"Phew! That was enough emotions for this morning. Let's stop here for the moment.",
"Ouf ! C'était assez d'émotions pour ce matin. Arrêtons-nous là pour le moment.",
"Phew! Questa dose di adrenalina basta e avanza, stamattina. Fermiamoci qui per il momento.",
"¡Uf! Suficientes emociones por esta mañana. Vamos a parar aquí por ahora.",
"Uff! Wystarczy już emocji na ten poranek. Zatrzymaj się tutaj na chwilę.",
"Phew! Isso foi emoção suficiente para esta manhã. Vamos parar aqui por agora.");

AddRow("enoughEmotions_aelita_001",
"Yes, indeed that's enough for now. I have a new tower to study anyway.",
"Oui, ça me suffit aussi pour le moment, et puis maintenant j'ai une nouvelle tour à étudier.",
"Sì, credo anch'io che abbiamo fatto abbastanza. E poi, ora ho una nuova torre da studiare.",
"Sí, yo también creo que hemos hecho suficiente. Y además, tengo que estudiar una nueva torre de todos modos.",
"Tak, na razie wystarczy. I tak mam nową wieżę\u00A0do zbadania.",
"Sim, também acho que é suficiente por agora. Além disso, tenho uma nova torre para estudar.");

AddRow("enoughEmotions_jeremie_002",
"Ok. I'll go to my class and let you search.\nSee you later!",
"Ok, je repars en cours et je te laisse chercher.\nA plus tard !",
"Ok. Andrò a lezione e ti lascerò alle tue ricerche.\nCi vediamo dopo!",
"Ok, me voy a mi clase y te dejo investigar.\n¡Hasta luego!",
"Ok. Idę na lekcje, a ty szukaj.\nDo zobaczenia!",
"Ok. Eu vou para a minha aula e deixo-te procurar.\nAté logo!");

// Start of the thomasSandraIntro group. Its two rows each hold a long line with no breaks in any
// column.
AddRow("thomasSandraIntro_sandra_001",
"Milly got mad at me this morning. She said I didn't have any scoop for her so I was useless!",
"Milly elle s'est énervée contre moi ce matin. Elle a dit que j'avais pas de scoop pour elle alors je servais à rien !",
"Milly si è infuriata con me stamattina. Ha detto che non avevo nessuno scoop per lei e che sono inutile!",
"Milly se ha enfadado conmigo esta mañana. Ha dicho que no tenía ninguna exclusiva, así que ¡que no valía para nada!",
"Milly się\u00A0na mnie dzisiaj rano zdenerwowała. Powiedziała, że skoro nie mam dla niej żadnych sensacyjnych wieści, to jestem bezużyteczna!",
"A Milly ficou chateada comigo esta manhã. Ela disse que não tinha nenhum furo para ela, e que por isso era inútil.");

AddRow("thomasSandraIntro_thomas_001",
"Don't worry sis, Milly is not to be trusted. She thinks she's a great journalist and she tries to imitate all the flaws that go with it...",
"T'inquiètes pas soeurette, Milly faut pas l'écouter. Elle se prend pour une grande journaliste et elle essaye d'imiter tout les défauts qui vont avec...",
"Non preoccuparti, sorellina, lascia perdere Milly. Crede di essere una grande giornalista, quindi cerca di calarsi nella parte in modo eccessivo...",
"No te preocupes, hermanita, no le hagas caso a Milly. Cree que es una gran periodista, así que trata de imitar todos los problemas que acompañan a eso.",
"Nie martw się siostra, nie słuchaj tego co mówi Milly. Myśli, że jest najlepszą dziennikarką i najwyraźniej stara się naśladować\u00A0również\u00A0wszystkie negatywy z tym związane...",
"Não te preocupes, maninha, a Milly não é de confiança. Ela pensa que é uma boa jornalista e tenta imitar todas as falhas que a acompanham.");

// Single-row group whose six columns are all "...". Asking for noneDiscussion_jeremie_001 returns
// a Row like any other.
AddRow("noneDiscussion_jeremie_001",
"...",
"...",
"...",
"...",
"...",
"...");

// Index 222, the first of the lateCoffee rows. en, fr, it, es, pl and pt each put a \n after the
// opening words.
AddRow("lateCoffee_odd_001",
"Einstein. You're a genius!\nYour return to the past, it works!",
"Eh Einstein c'est dingue !\nTon retour vers le passé là c'est sûr il marche !",
"Einstein. Sei un genio!\nIl tuo ritorno al passato, funziona!",
"Einstein, ¡eres un genio!\n¡Tu Vuelta al Pasado funciona!",
"Einstein. Jesteś geniuszem!\nTwój powrót do przeszłości, on działa!",
"Einstein. Tu és um gênio!\nO teu regresso ao passado funciona!");

AddRow("lateCoffee_jeremie_001",
"What's that? Eh... What are you talking about?",
"Hein...? ... Heu on se connait ?",
"Che dici? Che cosa?... Di che stai parlando?",
"¿Qué? Eh... ¿De qué hablas?",
"Co? Eee... O czym ty gadasz?",
"O quê? Eh... Do que é que estás a falar?");

AddRow("lateCoffee_ulrich_001",
"Don't you remember anything?",
"Tu te rappelles de rien ?",
"Non ti sarai mica dimenticato tutto?",
"¿No te acuerdas de nada?",
"Nic nie pamiętasz?",
"Não te lembras de nada?");

AddRow("lateCoffee_odd_002",
"You know, the disco ball and the spaghetti\ncables that attacked us?",
"Tu sais, la boule disco et les câbles spaghettis\nqui nous ont attaqués ?",
"Hai presente la palla da discoteca e i cavi spaghetti che ci hanno attaccato?",
"Ya sabes, la bola de disco y los cables\nespagueti que nos atacaron.",
"No wiesz, kula dyskotekowa i te szalone kable,\nktóre nas zaatakowały?",
"Tu sabes, a bola de disco e os fios de esparguete que nos atacaram?");

// The en column ends with a trailing space, which is stored and returned with the rest of the
// text.
AddRow("lateCoffee_jeremie_002",
"The... Disco ball? ",
"La... Boule disco ?",
"La... Palla da discoteca?",
"¿La bola de disco?",
"Kula... dyskotekowa?",
"A... bola de disco?");

AddRow("lateCoffee_odd_003",
"Yeah, and Lyoko, and the supercomputer...",
"Bah oui et Lyoko, et le supercalculateur... ",
"Certo, e Lyoko, e il supercomputer...",
"Sí, y Lyoko, y el superordenador...",
"Tak, i Lyoko, i superkomputer...",
"Sim, e Lyoko, e o supercomputador...");

AddRow("lateCoffee_jeremie_003",
"You know all about Lyoko?... But...",
"Mais...\nComment vous savez à propos de Lyoko ?...",
"Voi... Voi sapete tutto di Lyoko? Com'è possibile...?",
"¿Sabéis lo de Lyoko? Pero...",
"To wy wiecie o Lyoko?... Ale...",
"Vocês sabem sobre Lyoko? Mas...");

// it drops the \n that the other columns use, so that language's line has no fixed break.
AddRow("lateCoffee_yumi_001",
"That's weird, it looks like the return in time\ndidn't quite work on him.",
"C'est bizarre, on dirait que le retour dans\nle temps n'a pas agi pareil sur lui.",
"Che strano, il ritorno al passato gli ha fatto perdere la memoria.",
"¡Qué raro! Parece como que la Vuelta al Pasado\nno ha funcionado igual con él.",
"To dziwne, wygląda jakby powrót nie do końca\nzadziałał na niego tak, jak powinien.",
"Que estranho, parece que o regresso ao passado\nnão funcionou muito bem nele");

// The last row added, at index 230, so after construction each list holds 231 entries. Looking up
// this ID makes Contains and IndexOf each walk the whole list.
AddRow("seeYouLater_jeremie_001",
"See you later.",
"A plus tard.",
"Ci vediamo dopo.",
"Hasta luego.",
"Do zobaczenia.",
"Até logo.");
		}

        /// <summary>
        /// Empties both lists together so they stay aligned. The shared instance never runs its
        /// constructor again, so after this every GetRow logs an error and returns null until rows
        /// are added back through AddRow.
        /// </summary>
        public void ClearRows()
        {
            // The IDs are cleared through the property, which reaches whatever list was last
            // assigned to _rowIDs. Clearing an already empty list does nothing and does not throw.
            rowIDs.Clear();
            Rows.Clear();
        }

        /// <summary>
        /// Finds a Row by exact ID in two linear passes: Contains checks membership, then IndexOf
        /// finds the position. With the constructor's rows, a late ID such as
        /// seeYouLater_jeremie_001 costs two full scans of 231 strings. If the same ID was added
        /// twice, IndexOf returns the earlier position, so a later duplicate is never returned.
        /// </summary>
        public Row GetRow(string in_RowString)
        {
            // Starts as null so the not-found branch can return it directly.
            Row row = null;
            // Contains uses the default string equality, which is ordinal and case-sensitive, so
            // "meetHer_Jeremie_001" misses. A null argument is not found unless a null ID was
            // added through AddRow.
            if (!rowIDs.Contains(in_RowString))
            {
                // Debug.LogError writes an error to Unity's log but does not throw, so execution
                // continues and the caller receives null and must check for it. When in_RowString
                // is null, the string concatenation treats it as empty and the message shows empty
                // quotes.
                Debug.LogError("\"" + in_RowString + "\" is not a member of the \"Ch01\" IDs enumeration.");
                return row;
            }
            // Indexing Rows with the position found in rowIDs relies on the two lists having been
            // filled in lockstep. If Rows were shorter than rowIDs this would throw
            // ArgumentOutOfRangeException, and if either list had been reordered it would return
            // another ID's Row.
            row = Rows[rowIDs.IndexOf(in_RowString)];
            return row;
        }

        /// <summary>
        /// Appends one entry without checking for duplicates, nulls or empty strings. The argument
        /// order is fixed as ID, then en, fr, it, es, pl, pt, and the values go into the Row
        /// constructor in that same order.
        /// </summary>
        public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            // Both appends go to the end of their lists, so the new ID and its Row share the index
            // Count - 1. For example, the first call gives both index 0.
            rowIDs.Add(ID);
            // Creates a new Row on every call, even when the texts match an earlier row's.
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }

        /// <summary>
        /// Holder class whose only job is to own the static field, so creating the shared Ch01 is
        /// tied to NestedDB's type initialization rather than to any static member of Ch01 itself.
        /// </summary>
        private class NestedDB
        {
            /// <summary>
            /// static readonly means it is assigned once by the type initializer and cannot be
            /// reassigned, so Instance returns this same object for the life of the app domain.
            /// </summary>
            internal static readonly Ch01 instance = new Ch01();
        }
    }
}
