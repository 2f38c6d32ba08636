/*
 * Base for the 3D view managers: each instance that runs the base Awake registers itself in a
 * shared static list and starts hidden, and the static helpers then walk that list.
 * CheckRtCam_Visibility_ALL re-evaluates every registered render camera against desk proximity.
 * Per-instance methods toggle the object, the RTS camera and its mouse input. LoadInScene spawns
 * one of two named prefabs under a matching loader anchor found by name.
 */
using System.Collections.Generic;
using IFSCL.RealWorld;
using RTSCam;
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    public abstract class Camera3D_Manager : MonoBehaviour
    {
        /// <summary>
        /// Filled by Awake; RAZ_ALL empties it, so a manager is only reached by the ALL helpers
        /// again after it re-registers.
        /// </summary>
        public static List<Camera3D_Manager> liste = new List<Camera3D_Manager>();
        public Camera rtCam;
        public bool hasRtsCam = true;
        public RtsCameraMouse rtsCamMouse;//if not null, the app is tagged for having a mouse entry on the base

        public RtsCamera rtsCam;

        public virtual void Awake() {
            if (!liste.Contains(this))
                liste.Add(this);

            // A manager starts inactive until Show is called.
            Hide();
        }

        public virtual void Show(bool direct = false) {//show the gameobject
            gameObject.SetActive(true);
        }

        public virtual void Hide(bool direct = false) {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// look for a location near the desk, if found enable the rt cam. If not, disable the rt cam
        /// </summary>
        public virtual void CheckRtCam_Visibility() {
            // With no render camera nothing changes; otherwise the camera stays on only while a
            // location near the desk exists.
            if (rtCam == null) return;
            if (CameraBrain.HasLocation_WithPupitreProximity()) {
                TryEnableRtCam();
            } else {
                rtCam.enabled = false;
            }
        }

        /// <summary>
        /// enable the rt cam
        /// </summary>
        public virtual void TryEnableRtCam() {
            rtCam.enabled = true;
        }

        public static void CheckRtCam_Visibility_ALL() {
            foreach (var b in liste) {
                // The null check skips entries whose object was destroyed after registering, since
                // Unity objects compare equal to null once destroyed.
                if (b != null) b.CheckRtCam_Visibility();
            }
        }


        public static void RAZ_ALL() {
            liste.Clear();
        }

        /// <summary>
        /// Only "Crypto3D" and "BillancourtHub3D" are handled, and any other name returns without
        /// spawning; the anchor is looked up by name, so "Crypto3D" needs an object called
        /// "Crypto3D_LoaderPos".
        /// </summary>
        public static void LoadInScene(string _objectName) {
            GameObject _g;
            if (_objectName == "Crypto3D") {
                _g = GameObject.Instantiate(GameSceneData.instance.crypto3D);
                if (_g == null) Debug.LogError("failed to load Crypto3D");
            } else if (_objectName == "BillancourtHub3D") {
                _g = GameObject.Instantiate(GameSceneData.instance.billancourtHub3D);
            } else {
                return;
            }

            // If the anchor is missing, the copy already spawned stays unparented where it was
            // instantiated.
            if (GameObject.Find(_objectName + "_LoaderPos") == null) {
                MSG.AffCriticalInfo("cannot find loaderPos for " + _objectName);
                return;
            }

            if (_g != null) {
                _g.transform.SetParent(GameObject.Find(_objectName + "_LoaderPos").transform);
                _g.transform.position = GameObject.Find(_objectName + "_LoaderPos").transform.position;
            }
        }

        public virtual void Raz() {
        }


        public void SetMouseEnable(bool _onOff) {
            if (rtsCamMouse == null) return;
            // Logs only when the requested state differs from the current one.
            if (_onOff != rtsCamMouse.enabled)
                DebugLogList.LogWindows(gameObject.name + " SetMouseEnable " + _onOff);
            rtsCamMouse.enabled = _onOff;
        }

        public void EnableRtsCamera(bool onOff) {
            if (onOff) {
                rtsCam.enabled = true;
            } else {
                rtsCam.enabled = false;
            }
            // Keeps the Camera on the same object in step with the RTS controller, so turning the
            // controller off also stops rendering.
            rtsCam.GetComponent<Camera>().enabled = rtsCam.enabled;
            Debug.Log("EnableRtsCamera STATUS = " + rtsCam.enabled);
        }

        public virtual void OnLinkedPrgOpens() {
            Debug.LogWarning("no implementation of OnLinkedPrgOpens for this camManager");
        }
    }
}
