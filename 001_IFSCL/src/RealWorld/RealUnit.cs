/*
 * Represents a real-world character as a RealUnit that holds its location, the world that location
 * belongs to, its guide's navigation objectives and checks against the global status lists. Each
 * constructed unit adds itself to a static registry, which the static helpers walk for restart
 * resets, savegame loading and repositioning. Location changes go through SetLocationProperty,
 * which derives the world, notifies the player or the guide, and keeps a remembered ordinary
 * location. Teleports go through RealTeleport_LocOrBuffer, which falls back to the buffer
 * objective when the target isn't loaded and stores the intended target so GetLocation and
 * GetWorld report it. SetObjectif then points the guide's AI at the objective, possibly through an
 * alternative waypoint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using IFSCL.Save;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.Events;
#pragma warning disable 0168
#pragma warning disable 0219

namespace IFSCL.RealWorld {
	public abstract class RealUnit {
		/// <summary>
		/// Registry of every constructed unit. Entries are only removed by ClearLikeDomainReload,
		/// and GetByCharacter returns the first match, so a second unit for the same character is
		/// never found by lookup.
		/// </summary>
		public static List<RealUnit> listeRu = new List<RealUnit>();

		public CharacterBase character;
		public string nomTraduit = "undefined";
		public string nomOverride = "";
		public string surnom = "undefined";

		public bool isPlayer;

		public RealGuide realGuide;
		[HideInInspector]
		public PhoneGuide phoneGuide;
		public IFSCL.Programs.RealMapItem realMapItemLink;

		public RealObjectif objectif;
		public RealObjectif objectifAlternatif;
		public RealObjectif objectifLastReached;

		protected LocationProperty place_AtNight;

		[SerializeField]
		private LocationProperty currentLocation;
		private WorldType worldType;

		/// <summary>
		/// Intended destination while the unit is parked on the buffer objective. Unless
		/// excludeBuffer is passed, GetLocation and GetWorld report this instead of the buffer.
		/// </summary>
		public LocationProperty locWaitLoader_BUFFER;
		/// <summary>
		/// Last ordinary location seen outside a mission. SetLocationProperty keeps it away from
		/// none, buffer and climax, and reports a critical message if it still ends up there.
		/// </summary>
		public LocationProperty randomLocationRemember;

		public CineExchange linkedCEX;

		public readonly KneelProfile kneelProfile;

		/// <summary>
		/// Registration happens here, so even a unit that is never set up still takes part in every
		/// static reset and lookup.
		/// </summary>
		protected RealUnit() {
			listeRu.Add(this);
			kneelProfile = new KneelProfile(this);
		}

		/// <summary>
		/// Only empties the registry. Units built afterwards register again.
		/// </summary>
		public static void ClearLikeDomainReload() {
			listeRu.Clear();
		}

		/// <summary>
		/// Passing none skips the player check in SetLocationProperty, so this works whether or not
		/// the unit is the player, and it routes to SetWorld(none). Rename then rebuilds the
		/// displayed name from the character.
		/// </summary>
		public virtual void Raz_FromRestart() {
			SetLocationProperty(LocationProperty.none);
			realGuide = null;
			phoneGuide = null;
			objectif = null;
			realMapItemLink = null;
			objectifAlternatif = null;
			objectifLastReached = null;
			kneelProfile?.OnRAZ();
			isPlayer = false;
			randomLocationRemember = LocationProperty.none;
			locWaitLoader_BUFFER = LocationProperty.none;
			Rename();
		}

		/// <summary>
		/// Uses GetWorld, so a unit parked on the buffer is judged by its pending destination. It
		/// returns true for none and city as well, since only the four listed worlds count as off
		/// Earth.
		/// </summary>
		public bool IsOnEarth() {
			return GetWorld() != WorldType.guir
				&& GetWorld() != WorldType.microcosmos && GetWorld() != WorldType.planet
				&& GetWorld() != WorldType.desertForest;
		}

		public static RealUnit GetByCharacter(CharacterBase _chara) {
			return listeRu.FirstOrDefault(unit => unit.character == _chara);
		}


		public void OnTpsClick_Talk() {
			DynamicTalkRealUnit.Generate(this);
		}

		/// <summary>
		/// The teleport runs inside the fade-in callback, so it happens while the screen is dark: a
		/// 0.5s fade in, the teleport, then a 0.3s fade out.
		/// </summary>
		public void DynamicTalk_ConfirmTeleportTo(LocationProperty _loc) {
			FadeManager.instance.DoFadeIn(FadeType.Dark, 0.5f, delegate {
				RealTeleport_LocOrBuffer(_loc);
				FadeManager.instance.DoFadeOut(FadeType.Dark, 0.3f, null, 0f);
			});
		}

		/// <summary>
		/// Same sequence, with the callback invoked after the teleport and before the fade out
		/// starts.
		/// </summary>
		public void DynamicTalk_ConfirmTeleportTo(LocationProperty _loc, Action _delegateOnTeleportComplete) {
			FadeManager.instance.DoFadeIn(FadeType.Dark, 0.5f, delegate {
				RealTeleport_LocOrBuffer(_loc);
				_delegateOnTeleportComplete?.Invoke();
				FadeManager.instance.DoFadeOut(FadeType.Dark, 0.3f, null, 0f);
			});
		}

		/// <summary>
		/// Applies the startup options to the warriors, marks the listed characters unavailable,
		/// then places fixed characters. Each placement may end on the buffer if its location isn't
		/// loaded yet.
		/// </summary>
		public static void SetupAllFromPreferenceValue() {
			LyokoGuerrier.ClearKnown();
			VarG.aelita.SetupFromPreferenceValue(LevelableOption.GetOp(GameOptionName.aelitaLifeOnStartup).currentValue);
			VarG.odd.SetupFromPreferenceValue(LevelableOption.GetOp(GameOptionName.oddOnStartup).currentValue);
			VarG.ulrich.SetupFromPreferenceValue(LevelableOption.GetOp(GameOptionName.ulrichOnStartup).currentValue);
			VarG.yumi.SetupFromPreferenceValue(LevelableOption.GetOp(GameOptionName.yumiOnStartup).currentValue);
			VarG.william.SetupFromPreferenceValue(LevelableOption.GetOp(GameOptionName.williamOnStartup).currentValue);

			VarG.taldalor.isKnownFromSC = true;
			VarG.waldo.isKnownFromSC = false;

			VarG.taldalor.SetGameAvailable(false);
			VarG.waldo.SetGameAvailable(false);
			VarG.jeremie.SetGameAvailable(false);
			VarG.sissi.SetGameAvailable(false);
			VarG.jim.SetGameAvailable(false);
			VarG.nicolas.SetGameAvailable(false);
			VarG.herve.SetGameAvailable(false);

			VarG.sissi.RealTeleport_LocOrBuffer(LocationProperty.e3_benchThomasSurvives);
			VarG.jim.RealTeleport_LocOrBuffer(LocationProperty.gymField);
			VarG.milly.RealTeleport_LocOrBuffer(LocationProperty.e5_5_afterSamTB);
			VarG.tamiya.RealTeleport_LocOrBuffer(LocationProperty.e5_5_afterSamTB);
			VarG.mathias.RealTeleport_LocOrBuffer(LocationProperty.e3benchStreet);
			VarG.nicolas.RealTeleport_LocOrBuffer(LocationProperty.e3_ramAndDaim);
			VarG.herve.RealTeleport_LocOrBuffer(LocationProperty.e3_ramAndDaim);
			VarG.suzanne.RealTeleport_LocOrBuffer(LocationProperty.delmasOffice);
			VarG.delmas.RealTeleport_LocOrBuffer(LocationProperty.delmasOffice);
			VarG.christophe.RealTeleport_LocOrBuffer(LocationProperty.e3benchStreet);
		}

		/// <summary>
		/// A location other than none must arrive through the player path exactly when this unit is
		/// the player, otherwise it is logged and dropped. none bypasses the check so resets always
		/// pass. The field is stored before the isPlaying check, so outside play mode only the
		/// field changes.
		/// </summary>
		public void SetLocationProperty(LocationProperty _lp, bool fromPlayer = false) {
			if (_lp != LocationProperty.none) {
				if (!fromPlayer) {
					if (isPlayer) {
						Debug.LogError(character + " try to setLocationProperty " + _lp + " outsidePlayer while being it");
						return;
					}
				}
				else {
					if (!isPlayer) {
						Debug.LogError(character + " try to setLocationProperty " + _lp + " fromPlayer without being the player");
						Debug.LogError("This realunit is: " + nomTraduit);
						Debug.LogError("RealPlayerParametersV2.instance.playedUnit is: " +
						               RealPlayerParametersV2.instance.playedUnit.nomTraduit);
						return;
					}
				}
			}

			currentLocation = _lp;

			if (!Application.isPlaying) {
				return;
			}

			DebugLogList.LogRealUnits("SetRealUnit " + character + " loc: " + _lp);

			// The six virtual-reality locations are forced to the city world instead of their
			// configured one. SetWorld gets false so any pending buffer destination survives.
			switch (_lp) {
				case LocationProperty.none:
					SetWorld(WorldType.none, false);
					break;
				case LocationProperty.cathedral_foretressCathedral:
				case LocationProperty.oliverBossroom_interstice:
				case LocationProperty.future_tower:
				case LocationProperty.xanaVR_bedroom:
				case LocationProperty.xanaVR_classroom:
				case LocationProperty.xanaVR_cafeteria:
					SetWorld(WorldType.city, false);
					break;
				default:
					SetWorld(LocConfig.Get(_lp).worldType, false);
					break;
			}

			// During a restart, only location and world are updated. Notifications and
			// remembered-location bookkeeping are skipped.
			if (RAZ.restarting) {
				return;
			}

			if (isPlayer) {
				RealPlayerParametersV2.OnLocationChanged();
				RealPlayerParametersV2.instance.CheckBlobShadow(_lp);
			}
			else {
				if (GetRealGuide() != null) {
					GetRealGuide().CheckBlobShadow(_lp);
				}
			}

			// Leaving the buffer means the pending destination has been reached or abandoned, so
			// it is dropped. Landing on the buffer keeps it.
			if (currentLocation != LocationProperty.buffer) {
				locWaitLoader_BUFFER = LocationProperty.none;
			}

			// GESTION DU LINK RANDOM LOCATION
			if (!MissionManager.started
			    && !MissionManager.isStarting
			    && GetLocation() != LocationProperty.none
			    && GetLocation() != LocationProperty.buffer
			    && GetLocation() != LocationProperty.climax) {
				// Outside a mission, any ordinary location becomes the remembered one.
				if (randomLocationRemember != GetLocation()) {
					randomLocationRemember = GetLocation();
					DebugLogList.LogRealUnits(character + " SetRandomLocationRemember: " + randomLocationRemember);
				}
			}
			else if (randomLocationRemember == LocationProperty.none
			         || randomLocationRemember == LocationProperty.cathedral_foretressCathedral) {
				// During a mission, or on none, buffer or climax, the remembered value is only
				// replaced when it is none or the cathedral. For example, a unit buffered
				// mid-mission with nothing remembered gets randomPlacesAtDay[0].
				if (randomLocationRemember != randomPlacesAtDay[0]) {
					randomLocationRemember = randomPlacesAtDay[0];
					DebugLogList.LogRealUnits(character + " SetRandomLocation: " + randomLocationRemember);
				}
			}

			if (randomLocationRemember == LocationProperty.none
			    || randomLocationRemember == LocationProperty.buffer
			    || randomLocationRemember == LocationProperty.climax) {
				MSG.AffCriticalInfo(nomTraduit + " randomCityremember should never be of location " +
				                    randomLocationRemember);
			}
		}

		/// <summary>
		/// Example: with currentLocation buffer and a pending gymField, this returns gymField; with
		/// excludeBuffer true it returns buffer.
		/// </summary>
		public LocationProperty GetLocation(bool excludeBuffer = false) {
			if (!excludeBuffer && currentLocation == LocationProperty.buffer && locWaitLoader_BUFFER != LocationProperty.none) {
				return locWaitLoader_BUFFER;
			}
			return currentLocation;
		}

		/// <summary>
		/// The pending case looks up the configured world of the pending location. Otherwise the
		/// stored worldType is returned, which for the forced virtual-reality locations is city
		/// rather than their configured world.
		/// </summary>
		public WorldType GetWorld(bool excludeBuffer = false) {
			if (!excludeBuffer && currentLocation == LocationProperty.buffer && locWaitLoader_BUFFER != LocationProperty.none) {
				return LocConfig.Get(locWaitLoader_BUFFER).worldType;
			}
			else {
				return worldType;
			}
		}

		/// <summary>
		/// By default this also drops the pending buffer destination. SetLocationProperty passes
		/// false to keep it.
		/// </summary>
		public void SetWorld(WorldType world, bool andRAZbuffer = true) {
			DebugLogList.LogRealUnits(character + " SetWorld " + world + " | RAZbuffer -> " + andRAZbuffer);
			worldType = world;
			if (andRAZbuffer) {
				locWaitLoader_BUFFER = LocationProperty.none;
			}
		}

		public static void RazALL_FromRestart() {
			LyokoGuerrierUtils.crdFromLyokoTeamValue = null;
			foreach (RealUnit unit in listeRu) {
				unit.Raz_FromRestart();
			}
		}

		/// <summary>
		/// A non-empty nomOverride is what Load uses to restore the custom name. Rename clears it.
		/// </summary>
		public void RenameWithOverride(string _newName) {
			nomTraduit = _newName;
			surnom = nomTraduit;
			nomOverride = _newName;
		}

		public void Rename() {
			nomTraduit = MSG.GetCharacter(character.ToString());
			surnom = nomTraduit;
			nomOverride = "";
		}

		/// <summary>
		/// Has a single entry, so the random day pick always lands on it, and SetLocationProperty
		/// uses index 0 as its fallback.
		/// </summary>
		public static readonly LocationProperty[] randomPlacesAtDay = {
			LocationProperty.e5_arriveInGarage
		};

		/// <summary>
		/// The evening, dawn and none time units send the unit to place_AtNight. Any other time
		/// unit picks a day place (Random.Range with int bounds excludes the upper bound). Both
		/// objectives are then cleared.
		/// </summary>
		public void RandomTeleport_OutsideFactory() {
			if (TimeManager.ABSTRACT_TIME.GetCurrentUnit() == TimeUnitType.earlyEvening
			    || TimeManager.ABSTRACT_TIME.GetCurrentUnit() == TimeUnitType.none
			    || TimeManager.ABSTRACT_TIME.GetCurrentUnit() == TimeUnitType.lateEvening
			    || TimeManager.ABSTRACT_TIME.GetCurrentUnit() == TimeUnitType.dawn) {
				RealTeleport_LocOrBuffer(place_AtNight);
			}
			else {
				RealTeleport_LocOrBuffer(randomPlacesAtDay[UnityEngine.Random.Range(0, randomPlacesAtDay.Length)]);
			}

			SetObjectif(null);
			SetObjectif(null, true);
		}

		public virtual void SetLocationFromBloqueur() {
			RealTeleport_LocOrBuffer(LocationProperty.coffeeStreet);
		}

		/// <summary>
		/// Activates the guide so the move and the location lookup work, then moves the player's or
		/// the guide's transform. The location is then recomputed from the guide's position through
		/// the bounding boxes.
		/// </summary>
		public void CutsceneTeleport(Transform destination) {
			if (!GetRealGuide().gameObject.activeSelf) {
				GetRealGuide().gameObject.SetActive(true);
			}

			GetRealTransform().position = destination.position;
			GetRealTransform().rotation = destination.rotation;
			CheckResetLoc();
		}

		public void CheckResetLoc() {
			LocationProperty locationPos = LocationBoundingBox.GetInsidePos(GetRealGuide().transform.position);
			SetLocationProperty(locationPos);
		}

		/// <summary>
		/// A loaded location with an existing objective list teleports straight to its objective.
		/// Otherwise the target is recorded as the pending buffer destination and the unit goes to
		/// the buffer objective. A missing objective aborts with a critical message and no move.
		/// </summary>
		public void RealTeleport_LocOrBuffer(LocationProperty location) {
			if (LocManager.GetInLoadedList(location, true) && RealObjectif.listeObj != null) {
				if (RealObjectif.GetByLocation(location, true) == null) {
					MSG.AffCriticalInfo("trying to teleport at Location null" + location + " which doesn't have OBJ");
					return;
				}

				RealTeleport(RealObjectif.GetByLocation(location));
			}
			else {
				DebugLogList.LogRealUnits(character + " trying to teleport at Location " + location +
				                                          " which doesn't seem loaded, redirecting to buffer");
				if (locWaitLoader_BUFFER != location) {
					locWaitLoader_BUFFER = location;
					DebugLogList.LogRealUnits(character + " SetLocWaitLoader_BUFFER: " + location);
				}

				if (RealObjectif.GetByLocation(LocationProperty.buffer, true) == null) {
					MSG.AffCriticalInfo("buffer location cannot be found");
					return;
				}

				RealTeleport(RealObjectif.GetByLocation(LocationProperty.buffer));
			}
		}

		/// <summary>
		/// The name is resolved through RealObjectif.GetByName, and an unmatched name ends in the
		/// null branch of the overload below.
		/// </summary>
		public void RealTeleport(string destination) {
			RealTeleport(RealObjectif.GetByName(destination));
		}

		/// <summary>
		/// A null destination only logs when there is no QuickScene instance, then returns without
		/// changes. The pending buffer destination is kept only when the destination name contains
		/// "buffer".
		/// </summary>
		public void RealTeleport(RealObjectif destination) {
			if (destination == null) {
				if (QuickScene.instance == null) {
					Debug.LogError(character + " TELEPORT TO NULL DESTINATION");
				}

				return;
			}

			DebugLogList.LogRealUnits(character + " DESTINATION :" + destination + " / World : " +
			                                          destination.worldType);
			SetWorld(destination.worldType, !destination.name.Contains("buffer"));

			// Without a guide, only the world and the objective are updated.
			if (realGuide) {
				if (realGuide.transition != TransitionFG.nothing) {
					MSG.AffDebugInfo(nomTraduit + " was transitioning " + realGuide.transition +
					                 " but we teleported him so we clear it.");
					realGuide.SetTransition(TransitionFG.nothing);
				}

				// An inactive guide first goes through GetInRealMap, which sets the entry
				// objectives and confirms the guide is in the map before it is placed.
				if (!realGuide.gameObject.activeSelf) {
					GetInRealMap(destination.worldType);
				}

				realGuide.TeleportInsideRealPlace(destination.nom);

				// In the city, the last reached objective is derived as "obj_" plus the current
				// location name, and no objective is set below.
				if (worldType == WorldType.city) {
					DebugLogList.LogRealUnits(character + " envoyé sur la map transitoire");
					objectifLastReached = RealObjectif.GetByName("obj_" + GetLocation().ToString());
				}

				// A destination in world none disables the guide and returns before any objective
				// is set.
				if (destination.worldType == WorldType.none) {
					realGuide.DisableGuide(true);
					return;
				}
			}

			DebugLogList.LogRealUnits(character + " recheck: lg.objectifLastReached = " + objectifLastReached);

			if (worldType != WorldType.city) {
				SetObjectif(destination);
			}
		}

		/// <summary>
		/// Maps the world to an entry objective name. With no current objective, the entry becomes
		/// the objective; otherwise it becomes the alternative, and the current objective stays.
		/// Relies on realGuide being non-null, which its only caller checks.
		/// </summary>
		private void GetInRealMap(WorldType _worldType) {
			DebugLogList.LogRealUnits(character + " GetInRealMap " + _worldType);

			worldType = _worldType;

			var _objName = "obj_none";

			switch (_worldType) {
				case WorldType.real:
					_objName = "obj_cathedral_from_bridgeFactory";
					break;
				case WorldType.eclipseTransit:
					_objName = "obj_buffer";
					break;
				case WorldType.city:
					_objName = "obj_none";
					break;
				case WorldType.none:
					_objName = "obj_none";
					objectif = null;
					break;
			}


			// if no past objective no objective
			// else past objective becomes alternatif objective
			if (objectif == null) {
				if (_objName != "obj_none") {
					objectif = RealObjectif.GetByName(_objName);
				}

				objectifAlternatif = null;
			}
			else {
				objectifAlternatif = RealObjectif.GetByName(_objName);
			}

			DebugLogList.LogRealUnits(character + " objectif: " + objectif);
			SetObjectif(objectif);
			SetObjectif(objectifAlternatif, true);
			objectifLastReached = RealObjectif.GetByName(_objName);
			DebugLogList.LogRealUnits(character + " objectifLastReached = : " + objectifLastReached);
			realGuide.ConfirmInRealMap();
		}

		public void SetObjectif(LocationProperty _loc, bool _alternatif = false) {
			SetObjectif(RealObjectif.GetByLocation(_loc), _alternatif);
		}

		/// <summary>
		/// Runs in five steps: a pre-teleport, normalising obj_none, storing the objective, driving
		/// the guide's AI, and deriving an alternative waypoint. On Earth outside city and real,
		/// choosing a real-world objective first teleports to the "obj_" objective of the current
		/// world, unless it is already the objective.
		/// </summary>
		public void SetObjectif(RealObjectif _newObjectif = null, bool alternatif = false) {
			if (IsOnEarth()
			    && GetWorld() != WorldType.city
			    && GetWorld() != WorldType.real
			    && _newObjectif != null && _newObjectif.worldType == WorldType.real) {
				if (objectif != _newObjectif) {
					DebugLogList.LogRealUnits(character + " try teleport to world obj (obj_" + GetWorld() + ")on map transitoire");
					RealTeleport("obj_" + GetWorld());
				}
				else {
					DebugLogList.LogRealUnits(character + " already has objective " + objectif);
				}
			}

			if (_newObjectif != null) {
				DebugLogList.LogRealUnits(character + " SetObjectif | " + _newObjectif.nom + " | alternatif: " +
				                                          alternatif);
				// An objective named obj_none is treated as no objective.
				if (_newObjectif.nom == "obj_none") {
					_newObjectif = null;
				}
			}
			else {
				DebugLogList.LogRealUnits(character + " SetObjectif NULL | alternatif: " + alternatif);
			}


			if (alternatif) {
				objectifAlternatif = _newObjectif;
			}
			else {
				if (objectif != _newObjectif) {
					objectif = _newObjectif;
					DebugLogList.LogRealUnits(character + " SetObjectif: " + objectif);
				}
			}


			// No objective clears the AI destination. Without a guide this only warns and returns,
			// which also skips the waypoint derivation below.
			if (_newObjectif == null) {
				if (realGuide == null) {
					Debug.LogWarning("realGuide of " + character + " not found");
					return;
				}

				realGuide.AI.SetDestination(null);
			}
			else {
				// An alternative that is set, not yet reached and different from the new objective
				// is routed to first. The stored objective stays unchanged; only the AI target
				// differs.
				if (objectifAlternatif != null && objectifLastReached != objectifAlternatif
				                               && objectifAlternatif != _newObjectif) {
					_newObjectif = objectifAlternatif;
					DebugLogList.LogRealUnits(character + " SetObjectifAlternatif: " + objectifAlternatif);
				}

				// The AI destination is only set in these worlds. In any other world the stored
				// objective changes but the guide keeps its previous target.
				if (GetWorld() == WorldType.city
				    || GetWorld() == WorldType.real
				    || GetWorld() == WorldType.eclipseTransit
				    || GetWorld() == WorldType.mountain
				    || GetWorld() == WorldType.hell
				    || GetWorld() == WorldType.eclipseMonde) {
					if (_newObjectif != null) {
						if (realGuide == null) {
							Debug.LogError(character + " cannot find REALGUIDE | WorldType= " + GetWorld());
						}
						else {
							realGuide.AI.SetDestination(_newObjectif.gameObject.transform);
						}
					}
					else {
						realGuide.AI.SetDestination(null);
					}
				}
			}

			// Only a main-objective call with no alternative derives a waypoint, and the recursive
			// calls pass alternatif true, so this recursion stops after one level. Example: in the
			// city with an objective in mountain, the alternative becomes future_tower, and the
			// recursive call sends the AI there.
			if (!alternatif && objectifAlternatif == null && objectif != null) {
				if (GetWorld() == WorldType.city) {
					switch (objectif.worldType) {
						case WorldType.hell:
							break;
						case WorldType.eclipseTransit:
							SetObjectif(RealObjectif.GetByLocation(LocationProperty.cathedral_foretressCathedral),
								true);
							break;
						case WorldType.real:
							SetObjectif(RealObjectif.GetByLocation(LocationProperty.xanaVR_cafeteria), true);
							break;
						case WorldType.temporald:
							SetObjectif(RealObjectif.GetByLocation(LocationProperty.oliverBossroom_interstice), true);
							break;
						case WorldType.mountain:
							SetObjectif(RealObjectif.GetByLocation(LocationProperty.future_tower), true);
							break;
						case WorldType.eclipseMonde:
							SetObjectif(RealObjectif.GetByLocation(LocationProperty.xanaVR_bedroom), true);
							break;
					}
				}

				if (GetWorld() == WorldType.real && objectif.worldType != WorldType.real) {
					SetObjectif(RealObjectif.GetByName("obj_bridgeFactory_from_city"), true);
				}
			}
		}

		/// <summary>
		/// The player is moved through the player controller's transform, not through the guide.
		/// </summary>
		public Transform GetRealTransform() {
			if (isPlayer) {
				return RealPlayerParametersV2.instance.transform;
			}
			else {
				return realGuide.transform;
			}
		}

		public RealGuide GetRealGuide() {
			return realGuide;
		}

		/// <summary>
		/// DOKill(false) stops the guide's running tweens without completing them, so the virtual
		/// reposition starts from where each tween stopped.
		/// </summary>
		public static void Raz_FromFenleren() {
			foreach (RealUnit unit in listeRu) {
				if (unit.GetRealGuide()) {
					unit.GetRealGuide().transform.DOKill(false);
				}

				unit.Reposition_fromFENLEREN();
			}
		}

		public virtual void Reposition_fromFENLEREN() {
		}

		/// <summary>
		/// This check and the ones after it test whether this character is in the matching global
		/// list in VarG.
		/// </summary>
		public bool IsInXanaPocket() {
			return VarG.xanaPocketliste.Contains(character);
		}

		public bool IsTranslatedOnReplika() {
			return VarG.translatedList.Contains(character);
		}

		public bool IsVirt() {
			return VarG.virtliste.Contains(character);
		}

		public bool IsScan() {
			return VarG.scanliste.Contains(character);
		}

		/// <summary>
		/// The scanner lookup only runs once the character is in the scan list.
		/// </summary>
		public bool IsHealthScan() {
			return VarG.scanliste.Contains(character) && Scanner.GetScannerByName(character).healthScanMode;
		}

		public bool IsFront() {
			return VarG.frontiereliste.Contains(character);
		}

		public bool IsPerdu() {
			return VarG.perdusliste.Contains(character);
		}

		public bool IsWanabeTransf() {
			return VarG.wanabeTransfListe.Contains(character);
		}

		public bool IsTransf() {
			return VarG.transfertliste.Contains(character);
		}

		public bool IsInDevirt() {
			return VarG.devirtliste.Contains(character);
		}

		public bool IsInRevirt() {
			return VarG.revirtliste.Contains(character);
		}

		/// <summary>
		/// True when any scanner has this character's id and branchement false.
		/// </summary>
		public bool IsStuckInScanner() {
			return Scanner.liste.Any(s => !s.branchement && s.id_int == character);
		}

		/// <summary>
		/// Any exception from the scanner query is reported as critical and treated as not inside.
		/// </summary>
		public bool IsInsideClosedScanner() {
			try {
				return Scanner.liste.Any(s => s.scanographe.currentStatus == OpenCloseStatus.Closed && s.id_int == character);
			} catch (Exception e) {
				MSG.AffCriticalInfo("IsInsideClosedScanner error " + e);
				return false;
			}
		}

		/// <summary>
		/// Null data, null entries and charID 0 are skipped. Characters with no registered unit are
		/// ignored.
		/// </summary>
		public static void LoadFromSavegame(RealUnitData data) {
			if (data == null) {
				return;
			}

			foreach (RealUnitSubData subData in data.liste) {
				if (subData == null || subData.charID == 0) {
					continue;
				}

				RealUnit unit = GetByCharacter((CharacterBase) subData.charID);
				unit?.Load(subData);
			}
		}

		/// <summary>
		/// SetWorld runs first because it drops the pending buffer destination. The buffer and
		/// location fields are restored after it, directly, so the player check and notifications
		/// of SetLocationProperty are skipped.
		/// </summary>
		private void Load(RealUnitSubData data) {
			SetWorld((WorldType) data.wt);
			locWaitLoader_BUFFER = (LocationProperty) data.lcbuffer;
			currentLocation = (LocationProperty) data.lc;
			isPlayer = data.isPlayer;
			if (data.nomOverride != "") {
				RenameWithOverride(data.nomOverride);
			}
			else {
				Rename();
			}

			// Non-player units outside guir, desertForest and planet are teleported again, to the
			// pending destination when there is one. Unloaded locations therefore fall back to the
			// buffer again.
			if (!isPlayer && GetWorld() != WorldType.guir
				&& GetWorld() != WorldType.desertForest && GetWorld() != WorldType.planet) {
				RealTeleport_LocOrBuffer(locWaitLoader_BUFFER != LocationProperty.none
					? locWaitLoader_BUFFER
					: currentLocation);
			}

			// Runs after the teleport, which can activate the guide, so the saved active state is
			// what remains.
			if (realGuide != null) {
				GetRealGuide().gameObject.SetActive(data.guideActive);
			}
		}
	}
}
