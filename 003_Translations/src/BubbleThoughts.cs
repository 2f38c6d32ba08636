/*
 * Holds a fixed table of short in-game thought lines. Each line is stored under a string ID, with
 * one text for each of the columns en, fr, it, es, pl and pt, and the table is looked up by ID.
 * One shared instance is built through a private nested holder class. Its private constructor
 * fills the table with 120 AddRow calls. AddRow appends the ID to one list and a new Row to a
 * second list, so the two lists stay aligned by index. GetRow finds an ID's position in the first
 * list and returns the Row at that same position in the second, and ClearRows empties both lists
 * together.
 */
namespace Translations {
    using System.Collections.Generic;
    using UnityEngine;
    using System;
    
    /// <summary>
    /// The constructor is private, so Instance is the only way to get a BubbleThoughts. Code
    /// elsewhere that tries to construct one will not compile, and because the class is sealed,
    /// nothing can derive from it either.
    /// </summary>
    public sealed class BubbleThoughts : DB
    {
        /// <summary>
        /// Holds the Row objects in insertion order; the entry at index i belongs to the ID at
        /// _rowIDs[i]. This field initializer runs before the constructor body, which is what lets
        /// the constructor's AddRow calls append to a list that already exists instead of hitting a
        /// null reference.
        /// </summary>
        public List<Row> Rows = new List<Row>();
        /// <summary>
        /// Holds the IDs in the same order as Rows. The list is public and is also exposed through
        /// the rowIDs property, so code can change it two ways. Any direct change must be matched
        /// by the same add, remove or reorder on Rows, or GetRow will read the row at a shifted
        /// position.
        /// </summary>
        public List<string> _rowIDs = new List<string>();
        
        /// <summary>
        /// Every caller receives the same object. Rows that are cleared or added through it are
        /// therefore seen by every other caller. The table is filled by the constructor only once,
        /// when the holder's static field is initialized.
        /// </summary>
        public static BubbleThoughts Instance
        {
            get
            {
                // The runtime initializes the holder class at most once, so the constructor and
                // its 120 AddRow calls run a single time. That initialization happens no later
                // than this first read of the field.
                return NestedDB.instance;
            }
        }
        /// <summary>
        /// Private nested holder for the single instance. Its static field is initialized as part
        /// of NestedDB's own type initialization, separately from any static state of
        /// BubbleThoughts itself.
        /// </summary>
        private class NestedDB
        {
            public NestedDB()
            {
            }
            
            /// <summary>
            /// Because the field is readonly, the reference cannot be replaced once it is set. The
            /// table's contents can still change through ClearRows, AddRow or the public lists.
            /// </summary>
            internal static readonly BubbleThoughts instance = new BubbleThoughts();
        }
        /// <summary>
        /// Exposes the same list object as the public _rowIDs field, not a copy, so edits made
        /// through either one are the same edits.
        /// </summary>
        public List<string> rowIDs
        {
            get
            {
                return _rowIDs;
            }
            // Assigning here replaces the whole list object. Nothing copies or checks the new
            // list, so it must already match Rows entry for entry, in both length and order.
            set
            {
                _rowIDs = value;
            }
        }
        /// <summary>
        /// Empties the shared table for every caller. The constructor that filled it does not run
        /// again, so after this call every ID misses until rows are added back with AddRow.
        /// </summary>
        public void ClearRows()
        {
            // Both lists are cleared in the same call so their lengths stay equal, at zero. If
            // only one were cleared, later AddRow calls would pair new IDs with old rows.
            rowIDs.Clear();
            Rows.Clear();
        }
        /// <summary>
        /// Finds a row by an exact, case-sensitive match on the ID. For example, "needKey" is the
        /// fourth ID added, so IndexOf returns 3 and Rows[3] is returned. An unknown ID, or one
        /// that differs only in letter case, logs an error and returns null, so callers have to
        /// handle a null Row. A null ID is not in the list and follows the same error path.
        /// </summary>
        public Row GetRow(string in_RowString)
        {
            // Starts as null so that the not-found branch can return it directly as the miss
            // result.
            Row a = null;

            // Contains scans the list from the start, and IndexOf scans it again when the ID is
            // found. With 120 IDs, a hit near the end of the table costs two nearly full passes.
            if (!rowIDs.Contains(in_RowString))
            {
                // The message quotes both the missing ID and the class name. Debug.LogError writes
                // it to the Unity console without throwing an exception, so execution goes on with
                // the null result.
                UnityEngine.Debug.LogError("\"" + in_RowString + "\" is not a member of the \"BubbleThoughts\" IDs enumeration.");
                // Returns before the indexing below, which would otherwise receive -1 from IndexOf
                // and throw an out-of-range exception.
                return a;
            }
            
            // IndexOf returns the first matching position. If the same ID were ever added twice,
            // the later row could never be reached. The index is only correct while Rows is as
            // long as rowIDs and in the same order.
            a = Rows[rowIDs.IndexOf(in_RowString)];
            return a;
        }
        /// <summary>
        /// Appends one entry: the ID, plus a Row built from the ID and six texts in the order en,
        /// fr, it, es, pl, pt. Nothing checks for an existing ID or for null texts. The position of
        /// each argument decides which column its text lands in, so swapping two arguments quietly
        /// files a text under the wrong column. The ID's String type is the same type as string.
        /// </summary>
        public void AddRow(String ID, string en, string fr, string it, string es, string pl, string pt)
        {
            // The ID is appended first and the Row second. If building the Row threw an exception,
            // the ID would already be in the list without a matching row, and every later entry
            // would be offset by one.
            rowIDs.Add(ID);
            // Passes the ID into the Row as well, so each row also carries its own key alongside
            // the position-based link kept by the two lists.
            this.Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }
        /// <summary>
        /// Builds the whole table when the single instance is created. The order of the calls below
        /// fixes each entry's index; the entry on a given line has index equal to that line's
        /// offset from the first call. Callers look rows up by ID, so inserting an entry in the
        /// middle shifts later indices without breaking any lookup. Every ID must be unique for its
        /// row to be reachable.
        /// </summary>
        private BubbleThoughts()
        {
            // Index 0. Every call supplies all six texts, because AddRow has no optional
            // parameters. A missing translation would still need some string passed in its
            // position.
            AddRow("xanaCanAttack", "That’s dangerous, without the supercomputer's interface being connected to Lyoko, I won’t know if XANA is attacking.", "C'est dangereux, si l'interface du supercalculateur n'est pas connectée à Lyoko, je n'aurais aucun moyen de savoir si XANA attaque.", "È pericoloso, se l'interfaccia del Supercomputer non è connessa a Lyoko, non potrò mai sapere se XANA stia attaccando.", "Eso es peligroso, sin la interfaz del superordenador conectada a Lyoko, no puedo saber si XANA está atacando", "To niebezpieczne, bez połączonego z Lyoko interfejsu superkomputera, nie będę wiedział czy XANA atakuje.", "Isso é perigoso, sem a interface do supercomputador ligada a Lyoko, não sei se a XANA está a atacar.");
            AddRow("phoneWorks", "My phone seems to be working fine.", "Mon téléphone à l'air de fonctionner correctement.", "Il mio telefono sembra funzionare senza problemi.", "Mi teléfono parece funcionar sin problemas", "Mój telefon wydaje się\u00A0działać bez zarzutu", "O meu telefone parece funcionar sem nenhum problema");
            AddRow("phoneNoSign", "No sign of my phone...", "Impossible de trouver mon téléphone...", "Nessuna traccia del mio telefono...", "Ni rastro de mi teléfono", "Żadnego śladu po moim telefonie...", "Sem sinal do meu telefone...");
            // Index 3. This is the entry the GetRow example resolves, since it is the fourth ID
            // appended.
            AddRow("needKey", "Hmm...I need a key.", "Hmm... J'ai besoin d'une clef.", "Hmm... Ho bisogno di una chiave.", "Hmm... necesito una llave.", "Hmm... Potrzebuję\u00A0klucza.", "Hm...Preciso de uma chave.");
            AddRow("missingSmth", "Something's missing.", "Il manque quelque chose", "Manca qualcosa.", "Falta algo", "Czegoś tu brakuje", "Está a faltar algo");
            // A plain six-column entry; the pt text has no final full stop while the others do,
            // and each column is stored exactly as written.
            AddRow("fuseBlown", "The fuse has blown. I need to replace it.", "Le fusible est cramé, je dois le remplacer", "Il fusibile è saltato. Devo sostituirlo.", "El fusible se ha fundido. Necesito cambiarlo.", "Bezpiecznik się spalił. Muszę go wymienić.", "O fusível explodiu. Tenho que substituí-lo");
            AddRow("fineJustDeactivated", "Everything seems fine. It's been deactivated from the supercomputer interface.", "Tout a l'air en ordre. Il a juste été désactivé depuis l'interface du supercalculateur.", "Sembra tutto a posto. È stato disattivato dall'interfaccia del supercomputer.", "Todo parece correcto. Se ha desactivado desde la interfaz del superordenador.", "Wszystko wydaje się\u00A0być w porządku. Został dezaktywowany z interfejsu superkomputera.", "Tudo parece certo. Foi desativado da interface do supercomputador.");
            // This and the next three entries have texts that are almost the same in every column,
            // but each still takes all six arguments and becomes its own row.
            AddRow("williamReaction", "William...", "William...", "William...", "William...", "william...", "William...");
            AddRow("yumiReaction", "Yumi...", "Yumi...", "Yumi...", "Yumi...", "Yumi...", "Yumi...");
            AddRow("aelitaReaction", "Aelita...", "Aelita...", "Aelita...", "Aelita...", "aelita...", "Aelita...");
            AddRow("oddReaction", "Odd...", "Odd...", "Odd...", "Odd...", "odd...", "Odd...");
            // Index 11. Entries are stored verbatim, including their trailing punctuation, so any
            // change in wording has to be made in each of the six arguments.
            AddRow("everythingsFine", "Everything seems to be working fine here.", "Tout à l'air de fonctionner ici.", "Sembra che tutto funzioni bene qui.", "Todo parece funcionar aquí.", "Wszystko wydaje się tu działać.", "Tudo aqui parece estar a funcionar.");
            AddRow("haveToRepair", "That's not good... I have to repair that.", "C'est pas bon... je dois réparer ça.", "Non va bene...devo ripararlo.", "Eso no está bien... Voy a tener que arreglarlo", "To niedobrze... Muszę to naprawić", "Isso não é bom... Preciso de reparar isso");
            AddRow("nothingToHook", "I don't have anything that I can hook up to this...", "Je n'ai pas d'objet à accrocher à ça...", "Non ho nessun oggetto da agganciare qui...", "No tengo ningún objeto para anclar a esto...", "Nie mam na czym tego zaczepić...", "eu não tenho um objeto para utilizar nisso...");
            // Index 14. The [ENERGY_VALUE] token sits at a different word position in each column
            // but appears once in each. The table stores the token literally and never replaces
            // it, so whatever displays this row has to find the token inside whichever column it
            // reads.
            AddRow("nuclearEnergyLeft", "There's [ENERGY_VALUE]% of energy left in the nuclear battery", "Il reste [ENERGY_VALUE]% d'énergie dans la pile nucléaire.", "È rimasta una percentuale pari a [ENERGY_VALUE]% di autonomia della batteria nucleare.", "Hay un [ENERGY_VALUE]% de energía restante en la batería nuclear", "Zostało [ENERGY_VALUE]% energii w baterii atomowej", "Há [ENERGY_VALUE]% de energia restante na bateria nuclear");
            // The suffixed IDs here and further down (_plenty, _some, _notALot, _almostNot) share
            // the base ID nuclearEnergyLeft as a prefix. GetRow compares whole strings only, so
            // each one is an unrelated key and none is ever found through the prefix.
            AddRow("nuclearEnergyLeft_plenty", "There's plenty of energy left in the nuclear battery", "Il reste bien assez d'énergie dans la pile nucléaire.", "C'è ancora un bel po' di energia nella batteria nucleare.", "Aún hay bastante energía en la batería nuclear", "Zostało jeszcze sporo energii w baterii atomowej.", "Há muita energia restante na bateria nuclear");
            AddRow("derivatorDisplayEmpty", "There's no energy being converted yet.", "Il n'y a pas d'énergie en cours de conversion.", "Non c'è ancora energia convertita.", "Aún no hay energía convirtiéndose", "Żadna energia nie została jeszcze przekonwertowana.", "Ainda não há energia a ser convertida");
            AddRow("derivatorDisplayInProgress", "Energy is being drained from the nuclear battery.", "L'énergie est en train d'être dérivée depuis la pile nucléaire.", "Energia in fase di derivazione dalla pila nucleare.", "La energía se está derivando de la pila nuclear", "Energia jest pobierana z baterii atomowej.", "A energia está a ser derivada da bateria nuclear");
            AddRow("derivatorDisplayFull", "The headset seems to be fully charged.", "Le casque neuronal semble être complètement chargé.", "La cuffia sembra essere carica al massimo.", "El casco parece estar totalmente cargado", "Słuchawki wydają\u00A0się\u00A0być w pełni naładowane.", "O capacete parece estar totalmente carregado");
            // This entry and the next two differ only in who is referred to, not in the ID scheme.
            // Each is a separate row that must be requested by its exact ID.
            AddRow("betterNotDisturbHim", "I'd better not disturb him. He must be busy.", "Mieux vaut ne pas l'embêter. Il doit être occupé.", "Meglio non disturbarlo. Sarà occupato.", "Mejor no molestarlo. Estará ocupado.", "Lepiej mu nie przeszkadzać. Musi być czymś zajęty.", "É melhor não o perturbar. Ele deve estar ocupado.");
            AddRow("betterNotDisturbHer", "I'd better not disturb her. She must be busy.", "Mieux vaut ne pas l'embêter. Elle doit être occupée.", "Meglio non disturbarla. Sarà occupata.", "Mejor no molestarla. Estará ocupada.", "Lepiej jej nie przeszkadzać. Musi być czymś zajęta.", "É melhor não a perturbar. Ela deve estar ocupada.");
            AddRow("betterNotDisturbThem", "I'd better not disturb them.", "Mieux vaut ne pas les embêter.", "Meglio non disturbarli.", "Mejor no molestarlos.", "Lepiej im nie przeszkadzać.", "É melhor não os perturbar.");
            AddRow("notRightDate", "It's not the right date.", "Ce n'est pas la bonne date.", "Non è la data giusta.", "No es la fecha correcta", "To nie jest poprawna data.", "Não é a data certa.");
            AddRow("noShutdownSc", "I finally turned it on, now is not the time to shut it down!", "Je viens enfin de l'allumer, c'est pas le moment de l'éteindre!", "Finalmente l'ho acceso, non è il momento di spegnerlo!", "Por fin lo he encendido. ¡Ahora no me voy a echar atrás!", "W końcu go włączyłem, nie pora na wyłączanie!", "Eu finalmente liguei-o, não é altura para o desligar!");
            // This entry and the next one have identical texts in all six columns but are stored
            // as two rows. Editing one leaves the other unchanged.
            AddRow("noShutdownSc2", "I'd better not shut it down.", "Je ferais mieux de ne pas l'éteindre.", "Farei meglio a non chiuderla", "Será mejor que no lo apague.", "Wolałbym tego teraz nie wyłączać.", "É melhor não desligar isso.");
            AddRow("noShutdownInterface", "I'd better not shut it down.", "Je ferais mieux de ne pas l'éteindre.", "Farei meglio a non chiuderla", "Será mejor que no lo apague.", "Wolałbym tego teraz nie wyłączać.", "É melhor não desligar isso.");
            AddRow("nothingToWrite", "I don't want to write anything right now...", "Il n'y a rien que je souhaite écrire pour le moment...", "Non c'è niente che io voglia scrivere adesso...", "Realmente no hay nada que quiera escribir ahora...", "Nie mam czego tu teraz napisać...", "Não há nada que eu queira escrever agora...");
            AddRow("shouldWriteMyName", "I should write my first name here.", "Je devrais écrire mon prénom ici", "Dovrei scrivere prima il mio nome qui.", "Debería escribir mi nombre aquí.", "Powinienem wpisac tutaj swoje imię.", "Eu devia escrever o meu primeiro nome aqui.");
            AddRow("nobodyAnswers", "Nobody answered...", "Personne ne répond...", "Nessuna risposta...", "Nadie responde...", "Nikt nie odpowiada...", "Ninguém responde...");
            AddRow("notTimeToLeave", "It's not the time to go out.", "C'est pas le moment de sortir.", "Non è il momento di uscire.", "No es momento de salir.", "Jeszcze nie mogę stąd iść.", "Não é hora de sair.");
            AddRow("otherThingsToDo", "I have other things to do.", "J'ai d'autres choses à faire pour le moment.", "Ho altre cose da fare.", "Tengo otras cosas que hacer.", "Mam inne rzeczy do zrobienia.", "Eu tenho outras coisas para fazer.");
            AddRow("dontWantToSleep", "I don't need to sleep right now...", "J'ai pas besoin de dormir pour le moment.", "Non ho bisogno di dormire proprio ora...", "No necesito dormir ahora mismo...", "Jeszcze nie muszę iść spać...", "Eu não preciso de dormir agora...");
            AddRow("nothingToSay", "I have nothing to say.", "Je n'ai rien à dire.", "Non ho nulla da dire.", "No tengo nada que decir.", "Nie mam nic do powiedzenia.", "Não tenho nada para dizer");
            // Longer texts are stored as a single line each; only the explicit \n escapes used in
            // later entries put a line break inside a stored string.
            AddRow("thatWasWeird", "Nothing to worry about... It's probably a student who's trying to sneak out like me.", "Pas de quoi s'alarmer... C'est probablement un élève qui essaie de faire le mur comme moi.", "Non c'è nulla da preoccuparsi... Sarà probabilmente uno studente che sta cercando di intrufolarsi fuori, come me.", "Nada de que preocuparse... Seguramente sea otro estudiante que está intentando escaparse como yo.", "Nie ma się czym martwić.. to pewnie uczeń, który chce się wymknąć tak jak ja.", "Nada com o que me preocupar... Provavelmente é um aluno a tentar esgueirar-se como eu.");
            AddRow("whatWasThat", "What was that?... I... I should really get some sleep.", "C'était quoi ça ?... Je... Je devrais vraiment arrêter les nuits blanches.", "Che cos'era quello?...Io... Dovrei dormire di più.", "¿Qué era eso? Debería... debería dormir más.", "Co to było?... Chyba... Chyba naprawdę powinienem więcej spać.", "O que foi aquilo?... Eu... Eu devia mesmo ir dormir.");
            AddRow("nothingToDoThere", "I have nothing to do there.", "Je n'ai rien à faire par là-bas.", "Non ho nulla da fare lì.", "No tengo nada que hacer ahí.", "Nie mam tu nic do roboty.", "Eu não tenho nada pra fazer aqui");
            AddRow("hesProbablyCleaning", "Ulrich is probably cleaning his room...", "Ulrich doit probablement être en train de ranger sa chambre...", "Ulrich starà probabilmente pulendo la sua stanza...", "Ulrich estará probablemente limpiando su habitación.", "Ulrich pewnie sprząta swój pokój...", "O Ulrich deve estar a limpar o quarto...");
            // Index 37. The \n escape inserts a line-feed character into every column, so each
            // stored text has two lines. Translations keep the break at their own sentence
            // boundary.
            AddRow("ch01_iWonderWhat", "I wonder what Herb & Nicolas are up to...\nProbably nothing good.", "Je me demande ce que préparent Hervé et Nicolas...\nProbablement rien de bien.", "Mi chiedo cosa Herb & Nicolas stiano tramando...\nProbabilmente nulla di buono.", "Me gustaría saber qué están tramando Herb y Nicolás...\nSeguro que nada bueno.", "Ciekawe co kombinują Nicolas i Herb...\nPewnie nic dobrego.", "Imagino o que Herb & Nicolas estão a tramar...\nProvavelmente nada de bom.");
            AddRow("iWillInstallThose", "I'll be able to install that CD on my PC.", "Je vais pouvoir installer ce CD sur l'ordinateur de ma chambre.", "Sarò in grado di installare quel CD sul mio PC.", "Este CD lo puedo instalar en el PC de mi habitación.", "Będę mógł zainstalować program z tej płyty CD na swoim komputerze.", "Eu posso instalar este CD no meu PC");
            AddRow("labMainframeAvailable", "Now I should be able to use the interface in the laboratory.", "Je devrais pouvoir utiliser l'interface du supercalculateur dans le laboratoire maintenant.", "Dovrei essere in grado di utilizzare l'interfaccia del supercomputer in laboratorio adesso.", "Ahora debería poder utilizar la interfaz del superordenador en el laboratorio.", "Powinienem móc teraz skorzystać z interfejsu superkomputera w laboratorium.", "Agora eu devo ser capaz de usar a interface do supercomputador do laboratório.");
            AddRow("cantUseIfComputerDown", "I can't use that when my computer is turned off.", "Je ne peux pas utiliser ça si l'ordinateur est éteint.", "Non posso usarlo quando il mio computer è spento.", "No puedo utilizarlo si está apagado.", "Nie mogę tego użyć, jeżeli komputer jest wyłączony.", "Eu não posso usar isso se o computador estiver desligado");
            // Another two-line text with a \n escape in each column. The ID has no underscore
            // after its prefix, unlike ch01_iWonderWhat above, so callers have to match each
            // spelling exactly.
            AddRow("ch01superLate", "Ah, it's super late!\nJim is going kill me if he runs into me!", "Arh il est super tard !\nJim va me tuer s'il tombe sur moi !", "Argh, è super tardi!\nSe Jim mi trova mi ucciderà.", "¡Ah! ¡Se ha hecho muy tarde!\nJim me va a matar si me pilla.", "Argh, jest mega późno!\nJim mnie zabije jeśli mnie znajdzie.", "Argh, é super tarde!\nSe o Jim me encontrar, ele vai me matar.");
            AddRow("ch01programsOk", "It seems like the programs have installed properly.", "Bon, les programmes semblent bien s'être installés... ", "I programmi sembrano essersi installati correttamente.", "Parece que los programas se han instalado correctamente.", "Wygląda na to, że programy zainstalowały się prawidłowo.", "Os programas parecem ter sido instalados corretamente.");
            AddRow("canGoSleep", "Now I can go to sleep.", "Je peux aller dormir tranquille.", "Posso andare a dormire ora.", "Ya me puedo ir a dormir.", "Teraz mogę iść spać.", "Agora posso ir dormir.");
            AddRow("noNeedToUse", "I don't need to use that right now.", "Je n'ai pas besoin d'utiliser ça pour le moment.", "Non ho bisogno di utilizzarlo proprio ora.", "No necesito usar eso ahora mismo.", "Nie potrzebuję tego teraz używać.", "Eu não preciso de usar isso agora.");
            // Index 45. This row has empty text in all six columns. Its ID is still in the list,
            // so GetRow returns a Row and logs nothing, unlike a lookup of an ID that was never
            // added.
            AddRow("_MEGAold", "", "", "", "", "", "");
            AddRow("ch02talkOthers", "What a day... I should talk to the others.", "Quelle journée... Je devrais parler aux autres.", "Che giornata... Dovrei parlare con gli altri.", "¡Qué día...! Debería hablar con los demás.", "Co za dzień... Powinienem pogadać\u00A0z innymi.", "Que dia... Devia falar com os outros.");
            AddRow("dontTouchThat", "I better not touch that.", "Je ferais mieux de ne pas y toucher.", "Farei meglio a non toccarlo.", "Será mejor que no lo toque.", "Lepiej, żebym tego nie dotykał.", "É melhor eu não tocar nisso");
            // The [X] token appears literally at the start of every column. As with the other
            // bracketed tokens, this table performs no substitution.
            AddRow("savedMeTime", "[X] gave me some time before Xana comes back.", "[X] m'a donner un peu de temps avant que Xana ne revienne.", "[X] mi ha dato un pò di tempo prima che Xana torni indietro.", "[X] me ha dado algo de tiempo antes de que vuelva XANA", "[X] dał mi trochę czasu, zanim Xana wróci.", "[X] deu-me algum tempo antes que a XANA volte");
            AddRow("crisisLockdown", "I shouldn't go too far from the lab.", "Je ne devrais pas aller trop loin du laboratoire.", "Non dovrei allontanarmi troppo dal laboratorio.", "No debería alejarme demasiado del laboratorio.", "Nie powinienem za bardzo oddalać się od laboratorium.", "Eu não devia ir para muito longe do laboratório.");
            // This entry and the next share the same en text but differ in the other columns.
            // Because they are separate IDs, changing one translation does not affect the other.
            AddRow("isDoorLocked", "It's locked.", "C'est fermé.", "È chiuso.", "Está cerrado.", "Są zamknięte.", "Está trancado.");
            AddRow("mecanismLocked", "It's locked.", "C'est bloqué.", "È bloccato.", "Está bloqueado.", "Jest zablokowany.", "Está bloqueado.");
            AddRow("iCannotUseThatNow", "I can't use that right now.", "Je ne peux pas utiliser ça pour l'instant.", "Non posso usarlo ora.", "No puedo usar eso ahora", "Nie mogę tego teraz użyć.", "Eu não posso usar isso agora");
            AddRow("ch01_cantLeaveWithoutCd", "I can't leave without the CD.", "Je ne peux pas m'en aller sans le CD.", "Non posso andarmene senza il CD.", "No me puedo ir sin el CD.", "Nie mogę pójść sobie bez tej płyty CD.", "Eu não posso sair sem o CD.");
            // Index 54. Apostrophes inside the fr and it texts need no escaping because the
            // strings use double quotes.
            AddRow("cantEnterScanner", "I can't enter... My place is at the interface.", "Je ne peux pas y entrer. Ma place est aux commandes de l'interface.", "Non posso entrare... Il mio posto è all'interfaccia.", "No puedo entrar... Mi lugar está en la interfaz.", "Nie mogę wejść... Moje miejsce jest przy interfejsie.", "Eu não posso entrar... O meu lugar é no interface.");
            AddRow("thisCanWaitHaveFactory", "This can wait. I have to go to the factory.", "Ça peux attendre, je dois me rendre à l'usine", "Questo può aspettare, devo andare alla fabbrica.", "Esto puede esperar, tengo que ir a la fábrica.", "To może poczekać, muszę teraz iść do fabryki.", "Isso pode esperar, preciso de ir à fábrica.");
            AddRow("itsTooLateWait", "It's too late, I should wait until tomorrow.", "C'est trop tard, je ferais mieux d'attendre demain.", "È troppo tardi, dovrei aspettare fino a domani.", "Es demasiado tarde. Debería esperar a mañana.", "Jest już za późno, powinienem zaczekać do jutra.", "É muito tarde, eu devia esperar até amanhã.");
            AddRow("needsToBeInTower", "She probably needs to be in a tower.", "Elle a probablement besoin d'être dans une tour.", "È probabile che lei abbia bisogno di essere in una torre.", "Probablemente necesite estar en una torre.", "Pewnie jest w wieży.", "Ela provavelmente precisa de estar numa torre.");
            AddRow("weCanTalkLater", "We can probably talk later.", "On pourra probablement se parler plus tard.", "Probabilmente potremo parlare più tardi.", "Seguro que podemos hablar luego.", "Pewnie możemy porozmawiać później.", "Provavelmente podemos conversar mais tarde.");
            AddRow("weareTrapped", "We're trapped...", "On est coinçés...", "Siamo in trappola...", "Estamos atrapados...", "Jesteśmy uwięzieni...", "Estamos presos...");
            AddRow("playerImTrapped", "Oh no, I'm trapped!", "Oh non, je suis fichu!", "Oh no, sono in trappola!", "Oh no, ¡estoy atrapado!", "O nie, jestem uwięziony!", "Ah não, estou preso!");
            AddRow("needGoToFactory", "We need to get to the factory.", "Il faut qu'on se rende à l'usine.", "Dobbiamo raggiungere la fabbrica.", "Necesitamos ir a la fábrica", "Musimy iść do fabryki.", "Precisamos de ir à fábrica");
            AddRow("towerNotFarAelita", "Aelita felt the pulses of the activated tower. I need to go over this with her...\nI'll send Yumi and Ulrich to escort her there.", "Aelita a senti les pulsations de la tour activée. Je dois revoir ça avec elle...\nJe vais envoyer Yumi et Ulrich pour l'escorter là-bas.", "Aelita ha avvertito le pulsazioni della torre attiva. Devo rivederle con lei...\nInvierò Yumi e Ulrich per accompagnarla fin lì.", "Aelita ha sentido las pulsaciones de la torre activada. Necesito repasarlas con ella...\nEnviaré a Yumi y Ulrich para escoltarla hasta allí.", "Aelita wyczuła pulsacje aktywowanej wieży. Musimy to sprawdzić...\nWyślę\u00A0Yumi i Ulricha, żeby ją\u00A0do niej eskortowali.", "A Aelita sentiu as pulsações da torre ativada. Preciso de ver isto com ela...\nVou enviar a Yumi e o Ulrich para a acompanharem até lá.");
            AddRow("sendToFixAelita", "I need to send that to Aelita so she can fix it.", "Je dois envoyer ça à Aelita pour qu'elle le corrige", "Ho bisogno di inviarlo affinché Aelita possa sistemarlo.", "Necesito mandarle esto a Aelita para que lo arregle", "Muszę wysłać to Aelicie, żeby mogła to naprawić", "Eu preciso de o enviar à Aelita para que ela o possa corrigir");
            AddRow("shouldTalkToPhilippeNow", "I should talk to Philippe now.", "Je devrais parler à Philippe maintenant", "Dovrei parlare con Philippe ora.", "Debería hablar con Philippe ahora", "Powinienem teraz porozmawiać z Philippe'm", "Eu devia falar com o Philippe agora.");
            AddRow("askLabDoorEnrique", "I need to ask Enrique Quispe for the door code.", "Il faudrait que je demande le code à Enrique Quispe", "Ho bisogno di chiedere il codice a Enrique Quispe.", "Necesito preguntarle el código a Enrique Quispe", "Muszę zapytać Enrique Quispe o kod", "Eu preciso de perguntar o código ao Enrique Quispe");
            AddRow("ch03_notGoingBackWithoutOthers", "I'm not going back without the others.", "Je ne vais pas rentrer sans les autres...", "Non tornerò indietro senza gli altri.", "No me voy a ir sin los demás...", "Nie wracam tam bez pozostałych.", "Eu não vou voltar sem os outros");
            // The [NAME] token is stored literally in every column, in a different position per
            // language. betterNotDisturbX further down uses the same token.
            AddRow("iShouldntVirtNAME", "I shouldn't virtualize [NAME].", "Je ferais mieux de ne pas virtualiser [NAME].", "Non dovrei virtualizzare [NAME].", "No debería virtualizar a [NAME]", "Nie powinienem wirtualizować\u00A0[NAME].", "Eu não devia virtualizar o/a [NAME].");
            AddRow("finishWorkOnLaptop", "I need to finish my work on the laptop.", "Je dois finir mon travail sur mon ordi portable.", "Devo concludere il mio lavoro sul portatile.", "Tengo que acabar mi trabajo en el portátil", "Muszę skończyć moją pracę na laptopie.", "Preciso de acabar o meu trabalho no portátil.");
            AddRow("goTalkOddUlrichFirst", "I need to go to Odd and Ulrich's bedroom first.", "Je dois d'abord aller dans la chambre d'Odd et Ulrich.", "Dovrei fare prima un salto in camera di Odd e Ulrich.", "Necesito ir a la habitación de Odd y Ulrich antes", "Muszę najpierw pójść do pokoju Odd'a i Ulrich'a.", "Preciso de ir ao quarto do Odd e do Ulrich primeiro.");
            AddRow("gonnaBurnCDonPC", "I'm going to burn a CD on my PC.", "Je vais aller graver un cd sur mon PC.", "Credo che masterizzerò un CD sul mio PC.", "Voy a grabar un CD en mi PC", "Wypalę\u00A0tę płytę\u00A0CD na moim komputerze.", "Vou gravar um CD no meu computador.");
            AddRow("herbProgramBook", "I'll have to convince Herb to give me the programming book.", "Je vais devoir convaincre Hervé de me filer le bouquin de programmation.", "Devo convincere Herb a prestarmi il libro di programmazione.", "Tengo que convencer a Herb de que me dé el libro de programación.", "Będę musiał przekonać Herb'a, żeby dał mi książkę programistyczną", "Tenho de convencer o Herb a dar-me o livro de programação.");
            AddRow("needToLocateAelitaFirst", "I need to locate Aelita first.", "Je dois d'abord localiser Aelita.", "Devo ottenere immediatamente la posizione di Aelita.", "Primero tengo que localizar a Aelita.", "Muszę najpierw zlokalizować Aelitę.", "Tenho de localizar a Aelita primeiro.");
            // Index 73. Prefixes such as ch00_ are simply part of the ID string. GetRow does not
            // strip or interpret them, so a lookup has to pass the full ID.
            AddRow("ch00_ohNoAttackStillOngoing", "Oh no, the attack is still ongoing!", "Oh non, l'attaque est toujours en cours !", "Oh no, l'attacco non si è interrotto!", "¡Oh, no! ¡El ataque aún no ha acabado!", "O nie, atak dalej trwa!", "Oh não, o ataque ainda está a decorrer!");
            AddRow("ch00_whyNoRttp", "Why hasn't the return to the past been launched yet?", "Pourquoi le retour dans le passé n'a toujours pas été lancé ?", "Perché non è stato ancora lanciato il ritorno al passato?", "¿Por qué no se ha ejecutado todavía la Vuelta al Pasado?", "Dlaczego nie uruchomił się\u00A0jeszcze powrót do przeszłości?", "Porque é que o regresso ao passado ainda não foi lançado?");
            AddRow("iCanLaunchPrgNow", "I can launch the program now", "Maintenant je peux lancer le programme", "Adesso posso lanciare il programma", "Ya puedo lanzar el programa.", "Teraz mogę\u00A0uruchomić\u00A0program", "Já posso lançar o programa");
            AddRow("noAnswer", "No answer...", "Pas de réponse...", "Nessuna risposta...", "Sin respuesta...", "Brak odpowiedzi...", "Sem resposta...");
            AddRow("theMonsterDisappeared", "The monster has disappeared...", "Le monstre a disparu...", "Il mostro è scomparso...", "El monstruo ha desaparecido...", "Potwór zniknął...", "O monstro desapareceu...");
            AddRow("nothingToRecord", "I have nothing to record.", "Je n'ai rien à enregistrer...", "Non c'è nulla che io possa registrare.", "No tengo nada que grabar", "Nie mam nic do nagrania.", "Não tenho nada para gravar.");
            AddRow("notInstalledYet", "It is not installed at the moment.", "Ce n'est pas installé pour le moment.", "Non è installato al momento.", "No está instalado por el momento", "Teraz nie jest to zainstalowane", "Não está instalado de momento.");
            AddRow("looksBadlyDamaged", "It looks badly damaged.", "C'est sérieusement endommagé.", "Sembra gravemente danneggiato", "Parece muy dañado", "Wygląda na mocno zniszczone", "Parece bastante danificado");
            // Index 81. This entry and the next two complete the suffixed nuclearEnergyLeft
            // family, with indices 81 to 83. They were added after the base and _plenty entries at
            // 14 and 15, which lookup by ID makes irrelevant.
            AddRow("nuclearEnergyLeft_some", "There's still some energy left in the nuclear battery", "Il y a encore pas mal d'énergie dans la pile nucléaire", "È rimasta ancora un po' di energia nella batteria nucleare.", "Aún hay bastante energía en la batería nuclear", "Zostało jeszcze sporo energii w baterii atomowej.", "Há alguma energia restante na bateria nuclear");
            AddRow("nuclearEnergyLeft_notALot", "There's not a lot of energy left in the nuclear battery", "Il ne reste pas beaucoup d'énergie dans la pile nucléaire", "Non è rimasta tantissima energia nella batteria nucleare.", "No hay demasiada energía en la batería nuclear", "Zostało już niewiele energii w baterii atomowej.", "Não há muita energia restante na bateria nuclear");
            AddRow("nuclearEnergyLeft_almostNot", "There's almost no energy left in the nuclear battery", "Il n'y a presque plus d'énergie dans la batterie nucléaire.", "Non c'è quasi più energia nella batteria nucleare.", "Casi no hay energía en la batería nuclear", "Bateria atomowa jest na skraju rozładowania.", "Não há quase energia nenhuma restante na bateria nuclear");
            // The es column writes the name in a different form from the other columns; each
            // column's text is returned exactly as stored.
            AddRow("couldBeXana", "That could be Xana...", "Ça pourrait être Xana.", "Potrebbe essere Xana...", "Podría ser X.A.N.A.", "To może być Xana...", "Isso poderia ser a Xana...");
            AddRow("placeOccupied", "It's occupied", "C'est occupé.", "È occupato", "Está ocupado.", "Zajęte", "Está ocupado");
            AddRow("rememberStraightDirection", "I should search in that direction...", "Je devrais chercher dans cette direction...", "Dovrei cercare in quella direzione...", "Debería buscar en esa dirección...", "Powinienem iść\u00A0szukać\u00A0w tę\u00A0stronę...", "Devia procurar nessa direção...");
            // The ID contains no bracketed token, so its texts are complete sentences with nothing
            // to substitute.
            AddRow("indispoOutsideStoryTemp", "Not yet available in this game mode", "Indisponible dans ce mode de jeu pour l'instant", "Non disponibile in questa modalità di gioco", "Aún no disponible en este modo de juego", "Jeszcze niedostępne w tym trybie gry", "Ainda não disponível neste modo de jogo");
            AddRow("stayHereForSituation", "I should stay here to take care of the situation.", "Je devrais rester ici pour m'occuper de la situation.", "Dovrei rimanere qui mentre mi occupo della situazione.", "Debería quedarme aquí para encargarme de la situación.", "Powinienem tutaj zostać i zająć się\u00A0tą sytuacją.", "Eu devia ficar aqui para tomar conta da situação.");
            AddRow("noMuchToAskInElevator", "There's not much to talk about while in the elevator.", "Je n'ai pas grand chose à demander tant qu'on est dans l'élévateur.", "Non c'è molto di cui parlare mentre siamo in ascensore.", "No hay mucho de lo que hablar en el ascensor.", "Nie mam o co pytać, kiedy jedziemy windą.", "Não há muita coisa pra perguntar enquanto estamos no elevador.");
            AddRow("ch04_gettingMoreResistant", "He's getting more resistant...", "Il devient plus résistant...", "Sta diventando resistente...", "Se está haciendo más resistente...", "Staje się\u00A0bardziej odporny...", "Ele está a ficar mais resistente...");
            AddRow("ch04_imLoosingControl", "I'm losing control...", "Je perds le contrôle...", "Sto perdendo il controllo...", "Estoy perdiendo el control...", "Tracę\u00A0kontrolę...", "Estou a perder o controlo...");
            AddRow("imDelusional", "I am totally delusional...", "Je délire totalement...", "Sto sicuramente delirando...", "Estoy delirando completamente...", "Totalnie mi odbija...", "Estou completamente delusional...");
            // Index 93. This row uses the [NAME] token, while the three fixed-person variants at
            // indices 19 to 21 spell out the person in their text.
            AddRow("betterNotDisturbX", "I'd better not disturb [NAME].", "Je ferais mieux de ne pas déranger [NAME].", "Farei meglio a non disturbare [NAME].", "Mejor no molestar a [NAME].", "Nie będę przeszkadzał [NAME].", "Não devia chatear [NAME].");
            AddRow("nothingHere", "There's nothing here.", "Il n'y a rien ici.", "Non c'è niente qui.", "Aquí no hay nada.", "Nic tu nie ma.", "Não há nada aqui.");
            // Every column holds the same three-dot text. It is still a normal row, and GetRow
            // returns it like any other.
            AddRow("gJeremieMutism", "...", "...", "...", "...", "...", "...");
            AddRow("teachersAreThere", "I can't go that way, the teachers are around...", "Je ne peux pas aller par là, les profs sont dans le coin...", "Non posso andare da quella parte, i professori sono nei dintorni...", "No puedo ir por aquí, los profesores están a la vuelta de la esquina...", "Nie mogę\u00A0tędy przejść, nauczyciele są\u00A0w pobliżu...", "Não posso ir por esse caminho, os professores estão por perto...");
            AddRow("makeHerGoAway", "I have to find a way to make her go away...", "Je dois trouver un moyen de la faire partir...", "Devo trovare un modo per farla andare via...", "Debo encontrar una forma de hacer que se vaya...", "Muszę\u00A0znaleźć jakiś sposób, żeby się\u00A0jej stąd pozbyć...", "Tenho de encontrar uma maneira de a fazer ir-se embora...");
            AddRow("whatsScanograph", "What's that? Some kind of futuristic sarcophagus?", "C'est quoi ça ? Un genre de sarcophage du futur ?", "Che cos'è quello? Una specie di sarcofago futuristico?", "¿Qué es eso? ¿Algún tipo de sarcófago futurista?", "Co to jest? Jakiś\u00A0futurystyczny sarkofag?", "O que é isso? Algum tipo de sarcófago futurístico?");
            AddRow("aelitaWillTakeCare", "Aelita will take care of that when she'll have time.", "Aelita s'en occupera lorsqu'elle en aura le temps.", "Se ne occuperà Aelita quando ne avrà il tempo.", "Aelita se encargará de eso cuando tenga tiempo.", "Aelita się tym zajmie, kiedy znajdzie chwilę\u00A0czasu.", "A Aelita vai tratar disso quando tiver tempo.");
            AddRow("betterNoGoOut", "Better not go out.", "Mieux vaut pas sortir.", "Sarà meglio non uscire.", "Será mejor no salir.", "Lepiej teraz nie wychodzić.", "É melhor não sair.");
            AddRow("noClassGoToLab", "No class this morning, I can go to the lab at the factory.", "Pas de cours ce matin, je peux me rendre au labo de l'usine.", "Stamattina non c'è lezione, posso andare alla fabbrica, in laboratorio.", "No tengo clase esta mañana, puedo ir al laboratorio de la fábrica.", "Dziś rano nie ma lekcji, mogę iść do laboratorium w fabryce.", "Sem aulas esta manhã, posso ir para o laboratório na fábrica.");
            // Index 102. The longest texts in the table are stored as single strings. Only an
            // explicit \n would split them into lines.
            AddRow("ch01ShouldTalkAelitaWithRemote", "Now that the remote control program is installed, I should be able to talk to Aelita.", "Maintenant que le programme de contrôle à distance est installé, je devrais pouvoir parler à Aelita.", "Ora che il programma di accesso remoto è installato, dovrei essere in grado di parlare con Aelita.", "Ahora que está instalado el programa de control remoto, debería poder hablar con Aelita.", "Teraz, po zainstalowaniu programu do zdalnego dostępu, powinienem móc komunikować\u00A0się z Aelitą.", "Agora que o programa de controlo remoto está instalado, devo conseguir falar com a Aelita.");
            AddRow("ch02DoubtKey", "I doubt the key is in the locker room.", "Je doute que la clef soit dans les vestiaires.", "Dubito che la chiave sia negli spogliatoi.", "Dudo que la llave esté en los vestuarios.", "Wątpię, żeby klucz znajdował się w szatni.", "Duvido que a chave esteja no balneário.");
            AddRow("ch02AelitaWaitForReinforcements", "Aelita has to wait for reinforcements.", "Aelita doit attendre pour des renforts.", "Aelita deve aspettare i rinforzi.", "Aelita tiene que esperar a los refuerzos.", "Aelita musi zaczekać na posiłki.", "A Aelita tem de esperar por reforços.");
            AddRow("ch02TalkToOddFirst", "I should ask Odd to go to the scanner room first.", "Je devrais d'abord demander à Odd d'aller en salle des scanners.", "Dovrei chiedere a Odd di andare nella stanza degli scanner prima.", "Debería pedirle a Odd que fuese a los escáneres primero.", "Powinienem najpierw poprosić\u00A0Odd'a, żeby poszedł do pokoju ze skanerami.", "Eu devia pedir ao Odd para ir primeiro à sala dos scanners.");
            AddRow("shouldntStopThat", "We must not stop this action.", "Il ne faut pas arrêter cette action.", "Non dobbiamo interrompere questa azione.", "No deberíamos parar esta acción.", "Nie możemy przestać tego robić.", "Não devemos parar esta ação.");
            AddRow("doesntNeedRevision", "This doesn't need revisions.", "Ca n'a pas besoin de révisions.", "Questo non ha bisogno di revisioni.", "Esto no necesita revisiones.", "Nie trzeba już tego poprawiać.", "Isto não precisa de revisões");
            AddRow("iDontThinkJimHideKeyHere", "I don't think Jim hid it here.", "Je pense pas que Jim ai caché la clef ici.", "Non credo che Jim l'abbia nascosta qui.", "No creo que Jim la haya escondido aquí.", "Nie sądzę, żeby Jim się\u00A0tutaj schował.", "Não acho que o Jim a tenha escondido aqui.");
            // Translations need not match the en text word for word; the it and es columns here
            // name the subject that en and pt only refer to.
            AddRow("noPulsationsFelt", "She doesn't seem to sense pulsations on this sector.", "Elle ne semble pas percevoir de pulsations sur ce territoire.", "Non sembra che Aelita avverta pulsazioni su questo settore.", "No parece que Aelita sienta pulsaciones en este sector.", "Chyba nie wyczuwa żadnych pulsacji w tym sektorze.", "Ela parece não sentir pulsações neste setor");
            AddRow("iFeelBetter", "I feel better.", "Je me sens mieux.", "Mi sento meglio.", "Me siento mejor.", "Czuje się\u00A0lepiej.", "Sinto-me melhor.");
            AddRow("itSeemsBroken", "It seems broken.", "Il semble cassé.", "Sembra rotto.", "Parece roto.", "Wydaje się\u00A0być zepsute.", "Parece estar partido.");
            AddRow("ch02StartStructure", "I can now start to structure the program", "Je peux maintenant commencer à structurer le programme", "Posso iniziare a strutturare il programma adesso.", "Ya puedo empezar a estructurar el programa.", "Mogę\u00A0teraz rozpocząć strukturyzowanie programu.", "Agora posso começar a estruturar o programa");
            // This entry has a two-line text with \n in each column, like the earlier late-night
            // entries.
            AddRow("workingTooLate", "Already that late?\nI better be cautious not to be found by Jim.", "Il est déjà si tard ?\nJe ferais mieux d'être prudent pour ne pas être trouvé par Jim.", "Già così tardi?\nFarei meglio a non farmi trovare da Jim.", "¿Ya es tan tarde?\nDebería tener cuidado de que Jim no me encontrase.", "Już tak późno?\nLepiej, żeby Jim mnie nie znalazł.", "Já é assim tão tarde?\nÉ melhor ter cuidado para não ser encontrado pelo Jim.");
            AddRow("illStudyHere", "No need to go somewhere else. I'll study my book on some bench.", "Pas besoin d'aller ailleurs. Je vais étudier mon livre sur un banc.", "Non c'è bisogno di andare altrove. Studierò il mio libro qui.", "No hay necesidad de ir a otro sitio. Estudiaré mi libro aquí.", "Nie muszę\u00A0teraz nigdzie iść. Poczytam swoją\u00A0książkę\u00A0na którejś z ławek.", "Não há necessidade de ir a outro sítio. Vou estudar o meu livro num banco qualquer.");
            AddRow("ch02_maybeStudy", "Maybe I could study it again... I've got time anyway. The others are busy...", "Je pourrais peut-être l'étudier à nouveau... J'ai le temps de toute façon. Les autres sont occupés...", "Forse potrei studiarlo da capo... C'è tempo, ad ogni modo. Gli altri sono impegnati...", "Puede deba estudiarlo otra vez... De todos modos tengo tiempo. Los otros están ocupados...", "Może powinienem przestudiować to\u00A0jeszcze raz... I tak mam wolny czas. Inni są zajęci...", "Talvez eu possa voltar a estudá-lo... De qualquer forma, tenho tempo. Os outros estão ocupados...");
            AddRow("ch02_studyComplete", "Well, a good thing done, that should help me for later.", "Bien, une bonne chose de faite, ça devrait m'aider pour plus tard.", "Bene, abbiamo fatto una cosa buona, mi sarà di aiuto in seguito.", "Bueno, hemos hecho algo bueno, eso debería ayudarme más tarde.", "To by było na tyle, powinno mi to pomóc w przyszłości.", "Bem, foi uma boa ação, pode ser que me ajude mais tarde.");
            AddRow("ch03_findInspiration", "I'm running out of inspiration for my programming... As I've been told. I can't work all the time.", "Je suis à court d'inspiration pour ma programmation... Comme on me l'a dit. Je ne peux pas travailler tout le temps.", "Sono quasi a corto di ispirazione per il mio programma... Come mi è stato detto. Non posso lavorare tutto il tempo.", "Me estoy quedando sin inspiración para mi programación... Como me han dicho, no puedo trabajar todo el tiempo.", "Brakuje mi inspiracji do programowania... tak jak mi mówili. Nie mogę pracować przez cały czas.", "Estou a ficar sem inspiração para a minha programação... Como já me disseram. Não posso trabalhar a toda a hora.");
            AddRow("iNeedToHealthScan", "I need to launch a health scan.", "Je dois lancer un scan de santé.", "Devo eseguire una scansione della salute.", "Necesito lanzar un escaner de salud.", "Muszę\u00A0uruchomić skaner stanu zdrowia.", "Preciso de fazer um scan de saúde.");
            // Index 119, the last entry, so rowIDs.Count and Rows.Count are both 120 once
            // construction finishes. A GetRow call for this ID walks all 120 IDs in Contains and
            // again in IndexOf.
            AddRow("ch03_goingLeftSide", "I shall go to the left side of the schoolyard", "Je vais aller du côté gauche de la cour d'école.", "Dovrei andare verso il lato sinistro del cortile.", "Debería ir a la parte izquierda del patio.", "Powinienem pójść na lewą stronę szkolnego boiska.", "Vou para o lado esquerdo do pátio da escola");
        }
    }
}
