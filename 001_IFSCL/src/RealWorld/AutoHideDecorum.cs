/*
 * Hides a container GameObject while the object named CameraBrain is inside this object's
 * collider, and shows it otherwise. Each instance adds itself to the static liste on Awake, so
 * OnCameraTypeChange can pass a camera-mode switch to all of them. In fps and pupitre modes the
 * container is always shown. In tps mode it is hidden only if the camera position lies inside the
 * collider bounds. Trigger enter and exit events apply the same rule as the camera moves, and
 * quitting the application shows the container again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace IFSCL.RealWorld
{
    [ExecuteInEditMode]
    [RequireComponent(typeof(Collider))]
    public class AutoHideDecorum : MonoBehaviour
    {
        public static List<AutoHideDecorum> liste = new List<AutoHideDecorum>();
        public bool enabledOnAwake = true;
        public GameObject container;

        public void Awake()
        {
            liste.Add(this);
            // Unity's bool conversion treats destroyed components as false, so this removes
            // entries whose objects have been destroyed.
            liste.RemoveAll(x => !x);
            if (container)
            {
                container.SetActive(enabledOnAwake);
            }
        }

        public static void RAZ_FromRestart()
        {
            liste.Clear();
        }

        public void OnCameraTypeChanged(RealCameraType cameraType)
        {
            switch (cameraType)
            {
                case RealCameraType.fps:
                case RealCameraType.pupitre:
                    container.SetActive(true);
                    break;
                case RealCameraType.tps:
                    // Tests against the collider's axis-aligned bounds box, so a position inside
                    // the box but outside a non-box collider shape still counts as inside.
                    if (GetComponent<Collider>().bounds.Contains(CameraBrain.instance.gameObject.transform.position))
                    {
                        container.SetActive(false);
                    }
                    else
                    {
                        container.SetActive(true);
                    }

                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(cameraType), cameraType, null);
            }
        }

        public void SetActiveFalse(Collider c)
        {
            // Only a collider whose GameObject is named exactly CameraBrain toggles the container;
            // all other colliders are ignored.
            if (c.gameObject.name == "CameraBrain")
                container.SetActive(false);
        }

        public void SetActiveTrue(Collider c)
        {
            if (c.gameObject.name == "CameraBrain")
                container.SetActive(true);
        }

        private void OnTriggerEnter(Collider other)
        {
            Debug.Log("other " + other);
            if (container) SetActiveFalse(other);
        }

        private void OnTriggerExit(Collider other)
        {
            if (container) SetActiveTrue(other);
        }
        private void OnApplicationQuit()
        {
            if(container) container.SetActive(true);
        }

        private void Hide()
        {
            if(container) container.SetActive(false);
        }

        private void Show()
        {
            if(container) container.SetActive(true);
        }
        public static void OnCameraTypeChange(RealCameraType cameraType)
        {
            foreach (var h in liste.Where(h => h != null))
            {
                h.OnCameraTypeChanged(cameraType);
            }
        }
    }
}
