/*
 * Drives a panel of action buttons for a map element the group leader is near. Show chooses the
 * element. SetBtnActions asks ListInteractions which interaction types that element offers and
 * binds them to the button array. OnBtnClicked carries out the chosen interaction, spending
 * translation points through the leader. With no pop card open, the list holds only a generic
 * interact entry or movement entries; with one open, it holds the element-specific actions plus a
 * leave button. Update hides the panel when the leader is gone or its movement controller unlocks,
 * and RAZ clears the linked element and both mode flags together.
 */
using System.Collections.Generic;
using System.Linq;
using IFSCL.AbstractWorld;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.Events;
using IFSCL.UI;
using System;  

namespace IFSCL.Programs
{
    public class CallToActionManager : MonoBehaviour
    {
        /// <summary>
        /// Element whose actions the buttons currently target. RAZ sets it to null, and Show
        /// compares against it to skip rebuilding the same element.
        /// </summary>
        public ReplikaFactoryElement linkedElement;
        public PopCardManager popCardManager;
        public MiniPopCard miniPopCard;

        public GameObject btnLeave;
        /// <summary>
        /// The button count caps how many interactions can appear: entries past the array length
        /// are dropped, and leftover buttons are set to none.
        /// </summary>
        public CallToActionBtn[] btnArray;

        public CanvasGroup canvasGroup;

        /// <summary>
        /// Set by SetBtnActions when the list holds interactAny or interactDoor, which only happens
        /// when no pop card is open.
        /// </summary>
        private bool showInteractAny;
        /// <summary>
        /// Set by SetBtnActions when the list holds any stairs, elevator or vent movement entry.
        /// </summary>
        private bool showInteractMove;

        /// <summary>
        /// Builds the interaction list for one element. fromPopCard selects between the generic
        /// entry (false) and the element's specific actions (true). Stairs, elevators and vents
        /// give the same entries in both modes, based on which destinations their stair link has.
        /// Element types not handled here, such as Default, yield an empty array.
        /// </summary>
        RkInteractionType[] ListInteractions(ReplikaFactoryElement _e, bool fromPopCard)
        {

            List<RkInteractionType> l = new List<RkInteractionType>();

            switch (_e.elementType)
            {
                // Assumes the element carries a ReplikaFactoryStairLink; an up entry comes before
                // a down entry when both exist.
                case ElementTypes.RK_Stairs:

                    if (_e.GetComponent<ReplikaFactoryStairLink>().stairsDestinationUp != null)
                        l.Add(RkInteractionType.takeStairsUp);

                    if (_e.GetComponent<ReplikaFactoryStairLink>().stairsDestinationDown != null)
                        l.Add(RkInteractionType.takeStairsDown);

                    break;

                case ElementTypes.RK_Elevator:

                    if (_e.GetComponent<ReplikaFactoryStairLink>().stairsDestinationUp != null)
                        l.Add(RkInteractionType.takeElevatorUp);

                    if (_e.GetComponent<ReplikaFactoryStairLink>().stairsDestinationDown != null)
                        l.Add(RkInteractionType.takeElevatorDown);
                    break;

                // Both directions map to takeVents, so a vent with an up and a down destination
                // yields two identical vent buttons.
                case ElementTypes.EntonoirConstrictor:

                    if (_e.GetComponent<ReplikaFactoryStairLink>().stairsDestinationUp != null)
                        l.Add(RkInteractionType.takeVents);

                    if (_e.GetComponent<ReplikaFactoryStairLink>().stairsDestinationDown != null)
                        l.Add(RkInteractionType.takeVents);

                    break;

                // Destroy is offered only while the destructible link is not yet destroyed. With a
                // pop card open on an already destroyed element, the list stays empty for this
                // element.
                case ElementTypes.RK_Server:
                case ElementTypes.Pupitre:
                case ElementTypes.PupitreVide:
                case ElementTypes.Arduino:
                case ElementTypes.PupitreHacked:

                    if (fromPopCard)
                    {
                        if (_e.GetComponent<ReplikaFactoryDestructibleLink>().destroyed == false)
                        {
                            Debug.Log("addDestroyOption");
                            l.Add(RkInteractionType.destroy);
                        }
                    }
                    else
                    {
                        l.Add(RkInteractionType.interactAny);
                    }


                    break;

                case ElementTypes.MemoryBank:

                    if (fromPopCard)
                    {
                        l.Add(RkInteractionType.pickEnergyCell);
                    }
                    else
                    {
                        l.Add(RkInteractionType.interactAny);
                    }

                    break;

                // A door offers three specific actions in pop-card mode. Otherwise it offers
                // interactDoor, which also counts toward showInteractAny.
                case ElementTypes.DOOR:
                    if (fromPopCard)
                    {
                        l.Add(RkInteractionType.door_aelitaHack);
                        l.Add(RkInteractionType.door_shatter);
                        l.Add(RkInteractionType.door_cryptoConnect);
                    }
                    else
                    {
                        l.Add(RkInteractionType.interactDoor);
                    }

                    break;

                case ElementTypes.SuperCalculateur:

                    if (fromPopCard)
                    {
                        l.Add(RkInteractionType.hackTranslationTime);
                    }
                    else
                    {
                        l.Add(RkInteractionType.interactAny);
                    }

                    break;

                case ElementTypes.XanaBrain:

                    if (fromPopCard)
                    {
                        l.Add(RkInteractionType.locateLifeForms);
                    }
                    else
                    {
                        l.Add(RkInteractionType.interactAny);
                    }


                    break;

                case ElementTypes.RK_Terminal:
                    if (fromPopCard)
                    {
                        l.Add(RkInteractionType.terminal_unlockLinkedDoors);
                    }
                    else
                    {
                        l.Add(RkInteractionType.interactAny);
                    }

                    break;
            }

            return l.ToArray();
        }

        /// <summary>
        /// True while the panel shows only the generic interact entry or movement entries.
        /// TryRecall uses it to avoid replacing that view.
        /// </summary>
        public bool IsDisplayingInteractOrMoveOnly()
        {
            return showInteractAny || showInteractMove;
        }

        /// <summary>
        /// Reopens the panel on a nearby element when it is not already in interact or move mode.
        /// It filters out nulls and characters from the leader's proximity list and takes the last
        /// remaining entry. Example: [Character, Door, Server] becomes [Door, Server], and Server
        /// is shown.
        /// </summary>
        public void TryRecall()
        {
            if (!IsDisplayingInteractOrMoveOnly())
            {
                ReplikaFactoryElement[] _e = ReplikaGuide.groupLeader.listeEntitiesProx.ToArray();


                _e = _e.Where(x => x != null && x.elementType != ElementTypes.Character).ToArray();

                if (_e.Length != 0)
                {
                    ReplikaFactoryElement _final = _e[_e.Length - 1];

                    Show(_final);

                }


            }
        }

        /// <summary>
        /// The element is kept locally, and linkedElement is cleared before Show. Otherwise Show's
        /// same-element guard would return early while the panel is active. Show then rebuilds with
        /// fromPopCard taken from popCardManager.current after HideCurrent.
        /// </summary>
        public void OnLeaveBtnClicked()
        {
            ReplikaFactoryElement e = linkedElement;
            popCardManager.HideCurrent();

            linkedElement = null;

            Show(e);
        }

        /// <summary>
        /// Closes the pop card, the mini pop card and this panel. It serves as the completion
        /// callback for unlocking linked doors.
        /// </summary>
        private void HideAll()
        {
            popCardManager.HideCurrent();
            miniPopCard.Hide(false);
            Hide();
        }

        /// <summary>
        /// Only hides when asked about the element currently linked, so a request for another
        /// element leaves the panel alone.
        /// </summary>
        public void Hide(ReplikaFactoryElement _e)
        {
            if (linkedElement != _e)
            {
                return;
            }

            if (gameObject.activeSelf) this.RAZ();
        }


        /// <summary>
        /// Runs each frame while the panel is active or still linked to an element.
        /// </summary>
        public void Update()
        {
            if (gameObject.activeSelf || linkedElement != null)
            {
                // In a room whose main element is stairs or an elevator, the method returns before
                // the movement check, so the panel stays up even while the leader moves.
                if (ReplikaGuide.groupLeader != null && ReplikaGuide.groupLeader.currentRoom != null && ReplikaGuide.groupLeader.currentRoom.mainElement != null)
                {
                    if (ReplikaGuide.groupLeader.currentRoom.mainElement.elementType == ElementTypes.RK_Stairs || ReplikaGuide.groupLeader.currentRoom.mainElement.elementType == ElementTypes.RK_Elevator)
                    {
                        return;
                    }
                }

                if (ReplikaGuide.groupLeader == null)
                {
                    Debug.Log("callToAction: leader is NULL, we hide");
                    Hide();
                    popCardManager.HideCurrent();
                }
                else
                {
                    // An unlocked movement controller is treated as the leader moving again, which
                    // closes both the panel and the pop card.
                    if (!ReplikaGuide.groupLeader.rvoController.locked)
                    {
                        Debug.Log("callToAction: leader starts moving again, we hide");
                        Hide();
                        popCardManager.HideCurrent();
                    }
                }
            }
        }

        /// <summary>
        /// During battle, or with no leader, the buttons stay visible but cannot be clicked.
        /// Leaving battle re-enables them and tries to recall a nearby element.
        /// </summary>
        public void OnLeaderStateChanged()
        {
            if (ReplikaGuide.groupLeader == null)
            {
                Debug.Log("OnLeaderStateChanged  - Leader is Null");
            }
            else
            {
                Debug.Log("OnLeaderStateChanged  - ReplikaGuide.groupLeader.lg.battleProfile.inBattle = " + ReplikaGuide.groupLeader.lg.battleProfile.inBattle);
            }

            if (ReplikaGuide.groupLeader == null || ReplikaGuide.groupLeader.lg.battleProfile.inBattle)
            {
                canvasGroup.interactable = false;
            }
            else
            {
                canvasGroup.interactable = true;
                TryRecall();
            }
        }

        /// <summary>
        /// Entry point that links an element and builds its buttons.
        /// </summary>
        public void Show(ReplikaFactoryElement _e)
        {
            // Avoids rebuilding the buttons when the same element is already displayed.
            if (linkedElement == _e && gameObject.activeSelf)
            {
                return;
            }

            // While doors are being unlocked on the map, every Show request is ignored without
            // changing state.
            if (FReplikaFactoryMapPrefab.isUnlockingDoors)
            {
                return;
            }

            if (_e == null || ReplikaGuide.groupLeader == null || ReplikaGuide.groupLeader.lg.battleProfile.inBattle)
            {
                Hide();
                return;
            }


            // These element types return without touching the current panel, so whatever was shown
            // before stays as it is.
            if (_e.elementType == ElementTypes.Default || _e.elementType == ElementTypes.nothing)
            {
                return;
            }

            // linkedElement is set before the door checks. The missing-room return below therefore
            // leaves it set while the panel is not activated.
            linkedElement = _e;

            // For a locked door whose room's main element is an elevator, and while the leader is
            // in a locked room, the elevator's interactions are appended after the door's.
            if (_e.elementType == ElementTypes.DOOR)
            {
                if (_e.GetComponent<ReplikaFactoryDoor>().IsLocked())
                {

                    if (_e.GetComponentInParent<ReplikaFactoryRoom>() == null)
                    {
                        MSG.AffCriticalInfo("callToActionManager couldn't find Room of " + _e.nom);
                        return;
                    }

                    if (_e.GetComponentInParent<ReplikaFactoryRoom>().mainElement != null && _e.GetComponentInParent<ReplikaFactoryRoom>().mainElement.elementType == ElementTypes.RK_Elevator)
                    {
                        if (ReplikaGuide.groupLeader.IsInLockedRoom())
                        {
                            SetBtnActions(_e, popCardManager.current != null, _e.GetComponentInParent<ReplikaFactoryRoom>().mainElement);
                            gameObject.SetActive(true);
                            Debug.Log("Show Call To Action for " + _e.elementType.ToString() + " AND " + _e.GetComponentInParent<ReplikaFactoryRoom>().mainElement.elementType.ToString());
                            return;
                        }
                    }
                }
            }

            // fromPopCard is true exactly when the pop card manager has a current card open.
            SetBtnActions(_e, popCardManager.current != null);

            Debug.Log("Show Call To Action for " + _e.elementType.ToString());
            gameObject.SetActive(true);
        }

        // SETUP FUNCTIONS

        public void SetBtnActions(ReplikaFactoryElement _e, bool fromPopCard, ReplikaFactoryElement _eAdditional = null)
        {

            // The leave button exists only in pop-card mode.
            btnLeave.SetActive(fromPopCard);

            List<RkInteractionType> l = new List<RkInteractionType>();
            l.AddMany(ListInteractions(_e, fromPopCard));

            // firstCount marks where the main element's entries end. Buttons below it target _e,
            // and the rest target _eAdditional. Example: a locked door in pop-card mode gives 3
            // entries, and an elevator with only an up destination adds 1. Buttons 0–2 then act on
            // the door and button 3 on the elevator.
            int firstCount = l.Count;

            if (_eAdditional != null)
            {
                l.AddMany(ListInteractions(_eAdditional, fromPopCard));
            }

            int index = 0;
            bool isOneButtonActive = false;
            foreach (CallToActionBtn _btn in btnArray)
            {
                if (index < l.Count)
                {
                    Debug.Log("Interactions[index]: " + l[index].ToString());

                    // Declared inside the loop, so each button's delegate captures its own
                    // reference rather than the last one.
                    RkInteractionREF rkInteractionREF = RkInteractionREF.GetByEnum(l[index]);

                    int id = index;
                    if (index < firstCount)
                    {
                        _btn.SetFromElement(l[id], delegate { OnBtnClicked(rkInteractionREF, _e); });
                    }
                    else
                    {
                        _btn.SetFromElement(l[id], delegate { OnBtnClicked(rkInteractionREF, _eAdditional); });
                    }

                    isOneButtonActive = true;
                }
                else
                {
                    // Buttons with no interaction are given the none type.
                    _btn.SetFromElement(RkInteractionType.none, delegate { OnBtnClicked(null, null); });
                }

                index++;
            }

            showInteractAny = l.Contains(RkInteractionType.interactAny) || l.Contains(RkInteractionType.interactDoor);
            showInteractMove = l.Contains(RkInteractionType.takeStairsUp) || l.Contains(RkInteractionType.takeStairsDown) || l.Contains(RkInteractionType.takeElevatorDown)
                                || l.Contains(RkInteractionType.takeElevatorUp) || l.Contains(RkInteractionType.takeVents);

            // With no leave button and no active interaction, there is nothing to show, so the
            // panel is hidden.
            if (!btnLeave.activeSelf && !isOneButtonActive)
            {
                Hide();
            }

        }

        /// <summary>
        /// Executes a clicked interaction for the element bound to that button. Costs are read from
        /// rkRef.GetRequiredTEP and deducted through OperateTEP with a negative amount.
        /// </summary>
        public void OnBtnClicked(RkInteractionREF rkRef, ReplikaFactoryElement _e)
        {
            Debug.Log("OnCallToActionClicked " + rkRef.obj);

            ReplikaGuide l = ReplikaGuide.groupLeader;

            // If the leader has fewer translation points than required, only a debug message is
            // shown and nothing else happens.
            if (l.tep < rkRef.GetRequiredTEP())
            {
                MSG.AffDebugInfo("TODO45X feedback: no enough Translation points, requested = " + rkRef.GetRequiredTEP() + " for " + rkRef.GetTextForButton());
                return;
            }

            switch (rkRef.obj)
            {
                // Closes the pop card and rebuilds the buttons in non-pop-card mode for the same
                // element.
                case RkInteractionType.none:

                    popCardManager.HideCurrent();
                    SetBtnActions(_e, false);

                    break;


                // Opens the pop card for the element. Later Show calls then see
                // popCardManager.current and build the specific actions.
                case RkInteractionType.interactAny:
                case RkInteractionType.interactDoor:

                    popCardManager.Call(_e, true);
                    break;

                // Resolves the pop card, pays the cost, and reports the shattered door to the
                // danger level algorithm.
                case RkInteractionType.door_shatter:

                    popCardManager.LaunchResolve(false);

                    l.OperateTEP(-rkRef.GetRequiredTEP());

                    DangerLevelAlgorithm_TMap.instance.OnShatterDoor();
                    break;

                case RkInteractionType.door_aelitaHack:

                    popCardManager.LaunchResolve(false);
                    l.OperateTEP(-rkRef.GetRequiredTEP());

                    break;

                case RkInteractionType.door_cryptoConnect:

                    // Runs the crypto program directly; this branch deducts no translation points.
                    ProgramsF.GetA_SC<PrgCryptoSmasher>().Execution(true, false);

                    break;

                // Each server action checks its own flag on the server link and shows "already
                // performed" when the flag is set.
                case RkInteractionType.server_downloadFloorPlans:
                    if (_e.GetComponent<ReplikaFactoryServerLink>().hasDownloadedFloorPlans)
                    {
                        MSG.AffDebugInfo("TODO 48X add feedback on the window 'already done'");
                        ProgramsF.GetA_SC<PrgReplikaFactoryMap>().Aff("actionAlreadyPerformed", MSGcolor.grey);
                    }
                    else
                    {
                        MSG.AffDebugInfo("TODO 48X : DownloadFloorPlan - anim to DO");
                        PopupManager.DisplayFutureOnlyPopup(null, null);
                    }
                    break;

                case RkInteractionType.server_stopProductionLine:

                    if (_e.GetComponent<ReplikaFactoryServerLink>().hasStoppedProductionLine)
                    {
                        MSG.AffDebugInfo("TODO 48X add feedback on the window 'already done'");
                        ProgramsF.GetA_SC<PrgReplikaFactoryMap>().Aff("actionAlreadyPerformed", MSGcolor.grey);
                    }
                    else
                    {
                        MSG.AffDebugInfo("TODO 48X");
                        PopupManager.DisplayFutureOnlyPopup(null, null);
                    }

                    break;
                case RkInteractionType.destroy:

                    if (_e == null){ Debug.LogError("_e is NULL"); break; }

                    // TryDestroyAction returns whether the destruction succeeded and receives a
                    // callback that plays the pop card's shielded animation.
                    bool isSuccess = _e.GetComponent<ReplikaFactoryDestructibleLink>().TryDestroyAction(() =>
                    {
                        popCardManager.CallShieldedAnim();
                    });

                    // On success: notify the danger level, pay the cost, refresh the destination
                    // array at its last displayed level, and close both panels.
                    if (isSuccess)
                    {
                        DangerLevelAlgorithm_TMap.instance.OnDestroyRk();
                        l.OperateTEP(-rkRef.GetRequiredTEP());

                        ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.destinationArray.UpdateArrayContent(ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.destinationArray.lastLevelDisplayed);
                        popCardManager.HideCurrent();
                        Hide();
                    }

                    break;

                case RkInteractionType.hackTranslationTime:

                    // This flag is static on ReplikaFactoryElement, so the hack can be done once
                    // across all elements. It is set before the cost is paid.
                    if (ReplikaFactoryElement.hasHackedTranslationTime)
                    {
                        ProgramsF.GetA_SC<PrgReplikaFactoryMap>().Aff("actionAlreadyPerformed", MSGcolor.grey);
                        break;
                    }

                    ReplikaFactoryElement.hasHackedTranslationTime = true;

                    l.OperateTEP(-rkRef.GetRequiredTEP());

                    MSG.AffDebugInfo("TODO 48X : Effect");

                    break;

                case RkInteractionType.locateLifeForms:

                    // The check uses a static flag shared by all elements, like the translation
                    // time hack.
                    if (ReplikaFactoryElement.hasLocatedEnemySignatures)
                    {
                        ProgramsF.GetA_SC<PrgReplikaFactoryMap>().Aff("actionAlreadyPerformed", MSGcolor.grey);
                        break;
                    }

                    l.OperateTEP(-rkRef.GetRequiredTEP());
                    ReplikaFactoryElement.LocateEnemySignatures();

                    break;

                case RkInteractionType.pickEnergyCell:
                    // Unlike the other actions, this one adds 4 translation points. It then
                    // deactivates the memory bank object and closes both panels.
                    l.OperateTEP(4);
                    _e?.gameObject.SetActive(false);
					Hide();
                    popCardManager.HideCurrent();
                    break;

                case RkInteractionType.terminal_freeXanawarrior:
                    // The per-terminal flag is set before the placeholder popup, so a second click
                    // reports "already performed".
                    if (_e.GetComponent<ReplikaFactoryTerminalLink>().hasFreedXanaWarrior)
                    {
                        ProgramsF.GetA_SC<PrgReplikaFactoryMap>().Aff("actionAlreadyPerformed", MSGcolor.grey);
                        break;
                    }

                    _e.GetComponent<ReplikaFactoryTerminalLink>().hasFreedXanaWarrior = true;
                    MSG.AffDebugInfo("TODO 46X");
                    PopupManager.DisplayFutureOnlyPopup(null, null);
                    break;

                case RkInteractionType.terminal_launchReboot:
					
					// Reboot uses a static flag, so it can be launched once regardless of which
					// terminal is used.
					if(ReplikaFactoryElement.hasLaunchedReboot)
					{
						ProgramsF.GetA_SC<PrgReplikaFactoryMap>().Aff("actionAlreadyPerformed", MSGcolor.grey);		
					}
					else
					{
                        MSG.AffDebugInfo("TODO 46X");
                        ReplikaFactoryElement.hasLaunchedReboot = true;						
                        PopupManager.DisplayFutureOnlyPopup(null, null);	
					}
                  break;

                case RkInteractionType.terminal_unlockLinkedDoors:

                    if (_e.GetComponent<ReplikaFactoryTerminalLink>().hasUnlockedAllFloorDoors)
                    {
                        ProgramsF.GetA_SC<PrgReplikaFactoryMap>().Aff("actionAlreadyPerformed", MSGcolor.grey);
                        break;
                    }

                    // Pays the cost, then asks the map graph to unlock the doors tied to this
                    // terminal, with HideAll as the completion callback.
                    l.OperateTEP(-rkRef.GetRequiredTEP());

                    ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.UnlockDoors(
                        delegate
                        {
                            HideAll();
                        }, _e.GetComponent<ReplikaFactoryTerminalLink>());
                    break;

                case RkInteractionType.takeVents:
                    MSG.AffDebugInfo("TODO 46X");
                    PopupManager.DisplayFutureOnlyPopup(null, null);
                    break;


                case RkInteractionType.takeStairsDown:
                case RkInteractionType.takeElevatorDown:
                    {
                        // A destroyed elevator blocks descending; stairs are not checked for
                        // destruction.
                        if (rkRef.obj == RkInteractionType.takeElevatorDown && _e.GetComponent<ReplikaFactoryDestructibleLink>().destroyed) { break; }

                        l = ReplikaGuide.groupLeader;
                        // The leader moves first. Every other guide in the JEREMIE camp is then
                        // sent to the same down destination.
                        l.TakeStairsOrElevator(_e.GetComponent<ReplikaFactoryStairLink>().stairsDestinationDown);

                        foreach (ReplikaGuide ia in ReplikaGuide.liste)
                        {
                            if (ia != l && ia.camp == Camp.JEREMIE)
                            {
                                ia.TakeStairsOrElevator(_e.GetComponent<ReplikaFactoryStairLink>().stairsDestinationDown);
                            }
                        }
                    }
                    break;

                case RkInteractionType.takeStairsUp:
                case RkInteractionType.takeElevatorUp:
                    {
                        // Same as the down case, using the up destination and the elevator's
                        // destroyed state.
                        if (rkRef.obj == RkInteractionType.takeElevatorUp && _e.GetComponent<ReplikaFactoryDestructibleLink>().destroyed) { break; }

                        l = ReplikaGuide.groupLeader;
                        l.TakeStairsOrElevator(_e.GetComponent<ReplikaFactoryStairLink>().stairsDestinationUp);

                        foreach (ReplikaGuide ia in ReplikaGuide.liste)
                        {
                            if (ia != l && ia.camp == Camp.JEREMIE)
                            {
                                ia.TakeStairsOrElevator(_e.GetComponent<ReplikaFactoryStairLink>().stairsDestinationUp);
                            }
                        }
                    }

                    break;
            }

        }

        /// <summary>
        /// Re-shows the linked element. Because of Show's same-element guard, this only has an
        /// effect when the panel is inactive while still linked.
        /// </summary>
        public void OnDetranslation(CharacterBase _cb)
        {
            if (linkedElement != null)
            {
                Show(linkedElement);
            }
        }

        /// <summary>
        /// Deactivates the panel and resets the link and both mode flags, so the next Show rebuilds
        /// from scratch.
        /// </summary>
        public void RAZ()
        {
            gameObject.SetActive(false);

            linkedElement = null;

            showInteractAny = false;
            showInteractMove = false;
        }

        /// <summary>
        /// Resets only when the panel is active, so an inactive panel keeps its linkedElement.
        /// </summary>
        public void Hide()
        {
            if (gameObject.activeSelf) this.RAZ();
        }
    }
}
