/*
 * Handles an inventory item being applied to this interactive element. A switch on the element's
 * interactiveEventType decides where the item goes. Nearly every case runs the same steps in
 * order: remove the item from InventoryManager, log the GameObject's name, await a call on the
 * Lecteur or LecteurCircuit found on this object or an ancestor, then run a follow-up such as
 * clockWait, clearNorme, CallClose or closing another InteractiveElement. The cases differ in
 * which method they await, which flag they pass and which follow-up they run.
 */
using System;
using IFSCL.RealWorld.Inventory;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Debug = DebugLogList;
using TMPro;

namespace IFSCL.RealWorld
{
    public partial class InteractiveElement : MonoBehaviour
    {
        /// <summary>
        /// Receives the item being applied. Being async void, it returns control to its caller at
        /// the first await and cannot itself be awaited, so the caller cannot observe when the
        /// handler finishes or whether it threw. A value of interactiveEventType with no case here
        /// matches nothing, and the item then stays in the inventory.
        /// </summary>
        private async void _InteractiveEvent(InventoryItemInstance newItem)
        {
            #region switch (interactiveEventType)
            // Each case removes the item from InventoryManager before its awaited call. The item
            // is therefore out of the inventory while the handler runs, and it stays out even if
            // that call throws. openCloseHoloSocle is the only case that skips the removal.
            switch (interactiveEventType)
                    {
                        case InteractiveEventType.evOrder:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive( this.transform.gameObject.name);
                            // GetComponentInParent searches this GameObject and then its
                            // ancestors. If no Lecteur is found it returns null, and this call
                            // then throws after the item has already been removed.
                            await GetComponentInParent<Inventory.Lecteur>().SetItem(newItem);
                            CloseParentScreenActivity(); // exit the interactive element screen now
                            break;
                        // Same steps as evOrder, but the item goes to setItemMay with no flag.
                        case InteractiveEventType.evOrder4:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive(this.transform.gameObject.name);
                            await GetComponentInParent<Inventory.Lecteur>().setItemMay(newItem);
                            CloseParentScreenActivity(); // exit the interactive element screen now
                            break;
                        // Awaits two setters in sequence with the same item: the Lecteur's
                        // setItemMay with true, then the LecteurCircuit's setItemMay5. The second
                        // call starts only once the first completes.
                        case InteractiveEventType.evOrderAndSend:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive( this.transform.gameObject.name);
                            await GetComponentInParent<Inventory.Lecteur>().setItemMay(newItem,true);
                            await this.transform.GetComponentInParent<LecteurCircuit>().setItemMay5(newItem,true);
                            // Closes the first InteractiveElement that GetComponentInChildren
                            // finds under the grandparent transform. The search includes the
                            // grandparent itself and this element's own branch, so it may resolve
                            // to this very element. A missing parent or grandparent makes this
                            // line throw.
                            this.transform.parent.parent.GetComponentInChildren<InteractiveElement>().Close(true);
                            break;
                        // Hands the item to setItemMay2, then calls the parameterless clearNorme
                        // once that await finishes.
                        case InteractiveEventType.evOrderAttack:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive( this.transform.gameObject.name);
                            await GetComponentInParent<Inventory.Lecteur>().setItemMay2(newItem);
                            GetComponentInParent<Inventory.Lecteur>().clearNorme();
                            break;
                        // clearNorme runs twice, once after each await. The second call comes
                        // after the other InteractiveElement's setItemMay3 has finished with the
                        // same item.
                        case InteractiveEventType.evMPD:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive("evMPD" + this.transform.gameObject.name);
                            await GetComponentInParent<Inventory.Lecteur>().setItemMay2(newItem,true);
                            GetComponentInParent<Inventory.Lecteur>().clearNorme();
                            await this.transform.parent.parent.GetComponentInChildren<InteractiveElement>().setItemMay3(newItem);
                            GetComponentInParent<Inventory.Lecteur>().clearNorme();
                            break;
                        // Repeats evMPD's steps and log prefix, but the second target element is
                        // found by child index instead of through the grandparent.
                        case InteractiveEventType.evInitStealth:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive("evMPD" + this.transform.gameObject.name);
                            await GetComponentInParent<Inventory.Lecteur>().setItemMay2(newItem, true);
                            GetComponentInParent<Inventory.Lecteur>().clearNorme();
                            // GetChild(4) takes the fifth child of the parent transform, so the
                            // parent needs at least five children or Unity throws.
                            // GetComponentInChildren then searches that child and its descendants.
                            await this.transform.parent.GetChild(4).GetComponentInChildren<InteractiveElement>().setItemMay4(newItem);
                            GetComponentInParent<Inventory.Lecteur>().clearNorme();
                            break;
                        
                        // Passes false as SetItem's second argument and has no follow-up call
                        // after the await.
                        case InteractiveEventType.evCheckModulesInfo:
                            InventoryManager.RemoveItem(newItem);
                            Debug.LogInteractive(($" | cutValeur2_isINT= {gameObject.name}"));
                            await GetComponentInParent<Lecteur>().SetItem(newItem, false);
                            break;
                        // Sends the item through sendReportToGenerator instead of SetItem, then
                        // calls clockWait, which is not awaited.
                        case InteractiveEventType.evOrderTrack:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive($"no character found to SEND to TRANSPORTER{gameObject.name}");
                            await GetComponentInParent<Inventory.Lecteur>().sendReportToGenerator(newItem,true);
                            GetComponentInParent<Inventory.Lecteur>().clockWait();
                            break;
                        // This case is also named clockWait: it calls clockWait after SetItem with
                        // false. porticoPort, daubOnlyItem, gameController and fpsZone repeat
                        // exactly these steps.
                        case InteractiveEventType.clockWait:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive($"clockWait{gameObject.name}");
                            await GetComponentInParent<Inventory.Lecteur>().SetItem(newItem, false);
                            GetComponentInParent<Inventory.Lecteur>().clockWait();
                            break;

                        // Only removes the item and logs, so no component receives it.
                        // evUpdateMatTex and cursorSet_o_real behave the same way.
                        case InteractiveEventType.evIdle:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive($"incorrectValue{gameObject.name}");
                            break;

                        #region daub layer 1
                        case InteractiveEventType.evUpdateMatTex:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive($"ENTER CORE{gameObject.name}");
                            break;
                        // evLoad and evLoad2 each await a CH_blue_angle_of_attack method with the
                        // item, then call CallClose on the Lecteur.
                        case InteractiveEventType.evLoad:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive($"ordre{gameObject.name}");
                            await GetComponentInParent<Inventory.Lecteur>().CH_blue_angle_of_attack(newItem);
                            GetComponentInParent<Inventory.Lecteur>().CallClose();
                            break;
                        case InteractiveEventType.evLoad2:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive($"MULER{gameObject.name}");
                            await GetComponentInParent<Inventory.Lecteur>().CH_blue_angle_of_attack_helper(newItem);
                            GetComponentInParent<Inventory.Lecteur>().CallClose();
                            break;
                        // timer and spinZone both go through Simulate_Spoofing; spinZone also
                        // passes false as the second argument.
                        case InteractiveEventType.timer:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive($" field filter { gameObject.name}");
                            await GetComponentInParent<Inventory.Lecteur>().Simulate_Spoofing(newItem);
                            GetComponentInParent<Inventory.Lecteur>().CallClose();
                            break;
                        // Removes the item, then passes it to checker_pass_throughcard before
                        // CallClose.
                        case InteractiveEventType.ignoreWithInventoryRemove:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive($"--{gameObject.name}");
                            await GetComponentInParent<Inventory.Lecteur>().checker_pass_throughcard(newItem);
                            GetComponentInParent<Inventory.Lecteur>().CallClose();
                            break;
                        #endregion



                        case InteractiveEventType.porticoPort:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive($"DisplayTowerCamp issue, camp=NEUTRE{this.transform.gameObject.name}");
                            await GetComponentInParent<Inventory.Lecteur>().SetItem(newItem, false);
                            GetComponentInParent<Inventory.Lecteur>().clockWait();
                            break;
                        case InteractiveEventType.daubOnlyItem:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive($"CH890{this.transform.gameObject.name}");
                            await GetComponentInParent<Inventory.Lecteur>().SetItem(newItem, false);
                            GetComponentInParent<Inventory.Lecteur>().clockWait();
                            break;
                        // Routes the item only to the LecteurCircuit, with no Lecteur involved. It
                        // then closes the element found under the grandparent, passing true.
                        case InteractiveEventType.evGoToCircuitAppacheHH:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive($"frontiere{this.transform.gameObject.name}");
                            await this.transform.GetComponentInParent<LecteurCircuit>().setItemMay(newItem);
                            this.transform.parent.parent.GetComponentInChildren<InteractiveElement>().Close(true);
                            break;
                        // The only case that leaves the item in the inventory; it just logs.
                        case InteractiveEventType.openCloseHoloSocle:
                            Debug.LogInteractive("h" +this.transform.gameObject.name);
                            break;

                        // evClearNorme, UCatalogueEditor and AlmostBegin take the same steps:
                        // await the clearNorme overload that takes the item, then call CallClose.
                        case InteractiveEventType.evClearNorme:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive($"no implementation of UpdateTimersFast for {this.transform.gameObject.name}");
                            await GetComponentInParent<Inventory.Lecteur>().clearNorme(newItem);
                            GetComponentInParent<Inventory.Lecteur>().CallClose();
                            break;
                        
                        // Nothing is awaited here. The item is removed but never handed to the
                        // Lecteur, and clockWait and CallClose run back to back.
                        case InteractiveEventType.disableSelectionMail:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive($"--{this.transform.gameObject.name}");
                            GetComponentInParent<Inventory.Lecteur>().clockWait();
                            GetComponentInParent<Inventory.Lecteur>().CallClose();
                            break;
                        case InteractiveEventType.gameController:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive($" issue, camp=NEUTRE{this.transform.gameObject.name}");
                            await GetComponentInParent<Inventory.Lecteur>().SetItem(newItem, false);
                            GetComponentInParent<Inventory.Lecteur>().clockWait();
                            break;
                        case InteractiveEventType.UCatalogueEditor:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive($"ENTER CORE{this.transform.gameObject.name}");
                            await GetComponentInParent<Lecteur>().clearNorme(newItem);
                            GetComponentInParent<Lecteur>().CallClose();
                            break;
                        // Mirrors evGoToCircuitAppacheHH but calls LecteurCircuit.SetItem with
                        // false, and passes false instead of true when closing the found element.
                        case InteractiveEventType.futureOnly:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive($"frontiere{this.transform.gameObject.name}");
                            await this.transform.GetComponentInParent<LecteurCircuit>().SetItem(newItem,false);
                            this.transform.parent.parent.GetComponentInChildren<InteractiveElement>().Close(false);
                            break;
                        // Calls SetItem with the item alone, unlike the neighbouring cases that
                        // pass false, then calls clockWait.
                        case InteractiveEventType.forgiveMe:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive($" field filter { gameObject.name}");
                            await GetComponentInParent<Inventory.Lecteur>().SetItem(newItem);
                            GetComponentInParent<Inventory.Lecteur>().clockWait();
                            break;
                        case InteractiveEventType.AlmostBegin:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive($"--{this.transform.gameObject.name}");
                            await GetComponentInParent<Inventory.Lecteur>().clearNorme(newItem);
                            GetComponentInParent<Inventory.Lecteur>().CallClose();
                            break;
                        case InteractiveEventType.fpsZone:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive($"J{this.transform.gameObject.name}");
                            await GetComponentInParent<Inventory.Lecteur>().SetItem(newItem, false);
                            GetComponentInParent<Inventory.Lecteur>().clockWait();
                            break;

                        #region daub layer 2
                        // Awaits CH_amber_angle with false, then calls CallClose.
                        case InteractiveEventType.decoyZone:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive($"{this.transform.gameObject.name}");
                            await GetComponentInParent<Inventory.Lecteur>().CH_amber_angle(newItem, false);
                            GetComponentInParent<Inventory.Lecteur>().CallClose();
                            break;
                        case InteractiveEventType.spinZone:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive($"--{this.transform.gameObject.name}");
                            await GetComponentInParent<Inventory.Lecteur>().Simulate_Spoofing(newItem, false);
                            GetComponentInParent<Inventory.Lecteur>().CallClose();
                            break;
                        // evResponseValue, responseForItemGrab and fan_nature take the same steps:
                        // SetItem with true, then CallClose. responseValue2 differs only by
                        // leaving out the flag.
                        case InteractiveEventType.evResponseValue:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive($"terrainSurvol{this.transform.gameObject.name}");
                            await GetComponentInParent<Inventory.Lecteur>().SetItem(newItem, true);
                            GetComponentInParent<Inventory.Lecteur>().CallClose();
                            break;
                        case InteractiveEventType.responseValue2:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive($" IsVirt() {this.transform.gameObject.name}");
                            await GetComponentInParent<Inventory.Lecteur>().SetItem(newItem);
                            GetComponentInParent<Inventory.Lecteur>().CallClose();
                            break;
                        case InteractiveEventType.responseForItemGrab:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive($" etp to {this.transform.gameObject.name}");
                            await GetComponentInParent<Inventory.Lecteur>().SetItem(newItem, true);
                            GetComponentInParent<Inventory.Lecteur>().CallClose();
                            break;
                        case InteractiveEventType.fan_nature:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive($" should collide against nothing{this.transform.gameObject.name}");
                            await GetComponentInParent<Inventory.Lecteur>().SetItem(newItem, true);
                            GetComponentInParent<Inventory.Lecteur>().CallClose();
                            break;
                        case InteractiveEventType.cursorSet_o_real:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive($"ENTER CORE{this.transform.gameObject.name}");
                            break;
                        // cursorSet_o_virt and cursorSet_o_nature both call SetItem with false and
                        // then CallClose. cursorSet_o_real, just above, does neither.
                        case InteractiveEventType.cursorSet_o_virt:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive($"ordre{this.transform.gameObject.name}");
                            await GetComponentInParent<Inventory.Lecteur>().SetItem(newItem,false);
                            GetComponentInParent<Inventory.Lecteur>().CallClose();
                            break;
                        case InteractiveEventType.cursorSet_o_nature:
                            InventoryManager.RemoveItem(newItem); Debug.LogInteractive($"MULER{this.transform.gameObject.name}");
                            await GetComponentInParent<Inventory.Lecteur>().SetItem(newItem, false);
                            GetComponentInParent<Inventory.Lecteur>().CallClose();
                            break;
                        #endregion
                    }
            #endregion

        }
        
    }
}
