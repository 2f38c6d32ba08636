/*
 * Runs one pooled battle card that stands in for a LyokoGuide during a fight. Setup binds the card
 * to its CombatScene, card graphic and slot, and Assign copies the guide's stats into the card's
 * fields. Actions and damage (DealBattleActionEffects, DealDamage, DealBattleAction_AsTarget)
 * change only these local copies through the clamped Operate helpers. SyncToGUIDE compares the
 * copies with the guide to light loss or gain indicators, then writes the copies back. The
 * per-turn counters ending in Reste count down in OnNewTurn_DecreaseReste and are shown through
 * cg.statusContainer. The Move and Tourner methods tween the card with DOTween, and Raz or
 * Eliminer return it to the pool, where GetFreeBattleGuide can hand it out again.
 */
using DG.Tweening;
using IFSCL.RealWorld;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.VirtualWorld
{
	public class BattleGuide : UI3D_Element
	{
		/// <summary>
		/// Guide whose stats Assign copies in and SyncToGUIDE writes back; Raz sets it to null, so
		/// anything that reads it needs an assigned card.
		/// </summary>
		public LyokoGuide				linkedGuide;
		/// <summary>
		/// Reset to this placeholder by Setup and Raz; many branches compare it with literal names,
		/// and the "navskid" substring test picks the navskid rules for hull and torpedoes.
		/// </summary>
		public string					nom = "BattleGuide recyclable";
		public string					nomTraduit = "BattleGuide recyclable";
		/// <summary>
		/// Kept in 0..100 by OperatePV, which also drops any loss that leaves 1..4 PV to 0.
		/// </summary>
		public int						PV;
		/// <summary>
		/// Kept in 0..8 by OperateAP.
		/// </summary>
		public int						AP;
		/// <summary>
		/// SEA_SHIELD and HULL are each kept in 0..100; OperateSHIELD_ANDOR_HULL takes damage from
		/// the shield first and heals the hull first.
		/// </summary>
		public int						SEA_SHIELD;
		public int						HULL;
		public int						TORPEDOS;
		/// <summary>
		/// Kept in 0..9 by OperateEP; on translated cards it takes the damage that would otherwise
		/// go to PV.
		/// </summary>
		public int						TRANSLATION_ENERGYPOINTS;
		public Camp						camp;
		public Transform				originalTransform;
		public CarteGraph				cg;
		/// <summary>
		/// Copied from the guide in Assign; DoExists compares it with the guide's current idUnique,
		/// so the card stops counting as existing once the two differ.
		/// </summary>
		public int						idUnique;
		public LgTypes					lgType;
		/// <summary>
		/// True while the card sits unused in the pool; Assign sets it false and Raz sets it true
		/// again.
		/// </summary>
		public bool						recyclable = true;
		public UnitBehavior				behavior;
		public DnaModes					adnState;
		public float					ATT;
		public float					DEF;
		public string					polymorphisme;
		public bool						engagement;
		/// <summary>
		/// Sign of this card's side: 1 for XANA and -1 for the other camps. It multiplies the x
		/// offsets (70 in Assign, 60 in Desengager) and is passed to the card flips.
		/// </summary>
		public int						jeremieInvertValue = 1;
		/// <summary>
		/// Stays in 0..100; each DecrementBattleTimer call removes 0.5 times Time.timeScale.
		/// </summary>
		public float					battleTimer = 100;
		/// <summary>
		/// Heal base for the regain action; each PV branch lowers it by 5 before healing, and Raz
		/// restores basePvRegain.
		/// </summary>
		public int						lastPvRegain = basePvRegain;
		public bool						onTerrain;
		public bool						duel;
		public int						indexOrder;
		public BlocageType				blocageATT;
		public ProtectionType			protection;
		/// <summary>
		/// Turns left for the current protection; at the start of a turn, once this reaches 0 the
		/// protection is cleared.
		/// </summary>
		public int						protectionReste;
		/// <summary>
		/// This and the following counters hold turns left for a status; OnNewTurn_DecreaseReste
		/// lowers each one by 1 down to 0, and the matching Update method pushes it to the status
		/// display.
		/// </summary>
		public int						fallbackPosReste; // POSITION
		public int						electrifiedReste;
		public int						freezedReste;
		public int						paralysieReste;
		public int						confusionReste;
		public int						additionalTurnsReste;
		public int						orbitalSecurityReste;
		/// <summary>
		/// Absorbs half the damage from XANA attackers while protection is reflectHalfDamages;
		/// purpleShield refills it to reflectiveShieldMaxHp.
		/// </summary>
		public float					reflectiveShieldHp;
		/// <summary>
		/// Action being charged, or none; any other value makes DealBattleActionEffects refresh the
		/// charging icon.
		/// </summary>
		public BattleAction				isCharging = BattleAction.none;
		public const float				reflectiveShieldMaxHp = 25f;
		/// <summary>
		/// Cleared by both Setup and Raz, so a reused card starts with an empty list.
		/// </summary>
		public List<BattleAction>		actionsUsedOnce = new List<BattleAction>();
		public const int				basePvRegain = 40;
		/// <summary>
		/// When set, RemoveFromDuel puts the card back under the OverV container instead of a camp
		/// container.
		/// </summary>
		public bool						IsOverV = false;
		public CombatScene				CS;
		/// <summary>
		/// Only set through SetForceChargingNextTurn, which also tints the card.
		/// </summary>
		public bool						forceChargingNextTurn;
		/// <summary>
		/// Card layout chosen by Assign; IsTranslatedCard reads it, so translated rules apply only
		/// after Assign has run.
		/// </summary>
		public CarteGraph.CardGraphLayout cardType;

		/// <summary>
		/// Keeps a combo's action only if some card in battleG_potentialAllyTarget is active, named
		/// combo.nom2, and neither frozen nor paralyzed. The result follows the order of the combo
		/// list and is empty when no partner qualifies.
		/// </summary>
		public BattleAction				[] GetComboList_AsBattleActions()
		{
			List<BattleAction> ba_tab = new List<BattleAction>();
			foreach(Combo combo in this.GetComboList())
			{
				bool found = false;
				foreach(BattleGuide bg in this.CS.targetting.battleG_potentialAllyTarget)
				{
					if(bg.recyclable == false && bg.freezedReste <= 0 && bg.paralysieReste <= 0 && bg.nom == combo.nom2)
					{
						found = true;
						break;
					}
				}

				if(found == true)
				{
					ba_tab.Add(combo.battleAction);
				}
			}

			return ba_tab.ToArray();
		}
		/// <summary>
		/// Applies the effects an action has on its own caster. The fallback and electrify displays
		/// are refreshed on every call, whatever the action.
		/// </summary>
		public void						DealBattleActionEffects(BattleAction battleActionSelected)
		{
			if(battleActionSelected == BattleAction.fallbackPosition)
			{
				// Lasts three turn starts: OnNewTurn_DecreaseReste counts it 3, 2, 1, 0.
				this.fallbackPosReste = 3;
			}
			this.UpdateFallbackPosition();

			if(battleActionSelected == BattleAction.electrify)
			{
				this.electrifiedReste = 2;
			}
			this.UpdateElectrified();

			switch(battleActionSelected)
			{
				case BattleAction.shieldShock:
					// Adding -999 before the clamp empties the shield whatever its value.
					this.OperateSHIELD_ONLY(-999);
					break;
				case BattleAction.regenerateTorpedos:
					// A damaged torpedo system halves the refill (4 instead of 8); OperateTORPEDOS
					// still caps the total.
					if(VarG.skidbladnir.torpedos.damaged == true)
					{
						this.OperateTORPEDOS(4);
					}
					else
					{
						this.OperateTORPEDOS(8);
					}

					break;
				case BattleAction.cocoon:
					// The 99 turns only keep the cocoon up until the first hit: DealDamage then
					// sets protectionReste to 0, and the next turn start clears the protection.
					this.protectionReste = 99;
					this.protection = ProtectionType.cocooned;
					break;
				case BattleAction.t_largeShield:
					// One turn of defense: the next OnNewTurn_DecreaseReste lowers this to 0 and
					// sets protection to none.
					this.protectionReste = 1;
					this.protection = ProtectionType.defense;
					break;
				case BattleAction.purpleShield:
					// With protectionReste at 0 the reflective shield lasts until the next turn
					// start clears it, or until DealDamage finds the shield empty.
					this.protectionReste = 0;
					this.reflectiveShieldHp = reflectiveShieldMaxHp;
					this.protection = ProtectionType.reflectHalfDamages;
					break;
				case BattleAction.creativity:
					this.protectionReste = 1;
					this.protection = ProtectionType.defense;
					this.OperatePV(10);
					break;
				case BattleAction.selfRepair:
					this.OperatePV(100);
					break;
				case BattleAction.t_recover:
					this.OperateEP(2);
					break;
				case BattleAction.t_superRecover:
					this.OperateEP(4);
					break;
				case BattleAction.t_transference:
					// Takes the energy value of the first selected target, so the targetting list
					// needs at least one entry.
					this.TRANSLATION_ENERGYPOINTS = this.CS.targetting.battleG_Targets[0].TRANSLATION_ENERGYPOINTS;
					break;
				case BattleAction.regain:
					Debug.Log("TALDALOR DO REGAIN");
					// With AP 0 it gains 1 AP. With AP 1 it spends the AP on a heal only when PV
					// is below 20, and otherwise gains 1 AP. With 2 or more AP it spends 2 AP on a
					// double heal. Example: at AP 3 the base falls from 40 to 35 and the card
					// heals 70 to reach AP 1; a later regain at AP 1 and PV 15 heals 30 and
					// reaches AP 0.
					if(this.AP == 0)
					{
						Debug.Log("TALDALOR DO REGAIN AP");
						this.OperateAP(1);
					}
					else if(this.AP == 1)
					{
						if(this.PV < 20)
						{
							Debug.Log("TALDALOR DO REGAIN PV");
							this.lastPvRegain -= 5;
							this.OperatePV(lastPvRegain);

							this.OperateAP(-1);
						}
						else
						{
							Debug.Log("TALDALOR DO REGAIN AP");
							this.OperateAP(1);
						}
					}
					else
					{
						Debug.Log("TALDALOR DO REGAIN PV");
						this.lastPvRegain -= 5;
						this.OperatePV(lastPvRegain * 2);

						this.OperateAP(-2);
					}
					break;
				case BattleAction.undockNavskids:
                    Debug.Log("undockNavskids");
                    // The four navskids undock only if the skid allows it; otherwise an anomaly is
                    // run on the closest OS.
                    if(VarG.skidbladnir.TryUndockNavskidsOrDamage() == true)
					{
						VarG.navskidP.UnDock(false,false,true,true);
						VarG.navskidR.UnDock(false,false,true,true);
						VarG.navskidY.UnDock(false,false,true,true);
						VarG.navskidS.UnDock(false,false,true,true);
					}
					else
					{
						IFSCL.Programs.PrgAnomaly.ExecuteComposite(IFSCL.AnomalyString.ImpoNavskidUndock,
						IFSCL.RealWorld.Pupitre.GetClosestOs());
					}
					break;
				case BattleAction.dockToSkid:
					// Looks up the navskid by this card's own name, so the action needs a navskid
					// card.
					IFSCL.Skid.Navskid.GetNavskidByName(this.nom).DockToSkid(true, false);
					break;
				case BattleAction.callingReinforcement:
					// Spawns one reinforcement at the position CRDManager.C gives for the linked
					// guide: a "rekin" on a reseau territory and a "kankrelat" anywhere else.
					if(this.linkedGuide.GetTerritoire().tType == TerritoireType.reseau)
					{
						LyokoGuide.Create("rekin",
						CRDManager.C(this.linkedGuide), 1);
					}
					else
					{
						LyokoGuide.Create("kankrelat",
						CRDManager.C(this.linkedGuide), 1);
					}
					break;
			}

			// The charging icon is refreshed only while an action is being charged.
			if(this.isCharging != BattleAction.none)
			{
				this.DelayedChargingIconUpdate();
			}
		}
		/// <summary>
		/// Only non-translated Monstre cards get a behavior. Range(0, 6) yields 0..5, so Commander,
		/// Cautious and Kamikaze each come up with chance 1/6 and None with chance 1/2; "meduse"
		/// draws 0..1 and gets Commander or Cautious. If an active card in list already has the
		/// drawn behavior, the result is None, so no behavior is handed out twice among the cards
		/// in list.
		/// </summary>
		UnitBehavior					TrySetBehavior(LgTypes lgType, List<BattleGuide> list = null)
		{
			if(this.IsTranslatedCard() == true)
			{
				return UnitBehavior.None;
			}
			if(lgType != LgTypes.Monstre)
			{
				return UnitBehavior.None;
			}

			int rand = UnityEngine.Random.Range(0, 6);
			if(nom == "meduse")
			{
				rand = UnityEngine.Random.Range(0, 2);
			}
			switch(rand)
			{
				case 0:
					if(list != null)
					{
						foreach(BattleGuide bg in list)
						{
							if(bg.recyclable == false && bg.behavior == UnitBehavior.Commander)
							{
								return UnitBehavior.None;
							}
						}
					}

					return UnitBehavior.Commander;
                case 1:
					if(list != null)
					{
						foreach(BattleGuide bg in list)
						{
							if(bg.recyclable == false && bg.behavior == UnitBehavior.Cautious)
							{
								return UnitBehavior.None;
							}
						}
					}

					return UnitBehavior.Cautious;
                case 2:
					if(list != null)
					{
						foreach(BattleGuide bg in list)
						{
							if(bg.recyclable == false && bg.behavior == UnitBehavior.Kamikaze)
							{
								return UnitBehavior.None;
							}
						}
					}

					return UnitBehavior.Kamikaze;

				default:
					return UnitBehavior.None;
			}
		}
		/// <summary>
		/// Returns how long the caller should wait for the card to reach its place: 0.2 when it
		/// slides from an earlier spot on the terrain, and 0 when it is placed directly and flipped
		/// face down. A null guide is logged and returns 0 with nothing changed.
		/// </summary>
		public float					Assign(LyokoGuide lg = null, List<BattleGuide> list = null)
		{
			if(lg == null)
			{
				Debug.LogError("cancel assign LG, it is NULL");
				return 0;
			}

			Debug.Log("BattleGUIDE Assign " + lg.nom);

			// Sea vehicles take precedence over translated guides. cardType is stored here because
			// IsTranslatedCard is read later in this method, for the energy points and the
			// behavior.
			if(lg.vehicleProfile.IsSeaV() == true)
			{
				this.cg.SetupLayout(CarteGraph.CardGraphLayout.seaV);
				this.cardType = CarteGraph.CardGraphLayout.seaV;
			}
            else if(lg.IsTranslated())
            {
				this.cg.SetupLayout(CarteGraph.CardGraphLayout.translated);
				this.cardType = CarteGraph.CardGraphLayout.translated;
			}
			else
            {
				this.cg.SetupLayout(CarteGraph.CardGraphLayout.basic);
				this.cardType = CarteGraph.CardGraphLayout.basic;
			}

			if(this.cg == null)
			{
				Debug.LogError("cg couldn't spawn");
			}

			// Clears whatever the pooled card kept from its last fight before the guide's values
			// are copied in.
			this.recyclable = false;
			this.jeremieInvertValue = 1;
			this.battleTimer = 100;
			this.duel = false;
			this.engagement = false;
			this.idUnique = 0;
			this.blocageATT = BlocageType.NONE;
			// Clearing the charge with the icon update and turning off forced charging also resets
			// the icon and the card tint.
			this.SetIsCharging(BattleAction.none, true);
			this.SetForceChargingNextTurn(false);
			this.ATT = 0;
			this.PV = 0;
			this.SEA_SHIELD = 0;
			this.HULL = 0;
			this.TORPEDOS = 0;
			this.TRANSLATION_ENERGYPOINTS = 0;
			this.adnState = DnaModes.nothing;

			this.additionalTurnsReste = 0;

			this.linkedGuide = lg;
			this.idUnique = lg.idUnique;
			this.nom = this.linkedGuide.nom;
			this.nomTraduit = this.linkedGuide.nomTraduit;
			if(LyokoGuerrier.IsLyokoGuerrier(this.nom))
			{
				this.cg.SetLGref(LyokoGuerrier.GetByName(this.nom));
			}

			this.cg.name = "BattleGuide " + this.nom;

			this.PV = this.linkedGuide.PV;
			// Translated cards read their energy from the matching ReplikaGuide.
			if(this.IsTranslatedCard() == true)
			{
				this.TRANSLATION_ENERGYPOINTS = ReplikaGuide.GetByLGuide(this.linkedGuide).tep;
			}
			this.AP = this.linkedGuide.battleProfile.AP;
			this.SEA_SHIELD = this.linkedGuide.SEA_SHIELD;
			this.HULL = this.linkedGuide.HULL;
			this.TORPEDOS = this.linkedGuide.battleProfile.GetTorpedosCount();

			// These checks run in order and each one overwrites the last, so UNCONSCIOUS beats
			// SUPERSMOKED, which beats CAPTURED.
			if(this.linkedGuide.IsWarriorInsideGuardian() == true)
			{
				this.blocageATT = BlocageType.CAPTURED;
			}
			if(this.linkedGuide.IsSupersmoked() == true)
			{
				this.blocageATT = BlocageType.SUPERSMOKED;
			}
			if(this.linkedGuide.IsUnconscious() == true)
			{
				this.blocageATT = BlocageType.UNCONSCIOUS;
			}
			this.lgType = this.linkedGuide.lgType;
			this.camp = this.linkedGuide.camp;
			this.polymorphisme = this.linkedGuide.polymorphisme;
			this.protection = this.linkedGuide.battleProfile.protection;
			this.reflectiveShieldHp = this.linkedGuide.battleProfile.reflectiveShieldHp;
			this.ATT = this.linkedGuide.battleProfile.ATT;
			this.DEF = this.linkedGuide.battleProfile.DEF;
			// A LyokoGuerrier not under XANA control gets +1 ATT and +2 DEF; for example ATT 1 and
			// DEF 1 become 2 and 3.
			if(LyokoGuerrier.IsLyokoGuerrier(this.nom) && LyokoGuerrier.GetByName(this.nom).controle == XanaControlStatus.None)
			{
				this.ATT += 1f;
				this.DEF += 2f;
			}
			this.protectionReste = 0;
			this.fallbackPosReste = 0;
			this.electrifiedReste = 0;
			this.freezedReste = 0;
			this.paralysieReste = 0;
			this.confusionReste = 0;
			this.additionalTurnsReste = 0;
			this.orbitalSecurityReste = 0;

			// A LyokoGuerrier whose DNA state is confusion starts the fight with two turns of
			// confusion.
			if(lg.lgType == LgTypes.LyokoGuerrier)
			{
				this.adnState = LyokoGuerrier.GetByName(this.nom).dnaProtocols.GetState();
				if(this.adnState == DnaModes.confusion)
				{
					this.confusionReste = 2;
				}
			}
			else
			{
				this.adnState = DnaModes.nothing;
			}

			// The behavior is written back to the guide's battle profile, so both share it for
			// this fight.
			this.behavior = this.TrySetBehavior(lg.lgType, list);
			lg.battleProfile.behavior = this.behavior;

			this.cg.SetGuideRef(lg);
			// Sets the side sign used by every x offset and flip of this card.
			if(this.camp == Camp.XANA)
			{
				this.jeremieInvertValue = 1;
			}
			else
			{
				this.jeremieInvertValue = -1;
			}

			// Pushes the counters just reset to the status display, so it shows nothing left over
			// from the last fight.
			this.cg.statusContainer.SetAdditionalTurns(this.additionalTurnsReste);
			this.cg.statusContainer.SetFreezed(this.freezedReste);
			this.cg.statusContainer.SetParalysis(this.paralysieReste);
			this.cg.statusContainer.SetConfusion(this.confusionReste);
			this.cg.statusContainer.SetElectrified(this.electrifiedReste);
			this.cg.statusContainer.SetFallbackPosition(this.fallbackPosReste);
			this.cg.statusContainer.SetOrbitalSecurity(this.orbitalSecurityReste);

			this.DisplayOutline(false, false, false);

			// A card already on the terrain slides to the new x offset. Otherwise it is placed
			// there at once and flipped face down without animation.
			if(this.onTerrain == true)
			{
				this.gameObject.transform.DOLocalMove(new Vector3(70 * this.jeremieInvertValue, this.originalTransform.localPosition.y, 0f), 0.2f, false);
				return 0.2f;
			}
			else
			{
				this.transform.localPosition = new Vector3(70 * this.jeremieInvertValue, this.originalTransform.localPosition.y, 0f);
				this.onTerrain = true;
				this.TournerCarteFaceCachee(true);

				return 0;
			}
		}

		/// <summary>
		/// Each mouse handler does nothing unless the card's selection outline is active, that is
		/// while the card can be chosen.
		/// </summary>
		public override void	OnMouseUpRaycast()
		{
			if(cg.battleSelectionOutline.isActiveAndEnabled == false)
			{
				return;
			}
			Debug.Log("OnMouseOverRaycast card " + this.gameObject.transform.parent.parent.name);

			// Selects this card in the CombatScene found among the ancestors of its parent.
			this.gameObject.transform.parent.GetComponentInParent<CombatScene>().SelectTarget(this);
			this.cg.OnBattleMouseUp();
		}
		public override void	OnMouseDownRaycast(bool isDoubleClick, bool isRight, bool isLeft)
		{
			if(cg.battleSelectionOutline.isActiveAndEnabled == false)
			{
				return;
			}
			Debug.Log("OnMouseOverRaycast card " + this.gameObject.transform.parent.parent.name);

			this.cg.OnBattleMouseDown();
		}
		public override void	OnMouseOverRaycast()
		{
			if(cg.battleSelectionOutline.isActiveAndEnabled == false)
			{
				return;
			}
			Debug.Log("OnMouseOverRaycast card " + this.gameObject.transform.parent.parent.name);
			this.cg.OnBattleMouseOver();
		}
		public override void	OnMouseExitRaycast()
		{
			if(cg.battleSelectionOutline.isActiveAndEnabled == false)
			{
				return;
			}
			Debug.Log("OnMouseExitRaycast card " + this.gameObject.transform.parent.parent.name);
			this.cg.OnBattleMouseExit();
		}

		/// <summary>
		/// Ends the guide's battle only while the game is not restarting and the card still matches
		/// the guide. This must happen before linkedGuide is set to null, and then the card goes
		/// back to the pool.
		/// </summary>
		public void						Raz(bool killAnim)
		{
			if(RAZ.restarting == false && this.DoExists() == true)
			{
				this.linkedGuide.EndBattle(this.idUnique);
			}

			this.cg.RAZ(killAnim);
			this.recyclable = true;
			this.lastPvRegain = basePvRegain;
			this.linkedGuide = null;
			this.actionsUsedOnce.Clear();
			this.nom = "BattleGuide recyclable";
			this.nomTraduit = "BattleGuide recyclable";
			this.engagement = false;
			this.DisplayOutline(false, false, false);
		}

		/// <summary>
		/// A pooled card can never have its outline turned on, but turning it off always passes
		/// through.
		/// </summary>
		public void						DisplayOutline(bool _onOff, bool _thick = false, bool _extraDamages = false)
		{
			if(this.recyclable && _onOff)
			{
				return;
			}
			this.cg.DisplayOutline(_onOff, _thick, _extraDamages);
		}

		/// <summary>
		/// Action list sorted for the current behavior and card kind; needs linkedGuide set.
		/// </summary>
		public BattleAction[]			GetBattleActions()
		{
			return RefLyokoLife.Get(this.linkedGuide.nom).GetBattleActionsSorted(this.behavior, this.IsTranslatedCard());
		}
		/// <summary>
		/// The comparisons below must run before the write-back further down. Once the guide holds
		/// the card's values, no difference is left to show.
		/// </summary>
		public void						SyncToGUIDE()
		{
			if(this.DoExists() == false)
			{
				return;
			}

			// A navskid's hull never falls below minimumHullToAdrift here, so the threshold test
			// at the end of this method can notice it.
			if(this.nom.Contains("navskid") == true && this.HULL <= 0)
			{
				this.HULL = Skid.Navskid.minimumHullToAdrift;
			}

			if(this.IsTranslatedCard() == true)
			{
				int curr_tep = ReplikaGuide.GetByLGuide(this.linkedGuide).tep;
				// A guide value above the card's means the card lost points, so the loss indicator
				// is shown; a lower one shows a gain.
				if(curr_tep > this.TRANSLATION_ENERGYPOINTS)
				{
					this.cg.pertePV.SetActive(true);
				}
				else if(curr_tep < this.TRANSLATION_ENERGYPOINTS)
				{
					this.cg.regainPV.SetActive(true);
				}
			}

			if(this.linkedGuide.PV > this.PV)
			{
				this.cg.pertePV.SetActive(true);
			}
			else if(this.linkedGuide.PV < this.PV)
			{
				this.cg.regainPV.SetActive(true);
			}

			// A sea vehicle compares hull and shield as one combined total.
			if(this.linkedGuide.lgType == LgTypes.Seav)
			{
				if((this.linkedGuide.HULL + this.linkedGuide.SEA_SHIELD) > (this.HULL + this.SEA_SHIELD))
				{
					this.cg.pertePV.SetActive(true);
				}
				else if((this.linkedGuide.HULL + this.linkedGuide.SEA_SHIELD) < (this.HULL + this.SEA_SHIELD))
				{
					this.cg.regainSHIELDHULL.SetActive(true);
				}
			}

			// On the card itself only AP gains light an indicator.
			if(this.linkedGuide.battleProfile.AP < this.AP)
			{
				this.cg.regainAP.SetActive(true);
			}

			// A LyokoGuerrier with a com card also plays the PV and AP animations on that card.
			if(this.linkedGuide.lgType == LgTypes.LyokoGuerrier && this.linkedGuide.HasComCard() == true)
			{
				if(this.linkedGuide.PV > this.PV)
				{
					IFSCL.Programs.PrgComCarte.GetCCByID(this.linkedGuide.numero_Ca).AnimpertePV();
				}
				else if(this.linkedGuide.PV < this.PV)
				{
					IFSCL.Programs.PrgComCarte.GetCCByID(this.linkedGuide.numero_Ca).AnimregainPV();
				}

				if(this.linkedGuide.battleProfile.AP > this.AP)
				{
					IFSCL.Programs.PrgComCarte.GetCCByID(this.linkedGuide.numero_Ca).AnimperteAP();
				}
				else if(this.linkedGuide.battleProfile.AP < this.AP)
				{
					IFSCL.Programs.PrgComCarte.GetCCByID(this.linkedGuide.numero_Ca).AnimregainAP();
				}
			}

			// Write-back: the guide now takes the card's PV, energy, AP and, for a sea vehicle,
			// shield, hull and torpedoes.
			this.linkedGuide.PV = this.PV;
			if(this.IsTranslatedCard() == true)
			{
				ReplikaGuide.GetByLGuide(this.linkedGuide).SetTEP(this.TRANSLATION_ENERGYPOINTS);
			}
			this.linkedGuide.battleProfile.AP = this.AP;
			if(this.linkedGuide.lgType == LgTypes.Seav)
			{
				Debug.Log("SyncToGUIDE for " + this.nom + " | seaShield = " + this.SEA_SHIELD + " | hull = " + this.HULL);
				this.linkedGuide.SetShield_FromBattleGuide(this.SEA_SHIELD);
				this.linkedGuide.SetHull_FromBattleGuide(this.HULL);
				this.linkedGuide.battleProfile.SetTorpedosNum(this.TORPEDOS);
			}

			this.linkedGuide.battleProfile.protection = this.protection;
			this.linkedGuide.battleProfile.reflectiveShieldHp = this.reflectiveShieldHp;
			this.cg.statusContainer.SetFallbackPosition(this.fallbackPosReste);
			this.cg.MAJ_modificateur(this.blocageATT);

			this.cg.statusContainer.SetAdditionalTurns(this.additionalTurnsReste);

			// A navskid whose hull plus shield equals exactly the threshold docks while orbital
			// security lasts and otherwise starts drifting. For example, hull cut to 0 with no
			// shield is raised to the threshold above, which matches here.
			if(this.nom.Contains("navskid") == true && this.HULL + this.SEA_SHIELD == Skid.Navskid.minimumHullToAdrift)
			{
				if(this.orbitalSecurityReste > 0)
				{
					Skid.Navskid.GetNavskidByName(this.nom).DockToSkid(true, false);
				}
				else
				{
					Skid.Navskid.GetNavskidByName(this.nom).StartAdrift();
				}
			}
		}

		/// <summary>
		/// Rewards a defended card with 30 PV when below 100, or else 3 AP when below 8, but never
		/// both.
		/// </summary>
		public void						OnDefended()
		{
			if(this.PV < 100)
			{
				this.OperatePV(30);
			}
			else if(this.AP < 8)
			{
				this.OperateAP(3);
			}

			SyncToGUIDE();
		}

		/// <summary>
		/// Shows the card at its original scale, slides it back to its slot's x, and flips it face
		/// up when the slide ends.
		/// </summary>
		public void						Engager()
		{
			global::DebugLogList.LogBattleSystem(this.nom + " MoveEngager");

			this.engagement = true;
			this.transform.localScale = this.originalTransform.localScale;
			this.gameObject.SetActive(true);
			this.gameObject.transform.DOLocalMoveX(this.originalTransform.transform.localPosition.x, CombatScene.vitesseTransition)
				.OnComplete(() =>
				{
					this.TournerCarteFaceVisible();
				});
        }
        /// <summary>
        /// Takes the card out of any duel and moves it to x = 60 times the side sign, face down.
        /// With direct it moves at once instead of tweening.
        /// </summary>
        public void                     Desengager(bool direct = false)
        {
            if(!recyclable)
            {
                global::DebugLogList.LogBattleSystem(this.nom + " MoveDesengager");
            }
            this.RemoveFromDuel();
            this.engagement = false;

            if(direct == true)
            {
                this.transform.localPosition = new UnityEngine.Vector3(this.jeremieInvertValue * 60, this.transform.localPosition.y, this.transform.localPosition.z);
                this.TournerCarteFaceCachee(true);
            }
            else
            {
                this.gameObject.transform.DOLocalMoveX(this.jeremieInvertValue * 60, CombatScene.vitesseTransition)
                    .OnComplete(() =>
                    {
                        this.TournerCarteFaceCachee();
                    });
            }

        }

        /// <summary>
        /// Hides the card and marks it off the terrain. The (bool) cast is Unity's object test, so
        /// a destroyed card graphic is skipped.
        /// </summary>
        public void						Effacer()
        {
            this.gameObject.SetActive(false);
            this.engagement = false;
            this.onTerrain = false;

            if((bool)this.cg)
            {
                this.cg.SetBoolFaceVisible(true);
            }
        }
        /// <summary>
        /// Unless onlyFromBattle is set, it removes the guide from the world: a translated card
        /// detranslates it, a LyokoGuerrier other than "taldalor" is sent to devirtualisation, and
        /// any other guide is devirtualised. It also counts the loss, and losing the skid docks all
        /// navskids. It then flips the card face down, ends any "Tourner360" tween on it, and
        /// returns it to the pool with Raz, even when DoExists was false.
        /// </summary>
        public void						Eliminer(bool onlyFromBattle = false)
        {
            global::DebugLogList.LogBattleSystem("eliminerFromBattle : " + this.nom + " | onlyFromBattle = " + onlyFromBattle.ToString());
            if(this.DoExists() == true)
            {
                if(onlyFromBattle == false)
                {
                    if(this.IsTranslatedCard() == true)
                    {
                        if(this.lgType == LgTypes.LyokoGuerrier)
                        {
                            LyokoGuerrier.GetByName(this.linkedGuide.nom).Detranslater(DetranslationType.DEATH_IN_FACTORY);
                        }
                        else
                        {
                            this.linkedGuide.DetranslateAsMonster();
                        }
                    }
                    else
                    {
                        if(this.lgType == LgTypes.LyokoGuerrier && this.nom != "taldalor")
                        {
                            LyokoGuerrier.GetByName(this.nom).SetInDevirt(false, DevirtOriginType.NONE, DevirtForceType.NONE);
                        }
                        else
                        {
                            this.linkedGuide.Devirtualiser(false, DematerOriginType.KILL, PreLw_DevirtType.classic);
                        }
                    }

                    if(RefLyokoLife.Get(this.nom) != null)
                    {
                        RefLyokoLife.Get(this.nom).IncreaseTotalDevirt_InBattle();
                    }
                    else
                    {
                        Debug.Log("refLyokolife for " + this.linkedGuide.nom + " not found");
                    }

                    if(this.nom == "skidbladnir")
                    {
                        VarG.navskidP.DockToSkid(true, false);
                        VarG.navskidR.DockToSkid(true, false);
                        VarG.navskidY.DockToSkid(true, false);
                        VarG.navskidS.DockToSkid(true, false);
                    }
                }

                this.linkedGuide.EndBattle(this.linkedGuide.idUnique);
            }

            this.TournerCarteFaceCachee(false, () =>
            {
                if(transform != null)
                {
                    List<Tween> tw = DOTween.TweensByTarget(transform);
                    if(tw != null)
                    {
                        foreach(Tween t in tw)
                        {
                            if(t != null && t.stringId != null && t.stringId.Equals("Tourner360") == true)
                            {
                                t.Kill(false);
                            }
                        }
                    }
                }

                this.Raz(false);
            });
        }
        /// <summary>
        /// Binds a pool card to its scene, graphic and slot and leaves it hidden and face down. It
        /// must run before Assign and the movement methods, which all use CS, cg and
        /// originalTransform.
        /// </summary>
        public void						Setup(CombatScene csN, CarteGraph ccg, Transform ORIGINAL_TRANSFORM, int _index)
        {
            this.CS = csN;
            this.cg = ccg;
            this.cg.RAZ(true);

            this.fallbackPosReste = 0;
            this.electrifiedReste = 0;
            this.freezedReste = 0;
            this.paralysieReste = 0;
            this.confusionReste = 0;
            this.additionalTurnsReste = 0;
            this.orbitalSecurityReste = 0;

            ccg.modeBackFace(true);
            this.cg.anim.enabled = false;
            cg.overLight.SetActive(false);
            this.originalTransform = ORIGINAL_TRANSFORM;

            gameObject.SetActive(false);
            nom = "BattleGuide recyclable";
            nomTraduit = "BattleGuide recyclable";
            name = "BattleGuide recyclable";
            this.indexOrder = _index;

            this.SetForceChargingNextTurn(false);
            this.SetIsCharging(BattleAction.none);
            actionsUsedOnce.Clear();
        }
        /// <summary>
        /// Raz runs first, so the card is already recyclable when Desengager moves it away.
        /// </summary>
        public void						RazAfterBattle(bool direct)
        {
            this.Raz(true);
            this.Desengager(direct);
            this.duel = false;
        }

        /// <summary>
        /// Reparents the card under the scene and tweens position, rotation and scale to its camp's
        /// large center slot. A camp other than XANA, JEREMIE or HOPPER is left in place.
        /// </summary>
        public void						MoveToCenterItself()
        {
            global::DebugLogList.LogBattleSystem(this.nom + " MoveToCenterItself");

            this.transform.SetAsLastSibling();
            this.duel = true;

            if(this.camp == Camp.XANA)
            {
                this.transform.SetParent(this.CS.transform);
                this.transform.DOMove(this.CS.positioning.XanaPosBigCenter.transform.position, CombatScene.vitesseTransition, false);
                this.cg.SetBoolFaceVisible(true);
                this.transform.DORotate(this.CS.positioning.XanaPosBigCenter.transform.rotation.eulerAngles, CombatScene.vitesseTransition, RotateMode.Fast);
                this.transform.DOScale(this.CS.positioning.XanaPosBigCenter.transform.localScale, CombatScene.vitesseTransition);
            }
            else if(this.camp == Camp.JEREMIE || this.camp == Camp.HOPPER)
            {
                this.transform.SetParent(this.CS.transform);
                this.transform.DOMove(this.CS.positioning.JeremiePosBigCenter.transform.position, CombatScene.vitesseTransition);
                this.cg.SetBoolFaceVisible(true);
                this.transform.DORotate(this.CS.positioning.JeremiePosBigCenter.transform.rotation.eulerAngles, CombatScene.vitesseTransition, RotateMode.Fast);
                this.transform.DOScale(this.CS.positioning.JeremiePosBigCenter.transform.localScale, CombatScene.vitesseTransition);
            }
        }
		/// <summary>
		/// When true, onJeremyOrXana picks the Jeremie side. A lone card moves fully, and its
		/// target scale is divided by the container's x scale because it stays under that scaled
		/// container. With several cards on the side, only x changes.
		/// </summary>
		public void						MoveBig(bool onJeremyOrXana, int totalToMoveOnThisSide)
		{
			global::DebugLogList.LogBattleSystem(this.nom + " MoveBig | totalToMoveOnThisSide=" + totalToMoveOnThisSide);
			this.transform.SetAsLastSibling();
			if(onJeremyOrXana == true)
			{
				if(totalToMoveOnThisSide == 1)
				{
					this.transform.DOMove(this.CS.positioning.JeremiePosBig.transform.position, CombatScene.vitesseTransition, false);
					this.transform.DOScale(this.CS.positioning.JeremiePosBig.transform.localScale / this.CS.conteneurJeremieResize.transform.localScale.x, CombatScene.vitesseTransition);
				}
				else
				{
					this.transform.DOMoveX(this.CS.positioning.JeremiePosBig.position.x, CombatScene.vitesseTransition, false);
				}
			}
			else
			{
				if(totalToMoveOnThisSide == 1)
				{
					this.transform.DOMove(this.CS.positioning.XanaPosBig.transform.position, CombatScene.vitesseTransition);
					this.transform.DOScale(this.CS.positioning.XanaPosBig.transform.localScale / this.CS.conteneurXanaResize.transform.localScale.x, CombatScene.vitesseTransition);
				}
				else
				{
					this.transform.DOMoveX(this.CS.positioning.XanaPosBig.transform.position.x, CombatScene.vitesseTransition);
				}
			}
		}
        /// <summary>
        /// Only JEREMIE and HOPPER cards move; secondaire picks the second combo slot.
        /// </summary>
        public void						MoveToCombo(bool secondaire = false)
		{
			global::DebugLogList.LogBattleSystem(this.nom + " MoveToCombo");

			this.transform.SetAsLastSibling();
			this.duel = true;

			if(this.camp == Camp.JEREMIE || this.camp == Camp.HOPPER)
			{
				RectTransform target = this.CS.positioning.JeremiePosBigCombo1;
				if(secondaire == true)
				{
					target = this.CS.positioning.JeremiePosBigCombo2;
				}
				this.transform.SetParent(this.CS.transform);
				this.transform.DOMove(target.transform.position, CombatScene.vitesseTransition, false);
				this.cg.SetBoolFaceVisible(true);
				this.transform.DORotate(target.transform.rotation.eulerAngles, CombatScene.vitesseTransition);
				this.transform.DOScale(target.transform.localScale, CombatScene.vitesseTransition);
			}
        }

        /// <summary>
        /// Each rotation plays its sound only while the action window is not closing.
        /// </summary>
        public void						DoRotate360()
        {
            global::DebugLogList.LogBattleSystem(this.nom + " MoveRotate360");

            if(this.CS.actionCombat.etat != OpenCloseStatus.Closing)
            {
                this.CS.actionCombat.PlayOneShot(BanqueSonore.instance.data.combatCarteTourne360);
            }
            this.cg.Tourner360(null);
        }
        public void						DoRotate540()
        {
            global::DebugLogList.LogBattleSystem(this.nom + " MoveRotate540");

            if(this.CS.actionCombat.etat != OpenCloseStatus.Closing)
            {
                this.CS.actionCombat.PlayOneShot(BanqueSonore.instance.data.combatSacrifice);
            }
            this.cg.Tourner540(null);
        }
        /// <summary>
        /// Like MoveToCenterItself but aimed at the side's large duel slot, and without changing
        /// the face.
        /// </summary>
        public void						MoveToDuel()
        {
            global::DebugLogList.LogBattleSystem(this.nom + " MoveRotateToDuel");

            this.transform.SetAsLastSibling();
            this.duel = true;

            if(this.camp == Camp.XANA)
            {
                this.transform.SetParent(this.CS.transform);
                this.transform.DOMove(this.CS.positioning.XanaPosBig.transform.position, CombatScene.vitesseTransition, false);
                this.transform.DORotate(this.CS.positioning.XanaPosBig.transform.rotation.eulerAngles, CombatScene.vitesseTransition);
                this.transform.DOScale(this.CS.positioning.XanaPosBig.transform.localScale, CombatScene.vitesseTransition);
            }
            else if(this.camp == Camp.JEREMIE || this.camp == Camp.HOPPER)
            {
                this.transform.SetParent(this.CS.transform);
                this.transform.DOMove(this.CS.positioning.JeremiePosBig.transform.position, CombatScene.vitesseTransition, false);
                this.transform.DORotate(this.CS.positioning.JeremiePosBig.transform.rotation.eulerAngles, CombatScene.vitesseTransition);
                this.transform.DOScale(this.CS.positioning.JeremiePosBig.transform.localScale, CombatScene.vitesseTransition);
            }
        }

        /// <summary>
        /// Uses the Jeremie large slot whatever the card's camp.
        /// </summary>
        public void						MoveToCenterItself_OffsetActionMenu()
		{
			global::DebugLogList.LogBattleSystem(this.nom + " MoveRotateToCenterItself_OffsetActionMenu");

			this.transform.SetAsLastSibling();
			this.duel = true;

			this.transform.SetParent(this.CS.transform);
			this.transform.DOMove(this.CS.positioning.JeremiePosBig.transform.position, CombatScene.vitesseTransition, false);
			this.transform.DORotate(this.CS.positioning.JeremiePosBig.transform.rotation.eulerAngles, CombatScene.vitesseTransition, RotateMode.Fast);
			this.transform.DOScale(this.CS.positioning.JeremiePosBig.transform.localScale, CombatScene.vitesseTransition);
		}

		/// <summary>
		/// Leaves the duel first, which puts the card back under its container, so the local
		/// position and scale tweens are relative to that container. It flips only when the face
		/// differs from the one asked for.
		/// </summary>
		public void						MoveRotateToOriginalPos(bool _setFaceCachee = false, bool direct = true)
		{
			global::DebugLogList.LogBattleSystem(this.nom + " MoveRotateToOriginalPos ( SetFaceCache = " + _setFaceCachee.ToString() + ") | on calling, card was face visible = " + this.cg.carteFaceVisible.ToString());
			global::DebugLogList.LogBattleSystem(this.nom + " beforeRotY: " + this.cg.transform.rotation.eulerAngles.y.ToString());

			this.transform.SetAsLastSibling();
			this.RemoveFromDuel();
			this.transform.DOLocalMove(this.originalTransform.localPosition, CombatScene.vitesseTransition, false);
			this.transform.DOScale(this.originalTransform.localScale, CombatScene.vitesseTransition);

			if(_setFaceCachee == true)
			{
				if(this.cg.carteFaceVisible == true)
				{
					this.cg.TournerCarteFaceCachee(direct, this.jeremieInvertValue, null);
				}
			}
			else if(this.cg.carteFaceVisible == false)
			{
				this.cg.TournerCarteFaceVisible(direct, this.jeremieInvertValue, null);
			}
		}
		/// <summary>
		/// A card that no longer exists, can be removed, or should be eliminated goes back with an
		/// animated flip to face down; otherwise it returns face up. The optional combo partner
		/// gets the same test.
		/// </summary>
		public void						DesengagerCarteAttaquante(BattleGuide _comboGuide)
		{
			if(this.DoExists() == false || this.CanRemove() == true || this.linkedGuide.battleProfile.Should_EliminateFromBattle() == true)
			{
				this.MoveRotateToOriginalPos(true, false);
			}
			else
			{
				this.MoveRotateToOriginalPos(false, true);
			}

			if(_comboGuide != null)
			{
				_comboGuide.MoveRotateToOriginalPos(_comboGuide.DoExists() == false || _comboGuide.CanRemove() == true || _comboGuide.linkedGuide.battleProfile.Should_EliminateFromBattle() == true, true);
			}
		}

		/// <summary>
		/// The flash runs only for the animated flip.
		/// </summary>
		public void						TournerCarteFaceVisible(bool _direct = false)
		{
			if(this.cg.carteFaceVisible == false)
			{
				global::DebugLogList.LogBattleSystem(this.nom + " TURN FACE VISIBLE");
				this.cg.TournerCarteFaceVisible(_direct, this.jeremieInvertValue, null);
			}
			else
			{
				global::DebugLogList.LogBattleSystem(this.nom + " TURN FACE VISIBLE (déjà visible)");
			}

			if(_direct == false)
			{
				this.cg.FlashDelayed(0f);
			}
		}
		/// <summary>
		/// The callback runs after the graphic's flip, or at once when the card is already face
		/// down, so callers such as Eliminer can rely on it in both cases.
		/// </summary>
		public void						TournerCarteFaceCachee(bool _direct = false, Action _delegateOnComplete = null)
		{
			if(this.cg.carteFaceVisible == true)
			{
				global::DebugLogList.LogBattleSystem(this.nom + " TURN FACE CACHEE");
				if(_direct == false && this.CS.actionCombat.etat != OpenCloseStatus.Closing && this.CS.actionCombat.audioSourceFenetre.isPlaying == false)
				{
					this.CS.actionCombat.PlayOneShot(BanqueSonore.instance.data.combatCarteTourne);
				}
				if(this.cg == null)
				{
					Debug.LogError("cg of " + this.name + " couldn't be found");
				}
				this.cg.TournerCarteFaceCachee(_direct, this.jeremieInvertValue, _delegateOnComplete);
				return;
			}

			global::DebugLogList.LogBattleSystem(this.nom + " TURN FACE CACHEE (déjà cachée)");
			_delegateOnComplete?.Invoke();
		}

		/// <summary>
		/// At Time.timeScale 1, 200 calls take the timer from 100 to 0.
		/// </summary>
		public void						DecrementBattleTimer()
		{
			this.battleTimer = Mathf.Clamp(this.battleTimer - 0.5f * Time.timeScale, 0f, 100f);
			if(this.CS != null)
			{
				this.CS.actionCombat.graph.UpdateTurnTime();
			}
		}

		/// <summary>
		/// True when any offensive action of this card hits three enemies or all enemies.
		/// </summary>
		public bool						HasMassiveAttack()
		{
			foreach(BattleAction ba in RefLyokoLife.Get(this.nom).GetBattleActionsSorted(this.behavior, this.IsTranslatedCard()))
			{
				if(BattleActionREF.GetByEnum(ba).targetType == TargetType.enemiesX3 || BattleActionREF.GetByEnum(ba).targetType == TargetType.allEnemies_IA)
				{
					if(BattleActionREF.GetByEnum(ba).actionType == BattleActionType.offensive)
					{
						return true;
					}
				}
			}

			return false;
		}
		/// <summary>
		/// True when any offensive action can target any single enemy.
		/// </summary>
		public bool						HasPowerfulAttack()
		{
			foreach(BattleAction ba in RefLyokoLife.Get(this.nom).GetBattleActionsSorted(this.behavior, this.IsTranslatedCard()))
			{
				if(BattleActionREF.GetByEnum(ba).targetType == TargetType.anyEnemy && BattleActionREF.GetByEnum(ba).actionType == BattleActionType.offensive)
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Only a LyokoGuerrier can answer true; it asks the warrior itself.
		/// </summary>
		public bool						HasDevirtMortelle()
		{
			if(this.lgType == LgTypes.LyokoGuerrier)
			{
				return LyokoGuerrier.GetByName(this.nom).HasDevirtMortelle();
			}
			return false;
		}
		public List<Combo>				GetComboList()
		{
			return RefLyokoLife.Get(this.nom).comboListe;
		}
		
		public void						UpdatePolymorphAttacks()
		{
			this.polymorphisme = this.linkedGuide.polymorphisme;
		}

		/// <summary>
		/// The icon update can be skipped with updateChargingIcon; DelayedChargingIconUpdate can
		/// then refresh it later.
		/// </summary>
		public void						SetIsCharging(BattleAction _battleAction, bool updateChargingIcon = true)
		{
			this.isCharging = _battleAction;
			if(updateChargingIcon == true)
			{
				this.cg.UpdateChargingIcon(_battleAction != BattleAction.none);
			}
		}
		public void						DelayedChargingIconUpdate()
		{
			this.cg.UpdateChargingIcon(this.isCharging != BattleAction.none);
		}

		/// <summary>
		/// Enabling needs at least one action that has a chargedOrigin. Without one, a message is
		/// shown and nothing changes, not even the flag. The tint is magenta when on and white when
		/// off, and the current alpha is kept.
		/// </summary>
		public void						SetForceChargingNextTurn(bool _onOff)
		{
			if(_onOff == true)
			{
				bool hasChargingMove = false;
				foreach(BattleAction ba in this.GetBattleActions())
				{
					if(BattleActionREF.GetByEnum(ba).chargedOrigin != BattleAction.none)
					{
						hasChargingMove = true;
						break;
					}
				}
				if(hasChargingMove == false)
				{
					MSG.AffMultiple(this.nom + " battleProfile doesn't have charging action", OSTarget.SC, MSGcolor.yellow);
					return;
				}
			}


			if(_onOff == true)
			{
				Color desir_color = new Color(Color.magenta.r, Color.magenta.g, Color.magenta.b, this.cg.GetComponent<Image>().color.a);
				this.cg.GetComponent<Image>().color = desir_color;
			}
			else
			{
				Color desir_color = new Color(Color.white.r, Color.white.g, Color.white.b, this.cg.GetComponent<Image>().color.a);
				this.cg.GetComponent<Image>().color = desir_color;
			}

			this.forceChargingNextTurn = _onOff;

		}
		/// <summary>
		/// Returns the first card that is pooled and not engaged. When none is left it shows a
		/// critical message and returns null, which the caller has to handle.
		/// </summary>
		public static BattleGuide		GetFreeBattleGuide(List<BattleGuide> lBG)
		{
			foreach(BattleGuide BG in lBG)
			{
				if(BG.recyclable == true && BG.engagement == false)
				{
					return BG;
				}
			}

			MSG.AffCriticalInfo("TooMuchMonstersInBattle or Not enough FreeBattleGuides");
			return null;
		}
		public static int				GetFreeBattleGuideLeftCount(List<BattleGuide> lBG)
		{
			return lBG.Count(_BG => _BG.recyclable == true && _BG.engagement == false);
		}
		/// <summary>
		/// Counts the card as existing only while its guide is set, has the same id, is in battle
		/// and is neither being created nor destroyed. In a translated fight the card must also be
		/// translated and still within translation time.
		/// </summary>
		public bool						DoExists()
		{
			if(linkedGuide != null && linkedGuide.idUnique == idUnique && linkedGuide.battleProfile.inBattle == true &&
			linkedGuide.status != VirtualBuildStatus.inDestruction && linkedGuide.status != VirtualBuildStatus.inCreation)
			{
				if(this.CS.translatedFight == true)
				{
					if(this.IsTranslatedCard() == true && this.IsOutOfTranslationTime() == false)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				return true;
			}

			return false;
		}
		/// <summary>
		/// True only for a translated LyokoGuerrier card whose warrior is no longer translated on
		/// the Replika.
		/// </summary>
		public bool						IsOutOfTranslationTime()
		{
			return this.IsTranslatedCard() == true && LyokoGuerrier.IsLyokoGuerrier(this.nom) && LyokoGuerrier.GetByName(this.nom).IsTranslatedOnReplika() == false;
		}
		public bool						HasEnoughAP(BattleAction _battleAction)
		{
			bool temp = this.AP >= BattleActionREF.GetByEnum(BattleAction.summonBlackManta).GetCost();
			return temp;
		}
		/// <summary>
		/// Cards that can be removed return face down; the others return face up.
		/// </summary>
		public void						MoveBack_OnEndTurn()
		{
			global::DebugLogList.LogBattleSystem(this.nom + " MoveBack_OnEndTurn");
			this.RemoveFromDuel();
			this.MoveRotateToOriginalPos(this.CanRemove(), true);
		}

		/// <summary>
		/// In a translated fight the card can be removed with no guide, or with PV or energy at 0
		/// or below, or once out of time. Otherwise no guide or PV at 0 also allows removal, as
		/// does a navskid at or below the drift threshold, for example with hull plus shield equal
		/// to it. A healthy card can be removed only if it is a sea vehicle whose guide has left
		/// battle.
		/// </summary>
		public bool 					CanRemove()
		{
			if(this.CS.translatedFight == true)
			{
				return this.linkedGuide == null || this.PV <= 0 || this.TRANSLATION_ENERGYPOINTS <= 0 || this.IsOutOfTranslationTime() == true;
			}

			if(this.linkedGuide != null && this.PV > 0)
			{
				if(this.nom.Contains("navskid") == false || this.HULL + this.SEA_SHIELD > Skid.Navskid.minimumHullToAdrift)
				{
					return this.lgType == LgTypes.Seav && this.linkedGuide != null && this.linkedGuide.battleProfile.inBattle == false;
				}
			}

			return true;
		}

		/// <summary>
		/// Lets the guide wait for its next turn; does nothing for a card that no longer exists.
		/// </summary>
		public void						SetLinkedGuide_EndTurn()
		{
			if(this.DoExists() == true)
			{
				this.linkedGuide.battleProfile.isAttacking = false;
				this.linkedGuide.battleProfile.attendsBattleTurn = true;
			}
		}

		/// <summary>
		/// Only a card in a duel is reparented: to the OverV container, or else to its camp's
		/// container.
		/// </summary>
		public void						RemoveFromDuel()
		{
			if(this.duel == true)
			{
				this.duel = false;

				if(this.IsOverV == true)
				{
					this.transform.SetParent(this.CS.conteneurOverVResize);
					return;
				}

				if(this.camp == Camp.XANA)
				{
					this.transform.SetParent(this.CS.conteneurXanaResize);
				}
				else
				{
					this.transform.SetParent(this.CS.conteneurJeremieResize);
				}
			}
		}

		public void						SacrificeFlash()
		{
			this.cg.SacrificeFlash();
		}
		public void						SacrificeFlashEnd()
		{
			this.cg.SacrificeFlashEnd();
		}

		/// <summary>
		/// Shows the AP gain only for a card that still exists; OperateAP still caps AP at 8.
		/// </summary>
		public void						AddAP_fromReload(int APadded)
		{
			global::DebugLogList.LogBattleSystem("AddAP_fromReload _ DoExists:" + this.DoExists());

			if(this.DoExists() == false)
			{
				return;
			}

			this.OperateAP(APadded);
			this.cg.regainAP.SetActive(true);
		}

		#region BattleGuide GET
		/// <summary>
		/// Searches active cards only and matches the guide by reference; returns null when none is
		/// found.
		/// </summary>
		public static BattleGuide GetBattleGuide_FromLyokoGuide(List<BattleGuide> lBG, LyokoGuide _lyokoGuide)
		{
			foreach(BattleGuide bg in lBG)
			{
				if(bg.recyclable == false)
				{
					if(bg.linkedGuide == _lyokoGuide)
					{
						return bg;
					}
				}
			}

			return null;
		}
		#endregion

		public bool						IsTranslatedCard()
		{
			return this.cardType == CarteGraph.CardGraphLayout.translated;
		}
		/// <summary>
		/// Called on the target with the attacker as argument: it applies when this card is a
		/// monster hit by a LyokoGuerrier whose profile deals extra damage to flying or ground
		/// monsters and this monster is of that kind.
		/// </summary>
		public bool						HasExtraDamages(BattleGuide againstHim)
		{
			if(this.DoExists() == true && this.linkedGuide != null && this.lgType == LgTypes.Monstre && againstHim.lgType == LgTypes.LyokoGuerrier)
			{
				if(RefLyokoLife.Get(againstHim.nom).extraDamagesAgainstFly && RefLyokoLife.Get(this.linkedGuide.nom).isFlyingMonster)
				{
					return true;
				}
				if(RefLyokoLife.Get(againstHim.nom).extraDamagesAgainstGround && RefLyokoLife.Get(this.linkedGuide.nom).isGroundMonster)
				{
					return true;
				}
			}

			return false;
		}
		#region behavior
		public void						UpdateOrbitalSecurity()
		{
			this.cg.statusContainer.SetOrbitalSecurity(this.orbitalSecurityReste);
		}
		public void						UpdateFreezed()
		{
			this.cg.statusContainer.SetFreezed(this.freezedReste);
		}
		public void						UpdateParalysis()
		{
			this.cg.statusContainer.SetParalysis(this.paralysieReste);
		}
		public void						UpdateConfusion()
		{
			this.cg.statusContainer.SetConfusion(this.confusionReste);
		}
		public void						UpdateFallbackPosition()
		{
			this.cg.statusContainer.SetFallbackPosition(this.fallbackPosReste);
		}
		public void						UpdateElectrified()
		{
			this.cg.statusContainer.SetElectrified(this.electrifiedReste);
		}

		/// <summary>
		/// When paralysis runs out, the attack block is cleared and synced at once. Protection is
		/// cleared whenever its counter is 0 after the countdown, which also ends a reflective
		/// shield set with 0 turns.
		/// </summary>
		public void						OnNewTurn_DecreaseReste()
		{
			if(this.paralysieReste > 0)
			{
				this.paralysieReste--;
				if(this.paralysieReste <= 0)
				{
					global::DebugLogList.LogBattleSystem(this.nom + " n'est plus paralysé");
					this.blocageATT = BlocageType.NONE;
					this.SyncToGUIDE();
				}
			}
			this.UpdateParalysis();

			if(this.confusionReste > 0)
			{
				this.confusionReste--;
				if(this.confusionReste <= 0)
				{
					global::DebugLogList.LogBattleSystem(this.nom + " n'est plus bloqué par sa confusion pour ce combat");
				}
			}
			this.UpdateConfusion();

			if(this.fallbackPosReste > 0)
			{
				this.fallbackPosReste--;
			}
			this.UpdateFallbackPosition();

			if(this.electrifiedReste > 0)
			{
				this.electrifiedReste--;
			}
			this.UpdateElectrified();

			if(this.orbitalSecurityReste > 0)
			{
				this.orbitalSecurityReste--;
			}
			this.UpdateOrbitalSecurity();

			if(this.freezedReste > 0)
			{
				this.freezedReste--;
			}
			this.UpdateFreezed();

			if(this.protectionReste > 0)
			{
				this.protectionReste--;
			}
			if(this.protectionReste <= 0)
			{
				this.protection = ProtectionType.none;
			}

			this.SyncToGUIDE();
		}

		/// <summary>
		/// Damage is base times attacker ATT divided by this DEF, and 1.5 times more with extra
		/// damage, except for massiveAttack. Example: base 20, ATT 2, DEF 4 gives 10, or 15 with
		/// extra damage. triangulate and sacrifice skip damage and apply only their status effects.
		/// </summary>
		public void						DealDamage(BattleAction _ba, float _originalDamages, BattleGuide _damageOrigin)
		{
			if(_ba != BattleAction.triangulate && _ba != BattleAction.sacrifice)
			{
				float damages;
				if(this.HasExtraDamages(_damageOrigin) == true && _ba != BattleAction.massiveAttack)
				{
					damages = _originalDamages * 1.5f * _damageOrigin.ATT / this.DEF;
					global::DebugLogList.LogBattleSystem(this.nom + ", degats reçus: " + _originalDamages + " multipliés par ATKorigin ET ExtraDamages (" + (_originalDamages * 1.5f * _damageOrigin.ATT) + ") et divisés par DEF =  " + damages);
				}
				else
				{
					damages = _originalDamages * _damageOrigin.ATT / this.DEF;
					global::DebugLogList.LogBattleSystem(this.nom + ", degats reçus: " + _originalDamages + " multipliés par ATKorigin (" + (_originalDamages * _damageOrigin.ATT) + ") et divisés par DEF =  " + damages);
				}

				// A cocoon absorbs the whole hit and ends right away.
				if(this.protection == ProtectionType.cocooned)
				{
					damages = 0;
					this.protectionReste = 0;
				}
				// Defense cuts damage to a third, and to nothing for "aelita"; translated cards
				// round down, so 10 becomes 3.
				if(this.protection == ProtectionType.defense)
				{
					if(this.nom == "aelita")
					{
						damages = 0;
					}
					else
					{
						damages /= 3f;
						if(this.IsTranslatedCard() == true)
						{
							damages = Mathf.FloorToInt(damages);
						}
					}
				}

				// A reflected hit is computed with the attacker as both target and origin, so its
				// own ATT and DEF apply before halving. Example: base 20, ATT 2, DEF 4 gives 10,
				// then 5.
				if(_ba == BattleAction.reflectedDamages)
				{
					damages /= 2f;
					global::DebugLogList.LogBattleSystem(this.nom + ", degats reçus divisés car reflectedDamages => " + damages);
				}
				if(_ba == BattleAction.reflectedElectrocution)
				{
					damages /= 1.5f;
					global::DebugLogList.LogBattleSystem(this.nom + ", degats reçus divisés car reflectedElectrocution => " + damages);
				}

				// An exhausted reflective shield is dropped before the test below, so the hit is
				// taken normally.
				if(this.protection == ProtectionType.reflectHalfDamages && this.reflectiveShieldHp <= 0)
				{
					this.protectionReste = 0;
					this.protection = ProtectionType.none;
				}
				// Against XANA attackers the shield takes the rounded-down half of the damage
				// instead of PV, then the attacker gets the reflected hit. The return skips status
				// effects, polymorph and sync for this card.
				if(this.protection == ProtectionType.reflectHalfDamages && _damageOrigin.camp == Camp.XANA)
				{
					float halfDamages = Mathf.FloorToInt(damages / 2f);
					if(this.reflectiveShieldHp > 0)
					{
						this.reflectiveShieldHp -= halfDamages;
						this.cg.statusContainer.DisplayReflectiveShield(true);
					}
					// This test runs after the shield was already reduced, so a negative shield is
					// the overflow sent to PV. Example: shield 10, half 15 gives shield -5, then
					// OperatePV(-5).
					if(halfDamages > 0 && this.reflectiveShieldHp < 0)
					{
						Debug.Log("reflectiveShieldHp couldn't handle (" + this.reflectiveShieldHp + ") damages points");
						this.OperatePV(Mathf.FloorToInt(this.reflectiveShieldHp));
					}
					if(this.reflectiveShieldHp < 0)
					{
						this.reflectiveShieldHp = 0;
					}
					_damageOrigin.DealDamage(BattleAction.reflectedDamages, _originalDamages, _damageOrigin);
					return;
				}

				// An electrified card still takes the full hit, and the attacker also takes an
				// electrocution hit divided by 1.5.
				if(this.electrifiedReste > 0 && _damageOrigin.camp == Camp.XANA)
				{
					_damageOrigin.DealDamage(BattleAction.reflectedElectrocution, _originalDamages, _damageOrigin);
				}
				// Confusion divides the damage taken by 1.5.
				if(this.adnState == DnaModes.confusion)
				{
					damages /= 1.5f;
				}

				damages = Mathf.FloorToInt(damages);
				this.OperateDamagesLeft(_ba, _damageOrigin, damages);
			}

			// Status effects, polymorph and sync also run for triangulate and sacrifice.
			this.DealBattleAction_AsTarget(_ba);
			this.DealPolymorphDamages(_damageOrigin);
			this.SyncToGUIDE();

			if(this.lgType == LgTypes.Seav)
			{
				global::DebugLogList.LogBattleSystem(" target " + this.nom + " n'a plus que " + this.SEA_SHIELD + " SHIELD | " + this.HULL + " HULL");
				return;
			}
			if(this.IsTranslatedCard() == true)
			{
				global::DebugLogList.LogBattleSystem(" target " + this.nom + " n'a plus que " + this.TRANSLATION_ENERGYPOINTS + " TEP");
				return;
			}
			global::DebugLogList.LogBattleSystem(" target " + this.nom + " n'a plus que " + this.PV + " PV");
		}

		/// <summary>
		/// Applies the effect an action has on its target, then refreshes the frozen, paralysis and
		/// orbital displays.
		/// </summary>
		public void						DealBattleAction_AsTarget(BattleAction battleActionSelected)
		{
			switch(battleActionSelected)
			{
				case BattleAction.skidGiveTurns:
					this.OperateTourSupp(1);
					break;
				case BattleAction.freezingRay:
					// Freezing blocks attacks for three turn starts.
					this.blocageATT = BlocageType.FREEZED;
					this.freezedReste = 3;
					break;
				case BattleAction.blindness:
					this.OperateAP(-2);
					this.OperatePV(-10);
					break;
				case BattleAction.teamEffort:
					global::DebugLogList.LogBattleSystem("GAIN AP POUR " + this.nom);
					this.OperateAP(2);
					break;
				case BattleAction.sacrifice:
					this.OperateTourSupp(1);
					break;
				case BattleAction.orbitalSecurity:
					// Four turns during which a navskid at the drift threshold docks instead of
					// drifting.
					this.orbitalSecurityReste = 4;
					break;
				case BattleAction.triangulate:
					// triangulate and t_fightingGrip both paralyse for two turn starts, after
					// which the block is lifted.
					this.blocageATT = BlocageType.PARALYZED;
					this.paralysieReste = 2;
					break;
				case BattleAction.t_fightingGrip:
					this.blocageATT = BlocageType.PARALYZED;
					this.paralysieReste = 2;
					break;
			}

			this.UpdateFreezed();
			this.UpdateParalysis();
			this.UpdateOrbitalSecurity();
		}

		public void						OperateTourSupp(int _a)
		{
			global::DebugLogList.LogBattleSystem(this.nom + " - OperateTourSupp " + _a);

			// Extra turns stay within 0..9.
			this.additionalTurnsReste = UnityEngine.Mathf.Clamp(this.additionalTurnsReste + _a, 0, 9);
		}
		public void						OperateTORPEDOS(int _a)
		{
			// Navskids and the skid have different torpedo caps.
			if(nom.Contains("navskid") == true)
			{
				TORPEDOS = UnityEngine.Mathf.Clamp(TORPEDOS + _a, 0, SeaVehicle.maxTorpedosNavskid);
			}
			else
			{
				TORPEDOS = UnityEngine.Mathf.Clamp(TORPEDOS + _a, 0, SeaVehicle.maxTorpedosSkid);
			}
		}
		/// <summary>
		/// A hit empties the shield first and sends the rest to the hull. Example: shield 10, hull
		/// 50, -25 gives -15 left over, so shield 0 and hull 35. A heal fills the hull first and
		/// sends any excess to the shield: hull 90 plus 25 gives hull 100 and shield +15.
		/// </summary>
		public void						OperateSHIELD_ANDOR_HULL(int _a)
		{
			global::DebugLogList.LogBattleSystem("OperateSHIELD_ANDOR_HULL " + _a.ToString());

			if(_a < 0)
			{
				int shieldDamagesTakenXPB = SEA_SHIELD + _a;
				SEA_SHIELD = Mathf.Clamp(SEA_SHIELD + _a, 0, 100);
				shieldDamagesTakenXPB -= SEA_SHIELD;
				if(shieldDamagesTakenXPB < 0)
				{
					Debug.Log("resting damages = " + shieldDamagesTakenXPB.ToString());
					HULL = UnityEngine.Mathf.Clamp(HULL + shieldDamagesTakenXPB, 0, 100);
				}
			}
			else
			{
				int hullHealXPB = HULL + _a;
				HULL = Mathf.Clamp(HULL + _a, 0, 100);
				hullHealXPB -= HULL;
				if(hullHealXPB > 0)
				{
					Debug.Log("resting heal = " + hullHealXPB.ToString());
					SEA_SHIELD = UnityEngine.Mathf.Clamp(SEA_SHIELD + hullHealXPB, 0, 100);
				}
			}
		}
		public void						OperateSHIELD_ONLY(int _a)
		{
			SEA_SHIELD = UnityEngine.Mathf.Clamp(SEA_SHIELD + _a, 0, 100);
		}
		public void						OperateHULL_ONLY(int _a)
		{
			HULL = UnityEngine.Mathf.Clamp(HULL + _a, 0, 100);
		}

		public void						OperateAP(int _a)
		{
			AP = UnityEngine.Mathf.Clamp(AP + _a, 0, 8);
		}

		/// <summary>
		/// Example: PV 12 taking -9 gives 3, which is at most 4 after a loss, so PV becomes 0.
		/// </summary>
		public void						OperatePV(int _a = 0)
		{
			global::DebugLogList.LogBattleSystem(this.nom + " - OperatePV " + _a);

			if(this.PV + _a > 100)
			{
				this.PV = 100;
			}
			else if(this.PV + _a <= 0)
			{
				this.PV = 0;
			}
			else
			{
				this.PV += _a;
			}

			if(this.PV <= 4 && _a < 0)
			{
				this.PV = 0;
			}
		}

		public void						OperateEP(int _a)
		{
			this.TRANSLATION_ENERGYPOINTS = Mathf.Clamp(this.TRANSLATION_ENERGYPOINTS + _a, 0, 9);
		}
		/// <summary>
		/// Routes damage by card kind: sea vehicles to shield and hull (navshieldBreaker hits the
		/// shield only, fullCharge the hull only), translated cards to energy, and all others to
		/// PV. A driver in an OverV vehicle passes a basicAttack with base reflectiveShieldMaxHp
		/// from the same attacker to the vehicle's card. A missing guide ends the battle.
		/// </summary>
		void							OperateDamagesLeft(BattleAction _ba, BattleGuide _origin, float newDamages)
		{
			if(newDamages <= 0)
			{
				return;
			}

			if(this.lgType == LgTypes.Seav)
			{
				if(_ba == BattleAction.navshieldBreaker)
				{
					this.OperateSHIELD_ONLY(UnityEngine.Mathf.FloorToInt(-newDamages));
				}
				else if(_ba == BattleAction.fullCharge)
				{
					this.OperateHULL_ONLY(UnityEngine.Mathf.FloorToInt(-newDamages));
				}
				else
				{
					this.OperateSHIELD_ANDOR_HULL(UnityEngine.Mathf.FloorToInt(-newDamages));
				}
				return;
			}

			if(this.IsTranslatedCard() == true)
			{
				newDamages = UnityEngine.Mathf.FloorToInt(newDamages);
				MSG.AffDebugInfo("Translated: rounding damages to " + newDamages);
				this.OperateEP((int)(-newDamages));
			}
			else
			{
				this.OperatePV(UnityEngine.Mathf.FloorToInt(-newDamages));
			}

			if(this.linkedGuide == null)
			{
				MSG.AffDebugInfo("COMBAT - linkedGuide is Null - Stopping battle...");
				this.CS.TerminerCombat(false);
				return;
			}
			if(this.linkedGuide.vehicleProfile.IsDriver() == true && this.linkedGuide.vehicleProfile.current.vehicleProfile.IsOverV() == true)
			{
				if(GetBattleGuide_FromLyokoGuide(this.CS.allBattleGuides, this.linkedGuide.vehicleProfile.current) == null)
				{
					MSG.AffCriticalInfo("couldn't find BattleGuide from: " + this.linkedGuide.vehicleProfile.current.nom);

					return;
				}
				GetBattleGuide_FromLyokoGuide(this.CS.allBattleGuides, this.linkedGuide.vehicleProfile.current).DealDamage(BattleAction.basicAttack, BattleGuide.reflectiveShieldMaxHp, _origin);
			}
		}
		/// <summary>
		/// Pushes the card's values to its graphic, but only while the card exists.
		/// </summary>
		public void						UpdateMaj()
		{
			if(this.DoExists() == true)
			{
				this.cg.SetValues(this.PV, this.AP, this.TORPEDOS, this.SEA_SHIELD, this.HULL, this.protection, this.reflectiveShieldHp, this.TRANSLATION_ENERGYPOINTS);
			}
		}
		#endregion

		#region POLYMORPH
		/// <summary>
		/// Triggers when the "clone_polymorphe" card falls to 20 PV or less while holding enough
		/// AP. It copies its attacker ("taldalor" maps to "aelita"), pays the AP cost and heals to
		/// full. The outer name test makes the else-if branch unreachable.
		/// </summary>
		void							DealPolymorphDamages(BattleGuide _origin)
		{
			if(this.nom == "clone_polymorphe" && this.PV <= 20 && AP >= DifficultyManager.GetCoutPolymorphage())
			{
				if(this.nom == "clone_polymorphe")
				{
					if(_origin.nom == "taldalor")
					{
						this.linkedGuide.DoPolymorph("aelita", this);
					}
					else
					{
						this.linkedGuide.DoPolymorph(_origin.nom, this);
					}
				}
				else if(_origin.nom == "clone_polymorphe")
				{
					if(this.protection == ProtectionType.reflectHalfDamages)
					{
						_origin.linkedGuide.DoPolymorph(this.nom, _origin);
					}
					else
					{
						Debug.LogWarning("SHOULDN'T HAPPEN");
					}
				}
				OperateAP(-DifficultyManager.GetCoutPolymorphage());
				OperatePV(100);
			}
		}
		#endregion
	}
}
