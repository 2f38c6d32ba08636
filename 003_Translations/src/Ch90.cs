/*
 * Builds a fixed table of dialogue lines, each keyed by a string ID and holding the same line in
 * six languages, and serves it through one shared instance. The private constructor fills two
 * parallel lists, the IDs and the rows, by calling AddRow for each entry, so index i of one list
 * belongs to index i of the other. Callers reach the table through Instance and fetch an entry
 * with GetRow, which finds the ID's index and reads the row at that same index. ClearRows empties
 * both lists together, which keeps that pairing intact.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Translations
{
    /// <summary>
    /// The constructor is private, so outside code cannot create another Ch90; it gets the one held
    /// by NestedDB through Instance.
    /// </summary>
    public sealed class Ch90 : DB
    {

        /// <summary>
        /// The instance lives in a nested class, so it is built during that class's type
        /// initialization. The runtime runs that step once and in a thread-safe way, so concurrent
        /// first reads of Instance cannot build two tables.
        /// </summary>
        private class NestedDB
        {
            /// <summary>
            /// Readonly, so once the table is built the reference cannot be swapped; later changes
            /// can only go through the lists themselves.
            /// </summary>
            static internal readonly Ch90 instance = new Ch90();
        }

        /// <summary>
        /// Field initializers run before this body, so Rows and _rowIDs are already empty lists
        /// when the first AddRow call below appends to them. The constructor adds 34 entries, and
        /// the order of the calls here sets each entry's index in both lists.
        /// </summary>
        private Ch90()
		{
			// Each AddRow call passes the ID first, then the text in the fixed order English,
			// French, Italian, Spanish, Polish, Portuguese. A translation placed in the wrong slot
			// is stored under the wrong language.
			this.AddRow("dalrenor_000", 
				"Hey, over here!",
				"Eh, par ici!",
				"Hey, da questa parte!",
				"Hey, ¡por aquí!",
				"Hej, tutaj!",
				"Hey, por aqui!"
				);
			this.AddRow("dalrenor_001_areYuHappy", 
				"You're happy? At last you found your gift? Damn...",
				"T'es content? T'as enfin récupéré ton cadeau?",
				"Sei felice? Hai trovato il tuo regalo? Accidenti...",
				"¿Ya estás contento? ¿Encontraste tu regalo? En fin...",
				"Jesteś szczęśliwy? W końcu znalazłeś swój prezent? Cholera...",
				"Contente? Achaste o teu presente? bolas..."
				);
			this.AddRow("dalrenor_002_followMe", 
				"Follow me if you want to live.",
				"Suis moi si tu veux vivre.",
				"Seguimi se ci tieni alla tua vita.",
				"Sígueme si quieres vivir.",
				"Idź za mną, jeśli chcesz przeżyć.",
				"Segue-me se queres viver."
				);
			this.AddRow("dalrenor_003_imJoking", 
				"I'm joking. It's just gonna be boring if you don't follow me.",
				"Je déconne hein. Tu vas juste grave t'ennuyer si tu ne me suis pas.",
				"Sto scherzando. Però sarà un sacco noioso se non mi seguirai.",
				"Era una broma. Símplemente te vas a aburrir si no me sigues.",
				"Żartuję. Tylko się znudzisz, jeśli za mną nie pójdziesz.",
				"Estou a brincar. Só te vais aborrecer se não me seguires."
				);
			// The numbered IDs jump from 003 to 005, so GetRow("dalrenor_004") takes the not-found
			// path and returns null.
			this.AddRow("dalrenor_005_imDalrenor", 
				"I'm KAWABATA. But you can call me DALRENOR. It's written in caps on your screen so you can remember it... Got it ?",
				"Moi c’est KAWABATA. Mais tu peux m'appeller DALRENOR. C'est écrit en majuscules sur ton écran pour que tu t'en souviennes... T'as capté?",
				"Sono KAWABATA. Ma puoi chiamarmi DALRENOR. Il mio nome è stato scritto in lettere maiuscole sul tuo schermo affinché tu possa ricordarlo...capito?",
				"Soy KAWABATA. Pero puedes llamarme DALRENOR. Está escrito en mayúsculas en la pantalla para que te acuerdes... ¿Vale?",
				"Jestem KAWABATA. Ale możesz mnie nazywać DALRENOR. Napisane jest to wielkimi literami, żebyś zapamiętał... Jasne?",
				"Eu sou o KAWABATA. Mas podes chamar-me DALRENOR. Está escrito em letras maiúsculas para que tu nunca te esqueças... Está bem?"
				);
			this.AddRow("dalrenor_006_enableSubtitle", 
				"...I really hope you've enabled the subtitles because otherwise, you're probably lost.",
				"... J'espère que t'as activé les sous titres. Parce qu'autrement tu dois vraiment piger que dalle...",
				"...Spero vivamente che tu abbia abilitato i sottotitoli perché, altrimenti, saresti completamente perso.",
				"...Realmente espero que tengas los subtítulos activados, porque de no ser así probablemente ya te hayas perdido.",
				"...Mam nadzieję, że włączyłeś napisy. W przeciwnym wypadku, prawdopodobnie się\u00A0zgubisz.",
				"...eu espero mesmo que tenhas ativado as legendas porque se não, estás certamente perdido."
				);
			this.AddRow("dalrenor_007_comingLc", 
				"Cut the crap: I'm coming right off Lyoko Conquerors, one of the other projects from Veldabex.",
				"Bon, en gros, j'arrive tout droit de Lyoko Conquerors, l'un des autres projets d'Veldabex.",
				"Veniamo al dunque: sono arrivato direttamente da Lyoko Conquerors, uno degli altri progetti su cui Veldabex sta lavorando.",
				"Dejémonos de tonterías: vengo directo de Lyoko Conquerors, uno de los otros proyectos en los que está trabajando Veldabex.",
				"Dobra, przestaje już\u00A0paplać: Pochodzę z Lyoko Conquerors, jednego z wielu innych projektów Veldabexego.",
				"Chega de conversa, vou direto ao ponto: Venho diretamente de Lyoko Conquerors, um dos outros projetos que Veldabex está a trabalhar."
				);
			this.AddRow("dalrenor_008_someAd", 
				"He wanted me to make some advertisment. That's nuts! But... apparently marketing is important...",
				"Il voulait que je fasse de la pub... C'est débile! Mais bon, apparemment, le marketing c'est important...",
				"Voleva che facessi un pò di pubblicità. Pazzesco! Ma...apparentemente il marketing è importante...",
				"Quería que hiciese algo de publicidad. ¡Eso no mola! Pero... aparentemente, el marketing es importante...",
				"Chciał, żebym zrobił tutaj małą reklamę. Chyba żart! Ale... najwidoczniej marketing jest istotny...",
				"Ele cria que eu fizesse alguma publicidade. Isso é tão idiota! Mas... aparentemente marketing é importante..."
				);
			this.AddRow("dalrenor_009_appreciateEffort", 
				"I hope you appreciate the effort. I had to let down MY William for this appearance.",
				"J'espère que tu apprécies l'effort. J'ai dû laisser MON William en plan pour faire cette apparition.",
				"Spero che tu apprezzi lo sforzo. Ho dovuto deludere il MIO William per questa apparizione.",
				"Espero que aprecies el esfuerzo. Tuve que dejar solo a MI William para esta aparición.",
				"Mam nadzieję, że docenisz wysiłek. Musiałem zawieść\u00A0SWOJEGO Williama, żeby się tu pojawić.",
				"Espero bem que aprecies isto. Eu tive que deixar o MEU William só para fazer esta aparição."
				);
			this.AddRow("dalrenor_010_atLeastMyWilliam", 
				"Although, at least, MY William isn't bathing in its own blood.",
				"Enfin au moins, MON William n'est pas dans une mare de sang...",
				"Anche se, almeno, il MIO William non sta facendo il bagno nel suo stesso sangue.",
				"Aunque, al menos, MI William no se está bañando en su propia sangre.",
				"Chociaż, przynajmniej MÓJ William nie leży w kałuży własnej krwi.",
				"Se bem que, no entando, o MEU William não está a banhar-se com o seu próprio sangue."
				);
			this.AddRow("dalrenor_011_likeLastRoom", 
				"By the way, did you liked it? The 3.4.2 Evdevo's Room?",
				"Au fait, tu l'as bien aimé ? L'Evdevo’s Room de la version 3.4.2?",
				"A proposito, ti è piaciuta? La Evdevo's Room della versione 3.4.2?",
				"Por cierto, ¿te gustó? ¿La Evdevo's Room de la versión 3.4.2?",
				"Tak przy okazji, podobało ci się? Pokój Evdevo z wersji 3.4.2?",
				"Por falar nisso vocês gostaram? O Evdevo's Room da versão 3.4.2?"
				);
			// A "\n" inside a string is a literal line break carried into the row text, so this
			// entry shows as two lines, with the break at a matching point in each of the six
			// languages.
			this.AddRow("dalrenor_012_quiteUnpleasant", 
				"Frankly I found that to be quite unpleasant!\nLike 'woouh I added some blood and stuff'...",
				"Perso j'ai trouvé ça très malsain !\nDu genre' houlala regardez j'ai mis du sang pour faire sérieux'...",
				"Francamente ho pensato che fosse troppo sgradevole\nDella serie 'woouh ho aggiunto del sangue e robe'...",
				"Francamente, ¡yo la encontré un poco desagradable!\nFue como \"woah, he metido algo de sangre y todo eso...\"",
				"Szczerze, uważam, że był on całkiem nieprzyjemny.\nTakie \"wooo dodałem trochę krwi i takie tam\"...",
				"Francamente, achei que foi uma desilusão!\nTipo 'wououh eu adicionei um pouco de sangue e coisas'..."
				);
			this.AddRow("dalrenor_013_hopefullyNice", 
				"But hopefully for you, ME, I AM super nice.",
				"Mais heureusement pour toi, MOI, je suis super sympa.",
				"Ma fortunatamente per te, IO, IO SONO super adorabile.",
				"Pero afortunadamente para ti, YO, YO soy super majo.",
				"Ale na twoje szczęście, JA jestem mega przemiły.",
				"Mas para vossa salvação, EU, EU SOU super simpático."
				);
			this.AddRow("dalrenor_014_nextSuperWeird", 
				"That's why I prefer to warn you.\nWhat's coming next is super weird.",
				"C'est pour ça que je préfère te prévenir...\nCe qui arrive après c'est super bizarre!",
				"Ecco perchè preferisco avvertirti.\nCiò che verrà dopo è super intricato.",
				"Por eso prefiero advertirte.\nLo que viene ahora es muy raro.",
				"Dlatego wolę cię ostrzec.\nTo, co zaraz zobaczysz, jest super dziwne.",
				"Por isso é que eu quero avisar-vos.\nO que está para vir agora é super estranho."
				);
			this.AddRow("dalrenor_015_worseBlood", 
				"Like....worse than William bathing in his own blood... Are you ready?",
				"Genre...pire que William baignant dans son sang... Tu es prêt ?",
				"Del tipo....peggio di William che fa il bagno nel suo stesso sangue...sei pronto?",
				"Es... incluso peor que William bañándose en su propia sangre... ¿Estás listo?",
				"Jakby....gorsze, niż William leżący we własnej krwi... Jesteś gotowy?",
				"Tipo.... pior que ver o William tomar banho no seu próprio sangue... Estás pronto?"
				);
			this.AddRow("dalrenor_016_getInside", 
				"Get inside!",
				"Allez, vas là dedans!",
				"Entra dentro!",
				"¡Entra!",
				"Wejdź do środka!",
				"Entre!"
				);
			// The IDs jump from 016 to 020 here, so lookups of "dalrenor_017" through
			// "dalrenor_019" miss.
			this.AddRow("dalrenor_020_stuckInto", 
				"Jeez...I think I'm stuck into this scanner.",
				"Damned. Je crois que je suis coinçé dans le scanner.",
				"Accidenti...Ho la sensazione di essere bloccato in questo scanner.",
				"Vaya... creo que estoy atrapado en este escáner.",
				"Jeeeju... Chyba utknąłem w tym skanerze.",
				"Jesussss...acho que estou preso neste scanner."
				);
			this.AddRow("dalrenor_021_plannedVist", 
				"I had planned a little tour of the factory and all...",
				"J'avais prévu une petite visite de l'usine et tout et tout...",
				"Avevo programmato un piccolo tour della fabbrica e tutto...",
				"Tenía previsto un pequeño tour por la fábrica y eso...",
				"Planowałem małą wycieczkę po fabryce i w ogóle...",
				"eu tinha planejado um pequeno tour da fábrica e tudo mais..."
				);
			this.AddRow("dalrenor_022_plannedHelp", 
				"Hey!\nAre you planning to help me or not?",
				"Eh oh ?\nTu comptes m'aider à repartir oui ou non ?",
				"Hey!\nIntendi aiutarmi o no?",
				"¡Ey!\n¿Tienes intención de ayudarme o no?",
				"Hej!\nZamierzasz mi pomóc czy nie?",
				"Ei!\nVocê está planejando me ajudar ou não?"
				);
			this.AddRow("dalrenor_023_tellYouAll", 
				"Come on, if you help me, I'll tell you everything about the blue return to the past!",
				"Allez, si tu m’aides, je te dis tout sur le retour vers le passé bleu!",
				"Dai, se mi aiuterai ti dirò tutto riguardo il ritorno al passato con lo sfondo blu!",
				"Venga, si me ayudas, ¡te lo contaré todo sobre la Vuelta al Pasado Azul!",
				"Dawaj, jeśli mi pomożesz, powiem Ci wszystko o tym niebieskim powrocie do przeszłości!",
				"Vamos, se você me ajudar, te contarei tudo...Sobre o retorno ao passado azul!"
				);
			this.AddRow("dalrenor_024_atLast", 
				"At last! I was starting to get rusty...",
				"Ah bah enfin! Je commençais à rouiller moi.",
				"All'ultimo! Stavo diventando arrugginito...",
				"¡Al fin! Me estaba empezando a oxidar...",
				"Nareszcie! Zaczynałem już rdzewieć...",
				"Finalmente... Eu estava começando a ficar enferrujado..."
				);
			this.AddRow("dalrenor_025_goodChampion", 
				"Everything's good, champion! I think it's activating...",
				"C'est bon, champion! Je crois que ça s'active...",
				"Ah. Va tutto bene, campione! Credo che si stia attivando.",
				"Ah. Todo va bien, ¡campeón! Creo que se está activando",
				"Ah. Wszystko w porządku mistrzu! Chyba się aktywuje...",
				"Ah. Está tudo ótimo, campeão! Acho que está a ativar..."
				);
			this.AddRow("dalrenor_026_iLied", 
				"About the blue return to the past...I lied. I don't know anything about what Evdevo is planning...",
				"A propos du retour vers le passé bleu, je dois t'avouer... Je ne sais pas ce qu'Evdevo prépare.",
				"A proposito del ritorno al passato in blu...Ho mentito. Non so niente su cosa Evdevo stia tramando...",
				"Sobre la Vuelta al Pasado Azul... mentí. No sé mucho sobre lo que planea Evdevo...",
				"A jeśli chodzi o niebieski powrót... Kłamałem. Nie wiem absolutnie nic o tym, co planuje Evdevo...",
				"Sobre o retorno ao passado azul... eu menti. Eu não sei nada do que o Evdevo está planejando..."
				);
			this.AddRow("dalrenor_027_wantRainbow", 
				"Seriously, does he want to do a rainbow?\nWe already have grey, orange, green, blue...",
				"Sérieux, il veux nous faire l'arc en ciel ?\nOn a déjà le gris, l'orange, le vert, le bleu...",
				"Seriamente, intende fare l'arcobaleno?\nAbbiamo già il grigio, l'arancione, il verde, il blu...",
				"En serio, ¿Quiere hacer un arcoiris?\nYa tenemos gris, naranja, verde, azul...",
				"Serio, czy on chce zrobić tęczę?\nMamy już szary, pomarańczowy, zielony, niebieski...",
				"Sério que ele pretende fazer um arco-íris? \nNós já temos cinza, laranja, verde, azul..."
				);
			this.AddRow("dalrenor_028_whatColors", 
				"What is that going to be?\nYellow? Red? ...Purple?",
				"Ce sera quoi la prochaine fois?\nJaune ? Rouge ?... Violet ?",
				"Quale sarà il prossimo?\nGiallo? Rosso?...Viola?",
				"¿Qué más va a hacer?\n¿Amarillo? ¿Rojo? ...¿Morado?",
				"Co to będzie?\nŻółty? Czerwony? ...Fioletowy?",
				"Qual vai ser agora? \nAmarelo? Vermelho? ...Roxo?"
				);
			this.AddRow("dalrenor_029_hatePurple", 
				"I hate purple...",
				"Je déteste le violet...",
				"Odio il viola...",
				"Odio el morado...",
				"Nienawidzę fioletowego...",
				"Eu odeio roxo..."
				);
			this.AddRow("dalrenor_030_didntLied", 
				"But I didn't lie about weird things. There's more to come down there.",
				"Mais je t'ai pas menti en te parlant des trucs bizarres. Y'a encore plus de trucs chelous là dessous.",
				"Ma non ti ho mentito riguardo quelle cose strane. C'è molto da vedere laggiù.",
				"Pero no te mentí sobre las cosas raras. Hay mucho más por llegar aquí",
				"Ale nie kłamałem w sprawie dziwnych rzeczy. Jeszcze wiele się\u00A0tu wydarzy.",
				"Mas eu não menti pra você sobre as coisas estranhas... Há mais coisas lá em baixo."
				);
			this.AddRow("dalrenor_031_seeEachOther", 
				"We'll probably see each other one day?\nAround a cup of tea, something like that?",
				"On se reverra probablement un de ces quatres?\n...Autour d'une tasse de thé, un truc de ce genre ?",
				"Probabilmente ci rivedremo un giorno?\nMagari per una tazza di tè, o qualcosa del genere?",
				"¿Puede que nos volvamos a ver algún día?\n¿Para tomar un té, o algo así?",
				"Pewnie się\u00A0kiedyś jeszcze zobaczymy?\nWypijemy jakąś herbatkę, coś w tym stylu?",
				"Provavelmente nos veremos outro dia?\nCom uma xícara de chá, ou algo do tipo?"
				);
			// "dalrenor_030" and "dalrenor_030_didntLied" are separate keys, because lookup needs an exact
			// match and a shared prefix is not enough. The same holds for "dalrenor_031" and
			// "dalrenor_031_seeEachOther".
			this.AddRow("dalrenor_030", 
				"Well...If you find a way to send me back, tell me...",
				"Bon bah si tu trouves un moyen de me renvoyer, préviens moi...",
				"Beh...se trovi un modo per rispedirmi indietro, sono tutt'orecchi.",
				"Bueno... Si encuentras una manera de mandarme de vuelta, avísame...",
				"Cóż... Jeśli znajdziesz sposób na wysłanie mnie z powrotem, powiedz mi...",
				"Bem...se tu achares uma maneira de me mandares de volta, diz-me..."
				);
			this.AddRow("dalrenor_031", 
				"That's really amateur work...",
				"C'est vraiment du travail d'amateur...",
				"È davvero un lavoro amatoriale...",
				"Eso realmente es trabajo de amateur...",
				"Naprawdę, robota amatora...",
				"Mas que trabalho amador..."
				);
			this.AddRow("dalrenor_032", 
				"Anyway. I have to leave.",
				"Bon, je dois te laisser.",
				"Comunque devo lasciarti.",
				"En fin. He de irme.",
				"Tak czy owak, muszę iść.",
				"De qualquer forma. Tenho de ir."
				);
			// Unlike the other five texts in this entry, the Portuguese one has no "\n", so it
			// lays out as a single line.
			this.AddRow("dalrenor_033", 
				"Have to fight Xana, all that...\nAnd, also, I have rehearsal to do.",
				"Faut que j'aille combattre Xana, tout ça...\nEt puis j'ai aussi des répétitions à faire.",
				"Devo combattere Xana, tutto questo...\nE, per di più, ho delle prove da effettuare.",
				"Tengo que ir a luchar con XANA, y todo eso...\nY, además tengo que ensayar.",
				"Muszę walczyć z Xaną, to wszystko...\nAha, mam też próbę.",
				"Tenho de lutar contra a XANA, isso tudo, e ainda por cima tenho um ensaio para organizar."
				);
			// The IDs jump from 033 to 036, so lookups of "dalrenor_034" and "dalrenor_035" miss.
			this.AddRow("dalrenor_036", 
				"See ya in the frontier!",
				"A plus dans la frontière!",
				"Ci vediamo nella frontiera!",
				"¡Nos vemos en la frontera!",
				"Do zobaczenia na pograniczu!",
				"Vemo-nos na fronteira!"
				);
			this.AddRow("dalrenor_037", 
				"See ya!",
				"A plus!",
				"A presto!",
				"¡Nos vemos!",
				"Siema!",
				"Adeus!"
				);
		}

        /// <summary>
        /// Empties both lists in the same call, so the IDs and rows stay paired by index. The
        /// constructor runs only once for the shared instance. After this call every GetRow call
        /// misses and returns null until entries are added again with AddRow.
        /// </summary>
        public void ClearRows()
        {
            this.rowIDs.Clear();
            this.Rows.Clear();
        }

/// <summary>
/// Appends the ID to the ID list and a Row built from the same ID and six texts to the row list.
/// The new entry gets index Count-1 in each. No check for an existing ID is made: adding an ID
/// twice keeps both entries, but GetRow only ever returns the first, because IndexOf gives the
/// lowest matching index.
/// </summary>
public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
{
// Both appends must happen for every call, or the two lists drift to different lengths and GetRow
// starts reading the wrong row.
rowIDs.Add(ID);
this.Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
}

/// <summary>
/// Finds the entry in two linear passes over the ID list, Contains and then IndexOf, so the cost
/// grows with the number of entries. The comparison is exact and case-sensitive. Example:
/// "dalrenor_002_followMe" is the third ID added, so IndexOf returns 2 and Rows[2] is returned.
/// </summary>
public Row GetRow(string in_RowString)
{
Row r = null;
// On a miss the ID is reported through Unity's error log and null is returned, so callers must
// check for null before using the row. A null argument also ends here, as long as no null ID has
// been added.
if (!this.rowIDs.Contains(in_RowString)) { Debug.LogError("\"" + in_RowString + "\" is not a member of the \"Ch90\" IDs enumeration."); return r; }
// The index found in rowIDs is used directly on Rows. This gives the right row only while both
// lists have the same length and order.
r = this.Rows[this.rowIDs.IndexOf(in_RowString)];
return r;
}
/// <summary>
/// Outside code gets the table by reading this property, and it returns the same object on every
/// read.
/// </summary>
public static Ch90 Instance
{
get { return NestedDB.instance; }
}
/// <summary>
/// This field is public and mutable, so code outside the class can add or remove rows directly. Any
/// such change must be matched in rowIDs at the same index, or GetRow returns the wrong row or
/// reads past the end.
/// </summary>
public List<Row> Rows = new List<Row>();

/// <summary>
/// Backing list for rowIDs. It is also public, so it can be changed directly as well as through the
/// property, and either path changes what GetRow finds.
/// </summary>
public List<string> _rowIDs = new List<string>();

/// <summary>
/// The getter returns the live list, not a copy, so changes made through it take effect on the next
/// lookup.
/// </summary>
public List<string> rowIDs
{
get
{
return this._rowIDs;
}
set
{
// Replaces the ID list without touching Rows, so the new list must line up with Rows index by
// index. The assigned list is stored by reference, so later changes made by the caller to that
// list also change lookups.
_rowIDs = value;
}
}
    }
}
