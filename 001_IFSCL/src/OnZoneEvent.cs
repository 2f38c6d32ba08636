/*
 * Marks trigger volumes in the scene that, when an object whose name contains "player" enters
 * them, run a list of event results and then usually switch themselves off. Every instance
 * registers in a static list on Awake and leaves it on destroy, and that list serves UUID lookup,
 * visibility toggling and savegame restore. Loading a save can run before a zone has woken, so
 * unmatched UUIDs wait in a static buffer that Awake consumes. In the editor, OnValidate assigns
 * the UUID and renames the object from its first result, while SaveTo and MoveTo snap it to a
 * configured location.
 */
using UnityEngine;
using IFSCL.Cutscenes;
using System;
using System.Collections.Generic;
using IFSCL.Save;
using LanvoVo;

namespace IFSCL
{
    /// <summary>
    /// Permet d'appeler des actions lorsque le joueur entre dans la zone trigger.
    /// </summary>
    [RequireComponent(typeof(MeshFilter))]
    [RequireComponent(typeof(Collider))]
    [RequireComponent(typeof(MeshRenderer))]
    public class OnZoneEvent : TargetMarker
    {
        /// <summary>
        /// Resolve runs these in array order, and the first entry also sets the object's name in
        /// the editor.
        /// </summary>
        public EventResultAction[] eventResults = new EventResultAction[0];

        /// <summary>
        /// When true, the zone fires once: Resolve deactivates the GameObject, and OnTriggerEnter
        /// then returns early because the object is inactive.
        /// </summary>
        public bool andDisable = true;

        /// <summary>
        /// Static, so it outlives scene loads, and RAZ_FromRestart has to clear it on restart.
        /// </summary>
        public static List<OnZoneEvent> liste = new List<OnZoneEvent>();

        /// <summary>
        /// Identifies the zone across save and load, and OnValidate fills it when empty. If two
        /// zones share a UUID, lookups resolve to whichever comes first in liste.
        /// </summary>
        public string UUID = "";

        public static bool areZonesVisible = false;

        /// <summary>
        /// Holds UUIDs marked inactive in a save whose zone wasn't registered yet, and each one is
        /// removed once a matching zone wakes and disables itself.
        /// </summary>
        public static List<string> bufferLoadedAsInactive = new List<string> ();

        /// <summary>
        /// Only SaveTo and MoveTo write this, in edit mode, from the locRepos location.
        /// </summary>
        public Vector3 locationOriginSaved = Vector3.zero;

        public LocationProperty locationPropertySaved;

        [Tooltip("Pour repositionner la cutscene")]
        public LocationProperty locRepos;

        /// <summary>
        /// Vide les listes des OnZoneEvent lors d'un redémarrage
        /// </summary>
        public static void RAZ_FromRestart()
        {
            // Both lists are static, so without this a restart would keep stale zones and pending
            // UUIDs.
            liste.Clear();
            bufferLoadedAsInactive.Clear();
        }

        public void Resolve()
        {
            if (Application.isPlaying)
            {
                // A zone entered during a cutscene does nothing and stays active, so it can still
                // fire on a later entry.
                if (CutsceneManager.IsPlayingCutscene())
                    return;

                foreach (var result in eventResults)
                {
                    // Each result receives the object's name, which OnValidate derives from the
                    // first result.
                    result.Call(this.name, false);
                }

                if (andDisable)
                {
                    this.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Agit seulement si le collider est un trigger
        /// </summary>
        /// <param name="c"></param>
        public virtual void OnTriggerEnter(Collider c)
        {
            if (!gameObject.activeSelf)
                return;

            // The name match ignores case, so "Player_1" and "MyPLAYER" both trigger, while any
            // collider without "player" in its name never does.
            if (!c.gameObject.name.ToLower().Contains("player")) return;
            Resolve();
        }

        public override void Awake()
        {
            //check the fact that every trigger should be identifiable by a script
            if (GetComponent<Collider>())
            {
                // Forcing this means a collider set up as solid still reports OnTriggerEnter
                // instead of blocking the player.
                GetComponent<Collider>().isTrigger = true;
            }


            // The Contains check stops a repeated Awake from adding a duplicate entry.
            if (!liste.Contains(this))
            {
                liste.Add(this);
            }

            base.Awake();

            // Covers a save loaded before this zone existed: the zone disables itself at once and
            // its UUID leaves the buffer, so only the first matching zone is affected.
            if (bufferLoadedAsInactive.Contains(UUID))
            {
                gameObject.SetActive(false);
                bufferLoadedAsInactive.Remove(UUID);
            }
        }

        /// <summary>
        /// configure le nom de l'assetObject dans la hierarchy
        /// </summary>
        public void OnValidate()
        {
            // Returns early for objects that aren't part of a scene.
            if (gameObject.scene.name == null)
                return; //in some cases, directly linked to temporary pre-instanced prefabs

            if (UUID == "")
            {
                UUID = GenerateUUID();
            }

            // Light probes and shadows are turned off on the renderer, and each value is written
            // only when it differs.
            if (GetComponent<MeshRenderer>() && GetComponent<MeshRenderer>().lightProbeUsage != UnityEngine.Rendering.LightProbeUsage.Off) GetComponent<MeshRenderer>().lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.Off;
            if (GetComponent<MeshRenderer>() && GetComponent<MeshRenderer>().shadowCastingMode != UnityEngine.Rendering.ShadowCastingMode.Off) GetComponent<MeshRenderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;


            if (eventResults.Length > 0)
            {
                string nameHeader = "";
                // This compares exact types, so OnZoneEventVirtual gets "ZEV_", this class gets
                // "ZE_", and any other subclass gets no prefix.
                if (GetType() == typeof(OnZoneEvent))
                    nameHeader = "ZE_";
                if (GetType() == typeof(VirtualWorld.OnZoneEventVirtual))
                    nameHeader = "ZEV_";

                // Only eventResults[0] shapes the name, apart from the item cases that check the
                // second entry. For example, a zone whose first result is addObjective becomes
                // "ZE_call/AddObjective>>" plus the objective's name.
                if (eventResults[0].resultType == EventResult.callCT)
                {
                    if (eventResults[0].cutsceneAsset)
                        name = nameHeader + "call/" + eventResults[0].cutsceneAsset.name;
                    else
                        name = nameHeader + "call/" + eventResults[0].resultType.ToString() + "UNKNOWN";
                }
                else if (eventResults[0].resultType == EventResult.callTutoWithoutObjective)
                {
                    name = nameHeader + "call/CallTuto>>" + eventResults[0].readmeCat.ToString();
                }
                else if (eventResults[0].resultType == EventResult.addObjective)
                {
                    name = nameHeader + "call/AddObjective>>" + eventResults[0].gameObjective.ToString();
                }
                else if (eventResults[0].resultType == EventResult.completeObjective)
                {
                    name = nameHeader + "call/RemoveObjective>>" + eventResults[0].gameObjective.ToString();
                }
                else if (eventResults[0].resultType == EventResult.gainItem)
                {
                    // Two gainItem entries in a row give "ZE_call/+MULTIPLE_Items", while a single
                    // one names the item by its nom field.
                    if (eventResults.Length > 1 && eventResults[1].resultType == EventResult.gainItem)
                    {
                        name = nameHeader + "call/+MULTIPLE_Items";
                    }
                    else
                    {
                        name = nameHeader + "call/+Items>>" + eventResults[0].item.nom;
                    }
                }
                else if (eventResults[0].resultType == EventResult.gainItemNoPopup)
                {
                    if (eventResults.Length > 1 && eventResults[1].resultType == EventResult.gainItemNoPopup)
                    {
                        name = nameHeader + "call/+(Silent)MULTIPLE_Items";
                    }
                    else
                    {
                        name = nameHeader + "call/+(Silent)Items>>" + eventResults[0].item.nom;
                    }
                }
                else if (eventResults[0].resultType == EventResult.callBT)
                {
                    name = nameHeader + "callBT/" + eventResults[0].btValue.ToString();
                }
                else if (eventResults[0].resultType == EventResult.showDisplayable && eventResults[0].displayable != null)
                {
                    name = nameHeader + "showDIS/" + eventResults[0].displayable.name;
                }
                else if (eventResults[0].resultType == EventResult.hideDisplayable && eventResults[0].displayable != null)
                {
                    name = nameHeader + "hideDIS/" + eventResults[0].displayable.name;
                }
                else
                {
                    // Any other type falls back to the enum name, and so do show or hide entries
                    // with no displayable set, giving for example "ZE_showDisplayable".
                    name = nameHeader + eventResults[0].resultType.ToString();
                }
            }
        }

        public void SaveTo()
        {
            // Works only in edit mode and only when a location is chosen, so at runtime the
            // recorded values stay as they are.
            if (Application.isPlaying || locRepos == LocationProperty.none)
            {
                return;
            }

            LocConfig loc = LocConfig.Get(locRepos, false);
            if (loc == null)
            {
                Debug.LogWarning("couldn't find locScene");
                return;
            }

            // Records the location's position without moving the object, unlike MoveTo.
            locationOriginSaved = LocConfig.Get(locRepos,false).crdPOS;
            locationPropertySaved = locRepos;
        }

        public void MoveTo()
        {
            if (Application.isPlaying || locRepos == LocationProperty.none)
            {
                return;
            }

            LocConfig loc = LocConfig.Get(locRepos, false);
            if (loc == null)
            {
                Debug.LogWarning("couldn't find locScene");
                return;
            }

            // Position and rotation both come from the same LocConfig entry, but only the position
            // is recorded in locationOriginSaved.
            transform.position = LocConfig.Get(locRepos, false).crdPOS;
            transform.rotation = LocConfig.Get(locRepos, false).crdROT;

            locationOriginSaved = LocConfig.Get(locRepos, false).crdPOS;
            locationPropertySaved = locRepos;
        }

        /// <summary>
        /// Réatrape un OnZoneEvent par son UUID
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static OnZoneEvent GetByUUID(string c)
        {
            // A linear scan in registration order that returns null when no registered zone has
            // the UUID.
            foreach (var x in liste)
            {
                if (x.UUID == c)
                    return x;
            }
            return null;
        }

        /// <summary>
        /// Affiche ou cache les colliders des triggers zones
        /// </summary>
        /// <param name="onOff"></param>
        public static void DisplayAllTriggerZones(bool onOff)
        {
            foreach (var x in liste)
            {
                // The null check skips entries whose objects were destroyed while still in the
                // list, because Unity compares destroyed objects as equal to null.
                if (x != null && x.GetComponent<MeshRenderer>()) x.GetComponent<MeshRenderer>().enabled = onOff;
            }

            // This only records the flag, and this method does not apply it to zones that wake
            // later.
            areZonesVisible = onOff;
        }

        /// <summary>
        /// Supprime une OnZoneEvent a la globalList des ozes existants. Indispensable pour tous les ozes à virer.
        /// </summary>
        private void OnDestroy()
        {
            // Without this removal, GetByUUID and DisplayAllTriggerZones would keep reaching a
            // destroyed zone.
            if (liste.Contains(this))
                liste.Remove(this);
        }

        /// <summary>
        /// Reapplies the disabled zones loaded from the savegame; zones not found yet are buffered and disabled on their Awake.
        /// </summary>
        /// <param name="data"></param>
        public static void LoadFromSavegame(ZoneEventData data)
        {
            // A null save leaves every zone as it is.
            if (data == null)
                return;

            foreach (var x in data.inactive)
            {
                // A UUID takes effect now only if a registered zone matches it, and everything
                // else, including empty or null entries, goes to the buffer for Awake to consume.
                if (x != "" && x != null && GetByUUID(x) != null)
                    GetByUUID(x).gameObject.SetActive(false);
                else
                    bufferLoadedAsInactive.Add(x);
            }
        }
    }
}
