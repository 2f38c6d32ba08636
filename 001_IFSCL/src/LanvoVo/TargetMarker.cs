/*
 * Keeps a static registry of marker components and shows or hides them all together through one
 * shared visibility flag. Each marker adds itself to the registry in Awake and at once applies the
 * current flag, so markers created after a toggle match those already present.
 * DisplayAllTargetMarkers stores the new flag and walks the registry, switching either a Canvas or
 * its Button, Image and child text for UI markers, or a MeshRenderer and Canvas for 3D ones.
 * RAZ_All empties the registry without touching the flag.
 */
using System;
using System.Collections.Generic;
using MalbersAnimations;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace LanvoVo
{
    public class TargetMarker : MonoBehaviour {
        /// <summary>
        /// Entries are only ever added here or cleared all at once, so a destroyed marker stays
        /// listed until RAZ_All; the null check in the display loop skips such entries.
        /// </summary>
        public static readonly List<TargetMarker> listeMarkers = new();

        public static bool areMarkersVisible = false;

        public bool keepVisibleInEarly = false;
        public bool isUI = false;

        public static string GenerateUUID()
        {
            DateTime utcNow = DateTime.UtcNow;
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Whole seconds since the Unix epoch, joined with two integers from 0 to 999999,
            // giving for example "123:42:999999".
            int seconds = (int)(utcNow - epoch).TotalSeconds;
            int firstRandom = Random.Range(0, 1000000);
            int secondRandom = Random.Range(0, 1000000);
            return seconds + ":" + firstRandom + ":" + secondRandom;
        }

        public static void DisplayAllTargetMarkers(bool onOff)
        {
            areMarkersVisible = onOff;
            foreach (var marker in listeMarkers)
            {
                if (marker != null)
                {
                    if (marker.isUI)
                    {
                        // A UI marker that has a Canvas is switched through the Canvas alone; its
                        // Button, Image and text are left as they are.
                        if (marker.GetComponent<Canvas>())
                            marker.GetComponent<Canvas>().enabled = areMarkersVisible;
                        else
                        {
                            if (marker.GetComponent<Button>())
                                marker.GetComponent<Button>().enabled = areMarkersVisible;
                            if (marker.GetComponent<Image>())
                                marker.GetComponent<Image>().enabled = areMarkersVisible;
                            if (marker.GetComponentInChildren<TextMeshProUGUI>())
                                marker.GetComponentInChildren<TextMeshProUGUI>().enabled = areMarkersVisible;
                        }
                    }
                    else // Gestion des Markers 3D
                    {
                        if (marker.GetComponent<MeshRenderer>())
                            marker.GetComponent<MeshRenderer>().enabled = areMarkersVisible;
                        if (marker.GetComponent<Canvas>())
                            marker.GetComponent<Canvas>().enabled = areMarkersVisible;
                    }
                }
            }
        }

        public virtual void Awake()
        {
            // The Contains check keeps the registry free of duplicate entries for the same
            // component.
            if (!listeMarkers.Contains(this))
                listeMarkers.Add(this);

            if (isUI)
            {
                if (GetComponent<Canvas>())
                {
                    GetComponent<Canvas>().enabled = areMarkersVisible;
                    return;
                }
                if (GetComponent<Button>())
                    GetComponent<Button>().enabled = areMarkersVisible;
                if (GetComponent<Image>())
                    GetComponent<Image>().enabled = areMarkersVisible;
                if (GetComponentInChildren<TextMeshProUGUI>())
                    GetComponentInChildren<TextMeshProUGUI>().enabled = areMarkersVisible;
                return;
            }

            // Gestion des Markers 3D
            if (GetComponent<MeshRenderer>())
                GetComponent<MeshRenderer>().enabled = areMarkersVisible;
            if (GetComponent<Canvas>())
                GetComponent<Canvas>().enabled = areMarkersVisible;
        }

        public virtual void Start() => base.gameObject.SetLayer(IFSCL.LayerMaskParameterList.instance.postProcessLayerID, true);

        public static void RAZ_All()
        {
            Debug.Log(message: "RAZ_All");
            // areMarkersVisible is kept, so markers that wake after this still take the last
            // toggle value.
            listeMarkers.Clear();
        }
    }
}
