/*
 * Holds a fixed table of localized dialogue lines, each keyed by a string ID and carrying English,
 * French, Italian, Spanish, Polish and Portuguese text. A single instance is created through a
 * nested holder class and exposed by Instance, and its constructor fills the table with one AddRow
 * call per entry. Two parallel lists are kept in step: rowIDs holds the keys and Rows holds the
 * matching Row objects at the same index. GetRow finds a key's position in rowIDs and returns the
 * Row at that position, logging an error and returning null for unknown keys.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Translations
{
/// <summary>
/// Sealed, with a constructor that takes no access modifier and is therefore private, so the only
/// instance is the one the nested NestedDB class builds.
/// </summary>
public sealed class Common : DB
	{
		/// <summary>
		/// Every caller gets the same object. Touching this property is what causes NestedDB's
		/// static field to be initialized, and so what causes the constructor to run and fill the
		/// table.
		/// </summary>
		public static Common Instance {
			get {
				return NestedDB.instance;
			}
		}
		
	/// <summary>
	/// Row objects in insertion order. Index i here belongs to the ID at index i in rowIDs, and
	/// GetRow depends on that pairing.
	/// </summary>
	public List<Row> Rows = new List<Row>();
	
	
	/// <summary>
	/// Public backing list for rowIDs. Code that edits it directly instead of going through AddRow
	/// or ClearRows must change Rows the same way, or later lookups return the wrong Row.
	/// </summary>
	public List<string> _rowIDs = new List<string>();

	/// <summary>
	/// Assigning a new list replaces only the keys and leaves Rows untouched. The assigned list
	/// must therefore line up with Rows index-for-index, and it must not be null, since AddRow,
	/// ClearRows and GetRow all call members on it.
	/// </summary>
	public List<string> rowIDs {
		get {
			return _rowIDs;
		}
		set {
			_rowIDs = value;
		}
	}

		/// <summary>
		/// Runs once, when the singleton is first created, and adds every entry in a fixed order.
		/// That order sets each entry's index, so "ulrich_heyJ" sits at index 0 and "odd_coming" at
		/// index 2. Tokens such as [PlayerName] and [X] are stored verbatim here. Nothing in this
		/// class replaces them.
		/// </summary>
		Common ()
		{
			// Argument order after the ID is en, fr, it, es, pl, pt, matching the AddRow
			// parameters, so a string in the wrong position ends up under the wrong language.
			AddRow("ulrich_heyJ","Hey [PlayerName]!","Eh [PlayerName] !","Hey [PlayerName]!","¡Hey [PlayerName]!","Hej [PlayerName]!","Ei [PlayerName]!");
			AddRow("odd_yeahquestion","Yes?","Ouais ?","Sì?","¿Sí?","Tak?","Sim?");
			AddRow("odd_coming","I'm coming.","J'arrive.","Sto arrivando.","Voy para allá.","Już\u00A0biegnę.","Estou a ir.");
			AddRow("fqHowAre_question_jeremie","How are you ?","Comment vas-tu ?","Come stai?","¿Cómo estás?","Jak tam u ciebie?","Como estás?");
			AddRow("fqHowAre_aelita_001","Fine.. thank you!","Bien... merci !","Bene... Grazie!","Bien... ¡Gracias!","W porządku... dziękuje!","Bem... obrigada!");
			AddRow("fqWhatShould_question_jeremie","What should I do ?","Qu'est ce que je devrais faire ?","Cosa dovrei fare?","¿Qué debería hacer?","Co powinienem zrobić?","O que devo fazer?");
			AddRow("fqWhatShould_aelita_001","Hm you should sleep.\nSleep when you can.","Hmm, tu devrais dormir ...\nDors dès que tu le peux.","Ecco, dovresti dormire.\nDormi quando puoi.","Hmmm... Deberías dormir.\nDuerme cuando puedas.","Hmm, powinieneś iść spać.\nŚpij kiedy możesz.","Hmm, tu devias dormir.\nDorme quando puderes.");
			AddRow("fqAnySign_question_jeremie","Any sign of XANA ?","Aucun signe de XANA ?","Nessun segno di XANA?","¿Hay rastro de XANA?","Jakieś oznaki XANY?","Algum sinal da XANA?");
			AddRow("fqAnySign_aelita_001","Nothing, I don't hear any pulsations.","Rien, je n'entends aucune pulsation.","Nessuno, non sento pulsazioni...","No, no siento ninguna pulsación.","Nic, nie czułam żadnych pulsacji.","Nada, eu não ouço qualquer pulsação.");
			AddRow("seeYouLater_jeremie","See you later.","À plus tard.","Ci vediamo dopo.","Hasta luego.","Do zobaczenia.","Vemo-nos mais logo.");
			AddRow("readyToVirtyu_yumi_001","You can virtualize me whenever you want.","Tu peux me virtualiser dès que tu veux.","Puoi virtualizzarmi quando vuoi.","Puedes virtualizarme cuando quieras.","Jestem gotowa na wirtualizację.","Podes me virtualizar quando quiseres.");
			AddRow("readyToVirtsi_sissi_001","Whenever you want [PlayerName]!","C'est quand tu veux [PlayerName] !","Quando vuoi, [PlayerName]!","¡Cuando quieras [PlayerName]!","Kiedy tylko chcesz, [PlayerName]!","Quando quiseres [PlayerName]!");
			AddRow("readyToVirtae_aelita_001","I'm ready to go back on Lyoko.","Je suis prête à retourner sur Lyoko.","Sono pronta per tornare su Lyoko.","Estoy lista para volver a Lyoko.","Mogę wracać do Lyoko.","Estou pronta para voltar a Lyoko.");
			AddRow("readyToVirtod_odd_001","Whenever you want [PlayerName]!","C'est quand tu veux [PlayerName] !","Quando vuoi, [PlayerName]!","¡Cuando quieras [PlayerName]!","Kiedy tylko chcesz, [PlayerName]!","Quando quiseres [PlayerName]!");
			AddRow("readyToVirtwi_william_001","I'm ready to go to Lyoko.","Je suis prêt à aller sur Lyoko.","Sono pronto per andare a Lyoko.","Estoy listo para ir a Lyoko.","Jestem gotowy na podróż do Lyoko.","Estou pronto para ir para Lyoko.");
			AddRow("readyToVirtul_ulrich_001","I'm ready to be transferred.","Je suis prêt pour le transfert.\n","Sono pronto per il trasferimento.","Estoy listo para la transmisión.","Jestem gotowy na transfer.","Estou pronto para ser transferido.");
			// Several IDs that differ only by character repeat the same text. Each still needs its
			// own AddRow, because a lookup matches the whole ID string.
			AddRow("getMeOutyu_yumi_001","Hey! You know I'm stuck in here, right?","Hé, je suis coincé là dedans !","Ehi, sono bloccata qui!","¡Ey! ¡Estoy atrapada aquí!","Hej, nie mogę się stąd ruszyć!","Ei, estou presa aqui!");
			AddRow("getMeOutsi_sissi_001","Hey! You know I'm stuck in here, right?","Hé, je suis coincé là dedans !","Ehi, sono bloccata qui!","¡Ey! ¡Estoy atrapada aquí!","Hej, nie mogę się stąd ruszyć!","Ei, estou presa aqui!");
			AddRow("getMeOutae_aelita_001","[PlayerName], I'm locked up in here!","[PlayerName], je suis enfermé là !","[PlayerName], sono chiuso dentro!","¡[PlayerName], estoy encerrada!","[PlayerName], nie mogę się stąd wydostać!","[PlayerName], estou trancada aqui!");
			AddRow("getMeOutod_odd_001","[PlayerName]! Can you get me out?","[PlayerName] ! Tu peux me faire sortir ?","[PlayerName]! Puoi portarmi fuori di qui?","¡[PlayerName]! ¿Puedes sacarme?","[PlayerName]! Wyciągniesz mnie stąd?","[PlayerName], Consegues-me soltar?");
			AddRow("getMeOutwi_william_001","Help me, I'm stuck in here!","Aide moi, je suis coincé là !","Aiutami, sono bloccato qui!","¡Ayúdame! ¡Estoy atrapado!","Pomóż mi, utknąłem tutaj!","Ajuda-me, estou preso aqui!");
			AddRow("getMeOutul_ulrich_001","Hey, [PlayerName], I'm stuck!","Hé, [PlayerName], je suis coincé !","Ehi, [PlayerName], sono bloccato!","Hey, [PlayerName], ¡estoy atrapado!","Hej, [PlayerName], utknąłem tutaj!","Ei, [PlayerName], estou preso!");
			AddRow("alreadyGoingThereyu_yumi_001","I'm already going there.","Je m'y rends déjà.","Sto già andando lì.","Ya estoy de camino para allá.","Już tam idę.","Já estou a ir para lá.");
			AddRow("alreadyGoingTheresi_sissi_001","I'm already going there.","Je m'y rends déjà.","Sto già andando lì.","Ya estoy de camino para allá.","Już tam idę.","Já estou a ir para lá.");
			AddRow("alreadyGoingThereae_aelita_001","I'm already going there.","Je m'y rends déjà.","Sto già andando lì.","Ya estoy de camino para allá.","Już tam idę.","Já estou a ir para lá.");
			AddRow("alreadyGoingThereod_odd_001","I'm already going there.","Je m'y rends déjà.","Sto già andando lì.","Ya estoy de camino para allá.","Już tam idę.","Já estou a ir para lá.");
			AddRow("alreadyGoingTherewi_william_001","I'm already going there.","Je m'y rends déjà.","Sto già andando lì.","Ya estoy de camino para allá.","Już tam idę.","Já estou a ir para lá.");
			AddRow("alreadyGoingThereul_ulrich_001","I'm already going there.","Je m'y rends déjà.","Sto già andando lì.","Ya estoy de camino para allá.","Już tam idę.","Já estou a ir para lá.");
			AddRow("explodingHead_odd_001","My head is going to explode...","Ma tête va exploser...","La mia testa sta per esplodere...","Mi cabeza va a explotar...","Zaraz wybuchnie mi głowa...","A minha cabeça vai explodir...");
			AddRow("imInScannerRoom","I'm in the scanners room.","Je suis dans la salle des scanners.","Sono in sala scanner.","Estoy en la sala de escáneres.","Jestem w komorze skanerów.","Estou na sala dos scanners.");
			AddRow("imInFactory","I'm in the factory.","Je suis dans l'usine.","Sono in fabbrica.","Estoy en la fábrica.","Jestem w fabryce.","Estou na fábrica.");
			AddRow("imHeadingToX","I'm heading to [X].","Je me rends vers [X].","Sono diretto verso [X].","Voy hacia [X].","Zmierzam do [X].","Estou a ir pra [X].");
			AddRow("meetMeAtFactory","Meet me at the factory!","Rejoins-moi à l'usine!","Incontriamoci alla fabbrica!","¡Os espero en la fábrica!","Spotkamy się w fabryce!","Vemo-nos na fábrica!");
			AddRow("imNotInFactory","I'm not at the factory.","Je ne suis pas à l'usine.","Non sono alla fabbrica.","No estoy en la fábrica","Nie jestem w fabryce.","Não estou na fábrica.");
			AddRow("imPluggingLaptop","I take care of plugging in the laptop.","Je m'occupe de brancher l'ordinateur portable.","Ci penso io a collegare il portatile.","Yo me encargo de enchufar el portátil.","Zajmę\u00A0się\u00A0podłączeniem laptopa.","Eu trato de ligar o portátil.");
			AddRow("fqTakeLaptop_question_jeremie","Plug my laptop to Kadic's antenna.","Branche mon ordi portable à l'antenne de Kadic.","Collega il mio portatile all'antenna del Kadic.","Enchufar mi portátil a la antena de Kadic.","Podłącz mojego laptopa do antenty w Kadic.","Liga o meu portátil à antena da Kadic.");
			AddRow("fqRetrieveLaptop_question_jeremie","I'll take back my laptop","Je te reprends mon ordi portable","Mi riprendo il mio portatile.","Me quedo con mi portátil","Odbiorę od ciebie mojego laptopa","Vou levar o meu portátil de volta");
			AddRow("fqNevermind_question_jeremie","Nevermind...","Non rien...","Niente...","No importa...","Nieważne...","Deixa estar...");
			AddRow("fqHowDoYouFeel_question_jeremie","How do you feel?","Comment te sens-tu ?","Come ti senti?","¿Cómo te encuentras?","Jak się\u00A0czujesz?","Como te sentes?");
			AddRow("fqGoToScanners_question_jeremie","Go to the scanners","Va aux scanners","Vai agli scanner","Ve a los escáneres.","Idź do skanerów","Vai para os scanners");
			AddRow("fqGoToLab_question_jeremie","Go to the lab","Va au labo","Vai in laboratorio","Ve al laboratorio.","Idź do laboratorium","Vai para o laboratório");
			AddRow("watchingFootballMatch_none","> You watch the game for a little while.","> Vous regarder le match pendant un petit temps.","> Guardi la partita per un bel po'.","> Miras el partido durante un rato.","> Oglądasz przez chwilę\u00A0mecz.","> Vês a partida durante algum tempo.");
			AddRow("wishMeLuckae_aelita_001","It's going to be fine.","Ça va bien se passer.","Andrà tutto bene.","Todo va a salir bien.","Wszystko będzie w porządku.","Vai correr tudo bem");
			AddRow("wishMeLuckod_odd_001","Wish me luck!","Souhaite moi bonne chance!","Augurami buona fortuna!","¡Deséame suerte!","Życz mi szczęścia!","Deseja-me sorte!");
			AddRow("wishMeLuckwi_william_001","It's going to be a blast.","Ça va barder.","Sarà un vero spasso.","Se va a armar.","To będzie totalny odjazd.","Vai ser um máximo.");
			AddRow("wishMeLuckul_ulrich_001","Ready!","Paré!","Pronto!","¡Listo!","Gotowy!","Pronto!");
			AddRow("wishMeLucksi_sissi_001","I'm ready.","Je suis prête.","Sono pronta.","Estoy lista.","Jestem gotowa.","Estou pronta.");
			AddRow("wishMeLuckyu_yumi_001","I'm ready.","Je suis prête.","Sono pronta.","Estoy lista.","Jestem gotowa.","Estou pronta.");

			// From here the store-related rows carry only English and French text. The Italian,
			// Spanish, Polish and Portuguese columns receive empty strings, not null.
			AddRow ("fqBuyComicBook","Buy a Comic Book.","Acheter une BD.","","","","");
			AddRow ("fqBuyHorseMagazine","Buy a Horse Magazine.","Acheter un magazine sur les chevaux.","","","","");
			AddRow ("fqBuySportsMagazine","Buy a Sports Magazine.","Acheter un magazine de sports.","","","","");
			AddRow ("fqBuyDieteticMagazine","Buy a Dietetic Magazine.","Acheter un magazine de diététique.","","","","");
			AddRow ("fqHereItIsKid","Here it is kid.","Tiens, bonne lecture.","","","","");
			AddRow ("fqThanks","Thanks.","Merci.","","","","");
			AddRow ("heresProgramToRevise_jeremie_001","Here's the program. It'll need some revisions.","Voici le programme. Il nécessitera quelques révisions.","Ecco il programma. Avrà bisogno di alcune revisioni.","He aquí el programa. Necesitará algunas revisiones.","Tutaj masz program. Potrzebuję, żebyś go przejrzała.","Aqui está o programa. Vai precisar de algumas revisões.");
			AddRow ("youcanCountDefault_aelita_001","You can count on me!","Tu peux compter sur moi !","Puoi contare su di me!","¡Puedes contar conmigo!","Możesz na mnie liczyć!","Podes contar comigo!");
			AddRow ("youcanCountMarabounta_aelita_001","That program again ? You like playing with danger.","Encore ce programme ? T'aimes jouer avec le danger.","Di nuovo quel programma? Stai giocando con il fuoco.","¿Otra vez ese programa? Estás jugando con fuego.","Znowu ten program? Lubisz igrać z ogniem.","Esse programa de novo? Gostas de brincar com o fogo.");
			AddRow ("cantDoItNow_aelita_001","I'm sorry, I'm really not in shape to do it at the moment.","Je suis désolée, mais je ne suis pas en état de le faire en ce moment.","Scusami, non sono proprio in forma per farlo al momento.","Lo siento, no estoy en forma para hacerlo ahora mismo.","Przepraszam, teraz nie mam do tego głowy.","Desculpa, mas de momento não estou em condições de o fazer.");
			AddRow ("youcanCountVcom_aelita_001","Roger, I'll take care of it.","Bien reçu, je m'en occupe","Ricevuto. Me ne prenderò cura io.","Recibido. Me encargo de ello.","Przyjęte, zajmę\u00A0się\u00A0tym.","Recebido, eu trato disso.");

			// Entries that share a base key use numeric suffixes such as _001 and _002. Each one
			// is a separate row found by its full ID.
			AddRow ("waitingForScoop_milly_001","So you found us a scoop?","Alors ? Toujours pas de scoop à nous donner ?","Allora, hai trovato uno scoop?","Así que, ¿nos has encontrado una exclusiva?","I co, dowiedziałeś się\u00A0czegoś interesującego?","Então, encontraste-nos um furo?");
			AddRow ("waitingForScoop_milly_002","You're a big boy, you should be able to snoop around the administration building.\nThe principal's been acting up a lot lately!","T'es grand, tu devrais pouvoir aller fureter du côté du bâtiment administratif.\nLe proviseur s'agite beaucoup ces temps-ci !","Sei più grande, dovresti essere in grado di intrufolarti nella palazzina amministrativa.\nIl preside è stato molto in fermento ultimamente!","Eres mayor, deberías poder colarte en el edificio de Administración.\nEl director ha estado muy agitado últimamente.","Jesteś starszy, powinieneś móc poszperać\u00A0wokół budynku administracyjnego.\nPan Dyrektor jest ostatnio bardzo zaniepokojony!","És um rapaz crescido, devias ser capaz de bisbilhotar o edifício da administração.\nO diretor tem agido de forma estranha ultimamente!");
			
			// Holds English text only. The other five columns are empty strings.
			AddRow ("default_001","default text for default character","","","","","");
		}

	/// <summary>
	/// Empties both lists together so their indexes stay paired. After this call every GetRow logs
	/// an error and returns null until rows are added again.
	/// </summary>
	public void ClearRows()
	{
		rowIDs.Clear();
		Rows.Clear();
	}

	/// <summary>
	/// Appends to both lists in the same call, so the new ID and its Row share one index. Duplicate
	/// IDs are not rejected: a second "x" is stored, but GetRow always returns the first Row added
	/// under "x".
	/// </summary>
	public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
	{
		rowIDs.Add(ID);
		Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
	}

	/// <summary>
	/// Looks up by exact, case-sensitive string match. For example, "odd_coming" is found at index
	/// 2 and Rows[2] is returned. An unknown ID, or null, fails the Contains check and the method
	/// returns null, so callers must check the result before using it.
	/// </summary>
	public Row GetRow(string in_RowString)
	{
		Row row = null;
		// Contains and then IndexOf each scan the list in order, so one lookup costs up to two
		// linear passes over all IDs.
		if (!rowIDs.Contains(in_RowString))
		{
			// The message names the "Common" IDs enumeration, but the check is only against the
			// rowIDs list built at run time.
			Debug.LogError("\"" + in_RowString + "\" is not a member of the \"Common\" IDs enumeration.");
			return row;
		}
		// IndexOf returns the first matching position, which cannot be -1 here because Contains
		// has just succeeded. This depends on Rows being at least as long as rowIDs.
		row = Rows[rowIDs.IndexOf(in_RowString)];
		return row;
	}

	/// <summary>
	/// Holder class that defers construction. Its static field is set up by the runtime's type
	/// initializer, which runs at most once and is thread-safe, so no locking is needed here.
	/// </summary>
	private class NestedDB
	{
		/// <summary>
		/// Being nested inside Common, this class can call the private constructor. Because the
		/// field is readonly, the instance cannot be swapped out later.
		/// </summary>
		internal static readonly Common instance = new Common ();
	}
}
}
