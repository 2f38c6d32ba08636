/*
 * Routes a click on an interactive world object to the action named by its event type. It returns
 * false only when the object is electrified and the player takes a shock instead; every other path
 * returns true. Before the switch runs, an inventory override is queried, and the take and observe
 * cases can show that item in place of the element's own. Most cases first turn the player toward
 * the object in third-person view and then hand off to one of the scene-wide singletons: the gain
 * overlay, popups, the elevator, the supercomputer manager, thought bubbles, teleports or
 * sequences. The numpad cases build a list of overlay actions from the current state and display
 * it in a single call.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using IFSCL.UI;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using System;
using UnityEngine.SceneManagement;

namespace IFSCL
{   
    /// <summary>
    /// Gestionnaire d'event des Objets interactifs.
    /// </summary>
    public abstract class InteractiveEvent
    {
        /// <summary>
        /// Exécute le context menu selon l'objet interactif et le type d'interface cliqué.
        /// </summary>
        /// <param name="ie">IE event type selon le context menu.</param>
        /// <param name="iElement">IE.</param>
        /// <returns></returns>
        public static bool Execute(InteractiveEventType ie, InteractiveElement iElement)
        {
            // Builds a string key of the form obj_<to>_from_<from>. The destination goes through
            // LocationOverride.CheckDamaged, and the origin name has every "Damaged" removed, so
            // an origin named XDamaged contributes "_from_X". The result goes to the teleport
            // request in doorTo and to the ladder and hatch scripts.
            string FilterDamagedRoom(InteractiveElement l) => "obj_" + LocationOverride.CheckDamaged(l.toLoc).ToString() + "_from_" + l.fromLoc.ToString().Replace("Damaged", "");

            // Local callback that captures iElement. It is passed to the gain overlay only by the
            // take-item cases, so the overlay decides when the object's Displayable, and then the
            // first Displayable found among its children, is hidden.
            void HideDisplayables()
            {
                if (iElement.GetComponent<Displayable>())
                    iElement.GetComponent<Displayable>().Hide();

                if (iElement.GetComponentInChildren<Displayable>())
                    iElement.GetComponentInChildren<Displayable>().Hide();
            }

            // The electrification guard runs before anything else, so no event type takes effect
            // on a live object. The null check covers only this guard. The turn happens only in
            // third-person view, faces faceTarget when one is set and otherwise the object itself,
            // and is followed by the shock.
            if (iElement != null && iElement.gameObject.GetComponent<Electrifiable>() && iElement.gameObject.GetComponent<Electrifiable>().IsElectrified())
            {
                if (iElement.faceTarget != null)
                {
                    if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                        RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget.transform);
                }
                else
                {
                    if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                        RealPlayerParametersV2.instance.DOTurnTo(iElement.transform);
                }

                RealPlayerParametersV2.instance.ReceiveElectricShock();
                // False tells the caller the requested event did not execute.
                return false;
            }

			InventoryItem itemTaken = null;
				
			// The override may return a different inventory item for this element. Only the
			// take-from-reader, observe and take-item cases read it, and they use it only when
			// IsITEM() holds; otherwise they fall back to iElement.itemRef.
			itemTaken = IE_Override.OnMouseEnterOverride(iElement);

			// Filled only by the password-door, supercomputer-digicode and interior-digicode
			// cases, which turn it into an array for DisplayInteractionOverlay.
			var l_interactionOverlayList = new List<InteractionOverlayActions>();

            switch (ie)
            {
                ////////////////////////////
                ///     GENERIC STUFF    ///
                ////////////////////////////
                    case InteractiveEventType.none:
                        // Recurring pattern: in third-person view the player turns toward
                        // faceTarget when it is set, otherwise toward the element's own transform.
                        // In other camera types no turn happens.
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                        // The none and eventResults types do the same thing: turn, then run the
                        // element's own override effect.
                        iElement.InteractiveOverrideEffect();
                    break;
				
			    case InteractiveEventType.eventResults: 
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                        iElement.InteractiveOverrideEffect();

                    break;

                    // The three reader-extraction events share one path. None of them turns the
                    // player. Each shows the gain overlay with the override item when it is a real
                    // item and with the element's itemRef otherwise.
                    case InteractiveEventType.lecteurTakeCircuit:
					case InteractiveEventType.evTakeCdFromLecteur:
					case InteractiveEventType.evTakeFdFromLecteur:
						Debug.Log("evTakeFromLecteur");
						if (itemTaken != null && itemTaken.IsITEM())
						{
							RealWorldCanvas.instance.realGainOverlay.Show(itemTaken, iElement, true);
						} 
						else
						{
							RealWorldCanvas.instance.realGainOverlay.Show(iElement.itemRef, iElement, true);
						}
						
                    break;

				// Same item choice as the take events, but with the final argument set to true and
				// no callbacks, which is the only difference in the Show call.
				case InteractiveEventType.evObserveItem:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);
						if (itemTaken != null && itemTaken.IsITEM())
						{
							RealWorldCanvas.instance.realGainOverlay.Show(itemTaken, iElement, true, null, null, true);
						} 
						else if (iElement == null)
						{
							Debug.LogError("iElement is NULL on ev observe item event");
						} 
						else 
						{
							RealWorldCanvas.instance.realGainOverlay.Show(iElement.itemRef, iElement, true, null, null, true);
						}
						
                    break;

				// The third- and first-person take events share one path. Unlike observe, they
				// hand HideDisplayables to the overlay so the picked-up object can be hidden.
				case InteractiveEventType.evTakeItemTPS:
				case InteractiveEventType.evTakeItemFPS:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

						if (itemTaken != null && itemTaken.IsITEM())
						{
							RealWorldCanvas.instance.realGainOverlay.Show(itemTaken, iElement, true, HideDisplayables, null);
						} 
						else if (iElement == null)
						{
							Debug.LogError("iElement is NULL on ev take item event");
						} 
						else 
						{
                            RealWorldCanvas.instance.realGainOverlay.Show(iElement.itemRef, iElement, true, HideDisplayables, null);
                        }
						
                    break;
				
				/// <summary>
                ///     FUTURE ONLY
                /// </summary>
			    case InteractiveEventType.evSewerDestinations: 
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                        // Outside Custom game mode and outside the editor, only the future-only
                        // popup appears. Otherwise a yes/no travel popup leads to the opposite
                        // end: from bridgeFactory to parkEgouts, and from parkEgouts or anywhere
                        // else to bridgeFactory. Its first callback plays the manhole sound.
                        if (VarG.gameMode != GameMode.Custom && !Application.isEditor)
                            PopupManager.DisplayFutureOnlyPopup();
                        else if (RealPlayerParametersV2.instance.GetLocationCached() == LocationProperty.bridgeFactory)
                            PopupManager.DisplayYesNo(TypePopup.gotoOverride, "obj_bridgeFactory_from_egouts", () => { BanqueSonore.PlayOneShot_Sfx(BanqueSonore.instance.data.manholeUse); }, null, LocationProperty.parkEgouts);
                        else if (RealPlayerParametersV2.instance.GetLocationCached() == LocationProperty.parkEgouts)
                            PopupManager.DisplayYesNo(TypePopup.gotoOverride, "obj_parkEgouts_from_egouts", () => { BanqueSonore.PlayOneShot_Sfx(BanqueSonore.instance.data.manholeUse); }, null, LocationProperty.bridgeFactory);
                        else
                            PopupManager.DisplayYesNo(TypePopup.gotoOverride, "obj_parkEgouts_from_egouts", () => { BanqueSonore.PlayOneShot_Sfx(BanqueSonore.instance.data.manholeUse); }, null, LocationProperty.bridgeFactory);

                break;

                case InteractiveEventType.futureOnly:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                        PopupManager.DisplayFutureOnlyPopup();

                break;
				
				/// <summary>
                ///     LIFTS
                /// </summary>
			    case InteractiveEventType.evPushBoxUp:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                        // Up sends false and down sends true to PushBoxAction, both with 99. The
                        // button animation needs an ElevatorBoxButtonY on the element itself.
                        Elevator3D.Instance.PushBoxAction(false, 99);
				    iElement.GetComponent<ElevatorBoxButtonY>().DoAnimDown(iElement);
                    break;

			    case InteractiveEventType.evPushBoxDown:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                        Elevator3D.Instance.PushBoxAction(true, 99);
                    iElement.GetComponent<ElevatorBoxButtonY>().DoAnimDown(iElement);
                    break;
				
				case InteractiveEventType.evExtBoxButton:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                    // The exterior button always sends true together with the level the player
                    // currently stands on, then plays the same button animation.
                    Elevator3D.Instance.PushBoxAction(true, RealPlayerParametersV2.instance.GetCurrentLevel());
				    iElement.GetComponent<ElevatorBoxButtonY>().DoAnimDown(iElement);
                    break;
				
				/// <summary>
                ///     PASSWORD DOOR
                /// </summary>
			    case InteractiveEventType.evPasswordBox_lab16:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                        // Both sides of the lab door read the single
                        // DamCorridorLocManager.doorLabLocked flag. When it is set, the numpad
                        // overlay is shown with only the unlock action.
                        if (iElement.fromLoc == LocationProperty.damCorridor)
                        {
                            if (DamCorridorLocManager.doorLabLocked)
                            {
                                l_interactionOverlayList.Add(InteractionOverlayActions.doPasswordDoor_unlock);
                                RealWorldCanvas.instance.DisplayInteractionOverlay(l_interactionOverlayList.ToArray(), iElement.GetComponentInChildren<NumpadDisplay>(), MSG.GetWord("securityDoor"));
                            }   
						    else
                                DamLabLocManager.instance.portes.InvertDoorAction();
                        }
                        

                        // The mirror case: clicking from the lab toggles the corridor manager's
                        // door. An element whose fromLoc is neither room only turns the player.
                        if (iElement.fromLoc == LocationProperty.damLab)
                        {
                            if (DamCorridorLocManager.doorLabLocked)
                            {
                                l_interactionOverlayList.Add(InteractionOverlayActions.doPasswordDoor_unlock);
                                RealWorldCanvas.instance.DisplayInteractionOverlay(l_interactionOverlayList.ToArray(), iElement.GetComponentInChildren<NumpadDisplay>(), MSG.GetWord("securityDoor"));
                            }
						    else
                                DamCorridorLocManager.instance.portes.InvertDoorAction();
						    }
                    break;
				
				/// <summary>
                ///     SUPERCOMPUTER LIFT SECURITY PASSWORD BOX
                /// </summary>
			    case InteractiveEventType.digicodePassword:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                        Debug.Log("ELEVATOR PASSWORD BOX BUTTON");
					    // Unlike the exterior button, this one plays no animation. It only
					    // requests the box at the player's current level.
					    Elevator3D.Instance.PushBoxAction(true, RealPlayerParametersV2.instance.GetCurrentLevel());
					break;
				
				/// <summary>
                ///     SUPERCOMPUTER LIFT SECURITY PASSWORD BOX
                /// </summary>
			    case InteractiveEventType.digicodeSuperC:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                        // Elevator actions are offered only when the elevator is at level 3.
                        // There, an open elevator offers close and a closed one offers open; in a
                        // state that is neither, nothing is added. At any other level, call is
                        // offered.
                        if (Elevator3D.Instance.IsAt(3))
                        {
                            if (Elevator3D.Instance.IsOpened())
                            {
                                l_interactionOverlayList.Add(InteractionOverlayActions.doElevator_close);
                            }
                                
                            if (Elevator3D.Instance.IsClosed())
                            {
                                l_interactionOverlayList.Add(InteractionOverlayActions.doElevator_open);
                            }
                                
                        }
                        else
                        {
                            l_interactionOverlayList.Add(InteractionOverlayActions.doElevator_call);
                        }

                        // Supercomputer actions: closedAndLocked offers unlock, opened offers
                        // close, closed offers open, and any other state adds nothing. For
                        // example, elevator closed at level 3 and supercomputer closed gives
                        // [doElevator_open, doSc_open].
                        if (SupercalculateurLocManager.instance.status == ScState.closedAndLocked)
                        {
                            l_interactionOverlayList.Add(InteractionOverlayActions.doSc_unlock);
                        }
                        else
                        {
                            if (SupercalculateurLocManager.instance.status == ScState.opened)
                            {
                                l_interactionOverlayList.Add(InteractionOverlayActions.doSc_close);
						    }
						    if (SupercalculateurLocManager.instance.status == ScState.closed)
						    {
                                l_interactionOverlayList.Add(InteractionOverlayActions.doSc_open);
						    }
						}
                        // Shows both lists in one overlay with two titles, the elevator word and
                        // the supercomputer word.
                        RealWorldCanvas.instance.DisplayInteractionOverlay(l_interactionOverlayList.ToArray(), iElement.GetComponentInChildren<NumpadDisplay>(), MSG.GetWord("elevator"), MSG.GetWord("supercomputer"));
                    break;

                ////////////////////////
                ///     COMPUTERS    ///       
                ////////////////////////
                case InteractiveEventType.pupitreClick:

                    // Only the supercomputer desk also turns the player and seats them in the lab
                    // armchair when they are not already seated. Every desk type then gets
                    // OnScreenClick through a lookup by its type. An InteractivePupitreBase is
                    // required on the element.
                    if (iElement.GetComponent<InteractivePupitreBase>().pupitreType == PupitreType.supercalculateur)
                    {
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                    	if (RealPlayerParametersV2.instance.currentChair == null)
                    		RealPlayerParametersV2.instance.GetOntoChair(false, LabLocManager.instance.armChair);
                    }
					

                    Pupitre.GetByPupitreType(iElement.GetComponent<InteractivePupitreBase>().pupitreType).OnScreenClick();
                    break;
                /////////////////////////
                ///        BED        ///  
                /////////////////////////
                case InteractiveEventType.bed:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                        // The bed never offers sleep here; it only shows the bedNoSleep thought.
                        BubbleThoughtManager.Call(BubbleT.bedNoSleep);
                    break;

                //////////////////////////////
                ///    PUZZLE SEQUENCE     ///
                //////////////////////////////
                case InteractiveEventType.callCablePuzzleSequence:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                        // Both puzzle cases open their sequence through a static CallInstance
                        // without passing anything from the element.
                        CablePuzzleSequence.CallInstance();
                    break;

                case InteractiveEventType.callNeuralPuzzleSequence:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                        NeuralPuzzleSequence.CallInstance();
                    break;
				
				 /////////////////////////
                ///       HOLOVIS       ///  
                /////////////////////////
                case InteractiveEventType.callHolovisSequence:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                        // Opens the holovis sequence on the first unlocked holovis file.
                        HolovisSequence.CallInstance(HolovisFile.GetFirstUnlocked());
                    break;
				
				/////////////////////////
                ///       SOCIAL       ///  
                /////////////////////////
                case InteractiveEventType.callSocialSequence:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                        // The social terminal always opens the latest social file, whereas
                        // doActivitySet below opens the file of a specific activity.
                        SocialSequence.CallInstance(SocialFile.GetLatest());
                    break;
				
					case InteractiveEventType.doActivitySet:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                        // The parent ActivitySet is recorded as the latest before its social file
                        // opens. The sequence also uses that set's camera target. Each of the
                        // three parent lookups returns the nearest ActivitySet above the element.
                        ActivitySet.SetLatest(iElement.GetComponentInParent<ActivitySet>());
						SocialSequence.CallInstance(iElement.GetComponentInParent<ActivitySet>().socialFile, cameraTarget : iElement.GetComponentInParent<ActivitySet>().cameraTarget);
                    break;
				
				/////////////////////////
                ///       ARMOIRE       ///  
                /////////////////////////
                case InteractiveEventType.armoire:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                        // The wardrobe only shows the needHacking93 thought.
                        BubbleThoughtManager.Call(BubbleT.needHacking93);
                break;
				
				/////////////////////////
                ///      TELESCOPE       ///  
                /////////////////////////
                case InteractiveEventType.telescope:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                        // When the scienceTelescopeBroken story constant is on, a thought bubble
                        // appears. Otherwise only a debug info message is shown.
                        if (StoryConstantList.GetREF(StoryConstantType.scienceTelescopeBroken).IsOn())
						{
                            BubbleThoughtManager.Call(BubbleT.telescopeBroken);
						} 
						else
						{
							MSG.AffDebugInfo("telescope interaction not yet available");
						}
                break;
				
					case InteractiveEventType.studyHereCh02:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

						// Fades to dark over a duration of 1 and passes Suite as the completion
						// callback, so the working sequence starts only after the fade.
						FadeManager.instance.DoFadeIn(FadeType.Dark, 1, Suite);
						
						// Reads the location uncached at the moment the fade completes, then
						// starts the study-planning session with the book key and the value 2
						// passed as they stand.
						void Suite()
						{
							WorkingSequence.Call(RealPlayerParametersV2.instance.GetLocationNotCached(), DestinationPurpose.planStudySession, "book_electricGirl", 2);
						}
                break;
				
				/////////////////////////
                ///       CASIER        ///  
                /////////////////////////
				case InteractiveEventType.casier:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                        // The locker shows the same locked-door thought as isDoorLocked.
                        BubbleThoughtManager.Call(BubbleT.isDoorLocked);
                    break;


				case InteractiveEventType.spawnLaptopManually:
					// Acts only while a laptop instance is owned; otherwise the click does
					// nothing. The spawn point is looked up on a parent of the element.
					if (InventoryManager.IsItemInstancePossessed("laptop"))
					{
						iElement.GetComponentInParent<LaptopSpawnPos>().Call(true, false);
					}
				break;

				case InteractiveEventType.btNothingHere:
					BubbleThoughtManager.Call(BubbleT.nothingHere);
				break;

				case InteractiveEventType.createStickyNote:
					// The StickyNote must sit on the element's direct parent, because only
					// transform.parent is searched.
					iElement.transform.parent.GetComponent<StickyNote>().Create();
				break;
                


                /////////////////////////
                ///     Drawer Bedroom J  ///  
                /////////////////////////
				
				case InteractiveEventType.bedroomJ_Drawer:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);
							
					// The drawer hands out a floppy disk or a blank CD depending on the
					// drawerDeliversFloppyDisk flag. Both branches follow the same rule shown in
					// the next steps.
					if (VarG.otherData.drawerDeliversFloppyDisk)
					{
						InventoryItem item = InventoryItem.GetByName("fd_materAelita");
						
						// The disk is withheld when it is already owned, already sits in any
						// reader tray, or the needBlankFd story constant is off. Any one of these
						// shows the needHacking93 thought.
						if (InventoryManager.IsItemInstancePossessed(item) || Lecteur.DoesAnyTrayContains(item) || !StoryConstantList.GetREF(StoryConstantType.needBlankFd).IsOn())
						{
							BubbleThoughtManager.Call(BubbleT.needHacking93);
						} 
						else 
						{
							// This overload of Show gets only the item, with no element or
							// callbacks.
							RealWorldCanvas.instance.realGainOverlay.Show(item);
						}
					} 
					else
					{
						InventoryItem cd = InventoryItem.GetByName("cd_blank");
						// The CD branch applies the same three conditions to cd_blank and the
						// needBlankCd constant.
						if (InventoryManager.IsItemInstancePossessed(cd) || Lecteur.DoesAnyTrayContains(cd) || !StoryConstantList.GetREF(StoryConstantType.needBlankCd).IsOn())
						{
							BubbleThoughtManager.Call(BubbleT.needHacking93);
						} 
						else
						{
							RealWorldCanvas.instance.realGainOverlay.Show(cd);
						}
						
					}
				
				break;
                
				
				/// <summary>
                ///     SHOP
                /// </summary>
			    case InteractiveEventType.callShopSequence:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                        // Opens the shop sequence on the first unlocked shop file.
                        ShopSequence.CallInstance(ShopFile.GetFirstUnlocked());
                    break;

                ///////////////////////
                ///    FPS        /// 
                ///////////////////////

                case InteractiveEventType.fpsZone:
                    // Enters the first-person zone anchored at the element, using its
                    // lookAtTarget. No turn is needed because the camera is handed over.
                    RealPlayerParametersV2.instance.EnterFpsZone(iElement.gameObject.transform, iElement.lookAtTarget);
                    break;

                case InteractiveEventType.mainframeCables:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                        // The instance damage flag picks which cable thought appears:
                        // mainframeCable2 when damaged, mainframeCable1 otherwise.
                        if (iElement.instanceIsDamaged)
                            BubbleThoughtManager.Call(BubbleT.mainframeCable2);
						else
							BubbleThoughtManager.Call(BubbleT.mainframeCable1);

                        break;

                /// <summary>
                /// MOVMENTS
                /// </summary>
                case InteractiveEventType.armChair:
                case InteractiveEventType.chairDefault:

            		
                        // Clicking the chair the player already occupies makes them stand up. Any
                        // other chair seats them, reached through an as-cast of the element to
                        // Chair.
                        if (RealPlayerParametersV2.instance.currentChair == iElement)
						{
							RealPlayerParametersV2.instance.LeaveChair();
						} 
						else
						{
							RealPlayerParametersV2.instance.GetOntoChair(false, iElement as Chair);
						}
                    break;

                case InteractiveEventType.doorTo:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                        // The key is computed before the future-only check, so it is built even
                        // when travel is refused.
                        string damLocName = FilterDamagedRoom(iElement);

                        // The break inside this block leaves the switch, so nothing plays and no
                        // teleport is requested. The method still returns true.
                        if (iElement.futureOnly)
                        {
                            PopupManager.DisplayFutureOnlyPopup();
                            break;
                        }

                        TeleportSound sound = TeleportSound.none;

                        // Any door that has an itemRef plays its open sound. Only a door whose
                        // item name is exactly "doorMetal" also gets the metal-door teleport
                        // sound; every other door uses none.
                        if (iElement.IsDoor() && iElement.itemRef != null)
                            iElement.PlayItemOpenSound(ie);

                        if (iElement.IsDoor() && iElement.itemRef != null && iElement.itemRef.nom == "doorMetal")
                            sound = TeleportSound.metalDoor;

                        // The teleport uses a dark fade, the damage-filtered key and no cable.
                        TeleportManager.RequestTeleport(iElement.toLoc, sound, FadeType.Dark, damLocName, CableType.none);
                    break;

                case InteractiveEventType.jumpToScript:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                    // Needs a JumpToScript component on the element's own game object.
                    iElement.gameObject.GetComponent<JumpToScript>().OnClick();
                    break;


                case InteractiveEventType.scannerCommandBox:
                    // The scanner command box shows only the veh32 thought.
                    BubbleThoughtManager.Call(BubbleT.veh32);
                    break;

                /////////////////////////
                ///        LADDER       ///  
                /////////////////////////
                case InteractiveEventType.climbLadderScript:
                        // The ladder and hatch cases do not turn the player. They pass the
                        // destination and the filtered key to their component, which handles the
                        // rest.
                        iElement.gameObject.GetComponent<LadderScript>().OnClick(iElement.toLoc, FilterDamagedRoom(iElement));
                        break;

                /////////////////////////
                ///       HATCH         ///  
                /////////////////////////
                case InteractiveEventType.openHatchScript:
                        iElement.gameObject.GetComponent<HatchScript>().OnClick(iElement.toLoc, FilterDamagedRoom(iElement));
                        break;

                case InteractiveEventType.openLocker:
                        // Clicks during an Opening or Closing animation are ignored. Otherwise
                        // Open leads to Close, and any other settled state leads to Open.
                        if (iElement.openCloseStatus != OpenCloseStatus.Closing && iElement.openCloseStatus != OpenCloseStatus.Opening)
                        {
                            if (iElement.openCloseStatus == OpenCloseStatus.Open)
                                iElement.Close();
                            else
                                iElement.Open();
                        }
                    break;

                case InteractiveEventType.isDoorLocked:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                        // Shows the locked-door thought after the turn.
                        BubbleThoughtManager.Call(BubbleT.isDoorLocked);

                    break;

                /////////////////////////
                ///   DOOR INTERACT   ///  
                /////////////////////////
                case InteractiveEventType.doorNotDisturbHim:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                        // The do-not-disturb variants differ only in their thought: bedBoy,
                        // bedGirl or bedGirls.
                        BubbleThoughtManager.Call(BubbleT.bedBoy);

                    break;

                case InteractiveEventType.doorNotDisturbHer:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                        BubbleThoughtManager.Call(BubbleT.bedGirl);

                    break;

                case InteractiveEventType.doorNotDisturbThem:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);
                        BubbleThoughtManager.Call(BubbleT.bedGirls);
                        break;

                case InteractiveEventType.doorKnock:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                        // A future-only door shows the popup and leaves the switch before any
                        // knock.
                        if (iElement.futureOnly)
                        {
                            PopupManager.DisplayFutureOnlyPopup();
                            break;
                        }
                        // The knock goes to the boys' or girls' dorm manager according to the
                        // cached location. In any other location nothing happens after the turn.
                        if (RealPlayerParametersV2.instance.GetLocationCached() == LocationProperty.dormBoys)
                            DormLocManager.instanceBoys.OnKnockingDoor(iElement);

                        if (RealPlayerParametersV2.instance.GetLocationCached() == LocationProperty.dormGirls)
                            DormLocManager.instanceGirls.OnKnockingDoor(iElement);
                        break;

			    /// <summary>
                ///     LIFTS
                /// </summary>
			    case InteractiveEventType.evIntDigicode:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                        // A locked elevator offers only unlock; every other action is offered only
                        // when it is unlocked.
                        if (Elevator3D.Instance.locked)
                        {
                            l_interactionOverlayList.Add(InteractionOverlayActions.doElevator_unlock);
					}
					else 
					{ 
                            // An unlocked elevator always offers lock, then open when closed and
                            // close when opened.
                            l_interactionOverlayList.Add(InteractionOverlayActions.doElevator_lock);
						
						if (Elevator3D.Instance.IsClosed())
						{
                                l_interactionOverlayList.Add(InteractionOverlayActions.doElevator_open);
						}
						
						if (Elevator3D.Instance.IsOpened())
						{
                                l_interactionOverlayList.Add(InteractionOverlayActions.doElevator_close);
						}

						// Level buttons appear only while the elevator is not moving, one for each
						// of levels 0 to 3 except the current one. For example, unlocked, closed
						// and idle at level 1 gives [lock, open, level_0, level_2, level_3].
						if (!Elevator3D.Instance.isMoving)
						{

							if (!Elevator3D.Instance.IsAt(0))
							{
                                    l_interactionOverlayList.Add(InteractionOverlayActions.doElevator_level_0);
							}
							
							if (!Elevator3D.Instance.IsAt(1))
							{
                                    l_interactionOverlayList.Add(InteractionOverlayActions.doElevator_level_1);
							}
							
							if (!Elevator3D.Instance.IsAt(2))
							{
                                    l_interactionOverlayList.Add(InteractionOverlayActions.doElevator_level_2);
							}
							
							if (!Elevator3D.Instance.IsAt(3))
							{
                                    l_interactionOverlayList.Add(InteractionOverlayActions.doElevator_level_3);
							}
						}
                    }
                    // Shown with the element's child NumpadDisplay and the elevator word as title.
                    RealWorldCanvas.instance.DisplayInteractionOverlay(l_interactionOverlayList.ToArray(),iElement.GetComponentInChildren<NumpadDisplay>(), MSG.GetWord("elevator"));
                    break;
				
				/// <summary>
                ///     CHATEAU D'EAU
                /// </summary>
			    case InteractiveEventType.evFuseHolderUp:
                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                        // A damaged fuse holder tries to repair itself. An intact one shows the
                        // mainframeCable1 thought.
                        if (iElement.instanceIsDamaged)
                            iElement.TryRepair();
                        else
                            BubbleThoughtManager.Call(BubbleT.mainframeCable1);
                        break;
				
			    case InteractiveEventType.supercPushLever: //ManettePush
                    // Passes the element's own event type rather than ie to the supercomputer
                    // manager, without turning the player.
                    SupercalculateurLocManager.instance.OnInteraction(iElement.interactiveEventType);
                    break;
					
				case InteractiveEventType.supercPutBattery: //BatteryInsert
						if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

						// The battery slot receives the whole element after the turn.
						SupercalculateurLocManager.instance.scBattery.OnInteraction(iElement);
				break;
				
				case InteractiveEventType.evScAntiradSuitCheck: //AntiradSuitHolder
						if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);
							
						// An open holder always closes. A closed one opens only while a
						// nuclearSuit instance is owned; otherwise the needHacking93 thought
						// appears.
						if (iElement.openCloseStatus == OpenCloseStatus.Open)
						{
							iElement.Close();
						}
						else
						{
							if (InventoryManager.IsItemInstancePossessed("nuclearSuit"))
							{
                                iElement.Open();
							} 
							else
							{
								BubbleThoughtManager.Call(BubbleT.needHacking93);
							}
						}

				break;
				
				//Holoscan Front
				case InteractiveEventType.evToggleHoloscan:
						if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);
							
						// This toggle has no check for Opening or Closing: any status other than
						// Open calls Open.
						if (iElement.openCloseStatus == OpenCloseStatus.Open)
						{
							iElement.Close();
						}
						else
						{
							iElement.Open();
						}

				break;
				
				case InteractiveEventType.evScBatteryTake: //BatteryTaken
						// Taking the battery here only turns the player; no other action runs.
						if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);
				break;
				
				case InteractiveEventType.lookAtNuclearDisplay:
						// Energy thresholds are checked from the top: 60 or more gives veh16, 40
						// to under 60 gives the 40p thought, 20 to under 40 the 20p thought, and
						// below 20 the 0p thought. For example, 45 gives veh16_40p.
						if (ScBattery.GetEnergyValue() >= 60f)
						{
							BubbleThoughtManager.Call(BubbleT.veh16);
						} 
						else if (ScBattery.GetEnergyValue() >= 40f)
						{
							BubbleThoughtManager.Call(BubbleT.veh16_40p);
						} 
						else if (ScBattery.GetEnergyValue() >= 20f)
						{
							BubbleThoughtManager.Call(BubbleT.veh16_20p);
						}
						else 
						{
							BubbleThoughtManager.Call(BubbleT.veh16_0p);
						}
				break;
				
			    case InteractiveEventType.evDerivatorDisplay:
			    case InteractiveEventType.evDerivatorTakeHeadset:
			    case InteractiveEventType.evDerivatorPutHeadset:
					
					// All three derivator events go to one handler, which receives the element and
					// so can see which one was clicked.
					SupercalculateurLocManager.instance.scDerivateur.OnInteraction(iElement);
					
				break;
				
				/// <summary>
                ///     DEVICES
                /// </summary>
			    case InteractiveEventType.evOpenInventory_Circuit:
                        // The inventory cases use the overload that takes one action and the
                        // element, with no numpad or title.
                        RealWorldCanvas.instance.DisplayInteractionOverlay(InteractionOverlayActions.doSelect_circuit, iElement);
                    break;
				
				case InteractiveEventType.evOpenInventory_Cd:
                        // Opens the overlay with the CD insert action.
                        RealWorldCanvas.instance.DisplayInteractionOverlay(InteractionOverlayActions.doInsert_cd, iElement);
                    break;
				
			   case InteractiveEventType.evOpenInventory_Book:
                        // Opens the overlay with the book selection action.
                        RealWorldCanvas.instance.DisplayInteractionOverlay(InteractionOverlayActions.doSelect_book, iElement);
                    break;
				
				case InteractiveEventType.evOpenInventory_Usb:
                        // Opens the overlay with the USB key selection action.
                        RealWorldCanvas.instance.DisplayInteractionOverlay(InteractionOverlayActions.doSelect_usbKey, iElement);
                    break;
					
				case InteractiveEventType.evOpenInventory_Fd:
                        // Opens the overlay with the floppy disk insert action.
                        RealWorldCanvas.instance.DisplayInteractionOverlay(InteractionOverlayActions.doInsert_fd, iElement);
                    break;
				
				/// <summary>
                ///     REAL GUIDE SEQUENCE
                /// </summary>
			    case InteractiveEventType.realGuide:

                        if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                            RealPlayerParametersV2.instance.DOTurnTo(iElement.faceTarget == null ? iElement.transform : iElement.faceTarget.transform);

                        CharacterBase character;
                    // The character comes from the item's name. When the name does not parse,
                    // TryParse leaves it at the enum's default value.
                    Enum.TryParse(iElement.itemRef.nom, out character);
                    // The element's hover pointer style picks the action. Talk starts a real-world
                    // conversation and WakeUp wakes the warrior; any other style does nothing.
                    switch (iElement.overrideDefaultPointerOnHover)
					{
						case PointerStyle.Talk:
							RealUnit.GetByCharacter(character).OnTpsClick_Talk();
						break;
						
						case PointerStyle.WakeUp:
							LyokoGuerrier.GetByCharacter(character).WakeUp();
						break;
					}
				break;
				
				case InteractiveEventType.openCloseHoloSocle:
						// The lever animation trigger fires before the holosocle's open flag is
						// read and toggled.
						iElement.overrideAnimator.SetTrigger("ManettePush");
						if (LabLocManager.instance.holoManager.holosocleOpened)
						{
							LabLocManager.instance.holoManager.CloseHolosocle();
						}
						else
						{
							LabLocManager.instance.holoManager.OpenHolosocle();
						}
				break;
				
				case InteractiveEventType.holopanel_lockCrdX:
					break;
					
				case InteractiveEventType.holopanel_lockCrdY:
					break;
					
				case InteractiveEventType.holopanel_lockCrdZ:
					break;
					
				case InteractiveEventType.holopanel_sendData:
					break;

				case InteractiveEventType.evOpenInventory_Chip:
					break;

				case InteractiveEventType.laptopCloseOpen:
					break;
				
            }

			// Reached by every path except the electrified guard, including the early future-only
			// breaks and event types that match no case.
			return true;
        }
    }
}
