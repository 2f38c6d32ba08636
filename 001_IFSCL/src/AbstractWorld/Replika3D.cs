/*
 * Extends the reboot-sphere base with public arrays of territory objects, dissolve objects and
 * dissolve mesh renderers.
 */
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    public class Replika3D : Holo3DObj
    {
        public GameObject[] territoires;
        public GameObject[] territoiresDissolve;
        public MeshRenderer[] territoiresDissolveMesh;
        GameObject GetTerritoireD(string a)
        {
            return null;
        }
        GameObject GetTerritoire(string a)
        {
            return null;
        }
        public void UpdateStatus()
        {

        }
    }
}
