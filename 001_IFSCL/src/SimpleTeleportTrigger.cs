/*
 * Teleports the player when an object whose name contains "player" enters this trigger volume.
 * Each instance registers itself in a shared static list on Awake; static methods use that list to
 * show or hide every zone's mesh, and clear it on restart. On entry, an override hook gets the
 * first chance to handle the call. Otherwise the player is sent either to a scene object named
 * "obj_" plus the manual value, or through a location request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using UnityEngine.EventSystems;
using TMPro;

using DG.Tweening;
using IFSCL.RealWorld;

namespace IFSCL {
    public class SimpleTeleportTrigger : MonoBehaviour
    {
        public static bool areZonesVisible = false;

        /// <summary>
        /// Awake adds each instance only once. Destroyed entries stay in the list until
        /// RAZ_FromRestart clears it, which is why DisplayAllTriggerZones checks for null.
        /// </summary>
        public static List<SimpleTeleportTrigger> listeSTT = new List<SimpleTeleportTrigger>();
        public string manualValue = "";
        public LocationProperty valueLocation;
        public bool useManualValue;
        public bool disableOnAwake = false;
        public bool displayDestination = false;
        public TeleportSound teleportSound;
        public IFSCL.RealWorld.CableType useCable;
        public FadeType fadeType = FadeType.Dark;
        public string UUID = "";

        public void Awake()
        {
            // Forcing isTrigger makes entering objects raise OnTriggerEnter instead of colliding
            // physically.
            if (GetComponent<Collider>()) {
                GetComponent<Collider>().isTrigger = true;
            }
            if (!listeSTT.Contains(this)) {
                listeSTT.Add(this);
            }
            // The zone is deactivated only after it has been registered, so DisplayAllTriggerZones
            // can still reach it.
            if (disableOnAwake) {
                gameObject.SetActive(false);
            }
            if (displayDestination) {
                Instantiate(new GameObject("teleportTrigger"), transform, false).AddComponent<TeleportProxDisplay>().Init(valueLocation, gameObject.layer);
            }
        }

        public static void DisplayAllTriggerZones(bool onOff)
        {
            foreach (SimpleTeleportTrigger stt in listeSTT) {
                if (stt != null && stt.GetComponent<MeshRenderer>()) {
                    stt.GetComponent<MeshRenderer>().enabled = onOff;
                }
            }
            areZonesVisible = onOff;
        }

        public static void RAZ_FromRestart()
        {
            listeSTT.Clear();
        }

        public void OnTriggerEnter(Collider other)
        {
            // The check is a case-insensitive substring match on the entering object's name, so
            // "PlayerBody" qualifies.
            if (other.gameObject.name.ToLower().Contains("player")) {
                UnityEngine.Debug.Log("SimpleTeleportTrigger OnTriggerEnter: " + base.name + " FADE TYPE = " + fadeType.ToString() + " UUID = " + UUID); Call();
            }
        }

        void Call() {
            if (gameObject.activeSelf) {
                // When the override returns true, no teleport happens and no sound plays.
                if (TeleportTrigger_Override.OnCall(this)) {
                    UnityEngine.Debug.Log("SimpleTeleportTrigger OnCallOverridden");
                    return;
                }

                if (useManualValue)
                {
                    //MANUAL VALUE
                    try
                    {
                        // Any exception thrown by the teleport or the sound is logged as a missing
                        // object. The sound plays only if TeleportToObject did not throw.
                        TeleportManager.TeleportToObject(GameObject.Find("obj_" + manualValue), fadeType, false, useCable);
                        BanqueSonore.PlayTPSound(teleportSound);
                    }
                    catch
                    {
                        UnityEngine.Debug.LogError("cannot find obj_" + manualValue);
                    }
                }
                else
                {
                    TeleportManager.RequestTeleport(valueLocation, teleportSound, fadeType, "", useCable);
                }
            }
        }

        public bool IsOverriden()
        {
            // The zone counts as overridden when an active object named "STT_Ov_" plus this
            // object's name exists.
            return GameObject.Find("STT_Ov_" + base.name) != null && GameObject.Find("STT_Ov_" + base.name).activeInHierarchy;
        }

        public string GetOverrideInfo() {
            if (IsOverriden()) {
                return "IS OVERRIDEN";
            }
            return "";
        }

        public bool IsUUIDnull() {
            return UUID == "";
        }
    }
}
