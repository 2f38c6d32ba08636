/*
 * Renames each direct child holding a MeshFilter with an assigned mesh after that mesh, in the
 * editor when the component starts.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    [ExecuteInEditMode]
    public class MazeRenamer : MonoBehaviour
    {
        private void Start()
        {
            // Don't run editor only scripts in play mode
            if (Application.isPlaying) return;
            string meshName = "";
            // Only direct children are visited, not deeper descendants.
            foreach (Transform child in gameObject.transform)
            {
                // Children lacking a MeshFilter or mesh keep their current name.
                if (child != transform && child.GetComponent<MeshFilter>() != null && child.GetComponent<MeshFilter>().sharedMesh != null)
                {
                    meshName = child.GetComponent<MeshFilter>().sharedMesh.name;
                    child.name = meshName;
                }
            }
        }
    }
}
