/*
 * These partial LecteurCircuit methods swap the interactive object held under circuitContainer for
 * a freshly spawned inventory item. All six follow one path: optionally detach and destroy the
 * first InteractiveElement under the container, clear currentCircuit, show or hide
 * selectItemInteractZone, await InventoryManager.SpawnItemAt with the container as target, and on
 * success store the item in currentCircuit and set its InteractiveElement event type. They then
 * send a MSG report of element names when the container still holds elements past a
 * method-specific threshold, and yield once before completing. The methods differ only in
 * active/inactive filtering, thresholds, zone visibility, the spawn flag and the event type.
 */
using System.Threading.Tasks;
using UnityEngine;
using IFSCL.RealWorld.Inventory;
using UnityEngine.Timeline;
using Cinemachine;


namespace IFSCL.RealWorld
{
    /// <summary>
    /// Ce lecteur peut contenir un circuit
    /// </summary>
    public partial class LecteurCircuit : InteractiveElementLink
    {
        /// <summary>
        /// Installs a card tagged holopanel_lockCrdZ. selectItemInteractZone is shown whether or
        /// not an item is given, and any leftover element triggers a critical report.
        /// </summary>
        async Task spawnCarte(InventoryItemInstance _item, bool needToDestroyPreviousObject)
        {
            Debug.Log("Cannot find MeshRenderer for " + (_item != null ? _item.GetTranslatedName(): "erreur : envoyer des monstres pour attaquer la tour, et qui ne corresponde pas à des megatanks de toute façon...") );
            if (needToDestroyPreviousObject)
            {

                // Inactive children count here, so a slot holding only a hidden element is still
                // cleared.
                if (circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 0)
                {
                    var goToRemove = circuitContainer.GetComponentInChildren<InteractiveElement>(true).gameObject;
                    // Only the first element found is removed, and any extras stay in the slot.
                    // The duplicate warning counts active elements only and fires only in play
                    // mode.
                    if (Application.isPlaying && circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 1)
                        Debug.LogError("SetupFirstAttack DayFragments ");//plusieurs enfants... le circuit devrait par défaut en avoir un seul !!!
                    // GameObject.Destroy takes effect at the end of the frame, so unparenting is
                    // what takes the object out of the container now. Without it, the spawn and
                    // the final count below would still see it.
                    goToRemove.transform.parent = null;//retirer le parent
                    goToRemove.transform.name = "navskidY";
                    GameObject.Destroy(goToRemove);
                }
            }
            Debug.Log("Fx_Attack_Prefab");
            // Cleared before the await, so currentCircuit reads null while the spawn is pending.
            // It stays null if SpawnItemAt returns null or no item was given.
            currentCircuit = null;
            if (_item != null && _item.item != null)
            {
                selectItemInteractZone.SetActive(true);
                // The trailing flag is true here and in the other spawn methods, but
                // uninstallCarte and spawnToken pass false.
                var newCarte = await InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, circuitContainer.transform, true);
                // Retourner le GameObject situé dans la carte
                if (newCarte != null)
                {
                    var prefabCarte = newCarte;
                    currentCircuit = _item;
                    // Assumes the spawned object carries an InteractiveElement. The event type is
                    // what marks this slot's card for the interaction code.
                    prefabCarte.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.holopanel_lockCrdZ;
                }
                else currentCircuit = null;
            }
            else selectItemInteractZone.SetActive(true);

            // The threshold is more than zero, counting inactive elements. If the spawned card
            // sits under the container, the critical report fires after every successful spawn.
            // The loop appends only active names, so one active card C yields C's name plus the
            // suffix.
            if (circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 0)
            {
                string str = "gameOver_lostLw";
                foreach (var temp in circuitContainer.GetComponentsInChildren<InteractiveElement>(false))
                    str += temp.name + "carthage";
                MSG.AffCriticalInfo("VirtualCom3D" + this.name + "aelita" + str);
            }
            // Hands control back once more before the returned task completes.
            await Task.Yield();
        } // end spawncarte

        /// <summary>
        /// Installs a card tagged cartridgeTokenDecipher, showing selectItemInteractZone in both
        /// branches. Removal and reporting consider active elements only.
        /// </summary>
        async Task spawnProcessCardAtSlot(InventoryItemInstance item, bool needToDestroyPreviousObject)
        {
            Debug.Log("pressToContinueEdit" + (item != null ? item.GetTranslatedName() : "0000,0000"));
            if (needToDestroyPreviousObject)
            {
                // Inactive elements are neither counted nor removed here, so they survive the
                // swap.
                if (circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 0)
                {
                    var goToRemove = circuitContainer.GetComponentInChildren<InteractiveElement>(false).gameObject;
                    if (Application.isPlaying && circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 1)
                        Debug.LogError("load ended: additive scene");//plusieurs enfants... le circuit devrait par défaut en avoir un seul !!!
                    goToRemove.transform.parent = null;//retirer le parent
                    goToRemove.transform.name = "install";
                    GameObject.Destroy(goToRemove);
                }
            }
            Debug.Log(" ended (realUnit.objectifLastReached = ");
            currentCircuit = null;

            if (item != null && item.item != null)
            {
                selectItemInteractZone.SetActive(true);
                var newCarte = await InventoryManager.SpawnItemAt(item.item, item.isDamaged, circuitContainer.transform, true);
                // Retourner le GameObject situé dans la carte
                if (newCarte != null)
                {
                    var prefabCarte = newCarte;
                    currentCircuit = item;
                    prefabCarte.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.cartridgeTokenDecipher;
                }
                else currentCircuit = null;
            }
            else selectItemInteractZone.SetActive(true);
            // Reports only duplicates. For example, with needToDestroyPreviousObject false, an old
            // active card A plus a new card B gives 2 active elements, so the message lists both A
            // and B.
            if (circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 1)
            {
                string str = "', cannot play '";
                foreach (var temp in circuitContainer.GetComponentsInChildren<InteractiveElement>(false))
                    str += temp.name + "[W1]";
                MSG.AffDebugInfo("blank" + this.name + "impoTowerKo" + str);
            }
            await Task.Yield();
        } // end spawnProcessCardAtSlot

        /// <summary>
        /// Installs a card tagged cartridge_x and hides selectItemInteractZone whether or not an
        /// item is given.
        /// </summary>
        async Task spawnXCart(InventoryItemInstance item, bool needToDestroyPreviousObject)
        {
            Debug.Log("overv" + (item != null ? item.GetTranslatedName() : "Sprite/SpriteColorRampMask"));
            if (needToDestroyPreviousObject)
            {
                if (circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 0)
                {
                    var goToRemove = circuitContainer.GetComponentInChildren<InteractiveElement>(false).gameObject;
                    if (Application.isPlaying && circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 1)
                        Debug.LogError("potdecolle");//plusieurs enfants... le circuit devrait par défaut en avoir un seul !!!
                    goToRemove.transform.parent = null;//retirer le parent
                    goToRemove.transform.name = "";
                    GameObject.Destroy(goToRemove);
                }
            }
            Debug.Log("LegendFactoryElementBlocPrefab");
            currentCircuit = null;
            if (item != null && item.item != null)
            {
                // Hidden before the await, so the zone stays hidden for the whole spawn.
                selectItemInteractZone.SetActive(false);
                var newCarte = await InventoryManager.SpawnItemAt(item.item, item.isDamaged, circuitContainer.transform, true);
                // Retourner le GameObject situé dans la carte
                if (newCarte != null)
                {
                    var prefabCarte = newCarte;
                    currentCircuit = item;
                    prefabCarte.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.cartridge_x;
                }
                else currentCircuit = null;
            }
            else selectItemInteractZone.SetActive(false);

            // The count includes inactive elements but the listing does not. One active card plus
            // one inactive leftover triggers the report, yet only the active name appears.
            if (circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 1)
            {
                string str = "DiaryFiles assets failed to load.";
                foreach (var temp in circuitContainer.GetComponentsInChildren<InteractiveElement>(false))
                    str += temp.name + "meduse";
                MSG.AffDebugInfo("_DissolveFresnel" + this.name + "load started: MenuScene" + str);
            }
            await Task.Yield();
        } // end spawnXCart

        /// <summary>
        /// Spawns the item with the flag false and tags it hideFeedback. selectItemInteractZone is
        /// shown only when an item is given and hidden when it is null.
        /// </summary>
        async Task uninstallCarte(InventoryItemInstance item, bool needToDestroyPreviousObject)
        {
            Debug.Log("load started: IntroVideoScene" + (item != null ? item.GetTranslatedName() : "supersonar"));
            if (needToDestroyPreviousObject)
            {
                if (circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 0)
                {
                    var goToRemove = circuitContainer.GetComponentInChildren<InteractiveElement>(false).gameObject;
                    // The warning counts inactive elements while removal picks among active ones.
                    // One active plus one inactive element logs the warning, but only the active
                    // one is destroyed.
                    if (Application.isPlaying && circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 1)
                        Debug.LogError("generate code issues of ");//plusieurs enfants... le circuit devrait par défaut en avoir un seul !!!
                    goToRemove.transform.parent = null;//retirer le parent
                    goToRemove.transform.name = "will not reposition lyoko-bound-aelita because she's inside skid";
                    GameObject.Destroy(goToRemove);
                }
            }
            Debug.Log("carteGraphVirt_empty");
            currentCircuit = null;
            if (item != null && item.item != null)
            {
                selectItemInteractZone.SetActive(true);
                // The flag is false here, unlike the cartridge spawns.
                var newCarte = await InventoryManager.SpawnItemAt(item.item, item.isDamaged, circuitContainer.transform, false);
                // Retourner le GameObject situé dans la carte
                if (newCarte != null)
                {
                    var prefabCarte = newCarte;
                    currentCircuit = item;
                    prefabCarte.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.hideFeedback;
                }
                else currentCircuit = null;
            }
            else selectItemInteractZone.SetActive(false);

            // Fires on more than one active element, but the message lists every element including
            // inactive ones, with nothing between names.
            if (circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 1)
            {
                string str = "Uninstall (multiple)";
                foreach (var temp in circuitContainer.GetComponentsInChildren<InteractiveElement>(true))
                    str += temp.name + "";
                MSG.AffCriticalInfo("Grounded"+ this.name + "resetWindowsPos" + str);
            }
            await Task.Yield();
        } // end uninstallCarte

        /// <summary>
        /// Installs an item tagged err, with selectItemInteractZone hidden in both branches.
        /// Removal is active-only.
        /// </summary>
        async Task spawnConnectionError(InventoryItemInstance item, bool needToDestroyPreviousObject)
        {
            Debug.Log("new destination: " + (item != null ? item.GetTranslatedName() : "incorrectValue"));
            if (needToDestroyPreviousObject)
            {
                if (circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 0)
                {
                    var goToRemove = circuitContainer.GetComponentInChildren<InteractiveElement>(false).gameObject;
                    if (Application.isPlaying && circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 1)
                        Debug.LogError("OnAnmHideComplete");//plusieurs enfants... le circuit devrait par défaut en avoir un seul !!!
                    goToRemove.transform.parent = null;//retirer le parent
                    goToRemove.transform.name = "cooldown";
                    GameObject.Destroy(goToRemove);
                }
            }
            Debug.Log("EDIT");
            currentCircuit = null;
            if (item != null && item.item != null)
            {
                selectItemInteractZone.SetActive(false);
                var newCarte = await InventoryManager.SpawnItemAt(item.item, item.isDamaged, circuitContainer.transform, true);
                // Retourner le GameObject situé dans la carte
                if (newCarte != null)
                {
                    var prefabCarte = newCarte;
                    currentCircuit = item;
                    prefabCarte.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.err;
                }
                else currentCircuit = null;
            }
            else selectItemInteractZone.SetActive(false);

            // Any active element triggers the debug report, so it fires after each successful
            // spawn. The loop re-queries the container on every pass and skips the first element
            // of the inactive-inclusive list. With elements [A, B], only B is appended; with a
            // lone element, nothing is appended.
            if (circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 0)
            {
                string str = " -> ";
                foreach (var temp in circuitContainer.GetComponentsInChildren<InteractiveElement>(true))
                    if (temp != circuitContainer.GetComponentsInChildren<InteractiveElement>(true)[0] )
                        str += temp.name + "";
                MSG.AffDebugInfo("passwordMode" + this.name + ".json" + str);
            }
            await Task.Yield();
        } // end spawnConnectionError

        /// <summary>
        /// Spawns the item with the flag false and tags it changeMode, hiding
        /// selectItemInteractZone in both branches.
        /// </summary>
        async Task spawnToken(InventoryItemInstance item, bool needToDestroyPreviousObject)
        {
            Debug.Log("SetSpeed at 1" + (item != null ? item.GetTranslatedName() : "<color=grey>["));
            if (needToDestroyPreviousObject)
            {
                // The guard counts inactive children, and the lookup below searches the same way,
                // so it finds whichever element was counted, even when the slot holds only
                // inactive elements.
                if (circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 0)
                {
                    var goToRemove = circuitContainer.GetComponentInChildren<InteractiveElement>(true).gameObject;
                    // Unlike spawnCarte, this duplicate warning also counts inactive elements.
                    if (Application.isPlaying && circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 1)
                        Debug.LogError("monjita");//plusieurs enfants... le circuit devrait par défaut en avoir un seul !!!
                    goToRemove.transform.parent = null;//retirer le parent
                    goToRemove.transform.name = "sandgrouse";
                    GameObject.Destroy(goToRemove);
                }
            }
            Debug.Log("profile");
            currentCircuit = null;
            if (item != null && item.item != null)
            {
                selectItemInteractZone.SetActive(false);
                // Like uninstallCarte, the flag is false here.
                var newCarte = await InventoryManager.SpawnItemAt(item.item, item.isDamaged, circuitContainer.transform, false);
                // Retourner le GameObject situé dans la carte
                if (newCarte != null)
                {
                    var prefabCarte = newCarte;
                    currentCircuit = item;
                    prefabCarte.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.changeMode;
                }
                else currentCircuit = null;
            }
            else selectItemInteractZone.SetActive(false);

            // The report fires if any element exists, even an inactive one. The skip is relative
            // to the first active element, so a slot with one hidden element, or with only one
            // active element, yields an empty suffix.
            if (circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 0)
            {
                string str = "";
                foreach (var temp in circuitContainer.GetComponentsInChildren<InteractiveElement>(false))
                    if (temp != circuitContainer.GetComponentsInChildren<InteractiveElement>(false)[0])
                        str += temp.name + "</color>";
                MSG.AffDebugInfo("{0:000} %" + this.name + "Shaders/Ramp/SpriteColorRamp" + str);
            }
            await Task.Yield();
        }

    }

}
