/*
 * Turns a player's click on an interactive world object into the action for its event type.
 * Execute first checks for a DynamicAttackBlocker on the clicked object: if it is locked, the
 * player is turned, shocked and the call returns false. Otherwise Execute asks IE_Override for a
 * replacement item. It then switches on the event type to show thought bubbles, popups, item-gain
 * overlays or interaction menus, or to run teleports and elevator, supercomputer and seating
 * actions, or to hand off to a component on the object. Local functions capture the element and
 * the options list: RotateTPS turns the player toward the element in third-person view, and the
 * fade callbacks chain a fade-in, a state change and a fade-out.
 */
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Holosocle;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

using static CharacterBase;
using static FpsCamPresetType;
using static IFSCL.UI.InteractionOverlayActions;
using static IFSCL.RealWorld.Pupitre;

using static IFSCL.RealWorld.LocationOverride;
using static LocationProperty;
using static IFSCL.MSG;


using static StoryConstantREF;
using static IFSCL.StoryConstantType;
using static IFSCL.RealWorld.TeleportManager;

namespace IFSCL.Database {

	/// <summary>
	/// Declared abstract with only a static member, so it is never instantiated and Execute is its
	/// single entry point.
	/// </summary>
	public abstract class InteractiveEvent {
		
		/// <summary>
		/// Returns false only when a locked DynamicAttackBlocker stops the click; every other path,
		/// including an event type with no matching case, returns true. The ie argument picks the
		/// branch, while iElement supplies locations, item references and the components that the
		/// branches look up.
		/// </summary>
		public static bool Execute(InteractiveEventType ie, [NotNull] InteractiveElement iElement) {
			// The NotNull attribute does not enforce anything at runtime, so this explicit throw
			// does.
			if (iElement == null) { throw new ArgumentNullException(nameof(iElement)); }

			// A missing component converts to false through Unity's object bool check. Because
			// this test comes first, a locked blocker stops the override lookup and every switch
			// branch.
			if (iElement.gameObject.GetComponent<DynamicAttackBlocker>() && iElement.gameObject.GetComponent<DynamicAttackBlocker>().IsLocked()) {
				// C# local functions can be called before their declaration, so RotateTPS,
				// declared below, is usable here.
				RotateTPS();
				RealPlayer.instance.ReceiveShock(iElement.gameObject.GetComponent<DynamicAttackBlocker>().GetCurrentLockVFX());
				return false;
			}

			// May be null or not an item. The branches below use it instead of iElement.itemRef
			// only when it is non-null and IsITEM() is true.
			ScriptableItem itemRefCanva = IE_Override.OnMouseEnterOverride(iElement);

			// Built fresh on each call and filled only by the digicode cases, so menu choices
			// never carry over from one click to the next.
			List<InteractionOverlayActions> options = new List<InteractionOverlayActions>();

			// Completion callback for the one-second fade-in of studyHereCh02. It reads the
			// uncached current location at the moment the fade ends.
			void Suite() {
				WorkingSequence.CallInstance(DestinationPurpose.planStudySession, RealPlayer.instance.GetLocationNotCached(), Inv.bedroomA_wardrobe.ToString(), 2);
			}
			
			// Runs when the 0.5-second fade-in of tidyUpWardrobe finishes. It clears the bazaar
			// constant, then starts a fade-out that ends in CallWardrobeReact, and plays the
			// tidy-up sound while the screen fades.
			void Continuer() {
				StoryConstantList.GetREF(StoryConstantType.bedroomJ_wardrobeBazaar).Set(false, true);
				FadeManager.instance.DoFadeOut(FadeType.Dark, 0.5f, CallWardrobeReact);
				BanqueSonore.PlayOneShot_Sfx(Singleton<BanqueSonore>.Instance.data.tidyUpWardrobe);
			}

			// In Story mode, chapter 5 gets the Cost01 bubble. Any other chapter, and every
			// non-Story mode, gets the CostAll bubble.
			void CallWardrobeReact() {
				if (VarG.gameMode == GameMode.Story) {
					if (ChapterManager.currentChapter.id == 5) {
						BubbleThoughtManager.Call(BubbleT.girlWardrobeCost01);
					} else {
						BubbleThoughtManager.Call(BubbleT.girlWardrobeCostAll);
					}
				} else {
					BubbleThoughtManager.Call(BubbleT.girlWardrobeCostAll);
				}
			}

			// Captures nothing, so it can be static. changeClothesGeneric passes it to SetCostume
			// so the screen fades back out after the costume swap.
			static void FadeOutDark() {
				FadeManager.instance.DoFadeOut(FadeType.Dark, 0.5f);
			}

			// Does nothing unless the camera is in tps mode. It turns toward lookAtTarget when one
			// is set, and toward the element's own transform otherwise.
			void RotateTPS() {
				if (CameraBrain.instance.realCameraType != RealCameraType.tps) {
					return;
				}
				RealPlayer.instance.DOTurnTo(iElement.lookAtTarget != null ? iElement.lookAtTarget.transform : iElement.transform);
			}

			// An event type with no case below does nothing and still reaches return true.
			switch (ie) {
				case InteractiveEventType.none:
				case InteractiveEventType.eventResults:
					// Turning is skipped only for an element whose TalkOrListenTrigger uses the
					// Listen pointer. Elements without that trigger always turn.
					if (!iElement.GetComponent<TalkOrListenTrigger>() || iElement.GetComponent<TalkOrListenTrigger>().overrideHoverPointer != PointerStyle.Listen) {
						RotateTPS();
					}
					iElement.InteractiveOverrideEffect();
					break;

				case InteractiveEventType.enterScanograph:
					iElement.InteractiveOverrideEffect();
					break;

				case InteractiveEventType.holopanel_lockCrdX:
					// The case names pair index 0 with X, 1 with Y and 2 with Z.
					HolosocleManager.instance.LockCRD(0);
					break;

				case InteractiveEventType.holopanel_lockCrdY:
					HolosocleManager.instance.LockCRD(1);
					break;

				case InteractiveEventType.holopanel_lockCrdZ:
					HolosocleManager.instance.LockCRD(2);
					break;

				case InteractiveEventType.holopanel_sendData:
					HolosocleManager.instance.CalibrateChipData();
					break;

				case InteractiveEventType.readInfoSign:
					// Requires an InteractiveGeneric on the element, since the switch reads it
					// directly. A displayedName that matches none of these cases does nothing.
					switch (iElement.GetComponent<InteractiveGeneric>().displayedName) {
						case "sign_bakeryShop":
							// The [DAY_A] and [DAY_B] tokens in the bubble are filled with the
							// translated names of Friday and Tuesday.
							BubbleThoughtManager.Call(BubbleT.bakerySignOpen, "[DAY_A]", TimeManagerUtilities.GetDayName_Translation(DayOfWeek.Friday), "[DAY_B]", TimeManagerUtilities.GetDayName_Translation(DayOfWeek.Tuesday));
							break;
						case "sign_infirmaryDoor":
							PopupManager.DisplayFutureOnlyPopup();
							break;
						case "sign_kadic":
							PopupManager.DisplayFutureOnlyPopup();
							break;
						case "sign_woods":
							PopupManager.DisplayFutureOnlyPopup();
							break;
					}
					break;

				case InteractiveEventType.photobooth:
					BubbleThoughtManager.Call(BubbleT.youngie_main, "");
					break;

				// All four take-from-reader types share one path; only the chip type gets the
				// extra Story check below.
				case InteractiveEventType.lecteurTakeCircuit:
				case InteractiveEventType.evTakeCdFromLecteur:
				case InteractiveEventType.evTakeFdFromLecteur:
				case InteractiveEventType.evTakeChipFromLecteur:
					Debug.Log("evTakeFromLecteur");

					// The chip check uses the same item choice as the overlay, so an override item
					// is checked when one applies.
					if (ie == InteractiveEventType.evTakeChipFromLecteur) {
						ScriptableItem items = iElement.itemRef;
						if (itemRefCanva != null && itemRefCanva.IsITEM()) {
							items = itemRefCanva;
						}

						if (VarG.gameMode == GameMode.Story) {
							// In Story mode, a chip already calibrated in its destined reader gets
							// a bubble instead. The break inside the if leaves the whole switch,
							// so no gain overlay opens.
							if (ChipCode.GetByEnum(items.chipType).IsInDestinedReader_And_Calibrated()) {
								BubbleThoughtManager.Call(BubbleT._21_dk_AlreadyTriedThisChip);
								break;
							}
						}
					}

					if (itemRefCanva != null && itemRefCanva.IsITEM()) {
						RealWorldCanvas.instance.realGainOverlay.Show(itemRefCanva, iElement);
					} else {
						RealWorldCanvas.instance.realGainOverlay.Show(iElement.itemRef, iElement);
					}

					break;

				case InteractiveEventType.evObserveItem:
					RotateTPS();

					if (itemRefCanva != null && itemRefCanva.IsITEM()) {
						// Observing passes extra arguments to Show that the take cases do not
						// pass, but it opens the same overlay with the same item choice.
						RealWorldCanvas.instance.realGainOverlay.Show(itemRefCanva, iElement, true, null, null, true);
					} else {
						RealWorldCanvas.instance.realGainOverlay.Show(iElement.itemRef, iElement, true, null, null, true);
					}

					break;

				case InteractiveEventType.evTakeItemFPS:
					RotateTPS();

					if (itemRefCanva != null && itemRefCanva.IsITEM()) {
						// On confirm, hides the first Displayable found on the element or its
						// ancestors, inactive ones included. The TPS case below searches
						// descendants instead.
						RealWorldCanvas.instance.realGainOverlay.Show(itemRefCanva, iElement, true, (RealGainOverlay.ConfirmAction) delegate {
							if (iElement.GetComponentInParent<Displayable>(true)) {
								iElement.GetComponentInParent<Displayable>(true).Hide();
							}
						});
					} else {
						RealWorldCanvas.instance.realGainOverlay.Show(iElement.itemRef, iElement, true, (RealGainOverlay.ConfirmAction) delegate {
							if (iElement.GetComponentInParent<Displayable>(true)) {
								iElement.GetComponentInParent<Displayable>(true).Hide();
							}
						});
					}

					break;

				case InteractiveEventType.evTakeItemTPS:
					RotateTPS();

					if (itemRefCanva != null && itemRefCanva.IsITEM()) {
						// Same as the FPS take, except the Displayable to hide is searched among
						// the element and its children.
						RealWorldCanvas.instance.realGainOverlay.Show(itemRefCanva, iElement, true, (RealGainOverlay.ConfirmAction) delegate {
							if (iElement.GetComponentInChildren<Displayable>(true)) {
								iElement.GetComponentInChildren<Displayable>(true).Hide();
							}
						});
					} else {
						RealWorldCanvas.instance.realGainOverlay.Show(iElement.itemRef, iElement, true, (RealGainOverlay.ConfirmAction) delegate {
							if (iElement.GetComponentInChildren<Displayable>(true)) {
								iElement.GetComponentInChildren<Displayable>(true).Hide();
							}
						});
					}

					break;

				case InteractiveEventType.evSewerDestinations:
					RotateTPS();

					// Outside Custom mode, only the editor reaches the sewer travel popup; builds
					// show the future-only popup.
					if (VarG.gameMode != GameMode.Custom && !Application.isEditor) {
						PopupManager.DisplayFutureOnlyPopup();
					} else {
						// From egouts the popup offers parkEgouts; from parkEgouts, and from any
						// other location, it offers egouts. Each yes callback plays the manhole
						// sound.
						if (RealPlayer.instance.GetLocationCached() == egouts) {
							PopupManager.DisplayYesNo(TypePopup.gotoOverride, "obj_bridgeFactory_from_egouts", () => {
								BanqueSonore.PlayOneShot_Sfx(Singleton<BanqueSonore>.Instance.data.manholeUse);
							}, null, parkEgouts);
						} else if (RealPlayer.instance.GetLocationCached() == parkEgouts) {
							PopupManager.DisplayYesNo(TypePopup.gotoOverride, "obj_parkEgouts_from_egouts", () => {
								BanqueSonore.PlayOneShot_Sfx(Singleton<BanqueSonore>.Instance.data.manholeUse);
							}, null, egouts);
						} else {
							PopupManager.DisplayYesNo(TypePopup.gotoOverride, "obj_parkEgouts_from_egouts", () => {
								BanqueSonore.PlayOneShot_Sfx(Singleton<BanqueSonore>.Instance.data.manholeUse);
							}, null, egouts);
						}
					}

					break;

				case InteractiveEventType.futureOnly:
					RotateTPS();

					PopupManager.DisplayFutureOnlyPopup();
					break;

				case InteractiveEventType.evPushBoxUp:
					RotateTPS();

					// PushBoxAction gets false for up and true for down, then the button plays its
					// press animation.
					Elevator3D.instance.PushBoxAction(false);
					iElement.GetComponent<ElevatorBoxButtonY>().DoAnimDown(iElement);
					break;

				case InteractiveEventType.evPushBoxDown:
					RotateTPS();

					Elevator3D.instance.PushBoxAction(true);
					iElement.GetComponent<ElevatorBoxButtonY>().DoAnimDown(iElement);
					break;

				case InteractiveEventType.evExtBoxButton:
					RotateTPS();

					// The exterior button also passes the player's current factory level, so the
					// box is sent to the floor the player stands on.
					Elevator3D.instance.PushBoxAction(true, RealPlayer.instance.GetCurrentFactoryLevel());
					iElement.GetComponent<ElevatorBoxButtonY>().DoAnimDown(iElement);
					break;

				case InteractiveEventType.digicodeLab16:
					RotateTPS();

					// The two fromLoc tests cannot both match. Each side reads the same
					// doorLabLocked flag, but when the door is unlocked it toggles the door of its
					// own manager, lab or corridor.
					if (iElement.fromLoc == dam_levelZero) {
						if (DamCorridorLocManager.doorLabLocked) {
							options.Add(doPasswordDoor_unlock);
							RealWorldCanvas.instance.DisplayInteractionOverlay(options.ToArray(), iElement.GetComponentInChildren<NumpadDisplay>(), MSG.GetWord("securityDoor"));
						} else {
							DamLabLocManager.instance.portes.InvertDoorAction();
						}
					}

					if (iElement.fromLoc == dam_levelZeroPost) {
						if (DamCorridorLocManager.doorLabLocked) {
							options.Add(doPasswordDoor_unlock);
							RealWorldCanvas.instance.DisplayInteractionOverlay(options.ToArray(), iElement.GetComponentInChildren<NumpadDisplay>(), MSG.GetWord("securityDoor"));
						} else {
							DamCorridorLocManager.instance.portes.InvertDoorAction();
						}
					}

					break;

				case InteractiveEventType.digicodePassword:
					RotateTPS();
					Debug.Log("ELEVATOR PASSWORD BOX BUTTON");
					// Makes the same call as the exterior box button and shows no overlay.
					Elevator3D.instance.PushBoxAction(true, RealPlayer.instance.GetCurrentFactoryLevel());
					break;

				case InteractiveEventType.digicodeSuperC:
					RotateTPS();

					// The elevator part offers open or close when the car is at level 3, and only
					// call otherwise. For example, with the car at level 1 and the supercomputer
					// locked, the menu holds call and unlock.
					if (Elevator3D.instance.IsAt(3)) {
						if (Elevator3D.instance.IsOpened()) {
							options.Add(doElevator_close);
						}
						if (Elevator3D.instance.IsClosed()) {
							options.Add(doElevator_open);
						}
					} else {
						options.Add(doElevator_call);
					}

					// Offers unlock when the supercomputer is locked, and otherwise close or open
					// to match its status.
					if (SupercalculateurLocManager.instance.status == ScState.locked) {
						options.Add(doSc_unlock);
					} else {
						if (SupercalculateurLocManager.instance.status == ScState.opened) {
							options.Add(doSc_close);
						}
						if (SupercalculateurLocManager.instance.status == ScState.closed) {
							options.Add(doSc_open);
						}
					}

					RealWorldCanvas.instance.DisplayInteractionOverlay(options.ToArray(), iElement.GetComponentInChildren<NumpadDisplay>(), MSG.GetWord("elevator"), MSG.GetWord("supercomputer"));
					break;

				case InteractiveEventType.pupitreClick:
					// For the lab chair, the player is first seated in the lab armchair if not
					// already sitting, so the screen click happens seated.
					if (iElement.GetComponent<InteractivePupitreBase>().pupitreType == PupitreType.labChair) {
						RotateTPS();

						if (RealPlayer.instance.chairProfile.current == null) {
							RealPlayer.instance.chairProfile.GetOnto(false, LabLocManager.instance.armChair);
						}
					}

					// GetByType comes from the static Pupitre import and maps the pupitre type to
					// the handler that receives the click.
					GetByType(iElement.GetComponent<InteractivePupitreBase>().pupitreType).OnScreenClick();
					break;

				case InteractiveEventType.bed:
					RotateTPS();

					// Only Custom mode during the midnight or evening units tries a time skip.
					// Success only logs, and failure shows bed_day. Any other time of day, and any
					// other mode, shows bed_night.
					if (VarG.gameMode == GameMode.Custom) {
						TimeUnitType timeUnitType = TimeManager.ABSTRACT_TIME.GetCurrentUnit();

						if ((timeUnitType == TimeUnitType.midnight) || (timeUnitType == TimeUnitType.lateEvening) || (timeUnitType == TimeUnitType.earlyEvening)) {
							if (TimeSkipCondition.Try()) {
								AffDebugInfo("timeSkipConditionTry Successful - TODO real time skip");
							} else {
								AffDebugInfo("timeSkipConditionTry Failed");
								BubbleThoughtManager.Call(BubbleT.bed_day);
							}
						} else {
							BubbleThoughtManager.Call(BubbleT.bed_night);
						}
					} else {
						BubbleThoughtManager.Call(BubbleT.bed_night);
					}

					break;

				case InteractiveEventType.callCablePuzzleSequence:
					RotateTPS();

					CablePuzzleSequence.CallInstance();
					break;

				case InteractiveEventType.callNeuralPuzzleSequence:
					RotateTPS();

					NeuralPuzzleSequence.CallInstance();
					break;

				case InteractiveEventType.callHolovisSequence:
					RotateTPS();

					// Opens the sequence on the first unlocked holovis file.
					HolovisSequence.CallInstance(HolovisFile.GetFirstUnlocked());
					break;

				case InteractiveEventType.callEchoesSequence:
					RotateTPS();

					// The echoes, shop and social cases each find their activity set among the
					// element's ancestors, inactive ones included.
					EchoesSequence.CallInstance(iElement.GetComponentInParent<ActivitySet_Echoes>(true));
					break;

				case InteractiveEventType.callShopSequence:
					RotateTPS();

					ShopSequence.CallInstance(iElement.GetComponentInParent<ActivitySet_Shop>(true));
					break;

				case InteractiveEventType.callSocialSequence:
					RotateTPS();

					SocialSequence.CallInstance(iElement.GetComponentInParent<ActivitySet_Social>(true));
					break;

				case InteractiveEventType.armoire:
					RotateTPS();

					BubbleThoughtManager.Call(BubbleT.bedroomA_armoireFormalCost);
					break;

				case InteractiveEventType.telescope:
					RotateTPS();

					if (StoryConstantList.GetREF(StoryConstantType.scienceTelescopeBroken).IsOn()) {
						BubbleThoughtManager.Call(BubbleT.telescope_sc05);
					} else {
						AffDebugInfo("telescope interaction not yet available");
					}
					break;

				case InteractiveEventType.studyHereCh02:
					RotateTPS();

					FadeManager.instance.DoFadeIn(FadeType.Dark, 1f, Suite);
					break;

				case InteractiveEventType.casier:
					RotateTPS();

					BubbleThoughtManager.Call(BubbleT.casier_default);
					break;

				case InteractiveEventType.spawnDynamicInterface:
					// A lab tab interface spawns only if the labApaad item is possessed, and a
					// hint bubble shows otherwise. Every other pupitre type spawns at once.
					if (iElement.GetComponentInParent<DynamicInterfaceSpawnPos>().pType == PupitreType.labTab) {
						if (InventoryManager.IsItemInstancePossessed(Inv.labApaad))
							iElement.GetComponentInParent<DynamicInterfaceSpawnPos>().Call(true, false);
						else
							BubbleThoughtManager.Call(BubbleT._6_dk_LabTab_hint);
					} else
						iElement.GetComponentInParent<DynamicInterfaceSpawnPos>().Call(true, false);
					break;

				case InteractiveEventType.btNothingHere:
					BubbleThoughtManager.Call(BubbleT.btNothingHere);
					break;

				case InteractiveEventType.createStickyNote:
					// The element must be a child of the object that carries the StickyNote.
					iElement.transform.parent.GetComponent<StickyNote>().Create();
					break;

				case InteractiveEventType.bedroomJ_Drawer:
					RotateTPS();

					// A flag picks the floppy or the CD. The blank is given only if the player
					// does not hold it, no reader tray holds it, and its need constant is on. For
					// example: no white floppy held, trays empty and needBlankFd on, so the gain
					// overlay opens with no source element.
					if (VarG.otherData.drawerDeliversFloppyDisk) {
						ScriptableItem fdWhite = ScriptableItem.GetByName(Inv.White_Fd);

						if (InventoryManager.IsItemInstancePossessed(fdWhite) || Lecteur.DoesAnyTrayContains(fdWhite) || !StoryConstantList.GetREF(StoryConstantType.needBlankFd).IsOn()) {
							BubbleThoughtManager.Call(BubbleT.bedroomA_armoireFormalCost);
						} else {
							RealWorldCanvas.instance.realGainOverlay.Show(fdWhite, null, false);
						}
					} else {
						ScriptableItem cd = ScriptableItem.GetByName(Inv.cdVierge);

						if (InventoryManager.IsItemInstancePossessed(cd) || Lecteur.DoesAnyTrayContains(cd) || !StoryConstantList.GetREF(StoryConstantType.needBlankCd).IsOn()) {
							BubbleThoughtManager.Call(BubbleT.bedroomA_armoireFormalCost);
						} else {
							RealWorldCanvas.instance.realGainOverlay.Show(cd, null, false);
						}
					}

					break;

				case InteractiveEventType.fpsZone:
				case InteractiveEventType.fpsZoneCircuits:
				case InteractiveEventType.fpsZoneLabHoloPanel:
				case InteractiveEventType.fpsZoneLabFloorPanel:
					// Circuits maps to fpsScCircuits, floor panel to fpsFloorPanel, holo panel to
					// fpsHolopanel, and plain fpsZone to fpsZoneDefault.
					FpsCamPresetType type = ie == InteractiveEventType.fpsZoneCircuits ? fpsScCircuits : ie == InteractiveEventType.fpsZoneLabFloorPanel ? fpsFloorPanel : ie == InteractiveEventType.fpsZoneLabHoloPanel ? fpsHolopanel : fpsZoneDefault;

					// A case-insensitive match of "masterbox" in the object name overrides any
					// preset chosen above.
					if (iElement.gameObject.name.ToLower().Contains("masterbox")) {
						type = fpsMasterBox;
					}

					// The camera preset is set before the player enters the zone.
					CameraBrain.instance.SetFpsCamPreset(type);

					// Only with an InteractiveElement_FpsZoneEvent does entry register a quit
					// callback and fire the enter event right after entering.
					if (!iElement.GetComponent<InteractiveElement_FpsZoneEvent>()) {
						RealPlayer.instance.EnterFpsZone(iElement.gameObject.transform, iElement.lookAtTarget, type);
					} else {
						RealPlayer.instance.EnterFpsZone(iElement.gameObject.transform, iElement.lookAtTarget, type, () => {
							iElement.GetComponent<InteractiveElement_FpsZoneEvent>().CallOnQuitZone();
						});
						iElement.GetComponent<InteractiveElement_FpsZoneEvent>().CallOnEnterZone();
					}

					break;

				case InteractiveEventType.mainframeCables:
					RotateTPS();

					if (iElement.instanceIsDamaged) {
						BubbleThoughtManager.Call(BubbleT.mainframeA_cablesDamaged);
					} else {
						BubbleThoughtManager.Call(BubbleT.mainframeA_cables);
					}
					break;

				case InteractiveEventType.armChair:
				case InteractiveEventType.chairDefault:

					// Clicking the chair the player already sits on stands them up; clicking any
					// other chair seats them. The seat goes through iElement as Chair.
					if (RealPlayer.instance.chairProfile.current == iElement) {
						RealPlayer.instance.chairProfile.Leave(RealPlayer.instance != null, true);

					} else if (iElement.GetComponent<InteractiveElement_FpsZoneEvent>()) {
						RealPlayer.instance.chairProfile.GetOnto(false, iElement as Chair, () => {
							iElement.GetComponent<InteractiveElement_FpsZoneEvent>().CallOnQuitZone();
						});
						iElement.GetComponent<InteractiveElement_FpsZoneEvent>().CallOnEnterZone();

					} else {
						RealPlayer.instance.chairProfile.GetOnto(false, iElement as Chair);
					}

					break;

				case InteractiveEventType.doorTo:
					RotateTPS();

					// Builds the popup key from the destination passed through CheckDamaged and
					// the origin with "Damaged" removed. For example, an origin named labDamaged
					// with a checked destination of corridor gives "obj_corridor_from_lab". Later
					// cases in this switch also call it.
					string FilterDamagedRoom(InteractiveElement d) {
						return "obj_" + CheckDamaged(d.toLoc).ToString() + "_from_" + d.fromLoc.ToString().Replace("Damaged", "");
					}

					if (iElement.futureOnly) {
						PopupManager.DisplayFutureOnlyPopup();
					} else {
						// A door with an item plays its open sound at once. The metal door then
						// marks the teleport as alreadyItemSound; all other doors keep none.
						TeleportSound teleportSound = TeleportSound.none;

						if (iElement.IsDoor() && iElement.itemRef != null) {
							iElement.PlayItemOpenSound(ie, 0.0f);

							if (iElement.itemRef.nom == "doorMetal") {
								teleportSound = TeleportSound.alreadyItemSound;
							}
						}

						// RequestTeleport comes from the static TeleportManager import and fades
						// through dark to toLoc.
						RequestTeleport(iElement.toLoc, teleportSound, FadeType.Dark, FilterDamagedRoom(iElement));
					}

					break;

				case InteractiveEventType.jumpToScript:
					RotateTPS();

					iElement.gameObject.GetComponent<JumpToScript>().OnClick();
					break;

				case InteractiveEventType.scannerCommandBox:
					BubbleThoughtManager.Call(BubbleT.scannerCommandBox_default);
					break;

				case InteractiveEventType.climbLadderScript:
					// The ladder, hatch, rope and grid components each get the destination and the
					// filtered key, and run their own transition.
					iElement.gameObject.GetComponent<LadderScript>().OnClick(iElement.toLoc, FilterDamagedRoom(iElement));
					break;

				case InteractiveEventType.openHatchScript:
					iElement.gameObject.GetComponent<HatchScript>().OnClick(iElement.toLoc, FilterDamagedRoom(iElement));
					break;

				case InteractiveEventType.grabRopeScript:
					iElement.gameObject.GetComponent<RopeScript>().OnClick(iElement.toLoc, FilterDamagedRoom(iElement));
					break;

				case InteractiveEventType.callDistrictTravel:
					RealWorldCanvas.instance.DisplayDistrictTravelOverlay();

					break;

				case InteractiveEventType.tryOpenAerationGrid:
					RotateTPS();

					BubbleThoughtManager.Call(BubbleT.casier_default);
					break;

				case InteractiveEventType.climbAerationGrid:
					RotateTPS();

					iElement.gameObject.GetComponent<AerationGridScript>().OnClick(iElement.toLoc, FilterDamagedRoom(iElement));
					break;

				case InteractiveEventType.tidyUpWardrobe:
					// Chain: 0.5-second fade-in, then Continuer, then fade-out, then
					// CallWardrobeReact.
					FadeManager.instance.DoFadeIn(FadeType.Dark, 0.5f, Continuer);
					break;

				case InteractiveEventType.changeClothesGeneric:
					// The cloth constant's runtime value is cast to CostumeType. A value of 99, or
					// a costume already worn, shows the no-change bubble instead. For example, a
					// value of 3 while wearing costume 3 gives the bubble.
					StoryConstantREF clothRefConstant = StoryConstantREF.GetByEnum(iElement.GetComponent<InteractiveElement_Cloth>().constantType);

					if (clothRefConstant.GetRuntimeValue() != 99 && RealPlayer.instance.costumeType != (CostumeType) clothRefConstant.GetRuntimeValue()) {
						// The costume is swapped while the screen is dark, and FadeOutDark fades
						// back once SetCostume finishes.
						FadeManager.instance.DoFadeIn(FadeType.Dark, 0.5f, delegate {
							RealPlayer.instance.SetCostume((CostumeType) clothRefConstant.GetRuntimeValue(), FadeOutDark);
							BanqueSonore.PlayOneShot_Sfx(Singleton<BanqueSonore>.Instance.data.changeClothes);
						});
					} else {
						BubbleThoughtManager.Call(BubbleT.bedroomJ_noWardrobeChange);
					}

					break;
				case InteractiveEventType.openCloseRemovablePanel:
					iElement.gameObject.GetComponent<RemovablePanel>().OnClick();
					break;

				case InteractiveEventType.openLocker:
					// Clicks during Opening or Closing are ignored; otherwise an open locker
					// closes and anything else opens.
					if (iElement.openCloseStatus != OpenCloseStatus.Closing && iElement.openCloseStatus != OpenCloseStatus.Opening) {
						if (iElement.openCloseStatus == OpenCloseStatus.Open) {
							iElement.Close();
						} else {
							iElement.Open();
						}
					}

					break;

				case InteractiveEventType.doorIsLocked:
					RotateTPS();

					BubbleThoughtManager.Call(BubbleT.casier_default);
					break;

				case InteractiveEventType.doorNotDisturbHim:
					RotateTPS();

					BubbleThoughtManager.Call(BubbleT.doorNotDisturbHim);
					break;

				case InteractiveEventType.doorNotDisturbHer:
					RotateTPS();

					BubbleThoughtManager.Call(BubbleT.doorNotDisturbHer);
					break;

				case InteractiveEventType.doorNotDisturbThem:
					RotateTPS();

					BubbleThoughtManager.Call(BubbleT.doorNotDisturbThem);
					break;

				case InteractiveEventType.doorKnock:
					RotateTPS();

					if (iElement.futureOnly) {
						PopupManager.DisplayFutureOnlyPopup();
					} else {
						// The knock goes to the dorm manager for the player's location, and knocks
						// from any other location do nothing.
						if (RealPlayer.instance.GetLocationCached() == dormChilds_timothyRoom) {
							DormLocManager.instanceJim.OnKnockingDoor(iElement);
						}

						if (RealPlayer.instance.GetLocationCached() == dormBoys_mainCorridorJ) {
							DormLocManager.instanceBoys.OnKnockingDoor(iElement);
						}

						if (RealPlayer.instance.GetLocationCached() == dormGirls_mainCorridorJ) {
							DormLocManager.instanceGirls.OnKnockingDoor(iElement);
						}
					}

					break;

				case InteractiveEventType.digicodeInt:
					RotateTPS();

					// Unlocked, the menu holds lock, open or close to match the doors, and all
					// four level buttons unless the car is moving. Locked, it holds only unlock.
					// For example, unlocked, closed and stationary gives six options.
					if (!Elevator3D.instance.locked) {
						options.Add(doElevator_lock);
						if (Elevator3D.instance.IsClosed()) {
							options.Add(doElevator_open);
						}
						if (Elevator3D.instance.IsOpened()) {
							options.Add(doElevator_close);
						}

						if (!Elevator3D.instance.isMoving) {
							options.Add(doElevator_level_0);
							options.Add(doElevator_level_1);
							options.Add(doElevator_level_2);
							options.Add(doElevator_level_3);
						}
					} else {
						options.Add(doElevator_unlock);
					}

					RealWorldCanvas.instance.DisplayInteractionOverlay(options.ToArray(), iElement.GetComponentInChildren<NumpadDisplay>(), MSG.GetWord("elevator"));
					break;

				case InteractiveEventType.evFuseHolderUp:
					RotateTPS();

					// A damaged fuse holder tries a repair; an intact one shows the cables bubble.
					if (iElement.instanceIsDamaged) {
						iElement.TryRepair();
					} else {
						BubbleThoughtManager.Call(BubbleT.mainframeA_cables);
					}

					break;

				case InteractiveEventType.supercPushLever:
					// Passes the element's own interactiveEventType rather than ie.
					SupercalculateurLocManager.instance.OnInteraction(iElement.interactiveEventType);
					break;

				case InteractiveEventType.supercPutBattery:
					RotateTPS();
					SupercalculateurLocManager.instance.scBattery.OnInteraction(iElement);
					break;

				case InteractiveEventType.evScAntiradSuitCheck:
					RotateTPS();

					// An open suit locker closes; a closed one opens only if the antilodSuit item
					// is possessed.
					if (iElement.openCloseStatus == OpenCloseStatus.Open) {
						iElement.Close();
					} else {
						if (InventoryManager.IsItemInstancePossessed(Inv.antilodSuit)) {
							iElement.Open();
						} else {
							BubbleThoughtManager.Call(BubbleT.bedroomA_armoireFormalCost);
						}
					}

					break;

				// Both of these types only turn the player.
				case InteractiveEventType.evToggleHoloscan:
					RotateTPS();
					break;

				case InteractiveEventType.evScBatteryTake:
					RotateTPS();
					break;

				case InteractiveEventType.lookAtNuclearDisplay:
					// Thresholds are tested from high to low. For example, an energy of 45 fails
					// the 60 test and passes the 40 test, so it shows TransferBenergyAdv; anything
					// under 20 shows Emer.
					if (ScBattery.GetEnergyValue() >= 60f) {
						BubbleThoughtManager.Call(BubbleT.supercLobby_nearEmptyBenergy);
					} else if (ScBattery.GetEnergyValue() >= 40f) {
						BubbleThoughtManager.Call(BubbleT.supercLobby_TransferBenergyAdv);
					} else if (ScBattery.GetEnergyValue() >= 20f) {
						BubbleThoughtManager.Call(BubbleT.supercLobby_TransferBenergyChron);
					} else {
						BubbleThoughtManager.Call(BubbleT.supercLobby_TransferBenergyEmer);
					}
					break;

				case InteractiveEventType.lookAtDerivatorDisplay:
				case InteractiveEventType.evDerivatorTakeHeadset:
				case InteractiveEventType.evDerivatorPutHeadset:
					// The display, take and put derivator types all go to the derivator, which
					// tells them apart from the element.
					SupercalculateurLocManager.instance.scDerivateur.OnInteraction(iElement);
					break;

				case InteractiveEventType.openInventoryCircuit:
					// Each inventory case opens the overlay with a single action, the element
					// itself and an empty label.
					RealWorldCanvas.instance.DisplayInteractionOverlay(doSelect_circuit, iElement, "");
					break;

				case InteractiveEventType.evOpenInventory_Cd:
					RealWorldCanvas.instance.DisplayInteractionOverlay(doInsert_cd, iElement, "");
					break;

				case InteractiveEventType.evOpenInventory_Book:
					RealWorldCanvas.instance.DisplayInteractionOverlay(doSelect_book, iElement, "");
					break;
				case InteractiveEventType.evOpenInventory_Usb:
					RealWorldCanvas.instance.DisplayInteractionOverlay(doInsert_usbKey, iElement, "");
					break;
				case InteractiveEventType.evOpenInventory_Fd:
					RealWorldCanvas.instance.DisplayInteractionOverlay(doInsert_fd, iElement, "");
					break;

				case InteractiveEventType.evOpenInventory_Chip:
					RealWorldCanvas.instance.DisplayInteractionOverlay(doInsert_chip, iElement, "");
					break;

				case InteractiveEventType.realGuide:
					RotateTPS();

					// The TryParse result is ignored; on a failed parse unitAlias holds
					// default(CharacterBase).
					Enum.TryParse(iElement.itemRef.nom, out CharacterBase unitAlias);

					// The hover pointer picks talk, wake-up or district travel; any other pointer
					// style does nothing.
					switch (iElement.overrideHoverPointer) {
						case PointerStyle.Talk:
							RealUnit.GetByCharacter(unitAlias).OnTpsClick_Talk();
							break;

						case PointerStyle.WakeUp:
							LyokoGuerrier.GetByCharacter(unitAlias).WakeUp();
							break;

						case PointerStyle.DistrictTravel:
							RealUnit.GetByCharacter(unitAlias).OnTpsClick_DistrictTravel();
							break;
					}

					break;

				case InteractiveEventType.openCloseHoloSocle:
					// The lever animation trigger fires on every click, and then the holosocle
					// toggles its open state.
					iElement.overrideAnimator.SetTrigger("ManettePush");

					if (LabLocManager.instance.holoManager.holosocleOpened) {
						LabLocManager.instance.holoManager.CloseHolosocle();
					} else {
						LabLocManager.instance.holoManager.OpenHolosocle();
					}
					break;
			}

			// Reached after every branch, including the chip bubble's early break, so only the
			// blocker check returns false.
			return true;
		}
	}
}
