/*
 * At start, checks its object's layer and static flag, logging errors when wrong, then stops the
 * mesh from being drawn.
 */
using UnityEngine;
namespace IFSCL {

	public class TerrainSurvol : MonoBehaviour  {
		public void Start() {
			if (gameObject.layer != LayerMask.NameToLayer("terrainSurvol")) Debug.LogError(name + " has terrainSurvol component so should have the same named layer mask");
			if (gameObject.isStatic) Debug.LogError(name + " terrainSurvol shouldn't be static");
			// The checks above only log, so this still runs; it needs a MeshRenderer on this
			// object.
			GetComponent<MeshRenderer>().enabled = false;
		} 
	}
}
