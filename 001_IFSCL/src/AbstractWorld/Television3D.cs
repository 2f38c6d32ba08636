using IFSCL.UI;
using System;
using System.Collections.Generic;
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.RealWorld;
using UnityEngine;
using UnityEngine.UI;
using IFSCL;

namespace IFSCL.AbstractWorld
{
	public partial class Television3D : Camera3D_Manager
	{
		public Animator mainAnimator;
		public static Television3D Instance;

		[Header("Background")] public Image mainBG;
		public Sprite bgNight;
		public Sprite bgDay;
		public Sprite bgDayCold;
		public Sprite bgNightCold;
		public Sprite bgFuture;

		[Header("Présentateur")] public IFSCL.RealWorld.PresentateurTV presentateurTV;
		public GameObject presentateurContainer;
		public Image eyes;
		public Image head;
		public Image mouth;
		public Image costume;
		Coroutine eyesCC;
		Coroutine mouthCC;

		public GameObject bandeauDetail;
		public TMPro.TextMeshProUGUI detailInfoTXT;

		public bool isBigMode;

		public GameObject bandeauInfo;

		public GameObject miniatureContainer;
		public Image miniatureImage;
		public TMPro.TextMeshProUGUI bandeauTXT;
		public TMPro.TextMeshProUGUI bandeau2TXT;
		public List<Sprite> ImagesInfo;
		public List<Sprite> imagesInfoFuture;
		public List<Sprite> ImagesInfoCipher;
		public bool variationFutureEnabled;
		public int currentInfo = 0;
		private int triviaID = 0;

		public GameObject BandeauEditionSpeciale;
		public TMPro.TextMeshProUGUI editionSpecialeTXT;


		public void UpdateChannel(bool forceCheckSubject = false)
		{
			// Once game over has been called the screen stops updating and keeps its last content.
			if (EndGameStats.gameOverCalled) return;

			bool danger = false;
			// The list is rebuilt from scratch on every call, so attacks that have ended drop out
			// on their own.
			listeNewInfos.Clear();
			
			//Recupération des attaques en cours
			foreach (var attaque in TowerAttack.liste)
			{
				//Si l'attaque est en cours et que l'attaque n'est pas une attaque de ralant
				if(!attaque.recyclable && 
					attaque.typeAttaque != TowerAttackType.DestabilizeHealth && 
					attaque.typeAttaque != TowerAttackType.ReplikaTranslateEnemies)
				{
					//On ajoute le type d'attaque à la liste des infos
					listeNewInfos.Add(attaque.typeAttaque);
				}
			}
			
			//Si on est attaqué par un objet dangereux et qu'on ne l'a pas déjà ajouté
			if (!listeNewInfos.Contains(TowerAttackType.Meteor) && RealMapItem.IsDanger(RealMapItemType.meteor)) {
				listeNewInfos.Add(TowerAttackType.Meteor);
			}

			if (!listeNewInfos.Contains(TowerAttackType.NuclearOverload) && RealMapItem.IsDanger(RealMapItemType.pylon))
				listeNewInfos.Add(TowerAttackType.NuclearOverload);

			if (!listeNewInfos.Contains(TowerAttackType.SuicideAutobus) && RealMapItem.IsDanger(RealMapItemType.autobus))
				listeNewInfos.Add(TowerAttackType.SuicideAutobus);

			if (!listeNewInfos.Contains(TowerAttackType.RailwayAccident) && RealMapItem.IsDanger(RealMapItemType.train))
				listeNewInfos.Add(TowerAttackType.RailwayAccident);

			if (!listeNewInfos.Contains(TowerAttackType.FighterJet) && RealMapItem.IsDanger(RealMapItemType.fighterAircraft ))
				listeNewInfos.Add(TowerAttackType.FighterJet);

			//Filtrage de la liste des types d'attaque
			listeInfos.Clear();
			// Any entry, even a duplicate, counts as danger. Only the first copy of each type is
			// kept, so an attack type running twice is shown once.
			foreach (var info in listeNewInfos)
			{
				danger = true;
				
				//Si l'attaque n'est pas déjà dans la liste des attaques
				if (!listeInfos.Contains(info))
				{
					//On ajoute l'attaque à la liste des attaques à afficher
					listeInfos.Add(info);
				}
			}

			//Si il y a du danger dans cette zone, on change le mode d'affiche et on passe en mode large
			if (danger)
			{
				if (!isBigMode)
					SetMiniatureBig(!this.gameObject.activeSelf);
			}
			//Si il n'y a pas de danger et que l'on est en Mode Large, on repasse en mode normal
			else if (isBigMode)
				SetMiniatureSmall(!this.gameObject.activeSelf);

			//On s'occupe des alertes météorologiques
			SetBG(listeInfos.Contains(TowerAttackType.WeatherDisaster));
			
			CheckResearchSubjects(forceCheckSubject);

			//On update la page de la tablette
			ProgramsF.GetAByClosestOS<PrgTelevision>().graph.OnChannelSet();

			//Gestion du bandeau d'information
			//S'il n'y a pas d'attaques on transmet une info "triviale"
			if (listeInfos.Count == 0)
			{
				// With no attacks the index goes back to 0. Because the attack branch increments
				// before reading, a later burst of two attacks starts at index 1; a single attack
				// wraps back to 0.
				currentInfo = 0;
				// A new trivia is drawn only when the counter is 0. It is then set to 1, so the
				// next call only decrements it. Each trivia therefore stays up for two calls.
				if(waitForNextTrivia == 0)
				{
					//On récupère le nom de la trivia choisie
					triviaID = UnityEngine.Random.Range(0, triviaList.Count);
					waitForNextTrivia = 1;
				}
				else
				{
					waitForNextTrivia--;
				}
				// An empty trivia name falls back to the first generic icon.
				var currentTrivia = triviaList[triviaID];

				//On affiche l'info choisie
				bandeau2TXT.text = " // " + MSG.GetTvSentence("tv" + currentTrivia).ToUpper() + " ";
				BandeauEditionSpeciale.SetActive(false);

				// recuperation de l'icone
				if (currentTrivia == "")
				{
					miniatureImage.sprite = ImagesInfo[0];
				}
				else
				{					
					if(VarG.cipher)
					{
						foreach(var sp in ImagesInfoCipher) {
							// A fresh number from 0 to 5 is drawn for each sprite compared, so one
							// sprite, or none, may match. With no match the icon stays unchanged.
							if(sp.name == "tvImgInfo_Cipher" + UnityEngine.Random.Range(0,6))
							{
								// The icon is squashed to zero height over 0.3 s, swapped while
								// hidden, then grown back over 0.3 s, so a change takes 0.6 s in
								// all.
								miniatureContainer.transform.DOScaleY(0, .3f).OnComplete(() => { miniatureImage.sprite = sp; miniatureContainer.transform.DOScaleY(1, .3f);});
								break;
							}
						}
					}
					else if (variationFutureEnabled)
					{
						foreach(var sp in imagesInfoFuture) {
							if(sp.name == "tvImgInfo_" + currentTrivia)
							{
								// If the icon is already shown, the flip animation is skipped so
								// it does not blink.
								if (miniatureImage.sprite == sp)
									break;
								miniatureContainer.transform.DOScaleY(0, .3f).OnComplete(() => { miniatureImage.sprite = sp; miniatureContainer.transform.DOScaleY(1, .3f);});
								break;
							}
						}
					}
					else
					{
						foreach(var sp in ImagesInfo) {
							if(sp.name == "tvImgInfo_" + currentTrivia)
							{
								if (miniatureImage.sprite == sp)
									break;
								miniatureContainer.transform.DOScaleY(0, .3f).OnComplete(() => { miniatureImage.sprite = sp; miniatureContainer.transform.DOScaleY(1, .3f);});
								break;
							}
						}
					}
				}
				
				//On vide les description qui peuvent rester
				SetupBandeauDetail("");
			}
			//On si on a des infos on vas parcourrir la liste des attaques présentes
			else
			{
				currentInfo++;
				BandeauEditionSpeciale.SetActive(true);
				//On revient au début de la liste si on dépasse la fin
				if (currentInfo >= listeInfos.Count)
				{
					currentInfo = 0;
				}
				
				//On affiche le titre de la première attaque de la listes
				bandeau2TXT.text = " // " + MSG.GetTvSentence("tv" + listeInfos[currentInfo].ToString()).ToUpper() + " ";

				//On traite les messages de précision d'attaque
				switch (listeInfos[currentInfo])
				{
					case TowerAttackType.Meteor:
						// Every detail line names the same RealMapItem.attackTarget, whichever map
						// item type triggered the entry.
						SetupBandeauDetail(MSG.GetTvSentence("theMeteorX").Replace("[METEORNAME]", RealMapItem.attackTarget.identifiant));
						break;

					case TowerAttackType.NuclearOverload:
						SetupBandeauDetail(MSG.GetTvSentence("thePylonX").Replace("[NAME]", RealMapItem.attackTarget.identifiant));
						break;

					case TowerAttackType.SuicideAutobus:
						SetupBandeauDetail(MSG.GetTvSentence("theAutobusX").Replace("[AUTOBUSNAME]", RealMapItem.attackTarget.identifiant));
						break;

					case TowerAttackType.RailwayAccident:
						SetupBandeauDetail(MSG.GetTvSentence("theTrainX").Replace("[NAME]", RealMapItem.attackTarget.identifiant));
						break;

					case TowerAttackType.FighterJet:
						SetupBandeauDetail(MSG.GetTvSentence("theAircraftX").Replace("[NAME]", RealMapItem.attackTarget.identifiant));

						break;

					default:
						SetupBandeauDetail("");

						break;
				}


				//On charge et affiche l'icone
				if (variationFutureEnabled)
				{
					foreach(var sp in imagesInfoFuture) {
						if(sp.name == "tvImgInfo_" + listeInfos[currentInfo].ToString())
						{
							if (miniatureImage.sprite == sp)
								break;
							miniatureContainer.transform.DOScaleY(0, .3f).OnComplete(() => { miniatureImage.sprite = sp; miniatureContainer.transform.DOScaleY(1, .3f);});
							// Returning here ends the method. The icon is the last step, so
							// nothing after it is skipped.
							return;
						}
					}
				}
				else
				{
					foreach(var sp in ImagesInfo) {
						if(sp.name == "tvImgInfo_" + listeInfos[currentInfo].ToString())
						{
							if (miniatureImage.sprite == sp)
								break;
							miniatureContainer.transform.DOScaleY(0, .3f).OnComplete(() => { miniatureImage.sprite = sp; miniatureContainer.transform.DOScaleY(1, .3f);});
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Called when the game rewinds. It clears the bulletin state so the next UpdateChannel
		/// starts from the first attack and draws a new trivia, because the counter is back to 0.
		/// </summary>
		public void Raz_FromFenleren()
		{
			UpdatePresentateur();
			listeNewInfos.Clear();
			listeInfos.Clear();
			currentInfo = 0;
			waitForNextTrivia = 0;
			triviaID = 0;
			bandeauTXT.text = "";
			bandeau2TXT.text = "";
			// ImagesInfo must hold at least one sprite; its first entry is the default icon.
			miniatureImage.sprite = ImagesInfo[0];

			BandeauEditionSpeciale.SetActive(false);
		}

		public override void Hide(bool direct = false)
		{
			// The presenter loop is stopped before the base class hides the view.
			StopLoopingPres();
			// Trivia is reset too, so the next show starts from a clean banner.
			ResetTrivia();
			base.Hide(direct);
		}
	}
}
