/*
 * In the editor outside play mode, Start renames each direct child after the shared mesh of its
 * MeshFilter; children without a MeshFilter or mesh keep their names. ExecuteInEditMode lets Start
 * run in the editor, and the isPlaying check returns early during play.
 */
using UnityEngine;

namespace IFSCL.VirtualWorld {
    [ExecuteInEditMode]
    public class MazeRenamer : MonoBehaviour{
        void Start(){
            if (Application.isPlaying){
                return;
            }
            string meshName = "";
            foreach (Transform childT in gameObject.transform){
                if(childT!=transform){
                    if (childT.TryGetComponent(out MeshFilter childMeshF)) {
                        if (childMeshF.sharedMesh != null) {
                            meshName = childMeshF.sharedMesh.name;
                            childT.name = meshName;
                        }
                    }
                }
            }
        }
    }
}
