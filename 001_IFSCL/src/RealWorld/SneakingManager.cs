/*
 * Keeps sneaking-sequence state: a checkpoint (location, position, rotation, mirrored on a dummy
 * object), the items gained since that checkpoint, and the sneaking flag in VarG.otherData.
 * StartSneaking clears the item list, shows the start notice, saves a checkpoint at the player and
 * enables agents before raising the flag. On failure, ResetSneaking removes the items gained since
 * the checkpoint, fades to dark, then resets agents and points of interest, returns the player to
 * the checkpoint and fades back, re-enabling agents once that fade ends. Items enter the rollback
 * list only through OnInventoryItemAdded, and only while sneaking.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using LanvoVo;
using UnityEngine;

namespace IFSCL.RealWorld {
    public static class SneakingManager {
        public static LocationProperty savedLoc;
        public static Vector3 savedPos;
        public static Quaternion savedRot;

        /// <summary>
        /// Tracking the items obtain during a sneaking to be removed on fail
        /// </summary>
        public static List<ScriptableItem> itemsObtainedSinceCheckpoint = new List<ScriptableItem>();

        /// <summary>
        /// Created on the first checkpoint and reused afterwards; later checkpoints only move it.
        /// </summary>
        public static GameObject dummyCheckpoint;


        /// <summary>
        ///     When game starts with sneakMode=Not and we just set it to TRUE
        /// </summary>
        public static void StartSneaking() {
            itemsObtainedSinceCheckpoint.Clear();
            RealWorldCanvas.instance.sneakingTimeStartedNotifier.Display();
            CreateCheckpoint();
            SneakingAgent.EnableDisabledAgents();
            VarG.otherData.SetSneakingMode(true);
        }

        public static bool IsSneaking() {
            return VarG.otherData.sneakingMode;
        }


        /// <summary>
        ///     Used when the sneaking mode just started or if the player passed a checkpoint
        /// </summary>
        public static void CreateCheckpoint(GameObject preciseObj = null) {
            // A new checkpoint means earlier pickups are kept if the player fails later.
            itemsObtainedSinceCheckpoint.Clear();

            if (preciseObj != null) {
                // The location is looked up from the object's world position, so a checkpoint can
                // sit away from the player.
                savedLoc = LocationBoundingBox.GetInsidePos(preciseObj.transform.position);
                savedRot = preciseObj.transform.rotation;
                savedPos = preciseObj.transform.position;
            } else {
                savedLoc = RealPlayer.instance.GetLocationNotCached();
                savedRot = RealPlayer.instance.transform.rotation;
                savedPos = RealPlayer.instance.transform.position;
            }

            if (dummyCheckpoint == null) {
                dummyCheckpoint = Object.Instantiate(GameSceneData.instance.snkDummyCheckpoint);
            }

            dummyCheckpoint.gameObject.transform.position = savedPos;
            dummyCheckpoint.gameObject.transform.rotation = savedRot;
        }

        public static void StopSneaking() {
            if (VarG.otherData != null) {
                // The null check lets this run before otherData exists; agents and points of
                // interest are reset either way.
                VarG.otherData.SetSneakingMode(false);
            }

            SneakingAgent.ResetAllContent();
            SneakingPoi.ResetAllContent();
        }


        public static void MoveLG() {
            // Sets position and rotation only, without changing location or fading.
            RealPlayer.instance.transform.position = savedPos;
            RealPlayer.instance.transform.rotation = savedRot;
        }

        public static void OnInventoryItemAdded(ScriptableItem item) {
            if (IsSneaking()) {
                itemsObtainedSinceCheckpoint.Add(item);
            }
        }


        /// <summary>
        ///     If the player fail the sneaking sequence
        /// </summary>
        public static void ResetSneaking() {
            void Continuer() {
                SneakingAgent.ResetAllContent();
                SneakingPoi.ResetAllContent();
                // The teleport changes location; the exact saved rotation and position are then
                // set right after it.
                RealPlayer.instance.TeleportTo(savedLoc, FadeType.None, dummyCheckpoint.name);
                RealPlayer.instance.transform.rotation = savedRot;
                RealPlayer.instance.transform.position = savedPos;
                RealWorldCanvas.instance.sneakingTimeFailedNotifier.Hide();

                GameSpeedControl.AdjustSpeedFromCode(1);
                // Agents come back on only once the fade-out finishes.
                FadeManager.instance.DoFadeOut(FadeType.Dark, 1f, SneakingAgent.EnableDisabledAgents);
            }

            // remove les objets qui ont été obtenus pendant le sneak
            foreach (var it in InventoryManager.GetPossessedItemList()) {
                // Items are matched by nom, and one possessed instance is removed for each
                // matching entry, so a key picked up twice since the checkpoint triggers two
                // removals.
                foreach (var i in itemsObtainedSinceCheckpoint.Where(it2 => it2.nom == it.item.nom)) {
                    InventoryManager.RemoveItem(
                        InventoryManager.GetPossessedInstance(i.nom));
                }
            }

            // Emptied so a later failure cannot remove the same items again.
            itemsObtainedSinceCheckpoint.Clear();

            // Continuer runs as the fade-in callback, so the reset and teleport happen while the
            // screen is dark.
            FadeManager.instance.DoFadeIn(FadeType.Dark, 1f, Continuer);
        }
    }
}
