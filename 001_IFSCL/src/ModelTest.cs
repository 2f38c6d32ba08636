/*
 * At start, swaps the skinned renderer's shared mesh for the assigned mesh.
 */
using UnityEngine;

public class ModelTest : MonoBehaviour
{
    public Mesh SwapMesh;
    public SkinnedMeshRenderer skinned;

    void Start()
    {
        skinned.sharedMesh = SwapMesh;
    }

    void Update()
    {

    }
}
