using System.Collections.Generic;
using UnityEngine;
using IFSCL.VirtualWorld;

namespace IFSCL
{
    //optim territoire
    [RequireComponent(typeof(Territoire))]

    public class DebugTerritoire_OptimGenerator : MonoBehaviour
    {
        public string nomTerritoire;
        /// <summary>
        /// Only the direct children of this transform are scanned; if it is unset, generation does
        /// nothing.
        /// </summary>
        public Transform elementTerritoires;
        public Material mat;
        /// <summary>
        /// Entries are matched by name against the child's lowercased, RemoveWhitespace-processed
        /// name plus "_optim", for example "rocher_optim" for a child named "Rocher".
        /// </summary>
        public List<Mesh> meshOptimList = new List<Mesh>();
        public Mesh tourOptim;

        public void GenererOptim()
        {
            if (!Application.isPlaying && elementTerritoires)
            {
                Debug.Log("territoire optim startGeneration");

                // Each call adds a fresh parent, so earlier generated objects stay alongside the
                // new ones.
                GameObject startParent = new GameObject("optimTerritoire");
                startParent.transform.SetParent(this.gameObject.transform);
                startParent.transform.position = this.transform.position; //(faire, parente pour ne pas avoir besoin de scene diff)
                startParent.transform.rotation = this.transform.rotation;

                string meshName;
                foreach (Transform element in elementTerritoires)//___________________>optim éléments décoratif
                {
                    if (element.GetComponent<MeshRenderer>())// s'assure que c'est bien un élément mesh
                    {
                        meshName = element.GetComponent<MeshRenderer>().name.ToLower(); //nom de l'élément de territoire pour localiser une optim en comparaison
                        meshName = meshName.RemoveWhitespace();

                        // The tag check comes first; the child named "territoire_cable" is skipped
                        // even when tagged, and that comparison uses the raw name, not the
                        // lowercased one.
                        if (element.tag == "elementTerritoire" && element.name != "territoire_cable")
                        {
                            GameObject optimElement = new GameObject(meshName + "_optimGenerativ"); optimElement.AddComponent<MeshRenderer>(); optimElement.GetComponent<MeshRenderer>().sharedMaterial = mat; optimElement.transform.SetParent(startParent.transform);
                            // The first mesh whose name matches wins, and the loop stops there.
                            bool check = false;  foreach (Mesh mesh in meshOptimList) { if (mesh.name == meshName + "_optim") { optimElement.AddComponent<MeshFilter>().sharedMesh = mesh; check = true; break; } }
                            if (!check) { optimElement.AddComponent<MeshFilter>().sharedMesh = element.GetComponent<MeshFilter>().sharedMesh; }
                            optimElement.transform.position = element.position; optimElement.transform.rotation = element.rotation; optimElement.transform.localScale = element.localScale;
                        }
                    }
                }

                // The ring copies each tower's world position and rotation.
                foreach (Tour element in GetComponent<Territoire>().towerList) //________________________________>optim tours
                {
                    GameObject tourOptimAnneau = new GameObject("tour_optimGenerativ");
                    tourOptimAnneau.AddComponent<MeshFilter>().sharedMesh = tourOptim; tourOptimAnneau.AddComponent<MeshRenderer>();
                    tourOptimAnneau.GetComponent<MeshRenderer>().sharedMaterial = mat; tourOptimAnneau.transform.SetParent(startParent.transform);
                    tourOptimAnneau.transform.position = element.gameObject.transform.position; tourOptimAnneau.transform.rotation = element.gameObject.transform.rotation; tourOptimAnneau.transform.localScale = element.gameObject.transform.localScale;
                }

                Debug.Log("territoire optim endGeneration");
            }

        }
        public void ReplacerTours()
        {
            if (!Application.isPlaying)
            {
                foreach (Tour tour in GetComponent<Territoire>().towerList)
                {
                    Vector3 result = Vector3.zero;
                    // The ray starts 20 units above the tower and travels 60 down, hitting only
                    // the "territoireVmap" layer; a tower at y=5 is tested from y=25 down to
                    // y=-35.
                    if (Physics.Raycast(tour.gameObject.transform.position + (Vector3.up * (20)), Vector3.down, out RaycastHit hit, 60, LayerMask.GetMask("territoireVmap")))
                    {
                        // The tower is sunk 0.5 below the hit point, so a hit at y=3 places it at
                        // y=2.5.
                        Debug.DrawLine(tour.gameObject.transform.position + (Vector3.up * (20)), hit.point, Color.green, 4); result = hit.point + (Vector3.down * 0.5f); Debug.Log("replacement " + tour.name + " " + result); tour.transform.position = result;
                    }
                    else
                    {
                        // On a miss the tower stays put, and a red line shows the full ray path
                        // for 4 seconds.
                        Debug.DrawLine(tour.gameObject.transform.position + (Vector3.up * (20)), tour.gameObject.transform.position + (Vector3.down * (60)), Color.red, 4);
                    }
                }
            }
        }

    }
}
