/*
 * Shows a 3D miniature of one virtual sector and conveys how far it is built through a dissolve
 * value on its material. Carthage has its own object and renderer, while every other sector shares
 * one object whose mesh SetTerritoire swaps by name. UpdateSectorStatus shows the sector's object
 * and maps its build status and progress to that value.
 */
namespace IFSCL.AbstractWorld {
public class SectorMiniature3D : Camera3D_Manager {
    public static SectorMiniature3D Instance;
    public UnityEngine.GameObject separatedSector;
    public UnityEngine.GameObject sectorCarthage;
    public UnityEngine.GameObject sectorSkid;
    public UnityEngine.MeshRenderer separatedSector_MR;
    public UnityEngine.MeshFilter separatedSector_MF;
    public UnityEngine.MeshRenderer sectorCarthage_MR;
    public UnityEngine.MeshFilter[] sectorMeshFilterListe;

    /// <summary>
    /// Instance is set before anything else so that UpdateSectorStatus can reach the renderers
    /// through it.
    /// </summary>
    public override void Awake() {
        Instance = this;
        separatedSector_MF = separatedSector.GetComponent<UnityEngine.MeshFilter>();
        separatedSector_MR = separatedSector.GetComponent<UnityEngine.MeshRenderer>();
        sectorCarthage_MR = sectorCarthage.GetComponent<UnityEngine.MeshRenderer>();
        separatedSector.SetActive(false);
        sectorCarthage.SetActive(false);
        sectorSkid.SetActive(false);
        base.Awake();
    }

    /// <summary>
    /// A created sector gets -0.1, just past fully solid, and a not-created one gets 1. Other
    /// statuses use one minus a progress value, so a progress of 0.25 gives 0.75.
    /// </summary>
    public void UpdateSectorStatus(IFSCL.VirtualWorld.Territoire sectorDisplayed) {
        GetSectorMesh(sectorDisplayed).SetActive(true);
        UnityEngine.MeshRenderer renderer = Instance.GetSectorMeshRenderer(sectorDisplayed);
        if (sectorDisplayed.GetStatus() == VirtualBuildStatus.created) {
            renderer.material.SetFloat("_DissolveAmount", -0.1f);
            return;
        }
        if (sectorDisplayed.GetStatus() == VirtualBuildStatus.notCreated) {
            renderer.material.SetFloat("_DissolveAmount", 1f);
            return;
        }
        // The Carthage and non-Carthage branches compute the value the same way; only the renderer
        // chosen above differs.
        if (sectorDisplayed == VarG.carthage) {
            if (sectorDisplayed.GetStatus() == VirtualBuildStatus.inCreation) {
                renderer.material.SetFloat("_DissolveAmount", 1f - sectorDisplayed.GetInvertedProgressValue());
                return;
            }
            renderer.material.SetFloat("_DissolveAmount", 1f - sectorDisplayed.GetProgressValue());
            return;
        }
        // In creation, the inverted progress drives the value; any other remaining status uses
        // plain progress.
        if (sectorDisplayed.GetStatus() == VirtualBuildStatus.inCreation) {
            renderer.material.SetFloat("_DissolveAmount", 1f - sectorDisplayed.GetInvertedProgressValue());
            return;
        }
        renderer.material.SetFloat("_DissolveAmount", 1f - sectorDisplayed.GetProgressValue());
    }

    /// <summary>
    /// Only the Carthage and Skid objects are switched off here before the base hide runs.
    /// </summary>
    public override void Hide(bool direct = false) {
        sectorCarthage.SetActive(false);
        sectorSkid.SetActive(false);
        base.Hide(direct);
    }

    public UnityEngine.MeshRenderer GetSectorMeshRenderer(IFSCL.VirtualWorld.Territoire sectorDisplayed) {
        if (sectorDisplayed == VarG.carthage) {
            return sectorCarthage_MR;
        }
        return separatedSector_MR;
    }

    /// <summary>
    /// Carthage keeps its own mesh, so it skips the lookup. Any other name is matched as "3D_" plus
    /// the name; with no match, the shared mesh stays as it was.
    /// </summary>
    public void SetTerritoire(string _sectorName) {
        if (_sectorName != "carthage") {
            foreach (UnityEngine.MeshFilter meshFilter in sectorMeshFilterListe) {
                if (meshFilter.name == "3D_" + _sectorName) {
                    separatedSector_MF.sharedMesh = meshFilter.sharedMesh;
                    return;
                }
            }
        }
    }

    public UnityEngine.GameObject GetSectorMesh(IFSCL.VirtualWorld.Territoire sectorDisplayed) {
        if (sectorDisplayed == VarG.carthage) {
            return sectorCarthage;
        }
        return separatedSector;
    }
}
}
