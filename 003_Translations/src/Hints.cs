//DBinfo
// Field Str    fr  x Hint Text (French)
// Field Str	en  x Hint Text (English)
// Field Str	it  x Hint Text (Italian)
// Field Str	pl  x Hint Text (Polish)
// Field Str	es  x Hint Text (Castilian)
// Field Str	pt  x Hint Text (Portuguese)
using UnityEngine;
using System.Collections.Generic;
using System;
namespace Translations
{
    /// <summary>
    /// Holds one table of text rows, each an ID plus strings for six languages. The private
    /// constructor builds the table once and Instance shares it, and callers look a row up by its
    /// exact ID with GetRow. The ID list and the row list are parallel lists: the row for the ID at
    /// position i of rowIDs is Rows[i]. Every method here relies on that pairing.
    /// </summary>
    public sealed class Hints : DB
    {
        /// <summary>
        /// Rows in insertion order, where index i pairs with rowIDs[i]. The list is public and
        /// writable, so an outside Add, Insert or Remove on this list alone shifts the pairing.
        /// GetRow then returns a row other than the one asked for, or indexes past the end and the
        /// List indexer throws.
        /// </summary>
        public List<Row> Rows = new List<Row>();
        /// <summary>
        /// Backing list for rowIDs, with the IDs in the same order as Rows. Every GetRow call
        /// searches this list linearly, so lookup cost grows with the number of rows.
        /// </summary>
        public List<string> _rowIDs = new List<string>();

        /// <summary>
        /// Exists only to host the static instance field. The runtime runs a type's static field
        /// initializer once per application domain under its own type-initialization lock, so
        /// concurrent first calls to Instance still get a single Hints object.
        /// </summary>
        private class NestedDB
        {
            /// <summary>
            /// Created by the private constructor, which fills the table. readonly fixes the
            /// reference only; the lists inside the object can still be cleared, replaced or added
            /// to.
            /// </summary>
            internal static readonly Hints instance = new Hints();
        }
        /// <summary>
        /// Shared access point. The constructor is private, so this is the only way to reach a
        /// Hints object, and every caller gets the same one. A ClearRows or AddRow made through it
        /// is seen by all other callers.
        /// </summary>
        public static Hints Instance
        {
            get { return NestedDB.instance; }
        }

        /// <summary>
        /// The other methods reach the ID list through this property rather than the field.
        /// Whatever list the setter last stored is therefore the one that is searched, appended to
        /// and cleared.
        /// </summary>
        public List<string> rowIDs
        {
            get { return _rowIDs; }
            // Replacing the ID list leaves Rows untouched. The new list must hold the same number
            // of IDs, in the same order as Rows, or GetRow pairs IDs with the wrong rows or
            // indexes past the end of Rows.
            set { _rowIDs = value; }
        }

        /// <summary>
        /// Runs once, from the static initializer in NestedDB, and loads the table with one AddRow
        /// per entry. Call order fixes each row's index, with the first call at index 0. For
        /// example, "odd_2" comes after 5 jeremie, 5 aelita, 5 yumi, 4 ulrich and 2 earlier odd
        /// entries, so it lands at index 21.
        /// </summary>
        private Hints()
        {
            // The strings after the ID are positional and go in the order en, fr, it, es, pl, pt,
            // as named by AddRow's parameters. The field list at the top of the file gives the
            // languages in another order, so match the AddRow signature when adding or editing a
            // string.
            AddRow("jeremie_0", "Click on the portrait of com-card's window to select the LW and display their current location on the virtual map.", "Dans une com carte, clique sur le portrait d'un LyokoGuerrier pour le selectionner sur la carte virtuelle.", "Clicca sull'immagine di un Guerriero Lyoko su una tessera di com. per selezionarlo sulla mappa virtuale!", "En una tarjeta com, haz click en la imagen del Guerrero de Lyoko para seleccionarlo en el mapa virtual", "W karcie komunikatora, kliknij na wizerunku Wojownika Lyoko, aby wybrać go na mapie wirtualnej.", "Num comcard, clica na imagem do Guerreiro de Lyoko para selecioná-lo e mostrar a sua localização atual no mapa virtual.");
            AddRow("jeremie_1", "Any Lyoko Warrior greyed out on the transfer bar is indefinitely lost.", "Tout LyokoGuerrier affiché en gris lors d'un transfert est définitivement perdu.", "Ogni Guerriero Lyoko mostrato in grigio nella barra di trasferimento sarà perso definitivamente.", "Un Guerrero de Lyoko que esté en gris en la barra de transferencia está definitivamente perdido", "Szara karta Wojownika Lyoko na pasku transferu oznacza, że jest on bezpowrotnie stracony.", "Qualquer Guerreiro de Lyoko a cinzento na barra de transferência está definitivamente perdido.");
            AddRow("jeremie_2", "When someone has been saved from the frontier, you must do the devirtualization manually.", "Quand un LyokoGuerrier est sauvé de la frontière, il faut le dévirtualiser manuellement.", "Quando avrai raccolto abbastanza dati per salvare un Guerriero dalla frontiera, dovrai devirtualizzarlo manualmente.", "Cuando has recuperado a alguien de la frontera, debes desvirtualizarlo manualmente.", "Jeśli ktoś został uratowany z granicy, musi zostać dewirtualizowany ręcznie.", "quando alguém for salvo da fronteira, tens de desvirtualizá-lo(a) manualmente.");
            AddRow("jeremie_3", "-", "-", "-", "-", "-", "-");
            AddRow("jeremie_4", "-", "-", "-", "-", "-", "-");
            AddRow("aelita_0", "Inhibitors protect towers against certain actions. Use 'superscan.inhib' to check their status.", "Les inhibiteurs protègent les tours contre certaines actions. Utilisez 'superscan.inhib' pour observer leur statut.", "Gli inibitori delle torri proteggono contro alcune azioni. Puoi controllare il loro stato con 'superscan.inhib'!", "Los inhibidores protegen las torres contra algunas acciones. Escribe \"superscan.inhib\" para abrirlos.", "Inhibitory chronią wieże przed niektórymi akcjami. Użyj 'superscan.inhib', aby sprawdzić ich status.", "Os inibidores protegem as torres contra certas ações. Usa 'superscan.inhib' para verificar o seu estado.");
            AddRow("aelita_1", "The cryptosmasher can disable - among other things - the inhibitors of a tower or the databases of government sites on the web window.", "Le cryptosmasher peut désactiver - entre autres - les inhibiteurs d'une tour ou les bases de données des sites gouvernementaux sur la fenêtre web.", "Il cryptosmasher (crypto) permette di sbloccare - tra le altre cose - gli inibitori di una torre o il database dei siti governativi sulla finestra del web.", "El desencriptador (cryptosmasher) puede desactivar, entre otras cosas, los inhibidores de la torre o las bases de datos de las páginas del gobierno en la ventana de la web.", "Cryptosmasher pozwala ci odblokować - poza wieloma innymi rzeczami - inhibitory wież lub bazy danych rządowych stron w oknie przeglądarki.", "O cryptosmasher pode desativar - entre outras coisas - os inibidores de uma torre ou as bases de dados de sites governamentais na janela da web.");
            AddRow("aelita_2", "Towers 1 and 10 are way towers. They enable Lyoko Warriors to switch between sectors (except for carthage & replikas).", "Les tours 1 et 10 sont les tours de passage, elles permettent de changer de territoire (sauf pour carthage et les replikas).", "Le torri 1 e 10 di un settore sono le torri con ripetitore e permettono ai Guerrieri Lyoko di cambiare settore (fatta eccezione per il settore 5 & le Replike).", "Las torres 1 y 10 son torres de paso. Permiten a los Guerreros de Lyoko cambiar entre sectores (excepto en el Sector 5 y las Replikas)", "Wieże 1 i 10 są wieżami przejścia, pozwalają Wojownikom Lyoko na przechodzenie między sektorami (z wyjątkiem kartaginy i replik).", "As torres 1 e 10 são torres de passagem, elas permitem que os Guerreiros de Lyoko mudem de setor (com exceção do Setor 5 & replikas)");
            AddRow("aelita_3", "-", "-", "-", "-", "-", "-");
            AddRow("aelita_4", "-", "-", "-", "-", "-", "-");
            AddRow("yumi_0", "DNA alterations makes devirtualization lethal. However, DNA can still be repaired in towers.", "Les altérations ADN rendent les dévirtualisations mortelles. L'ADN peut cependant toujours être corrigé dans les tours.", "Attenzione! Tutte le alterazioni del DNA rendono le devirtualizzazioni mortali. Tuttavia, il DNA può essere riparato nelle torri!", "Las alteraciones de ADN hacen que la desvirtualización sea mortal. Sin embargo, puedes corregirlas en las torres.", "Zmiany w DNA sprawiają, że dewirtualizacja staje się\u00A0śmiertelna. DNA może zostać jednak naprawione z użyciem wież.", "Alterações de ADN fazem a desvirtualização mortal. No entanto, ainda podes reparar o ADN nas torres.");
            AddRow("yumi_1", "DNA Exchange delays DNA alterations and passes them on to a non-impaired Lyoko Warrior.", "L'échange ADN permet de retarder une alteration ADN ou de la transmettre sur un LyokoGuerrier en meilleure santé.", "Lo scambio di DNA ti permette di trasmettere la alterazioni del DNA ad un altro Guerriero non affetto da alcuna alterazione.", "Los intercambios de ADN permiten retrasar la alteración de ADN o transmitírsela a otro Guerrero de Lyoko sano.", "Wymiana DNA umożliwia opóźnienie zmian w DNA lub przeniesienie ich na zdrowszego Wojownika Lyoko.", "A troca de ADN permite atrasar alterações de ADN e passá-la para um Guerreiro de Lyoko não prejudicado.");
            AddRow("yumi_2", "Sacrificing a Lyoko Warrior with low HP might save the others!", "En combat, sacrifier un LyokoGuerrier avec très peu de PV peut sauver les autres.", "Durante una battaglia, sacrifica un Guerriero Lyoko con pochi PV per dare agli altri una possibilità di vittoria!", "¡Durante el combate, sacrificar un Guerrero de Lyoko con pocos PV puede salvar a otros!", "Podczas walki, poświęcenie Wojownika Lyoko, który ma mało HP może uratować\u00A0pozostałych!", "Durante a batalha, sacrificar um Guerreiro de Lyoko que está com os PV muito baixos pode salvar os outros!");
            AddRow("yumi_3", "-", "-", "-", "-", "-", "-");
            AddRow("yumi_4", "-", "-", "-", "-", "-", "-");
            AddRow("ulrich_0", "Activating a tower for your own uses will provoke XANA into counter-attacking!", "Si tu comptes utiliser une tour, prépare toi à des représailles de XANA!", "Se fai uso delle torri di Lyoko per i tuoi scopi, preparati al contrattacco di XANA!", "Si intentas utilizar una torre para tus propias intenciones, ¡prepárate para el contraataque de XANA!", "Jeśli próbujesz użyć wieży do własnych celów, przygotuj się\u00A0na odwet XANY!", "Se usares uma torre para os teus próprios interesses, prepara-te para o contra-ataque da XANA!");
            AddRow("ulrich_1", "The stamina bar actively depletes while a Lyoko Warrior moves and refills at a standstill. The Lyoko Warrior moves faster when he has stamina left.", "La barre d'endurance d'un LyokoGuerrier se décharge lorsqu'il se déplace. Elle remonte lorsqu'il ne bouge plus. Le LyokoGuerrer bouge plus rapidement lorsqu'il lui reste de l'endurance.", "La barra della stamina si esaurisce costantemente quando un Guerriero Lyoko si muove (ciò permette a loro di essere più rapidi) e si ricarica quando il Guerriero è fermo.", "La barra de cansancio está siempre activa y se desgasta cuando el Guerrero de Lyoko se mueve. Se recargará cuando este se pare.", "Pasek wytrzymałości zmniejsza się wraz z ruchem Wojownika Lyoko i odnawia się podczas bezruchu. Wojownik Lyoko porusza się\u00A0szybciej, kiedy pasek nie jest pusty.", "A barra da stamina vai se gastando enquando um Guerreiro de Lyoko se move, e regenera-se enquanto ele estiver parado. O Guerreiro de Lyoko move-se mais rápido quando tiver stamina de sobra.");
            AddRow("ulrich_2", "Depending on the difficulty level chosen, polymorphic clones can regenerate between 2 and 6 times during a battle.", "Selon le niveau de difficulté choisi, les clones polymorphes peuvent se regénérer entre 2 et 6 fois au cours d'un combat.", "A seconda del livello di difficoltà selezionato, i cloni poliforme si possono rigenerare tra le 2 e le 6 volte durante una battaglia.", "Dependiendo del nivel de dificultad elegido, los clones polimórficos pueden regenerarse entre 2 y 6 veces en una batalla.", "W zależności od wybranego poziomu trudności, polimorficzne klony mogą\u00A0regenerować\u00A0się od 2 do 6 razy w trakcie walki..", "Dependendo do nível de dificuldade escolhido, os clones polimórficos podem regenerar-se entre 2 a 6 vezes durante uma batalha.");
            // This is the last ulrich entry. The number after the underscore is just part of the
            // ID string; nothing parses, counts or ranges over it. An ID that is not added here,
            // such as "ulrich_4", makes GetRow log an error and return null.
            AddRow("ulrich_3", "-", "-", "-", "-", "-", "-");
            AddRow("odd_0", "A reboot cannot save a LyokoWarrior from definitive xanafication.", "Un reboot ne peut pas sauver d'une xanatification définitive.", "Un riavvio (reboot) non potrà salvare un Guerriero Lyoko dalla xanificazione definitiva...", "Un reinicio no puede salvar a un Guerrero de Lyoko de la xanificación definitiva.", "Restart nie uchroni Wojownika Lyoko przed ostateczną\u00A0xanafikacją.", "Uma reinicialização não pode salvar um Guerreiro de Lyoko da xanificação definitiva.");
            AddRow("odd_1", "Aelita can recover data faster than anyone else.", "Aelita peut récupérer des données plus rapidement que les autres LyokoGuerriers.", "Aelita è la più veloce rispetto agli altri Guerrieri Lyoko nel recuperare i dati.", "Todos los Guerreros de Lyoko pueden recuperar datos en una torre, pero Aelita es la más rápida.", "Wszyscy Wojownicy Lyoko mogą odzyskiwać dane z wież, jednak Aelita robi to najszybciej.", "Qualquer Guerreiro de Lyoko pode recuperar dados numa torre, no entanto a Aelita faz isso muito mais depressa.");
            AddRow("odd_2", "Sending less LyokoWarriors to the same place ensures that Xana doesn't get too excited by sending its whole army!", "Envoyer moins de LyokoGuerriers au même endroit, c'est s'assurer que Xana ne s'excite pas trop en envoyant toute son armée !", "Inviare meno Guerrieri Lyoko nello stesso posto assicura che Xana non sfoderi contro di loro tutto il suo arsenale!", "Enviar menos Guerreros de Lyoko al mismo lugar asegura que X.A.N.A. no se anime demasiado ¡y mande a todo su ejército!", "Wysłanie mniejszej liczby Wojowników Lyoko w te samo miejsce, sprawi, że Xana nie będzie od razu wysyłał całej swojej armii potworów!", "Enviar menos Guerreiros de Lyoko para o mesmo lugar garante que a XANA não se entusiasme muito e envie todo o seu exército!");
            AddRow("odd_3", "Each LyokoWarrior has a favourite sector, which gives him/her a battle bonus.", "Chaque LyokoGuerrier à un territoire préféré qui lui confère un bonus de combat.", "Ogni Guerriero Lyoko ha un settore preferito che gli attribuisce dei vantaggi in battaglia!", "Cada Guerrero de Lyoko tiene un sector favorito que le da un bonus en el combate.", "Każdy z Wojowników Lyoko ma swój ulubiony sektor, który daje im bonus w trakcie walki.", "Cada Guerreiro de Lyoko tem seu setor favorito, o que lhe garante um bônus de batalha.");
            AddRow("odd_4", "During a battle against similar monsters, use the 'combo' action to perform a devastating attack!", "Durant un combat contre des monstres identiques, utilise l'action 'combo' pour faire une attaque devastatrice!", "In battaglia, contro mostri simili, usa l'azione 'combo' per mettere in atto un attacco devastante!", "Durante una batalla contra monstruos similares, ¡usa la acción \"combo\" para lanzar un ataque devastador!", "W trakcie walki przeciwko podobnym potworom, użyj akcji 'combo' aby wykonać potężny atak!", "Durante uma batalha contra monstros parecidos, usa a ação 'combo' para realizar um ataque devastador!");
            AddRow("william_0", "Any temporarily xanafied Lyoko Warrior will be permanently xanafied if he/she falls into the void, gets caught in a RTTP, or if the core gets destroyed.", "Tout LyokoGuerrier xanatifié le devient définitivement si il tombe dans la mer numérique, est pris dans un FENLEREN, ou si le coeur de Lyoko est détruit.", "Qualsiasi Guerriero Lyoko xanificato temporaneamente passerà dalla parte di XANA se cadrà nel mare digitale, verrà lanciato un RTTP, o se il nucleo di Lyoko verrà distrutto...", "Cualquier Xanificación de un Guerrero de Lyoko se hará definitiva si el Guerrero de Lyoko cae al mar digital, es alcanzado por una vuelta al pasado o el núcleo es destruido.", "Każda tymczasowa xanafikacja Wojownika Lyoko staje się\u00A0permanentna, jeśli Wojownik ten wpadnie w przepaść, zostanie złapany w RTTP lub zostanie zniszczony rdzeń Lyoko.", "Qualquer guerreiro de Lyoko temporáriamente xanificado ficará definitivamente xanificado se ele cair no vazio, se for apanhado num RTTP, ou se o núcleo for destruído.");
            AddRow("william_1", "A reboot will make all Lyoko Warriors unconscious and will drain all AP. But also negates any temporary xanafications.", "Un reboot rendra inconscient les LyokoGuerriers sur Lyoko et enlèvera leurs PA, mais délivrera aussi d'une xanatification temporaire.", "Un riavvio (reboot) renderà il Guerriero Lyoko incosciente e rimuoverà i suoi Punti Azione, ma eliminerà anche ogni xanificazione temporanea!", "Un reinicio hará que todos los Guerreros de Lyoko queden inconscientes y eliminará sus PA, pero eliminará la Xanificación temporal.", "Restart sprawi, że wszyscy Wojownicy Lyoko będą nieprzytomni i usunie ich PA, ale usunie każdą tymczasową xanafikację.", "Uma reinicialização colocará todos os Guerreiros de Lyoko inconscientes e estes perderão AP, mas qualquer xanaficação temporária será removida.");
            AddRow("william_2", "XANA’s tower and the Scyphozoa can generate a no-virt zone. This causes any virtualization within it to be inaccurate.", "Les tours de Xana et la méduse génèrent une no-virt zone, rendant imprécises les virtualisations faites dans leur portée.", "La torre di XANA e lo Scyphozoa generano zone no-virt. A causa di ciò una virtualizzazione effettuata in questo raggio causerà un errore e sarà inaccurata.", "Las torres de XANA y la Scyphozoa generan una zona NoVirt, desajustando cualquier virtualización en ese rango.", "Wieże Xany i Scyfozoa tworzą wokół siebie strefę No-Virt. Powoduje ona, że każda wirtualizacja w jej obrębie, jest niedokładna.", "As Torres da XANA e o Scyphozoa irão gerar uma zona de não-virt. Isto fará com que qualquer virtualização no alcance delas se torne imprecisa.");
            AddRow("taldalor_0", "You can directly transfer energy to any superscanned tower with 'transm.to.tsuperscan'.", "Selectionne la tour superscannée pour les transferts d'énergie avec 'transm.to.tsuperscan'.", "Puoi trasferire energia direttamente a una torre, individuata con il superscanner, digitando 'transm.to.tsuperscan'.", "Para enviar energía a la torre mostrada en el superescáner, selecciónala escribiendo \"transm.to.tsuperscan\" en la terminal.", "Wybierz przeskanowaną wieżę do transferu energii za pomocą 'transm.to.tsuperscan'.", "Seleciona a torre superscaneada para realizar uma transferência de energia com 'transm.to.tsuperscan'.");
            AddRow("taldalor_1", "Only Aelita can decipher my diary in a way tower.", "Seule Aelita peut décrypter mon journal dans une tour de passage", "Solo Aelita può decifrare il mio diario in una torre con ripetitore.", "Sólo Aelita puede descifrar mi diario en una torre de paso", "Jedynie Aelita może odszyfrować mój dziennik w wieży przejścia", "Só Aelita pode descodificar o meu diário numa torre de passagem");
            AddRow("taldalor_2", "My diary's greatest secrets can be discovered by playing story mode.", "Les secrets de mon journal sont déblocables via le mode histoire", "I segreti del mio diario possono essere scoperti nella Modalità Storia.", "Los secretos de mi diario pueden ser descubiertos en el modo historia", "Tajemnice mojego dziennika mogą zostać odkryte w trybie opowieści", "Os segredos do meu diário podem ser descobertos no modo história");
            AddRow("taldalor_3", "If Aelita falls into the digital sea, I might be able to save her.", "Si Aelita tombe dans la mer numérique, il est possible que je puisse la sauver malgré tout.", "Se Aelita dovesse cadere nel mare digitale, potrei essere in grado di salvarla.", "Si Aelita cae al Mar Digital, puedo salvarla.", "Jeśli Aelita wpadnie do cyfrowego morza, mogę być w stanie ją uratować.", "Se a Aelita cair no Mar Diginal, eu posso salvá-la.");
            AddRow("kiwi_0", "Wif wif!", "Waf waf !", "Woof woof!", "¡Guau guau!", "Hau hau!", "Woof woof!");
            AddRow("kiwi_1", "Wif wif!", "Wouf wouf !", "Woof woof!", "¡Guau guau!", "Hau hau!", "Woof woof!");
            AddRow("kiwi_2", "Wif wif!", "Wouf wouf !", "Woof woof!", "¡Guau guau!", "Hau hau!", "Woof woof!");
            AddRow("rosa_0", "Simple cooking is the most complicated thing to do.", "La cuisine simple, c’est ce qu’il y a de plus compliqué.", "La cucina basilare è la cosa più difficile in assoluto.", "La cocina sencilla es lo más complicado que puedes hacer.", "Stworzenie prostego przepisu jest najbardziej skomplikowane.", "A culinária simples é a coisa mais complicada a fazer.");
            AddRow("rosa_1", "There is nothing dangerous about frozen food, but when you freeze awful stuff, you unfreeze awful stuff...", "Le surgelé n'a rien de dangereux mais quand on congèle des trucs pas bons, on décongèle des trucs pas bons...", "Il cibo surgelato non è pericoloso, ma quando congeli cibo orribile, scongelerai cibo orribile.", "No hay nada peligroso sobre la comida congelada, pero cuando congelas cosas horribles, descongelas cosas horribles.", "Nie ma nic złego w mrożeniu jedzenia, ale jeżeli zamrozisz coś\u00A0paskudnego, to będzie tak samo paskudne po odmrożeniu..", "Não há nada de perigoso nos alimentos congelados, mas quando se congela coisas horríveis, descongela-se coisas horríveis...");
            AddRow("rosa_2", "Who has never practiced the art of making jam with friends in their kitchen does not know what happiness means.", "Qui n’a jamais pratiqué l’art de faire de la confiture avec des amis dans sa cuisine ignore ce que le bonheur signifie.", "Coloro che non hanno mai praticato l'arte di fare la marmellata con gli amici nella loro cucina non hanno mai conosciuto il significato della felicità.", "Quien no haya practicado nunca el arte de hacer gelatina con amigos en su cocina no sabe lo que es la felicidad.", "Kto nigdy nie smażył powideł ze znajomymi we własnej kuchni, ten nie wie co to prawdziwe szczęście.", "Quem nunca praticou a arte de fazer compota com amigos na sua cozinha não sabe o que significa felicidade.");
            AddRow("jim_0", "Sport measures human value in millimeters and hundredths of a second.", "Le sport mesure la valeur humaine en millimètres et en centièmes de seconde.", "Lo sport misura il valore umano in millimetri e centesimi di secondo.", "El deporte mide el valor humano en milímetros y centésimas de segundo.", "Sport mierzy ludzką wartość\u00A0w milimetrach i setnych częściach sekundy.", "O desporto mede o valor humano em milímetros e centésimos de segundo.");
            AddRow("jim_1", "Soccer is a simple sport, made complicated by people who know nothing about it.", "Le football est un sport simple, rendu compliqué par les gens qui n'y connaissent rien.", "Il calcio è uno sport semplice, reso complicato da gente che non sa nulla al riguardo.", "El fútbol es un deporte simple, convertido en complicado por gente que no entiende nada de él.", "Piłka nożna to bardzo prosty sport, który niepotrzebnie skomplikowali ludzie, którzy się na nim kompletnie nie znają.", "O futebol é um desporto simples, tornado complicado por pessoas que nada sabem sobre ele.");
            AddRow("jim_2", "I invented ice hockey in my basement when I was a political prisoner in Siberia.", "J'ai inventé le hockey sur glace dans ma cave lorsque j'étais prisonnier politique en Sibérie.", "Ho inventato l'hockey sul ghiaccio nella mia cantina mentre ero un prigioniero politico in Siberia.", "Yo inventé el hockey sobre hielo en mi sótano cuando fui un prisionero político en Siberia.", "Wymyśliłem hokeja w zamarzniętej piwnicy, kiedy byłem więźniem politycznym na Syberii.", "Inventei o hóquei no gelo na minha cave quando era prisioneiro político na Sibéria.");
            AddRow("delmas_0", "Education is not limited to the school. All our lives, our environment is our education, and an educator both severe and dangerous.", "L'enseignement ne se limite pas à l'école. Toute la vie, notre milieu est notre éducation, et un éducateur à la fois sévère et dangereux.", "L'istruzione non si limita alla scuola. Nel corso delle nostre vite, il nostro ambiente rappresenta la nostra formazione, un educatore tanto severo quanto pericoloso.  ", "La educación no se limita al colegio. Toda la vida, nuestro entorno es nuestra educación, y es un educador a la vez severo y peligroso.", "Edukacja to nie tylko szkoła. Całe nasze życie, nasze środowisko to nasza edukacja, nauczyciel jednocześnie srogi i niebezpieczny.", "A educação não se limita à escola. Toda a nossa vida, o nosso ambiente é a nossa educação, e um educador severo e perigoso.");
            AddRow("delmas_1", "He who opens a school door, closes a prison.", "Celui qui ouvre la porte d'une école, ferme la porte d'une prison.", "Colui che apre la porta di una scuola, chiude una prigione.", "Quien abre la puerta de una escuela cierra la de una prisión.", "Ucz się ucz, bo nauka to potęgi klucz!", "Aquele que abre uma porta da escola, fecha uma prisão.");
            AddRow("delmas_2", "The role of the school is to teach children about the world, not to teach them the art of living.", "Le rôle de l'école est d'apprendre aux enfants ce qu'est le monde, et non pas de leur inculquer l'art de vivre.", "Il ruolo della scuola è quello di insegnare ai ragazzi ciò che c'è nel mondo, e non di insegnare loro l'arte del vivere.", "El papel del colegio es enseñar a los niños cómo funciona el mundo, no enseñarles el arte de vivir.", "Rolą szkoły jest uczyć dzieci świata, a nie sztuki życia.", "O papel da escola é ensinar as crianças sobre o mundo, não ensinar-lhes a arte de viver.");
            AddRow("xana_0", "All the virtual worlds belongs to me.", "Tous les mondes virtuels m'appartiennent.", "", "", "", "");
            AddRow("xana_1", "Kneel to me. Or pay the price for your insubordination", "Soumettez vous. Ou payez le prix de votre insubordination", "", "", "", "");
            AddRow("xana_2", "You're just data.", "Vous n'êtes que des données.", "", "", "", "");
        }
        /// <summary>
        /// Empties both lists together, so they stay paired at zero length. The constructor never
        /// runs again, so afterwards the table holds only rows added later through AddRow. Until
        /// then GetRow logs an error and returns null for every ID, including all of those loaded
        /// at startup.
        /// </summary>
        public void ClearRows()
        {
            // Goes through the property, so this clears whatever list the setter last stored. That
            // list must be the same list GetRow searches for the two lists to stay in step.
            rowIDs.Clear();
            Rows.Clear();
        }

        /// <summary>
        /// Appends the ID and its Row at the same position in both lists, which is what keeps the
        /// index pairing that GetRow relies on. No check is made for an ID already present. A
        /// second row with an existing ID is stored, but IndexOf returns the first match, so GetRow
        /// returns the earlier row and the later one cannot be reached by ID.
        /// </summary>
        public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            rowIDs.Add(ID);
            // The Row is built with the arguments in the same order AddRow receives them, so each
            // language string's position passes straight through.
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }

        /// <summary>
        /// Returns the Row whose ID equals in_RowString, or null after logging an error when no ID
        /// matches. Matching uses List's default string equality, which is ordinal and
        /// case-sensitive, so "Odd_2" does not find "odd_2". Callers must handle a null result.
        /// </summary>
        public Row GetRow(string in_RowString)
        {
            Row r = null;
            // Contains and then IndexOf each scan the ID list from the start, so a hit costs two
            // linear passes. A null argument matches nothing unless a null ID was added, so it
            // normally takes this branch and logs rather than throwing.
            if(!rowIDs.Contains(in_RowString))
            {
                // Debug.LogError writes to the Unity console and does not throw, so execution
                // continues to the return of null below. The message puts the requested ID in
                // quotes; a null ID prints as empty quotes because string concatenation treats
                // null as empty.
                Debug.LogError("\"" + in_RowString + "\" is not a member of the \"Hints\" IDs enumeration.");
                return r;
            }
            // IndexOf gives the first position holding the ID, and the same position in Rows holds
            // its row. For example, "odd_2" is at index 21 of rowIDs, so Rows[21] is returned.
            // This holds only while both lists were filled in the same order.
            r = Rows[rowIDs.IndexOf(in_RowString)];
            return r;
        }
    }
}
