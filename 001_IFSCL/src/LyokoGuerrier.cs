/*
 * Holds the per-character record for each warrior and the static registry `listeLG` that every
 * constructor fills, so the static helpers (`UpdateAllTimers`, `UpdateAllTimerFast`, `OnGameInit`,
 * `Initialiser`, the lookups) all work by walking that list. Setup is ordered: construction
 * registers the instance, `Init` builds the DNA, virtual, frontier, blocking and conscience
 * profiles, and `Initialiser` adds the xanafied component and the revirt timer; most other methods
 * dereference these without null checks. The record's state is spread across shared `VarG` lists
 * (scan, transfer, virt, devirt, frontier, lost, translated, Xana pocket), which the methods keep
 * in step as a warrior moves between worlds. Devirtualisation runs through `SetInDevirt`, which
 * hands off to `ConfirmDevirt`, `SetInFront` or `SetAsLost`. `Load` rebuilds all of this from a
 * savegame.
 */
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.UI;
using IFSCL.Programs;
using System.Collections.Generic;
using UnityEngine;
using IFSCL.Skid;
using System.Linq;

namespace IFSCL
{

	/// <summary>
	/// One instance per playable character, derived from `RealUnit`, whose fields such as
	/// `character`, `nomTraduit`, `realGuide` and `isPlayer` are used throughout.
	/// </summary>
	public class LyokoGuerrier : RealUnit
	{
		/// <summary>
		/// Every constructor appends itself here and nothing shown removes entries, so lookups such
		/// as `GetByCharacter` are linear scans that return the first match.
		/// </summary>
		public static List<LyokoGuerrier> listeLG = new List<LyokoGuerrier>();
		/// <summary>
		/// When true, `IsTempAlly` accepts five characters instead of two.
		/// </summary>
		public static bool mirrorCast = false;

		/// <summary>
		/// Read through `IsGameAvailable` and written through `SetGameAvailable`. When it turns
		/// false for a non-player, the real-world unit is teleported to "obj_none".
		/// </summary>
		private bool gameAvailable = true;
		public bool storyLock_virt = false;
		public bool storyLock_scan = false;
		public bool storyLock_hscan = false;
		/// <summary>
		/// Fatigue stage of the revirtualisation cycle, driven by `SetRecoverOrTiredState` and
		/// `OnMissionEnds`: none, then recover, then tired, then exhausted. `time_tillRevirt` holds
		/// the matching countdown.
		/// </summary>
		public RevirtStatus revirtStatus = RevirtStatus.none;
		/// <summary>
		/// Stays null until `Initialiser` runs. `OnWaitTimeEnded` and `ResetRevirtTime` dereference
		/// it, so they must not be called earlier.
		/// </summary>
		public TimeUnitDateManager time_tillRevirt = null;
		/// <summary>
		/// `originalSeaVname` is fixed by the constructor. `defaultSeaVname` can be changed by
		/// `SetDefaultSeaVname_OnTransitEnd` and is set back by `RollbackSeaVname`.
		/// </summary>
		public string originalSeaVname, defaultSeaVname = null;
		public bool isKnownFromSC = false;
		public bool translatedOnceDuringTimeUnit = false;
		public string initiales;
		public int telephoneNumInt;
		/// <summary>
		/// Values saved by `OnDevirt`. Several devirt paths reset them to 100 and 8.
		/// </summary>
		public int lastSavedPV = 100, lastSavedAP = 8;
		/// <summary>
		/// Gauge kept between 0 and 100 by `IncrementSpecialAtk`. `Raz_FromRestart` sets it to 0.
		/// </summary>
		public int jaugeAttaqueSpeciale = 50;
		/// <summary>
		/// `ResetMemory` restores 5000. `Dexanatifier` resets it only when it holds 9999.
		/// </summary>
		public int memoire = 5000;
		/// <summary>
		/// None, Temporary or Definitive. Most branches in this class test it, and many refuse or
		/// reroute actions for controlled warriors.
		/// </summary>
		public XanaControlStatus controle = XanaControlStatus.None;
		public bool attendsDevirt_mission = false;
		public bool hasReloadedOneTime = false;
		public bool justTransported = false;
		public LastDevirtType lastDevirtType = LastDevirtType.none;
		public CostumeType lyokoCostume;
		public FrontiereProfile frontiereProfil;

		[SerializeField] public ReplikaGuide replikaGuide;
		/// <summary>
		/// Private so that access goes through `GetGuide` and `SetGuide`. It is null whenever no
		/// virtual guide exists, for example after `OnDevirt`.
		/// </summary>
		private LyokoGuide lyokoGuide;


		public LyokoGuerrier realFollow;


		//internal references safe for call

		public XanafiedFonctions xanafiedFunction;
		public VirtualProtocols virtualProtocols;
		public DnaProtocols dnaProtocols;
		/// <summary>
		/// `Translater` creates it on first use if it is still null, and `AskForEnergy` returns
		/// false while it is null.
		/// </summary>
		public EnergieNeeder energyProfileTLS = null; //assigné uniquement à la construction du composant translater, et pas à la construction de l'objet lg
		public BlockingProfile blockingProfile = null;
		public ConscienceProfile conscienceProfile = null;
		/// <summary>
		/// Static, so it is shared across all warriors. `Raz_FromRestart` clears it.
		/// </summary>
		public static LyokoGuerrier hasOrderToPlugLaptop = null;

		/// <summary>
		/// Time amounts passed to `time_tillRevirt.Set` when fatigue stages begin. For example, a
		/// tired state entered from `SetRecoverOrTiredState(true)` is set to 1 + 1 + 4 = 6.
		/// </summary>
		private static int DF_addRecover = 1, DF_addTired_DevirtManualRttp = 4, DF_addTired_DevirtFrontMonster = 6, DF_addExhausted_DevirtManualRttp = 12, DF_addExhausted_DevirtFrontMonster = 24;


		/// <summary>
		/// Called after time is skipped: it drops any real-world transition still in progress, and
		/// it clears a fatigue stage whose timer has stopped running.
		/// </summary>
		public void OnWaitTimeEnded()
		{
			if (realGuide != null && realGuide.transition != IFSCL.RealWorld.TransitionFG.nothing)
			{
				MSG.AffDebugInfo(nomTraduit + " was transitioning " + realGuide.transition + " but we moved time so we clear it.");
				realGuide.SetTransition(IFSCL.RealWorld.TransitionFG.nothing);
			}
			if (revirtStatus != RevirtStatus.none && !time_tillRevirt.IsRUNNING())
			{
				revirtStatus = RevirtStatus.none;
			}
		}

		//GETTER
		public LyokoGuide GetGuide(bool canBeNull = true)
		{
			if (lyokoGuide == null)
			{
				if (canBeNull is not true)
				{
					Debug.LogError(character + "has no GUIDE");
				}
			}
			return lyokoGuide;
		}

		public void SetGuide(LyokoGuide _guide = null)
		{
			lyokoGuide = _guide;
		}


		/// <summary>
		/// Per-tick work that only happens for a warrior whose guide exists and is not being
		/// destroyed: ticking the com card, updating the SC visual program for aelita, and
		/// supervising an ongoing data retrieval.
		/// </summary>
		private void UpdateTimerFast()
		{
			if (IsVirt())
			{
				if (GetGuide() != null)
				{
					if (lyokoGuide.status != VirtualBuildStatus.inDestruction)
					{
						if (lyokoGuide.HasComCard())
						{
							PrgComCarte.GetCCByID(lyokoGuide.numero_Ca).OnLyokoGuerrierTick();
						}
						if (character == CharacterBase.aelita)
						{
							ProgramsF.GetAByOS<PrgVisuelUHD>(OSTarget.SC).UpdateTimerFromLG();
						}
						if (lyokoGuide.camp == Camp.JEREMIE)
						{
							// A data retrieval for the JEREMIE camp only continues while the guide
							// is inside the tower whose universal ID is the datasphere tower. Once
							// the guide is elsewhere, either frontier charge is raised or the
							// action is cancelled.
							if (lyokoGuide.currentActionInterface == IFSCL.VirtualWorld.ActionInterface.retrieveData)
							{
								if (lyokoGuide.inTour == false || lyokoGuide.towerProfile.univID_accessibleTower != AbstractVirtualWorld.instance.dataSphereTowerID)
								{
									// While `IsThereInFrontAndErasing` holds for the guide's
									// `territoire.superc`, every warrior's frontier profile gets
									// its charge raised, tagged with this character's name.
									// Otherwise the action is cancelled, unless this guide is
									// Carthage's current interface user.
									if (LyokoGuerrierUtils.IsThereInFrontAndErasing(lyokoGuide.territoire.superc))
									{
										foreach (LyokoGuerrier lgcaller in LyokoGuerrier.listeLG)
										{
											lgcaller.frontiereProfil.AugmenterCharge(character.ToString());
										}
									}
									else
									{
										if (IFSCL.VirtualWorld.TerritoireCarthage.carthageInterfaceUser != lyokoGuide)
										{
											lyokoGuide.CancelInterfaceAction(false);
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Fast-tick broadcast over every registered warrior.
		/// </summary>
		public static void UpdateAllTimerFast()
		{
			foreach (LyokoGuerrier lgarg in listeLG)
			{
				lgarg.UpdateTimerFast();
			}
		}

		public void LureXanaOut()
		{
			RealTeleport_LocOrBuffer(LocationProperty.lureOut);
		}

		/// <summary>
		/// Returns false as soon as another virtualised warrior with no Xana control is found;
		/// controlled warriors do not count as teammates. The path taken when this warrior has no
		/// guide logs an error and still reaches the final `return true`.
		/// </summary>
		public bool IsSoleVirtualized_JeremieWarrior()
		{
			if (IsVirt() && GetGuide() != null)
			{
				foreach (LyokoGuerrier lgcompare in listeLG)
				{
					if (lgcompare != this)
					{
						if (lgcompare.IsVirt() && lgcompare.controle == XanaControlStatus.None)
						{
							return false;
						}
					}
				}
			}
			else
			{
				Debug.LogError("isOnlyJeremieWarriorOnTerritoire appelé alors que le guide n'existe pas!");
			}
			return true;
		}

		/// <summary>
		/// Stores health and points for the next virtualisation, stops DNA work and clears the
		/// analysed flag. The guide is cleared last, so the steps before it still run with the
		/// guide in place.
		/// </summary>
		public void OnDevirt(int PV, int AP)
		{
			lastSavedPV = PV;
			lastSavedAP = AP;
			dnaProtocols.CancelOperations(true);
			dnaProtocols.analyzed = false;
			ResetMemory();
			SetGuide(null);
		}

		/// <summary>
		/// Builds the profile objects for every registered warrior through `Init`.
		/// </summary>
		public static void OnGameInit()
		{
			foreach (LyokoGuerrier lProfile in listeLG)
			{
				lProfile.Init();
			}
		}

		/// <summary>
		/// Only warriors still lacking a xanafied component are set up, so calling this again skips
		/// those already done. The component is attached to the `GameScene` object, and the revirt
		/// timer starts deactivated with no fatigue.
		/// </summary>
		public static void Initialiser()
		{
			foreach (LyokoGuerrier lgcall in listeLG.Where(lgg => lgg.xanafiedFunction == null))
			{
				lgcall.xanafiedFunction = GameScene.Instance.gameObject.AddComponent<XanafiedFonctions>();
				lgcall.xanafiedFunction.SetName(lgcall.character.ToString());
				lgcall.xanafiedFunction.linkedLW = lgcall;
				lgcall.time_tillRevirt = new TimeUnitDateManager();
				lgcall.time_tillRevirt.DESACTIVER();
				lgcall.revirtStatus = RevirtStatus.none;
			}
		}


		/// <summary>
		/// Per-timer update: the conscience profile always runs, and DNA protocols run only while
		/// virtualised and not in the frontier. Scan-card updates follow.
		/// </summary>
		public void UpdateLGtimer()
		{
			conscienceProfile.UpdateProfile(this);
			if (IsVirt() && !IsFront())
			{
				dnaProtocols.UpdateProtocols();
			}
			// Only the "trans" scan card that currently has this warrior selected and is visible
			// gets the per-warrior timer update. `OnUpdateLgTimer` is then called for every
			// warrior.
			if (PrgCarteScann.GetSpecific(CarteScannType.trans).LGselect == this && PrgCarteScann.GetSpecific(CarteScannType.trans).IsVisible())
			{
				PrgCarteScann.GetSpecific(CarteScannType.trans).UpdateTimerFromLG();
			}
			PrgCarteScann.OnUpdateLgTimer(this);
		}


		/// <summary>
		/// A definitive flag gives permanent control, otherwise the control is temporary. What
		/// follows depends on whether the warrior is virtualised.
		/// </summary>
		public void Xanatifier(bool _definitif = false)
		{
			if (UnityEngine.Application.isEditor) {
				Debug.Log("Xanatifier " + nomTraduit);
			}
			if (_definitif)
			{
				controle = XanaControlStatus.Definitive;
			}
			else
			{
				controle = XanaControlStatus.Temporary;
			}

			// While virtualised: the DNA repair is finished, the guide is notified, the xanafied
			// component is marked created, and the warrior is knocked out for 20 seconds.
			if (IsVirt())
			{
				dnaProtocols.DnaEC_FinishRepair(true);
				GetGuide().OnXanafie();
				xanafiedFunction.created = true;
				SetUnconscious(minutes: 0, secondes: 20);
			}
			else if (_definitif)
			{
				if (VarG.xanaPocketliste.Contains(character) is false)
				{
					VarG.xanaPocketliste.Add(character);
				}
				SetWorld(WorldType.LyokoSimulatedOutside, true);
				if (realGuide != null)
				{
					realGuide.DisableGuide(true);
				}
			}

			// Definitive control of aelita queues a game-over-offer popup to appear 10 seconds
			// later.
			if (this == VarG.aelita && _definitif)
			{
				PopupManager.instance.StackDelayedPopup(delegate { PopupManager.DisplayImpossible(TypePopup.gameOverOfferDefXana); }, delaySeconds: 10.0f);
			}
			Camps.xana.hiveMind.Gerer_Xanatifies();
			ProgramsF.GetA_SC<PrgTransition>().OnXanafieChange(character);
		}

		public void Dexanatifier(bool _definitif = false, bool _fromDevirt = false)
		{
			// Control is only lifted when the requested kind matches the current one. With
			// `_definitif` true only Definitive control is cleared; with false only Temporary
			// control is cleared. For example, `SetInDevirt` calls `Dexanatifier(false, true)`,
			// which leaves a Definitive warrior controlled.
			if (controle is XanaControlStatus.None || (_definitif && controle is XanaControlStatus.Temporary) || (!_definitif && controle is XanaControlStatus.Definitive))
			{
				return;
			}
			controle = XanaControlStatus.None;
			if (memoire == 9999)
			{
				ResetMemory();
			}
			VarG.xanaPocketliste.Remove(character);
			if (IsVirt())
			{
				GetGuide().OnDexanafie();
				// A devirt-triggered release skips the 30-second knockout.
				if (!_fromDevirt)
				{
					SetUnconscious(minutes: 0, secondes: 30);
				}
			}
			xanafiedFunction.created = false;
			ProgramsF.GetA_SC<PrgTransition>().OnXanafieChange(character);
		}

		public void OnGuideCreated()
		{
			// A controlled warrior whose guide appears leaves the pocket list, because it is now
			// present in the virtual world, and its xanafied component is marked created.
			if (controle is not XanaControlStatus.None)
			{
				VarG.xanaPocketliste.Remove(character);
				xanafiedFunction.created = true;
			}
			WakeUp();
		}

		/// <summary>
		/// A fall turns Temporary control into Definitive, keeps a definitive warrior in the pocket
		/// list without duplicates, then devirtualises with no origin or force type.
		/// </summary>
		public void XanafieAndDevirt_FromFall()
		{
			if (controle is XanaControlStatus.Temporary)
			{
				Xanatifier(true);
			}
			if (controle is XanaControlStatus.Definitive && VarG.xanaPocketliste.Contains(character) is false)
			{
				VarG.xanaPocketliste.Add(character);
			}
			SetInDevirt(false, DevirtOriginType.NONE, DevirtForceType.NONE);
		}

		public void Jeremifier()
		{
			Debug.Log(nomTraduit + " is now JEREMIEFIED");
		}

		public void LinkToRealMapItem(RealMapItem _item)
		{
			realMapItemLink = _item;
		}

		public void SetDefaultSeaVname_OnTransitEnd(string _seaVehicleName) {
			this.defaultSeaVname = _seaVehicleName;
		}

		public void Frontiere_OrNavskidLost_GameOver(bool withMsg = true)
		{
			SetAsLost(withMsg);
			ProgramsF.GetA_SC<PrgTransition>().OnFrontier_OrNavskidLost_GameOver(character);
		}

		public void RollbackSeaVname()
		{
			defaultSeaVname = originalSeaVname;
		}

		public static void UpdateAllTimers()
		{
			foreach (LyokoGuerrier lgarg in listeLG)
			{
				lgarg.UpdateLGtimer();
			}
			DnaProtocols.CheckNoMoreDnaProblem();
		}

		/// <summary>
		/// All conditions must hold: the warrior is known from SC, virtualised, not
		/// Taldalor/Jérémie, free of control, not devirting, not falling, not inside a guardian,
		/// not in battle, on Lyoko, near a sector limit, and not in transition. A failure is logged
		/// only after the first two checks pass.
		/// </summary>
		public bool IsReadyForTransporteur()
		{
			if (isKnownFromSC is true)
			{
				if (IsVirt() && IsTaldalorOrJeremy() is false)
				{
					if (controle is XanaControlStatus.None && IsInDevirt() is false && lyokoGuide.T_chute.IsRunning() is false && lyokoGuide.IsWarriorInsideGuardian() is false && lyokoGuide.battleProfile.inBattle is false && lyokoGuide.GetSuperc().IsLyoko() && lyokoGuide.HasSectorLimitProximity() is true && lyokoGuide.IsInTransition() is false)
					{
						return true;
					}
					else
					{
						Debug.Log(nomTraduit + " isn't ready for transporter");
					}
				}
			}
			return false;
		}


		public static void ClearKnown()
		{
			foreach (LyokoGuerrier lgcall in listeLG)
			{
				lgcall.isKnownFromSC = false;
			}
		}


		public bool IsInSkidbladnirOrNavskid(bool excludeIfInsideLostNavskid = false)
		{
			// `GetGuide(false)` logs an error if the guide is missing while `IsVirt` is true.
			if (IsVirt() is true && GetGuide(false).status is not VirtualBuildStatus.inDestruction)
			{
				if (lyokoGuide.vehicleProfile.inSkidbladnirCockpit || lyokoGuide.vehicleProfile.inNavskid)
				{
					// The flags claim the warrior is aboard, but no vehicle is set. This case
					// reports a critical message and counts as not aboard.
					if (lyokoGuide.vehicleProfile.current == null)
					{
						MSG.AffCriticalInfo(character + "currentVehicule is NULL but set as being inside skidOrNavskid, was he/she xanafied ?");
						return false;
					}
					// When requested, a navskid that is drifting or has a scrambled signal does
					// not count as being aboard.
					if (excludeIfInsideLostNavskid)
					{
						if (IsDriftingInNavskid() || IsScrambledSignalInNavskid())
						{
							return false;
						}
					}
					return true;
				}
			}
			return false;
		}

		public bool IsInSeavOrReplikaOrSea()
		{
			// `&&` binds tighter than `||`, so the vehicle test checks both that a current vehicle
			// exists and that it is a Seav, and it is one of three alternatives.
			return IsVirt() && (lyokoGuide.GetTerritoire().tType == TerritoireType.reseau || lyokoGuide.GetSuperc().IsReplika() || lyokoGuide.vehicleProfile.current != null && lyokoGuide.vehicleProfile.current.lgType == LgTypes.Seav);
		}

		public bool IsInReplika()
		{
			return IsVirt() && lyokoGuide.GetSuperc().IsReplika();
		}

		public bool IsOnTerritoireDeSurface()
		{
			return IsVirt() && lyokoGuide.GetTerritoire().tType == TerritoireType.surface;
		}

		public SeaVehicle GetCurrentSeaV()
		{
			return GetGuide().vehicleProfile.build as SeaVehicle;
		}

		/// <summary>
		/// Has no effect on a warrior without control. Temporary control is made definitive through
		/// `Xanatifier(true)`, and any definitively controlled warrior is then placed in the pocket
		/// list once.
		/// </summary>
		public void TryXanafieByFenleren()
		{
			if (controle is not XanaControlStatus.None)
			{
				if (controle is XanaControlStatus.Temporary)
				{
					Xanatifier(true);
				}
				if (controle is XanaControlStatus.Definitive)
				{
					if (VarG.xanaPocketliste.Contains(character) is false)
					{
						VarG.xanaPocketliste.Add(character);
					}
				}
			}
		}

		/// <summary>
		/// Maps the blocking voice to a real-world location. Voices not listed fall into the final
		/// branch and also go to the gym. Nothing happens when there is no blocking profile.
		/// </summary>
		public override void SetLocationFromBloqueur()
		{
			if (blockingProfile is not null)
			{
				if (blockingProfile.blocageSurTerre == VoixAppel.ishiyama)
				{
					RealTeleport_LocOrBuffer(LocationProperty.ishihouse);
				}
				else if (blockingProfile.blocageSurTerre == VoixAppel.jimmorales || blockingProfile.blocageSurTerre == VoixAppel.hertz)
				{
					RealTeleport_LocOrBuffer(LocationProperty.canteen);
				}
				else if (blockingProfile.blocageSurTerre == VoixAppel.milly || blockingProfile.blocageSurTerre == VoixAppel.tamiya)
				{
					RealTeleport_LocOrBuffer(LocationProperty.pathwayA);
				}
				else if (blockingProfile.blocageSurTerre == VoixAppel.sissidelmas || blockingProfile.blocageSurTerre == VoixAppel.herve || blockingProfile.blocageSurTerre == VoixAppel.nicolas)
				{
					RealTeleport_LocOrBuffer(LocationProperty.gym);
				}
				else
				{
					RealTeleport_LocOrBuffer(LocationProperty.gym);
				}
			}
		}

		public bool IsUnconscious()
		{
			return conscienceProfile.IsUnconscious();
		}

		public bool Translater()
		{
			// The energy profile is created here on first use, with the skid-teleport cost and a
			// starting value of 0.
			if (energyProfileTLS is null)
			{
				energyProfileTLS = new EnergieNeeder(DepensesEnergetiques.skidTeleport, 0, character.ToString());
			}
			// Only a warrior without Xana control has to pay the translation energy. A controlled
			// warrior skips the energy check and always translates.
			if (controle is XanaControlStatus.None && AskForEnergyAndSEND(true) is false)
			{
				return false;
			}
			else
			{
				// Any existing replika guide is destroyed first, so at most one replika guide
				// exists per warrior.
				if (replikaGuide)
				{
					MSG.AffCriticalInfo("prior replika guide found for " + character.ToString());
					replikaGuide.Detruire();
				}
				// The translated list is only updated when the side-screens instance exists.
				// `GetTotalJeremieTranslated` and `GetTotalXanaTranslated` both count this list.
				if (PupitreSideScreens.instance)
				{
					VarG.translatedList.Add(character);
				}
				replikaGuide = ReplikaGuide.CreateNew(character.ToString(), GetGuide(), this);
				replikaGuide.SetAsLeaderOrFollower(false);
				replikaGuide.FirstTeleportTo();
				ProgramsF.GetA_SC<PrgReplikaFactoryMap>().Execution(false, false);
				GetGuide().OnTranslation();
				// Translation marks the warrior as translated for the current time unit, then
				// refreshes the energy blocks and portraits.
				translatedOnceDuringTimeUnit = true;
				ProgramsF.GetA_SC<PrgMonoscan>().UpdateEnergyzeBloc();
				ProgramsF.GetA_SC<PrgSuperscan>().UpdateEnergyzeBloc();
				if (PupitreSideScreens.instance)
				{
					PupitreSideScreens.instance.UpdateTranslationBloc();
				}
				ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.UpdatePortraits();
				return true;
			}
		}

		/// <summary>
		/// Marks the warrior as lost: it is removed from every active list, added to the lost list
		/// once, its DNA work is stopped, and its world is set to `LostInRealWorld`. These state
		/// changes also happen during a restart.
		/// </summary>
		public void SetAsLost(bool withMsg)
		{
			DebugLogList.LogGuerrier(nomTraduit + " set as lost");



			VarG.frontiereliste.Remove(character);
			VarG.scanliste.Remove(character);
			VarG.transfertliste.Remove(character);
			VarG.wanabeTransfListe.Remove(character);
			VarG.virtliste.Remove(character);
			if (false == VarG.perdusliste.Contains(character))
			{
				VarG.perdusliste.Add(character);
			}

			dnaProtocols.CancelOperations(true);
			dnaProtocols.SetSoloState(DnaModes.nothing, false, true);

			SetWorld(WorldType.LostInRealWorld, true);
			// During a restart nothing past this point runs: no message, no transition update and
			// no game-over handling.
			if (RAZ.restarting)
			{
				return;
			}
			if (withMsg)
			{
				PrgAnomaly.ExecuteComposite(nomTraduit, MSG.GetWord("lgPerdu"), OSTarget.SC);
			}


			ProgramsF.GetA_SC<PrgTransition>().OnLwLost(character);

			// Story mode ends the game with a failure as soon as any warrior is lost. In other
			// modes only aelita triggers the delayed game-over offer.
			if (VarG.gameMode == GameMode.Story)
			{
				Results.CallGameEnded("gameOver_lostLw", true, ResultType.Fail);
				return;
			}
			if (character == CharacterBase.aelita)
			{
				PopupManager.instance.StackDelayedPopup(delegate { PopupManager.DisplayImpossible(TypePopup.gameOverOffer); }, delaySeconds: 10.0f);
			}
		}

		public void SetLost_IfFront()
		{
			if (IsFront())
			{
				SetAsLost(false);
			}
		}

		public static int GetTotalJeremieTranslated()
		{
			// `none` placeholders in the translated list are skipped, and only warriors without
			// control are counted.
			return VarG.translatedList.Count(delegate (CharacterBase cb) { return cb != CharacterBase.none && LyokoGuerrier.GetByCharacter(cb).controle is XanaControlStatus.None; });
		}

		public void IncrementSpecialAtk()
		{
			// Each call adds 25, capped at 100. For example, 50 goes to 75 and then 100, and a
			// gauge at 90 would go to 115 and be cut back to 100.
			if (jaugeAttaqueSpeciale >= 100)
			{
				return;
			}
			jaugeAttaqueSpeciale += 25;
			if (jaugeAttaqueSpeciale > 100)
			{
				jaugeAttaqueSpeciale = 100;
			}
		}

		public bool AskForEnergy()
		{
			if (energyProfileTLS is not null)
			{
				// Checks the maintenance cost of the translation energy profile against the
				// JEREMIE camp's provider.
				return Camps.jeremie.energyProvider.HasEnoughEnergy(energyProfileTLS.typeDepense.maintien);
			}
			else
			{
				Debug.LogError(nomTraduit + " doesn't have energy profile");
				return false;
			}
		}

		public bool AskForEnergyAndSEND(bool withErrorMsg = true)
		{
			if (AskForEnergy())
			{
				// Sends the maintenance amount only after the check passes. On failure, nothing is
				// sent and, if requested, an SC anomaly is shown.
				Camps.jeremie.energyProvider.SendTo(energyProfileTLS, energyProfileTLS.typeDepense.maintien, false, false);
				return true;
			}
			if (withErrorMsg)
			{
				PrgAnomaly.ExecuteComposite(nomTraduit, MSG.GetWord("notEnoughEnergy"), OSTarget.SC);
			}
			return false;
		}

		public void SetGameAvailable(bool onOff)
		{
			// The log line is written before the assignment, so it shows the previous value.
			DebugLogList.LogGuerrier("SetGameAvailable " + nomTraduit + " as " + gameAvailable.ToString());
			gameAvailable = onOff;
			if (!gameAvailable && !IsPlayer())
			{
				RealTeleport("obj_none");
			}
		}

		/// <summary>
		/// Values of 1 or more make the warrior known and available, and 0 makes it neither. For
		/// aelita, 1 virtualises her directly, and 2 or 3 place her at a random spot outside the
		/// factory. For others, 1 places them at a random spot and 2 makes them definitively
		/// xanafied, which puts them in the pocket list.
		/// </summary>
		public void SetupFromPreferenceValue(int preferenceValue)
		{
			DebugLogList.LogGuerrier("SetupFromPreferenceValue " + nomTraduit + " equals " + preferenceValue.ToString());
			isKnownFromSC = preferenceValue >= 1;
			SetGameAvailable(preferenceValue >= 1);
			if (this == VarG.aelita)
			{
				if (preferenceValue == 1)
				{
					virtualProtocols.DirectVirtAelita_OnStartup();
				}
				else if (preferenceValue == 2 || preferenceValue == 3)
				{
					RandomTeleport_OutsideFactory();
				}
			}
			else
			{
				switch (preferenceValue)
				{
					case 1:
						RandomTeleport_OutsideFactory();
						break;
					case 2:
						Xanatifier(true);
						break;
					default:
						break;
				}
			}
			// An unavailable warrior with a real-world guide is hidden at "obj_none" after the
			// setup above.
			if (!IsGameAvailable() && realGuide != null)
			{
				RealTeleport("obj_none");
			}
		}

		public bool IsAvailableForWakeUp()
		{
			// A warrior can be woken only if it is not the player, is on Earth, has no Xana AI on
			// its real guide, and is in no lost, transfer, scan, virtual, pocket, unconscious,
			// frontier, devirt or stuck-in-scanner state.
			if (!isPlayer && IsOnEarth() && GetRealGuide().xanaAI == null && !IsPerdu() && !IsWanabeTransf() && !IsTransf() && !IsScan() && !IsVirt() && !IsInXanaPocket() && !IsUnconscious() && !IsFront() && !IsInDevirt() && !IsStuckInScanner())
			{
				return true;
			}
			return false;
		}

		public bool IsGameAvailable()
		{
			return gameAvailable;
		}

		public void ResetRevirtTime()
		{
			// Stops the countdown and clears the fatigue stage together, so the two stay
			// consistent.
			DebugLogList.LogGuerrier(nomTraduit + " resetRevirtTime");
			time_tillRevirt.DESACTIVER();
			revirtStatus = RevirtStatus.none;
		}


		public bool CanVirt_ConsideringFatigue()
		{
			// Recover and exhausted stages block virtualisation, while tired does not.
			if (revirtStatus is RevirtStatus.none || revirtStatus is RevirtStatus.tired)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Covers the virt, scan, transfer and wanabe-transfer lists only. The frontier, lost and
		/// pocket lists are handled by the callers.
		/// </summary>
		private void RemoveFromLists()
        {
			VarG.virtliste.Remove(character);
			VarG.scanliste.Remove(character);
			VarG.transfertliste.Remove(character);
			VarG.wanabeTransfListe.Remove(character);
		}

        public void DoHScanToScan()
		{
			// The scanner is located through the ID that `PrgScanners` reports for this character,
			// and its health-scan mode is turned off.
			Scanner.GetScanner(ProgramsF.GetA_SC<PrgScanners>().Return_scannerid(character)).SetHealthScanMode(false);
		}

		public override void Reposition_fromFENLEREN()
		{
			// Lost or still-virtualised warriors are not repositioned.
			if (IsPerdu())
			{
				return;
			}
			if (IsVirt())
			{
				return;
			}
			DebugLogList.LogGuerrier(nomTraduit + " Reposition_fromFENLEREN");

			hasReloadedOneTime = false;
			if(controle is XanaControlStatus.Temporary)
			{
				MSG.AffCriticalInfo(nomTraduit + " was under temporary control, it should have already been turned to definitive xanawarrior but hasn't");
			}
			// A definitively controlled warrior only leaves the virt list and stays where it is.
			if (controle is XanaControlStatus.Definitive)
			{
				VarG.virtliste.Remove(character);
				return;
			}
			DebugLogList.LogGuerrier(nomTraduit + " Reposition_fromFENLEREN _ 1");
			if (IsGameAvailable() is not true && isPlayer is not true)
			{
				RealTeleport("obj_none");
				return;
			}
			// Non-player warriors return to their remembered random location. A remembered blocker
			// is applied again only if `SetBloqueur` accepts it, in which case the location
			// follows that blocker.
			if (isPlayer is not true)
			{
				RealTeleport_LocOrBuffer(randomLocationRemember);
				DebugLogList.LogGuerrier("step Devirt And Rebirth on Earth From RTTP for " + nomTraduit);
				if (blockingProfile.bloqueurRemember != null && blockingProfile.SetBloqueur(this, blockingProfile.bloqueurRemember))
				{
					SetLocationFromBloqueur();
				}
			}
		}

        public void DoScanner(bool isHealthScan = false)
		{
			int i = 0;
			// A warrior not yet in the scan list first takes the first `none` slot. If there is
			// none, `i` ends equal to the list length and the warrior is appended only while fewer
			// than three entries exist. For example, two occupied entries give i = 2 and the
			// warrior is added, while three give i = 3 and it is not.
			if (false == VarG.scanliste.Contains(character))
			{
				if (VarG.scanliste.Count > 0)
				{
					foreach (CharacterBase item in VarG.scanliste)
					{
						if (item == CharacterBase.none)
						{
							VarG.scanliste[i] = character;
							break;
						}
						else
						{
							i++;
						}
					}
					if (VarG.scanliste.Contains(character) is false && i < 3)
					{
						VarG.scanliste.AddMany(character);
					}
				}
				else
				{
					VarG.scanliste.AddMany(character);
				}
			}
			// The list is sorted after the insertion, so entries are ordered by `CharacterBase`
			// value rather than by arrival.
			VarG.scanliste.Sort();
			// RemoveAt and Sort reorder the list, so the check starts again from the first entry.
			for (int j = 0; j < VarG.transfertliste.Count; j++)
			{
				// Both this character and `none` placeholders are removed from the transfer list.
				if (VarG.transfertliste[j] == character || VarG.transfertliste[j] == CharacterBase.none)
				{
					VarG.transfertliste.RemoveAt(j);
					VarG.transfertliste.Sort();
					j = -1;
				}
			}
			// The scan starts in the scanner that `PrgScanners` assigns to this character, with
			// the health-scan flag passed through.
			Scanner.GetScanner(ProgramsF.GetA_SC<PrgScanners>().Return_scannerid(character)).ActiverScan(character, false, isHealthScan);
		}

		public int GetScanCountNoHealth()
		{
			// Starts from the full length, including `none` placeholders, and subtracts each
			// health scan. For example, [a, none, b] with b health-scanning gives 2.
			int count = VarG.scanliste.Count;
			foreach (CharacterBase cb in VarG.scanliste)
			{
				if (cb != CharacterBase.none && GetByCharacter(cb).IsHealthScan())
				{
					count--;
				}
			}
			return count;
		}

		public static void LoadFromSavegame(IFSCL.Save.LyokoGuerrierData data)
		{
			// A null savegame block is ignored. Entries that are null, have `charID` 0, or name no
			// registered warrior are skipped.
			if (data == null)
			{
				return;
			}
			foreach (var individualData in data.liste)
			{
				if (individualData is null || individualData.charID == 0)
				{
					continue;
				}
				LyokoGuerrier lgc = GetByCharacter((CharacterBase)individualData.charID);
				lgc?.Load(individualData);
			}
		}

		public void SetUnconscious(int minutes, int secondes, bool byPassAnim = false)
		{
			// Ignored while the application is quitting.
			if (VarG.isQuittingApplication)
			{
				return;
			}
			conscienceProfile.SetUnconscious(this, minutes, secondes, byPassAnim);
		}

		public void GetOutScanList(bool fromVirtOrOtherTeleport)
		{
			VarG.scanliste.Remove(character);
			// The real-world guide only steps out of the scanographe when this is not a restart
			// and the exit did not come from a virtualisation or another teleport.
			if (RAZ.restarting is false && fromVirtOrOtherTeleport is false)
			{
				realGuide.GetOut_scanographe();
			}
		}

		public bool IsAvailableForCall()
		{
			// Being known from SC or being a temporary ally is enough, but the warrior must also
			// be game-available.
			return (isKnownFromSC || IsTempAlly()) && IsGameAvailable();
		}

		public bool SetInScanAsDebug()
		{

			// Wakes the warrior if needed, then takes a free scanner. 99 is the value the code
			// treats as "no usable scanner".
			if (IsUnconscious())
			{
				WakeUp();
			}
			int foundID = ProgramsF.GetA_SC<PrgScanners>().Return_ScannerUtilisable();
			if (foundID != 99)
			{
				VarG.wanabeTransfListe.Add(character);
				Scanner.GetScanner(foundID).ConfirmWanabeTransf(character);
				// The warrior is added to the scan list before `DoScanner`, so `DoScanner` skips
				// its slot insertion and goes straight to cleaning the transfer list and starting
				// the scan.
				VarG.scanliste.AddMany(character);
				if (realGuide)
				{
					realGuide.GetIn_scanographe(true);
				}
				DoScanner();
				return true;
			}
			else
			{
				Debug.LogWarning("pas de scanner libre de trouvé");
				return false;
			}
		}

		public void Detranslater(DetranslationType _dType)
		{
			// Ignored while quitting. Otherwise the replika guide is destroyed and cleared, and
			// the warrior leaves the translated list before the main guide is notified.
			if (VarG.isQuittingApplication)
			{
				return;
			}
			if (replikaGuide)
			{
				replikaGuide.Detruire();
			}

			replikaGuide = null;
			VarG.translatedList.Remove(character);

			GetGuide().OnDetranslation(_dType);
			ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.callToAction.OnDetranslation(character);
			// A destroyed skid also devirtualises the warrior with the LOST force type, which ends
			// in `SetAsLost`.
			if (_dType == DetranslationType.SKID_DESTROYED)
			{
				SetInDevirt(false, DevirtOriginType.NONE, DevirtForceType.LOST);
			}
			ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.UpdatePortraits();
			ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.UpdateLeaderOutline();
			ProgramsF.GetA_SC<PrgMonoscan>().UpdateEnergyzeBloc();
			ProgramsF.GetA_SC<PrgSuperscan>().UpdateEnergyzeBloc();
			// Navskid buttons are only refreshed for detranslations that are not manual.
			if (_dType != DetranslationType.MANUAL)
			{
				ProgramsF.GetA_SC<PrgSkidTrans>().graph.UpdateNavskidButtonsStatus();
				ProgramsF.GetA_SC<PrgSkidControl>().graph.UpdateNavskidButtonsStatus();
			}
			if (PupitreSideScreens.instance)
			{
				PupitreSideScreens.instance.UpdateTranslationBloc();
			}
			// Energy goes back to the provider last, if a profile was ever created.
			energyProfileTLS?.RendreEnergie(true, true);
		}

		public bool CanGetInSkidbladnir(SeaVehicle _definitiveSeaV = null)
		{
			// Without an explicit vehicle, the one named by `defaultSeaVname` is used. Boarding is
			// refused if that vehicle is being destroyed, has no status, or is adrift.
			if (_definitiveSeaV == null)
			{
				_definitiveSeaV = SeaVehicle.GetByName(defaultSeaVname);
			}
			if (_definitiveSeaV.GetStatus() == VirtualBuildStatus.inDestruction || _definitiveSeaV.GetStatus() == VirtualBuildStatus.none || _definitiveSeaV.adriftStatus is not AdriftStatus.none)
			{
				return false;
			}
			return true;
		}

		public bool IsPlayer()
		{
			// Compares characters rather than instances, and returns false while no unit is being
			// played.
			if (RealPlayerParametersV2.instance.playedUnit is not null && RealPlayerParametersV2.instance.playedUnit.character == character)
			{
				return true;
			}
			return false;
		}

		public void ResetMemory()
		{
			memoire = 5000;
		}

		public void SetLyokoCostume(CostumeType _costumeType)
		{
			lyokoCostume = _costumeType;
		}

		public bool CanShowUpInAssembleTeam()
		{
			// Only a non-player, available, known warrior that is not Taldalor/Jérémie/waldo, has
			// no Xana control, and is neither in the frontier nor lost can appear in the
			// team-assembly list.
			if (isPlayer is not true) //le joueur n'est pas dans cette éventualité
			{
				if (IsGameAvailable())
				{
					if (isKnownFromSC)
					{
						if (IsTaldalorOrJeremy() is not true)
						{
							if (this != VarG.waldo)
							{
								if (controle is XanaControlStatus.None)
								{
									if (IsFront() is not true && IsPerdu() is not true)
									{
										return true;
									}
								}
							}
						}
					}
				}
			}
			return false;
		}

		public void CallToHelp()
		{
			// Sets the scanners as this warrior's objective, then shows a phone notifier message
			// chosen by the switch below.
			SetObjectif(LocationProperty.scanners, false);
			switch (UnityEngine.Random.Range(0, 1))
			{
				case 0:
					RealWorldCanvas.instance.DisplayPhoneSmsNotifier(character, MSG.GetSms("headingToScanners"));
					break;
				case 1:
					RealWorldCanvas.instance.DisplayPhoneSmsNotifier(character, MSG.GetSms("arriveMinutes"));
					break;
				default:
					break;
			}
		}

		public static void LoadUtilities(IFSCL.Save.UtilitiesData data)
		{
			// Restores the two static aelita flags from the utilities save block.
			LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA = data.earthCodeNeeded;
			LyokoGuerrierUtils.aelitaBoundToEarth = data.aelitaBoundToEarth;
		}

		public bool IsAvailableForRescue()
		{
			// Uses the same conditions as `IsAvailableForWakeUp`.
			if (!isPlayer && IsOnEarth() && GetRealGuide().xanaAI == null && !IsPerdu() && !IsWanabeTransf() && !IsTransf() && !IsScan() && !IsVirt() && !IsInXanaPocket() && !IsUnconscious() && !IsFront() && !IsInDevirt() && !IsStuckInScanner())
			{
				return true;
			}
			return false;
		}

		public void DBG_GetOutLyoko_Story()
		{
			GetOutLyoko_Story(LocationProperty.bedroomJ, true);
		}

		public void GetOutLyoko_Story(LocationProperty toLocation, bool andDisable)
		{
			// `quickCT_DevirtMode` stays true only around the devirt steps. While it is set,
			// `OnEmptyingScanner` skips its branch that returns the warrior to the scanner.
			VarG.quickCT_DevirtMode = true;
			if (IsInDevirt())
			{

				// A warrior already devirting is taken out of its scanner directly: the gauges are
				// updated, it leaves the devirt list, and the transition program is told the
				// devirt is confirmed.
				Scanner sdevirtingfrom = Scanner.GetScannerByName(character);
				sdevirtingfrom.Vider(ScannerEnergyAction.devirt, true);
				ProgramsF.GetA_SC<PrgScanners>().UpdateGauges(sdevirtingfrom.id, true);
				VarG.devirtliste.Remove(character);
				ProgramsF.GetA_SC<PrgTransition>().OnLwDevirtConfirmed(character.ToString(), false);
			}
			else if (IsVirt())
			{
				// A virtualised warrior is instead sent through the guide's story
				// devirtualisation.
				GetGuide().PreLW_Devirt(PreLw_DevirtType.story);
			}
			VarG.quickCT_DevirtMode = false;
			RealTeleport_LocOrBuffer(toLocation);

			// The real guide is disabled only when requested, after the teleport.
			if (andDisable)
			{
				realGuide.DisableGuide(false);
			}
		}

		public static int GetTotalXanaTranslated()
		{
			return VarG.translatedList.Count(delegate (CharacterBase cb) {
				// Only Definitive control counts here. A Temporary warrior is counted by neither
				// this nor `GetTotalJeremieTranslated`.
				return cb != CharacterBase.none && GetByCharacter(cb).controle is XanaControlStatus.Definitive;
			});
		}

		public static LyokoGuerrier GetByName(string _nomTest)
		{
			foreach (LyokoGuerrier lgtest in listeLG)
			{
				// Matches either the enum name or the translated name, and the first match in
				// registry order wins.
				if (lgtest.character.ToString() == _nomTest || lgtest.nomTraduit == _nomTest)
				{
					return lgtest;
				}
			}
			return null;
		}

		public static LyokoGuerrier GetByCharacter(CharacterBase _char)
		{
			foreach (LyokoGuerrier lgtest in listeLG)
			{
				if (lgtest.character == _char)
				{
					return lgtest;
				}
			}
			return null;
		}

		public static bool IsLyokoGuerrier(string _nomTest)
		{
			foreach (LyokoGuerrier lgtest in listeLG)
			{
				if (lgtest.character.ToString() == _nomTest || lgtest.nomTraduit == _nomTest)
				{
					return true;
				}
			}
			return false;
		}

		public static bool IsLyokoGuerrier(CharacterBase _character)
		{
			foreach (LyokoGuerrier lgtest in listeLG)
			{
				if (lgtest.character == _character)
				{
					return true;
				}
			}
			return false;
		}

		public void FastDnaErrorToLost()
		{
			// Outside the frontier, a DNA state of `confusion` or `manquant` sends the warrior
			// through devirt with the RTTP origin and then marks it lost.
			if (IsFront() is false)
			{
				DnaModes idna = dnaProtocols.GetState();
				if (idna is DnaModes.confusion or DnaModes.manquant)
				{
					SetInDevirt(false, DevirtOriginType.RTTP, DevirtForceType.NONE);
					SetAsLost(false);
				}
			}
		}

		public override void Raz_FromRestart()
		{
			// Resets each profile only if it exists, so a restart before `Init` does not fail
			// here. Availability, story locks, knowledge, memory, saved stats, control and fatigue
			// all return to their base values.
			base.Raz_FromRestart();
			blockingProfile?.OnRAZ();
			conscienceProfile?.OnRAZ();
			randomLocationRemember = LocationProperty.none;
			frontiereProfil?.Raz();
			dnaProtocols?.Raz_FromRestart();

			SetGameAvailable(true);
			storyLock_virt = false;
			storyLock_hscan = false;
			storyLock_scan = false;
			isKnownFromSC = false;
			ResetMemory();
			hasReloadedOneTime = false;
			lastSavedPV = 100;
			lastSavedAP = 8;
			lastDevirtType = LastDevirtType.none;
			controle = XanaControlStatus.None;
			translatedOnceDuringTimeUnit = false;
			time_tillRevirt?.DESACTIVER();
			revirtStatus = RevirtStatus.none;
			jaugeAttaqueSpeciale = 0;
			justTransported = false;
			hasOrderToPlugLaptop = null;
		}

		public string GetInitiales()
		{
			return initiales;
		}

		public void Init()
		{
			// Each call replaces all five profiles with new objects, discarding their previous
			// state.
			virtualProtocols = new VirtualProtocols(character);
			dnaProtocols = new DnaProtocols(character);
			frontiereProfil = new FrontiereProfile(character);
			blockingProfile = new BlockingProfile(character);
			conscienceProfile = new ConscienceProfile(character, this);
		}


		public string GetLyokoCostumeName()
		{
			if (isKnownFromSC is false)
			{
				// An unknown warrior reports "inconnu". Otherwise the character name is joined
				// with the costume name stripped of "Lyoko". For example, a costume value named
				// "LyokoX" on aelita gives "aelitaX".
				return "inconnu";
			}
			else
			{
				return character.ToString() + lyokoCostume.ToString().Replace("Lyoko", "");
			}
		}

		public CostumeType GetLyokoCostumeType()
		{
			return lyokoCostume;
		}

		/// <summary>
		/// The warrior's true body values, which the costume extrapolator's inputs must match
		/// (PrgCostumeExtrapolator, FCostumeExtrapolatorPrefab). Written from those callers (helper progA).
		/// </summary>
		public CostumeFeedValues costumeFeed = new CostumeFeedValues();

		/// <summary>
		/// True when the five body values fed match this warrior's, and the web info too when
		/// includeWebInfo is set.
		/// </summary>
		public bool CompareCostumeFeedValues(CostumeFeedValues fed, bool includeWebInfo)
		{
			// Every field must be exactly equal. The web-info field is compared only when
			// `includeWebInfo` is true.
			return fed.bmiValue == costumeFeed.bmiValue
				&& fed.rhrValue == costumeFeed.rhrValue
				&& fed.bmdValue == costumeFeed.bmdValue
				&& fed.whrValue == costumeFeed.whrValue
				&& fed.bgpValueAsInt == costumeFeed.bgpValueAsInt
				&& (!includeWebInfo || fed.webInfoTypeAsInt == costumeFeed.webInfoTypeAsInt);
		}

		public void PerdreCodeADN()
		{
			// Sets the DNA state to `manquant` and knocks the warrior out for 1 minute 30 seconds.
			dnaProtocols.SetSoloState(DnaModes.manquant, false, false);
			SetUnconscious(minutes: 1, secondes: 30, false);
		}

		public bool HasDevirtMortelle()
		{
			// The devirt counts as fatal for aelita while she needs the earth code, and for anyone
			// whose DNA state is not `nothing`.
			if ((LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && character == CharacterBase.aelita) || dnaProtocols.GetState() is not DnaModes.nothing)
			{
				return true;
			}
			return false;
		}

		public void OnMissionEnds()
		{
			// Any real-world transition still running is cleared, as in `OnWaitTimeEnded`.
			if (realGuide != null && realGuide.transition != IFSCL.RealWorld.TransitionFG.nothing)
			{
				MSG.AffDebugInfo(nomTraduit + " was transitioning " + realGuide.transition + " but we ended mission so we clear it.");
				realGuide.SetTransition(IFSCL.RealWorld.TransitionFG.nothing);
			}
			// A recovering warrior becomes tired when a mission ends. The countdown is 4 after a
			// manual/RTTP devirt and 6 after a front/monster one; with no recorded type, the stage
			// changes but no timer is set. The devirt type is then cleared.
			if (revirtStatus == RevirtStatus.recover)
			{
				DebugLogList.LogGuerrier(nomTraduit + " set TiredStatus from missionEnd");
				revirtStatus = RevirtStatus.tired;
				if (lastDevirtType == LastDevirtType.manualOrRttp)
				{
					time_tillRevirt.Set(DF_addTired_DevirtManualRttp, AgendaTimeMarkerType.lwTiredEnds, nomTraduit);
				}
				else if (lastDevirtType == LastDevirtType.frontOrMonster)
				{
					time_tillRevirt.Set(DF_addTired_DevirtFrontMonster, AgendaTimeMarkerType.lwTiredEnds, nomTraduit);
				}
			}
			lastDevirtType = LastDevirtType.none;
		}

		public bool IsDisponible(bool withErrorMessage = true, bool andKnownFromSc = false, bool excludeVirtPeople = true, bool bypassLocation = false)
		{
			// Checks run in this order: game availability, SC knowledge (only if asked), Earth
			// blockers, an early accept for virtualised warriors when they are not excluded, a
			// location bypass, and finally the real-world scanner-room check. Each refusal writes
			// a numbered debug line and, if asked, an SC message.
			if (gameAvailable)
			{
				if (andKnownFromSc)
				{
					if (isKnownFromSC is false)
					{
						Debug.Log("FALSE 1");
						if (withErrorMessage)
						{
							MSG.AffMultiple(VarG.twoPointsIndispo + nomTraduit, OSTarget.SC, MSGcolor.blue);
						}
						return false;
					}
				}
				if (blockingProfile.blocageSurTerre != null || blockingProfile.blocageBus)
				{
					Debug.Log("FALSE 2");
					if (withErrorMessage)
					{
						MSG.AffMultiple(VarG.twoPointsIndispo + nomTraduit + " " + MSG.GetWord("isIndispo"), OSTarget.SC, MSGcolor.grey);
					}
					return false;
				}
				if (IsVirt() && excludeVirtPeople is false)
				{
					return true;
				}
				if (bypassLocation)
				{
					return true;
				}
				if (GetWorld(false) == WorldType.real)
				{
					if (objectifLastReached == null)
					{
						Debug.LogError("objectifLastReached =  of " + nomTraduit + " is NULL but shouldn't");
					}
					// Only a warrior in the scanner room, outside the elevator and not in
					// transition, is ready. One still travelling within the scanner location gets
					// the "isEnRoute" message.
					if (GetLocation(false) == LocationProperty.scanners && realGuide.isInsideElevator is not true && realGuide.transition is IFSCL.RealWorld.TransitionFG.nothing)
					{
						return true;
					}
					else
					{
						if (GetLocation(false) == LocationProperty.scanners)
						{
							Debug.Log("FALSE 3");
							if (withErrorMessage)
							{
								MSG.AffMultiple(nomTraduit + " " + MSG.GetWord("isEnRoute"), OSTarget.SC, MSGcolor.blue);
							}
						}
						else
						{
							Debug.Log("FALSE 4");
							if (withErrorMessage)
							{
								MSG.AffMultiple(VarG.twoPointsIndispo + nomTraduit + " " + MSG.GetWord("isIndispoFactoryScanners"), OSTarget.SC, MSGcolor.grey);
							}
						}
						return false;
					}
				}
				else
				{
					if (withErrorMessage)
					{
						Debug.Log("FALSE 5");
						// Outside the real world, the virtual world (except the lure-out location)
						// is reported as en route, and everything else as unavailable.
						if (GetWorld(false) == WorldType.virtualWorld && GetLocation(false) != LocationProperty.lureOut)
						{
							MSG.AffMultiple(nomTraduit + " " + MSG.GetWord("isEnRoute"), OSTarget.SC, MSGcolor.blue);
						}
						else
						{
							MSG.AffMultiple(VarG.twoPointsIndispo + nomTraduit + " " + MSG.GetWord("isIndispo"), OSTarget.SC, MSGcolor.grey);
						}
					}
					return false;
				}
			}
			else
			{
				Debug.Log("FALSE 6");
				if (withErrorMessage)
				{
					MSG.AffMultiple(VarG.twoPointsIndispo + nomTraduit + " " + MSG.GetWord("isIndispo"), OSTarget.SC, MSGcolor.grey);
				}
				return false;
			}
		}

		public bool IsTempAlly()
		{
			// The base temporary allies are william and jim. `mirrorCast` adds sissi, nicolas and
			// herve.
			if (mirrorCast) {
				return this == VarG.william || this == VarG.jim || this == VarG.sissi || this == VarG.nicolas || this == VarG.herve;
			} else {
				return this == VarG.william || this == VarG.jim;
			}
		}

		public bool IsTaldalorOrJeremy()
		{
			// Includes waldo as well as taldalor and jeremie.
			return character == CharacterBase.taldalor || character == CharacterBase.waldo || character == CharacterBase.jeremie;
		}

		public bool IsInRealAttackablePlace()
		{
			return GetWorld(false) == WorldType.factory || GetWorld(false) == WorldType.city || GetWorld(false) == WorldType.real || GetWorld(false) == WorldType.kadic;
		}

		public bool CanAccelerateLoc()
		{
			return IsVirt() && GetGuide().HasComCard();
		}

		public bool CanBeDiffVirtTarget() {
			// A valid target must be virtualised, not captured by either monster, conscious, not
			// supersmoked, outside a transporter, fully created and not falling. On Carthage it
			// also requires matercodes.
			if (IsVirt()) {
				if (VarG.meduseFonction.capturedLw != this) {
					if (VarG.gardienFonction.capturedLw != this) {
						if (IsUnconscious() is false) {
							if (lyokoGuide.IsSupersmoked() is false) {
								if (lyokoGuide.vehicleProfile.inTransporteur is false) {
									if (lyokoGuide.status == VirtualBuildStatus.created) {
										if (lyokoGuide.T_chute.IsRunning() is false) {
											if (lyokoGuide.GetTerritoire() != VarG.carthage || VarG.carthage.HasMaterCodes()) {
												return true;
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return false;
		}

		public void WakeUp()
		{
			if (conscienceProfile.IsUnconscious() is false)
			{
				return;
			}
			conscienceProfile.WakeUp(this);
		}

		public void ReceiveAttack(GameObject enemyOrigin)
		{
			// Attacks only knock out a conscious warrior in the real world, for 2 minutes 30
			// seconds.
			if (conscienceProfile.IsUnconscious() || IsVirt())
			{
				return;
			}
			SetUnconscious(minutes: 2, secondes: 30, false);
		}

		private bool IsNestedInsideTaldalor()
		{
			// Assumes a guide exists. Its caller only reaches it after `IsVirt`.
			LyokoGuide g = GetGuide();
			if (g.IsNested() && VarG.taldalor.IsVirt() && g.nestedIN == VarG.taldalor.GetGuide())
			{
				return true;
			}
			return false;
		}

		public bool CanBeHarrassedOnLyokoOrReplika(Territoire exclusiveTerritoire = null) {
			if (IsVirt() is true)
			{
				LyokoGuide g = GetGuide();
				// With an exclusive territory given, a warrior on any other territory cannot be
				// harassed.
				if (exclusiveTerritoire != null && g.GetTerritoire() != exclusiveTerritoire)
				{
					return false;
				}
				// Harassment needs no Xana control, a live guide, and none of these: paralysis,
				// smoke, fall, nesting (including inside Taldalor), unconsciousness, the listed
				// Carthage positions, any vehicle cockpit, the network territory, or translation.
				if (controle is XanaControlStatus.None && g.status != VirtualBuildStatus.inDestruction && g.midAirParalysis is false
				   && g.IsSupersmoked() is false && g.T_chute.IsRunning() is false && g.IsNested() is false && IsNestedInsideTaldalor() is false && g.IsUnconscious() is false && g.carthageProfile.cPos != CarthagePos.arena && g.carthageProfile.cPos != CarthagePos.maze
				   && g.carthageProfile.cPos != CarthagePos.domeElevatorRoom && g.carthageProfile.cPos != CarthagePos.garageElevatorRoom && g.vehicleProfile.inNavskid is false && g.vehicleProfile.inSkidbladnirCockpit is false && g.GetTerritoire().tType is not TerritoireType.reseau && g.IsTranslated() is false)
				{
					return true;
				}
			}
			return false;
		}

		public bool IsScrambledSignalInNavskid()
		{
			// The navskid is found by the name of the current vehicle, which must therefore be set
			// whenever `inNavskid` is true.
			if (IsVirt() && lyokoGuide.vehicleProfile.inNavskid && IFSCL.Skid.Navskid.GetNavskidByName(lyokoGuide.vehicleProfile.current.nom).IsSignalScrambled())
			{
				return true;
			}
			return false;
		}

		public bool IsDriftingInNavskid()
		{
			return IsVirt() && lyokoGuide.vehicleProfile.inNavskid && IFSCL.Skid.Navskid.GetNavskidByName(lyokoGuide.vehicleProfile.current.nom).IsDrifting();
		}

		public bool IsInTransporteur()
		{
			if (IsVirt() && lyokoGuide.vehicleProfile.inTransporteur)
			{
				return true;
			}
			return false;
		}

		public bool IsInScanner()
		{
			foreach (Scanner s in Scanner.liste)
			{
				// A scanner is matched when its `id_int` equals this character.
				if (s.id_int == character)
				{
					return true;
				}
			}
			return false;
		}

		public void OnEmptyingScanner(Scanner _scanner)
		{
			DebugLogList.LogGuerrier(character.ToString() + "OnEmptyingScanner");
			// When not in quick-devirt mode, a devirting, transferring or scanning warrior whose
			// guide is missing or has no status returns to the real world inside the scanographe,
			// with its health and points reset.
			if (!VarG.quickCT_DevirtMode && (IsInDevirt() || IsTransf() || IsScan()))
			{
				LyokoGuide existingGuide = LyokoGuide.GetByName(character.ToString());
				if (existingGuide == null || existingGuide.status == VirtualBuildStatus.none)
				{
					bool wasTransfOrScan = IsTransf() || IsScan();
					if (!RAZ.restarting)
					{
						realGuide.EnableGuide();
						RealTeleport(_scanner.scanographe.inside.nom);
					}
					GetOutScanList(false);
					lastSavedPV = 100;
					lastSavedAP = 8;
					// Only a completed devirt, not an aborted transfer or scan, starts the recover
					// or tired stage.
					if (!wasTransfOrScan)
					{
						SetRecoverOrTiredState(false);
					}
					return;
				}
			}
			// In every other case the warrior leaves the scan list and its real guide is disabled,
			// unless a restart is in progress.
			if (!RAZ.restarting)
			{
				GetOutScanList(true);
				realGuide.DisableGuide(true);
			}
		}

		/// <summary>
		/// Central devirtualisation router. Order matters: lost heroes are ignored, a replika
		/// translation is undone first, story skip and Taldalor/Jérémie short-circuit, then failed
		/// virtualisation, frontier, and the off-Lyoko return-to-the-past cases are handled before
		/// the in-Lyoko branches.
		/// </summary>
		public void SetInDevirt(bool useCodeEarth = false, DevirtOriginType originType = DevirtOriginType.NONE, DevirtForceType forceType = DevirtForceType.NONE)
		{
			if (IsPerdu())
			{
				return;
			}
			if (IsTranslatedOnReplika())
			{
				// Translation is undone before any other branch, with the MANUAL type, so the main
				// guide is the one devirtualised.
				Detranslater(DetranslationType.MANUAL);
			}
			if (forceType == DevirtForceType.STORYSKIP)
			{
				// Story skip clears DNA trouble and confirms without a scanner.
				dnaProtocols.SetSoloState(DnaModes.nothing, false, false);
				ConfirmDevirt(true, true);
				GetGuide().Devirtualiser(true, DematerOriginType.MANUAL, PreLw_DevirtType.classic);
				return;
			}
			if (originType == DevirtOriginType.RTTP)
			{
				// An RTTP devirt first turns Temporary control into Definitive.
				TryXanafieByFenleren();
			}
			Debug.Log("SetInDevirt " + nomTraduit + " | devirtOriginType " + originType.ToString() + " | forceType = " + forceType.ToString());
			if (IsTaldalorOrJeremy() && (originType == DevirtOriginType.RTTP || originType == DevirtOriginType.NONE) && GetGuide() != null)
			{
				dnaProtocols.SetSoloState(DnaModes.nothing, false, false);
				ConfirmDevirt(true, true);
				GetGuide(false).Devirtualiser(true, DematerOriginType.MANUAL, PreLw_DevirtType.classic);
				return;
			}
			// A failed virtualisation still in a scanner sends the warrior to the frontier and
			// empties that scanner.
			if (IsInScanner() && originType == DevirtOriginType.VIRTFAILED)
			{
				Scanner scannerFailed = Scanner.GetScannerByName(character);
				SetInFront(true, "scannerFrontiere");
				scannerFailed.Vider(ScannerEnergyAction.diffvirt_or_virt_failed, false);
				return;
			}
			if (IsFront())
			{
				// For a warrior already in the frontier, an RTTP devirt makes it lost. A rescue is
				// confirmed only when the frontier profile is ready and the DNA state is
				// `nothing`.
				if (originType == DevirtOriginType.RTTP)
				{
					SetAsLost(true);
					return;
				}
				if (frontiereProfil.IsReadyToSave())
				{
					if (dnaProtocols.adnState != DnaModes.nothing)
					{
						PrgAnomaly.ExecuteComposite(VarG.twoPointsIndispo + nomTraduit + " " + MSG.GetWord("dnaIssueRevirtFrontNeeded"), "", OSTarget.SC);
						return;
					}
					ConfirmDevirt(true, false);
				}
				else if (originType == DevirtOriginType.MANUAL)
				{
					MSG.AffMultiple(VarG.twoPointsIndispo + nomTraduit + " " + MSG.GetWord("infront"), OSTarget.SC, MSGcolor.grey);
				}
			}
			else if (originType == DevirtOriginType.RTTP && !IsVirt() && GetWorld(false) != WorldType.virtualWorld && GetWorld(false) != WorldType.real && isKnownFromSC)
			{
				// This RTTP case covers a warrior known from SC that is neither virtualised nor in
				// the real or virtual world. It only removes the warrior from the scan list.
				DebugLogList.LogGuerrier(nomTraduit + " était dans apparemment scanner (mais liste déjà delete) parce que devirt est renvoyé sur terre(ou sur lyoko si aelita (CT))");
				VarG.scanliste.Remove(character);
				return;
			}
			DebugLogList.LogGuerrier(nomTraduit + " IsVirt() " + IsVirt().ToString() + " / FromFENLEREN " + (originType == DevirtOriginType.RTTP).ToString() + " / VarG.meduseFonction.LGunderControl " + VarG.meduseFonction.capturedLw?.ToString());
			if (!IsVirt())
			{
				return;
			}
			if (originType == DevirtOriginType.RTTP)
			{
				// For RTTP, Xana-controlled warriors are confirmed as a non-manual devirt and
				// killed, captured warriors are handled by the capturing monster, and warriors
				// that are unconscious, smoked, in the frontier, guarded, or in a lost navskid
				// stay on Lyoko.
				if (controle is not XanaControlStatus.None)
				{
					DebugLogList.LogGuerrier(nomTraduit + ">>>>>>>>>CONFIRM GOTO Devirt xanaControl");
					lastSavedPV = 100;
					lastSavedAP = 8;
					ConfirmDevirt(false, false);
					GetGuide(false).Devirtualiser(true, DematerOriginType.KILL, PreLw_DevirtType.classic);
				}
				else if (VarG.meduseFonction.capturedLw == this && VarG.meduseFonction.skillMode == ScyphozoaSkill.Xanatifier)
				{
					DebugLogList.LogGuerrier(nomTraduit + ">>>>>>>>>CONFIRM XANAFY and send to Xana Pocket");
					VarG.meduseFonction.OnLwFenlerenWhileXanafying();
					lastSavedPV = 100;
					lastSavedAP = 8;
				}
				else if (VarG.meduseFonction.capturedLw == this && VarG.meduseFonction.skillMode == ScyphozoaSkill.VolAdn)
				{
					SetInFront(false, "");
					GetGuide(false).Devirtualiser(true, DematerOriginType.KILL, PreLw_DevirtType.classic);
					lastSavedPV = 100;
					lastSavedAP = 8;
				}
				else if (IsDriftingInNavskid() || IsScrambledSignalInNavskid())
				{
					DebugLogList.LogGuerrier(nomTraduit + ">>>>>>>>>STAY ON LYOKO (in lost navskid)");
				}
				else if (IsUnconscious() || GetGuide().IsSupersmoked() || IsFront())
				{
					DebugLogList.LogGuerrier(nomTraduit + ">>>>>>>>>STAY ON LYOKO");
				}
				else if (VarG.gardienFonction.capturedLw != null && VarG.gardienFonction.capturedLw == this)
				{
					DebugLogList.LogGuerrier(nomTraduit + ">>>>>>>>>STAY ON LYOKO");
				}
				else
				{
					DebugLogList.LogGuerrier(nomTraduit + ">>>>>>>>>CONFIRM GOTO Devirt");
					// A normal RTTP return starts fatigue through the FENLEREN branch of
					// `SetRecoverOrTiredState`.
					GetGuide(false).Devirtualiser(true, DematerOriginType.RTTP, PreLw_DevirtType.classic);
					lastSavedPV = 100;
					lastSavedAP = 8;
					SetRecoverOrTiredState(true);
				}
			}
			else if (GetGuide(false).IsSupersmoked() && originType == DevirtOriginType.MANUAL)
			{
				// The following MANUAL-only branches refuse the devirt with an anomaly and leave
				// the warrior in place.
				PrgAnomaly.ExecuteComposite(nomTraduit, MSG.GetAnomaly("devirtImpoParalyser"), OSTarget.SC);
			}
			else if (VarG.taldalorFonction.currentGuide != null && GetGuide(false).nestedIN == VarG.taldalorFonction.currentGuide && originType == DevirtOriginType.MANUAL)
			{
				PrgAnomaly.ExecuteComposite(nomTraduit, MSG.GetAnomaly("devirtImpoParalyser"), OSTarget.SC);
			}
			else if (GetGuide(false).midAirParalysis && originType == DevirtOriginType.MANUAL)
			{
				PrgAnomaly.ExecuteComposite(nomTraduit, MSG.GetAnomaly("devirtImpoParalyser"), OSTarget.SC);
			}
			else if (controle is not XanaControlStatus.None && originType == DevirtOriginType.MANUAL)
			{
				PrgAnomaly.ExecuteComposite(nomTraduit, MSG.GetAnomaly("ImpoXanatif"), OSTarget.SC);
			}
			else if (conscienceProfile.IsUnconscious() && originType == DevirtOriginType.MANUAL)
			{
				PrgAnomaly.ExecuteComposite(nomTraduit, MSG.GetAnomaly("ImpoInconscient"), OSTarget.SC);
			}
			else if (GetGuide(false).vehicleProfile.inNavskid && originType == DevirtOriginType.MANUAL && !GetCurrentSeaV().IsDocked())
			{
				DebugLogList.LogGuerrier("seav " + defaultSeaVname + " dockType is " + GetCurrentSeaV().dockedType.ToString());
				PrgAnomaly.ExecuteComposite(nomTraduit, MSG.GetAnomaly("ImpoNavskidUndock"), OSTarget.SC);
			}
			else if (IsInSkidbladnirOrNavskid(false) && originType == DevirtOriginType.MANUAL && Skidbladnir.instance.lastRegisteredSector.tType == TerritoireType.reseau)
			{
				PrgAnomaly.ExecuteComposite(nomTraduit, MSG.GetAnomaly("ImpoSkidLwInSea"), OSTarget.SC);
			}
			else
			{
				// On a replika sector with no scanner access, the hero cannot come home. Anyone
				// other than Taldalor or Jérémie becomes definitively xanafied and is sent to the
				// Xana pocket.
				if (!GetGuide().GetTerritoire().HasAccessToScanners() && GetGuide().GetSuperc().IsReplika())
				{
					if (!IsTaldalorOrJeremy())
					{
						if (controle is XanaControlStatus.None || controle is XanaControlStatus.Temporary)
						{
							DebugLogList.LogGuerrier(nomTraduit + " sur un replika, passe en xanatifié car il n'y avait plus de skid");
							Xanatifier(true);
							if (VarG.xanaPocketliste.Contains(character) is false)
							{
								VarG.xanaPocketliste.Add(character);
							}
						}
						else
						{
							DebugLogList.LogGuerrier(nomTraduit + " est xanatifié définitif, devirt depuis un replika");
						}
					}
					// The replika branch confirms a non-manual devirt, even for Taldalor/Jérémie,
					// and drops any LOST force type.
					forceType = DevirtForceType.NONE;
					ConfirmDevirt(false, false);
				}
				else
				{
					// Only Temporary control is lifted here, and the warrior is woken before the
					// routing that follows.
					Dexanatifier(false, true);
					WakeUp();
					if (forceType == DevirtForceType.FRONT)
					{
						SetInFront(true, "unknownFrontiere");
					}
					else if (dnaProtocols.GetState() is not DnaModes.nothing)
					{
						if (forceType != DevirtForceType.LOST)
						{
							SetInFront(true, "adnFrontiere");
						}
					}
					else if (!Scanner.IsOneWorkingAndAvailable() || VarG.scanliste.Count + VarG.devirtliste.Count >= 3)
					{
						// The frontier is chosen when no scanner works or the scan and devirt
						// lists together hold 3 or more entries. For example, 2 scanning plus 1
						// devirting is 3, which sends the warrior to the frontier.
						if (forceType != DevirtForceType.LOST)
						{
							SetInFront(true, "scannerFrontiere");
						}
					}
					else if (GetGuide().GetTerritoire() == VarG.reseau && (!IsInSkidbladnirOrNavskid(true) || GetGuide().vehicleProfile.build != null && GetGuide().vehicleProfile.build.GetStatus() != VirtualBuildStatus.created))
					{
						// On the network territory, a warrior outside a usable skid or navskid, or
						// with a vehicle that is not fully created, is reported lost and the force
						// type becomes LOST.
						PrgAnomaly.ExecuteComposite(nomTraduit, MSG.GetWord("lgPerdu"), OSTarget.SC);
						forceType = DevirtForceType.LOST;
					}
					else if (!GetGuide().GetTerritoire().HasAccessToScanners())
					{
						if (forceType != DevirtForceType.LOST)
						{
							SetInFront(true, "materCodeFrontiere");
						}
					}
					else if (character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && !useCodeEarth && !frontiereProfil.IsReadyToSave())
					{
						if (forceType != DevirtForceType.LOST)
						{
							SetInFront(true, "earthCodeFrontiere");
						}
					}
					else if (forceType != DevirtForceType.LOST)
					{
						// Reaching this point with no matercodes means the skid route allowed the
						// exit, and the player is told so.
						if (!GetGuide().GetTerritoire().HasMaterCodes() && controle is XanaControlStatus.None)
						{
							MSG.AffSentence("missingMatercodesBypassedWithSkid", OSTarget.SC, MSGcolor.green);
						}
						ConfirmDevirt(originType == DevirtOriginType.MANUAL, false);
					}
				}
				DebugLogList.LogGuerrier(nomTraduit + " CALL DEVIRT | forceType = " + forceType.ToString());
				// Every branch of this else block ends by killing the guide, including those that
				// sent the warrior to the frontier.
				GetGuide().Devirtualiser(true, DematerOriginType.KILL, PreLw_DevirtType.classic);
			}
			// A LOST force type, whether passed in or set above, always ends with `SetAsLost`.
			if (forceType == DevirtForceType.LOST)
			{
				SetAsLost(false);
			}
			DebugLogList.LogGuerrier("END_SetInDevirt + eventualRebirth " + character.ToString());
		}

		private void ConfirmDevirt(bool devirtManuelle, bool isStorySkip = false)
		{
			// The manual flag decides the fatigue timing later used in `OnMissionEnds` and
			// `SetRecoverOrTiredState`.
			if (devirtManuelle)
			{
				MSG.AffDebugInfo("confirmDevirt of " + character.ToString() + " as manual (or rttp) | isStorySkip = " + isStorySkip.ToString());
				lastDevirtType = LastDevirtType.manualOrRttp;
			}
			else
			{
				MSG.AffDebugInfo("confirmDevirt of " + character.ToString() + " as non-manual (monster/frontier...)");
				lastDevirtType = LastDevirtType.frontOrMonster;
			}
			Debug.Log("<color=yellow>///////////// ConfirmDevirtTest for " + nomTraduit + " | devirt manuelle : " + devirtManuelle.ToString() + " | isStorySkip = " + isStorySkip.ToString() + "</color>");
			VarG.virtliste.Remove(character);
			xanafiedFunction.RazMinimum();
			// A definitively controlled warrior never uses a scanner. Its frontier state is reset
			// and it goes to the Xana pocket instead.
			if (controle is XanaControlStatus.Definitive)
			{
				VarG.frontiereliste.Remove(character);
				frontiereProfil.Raz();
				hasReloadedOneTime = false;
				Debug.Log("<color=yellow>///////////// " + nomTraduit + "stays in Lyoko, because Xana controls him definitely </color>");
				if (VarG.xanaPocketliste.Contains(character) is false)
				{
					VarG.xanaPocketliste.Add(character);
				}
				SetWorld(WorldType.LyokoSimulatedOutside, true);
				return;
			}
			int foundID = ProgramsF.GetA_SC<PrgScanners>().Return_ScannerUtilisable();
			// A free scanner (any ID other than 99) starts the devirt in it. Story skip confirms
			// without one and does not touch the devirt list.
			if (foundID != 99 || isStorySkip)
			{
				VarG.frontiereliste.Remove(character);
				frontiereProfil.Raz();
				hasReloadedOneTime = false;
				if (!isStorySkip)
				{
					VarG.devirtliste.Add(character);
					Scanner.GetScanner(foundID).ActiverDevirt(this);
				}
				ProgramsF.GetA_SC<PrgTransition>().OnLwDevirtConfirmed(character.ToString(), devirtManuelle);
				// Only a non-manual, non-story devirt triggers the scan card's devirt handling.
				if (!devirtManuelle && !isStorySkip)
				{
					PrgCarteScann.ExecuteDevirtFor(this);
				}
			}
			else
			{
				// With no free scanner, a warrior already in the frontier only gets an anomaly.
				// Others are reset and sent to the frontier.
				if (IsFront())
				{
					ProgramsF.GetA_SC<PrgScanners>().CompositeAnomaly(AnomalyString.scannerUnavailable);
					return;
				}
				frontiereProfil.Raz();
				xanafiedFunction.RazMinimum();
				hasReloadedOneTime = false;
				SetInFront(true, AnomalyString.devirtNoScannerGoFront.ToString());
			}
		}

		private void SetInFront(bool withErrorMessage = false, string msgExecuteComposite = "")
		{
			// In story mode, when the chapter forbids frontier outcomes, the warrior is lost
			// instead.
			if (VarG.gameMode == GameMode.Story && !ChapterManager.lwCanEndUpInFrontier)
			{
				Debug.Log("lwCanEndUpInFrontier = false, SetFront redirected as SetLost for" + nomTraduit);
				SetAsLost(withErrorMessage);
				return;
			}
			// Definitive control redirects the frontier to the Xana pocket and
			// `LyokoSimulatedOutside`.
			if (controle is XanaControlStatus.Definitive)
			{
				Debug.Log("reroute standart front to xanaPocketList");
				GetByCharacter(character).SetWorld(WorldType.LyokoSimulatedOutside, true);
				if (VarG.xanaPocketliste.Contains(character) is false)
				{
					VarG.xanaPocketliste.Add(character);
				}
				RemoveFromLists();
				dnaProtocols.CancelOperations(true);
				return;
			}
			// If the SC Lyoko build is no longer created, the frontier can never be left, so the
			// warrior is marked lost.
			if (VarG.scLyoko.GetStatus() != VirtualBuildStatus.created)
			{
				Debug.Log(nomTraduit + " ends up in frontier while carthage isn't available anymore, we would never have time to save him, so he's lost");
				SetAsLost(withErrorMessage);
				return;
			}
			if (IsVirt())
			{
				// The frontier sector is the current territory, except on the network or when not
				// virtualised, where a random territory is chosen: surface or Carthage for the
				// first, surface only for the second.
				if (GetGuide().GetTerritoire() == VarG.reseau)
				{
					frontiereProfil.SetupLastSector(Territoire.GetRandomTerritoire(true, new TerritoireType[] { TerritoireType.surface, TerritoireType.carthage }));
				}
				else
				{
					frontiereProfil.SetupLastSector(GetGuide().GetTerritoire());
				}
			}
			else
			{
				frontiereProfil.SetupLastSector(Territoire.GetRandomTerritoire(true, TerritoireType.surface));
			}
			dnaProtocols.affichageADN = false;
			if (withErrorMessage)
			{
				PrgAnomaly.ExecuteComposite(msgExecuteComposite, OSTarget.SC);
			}
			// The warrior joins the frontier list, erasure starts from the chosen sector, and the
			// world becomes `LostInLyoko` before the active lists are cleared.
			VarG.frontiereliste.Add(character);
			frontiereProfil.StartEffacement(frontiereProfil.sectorOrigin);
			GetByCharacter(character).SetWorld(WorldType.LostInLyoko, true);
			Debug.Log("virtlisteREMOVING " + character.ToString());
			RemoveFromLists();
			dnaProtocols.CancelOperations(true);
			// The frontier alert mission is skipped during a restart.
			if (!RAZ.restarting)
			{
				MissionManager.Call(AtkAlertType.alertTrapFront);
			}
		}

		private void Load(IFSCL.Save.LyokoGuerrierSubData data)
		{
			if (data == null)
			{
				return;
			}
			SetGameAvailable(data.ga);
			isKnownFromSC = data.isKSC;
			storyLock_virt = data.lckVirt;
			storyLock_scan = data.lckScan;
			storyLock_hscan = data.lckHScan;
			// A stored fatigue value of -1 means none was saved, and the timer is then left
			// untouched.
			if (data.revirtStatus != -1)
			{
				revirtStatus = (RevirtStatus)data.revirtStatus;
				time_tillRevirt.LoadFrom_Savegame(data.time_tillRevirt);
			}
			// Control is restored through `Xanatifier`, which runs before the guide is rebuilt, so
			// only its not-virtualised path applies here.
			XanaControlStatus controleXana = (XanaControlStatus)data.controle;
			if (controleXana is XanaControlStatus.Temporary)
			{
				Xanatifier(false);
			}
			else if (controleXana is XanaControlStatus.Definitive)
			{
				Xanatifier(true);
			}
			if (data.isV)
			{
				// A warrior saved with no control that was in the network, on a replika without a
				// tower, or inside the skid is put back in the skid from the real world.
				if (data.controle == 0)
				{
					if (VarG.reseauParam.IsNamed(data.teNom))
					{
						SetWorld(WorldType.real, true);
						LyokoGuerrierUtils.TryLWBatch_ToSkid(new List<LyokoGuerrier>() { this }, null, true);
					}
					else if (data.tIDuniv == -1 && data.teIsReplika == true)
					{
						SetWorld(WorldType.real, true);
						LyokoGuerrierUtils.TryLWBatch_ToSkid(new List<LyokoGuerrier>() { this }, null, true);
					}
					else
					{
						if (data.inSkid)
						{
							SetWorld(WorldType.real, true);
							LyokoGuerrierUtils.TryLWBatch_ToSkid(new List<LyokoGuerrier>() { this }, null, true);
							return;
						}
						// A saved `cPos` of 2 respawns the warrior in the Carthage arena and
						// returns early, skipping the profile, costume and lost restoration below.
						if (data.teNom == "carthage" && data.cPos == 2)
						{
							LyokoGuide lg = LyokoGuide.Create(this.character.ToString(), CRDManager.C("carthage", "arena", false), 0, true, true, false, null, null);
							lg.CancelChute();
							return;
						}
						else
						{
							// A missing tower ID becomes 0, so an uncontrolled warrior always
							// respawns inside a tower.
							if (data.tIDuniv == -1)
							{
								data.tIDuniv = 0;
							}
							try
							{
								LyokoGuide lg = LyokoGuide.Create(character.ToString(), CRDManager.C(Tour.GetByUnivID(data.tIDuniv), false), 0, true, false, false, null, null);
								if (data.teNom == "carthage") {
									lg.carthageProfile.SetPos((CarthagePos)data.cPos);
								}
								lg.CancelChute();
								lg.towerProfile.SetUnivID(data.tIDuniv);
								lg.towerProfile.GetIn_Tower(direct: true);
							}
							catch
							{
								MSG.AffCriticalInfo("error trying to spawn " + character.ToString() + " as virt in sector " + data.teNom + " tower " + data.tIDuniv);
								return;
							}
						}
					}
				}
				else
				{
					LyokoGuide lg;
					if (data.teNom == "carthage" && data.cPos == 2)
					{
						lg = LyokoGuide.Create(character.ToString(), CRDManager.C("carthage", "arena", false), 0, true, true, false, null, null);
						lg.CancelChute();
						return;
					}
					else
					{
						// Controlled warriors spawn at their tower, entering it only if saved as
						// inside, or otherwise at their saved local position. Any saved order is
						// then restored.
						if (data.tIDuniv != -1)
						{
							lg = LyokoGuide.Create(character.ToString(), CRDManager.C(Tour.GetByUnivID(data.tIDuniv), false), 0, true, false, false, null, null);
							if (data.teNom == "carthage")
							{
								lg.carthageProfile.SetPos((CarthagePos)data.cPos);
							}
							lg.CancelChute();
							lg.towerProfile.SetUnivID(data.tIDuniv);
							if (data.inTour)
							{
								lg.towerProfile.GetIn_Tower();
							}
						}
						else
						{
							lg = LyokoGuide.Create(character.ToString(), CRDManager.C(data.teNom, data.posXYZ_local, false), 0, true, false, false, null, null);
							if (data.teNom == "carthage")
							{
								lg.carthageProfile.SetPos((CarthagePos)data.cPos);
							}
							lg.CancelChute();
						}
					}
					if (data.savedOrder is not 0)
					{
						lg.orderProfile.Save((LyokoOrder)data.savedOrder, data.savedOrderInt, data.savedOrderString);
					}
				}
			}

			// This data, the costumes and the lost state are applied after any guide is rebuilt.
			// The early returns above skip them.
			blockingProfile.liberationProgress = data.libProgress;
			dnaProtocols.destabilizedHealth = data.destabH;

			SetLyokoCostume((CostumeType)data.lyokoCostume);
			realGuide.SetCostume((CostumeType)data.realCostume);
			if (data.isLost)
			{
				SetAsLost(false);
			}
		}

		public bool IsAloneInTower(bool excludeAllies)
		{
			// Returns false on the first other non-Overv guide in the same accessible tower,
			// whether an ally or not, depending on `excludeAllies`. Without a guide, it logs a
			// warning and returns true.
			if (IsVirt() && GetGuide() != null)
			{
				foreach (IFSCL.VirtualWorld.LyokoGuide lg in LyokoGuide.liste)
				{
					if (lg != null && lg != GetGuide())
					{
						if (!excludeAllies || (excludeAllies && lg.camp != GetGuide().camp))
						{
							if (lg.inTour == true && lg.univID_accessibleTower == GetGuide().univID_accessibleTower)
							{
								if (lg.lgType != LgTypes.Overv)
								{
									return false;
								}
							}
						}
					}
				}
			}
			else
			{
				Debug.LogWarning("IsAloneInTower appelé alors que le guide n'existe pas!");
			}
			return true;
		}

		public bool IsAloneOnSector(bool excludeAllies = true, bool excludePeopleInTowers = false)
		{
			// Like `IsAloneInTower`, but checks the whole territory. `excludePeopleInTowers`
			// ignores others who are inside a tower.
			if (IsVirt() is true && GetGuide() != null)
			{
				foreach (IFSCL.VirtualWorld.LyokoGuide lg in LyokoGuide.liste)
				{
					if (lg != null && lg != GetGuide())
					{
						if (lg.GetTerritoire() == GetGuide().GetTerritoire())
						{
							if (lg.lgType != LgTypes.Overv)
							{
								if (!excludeAllies || (excludeAllies && GetGuide().camp != lg.camp))
								{
									if (!excludePeopleInTowers || !lg.inTour)
									{
										return false;
									}
								}
							}
						}
					}
				}
			}
			else
			{
				Debug.LogWarning("IsAloneOnSector appelé alors que le guide n'existe pas!");
			}
			return true;
		}

		public void DBG_AskSendLp()
		{
			EVVANO.RealWorld.DynamicTalkSequence.instance.DBG_AskSendLp(this);
		}

		private void SetRecoverOrTiredState(bool fromFenleren)
		{
			// From no fatigue, an RTTP devirt gives tired for 1 + 1 + 4 = 6, and any other devirt
			// gives recover for 1. An already tired warrior becomes exhausted for 12 (manual/RTTP)
			// or 24 (front/monster). Recover and exhausted stages are left unchanged.
			if (revirtStatus is RevirtStatus.none)
			{
				if (fromFenleren)
				{
					DebugLogList.LogGuerrier(nomTraduit + " set TiredStatus from FENLEREN");
					revirtStatus = RevirtStatus.tired;
					time_tillRevirt.Set(1 + DF_addRecover + DF_addTired_DevirtManualRttp, AgendaTimeMarkerType.lwTiredEnds, nomTraduit);
				}
				else
				{
					DebugLogList.LogGuerrier(nomTraduit + " set RecoverStatus");
					revirtStatus = RevirtStatus.recover;
					time_tillRevirt.Set(DF_addRecover, AgendaTimeMarkerType.lwRecoverEnds, nomTraduit);
				}
			}
			else if (revirtStatus == RevirtStatus.tired)
			{
				revirtStatus = RevirtStatus.exhausted;
				if (lastDevirtType is LastDevirtType.manualOrRttp)
				{
					time_tillRevirt.Set(DF_addExhausted_DevirtManualRttp, AgendaTimeMarkerType.lwExhaustedEnds, nomTraduit);
				}
				else if (lastDevirtType is LastDevirtType.frontOrMonster)
				{
					time_tillRevirt.Set(DF_addExhausted_DevirtFrontMonster, AgendaTimeMarkerType.lwExhaustedEnds, nomTraduit);
				}
			}
		}

		/// <summary>
		/// Registers the new warrior in `listeLG` immediately. An empty sea-vehicle name falls back
		/// to "navskidS", and `originalSeaVname` keeps whichever was chosen for `RollbackSeaVname`.
		/// </summary>
		public LyokoGuerrier(CharacterBase _chara, int PHONENUM_INT, string INITIALES, LocationProperty _place_AtNight = LocationProperty.none, string _defaultSeaVname = null)
		{
			character = _chara;
			place_AtNight = _place_AtNight;
			nomTraduit = MSG.GetCharacter(_chara.ToString());
			initiales = INITIALES;
			telephoneNumInt = PHONENUM_INT;
			listeLG.Add(this);
			if (string.IsNullOrEmpty(_defaultSeaVname))
			{
				defaultSeaVname = "navskidS";
			}
			else
			{
				defaultSeaVname = _defaultSeaVname;
			}
			originalSeaVname = defaultSeaVname;
		}
	}
}
