/*
 * Spawn points that place a rat prefab while the ratsAttackOccuring story constant is on and
 * destroy it when the constant turns off. Enabled spawners register in a static list; UpdateAll
 * pushes the constant's current value to each one, and OnEnable applies it directly once story
 * constants are loaded. A failed roll sets no flag, so the spawner rolls again on the next update
 * while the constant stays on.
 */
using System.Collections.Generic;
using IFSCL.Database;
using IFSCL.RealWorld;
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL.RealWorld {
    public class RatsSpawner : MonoBehaviour {
        public enum SpawnChances {
            weak,
            strong,
            /// <summary>
            /// Always spawns, with no roll.
            /// </summary>
            total // pas de chance sur 10
        }

        /// <summary>
        /// Shared registry of enabled spawners; Awake and OnEnable add, OnDisable removes, and
        /// restart clears it.
        /// </summary>
        static readonly List<RatsSpawner> liste = new List<RatsSpawner>();
        bool spawnedOrTriedTo;
        public GameObject spawnedObject;
        public SpawnChances spawnChances = SpawnChances.total;

        private void Awake() {
            liste.Add(this);
        }

        void OnEnable() {
            // Awake has already added this instance on the first enable, so the check keeps it
            // from being listed twice.
            if (!liste.Contains(this)) {
                liste.Add(this);
            }

            if (StoryConstantList.listeLoaded) {
                DoValueUpdate(StoryConstantList.GetREF(StoryConstantType.ratsAttackOccuring).IsOn());
            }
        }

        public static void RAZ_FromRestart() {
            liste.Clear();
        }

        public void OnDisable() {
            liste.Remove(this);
        }

        public void DoValueUpdate(bool onOff) {
            if (onOff == true) {
                if (!spawnedOrTriedTo) {
                    DoSpawn();
                }
            } else {
                // Nothing spawned means nothing to remove, and the flag is left as it is.
                if (spawnedObject == null) {
                    return;
                }

                Destroy(spawnedObject);
                spawnedOrTriedTo = false;
                spawnedObject = null;
            }
        }

        public void DoSpawn() {
            if (spawnedObject != null) {
                return;
            }

            switch (spawnChances) {
                case SpawnChances.weak:
                    // Range(0, 5) yields 0 to 4, so only 0 spawns: a 1 in 5 chance.
                    if (Random.Range(0, 5) == 0) {
                        SpawnRat();
                    }

                    break;
                case SpawnChances.strong:
                    // Range(0, 10) yields 0 to 9 and only 6 to 9 pass: a 4 in 10 chance.
                    if (Random.Range(0, 10) > 5) {
                        SpawnRat();
                    }

                    break;
                case SpawnChances.total:
                    SpawnRat();
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException();
            }
        }

        void SpawnRat() {
            // The rat is parented under the spawner, so it follows the spawner's transform.
            spawnedObject = Instantiate(GameSceneData.instance.ratPrefab, transform.position, transform.rotation, this.transform);
            spawnedOrTriedTo = true;
        }


        public static void UpdateAll() {
            var onOff = StoryConstantList.GetREF(StoryConstantType.ratsAttackOccuring).IsOn();
            foreach (var spawner in liste) {
                spawner.DoValueUpdate(onOff);
            }
        }
    }
}
