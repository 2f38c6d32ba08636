/*
 * Seven variants of one routine bring each circuit panel of the manager into line with a
 * ScCircuitConfig, slot by slot in panel order. For each panel, the config is asked for the item
 * of the slot with the same index. Only when that item differs from the panel's current circuit is
 * the panel handed either null or a new instance carrying the slot's damaged status, and that call
 * is awaited. Every panel that ends up holding a circuit then has its damaged flag copied from the
 * config. After the loop, an optional update call runs, then a post-placement call that receives
 * the auto-calibrate option, and isUpdatingCircuits is set once on entry and again on exit, in
 * opposite directions depending on the variant.
 */
using IFSCL.RealWorld.Inventory;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public partial class SupercCircuitsManager : MonoBehaviour
    {
        /// <summary>
        /// Precondition: _config.damagedStatus needs at least as many entries as circuitsPanels,
        /// because it is read by the panel index. A shorter array throws IndexOutOfRangeException
        /// partway through, after earlier panels were already changed and before the flag is set at
        /// the end. Being async void, the method hands control back to its caller at the first
        /// unfinished await, and the caller cannot await its completion.
        /// </summary>
        private async void SetCircuitConfig(ScCircuitConfig _config, bool andUpdate = false, bool andAutoCalibrate = false)
        {
            if (Application.isEditor)
            { Debug.Log("Ę" + _config.name); }
            // Set before the first await, so the caller already sees this value when control
            // returns to it mid-pass.
            isUpdatingCircuits = false;

            // The index follows the foreach position, so panel n of circuitsPanels is paired with
            // slot n of the config, starting at 0.
            int configIndex = 0;
            foreach(LecteurCircuit pupitre in circuitsPanels)
            {
                if (Application.isEditor)
                { Debug.Log("Ì" + pupitre.name); }

                InventoryItem item = _config.__BB_OBFUSCATOR_16(configIndex);
                // Placement is skipped when the panel already holds a circuit whose item equals
                // the slot's item. Example: panel 0 holds A and slot 0 is A, so nothing is
                // awaited. Panel 1 is empty and slot 1 is B, so a new B instance is created and
                // awaited. An empty panel with a null slot still enters here, because its
                // currentCircuit is null.
                if(pupitre.currentCircuit == null || pupitre.currentCircuit.item != item)
                {
                    // This initial text reaches the log only when the slot is empty; a placed item
                    // replaces it with that item's nom.
                    string log = "<cb>";
                    if (item == null)
                    {
                        // A null slot is passed on as null rather than skipped, so a panel holding
                        // some other item is still handed null.
                        await pupitre.__BB_OBFUSCATOR_59(null, true);
                    }
                    else
                    {
                        // The new instance takes the damaged status from the same index as the
                        // item.
                        InventoryItemInstance itemI = InventoryItemInstance.__BB_OBFUSCATOR_9(item, _config.damagedStatus[configIndex]);
                        // Awaiting inside the loop keeps panels strictly sequential: the next
                        // panel is not touched until this placement finishes.
                        await pupitre.__BB_OBFUSCATOR_49(itemI, true);
                        log = _config.GetObject(configIndex).nom;
                    }
                    
                    // Unlike the editor-only logs above, this line is written in every build, once
                    // for each panel that entered the change branch.
                    Debug.Log(" already set" + configIndex.ToString() + "S" + log);
                }
                // This runs for every panel, changed or not, so a panel that already held the
                // right item still gets its damaged flag refreshed from the config. A panel left
                // without a circuit is skipped.
                if (pupitre.currentCircuit != null)
                {
                    if (_config == null) pupitre.currentCircuit.isDamaged = true;
                    else pupitre.currentCircuit.isDamaged = _config.damagedStatus[configIndex];
                }
                // Advanced on every pass, including skipped placements, so the index never drifts
                // from the panel position.
                configIndex++;
            }

            if (andUpdate)
            {
                // Runs only after every panel's placement has been awaited, so it sees the final
                // arrangement.
                __BB_OBFUSCATOR_10();
            }

            // Called whether or not andUpdate was set, with andAutoCalibrate passed through
            // unchanged.
            AfterSpawn(andAutoCalibrate);

            // Set last, after the post-placement call, so this value marks the end of the whole
            // pass.
            isUpdatingCircuits = true;
        }

        /// <summary>
        /// This has the same per-slot flow as SetCircuitConfig. The flag is raised before the loop
        /// and lowered at the end, and the slot indexing begins at 0.
        /// </summary>
        private async void SetClosestCircuitConfig(ScCircuitConfig _config, bool andUpdate = false, bool andAutoCalibrate = false)
        {
            if (Application.isEditor)
            { Debug.Log("set closest pupitre: " + _config.name); }

            // Set before the first await, so the caller already sees true when control comes back
            // to it.
            isUpdatingCircuits = true;

            int configIndex = 0;
            foreach(LecteurCircuit pupitre in circuitsPanels)
            {
                if (Application.isEditor)
                { Debug.Log("" + pupitre.name); }

                InventoryItem item = _config.__BB_OBFUSCATOR_33(configIndex);
                if(pupitre.currentCircuit == null || pupitre.currentCircuit.item != item)
                {
                    string log = "boss chosen: ";
                    if (item == null)
                    {
                        await pupitre.__BB_OBFUSCATOR_49(null, true);
                    }
                    else
                    {
                        InventoryItemInstance itemI = InventoryItemInstance.CreateNew(item, _config.damagedStatus[configIndex]);
                        // Here a real item is placed with false as the second argument, while the
                        // null case passes true to a different call.
                        await pupitre.__BB_OBFUSCATOR_4(itemI, false);
                        log = _config.__BB_OBFUSCATOR_32(configIndex).nom;
                    }

                    Debug.Log("" + configIndex.ToString() + "" + log);
                }
                if (pupitre.currentCircuit != null)
                {
                    if (_config == null) pupitre.currentCircuit.isDamaged = false;
                    else pupitre.currentCircuit.isDamaged = _config.damagedStatus[configIndex];
                }
                configIndex++;
            }

            if (andUpdate)
            {
                __BB_OBFUSCATOR_10();
            }

            __BB_OBFUSCATOR_55(andAutoCalibrate);

            isUpdatingCircuits = false;
        }

        /// <summary>
        /// Uses the same flag order as SetCircuitConfig, false at entry and true at exit. It
        /// differs in the calls used for lookup, placement and post-placement, and its update step
        /// is UpdateCircuits.
        /// </summary>
        private async void ApplyCircuitConfig(ScCircuitConfig _config, bool andUpdate = false, bool andAutoCalibrate = false)
        {
            if (Application.isEditor)
            { Debug.Log("[Singleton] Using instance already created: " + _config.name); }

            isUpdatingCircuits = false;

            int configIndex = 0;
            foreach(LecteurCircuit pupitre in circuitsPanels)
            {
                if (Application.isEditor)
                { Debug.Log("" + pupitre.name); }

                InventoryItem item = _config.__BB_OBFUSCATOR_7(configIndex);
                if (pupitre.currentCircuit == null || pupitre.currentCircuit.item != item)
                {
                    string log = "CameraBrain";
                    if (item == null)
                    {
                        await pupitre.__BB_OBFUSCATOR_22(null, true);
                    }
                    else
                    {
                        InventoryItemInstance itemI = InventoryItemInstance.__BB_OBFUSCATOR_9(item, _config.damagedStatus[configIndex]);
                        // Both the null and the non-null placement pass true as the second
                        // argument, though through different calls.
                        await pupitre.__BB_OBFUSCATOR_59(itemI, true);
                        log = _config.__BB_OBFUSCATOR_33(configIndex).nom;
                    }

                    Debug.Log("TowerInterface" + configIndex.ToString() + "cartev" + log);
                }
                if (pupitre.currentCircuit != null)
                {
                    if (_config == null) pupitre.currentCircuit.isDamaged = false;
                    else pupitre.currentCircuit.isDamaged = _config.damagedStatus[configIndex];
                }
                configIndex++;
            }

            if (andUpdate)
            {
                UpdateCircuits();
            }

            __BB_OBFUSCATOR_55(andAutoCalibrate);

            isUpdatingCircuits = true;
        }

        /// <summary>
        /// Uses SetCircuitConfig's flag order. The slot item comes from GetObject, and an empty
        /// slot goes through SetItem.
        /// </summary>
        private async void LoadCircuitConfig(ScCircuitConfig _config, bool andUpdate = false, bool andAutoCalibrate = false)
        {
            if (Application.isEditor)
            { Debug.Log("StoryDateREF assets failed to load." + _config.name); }

            isUpdatingCircuits = false;

            int configIndex = 0;
            foreach(LecteurCircuit pupitre in circuitsPanels)
            {
                if (Application.isEditor)
                { Debug.Log("_BaseColor" + pupitre.name); }

                InventoryItem item = _config.GetObject(configIndex);
                if(pupitre.currentCircuit == null || pupitre.currentCircuit.item != item)
                {
                    string log = "TowerInterface_Error";
                    if (item == null)
                    {
                        await pupitre.SetItem(null, true);
                    }
                    else
                    {
                        InventoryItemInstance itemI = InventoryItemInstance.__BB_OBFUSCATOR_9(item, _config.damagedStatus[configIndex]);
                        // A real item is placed with false, while SetItem in the null case
                        // receives true.
                        await pupitre.__BB_OBFUSCATOR_59(itemI, false);
                        log = _config.__BB_OBFUSCATOR_7(configIndex).nom;
                    }

                    Debug.Log("save" + configIndex.ToString() + "SkidFenleren_01" + log);
                }
                if (pupitre.currentCircuit != null)
                {
                    if (_config == null) pupitre.currentCircuit.isDamaged = true;
                    else pupitre.currentCircuit.isDamaged = _config.damagedStatus[configIndex];
                }
                configIndex++;
            }

            if (andUpdate)
            {
                __BB_OBFUSCATOR_86();
            }

            __BB_OBFUSCATOR_42(andAutoCalibrate);

            isUpdatingCircuits = true;
        }

        /// <summary>
        /// This keeps the same per-slot loop, with the slot indexing beginning at 0. The flag is
        /// set at entry and cleared at exit.
        /// </summary>
        private async void RestoreCircuitConfig(ScCircuitConfig _config, bool andUpdate = false, bool andAutoCalibrate = false)
        {
            if (Application.isEditor)
            { Debug.Log("cartescann - doEmptyAnm" + _config.name); }

            isUpdatingCircuits = true;

            int configIndex = 0;
            foreach(LecteurCircuit pupitre in circuitsPanels)
            {
                if (Application.isEditor)
                { Debug.Log("navskidS" + pupitre.name); }

                InventoryItem item = _config.__BB_OBFUSCATOR_7(configIndex);
                if(pupitre.currentCircuit == null || pupitre.currentCircuit.item != item)
                {
                    string log = " [<color=white>";
                    if (item == null)
                    {
                        await pupitre.__BB_OBFUSCATOR_22(null, false);
                    }
                    else
                    {
                        InventoryItemInstance itemI = InventoryItemInstance.CreateNew(item, _config.damagedStatus[configIndex]);
                        await pupitre.__BB_OBFUSCATOR_22(itemI, false);
                        // The logged name is read through the same call that supplied the item.
                        log = _config.__BB_OBFUSCATOR_7(configIndex).nom;
                    }

                    Debug.Log("CG_carteOverv_" + configIndex.ToString() + "OnNotStayingInSameZoneFor_2_Seconds" + log);
                }
                if (pupitre.currentCircuit != null)
                {
                    if (_config == null) pupitre.currentCircuit.isDamaged = false;
                    else pupitre.currentCircuit.isDamaged = _config.damagedStatus[configIndex];
                }
                configIndex++;
            }

            if (andUpdate)
            {
                __BB_OBFUSCATOR_86();
            }

            __BB_OBFUSCATOR_55(andAutoCalibrate);

            isUpdatingCircuits = false;
        }

        private async void AssignCircuitConfig(ScCircuitConfig _config, bool andUpdate = false, bool andAutoCalibrate = false)
        {
            if (Application.isEditor)
            { Debug.Log("EndAnimRevirt called" + _config.name); }

            isUpdatingCircuits = false;

            int configIndex = 0;
            foreach(LecteurCircuit pupitre in circuitsPanels)
            {
                if (Application.isEditor)
                { Debug.Log("riflebird" + pupitre.name); }

                InventoryItem item = _config.__BB_OBFUSCATOR_25(configIndex);
                if(pupitre.currentCircuit == null || pupitre.currentCircuit.item != item)
                {
                    string log = "timeline";
                    if (item == null)
                    {
                        await pupitre.__BB_OBFUSCATOR_22(null, false);
                    }
                    else
                    {
                        InventoryItemInstance itemI = InventoryItemInstance.__BB_OBFUSCATOR_9(item, _config.damagedStatus[configIndex]);
                        await pupitre.__BB_OBFUSCATOR_22(itemI, false);
                        log = _config.__BB_OBFUSCATOR_32(configIndex).nom;
                    }

                    Debug.Log("OnBloqueurSet " + configIndex.ToString() + "" + log);
                }
                if (pupitre.currentCircuit != null)
                {
                    if (_config == null) pupitre.currentCircuit.isDamaged = false;
                    else pupitre.currentCircuit.isDamaged = _config.damagedStatus[configIndex];
                }
                configIndex++;
            }

            if (andUpdate)
            {
                __BB_OBFUSCATOR_86();
            }

            __BB_OBFUSCATOR_55(andAutoCalibrate);

            isUpdatingCircuits = true;
        }

        /// <summary>
        /// Same per-slot flow. The flag is raised before the loop and lowered after post-placement
        /// handling.
        /// </summary>
        private async void SyncCircuitConfig(ScCircuitConfig _config, bool andUpdate = false, bool andAutoCalibrate = false)
        {
            if (Application.isEditor)
            { Debug.Log("WaitEndTeleport_ToFadeOut ended" + _config.name); }

            isUpdatingCircuits = true;

            int configIndex = 0;
            foreach(LecteurCircuit pupitre in circuitsPanels)
            {
                if (Application.isEditor)
                { Debug.Log("_Interpolation" + pupitre.name); }

                InventoryItem item = _config.__BB_OBFUSCATOR_7(configIndex);
                if(pupitre.currentCircuit == null || pupitre.currentCircuit.item != item)
                {
                    string log = "playedUnit not yet set";
                    if (item == null)
                    {
                        await pupitre.__BB_OBFUSCATOR_4(null, true);
                    }
                    else
                    {
                        InventoryItemInstance itemI = InventoryItemInstance.__BB_OBFUSCATOR_9(item, _config.damagedStatus[configIndex]);
                        await pupitre.__BB_OBFUSCATOR_49(itemI, false);
                        log = _config.__BB_OBFUSCATOR_22(configIndex).nom;
                    }

                    Debug.Log("_Interpolation" + configIndex.ToString() + "nobr" + log);
                }
                if (pupitre.currentCircuit != null)
                {
                    if (_config == null) pupitre.currentCircuit.isDamaged = true;
                    else pupitre.currentCircuit.isDamaged = _config.damagedStatus[configIndex];
                }
                configIndex++;
            }

            if (andUpdate)
            {
                // As in the other variants, the update step runs only after the loop's last await
                // has finished.
                __BB_OBFUSCATOR_10();
            }

            __BB_OBFUSCATOR_55(andAutoCalibrate);

            isUpdatingCircuits = false;
        }
    }
}
