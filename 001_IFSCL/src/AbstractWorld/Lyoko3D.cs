/*
 * Drives a miniature of the territories. On wake it tints the "carthage" meshes blue or orange
 * depending on coreBlue. UpdateStatus shows each territory's solid object only when its status is
 * created, and its dissolve object while the territory is in creation or destruction, feeding
 * progress into the dissolve shader. The lookups store the matched position in the static
 * latestIndex, which UpdateStatus then uses to index territoiresDissolve and
 * territoiresDissolveMesh, so all three arrays must list territories in the same order as
 * territoires.
 */
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    public class Lyoko3D : Holo3DObj
    {
        public GameObject[] territoires;
        public GameObject[] territoiresDissolve;

        public MeshRenderer[] territoiresDissolveMesh;

        [ColorUsage(false, true)]
        public Color blue;
        [ColorUsage(false, true)]
        public Color orange;

        public bool coreBlue = false;

        /// <summary>
        /// Static, so it is shared by every instance; each lookup resets it and leaves it at the
        /// match's position, or at the array length when nothing matches.
        /// </summary>
        static int latestIndex = 0;

        void Awake()
        {
            if (coreBlue)
            {
                GetTerritoire("carthage").GetComponent<MeshRenderer>().material.SetColor("_AlbedoColor", blue);
                GetTerritoireD("carthage").GetComponent<MeshRenderer>().material.SetColor("_AlbedoColor", blue);
            }
            else
            {
                GetTerritoire("carthage").GetComponent<MeshRenderer>().material.SetColor("_AlbedoColor", orange);
                GetTerritoireD("carthage").GetComponent<MeshRenderer>().material.SetColor("_AlbedoColor", orange);
            }
        }

        GameObject GetTerritoire(string fullName)
        {
            latestIndex = 0;
            foreach (var item in territoires)
            {
                // Case-insensitive substring test where the first hit wins, so "carthage" matches
                // any object whose name contains it.
                if (item.name.ToLower().Contains(fullName.ToLower()))
                {
                    return item;
                }
                latestIndex++;
            }
            // On a miss this returns null and latestIndex equals territoires.Length.
            Debug.LogError("Sector not found in lyoko3D miniature");
            return null;
        }

        GameObject GetTerritoireD(string fullName)
        {
            latestIndex = 0;
            foreach (var item in territoiresDissolve)
            {
                if (item.name.ToLower().Contains(fullName.ToLower()))
                {
                    return item;
                }
                latestIndex++;
            }
            Debug.LogError("Sector not found in lyoko3D miniature");
            return null;
        }

        public void RebootSphere_PlayPart1()
        {
            if (rebootSphere != null)
            {
                rebootSphere.SetActive(true);
            }
        }

        public void RebootSphere_PlayPart2()
        {
            if (rebootSphere != null)
            {
                // Layer 0 with normalized time 0 restarts the outward wave from its first frame,
                // even if it is already playing.
                rebootSphere.GetComponent<Animator>().Play("rebootWaveSphericalOut", 0, 0f);
            }
        }

        public void UpdateStatus()
        {
            foreach (var territoire in VarG.scLyoko.listeTerritoires)
            {
                // latestIndex must be read before any other lookup runs, since that lookup would
                // overwrite it.
                GetTerritoire(territoire.GetNom()).SetActive(territoire.GetStatus() == VirtualBuildStatus.created);
                territoiresDissolve[latestIndex].SetActive(territoire.GetStatus() == VirtualBuildStatus.inCreation || territoire.GetStatus() == VirtualBuildStatus.inDestruction);

                if (territoire.GetStatus() == VirtualBuildStatus.inCreation || territoire.GetStatus() == VirtualBuildStatus.inDestruction)
                {
                    if (territoire == VarG.carthage)
                    {
                        if (territoire.GetStatus() == VirtualBuildStatus.inCreation)
                        {
                            // Shader amount is one minus progress; for example, an inverted
                            // progress of 0.25 gives 0.75.
                            territoiresDissolveMesh[latestIndex].material.SetFloat("_DissolveAmount", 1f - territoire.GetInvertedProgressValue());
                        }
                        else
                        {
                            territoiresDissolveMesh[latestIndex].material.SetFloat("_DissolveAmount", 1f - territoire.GetProgressValue());
                        }
                    }
                    else if (territoire.GetStatus() == VirtualBuildStatus.inCreation)
                    {
                        territoiresDissolveMesh[latestIndex].material.SetFloat("_DissolveAmount", 1f - territoire.GetInvertedProgressValue());
                    }
                    else
                    {
                        territoiresDissolveMesh[latestIndex].material.SetFloat("_DissolveAmount", 1f - territoire.GetProgressValue());
                    }
                }
            }
        }
    }
}
