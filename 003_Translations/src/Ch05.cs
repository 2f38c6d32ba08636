/*
 * Builds one chapter's dialogue table once, on first use, and then serves rows from it by string
 * ID. Each row holds an ID, English text in en and French text in fr, and four more columns (it,
 * es, pl, pt) that every row here passes as empty strings. The first read of Instance creates the
 * single object, and its private constructor feeds every row through AddRow. AddRow appends to two
 * lists in step: rowIDs holds the keys and Rows holds the Row objects, with matching positions.
 * GetRow finds a key's position in rowIDs and returns the Row at that same position in Rows, or
 * logs an error and returns null when the key is absent.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Translations
{
	/// <summary>
	/// Being sealed, with only a private constructor, this class cannot be subclassed or created by
	/// outside code. The one object that exists is the one NestedDB builds, so every caller of
	/// Instance shares the same two lists and sees every AddRow or ClearRows made through it.
	/// </summary>
	public sealed class Ch05 : DB
	{
        /// <summary>
        /// An explicit static constructor, even an empty one, makes the runtime run this type's
        /// static initialisation exactly when a static member is first touched, not at an earlier
        /// moment of its choosing. Ch05 itself has no static fields, so this matters mainly as part
        /// of the lazy pattern that NestedDB completes below.
        /// </summary>
        static Ch05() { }
		/// <summary>
		/// Before this body runs, the instance field initialisers create the Rows and _rowIDs
		/// lists, so the first AddRow already has both lists to append to. If list creation moved
		/// into later code, that first call would throw a NullReferenceException. The NestedDB
		/// initialiser runs this constructor once per process, so the rows are only added that one
		/// time.
		/// </summary>
		private Ch05()
		{
            // Call order fixes position: this row goes to index 0 in both rowIDs and Rows, the
            // next row to index 1, and so on. GetRow relies on those matching indices. When an ID
            // repeats, order also decides which row a lookup returns.
            AddRow("keyboardWakeup_kiwi_001","Wuf","Wuf","","","","");
            AddRow("keyboardWakeup_odd_001","Hush kiwi. Should not wake him up.","Chut Kiwi. Faut pas le réveiller.","","","","");
            AddRow("keyboardWakeup_jeremie_001","Hmm?","Hum ?","","","","");
            AddRow("keyboardWakeup_odd_002","We're going to see what he fell asleep on ...","On va voir sur quoi il s'est endormi...","","","","");
            // The \n escape stores a real line-break character inside the value, and the same
            // applies to the fr column. Any display code gets a two-line string rather than a
            // literal backslash followed by n.
            AddRow("keyboardWakeup_odd_003","(Pause pointing the finger)\nYou don't believe it! You really have a poem for Aelita!","(Pause pointant du doigt)\nT'y crois pas ! T’as vraiment un poème pour Aelita !","","","","");
            AddRow("keyboardWakeup_jeremie_002","Eh. Uh what? But it's not a poem!","Hein. Heu quoi ? Mais c'est pas un poème!","","","","");
            AddRow("keyboardWakeup_jeremie_003","It's a ... it's an excuse for my behavior in the other evening.","C’est un… C’est un mot d’excuse pour mon comportement de l'autre soir.","","","","");
            // The \" escapes put plain double-quote characters into the stored English text. The
            // French value uses the same escapes here. In the canteen rows further down, the
            // French side of a similar line uses typographic single quotes instead, so the two
            // columns need not share punctuation.
            AddRow("keyboardWakeup_odd_004","TSS ... and why your \"excuse word\" becomes charabia at the end of the second paragraph?","Tss... Et pourquoi ton \"mot d'excuse\" devient du charabia au bout du deuxième paragraphe ?","","","","");
            AddRow("keyboardWakeup_jeremie_004","I ... I probably fell asleep on my keyboard ...","Je... je me suis probablement endormi sur mon clavier...","","","","");
            // This key contains a full stop before _001, so it is a different key from
            // "keyboardWakeup_jeremie_001" added a few rows above. List<string>.Contains and
            // IndexOf compare whole strings exactly and case-sensitively. A caller must pass this
            // exact spelling, dot included, to reach this row.
            AddRow("keyboardWakeup_jeremie._001","It must be ideas for the materialization program that has gone through my head.","Ca doit être des idées pour le programme de matérialisation qui me sont passées par la tête.","","","","");
            AddRow("keyboardWakeup_jeremie_005","...","...","","","","");
            AddRow("keyboardWakeup_odd_005","Can't reread your code, right?","T'arrives pas à relire ton code , c'est ça ?","","","","");
            AddRow("keyboardWakeup_jeremie_006","It is bullshit. I was really slammed.","C'est du grand n'importe quoi. J'étais vraiment claqué.","","","","");
            AddRow("keyboardWakeup_jeremie_007","Come on. Garbage can.","Allez. Poubelle.","","","","");
            AddRow("keyboardWakeup_odd_006","And this is how a poet scuttles his art.","Et voilà comment un poète saborde son art.","","","","");
            AddRow("keyboardWakeup_odd_007","Now you come to have lunch. As Jim says: a healthy mind in a healthy belly!","Maintenant tu viens déjeuner. Comme dit Jim: Un esprit sain dans un ventre sain!","","","","");
            AddRow("canteenAdvice_ulrich_001","Bah ... Odd. Are you back?","Bah...Odd. T’es de retour ?","","","","");
            AddRow("canteenAdvice_jeremie_001","How so ?","Comment ça ?","","","","");
            AddRow("canteenAdvice_ulrich_002","He has already had his breakfast.","Il a déjà pris son petit déjeuner.","","","","");
            AddRow("canteenAdvice_odd_001","Boh I'm not going to let Jeremie eat alone!","Boh je vais pas laisser Jeremie manger seul !","","","","");
            AddRow("canteenAdvice_jeremie_002","That's why ... You were looking for an excuse to redo your tail and take a double ration.","C'est pour ça... Tu cherchais une excuse pour refaire la queue et prendre une double ration.","","","","");
            AddRow("canteenAdvice_odd_002","Oh la la, the conspirator.","Oh la la, le complotiste.","","","","");
            AddRow("canteenAdvice_jeremie_003","...","...","","","","");
            AddRow("canteenAdvice_ulrich_003","Well then Romeo? News from Aelita?","Bah alors Roméo ? Des nouvelles d'Aelita ?","","","","");
            AddRow("canteenAdvice_jeremie_004","Yes, finally, no. She refuses to answer me since the other evening.","Oui, enfin heu non. Elle refuse de me répondre depuis l'autre soir.","","","","");
            AddRow("canteenAdvice_ulrich_004","Ah yeah, since the \"argument in the land of the rising sun\".","Ah ouais, depuis la ‘dispute au pays du soleil levant’.","","","","");
            AddRow("canteenAdvice_jeremie_005","We said we didn't give a name to what happened.","On avait dit qu’on ne donnait pas de nom à ce qu’il s’était passé.","","","","");
            AddRow("canteenAdvice_ulrich_005","How do you want us to remember differently.","Comment tu veux qu’on se souvienne autrement..","","","","");
            AddRow("canteenAdvice_odd_003","If you want my opinion.","Si tu veux mon avis.","","","","");
            AddRow("canteenAdvice_ulrich_006","No, I have better advice.","Non, moi, j'ai de meilleurs conseils.","","","","");
            // Not every key ends in a number: this one ends in a name. The shown code never splits
            // or parses an ID, so any string works as a key, and GetRow matches only the complete
            // string the caller passes.
            AddRow("fqCanteenUl_question_jeremie","I listen to you Ulrich","Je t’écoute Ulrich","","","","");
            AddRow("fqCanteenUl_ulrich_001","If you want my opinion.\nDo not say anything and lets flow.","Si tu veux mon avis.\nNe dis rien et laisse couler.","","","","");
            AddRow("fqCanteenUl_odd_001","You're not in Ulrich advice.","T’es nul en conseils Ulrich.","","","","");
            AddRow("fqCanteenUl_odd_002","Not surprising that nothing happens between Yumi and you.","Pas étonnant qu'il ne se passe rien entre Yumi et toi.","","","","");
            AddRow("fqCanteenUl_ulrich_002","But there is nothing that must happen between me and Yumi!","Mais y'a rien qui doit se passer entre moi et Yumi !","","","","");
            AddRow("fqCanteenUl_odd_003","That's it yeah. We believe in it.","C'est ça ouais. On y crois.","","","","");
            AddRow("fqCanteenOdd_question_odd","What's your advice Odd?","C'est quoi ton conseil Odd ?","","","","");
            AddRow("fqCanteenOdd_odd_001","You have to go direct, let anything pass Einstein!\nShe will thank you.","Faut y aller direct, laisse rien passer Einstein !\nElle te remerciera.","","","","");
            AddRow("fqCanteenOdd_ulrich_001","Is that what all your conquests say?","C'est ce que disent toutes tes conquêtes ?","","","","");
            AddRow("fqCanteenOdd_odd_002","Bah heu ...","Bah heu...","","","","");
            AddRow("fqCanteenOdd_ulrich_002","I think we should ask them directly.","J'pense qu'on devrait leur demander directement.","","","","");
            AddRow("storyJim_jim_001","I was a cook before Madame Rosa was hired!","J'ai été cuisto avant que madame Rosa ne soit engagée!","","","","");
            AddRow("storyJim_jim_002","And yes, it was I who took care of all this!","Et oui, c'est moi qui m'occupait de tout ça!","","","","");
            // The bracketed text is stored like any other line of dialogue. The en value here is
            // "(imagefake)" and the fr value is "(imageFake)", which differ in letter case, so
            // code comparing these texts gets different results for each column.
            AddRow("storyJim_jim_003","(imagefake)","(imageFake)","","","","");
            AddRow("storyJim_rosa_001","Yes, until food poisoning!","Oui, jusqu'à l'intoxication alimentaire !","","","","");
            AddRow("storyJim_rosa_002","(real picture)","(imageReelle)","","","","");
            AddRow("storyJim_jim_004","Eh. But no I ...","Hein. Mais non je...","","","","");
            AddRow("canteenRosa_rosa_001","You are all lost jérémie, this noon you will have double ration of lentil potatoes!","Tu est tout maigrichon Jérémie, ce midi tu auras double ration de patates lentilles !","","","","");
            AddRow("canteenRosa_rosa_002","And don't let Odd eat your share huh!","Et ne laisses pas manger Odd manger ta part hein !","","","","");
            AddRow("canteenRosa_rosa_003","Otherwise the nurse will accuse me of nourishing you!","Sinon l’infirmière va m'accuser de mal te nourrir !","","","","");
            AddRow("canteenMatt_matt_001","Yumi doesn't eat with you? I invited her to my table but she did not come.","Yumi mange pas avec vous ? Je l’avais invitée à ma table mais elle n’est pas venue.","","","","");
            // The slash-separated ending is part of the key itself.
            // GetRow("canteenOut_jeremie_001") does not match, because Contains compares the whole
            // string: it logs an error and returns null. Only "canteenOut_jeremie_001/auto/auto"
            // finds this row, since the shown code never cuts an ID at '/'.
            AddRow("canteenOut_jeremie_001/auto/auto","I'm going to the lab to contact Aelita, are you coming?","Je vais au labo pour recontacter Aelita, tu viens ?","","","","");
            AddRow("canteenOut_ulrich_001/auto/auto","Yeah ... not too late, I have martial art lessons tomorrow morning. I wouldn't like to come back at midnight.","Ouais... pas trop tard hein, j’ai cours d’art martiaux demain matin. Je voudrais pas rentrer à minuit.","","","","");
            AddRow("canteenOut_sissi_001/auto/sassy","Well.\nWhere are you going at midnight?","Tiens tiens.\nOù est-ce que vous allez à minuit ?","","","","");
            AddRow("canteenOut_ulrich_002/auto/dismiss","I don't see what you're talking about.","J'vois pas de quoi tu parles.","","","","");
            AddRow("canteenOut_sissi_002/auto/auto","Ulrich darling ... it's daring to lie as roughly to the principal's daughter.","Ulrich chéri... C'est osé de mentir aussi grossièrement à la fille du Proviseur.","","","","");
            AddRow("canteenOut_ulrich_003/auto/auto","It is also really dared to talk about yourself in the third person.","C'est aussi vachement osé de parler de soi à la troisième personne.","","","","");
            AddRow("canteenOut_sissi_003/auto/pleading","Come on, I tell you a secret, and you tell me yours! You knew ...","Allez, je te dis un secret, et tu me dis les tiens ! Tu savais que...","","","","");
            AddRow("canteenOut_ulrich_004/auto/auto","I have nothing to do with your secrets.","J'en ai rien à faire de tes secrets.","","","","");
            AddRow("canteenOut_sissi_004/auto/frown","Pff .. it's really not nice!","Pff.. C’est vraiment pas sympa !","","","","");
            AddRow("canteenOut_odd_001/auto/auto","It's true that Ulrich! By force you will never conclude both.","C’est vrai ça Ulrich ! A force vous allez jamais conclure tout les deux.","","","","");
            AddRow("canteenOut_ulrich_005/auto/auto","You laugh, it's not me, it's his great love, it's you!","Tu rigoles, c'est pas moi, c'est son grand amour, c'est toi !","","","","");
            AddRow("canteenOut_odd_002/auto/auto","Ah good ? Me and Sissi?","Ah bon ? Moi et Sissi ?","","","","");
            AddRow("canteenOut_ulrich_006/auto/auto","You are akeeper and she is a quiche. I find that it could stick between you two.","Toi t’es un goinfre et elle c’est une quiche. Je trouve que ça pourrait coller entre vous deux.","","","","");
            AddRow("canteenOut_sissi_005/auto/blushfrown","...","...","","","","");
            AddRow("canteenOut_odd_003/auto/auto","Hey, not bad. Have you been inspired by me for this one? Admit it.","Eh eh, pas mal. Tu t’es inspiré de moi de pour celle là ? Avoue-le.","","","","");
            AddRow("whereIsAelita_jeremie_001","Aelita ... where are you? ...","Aelita... Où est tu ?...","","","","");
            AddRow("whereIsAelita_jeremie_002","That's not normal ... She seems to have disappeared from radars ...","C'est pas normal ça... Elle semble avoir disparu des radars...","","","","");
            AddRow("elevatorYum_jeremie_001","Ah! Not too soon !","Ah ! Pas trop tôt !","","","","");
            AddRow("elevatorYum_yumi_001","Sorry, I had a board game evening with my family, I couldn't get erased easily.","Désolé, j'avais soirée jeux de société avec ma famille, j'ai pas pu m'éclipser facilement.","","","","");
            AddRow("elevatorYum_jeremie_002","ODD is not with you?","Odd n'es pas avec vous ?","","","","");
            AddRow("elevatorYum_ulrich_001","He told me that he caught up with us.","Il m'a dit qu'il nous rattrapait.","","","","");
            AddRow("elevatorYum_yumi_002","Have you heard from Aelita?","Tu as eu des nouvelles d’Aelita ?","","","","");
            AddRow("elevatorYum_jeremie_003","Yes ... well no, precisely. I thought she didn't answer me anymore because we had argued.","Oui... Enfin non, justement. Je pensais qu'elle ne me répondait plus parce qu'on s'étaient disputés.","","","","");
            AddRow("elevatorYum_jeremie_004","But there the locator no longer gives anything.\nShe is not found.\nI try a more advanced system ...","Mais là le localisateur ne donne plus rien.\nElle est introuvable.\nJ'essaye un système plus avançé...","","","","");
            AddRow("elevatorYum_jeremie_005","Have you ready to dive on Lyoko as soon as I have new.","Tenez vous prêts à plonger sur Lyoko dès que j'ai du nouveau.","","","","");
            // Many of the following rows are long sentences, and AddRow stores them exactly as
            // written. Nothing here trims, splits or limits their length, so any wrapping or
            // truncation must happen wherever the text is displayed.
            AddRow("locConfirm_jeremie_001","Yes, she's here! It seems to be retained unconscious by a kind of digital guardian!","Oui, elle est là ! Elle semble retenue inconsciente par une sorte de gardien numérique !","","","","");
            AddRow("locConfirm_ulrich_001","Good. Are we going to demolish it and go back to sleep?","Bon. On va le démolir et on retourne dormir ?","","","","");
            AddRow("locConfirm_jeremie_002","Not so fast. It is impermeable to attacks.","Pas si vite. Il est imperméable aux attaques.","","","","");
            AddRow("locConfirm_yumi_001","What is the maneuver then?","C'est quoi la manoeuvre alors ?","","","","");
            AddRow("locConfirm_jeremie_003","I found a test program, dating from the creation of Lyoko.","J'ai trouvé un programme de test, datant de la création de Lyoko.","","","","");
            AddRow("locConfirm_jeremie_004","It will allow me to clone the appearance of a virtual entity, here Aelita.","Il va me permettre de cloner l'apparence d'une entité virtuelle, ici Aelita.","","","","");
            AddRow("locConfirm_jeremie_005","Approaching him from the goalkeeper - which is based on a purely visual recognition algorithm - the latter will start an analysis.","En l'approchant du gardien - qui se base sur un algorithme de reconnaissance purement visuel - ce dernier enclenchera une analyse.","","","","");
            AddRow("locConfirm_jeremie_006","In doing so, the guard will generate a contradictory request on the clone.","Ce faisant, le gardien génèrera une requête contradictoire sur le clone.","","","","");
            AddRow("locConfirm_jeremie_007","The causal loop should cause entropy that will release the subject.","La boucle causale devrait engendrer une entropie qui libérera le sujet.","","","","");
            AddRow("locConfirm_jeremie_008","Easy.","Facile.","","","","");
            AddRow("locConfirm_ulrich_002","...Eh ?","...Hein ?","","","","");
            AddRow("locConfirm_yumi_002","Basically Jeremiah will create an Aelita lure, and it will explode the goalkeeper.","En gros Jérémie va créer un leurre d'Aelita, et ça va faire exploser le gardien.","","","","");
            AddRow("locConfirm_jeremie_009","That's it. Bulk.","C'est ça. En gros.","","","","");
            AddRow("locConfirm_ulrich_003","Well ... what are we used for in it then?","Bah... on sert à quoi là dedans alors ?","","","","");
            AddRow("locConfirm_jeremie_010","I doubt that Xana leaves Aelita quiet after being released. You will escort it to the tower.","Je doute que Xana laisse Aelita tranquille après avoir été libérée. Vous l'escorterez jusqu'à la tour.","","","","");
            AddRow("afterFreeAe_jeremie_001","What happened?","Que s'est-il passé?","","","","");
            AddRow("afterFreeAe_aelita_001","I was looking for information for the materialization program in a tower.","Je cherchais des informations pour le programme de materialisation dans une tour.","","","","");
            AddRow("afterFreeAe_aelita_002","And this monster appeared!\nI have never seen that.","Et ce monstre est apparu !\nJe n'ai jamais vu ça.","","","","");
            AddRow("afterFreeAe_jeremie_002","It is a kind of supercomputer program that he corrupted.","C'est une sorte de programme du supercalculateur qu'il a corrompu.","","","","");
            AddRow("afterFreeAe_jeremie_003","He had to have access to the supercomputer in the past. I would even say that it was created here.","Il a du avoir accès au supercalculateur dans le passé. Je dirais même qu'il a été créé ici.","","","","");
            AddRow("afterFreeAe_yumi_001","Do you mean that Xana was created by the same person who created Lyoko?","Tu veux dire que Xana à été créé par la même personne qui à créer Lyoko ?","","","","");
            AddRow("afterFreeAe_ulrich_001","It makes no sense.","Ca ne fait aucun sens.","","","","");
            AddRow("afterFreeAe_jeremie_004","Okay, I remotely and we see that next time.","Bon, je vous rematerialise et on voit ça une prochaine fois.","","","","");
            AddRow("afterFreeAe_aelita_003","No wait. I can finish at least the search I had started and send you the data.","Non attends. Je peux finir au moins la recherche que j'avais commencer et t'envoyer les données.","","","","");
            AddRow("afterFreeAe_jeremie_005","Are you sure? You were locked up for at least two days!","Tu es sûre? Tu as été enfermée pendant au moins deux jours !","","","","");
            AddRow("afterFreeAe_aelita_004","It was like a long dream you know. I finally discovered what it looked like to rest!","C'était comme un long rêve tu sais. J'ai enfin découvert à quoi ça ressemblait de se reposer !","","","","");
            AddRow("afterFreeAe_ulrich_002","If you could spot it in Einstein, it would not be an evil.","Si tu pouvais le repèter à Einstein, ce serait pas un mal.","","","","");
            AddRow("labAgain_jeremie_001","Bravo Aelita, well played!","Bravo Aelita, bien joué !","","","","");
            AddRow("labAgain_aelita_001","Thank you for freeing me!","Merci de m'avoir libéré !","","","","");
            AddRow("labAgain_jeremie_002","It's nothing.","Ce n'est rien.","","","","");
            AddRow("labAgain_odd_001","It's good Romeo! I'm here, sorry for the delay!","C'est bon Roméo ! J'suis là, désolé pour le retard !","","","","");
            AddRow("labAgain_odd_002","So where are the monsters?!","Alors ils sont où les monstres ?!","","","","");
            AddRow("sewerStart_yumi_001","So ... Aelita had been captured just after the evening at home?","Donc... Aelita s'était faite capturée juste après la soirée chez moi ?","","","","");
            AddRow("sewerStart_jeremie_001","Yes, for two days ... in a sense it reassures me.","Oui, durant deux jours... Dans un sens ça me rassure.","","","","");
            AddRow("sewerStart_ulrich_001","Uh. Explained?","Heu. Expliques ?","","","","");
            AddRow("sewerStart_jeremie_002","I thought she was making my head because we argued.","Je croyais qu'elle me faisait la tête parce qu'on s'était disputés.","","","","");
            AddRow("sewerStart_odd_001","At worst it would have been enough to wait a little. Girls are all revolving afterwards.","Au pire il aurait suffit d'attendre un peu. Les filles se ravisent toutes après coup.","","","","");
            AddRow("sewerStart_odd_002","You wouldn't even need to take the first step.","T'aurais même pas eu besoin de faire le premier pas.","","","","");
            AddRow("sewerStart_ulrich_002","So no. We will avoid the advice of Odd the fall","Alors non. On va éviter les conseils de odd le tombeur","","","","");
            AddRow("sewerStart_yumi_002","Yeah, it's a craigno.","Ouais, c'est craignos.","","","","");
            AddRow("sewerStart_odd_003","The jealous. All because you don't know how to talk to each other.","Les jaloux. Tout ça parce que vous savez pas vous parler tout les deux.","","","","");
            AddRow("sewerStart_yumi_003","... We know very well well!","...On sait très bien parler !","","","","");
            AddRow("sewerStart_ulrich_003","Perfectly!","Parfaitement !","","","","");
            AddRow("spotByHerb_herve_001","Ah ah! I saw you!","Ah ah ! J’vous ai vu !","","","","");
            AddRow("spotByHerb_herve_002","So you're going to tell me what's the way!","Alors vous allez me dire c’est quoi le chemin !","","","","");
            AddRow("spotByHerb_jeremie_001","The path ?","Le chemin ?","","","","");
            AddRow("spotByHerb_herve_003","Yes your way to run away from school in the gentle school!","Oui votre chemin pour vous enfuir de l’école en douce !","","","","");
            AddRow("spotByHerb_ulrich_001","We don't see what you are talking about.","On vois pas de quoi tu veux parler.","","","","");
            AddRow("spotByHerb_herve_004","Oh yeah. And if I will notify the principal I have seen there?","Ah ouais. Et si je vais prévenir le Proviseur que je vous ai vu là ?","","","","");
            AddRow("spotByHerb_odd_001","Yeah. So do that. And you will also explain to him why you were outside the dormitories at this time!","Ouais. Fait donc ça. Et tu lui expliqueras aussi pourquoi t’étais en dehors des dortoirs à cette heure-ci !","","","","");
            AddRow("spotByHerb_herve_005","But I ... Rhaa! (he leaves)","Mais je… Rhaa! (il s’en va)","","","","");
            // The fr value ends in a trailing space, and the next row's French text does too.
            // AddRow stores strings unchanged, so that space is part of the value any caller reads
            // back.
            AddRow("spotByHerb_odd_002","Sacred Hervé.","Sacré Hervé. ","","","","");
            AddRow("spotByHerb_jeremie_002","It becomes urgent that he stops sticking us to the Basques.","Ca devient urgent qu'il arrête de nous coller aux basques. ","","","","");
            AddRow("spotByHerb_ulrich_002","Imagine that the existence of the passage through the sewers has burst into students ...","Imaginez que l'existence du passage par les égouts s’ébruite auprès des élèves…","","","","");
            AddRow("spotByHerb_ulrich_003","Exact. We would finish with curious people who would follow us to the factory.","Exact. On finirait avec des curieux qui nous suivraient jusqu’à l’usine.","","","","");
            AddRow("classWhereIsOdd_jeremie_001","You didn't saw Odd by any chance ?","Hé Ulrich, t'as pas vu Odd ?","","","","");
            AddRow("classWhereIsOdd_ulrich_001","I thought he was behind you.","Je croyais qu'il t'avais suivi.","","","","");
            AddRow("classWhereIsOdd_herb_001","Mrs. Hertz! Ulrich is not following the class and he is making noise!","Madame Hertz ! Ulrich ne suit pas le cours et il fait du bruit !","","","","");
            AddRow("classWhereIsOdd_hertz_001","Mr. Stern, I don't think you can have the luxury of not taking my course.","Monsieur Stern, je ne pense pas que vous puissiez avoir le luxe de ne pas suivre mon cours.","","","","");
            AddRow("classWhereIsOdd_hertz_002","Unless you want to discuss protons and electrons with the principal?","A moins que vous ne souhaitiez discuter protons et electrons avec Monsieur Le Principal ?","","","","");
            AddRow("classWhereIsOdd_jeremie_002","This is my fault.","C'est ma faute m'dame.","","","","");
            AddRow("classWhereIsOdd_hertz_003","Let's go good Jeremiah. No need to take the blame for your comrade.","Allons bon Jérémie. Nul besoin de prendre le blâme pour votre camarade.","","","","");
            AddRow("classWhereIsOdd_ulrich_002","(Whispering) She really has the right one ...","(Chuchotant) Elle t'a vraiment a la bonne...","","","","");
            AddRow("classWhereIsOdd_jeremie_003","(Do not say anything)","(Ne rien dire)","","","","");
            AddRow("classWhereIsOdd_ulrich_003","(Whispering) It starts well ...","(Chuchotant) Ça commence bien…","","","","");
            AddRow("wakeupEverybody_odd_001","I'm sick.","Je suis malade...","","","","");
            AddRow("wakeupEverybody_ulrich_001","Obviously yeah, walking around barefoot at midnight outside...","Tu m'étonnes, à te balader pied nu à minuit dehors...","","","","");
            AddRow("wakeupEverybody_odd_002","Take care of kiwi.\nIf I die. Make me funeral worthy of me.","Occupez vous de Kiwi.\nSi je meurt. Faites moi des funérailles dignes de moi.","","","","");
            AddRow("wakeupEverybody_ulrich_002","I have sports lessons this morning. I can't take care of your clebs.","J'ai cours de sport ce matin. Je peux pas m'occuper de ton clebs.","","","","");
            AddRow("wakeupEverybody_ulrich_003","And if Jim falls on it, we get fired.","Et si Jim tombe dessus, on se fait virer.","","","","");
            AddRow("wakeupEverybody_jeremie_001","Don't panic, I'll take it with me.","Pas de panique, je vais le prendre avec moi.","","","","");
            AddRow("kiwiAe_kiwi_001","WAF!","Waf!","","","","");
            AddRow("kiwiAe_aelita_001","What is this?","Qu'est ce que c'est?","","","","");
            AddRow("kiwiAe_jeremie_001","It's Kiwi. The Odd dog.","C'est Kiwi. Le chien de Odd.","","","","");
            AddRow("kiwiAe_jeremie_002","Have you ever seen it?","Tu l'as jamais vu ?","","","","");
            AddRow("kiwiAe_aelita_002","Never in real life. Odd talks about it a lot but that's it.","Jamais en vrai non. Odd m'en parle beaucoup mais c'est tout.","","","","");
            AddRow("kiwiAe_jeremie_003","You want to see it ? Hold on...","Tu veux le voir ? Attends...","","","","");
            AddRow("kiwiAe_aelita_003","HM ... I thought he was bigger. And much more frightening.","Hm...Je pensais qu'il était plus gros. Et bien plus effrayant.","","","","");
            AddRow("kiwiAe_jeremie_004","Ah yes ... we are far from it.","Ah oui... On en est loin en effet.","","","","");
            AddRow("kiwiFlee_jeremie_001","Kiwi, come back here!","Kiwi, revient ici !","","","","");
            AddRow("kiwiFlee_jeremie_002","I remind you of Aelita, urgency!","J'te rappelle Aelita, urgence !","","","","");
            AddRow("kiwiFlee_nicolas_001","The dog left there!","Le chien est parti là bas !","","","","");
            // The speaker name "Herb:" sits inside both the en and fr text, not only in the key.
            // The same happens in the "Nicolas:" row below and in a later "Ulrich:" row. Consumers
            // receive those prefixes as part of the dialogue string.
            AddRow("kiwiFlee_herve_001","Herb: But you shut up! Let Jeremiah manage, that's her problem!","Herb: Mais tais-toi idiot ! Laisse Jérémie se débrouiller, c'est son problème !","","","","");
            AddRow("kiwiFlee_nicolas_002","Nicolas: But I like this dog me","Nicolas :  Mais j'aime bien ce chien moi ","","","","");
            AddRow("kiwiFlee_herve_002","Well that’s the only reason why we don’t denounce it! Come on, you said you would help me prepare my things.","Bah c’est bien la seule raison pour laquelle on le dénonce pas ! Allez viens, t'as dit que tu m'aiderais à préparer mes affaires.","","","","");
            AddRow("kiwiFlee_nicolas_003","No, I'm going to get the dog! Dogs are man's best friends!","Non je vais aller chercher le chien ! Les chiens c'est les meilleurs amis de l'homme !","","","","");
            AddRow("kiwiFlee_herve_003","Traitor…","Traître…","","","","");
            AddRow("kiwiFleeTheo_theo_001","The Dellarobbia dog? I didn't even know he had one.","Le chien de Dellarobbia ? Je savais même pas qu’il en avait un.","","","","");
            AddRow("kiwiFleeMathias_mathias_001","Isn't animals prohibited within the establishment's grounds?","C’est pas interdit les animaux dans l’enceinte de l’etablissement?","","","","");
            AddRow("kiwiFleeEmilie_emilie_001","I saw nothing past, he must still be in the building.","J'ai rien vu passé, il doit encore être dans le bâtiment. ","","","","");
            AddRow("kiwiFleeHeidi_heidi_001","What are you doing upstairs girls?\nI'm going to tell Mr. Jim if you stay too much there!","Qu'est ce que tu fais à l’étage des filles toi ?\nJ'vais le dire à Monsieur Jim si tu restes trop là!","","","","");
            AddRow("kiwiFleeTamiya_tamiya_001","Damn, I hope Jim will not fall on him!","Mince, j’espère que Jim va pas lui tomber dessus!","","","","");
            AddRow("nicSawStairs_nicolas_001","Jeremiah! I saw the Odd dog go up by the hatch! But there is Jim here.","Jérémie! J’ai vu le chien de Odd monter par la trappe! Mais il y a Jim ici.","","","","");
            AddRow("nicAtticArrival_jim_001","Here then. Belpois and Poliakoff. It is an unexpected duo.\nDo not drag too much with it.","Tiens donc. Belpois et Poliakoff. C'est un duo inattendu.\nNe trainez pas trop par la.","","","","");
            AddRow("nicAtticArrival_jim_002","I retouch all the wiring of the network here, it would be a shame to take a discharge.\nEspecially since I’ve already taken a juice this morning.","Je retouche a tout le cablage du réseau ici, ce serait dommage de se prendre une décharge.\nSurtout que je me suis déjà pris un coup de jus ce matin.","","","","");
            AddRow("nicAtticArrival_jim_003","Is Delarobbia around?","Est-ce que Delarobbia est dans les parages ?","","","","");
            AddRow("nicAtticArrival_jeremie_001","Uh not M'Sieur.","Heu non m'sieur.","","","","");
            AddRow("nicAtticArrival_jim_004","Well, that's good, it limits the risks.","Bon, c'est bien, ça limite les risques.","","","","");
            // From here, several keys are bare names that repeat. "jim" is added five times in
            // this chapter, "jeremie" eight times, "nicolas" four times and "odd" three times.
            // AddRow has no duplicate check, so each one is appended to both lists. GetRow uses
            // IndexOf, which returns the first match, so GetRow("jim") always returns this row
            // ("No seriously. Poliakoff makes you miseries?"). The later "jim" rows can be reached
            // only by indexing Rows directly.
            AddRow("jim","No seriously. Poliakoff makes you miseries?\nHave you lost a bet?","Non sérieusement. Poliakoff te fait des misères ?\nVous avez perdu un pari ?","","","","");
            AddRow("jeremie","No no I assure you.","Non non j’vous assure.","","","","");
            AddRow("jim","Why are you there by the way. Were you looking for me?","Pourquoi vous êtes là au fait. Vous me cherchiez ?","","","","");
            // This is the first "nicolas" key, so this row is the one GetRow("nicolas") returns.
            // The three later rows with the same key are kept in both lists at their own
            // positions.
            AddRow("nicolas","Oh yes that's true that M'Sieur Msieur! There is the sink of my fleeing room! It will flood everything!","Oh oui c'est vrai ça m'sieur m'sieur! Ya le lavabo de ma chambre qui fuit! ça va tout inonder !","","","","");
            AddRow("jim","But ... couldn't you say it earlier?! I'm going.","Mais... tu pouvais pas le dire plus tôt ?!  J'y vas.","","","","");
            AddRow("jim","Well but wait ... there's no sink in your room!","Eh mais attends... Y'a pas de lavabo dans ta chambre !","","","","");
            AddRow("nicTaunt_herve_001","You're too naive Nicolas. Do you think his dog fled alone?","T'es trop naïf Nicolas. Tu crois que son chien s’est enfui tout seul ?","","","","");
            AddRow("nicTaunt_herve_002","He let go of the dog because he knew I spied on it!","Il a lâcher le chien parce qu'il savait que je l'espionnait !","","","","");
            AddRow("nicTaunt_nicolas_001","But ... why were you spying on it?","Mais… Pourquoi tu l’espionnait ?","","","","");
            AddRow("nicTaunt_herve_003","Well because Sissi wants to know everything about it!","Bah parce que Sissi veut tout savoir pardi !","","","","");
            AddRow("nicTaunt_herve_004","How do you want her to appreciate us if we don't prove to her that we are used for something?!","Comment tu veux qu’elle nous apprécie si on lui prouve pas qu'on sert à quelque chose ?!","","","","");
            AddRow("nicTaunt_nicolas_002","But you're too obsessed! It's like your thing to find out how they get out of school!","Mais t'es trop un obsédé ! C’est comme ton truc de trouver comment ils sortent soit disant de l'école !","","","","");
            AddRow("nicTaunt_herve_005","I'm telling you! They have secrets! It's important to have all the cards in hand!","Je te le dis! Ils ont des secrets ! C'est important d'avoir toutes les cartes en main !","","","","");
            AddRow("nicTaunt_nicolas_003","I thought there, most importantly, it was that you don't miss your train:","Je croyais que là, le plus important, c'était que tu rates pas ton train :","","","","");
            AddRow("nicTaunt_herve_006","Ah damn zut! Yes, I am depicting! It's your fault, you deconcentrate me!","Ah zut zut ! Oui, je me depêche ! C'est ta faute, tu m'a déconcentrer !","","","","");
            AddRow("nicBattery_nicolas_001","This is the battery that I used during music last year!","C'est la batterie que j'utilisais en cours de musique l'année dernière !","","","","");
            AddRow("nicBattery_jeremie_001","That's true. Odd and Ulrich even took you in their group!","C'est vrai, ça. Odd et Ulrich t'avaient même pris dans leur groupe !","","","","");
            AddRow("nicBattery_nicolas_002","Yeah, and there was Yumi too.","Ouais, et y'avais Yumi aussi.","","","","");
            AddRow("nicBattery_jeremie_002","Didn't you continue? I remember that vaguely a representation.","Vous avez pas continuer ? Je me rappelle que vaguement d'une représentation.","","","","");
            AddRow("nicBattery_nicolas_003","Bah Yumi sang really badly.\nSo it broke my ears and I left.","Bah Yumi chantait vachement mal.\nDu coup ça me cassait les oreilles et je suis parti.","","","","");
            AddRow("nicBattery_jeremie_003","Ah...","Ah...","","","","");
            AddRow("nicTrainAlert_nicolas_001","But I can't help it if your train is not there!","Mais j’y peux rien si ton train il est pas là!","","","","");
            AddRow("nicTrainAlert_nicolas_002","I am not a train controller first!","J'suis pas controleur de train d'abord !","","","","");
            AddRow("nicTrainAlert_nicolas_003","My dad is train controller.","Mon papa il est controleur de train.","","","","");
            AddRow("nicTrainAlert_herve_001","My train to change destination without warning and the chief of board does not mean anything to us.","Mon train à changer de destination sans prévenir et le chef de bord ne veux rien nous dire.","","","","");
            AddRow("jeremie","Odd? Wasn't you in your bed?","Odd ? T'étais pas dans ton lit?","","","","");
            // This is the first "odd" key, so GetRow("odd") resolves to this row. The two later
            // "odd" rows are stored but are never the first match.
            AddRow("odd","I would like to, I was seeing how to go Kwi but I did not find you and your TV she turned on to talk about a train that went into a vrille ... Is it Xana?","Je voudrais bien, je v'nais voir comment allais Kiwi mais je t'ai pas trouvé et ta tv elle s'est allumée pour parler d'un train qui est parti en vrille..C'est Xana ?.","","","","");
            AddRow("jeremie","Xana ...","Xana...","","","","");
            AddRow("jeremie","Take my laptop and connect it ...","Prends mon portable et va le brancher…","","","","");
            AddRow("odd","... On the roof of the science building, I do that.","…Sur l’antenne du toit du bâtiment des sciences, je fais ça.","","","","");
            AddRow("jeremie","Tell Yumi to join me at the gymnasium!","Dis à Yumi de me rejoindre au gymnase!","","","","");
            AddRow("odd","OK!","ok!","","","","");
            AddRow("jeremie","Well, I have a problem there. I have to get out of here, but without Jim caught me.","Bon, j’ai un problème là. Il faut que je sorte d’ici, mais sans que Jim me choppe.","","","","");
            AddRow("jeremie","It's like ... urgent.","C'est genre... urgent.","","","","");
            AddRow("nicolas","Hervé was right, you really do things.","Hervé avait raison, vous faites vraiment des trucs.","","","","");
            AddRow("jeremie","Listen, if you allow me to go out I swear to tell you everything.","Ecoute, si tu me permet de sortir je te jure de tout te raconter.","","","","");
            AddRow("nicolas","I don’t make up your stories. There's only Hervé who is interested.","Moi j’men fiche d'vos histoires. Y'a que Hervé qui est intéressé.","","","","");
            AddRow("nicolas","If it can prevent Kiwi from being surprised, that's all I want.","SI ça peut éviter à Kiwi d’être surpris, c’est tout ce que je veux.","","","","");
            // Keys return to the prefixed, numbered form here. Those keys are unique among the
            // rows shown, so each is found by GetRow at its own position.
            AddRow("nicAtticGetOut_jim_001","Poliakoff, you go back to me like this and I swear you are going to have a week of an hour of glue.","Poliakoff, tu me refait un coup pareil et je te jure que tu vas avoir une semaine d'heure de colle. ","","","","");
            AddRow("nicAtticGetOut_jim_002","Come down from there. It's not the floor of boys, it's not even that of girls! It is...","Descend de là. C'est pas l'étage des garçons, c'est même pas celui des filles ! C'est...","","","","");
            AddRow("nicAtticGetOut_jim_003","It is that of ... from ... from me! It's my floor, and that's it!\nCome on, wind!","C'est celui des… de… De moi! C’est MON étage, et c'est tout !\nAllez, du vent !","","","","");
            // "milly" occurs only once, so GetRow("milly") returns this row directly. The "jim"
            // row after it is the fifth with that key and, like the others after the first, is not
            // returned by name.
            AddRow("milly","M'Sieur Mesieur, there's a rat in the corridor!","M'sieur m'sieur, y'a un rat dans le couloir!","","","","");
            AddRow("jim","Damn good evening! I'm coming !","Bon sang de bonsoir ! J'arrive !","","","","");
            AddRow("gymArriveAlert_jeremie_001","So don't you answer the phone?","Alors tu réponds pas au téléphone ?","","","","");
            AddRow("gymArriveAlert_ulrich_001","I can't be connected continuously Einstein!\n...What is the problem ?","Je peux pas être branché en continu Einstein !\n...C’est quoi le problème ?","","","","");
            AddRow("gymArriveAlert_jeremie_002","It's Hervé's train! Xana seized it!","C'est le train d'Hervé ! Xana s'en est emparé !","","","","");
            AddRow("gymArriveAlert_ulrich_002","And what ? Will he get him late than usual?","Et quoi ? Il va le mettre plus en retard que d'habitude ?","","","","");
            AddRow("gymArriveAlert_jeremie_003","I would like it to be that. No, he will make a direct package with a convoy of dangerous materials.","J'aimerais que ce soit que ça. Non, il va faire une colision directe avec un convoi de matières dangereuses.","","","","");
            AddRow("gymArriveAlert_yumi_001","Xana who converted into a rail traffic controller. We will have seen it all...","Xana qui se reconverti en contrôleur de trafic ferroviaire. On aura tout vu...","","","","");
            // Rows keep using the usual prefixed keys to the end of the chapter, so the repeated
            // bare-name keys are confined to the stretch above.
            AddRow("afterAtk_odd_001","I completely missed the supervised English duty, so I'm not against a return to the past!","J'ai complètement raté le devoir surveillé d'Anglais, donc je suis pas contre un retour vers le passé!","","","","");
            AddRow("afterAtk_jeremie_001","You worry, given the situation that the whole region has just experienced, I think we can afford it.","T'inquiètes, vu la situation que vient de vivre la région entière, je pense qu'on peut se le permettre.","","","","");
            AddRow("afterAtk_yumi_001","Will the nuclear battery be held?","La pile nucléaire va tenir le coup?","","","","");
            AddRow("afterAtk_jeremie_002","It is weak. But I think it will go yes.","Elle est faible. Mais je pense que ça ira oui.","","","","");
            AddRow("herbSpotAgain_odd_001","Ulrich and Odd hanging from the grid.\n(Ouch)","Ulrich et Odd accrochés à la grille.\n(ouch)","","","","");
            AddRow("herbSpotAgain_ulrich_001","Well he comes there? We start to have cramps.","Bon il vient là ? On commence à avoir des crampes.","","","","");
            AddRow("herbSpotAgain_herve_001","You will see Sissi, this is the time they are generally coming back ...","Tu vas voir Sissi, c’est l’heure à laquelle ils rentrent généralement…","","","","");
            AddRow("herbSpotAgain_sissi_001","It is rather interest to be right, there I miss my show on TV.","T’as plutôt intérêt à avoir raison, là je rate mon émission à la télé.","","","","");
            AddRow("herbSpotAgain_sissi_002","Tonight it was Sveltesse 2000, there is Cynthia who will discover the truth about Rachel and ...","Ce soir c’était Sveltesse 2000, y’a Cynthia qui va découvrir la vérité sur Rachel et…","","","","");
            AddRow("herbSpotAgain_jeremie_001","(It's good they arrive!)","(C’est bon ils arrivent!)","","","","");
            AddRow("herbSpotAgain_ulrich_002","Ulrich: And hop! (jump on the floor type in his hands)","Ulrich: Et hop! (saute sur le sol tape dans ses mains)","","","","");
            AddRow("herbSpotAgain_herve_002","But…","Mais…","","","","");
            AddRow("herbSpotAgain_ulrich_003","Oh bah! Sissi and Hervé! If I expected.","Oh bah! Sissi et Hervé! Si je m’attendais.","","","","");
            AddRow("herbSpotAgain_odd_002","So there, I admit. You grilled us well.","Alors là, j’avoue. Vous nous avez bien grillés.","","","","");
            AddRow("herbSpotAgain_herve_003","But… are you climbing the park grid?!","Mais… Vous grimpez la grille du parc ?!","","","","");
            AddRow("herbSpotAgain_ulrich_004","Well yes, it's sporty .. but even Jeremiah arrives there with training!","Bah oui, c’est sportif.. Mais même Jérémie y arrive avec de l’entrainement !","","","","");
            AddRow("herbSpotAgain_herve_004","Well… well here is Sissi! I found you a new way to go out!","Bon… bah voilà Sissi ! Je t’ai trouvé une nouvelle manière de sortir !","","","","");
            AddRow("herbSpotAgain_sissi_003","No, but do you want to laugh? Do you take me for an Amazon or something like it? I don't do pole jump!","Nan mais tu veux rire ? Tu me prends pour une amazone ou un truc du genre ? Je fais pas du saut à la perche !","","","","");
            AddRow("herbSpotAgain_nicolas_001","Go ahead you show us the example;","Vas-y toi montre nous l'exemple;","","","","");
            AddRow("herbSpotAgain_sissi_004","It's the blow to break your legs this thing!","C'est le coup à se casser les jambes ce truc !","","","","");
            AddRow("herbSpotAgain_nicolas_002","Well, why do you offer? It's stupid !","Bah alors pourquoi tu proposes ? C'est débile !","","","","");
            AddRow("herbSpotAgain_herve_005","But I..","Mais… je..","","","","");
            AddRow("findingCatEnd_herve_001","Wait.. Sissi... I swear that...","Attendez... Sissi... Je jure que...","","","","");
            AddRow("findingCatEnd_herve_002","I'm a lost cause.","C'est peine perdue.","","","","");
            AddRow("findingCatEnd_herve_003","Well, do you make anything of it?","Bon vous en faites quelque chose ?","","","","");
            AddRow("findingCatEnd_odd_001","Eh ?","Hein ?","","","","");
            AddRow("findingCatEnd_herve_004","Your cat is too adorable.","Il est trop adorable votre chat.","","","","");
            AddRow("findingCatEnd_odd_002","...","...","","","","");
            AddRow("findingCatEnd_herve_005","What. I don't have the right to love cats?","Quoi. J'ai pas le droit d'aimer les chats ?","","","","");
            AddRow("findingCatEnd_ulrich_001","I thought you didn't like animals.","Je croyais que t'aimais pas les animaux.","","","","");
            AddRow("findingCatEnd_herve_006","No, it's dogs that I don't like. Not cats!","Non c'est les chiens que j'aime pas. Pas les chats !","","","","");
            AddRow("findingCatEnd_ulrich_002","Uh ... if you want, you can take care of it.","Heu... Si tu veux, tu peux t'en occuper.","","","","");
            AddRow("findingCatEnd_herve_007","Oh yes ? Really ?","Ah oui ? Vraiment ?","","","","");
            AddRow("findingCatEnd_odd_003","Yes, we will do a vacation, he was so busy ... And then we already kiwi.","Oui, nous ça nous fera des vacances, il nous occupait tellement... Et puis on a déjà Kiwi.","","","","");
            AddRow("findingCatEnd_herve_008","Oh thank you! THANK YOU !","Oh merci! MERCI !","","","","");
            AddRow("findingCatEnd_herve_009","The first one that touches Felix he would be dealing with me!","Le premier qui touche à Felix il aurait affaire à moi !","","","","");
            AddRow("findingCatEnd_nicolas_001","Felix?","Felix ?","","","","");
            AddRow("findingCatEnd_herve_010","Yes, that's how I'm going to call it!","Oui, c'est comme ça que je vais l'appeller !","","","","");
            AddRow("findingCatEnd_nicolas_002","I never saw you like that.","Je t'ai jamais vu comme ça.","","","","");
            AddRow("findingCatEnd_odd_004","Do you cry?","Est-ce que... tu pleures ?","","","","");
            AddRow("findingCatEnd_herve_011","Yes ! I am allergic to cats!","Oui ! Je suis allergique aux chats !","","","","");
            AddRow("findingCatEnd_herve_012","...","...","","","","");
            AddRow("findingCatEnd_yumi_001","It's not a good idea of \u200B\u200B...","C'est ptèt pas une bonne idée de...","","","","");
            AddRow("findingCatEnd_herve_013","I do not care.","Je m'en fiche.","","","","");
            AddRow("findingCatEnd_yumi_002","Hey. Hervé the friend of animals ... if I expected it.","Eh beh. Hervé l'ami des animaux...Si je m'y attendais.","","","","");
            AddRow("findingCatEnd_ulrich_003","At least he will let go of the sneakers for a while.","Au moins il nous lâchera les baskets quelques temps.","","","","");
            AddRow("findingCatEnd_odd_005","Awwh. I'm getting sleepy with all that.","Awwh. Je commence à m'endormir avec tout ça.","","","","");
            AddRow("findingCatEnd_odd_006","A good night's sleep ! A !","Une bonne nuit de sommeil ! Une !","","","","");
            AddRow("findingCatEnd_yumi_003","No late night, eh Einstein?","Pas de veillée tard hein Einstein ?","","","","");
            // This key spells the name "jeremy", while the other keys here use "jeremie". Because
            // matching is exact, "findingCatEnd_jeremie_001" finds nothing: it logs an error and
            // returns null. Only this spelling reaches the row.
            AddRow("findingCatEnd_jeremy_001","Don't worry, I'm resting tonight.","Pas de souci, ce soir je me repose.","","","","");
            AddRow("beforeDreams_aelita_001","I didn't have time to thank you for saving me from Xana's digital goalkeeper.","Je n'ai pas eu le temps de te remercier pour m’avoir sauvé du gardien numérique de Xana.","","","","");
            AddRow("beforeDreams_jeremie_001","I was really afraid of not hearing from you anymore. A little more and I would have virtualized directly!","J’avais vraiment peur de ne plus avoir de tes nouvelles. Un peu plus et je me serais virtualisé directement !","","","","");
            AddRow("beforeDreams_aelita_002","Do you imagine? On Lyoko? What would you look like?","Tu t’imagines ? Sur Lyoko ? Tu ressemblerais à quoi ?","","","","");
            AddRow("beforeDreams_jeremie_002","I never asked myself the question.","Je me suis jamais posé la question.","","","","");
            AddRow("beforeDreams_aelita_003","It's a shame that you don't come, we would have a clear heart.","C'est dommage que tu ne viennes pas, on en aurait le coeur net.","","","","");
            AddRow("beforeDreams_jeremie_003","Bein heu. Is that .. I have to do on earth and you know the virtual worlds me ..","Bein heu. C'est que.. j'ai a faire sur terre et tu sais les mondes virtuels moi..","","","","");
            AddRow("beforeDreams_aelita_004","I laugh Jeremiah. I understand, you know, your world is much more interesting than mine.","Je rigole Jérémie. Je comprends, tu sais, ton monde est bien plus intéressant que le mien.","","","","");
            AddRow("beforeDreams_jeremie_004","… But you know if you want me to come, I jump in a scanner huh!","… Mais tu sais si tu veux que je vienne vraiment, je saute dans un scanner hein !","","","","");
            AddRow("beforeDreams_aelita_005","I prefer to know you safely on Earth to fight against Sissi and his band rather than a bunch of Kankrelats!","Je préfère te savoir en sécurité sur Terre à te battre contre Sissi et sa bande plutôt que contre une bande de kankrelats !","","","","");
            AddRow("beforeDreams_jeremie_005","It may not be so different.","C’est peut être pas si différent..","","","","");
            AddRow("beforeDreams_jeremie_006","...","...","","","","");
            AddRow("beforeDreams_jeremie_007","Good on this horrible idea, I will leave you and follow the advice of ODD.","Bon sur cette horrible idée, je vais te laisser et suivre le conseil de Odd.","","","","");
            // This is the last row added. The constructor makes 286 AddRow calls, so after
            // construction both lists hold 286 entries at indices 0 to 285, as long as no other
            // code has called AddRow or ClearRows since.
            AddRow("beforeDreams_aelita_006","Have nice dreams.","Fait de beaux rêves.","","","","");
        }
        /// <summary>
        /// The first read of this property touches NestedDB for the first time, which runs its
        /// initialiser, creates the Ch05 object and so fills every row. Later reads return that
        /// same object without rebuilding it. The runtime runs a type initialiser only once, and
        /// other threads that arrive during it wait until it finishes.
        /// </summary>
        public static Ch05 Instance { get { return NestedDB.instance; } }
        /// <summary>
        /// This nested class exists so the table is built only when NestedDB.instance is first
        /// read. Its explicit static constructor stops that from happening any earlier. The field
        /// is readonly, so the reference can never be swapped for another Ch05, but the lists
        /// inside the object can still be changed through AddRow and ClearRows.
        /// </summary>
        class NestedDB { static NestedDB() { } internal static readonly Ch05 instance = new Ch05(); }
        /// <summary>
        /// This list runs parallel to rowIDs: the Row at index i belongs to the key at index i. It
        /// is public, so outside code can add or remove entries directly. Any such change must be
        /// mirrored in rowIDs, or GetRow will return a row from the wrong position or index past
        /// the end.
        /// </summary>
        public List<Row> Rows = new List<Row>();
        /// <summary>
        /// This method is public, so callers can append more rows after construction, and those
        /// rows become findable by GetRow at once. It does not check for duplicate or null IDs. An
        /// ID that already exists is appended again and stays hidden behind the earlier match.
        /// </summary>
        public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
		{
        	// The ID is appended before the Row. If building the Row or adding it throws, rowIDs
        	// ends up one entry longer than Rows. A later GetRow for that ID would then index one
        	// past the end of Rows and throw ArgumentOutOfRangeException.
        	rowIDs.Add(ID);
        	// The arguments go to Row in the same order this method receives them: ID, then en,
        	// fr, it, es, pl and pt. Keep that order in step with the parameter list if either one
        	// changes.
        	Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}
        /// <summary>
        /// The property simply wraps _rowIDs with no checks. Assigning a new list through the
        /// setter replaces the key list that AddRow, ClearRows and GetRow all use. The new list
        /// must match Rows index for index. Assigning null makes the next AddRow, ClearRows or
        /// GetRow throw NullReferenceException.
        /// </summary>
        public List<string> rowIDs { set { _rowIDs = value; } get { return _rowIDs; } }
        /// <summary>
        /// This backing field is also public, so outside code can reach the same list either
        /// through it or through rowIDs. The parallel-list rule applies whichever route is used.
        /// </summary>
        public List<string> _rowIDs = new List<string>();
        /// <summary>
        /// Both lists are emptied together so their lengths stay equal, at zero. The constructor
        /// does not run again, so Instance keeps returning this now-empty object. Every GetRow then
        /// logs an error and returns null until rows are added back through AddRow.
        /// </summary>
        public void ClearRows(){
        	rowIDs.Clear();
        	Rows.Clear();
        }
        /// <summary>
        /// The lookup takes two linear scans: Contains walks rowIDs to check the key exists, then
        /// IndexOf walks it again to find the position. Cost therefore grows with the row count for
        /// each call. The result depends entirely on rowIDs and Rows sharing the same order and
        /// length.
        /// </summary>
        public Row GetRow(string in_RowString)
		{
			// This starts as null and is returned unchanged when the key is missing. Row must be a
			// reference type for this assignment to compile.
			Row _row = null;
			// Matching is ordinal and case-sensitive, so "Jim" does not find "jim". A null
			// argument matches only if a null ID was added earlier. Otherwise it takes this branch
			// like any unknown key.
			if(!rowIDs.Contains(in_RowString)){
				// String concatenation treats a null argument as empty, so a null key produces a
				// message that starts with two quote marks. Debug.LogError writes an error entry
				// to the Unity console and returns without throwing, so execution carries on to
				// the return below.
				Debug.LogError("\"" + in_RowString + "\" is not a member of the \"Ch05\" IDs enumeration.");
				// Callers receive null for every unknown key, including an exact key whose suffix
				// or spelling differs. They must check for null before reading any field of the
				// result.
				return _row;
			}

			// IndexOf returns the first position of the key. Tracing "keyboardWakeup_odd_001": it
			// was the second row added, so IndexOf gives 1 and Rows[1] is the "Hush kiwi..." row.
			// For a repeated key such as "jim", this returns the earliest-added row. If Rows is
			// shorter than rowIDs at that index, the indexer throws ArgumentOutOfRangeException.
			_row = Rows[rowIDs.IndexOf(in_RowString)];
        	// Row is a reference type, so this returns the same object that is stored in Rows. Any
        	// change made through the returned reference is seen by every later GetRow for that
        	// key.
        	return _row;
		}
	}
}
