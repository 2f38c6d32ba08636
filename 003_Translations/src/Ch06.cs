/*
 * Builds a fixed table of dialogue lines, each keyed by a string ID and carrying English and
 * French text plus four more language columns that are empty in every row here, and returns rows
 * by ID. One shared instance is reached through Instance; the nested holder's static field runs
 * the private constructor, which fills the list of rows and the list of IDs together through
 * AddRow. GetRow finds an ID's position in the ID list and uses that position to pick the Row, so
 * the two lists must stay the same length and in the same order. ClearRows empties both at once,
 * and nothing here refills them afterwards.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Translations 
{
	/// <summary>
	/// Sealed, with a private constructor, so the only Ch06 that exists is the one created inside
	/// NestedDB and handed out by Instance.
	/// </summary>
	public sealed class Ch06 : DB
	{
		/// <summary>
		/// Parallel to _rowIDs: the Row at position i belongs to the ID at position i. Both lists
		/// are public and mutable, so adding to or removing from one without the other shifts every
		/// later lookup in GetRow onto the wrong row.
		/// </summary>
		public List<Row>	Rows = new List<Row>();
		public List<string> _rowIDs = new List<string>();
		/// <summary>
		/// The setter swaps in a whole new ID list without touching Rows, so any list assigned here
		/// must match Rows position by position or GetRow will pair IDs with the wrong rows.
		/// </summary>
		public List<string> rowIDs { get { return _rowIDs; } set { _rowIDs = value; } }

		/// <summary>
		/// Runs once, from NestedDB's field initializer. The order of the AddRow calls fixes each
		/// row's index: the first call is index 0, and in general a row's index is its position in
		/// this sequence, so the "buyingCake_herve_001" call is index 57.
		/// </summary>
		private Ch06 ()
		{
			AddRow ("wakeupEverybodyH_herve_001", @"...What is happening?", @"...Qu'est-ce qu'il se passe ?", @"", @"", @"", @"");
			AddRow ("rememberValentinesDay_sissi_001", @"It's soon the big day Hervé!", @"C'est bientôt le grand jour Hervé!", @"", @"", @"", @"");
			AddRow ("rememberValentinesDay_herve_001", @"Ah ... huh huh?!", @"Ah... heu hein ?!", @"", @"", @"", @"");
			AddRow ("rememberValentinesDay_sissi_002", @"Do you remember my birthday tomorrow?", @"Tu te rappelles que c'est demain mon anniversaire ?", @"", @"", @"", @"");
			AddRow ("rememberValentinesDay_herve_002", @"Of course Sissi!", @"Bien entendu Sissi!", @"", @"", @"", @"");
			AddRow ("rememberValentinesDay_sissi_003", @"Ah it reassures me!", @"Ah ça me rassure!", @"", @"", @"", @"");
			AddRow ("rememberValentinesDay_ulrich_001", @"So are you going to love it?", @"Alors ça va les tourteraux ?", @"", @"", @"", @"");
			AddRow ("rememberValentinesDay_sissi_004", @"That's it, laugh at you.", @"C'est ça, moque toi.", @"", @"", @"", @"");
			AddRow ("rememberValentinesDay_ulrich_002", @"Say Sissi, can I talk to you?", @"Dis Sissi, je peux te parler ?", @"", @"", @"", @"");
			AddRow ("rememberValentinesDay_sissi_005", @"[...]", @"[...]", @"", @"", @"", @"");
			AddRow ("rememberValentinesDay_sissi_006", @"Again this pimpêche? No question of putting it in the group!", @"Encore cette pimbêche ? Pas question de la mettre dans le groupe !", @"", @"", @"", @"");
			AddRow ("rememberValentinesDay_ulrich_003", @"Do you promise me that we'll talk about it tonight?", @"Tu me promets qu'on en reparle ce soir ?", @"", @"", @"", @"");
			AddRow ("rememberValentinesDay_sissi_007", @"Of course Ulrich. See you this evening Hervé?", @"Bien sûr Ulrich. On se voit ce soir Hervé ?", @"", @"", @"", @"");
			AddRow ("rememberValentinesDay_herve_003", @"Yes. Of course.", @"Oui. bien sûr.", @"", @"", @"", @"");
			AddRow ("rememberValentinesDay_sissi_008", @"What was she all excited about?", @"Pourquoi elle est toute excitée ?", @"", @"", @"", @"");
			AddRow ("rememberValentinesDay_herve_004", @"It's Valentine's Day! ", @"C'est la Saint Valentin ! ", @"", @"", @"", @"");
			AddRow ("provisorDisparition_delmas_001", @"Hello dear interns. Sorry to bother you for an hour so morning. I'm coming to tell you about a difficult subject.", @"Bonjour chers internes. Désolé de vous déranger pour une heure si matinale. Je viens vous parler d’un sujet difficile.", @"", @"", @"", @"");
			AddRow ("provisorDisparition_delmas_002", @"The disappearance of your comrade, Jérémie Belpois, was a shock for all of us.", @"La disparition de votre camarade, Jérémie Belpois, à été un choc pour nous tous.", @"", @"", @"", @"");
			AddRow ("provisorDisparition_delmas_003", @"I wanted to reaffirm you that the investigations continue, and ensure that all the competent authorities keep vigilant eyes.", @"Je tenais à vous réaffirmer que les investigations continuent, et vous assurer sur le fait que toutes les autorités compétentes gardent des yeux vigilants.", @"", @"", @"", @"");
			AddRow ("provisorDisparition_delmas_004", @"Following the decree of the prefecture, for the safety of all, the vigils which ensure the protection of the college see their presence renewed for 3 additional months.", @"Suite au décret de la préfecture, pour la sécurité de tous, les vigiles qui assurent la protection du collège voient leur présence renouvellée pour 3 mois supplémentaires.", @"", @"", @"", @"");
			AddRow ("provisorDisparition_delmas_005", @"The protection of the college is also reinforced by the addition of a system of cameras that our dear MR Morals to the diligence to install.", @"La protection du collège se voit également renforcée par l’ajout d’un système de caméras que notre cher Mr Moralès à la diligence d’installer.", @"", @"", @"", @"");
			AddRow ("provisorDisparition_delmas_006", @"I’m all calling on your discipline, don't go out alone.", @"J’en appelle tous a votre discipline, ne sortez pas seuls.", @"", @"", @"", @"");
			AddRow ("provisorDisparition_delmas_007", @"Questions ?", @"Des questions ?", @"", @"", @"", @"");
			AddRow ("provisorDisparition_herve_001", @"Security cameras? Is that allowed that?", @"Des caméras de sécurité ? C’est autorisé ça ?", @"", @"", @"", @"");
			AddRow ("provisorDisparition_delmas_008", @"Your parents have all accepted the implementation of security systems to protect you.", @"Vos parents ont tous accepter sans condition la mise en place de systèmes de sécurité afin de vous protéger.", @"", @"", @"", @"");
			AddRow ("provisorDisparition_herve_002", @"(It will play towers ...)", @"(Ca va nous jouer des tours…)", @"", @"", @"", @"");
			AddRow ("provisorDisparition_delmas_009", @"Other questions ?", @"D’autres questions ?", @"", @"", @"", @"");
			AddRow ("provisorDisparition_delmas_010", @"... No ?", @"... Non ?", @"", @"", @"", @"");
			AddRow ("provisorDisparition_delmas_011", @"GOOD. The establishment's psychologist will be there to answer all your questions.", @"Bien. Le psychologue de l'établissement sera là pour répondre à toute vos questions.", @"", @"", @"", @"");
			// The English text is an empty string while the French is filled; GetRow still returns
			// this row normally, and it is up to the caller what an empty column shows.
			AddRow ("provisorDisparition_delmas_012", @"", @"Il continuera d'assurer sa permanence quotidienne.", @"", @"", @"", @"");
			AddRow ("provisorDisparition_delmas_013", @"Have a good day.", @"Passez une bonne journée.", @"", @"", @"", @"");
			AddRow ("listenDelm_delmas_001", @"Was I good ?", @"J'étais bien ?", @"", @"", @"", @"");
			AddRow ("listenDelm_nicole_001", @"Of course, Jean-Pierre.", @"Bien sûr Jean-Pierre.", @"", @"", @"", @"");
			AddRow ("listenDelm_delmas_002", @"In a career spanning thirty years. Not a single drama. Can you imagine?", @"En trente ans de carrière. Pas un seul drame. Vous imaginez ?", @"", @"", @"", @"");
			AddRow ("listenDelm_nicole_002", @"I suppose the wheel had to turn at some point.", @"Je suppose que la roue devait tourner à un moment ou un autre.", @"", @"", @"", @"");
			AddRow ("roomQuiproquo_sissi_001", @"She talks about Ulrich, and Hervé is convinced that she is talking about him", @"elle parle de Ulrich, et hervé est convaincu qu'elle parle de lui", @"", @"", @"", @"");
			AddRow ("policeAtTheGate_herve_001", @"Yes ... I am external.", @"Oui... Je suis externe.", @"", @"", @"", @"");
			AddRow ("policeAtTheGate_policeman_001", @"You are not allowed to go out alone.", @"Vous n'avez pas le droit de sortir seule.", @"", @"", @"", @"");
			AddRow ("policeAtTheGate_yumi_001", @"But it's anything, I come alone here every morning.", @"Mais c'est n'importe quoi, je viens seule ici chaque matin.", @"", @"", @"", @"");
			AddRow ("policeAtTheGate_policeman_002", @"You know each other ?", @"Vous vous connaissez ?", @"", @"", @"", @"");
			AddRow ("policeAtTheGate_yumi_002", @"Uh ... well yes, it's ...", @"Heu... Bah oui, c'est...", @"", @"", @"", @"");
			AddRow ("policeAtTheGate_herve_002", @"Good bah I guess we have no choice", @"Bon bah je suppose qu'on a pas le choix", @"", @"", @"", @"");
			AddRow ("policeAtTheGate_herve_003", @"I accompany him Mesieur", @"Je l'accompagne m'sieur", @"", @"", @"", @"");
			AddRow ("policeAtTheGate_yumi_003", @"This is my half-brother. He is ill.", @"C'est mon demi-frère. Il est malade.", @"", @"", @"", @"");
			AddRow ("policeAtTheGate_yumi_004", @"Look how pale it is!", @"Regardez comme il est pâle !", @"", @"", @"", @"");
			AddRow ("policeAtTheGate_herve_004", @"I really have to go take my pills at the M'Sieur pharmacy.", @"Il faut vraiment que j'aille prendre mes cachets à la pharmacie m'sieur.", @"", @"", @"", @"");
			AddRow ("policeAtTheGate_herve_005", @"The nurse is overwhelmed and does not have time to take care of me.", @"L'infirmière est débordée et n'a pas le temps de s'occuper de moi.", @"", @"", @"", @"");
			AddRow ("policeAtTheGate_policeman_003", @"Okay. But do and do.", @"Bon d'accord. Mais faites-vite.", @"", @"", @"", @"");
			AddRow ("policeAtTheGate_policewoman_001", @"But ... you let out two students without asking them for an authorization?", @"Mais... Vous avez laissé sortir deux élèves sans leur demander une autorisation ?", @"", @"", @"", @"");
			AddRow ("policeAtTheGate_policeman_004", @"I thought you just had to let them go out alone.", @"Je croyais qu'il fallait juste ne pas les laisser sortir seuls.", @"", @"", @"", @"");
			AddRow ("policeAtTheGate_policewoman_002", @"But no! Consider them!", @"Mais non! Rattrapez les !", @"", @"", @"", @"");
			AddRow ("policeAtTheGate_policeman_005", @"Uh ... Wait!", @"Heu... Attendez !", @"", @"", @"", @"");
			AddRow ("streetFollow_yumi_001", @"Are you following me ?", @"Tu me suis où quoi ?", @"", @"", @"", @"");
			AddRow ("streetFollow_herve_001", @"I think we are going in the same direction ...", @"Je crois qu'on va dans la même direction...", @"", @"", @"", @"");
			AddRow ("buyingCake_yumi_001", @"You want my photo ?", @"Tu veux ma photo ?", @"", @"", @"", @"");
			AddRow ("buyingCake_yumi_002", @"You were in the class of the boy who disappeared.", @"T'étais dans la classe du garçon qui à disparu.", @"", @"", @"", @"");
			AddRow ("buyingCake_yumi_003", @"René? That's it ? You're in the band at Sissi Delmas.", @"René ? C'est ça ? T'es dans la bande à Sissi Delmas.", @"", @"", @"", @"");
			AddRow ("buyingCake_herve_001", @"Hervé. Yeah, that's it.", @"Hervé. Ouais, c'est ça.", @"", @"", @"", @"");
			// A regular literal rather than a verbatim @ string, so \n becomes a real line break
			// in the stored text; inside an @ string it would stay as a backslash followed by n.
			// The same applies to the other rows written this way.
			AddRow ("buyingCake_yumi_004", "HM. It must not be easy.\nDid you know him?", "Hm. Ca doit pas être facile..\nTu le connaissais?", @"", @"", @"", @"");
			AddRow ("buyingCake_herve_002", @"No, not particularly.", @"Non, pas particulièrement.", @"", @"", @"", @"");
			AddRow ("buyingCake_yumi_005", @"...", @"...", @"", @"", @"", @"");
			AddRow ("buyingCake_herve_003", @"Do you buy chocolates for whom?", @"T'achètes des chocolats pour qui ?", @"", @"", @"", @"");
			AddRow ("buyingCake_yumi_006", @"... it's for a boy.", @"...C'est pour un garçon.", @"", @"", @"", @"");
			AddRow ("buyingCake_yumi_007", @"And you ?", @"Et toi ?", @"", @"", @"", @"");
			AddRow ("buyingCake_herve_004", @"For a girl.", @"Pour une fille.", @"", @"", @"", @"");
			AddRow ("nightMeetArcades_herve_001", @"Okay, what's Sissi?", @"Bon, qu'est-ce qu'il y a Sissi ?", @"", @"", @"", @"");
			AddRow ("nightMeetArcades_sissi_001", @"It's okay, my father is no longer suspicious.", @"ça va, mon père n'est plus méfiant.", @"", @"", @"", @"");
			AddRow ("nightMeetArcades_nicolas_001", @"These police officers, it worries me.", @"Ces policiers, ça m'inquiète.", @"", @"", @"", @"");
			AddRow ("confessScanner_herve_001", @"All this is my fault I know. But don't worry, I would be able to save you, and there we can tell them everything.", @"Tout ça c'est de ma faute je sais. Mais ne t'inquiètes pas, j'arriverais a te sauver, et là on pourra tout leur dire.", @"", @"", @"", @"");
			AddRow ("confessScanner_herve_002", @"Do you understand huh? If they learned of the truth, Ulrich and Odd would want me to death.", @"Tu comprends hein? Si ils apprenaient la vérité, Ulrich et Odd m'en voudraient a mort.", @"", @"", @"", @"");
			AddRow ("confessScanner_herve_003", @"Sissi would call me irresponsible ...", @"Sissi me traiterait d’irresponsable…", @"", @"", @"", @"");
			AddRow ("confessScanner_herve_004", @"I bought that for Sissi, it's his favorite chocolates!", @"J'ai acheté ça pour Sissi, c'est ses chocolats préférés!", @"", @"", @"", @"");
			AddRow ("confessScanner_herve_005", @"Tonight I'm going to admit my true feelings to him! I feel that she pliers for me!", @"Ce soir je vais lui avouer mes sentiments véritables ! Je sens bien qu’elle en pince pour moi !", @"", @"", @"", @"");
			AddRow ("sadBridge_sissi_001", @"Ulrich! You do not love me ?", @"Ulrich ! Tu ne m'aimes pas ?", @"", @"", @"", @"");
			AddRow ("sadBridge_ulrich_001", @"Yes, so of course.", @"Si, si bien sûr.", @"", @"", @"", @"");
			AddRow ("sadBridge_ulrich_002", @"Wasn't it your big night with Hervé?", @"C'était pas ton grand soir avec Hervé ?", @"", @"", @"", @"");
			AddRow ("sadBridge_ulrich_003", @"Oh you redo your grumpy.", @"Oh tu refais ton grognon.", @"", @"", @"", @"");
			AddRow ("sadBridge_sissi_002", "Obviously I was waiting for him to show me my new costume!\nAnd he managed well.", "Evidemment j'attendais qu'il me montre mon nouveau costume !\nEt il s'est bien débrouillé.", @"", @"", @"", @"");
			AddRow ("sadBridge_sissi_003", @"But still. From there to make it replace you ...", @"Mais quand même. De là à le faire te remplacer toi...", @"", @"", @"", @"");
			AddRow ("sadBridge_sissi_004", @"I'm not a fool Ulrich. I know the chance I have to have you.", @"Je ne suis pas bête Ulrich. Je sais la chance que j'ai de t'avoir.", @"", @"", @"", @"");
			AddRow ("sadBridge_ulrich_004", @"Me too.", @"Moi aussi.", @"", @"", @"", @"");
			AddRow ("sadBridge_ulrich_005", @"It's funny, you would have asked me that three months ago, I really wouldn't have answered the same!", @"C'est marrant, tu m'aurais demander ça y'a trois mois, j'aurais vraiment pas répondu pareil !", @"", @"", @"", @"");
			AddRow ("sadBridge_sissi_005", @"Ah ah! You are hard in business!", @"Ah ah! T'est dur en affaire !", @"", @"", @"", @"");
			AddRow ("lyingAbout_sissi_001", @"Lying about", @"Lying About", @"", @"", @"", @"");
			AddRow ("outOfDream_jeremie_001", @"Nooon!", @"Nooon !", @"", @"", @"", @"");
			AddRow ("outOfDream_jim_001", @"Gently Jeremiah.", @"Doucement Jérémie.", @"", @"", @"", @"");
			AddRow ("outOfDream_jeremie_002", @"What ... what happened to me?", @"Qu'est-ce que... Qu'est ce qui m'est arrivé ?", @"", @"", @"", @"");
			AddRow ("outOfDream_jim_002", @"You make kids' nightmares. That's all.", @"Tu fais des cauchemars gamin. C'est tout.", @"", @"", @"", @"");
			AddRow ("outOfDream_jim_003", @"It will go. Everything is fine.", @"Ca ira. Tout va bien.", @"", @"", @"", @"");
			AddRow ("outOfDream_jim_004", @"Go back to your rooms!", @"Retournez dans vos chambres !", @"", @"", @"", @"");
			AddRow ("outOfDreamB_jeremie_001", @"It was super real!", @"C'était super réel !", @"", @"", @"", @"");
			AddRow ("outOfDreamB_jim_001", @"The Events of the Day influence dreams. It's normal.", @"Les evènements de la journée influencent les rêves. C'est normal.", @"", @"", @"", @"");
			AddRow ("outOfDreamB_jeremie_002", @"And you ? Do you still make M'Sieur nightmares? How do you get out of it?", @"Et vous ? Vous faites encore des cauchemars m'sieur ? Comment vous arrivez à en sortir ?", @"", @"", @"", @"");
			AddRow ("outOfDreamB_jim_002", @"I count up to 3, closing my eyes. Simply, it works every time!", @"Je compte jusqu'à 3 en fermant les yeux. Tout simplement, ça marche à tout les coups !", @"", @"", @"", @"");
			// From here on, the speaker names "jim" and "jeremie" are reused as IDs for many rows.
			// AddRow keeps every duplicate, but GetRow uses IndexOf, which returns the first
			// match, so GetRow("jim") always yields this row (index 94) and GetRow("jeremie")
			// always yields the first "jeremie" row. The later rows with the same ID can only be
			// reached by indexing Rows directly.
			AddRow ("jim", @"I had a diploma in psychology just before becoming a supervisor in Kadic.", @"J'ai eu un diplôme en psychologie juste avant de devenir surveillant à Kadic.", @"", @"", @"", @"");
			AddRow ("jim", @"(imagefake)", @"(imageFake)", @"", @"", @"", @"");
			AddRow ("jim", @" My end -of -year thesis was a study on the sleep of Koalas in Equatorial Pintagonia.", @" Ma thèse de fin d'année c'était une étude sur le sommeil des Koalas en Pintagonie Equatoriale.", @"", @"", @"", @"");
			AddRow ("jim", @"(real picture)", @"(imageReelle)", @"", @"", @"", @"");
			AddRow ("jeremie", @"No kidding ?", @"Sans blague ?", @"", @"", @"", @"");
			AddRow ("jim", @"Of course yes, kid! Besides, I may have studied the mystery of the human brain, I ended up realizing something.", @"Bien sûr que oui gamin ! D'ailleurs j'ai beau avoir étudier le mystère du cerveau humain, j'ai fini par me rendre compte d'une chose.", @"", @"", @"", @"");
			AddRow ("jim", @"The frontier between a healthy brain and a sane body is thinner than it seemed.", @"La frontière entre un cerveau sain et un corps saint était plus mince qu'elle ne paraissait.", @"", @"", @"", @"");
			AddRow ("jim", @"So sport above all!", @"Donc le sport avant tout!", @"", @"", @"", @"");
			AddRow ("jeremie", @"What did you say ?", @"Qu'est ce que vous avez dit ?", @"", @"", @"", @"");
			AddRow ("jim", @"A healthy brain in a holy body?", @"Un cerveau sain dans un corps saint?", @"", @"", @"", @"");
			AddRow ("jim", @"That the border between a healthy brain and a healthy body was more thin than it looked like?", @"Que la frontière entre un cerveau sain et un corps sain était plus fine qu'elle n'y paraissait ?", @"", @"", @"", @"");
			AddRow ("jeremie", @"The border and the body! But of course!", @"La frontière et le corps ! Mais bien sûr!", @"", @"", @"", @"");
			AddRow ("jim", @"Ah good?", @"Ah bon?", @"", @"", @"", @"");
			AddRow ("jeremie", @"Yes yes, and there, the materialization program is the key! The border !", @"Oui oui, et là, le programme de materialisation, c'est ça la clef ! La frontière !", @"", @"", @"", @"");
			AddRow ("jim", @"Uh. Everything is fine ?", @"Heu. Tout va bien ?", @"", @"", @"", @"");
			AddRow ("jeremie", @"Msieur You are a genius! But there you understand I have to go rest.", @"Msieur vous êtes un génie ! Mais là vous comprenez je dois aller me reposer.", @"", @"", @"", @"");
			AddRow ("jim", @"Ah heu. Good night Jeremiah.", @"Ah heu. Bonne nuit Jérémie.", @"", @"", @"", @"");
			AddRow ("jim", "Me ? A genius ?\nWaw.", "Moi ? Un génie ?\nWaw.", @"", @"", @"", @"");
		}

		/// <summary>
		/// Appends the ID and its Row in the same call, which is what keeps the two lists aligned.
		/// No check is made for an ID that is already present, so a repeated ID adds a second entry
		/// that GetRow will never return. The six texts are passed on to Row in the same order they
		/// arrive.
		/// </summary>
		public void AddRow (string ID, string en, string fr, string it, string es, string pl, string pt)
		{
			rowIDs.Add (ID);
			Rows.Add (new Row (ID, en, fr, it, es, pl, pt));
		}

		/// <summary>
		/// Looks the ID up in rowIDs and uses the resulting position to index Rows. Each lookup
		/// scans the list twice, once in Contains and once in IndexOf, so its cost grows with the
		/// number of rows. For an unknown ID it logs an error naming the ID and returns null, and
		/// callers have to handle that null. For example, "buyingCake_herve_001" is found at
		/// position 57, so Rows[57] is returned.
		/// </summary>
		public Row GetRow (string in_RowString)
		{
			Row row = null;
			// A null or mismatched ID is not found, because Contains uses exact, case-sensitive
			// string equality. A null also goes into the message as an empty string, since string
			// concatenation treats null that way.
			if (!rowIDs.Contains (in_RowString)) {
				Debug.LogError ("\"" + in_RowString + "\" is not a member of the \"Ch06\" IDs enumeration.");
				return row;
			}
			// IndexOf returns the first position that matches, which is why a duplicated ID always
			// resolves to its earliest row.
			row = Rows [rowIDs.IndexOf (in_RowString)];
			return row;
		}

		/// <summary>
		/// Clears both lists together so they stay aligned. The constructor does not run again,
		/// because Instance keeps returning the same object, so after this call every GetRow logs
		/// an error and returns null until rows are added again through AddRow.
		/// </summary>
		public void ClearRows ()
		{
			rowIDs.Clear ();
			Rows.Clear ();
		}

		/// <summary>
		/// The only way to reach the table. Reading it for the first time causes NestedDB's static
		/// field to be initialized, which runs the Ch06 constructor and fills every row; later
		/// reads return that same object.
		/// </summary>
		public static Ch06 Instance
		{
			get
			{
				return NestedDB.instance;
			}
		}

		/// <summary>
		/// A holder whose only job is its static field. The runtime runs a type's static
		/// initialization once, even when several threads touch it, so only one Ch06 is ever built.
		/// </summary>
		private class NestedDB
		{
			/// <summary>
			/// The private constructor keeps NestedDB itself from being instantiated; only its
			/// static member is used.
			/// </summary>
			NestedDB() {}
			internal static readonly Ch06 instance = new Ch06();
		}
	}
}
