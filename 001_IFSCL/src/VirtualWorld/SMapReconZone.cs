/*
 * Places a sea-map marker for a recon zone at the zone's map coordinates and starts it hidden.
 * OnDiscovered reveals it and tells the sea map once, Raz destroys it, and GetRm_Object finds the
 * marker bound to a given zone.
 */
using IFSCL;
using UnityEngine;
using IFSCL.AbstractWorld;

namespace IFSCL.VirtualWorld{
	public class SMapReconZone : SMapElement {
	
		public IFSCL.AbstractWorld.VmapReconZone reconZone;

		public void Setup(IFSCL.AbstractWorld.VmapReconZone _zone){

			reconZone = _zone;
			nom = $"SmapReconZone";
			
			name = "rk_mapReconZone_" + nom;
			this.transform.localPosition = reconZone.coordinatesRmap;

			gameObject.SetActive(false);
		}

		public override void OnDiscovered(bool silent = false){
			if(!gameObject.activeSelf){
				gameObject.SetActive(true);
				ProgramsF.GetA_SC<IFSCL.Programs.PrgSeaMap>().OnReconZoneDiscovered(silent);
			}
		}

        public override void Raz(){
            Destroy(gameObject);
        }

        #region Find Instance

		public static SMapReconZone GetRm_Object(IFSCL.AbstractWorld.VmapReconZone _ref){
			// Passing true includes inactive children, so hidden markers are still found; null is
			// returned when none match.
			SMapReconZone[] objs = SMap3D.Instance.origin.GetComponentsInChildren<SMapReconZone>(true);
			for(int i = 0; i < objs.Length; i++){
				SMapReconZone obj = objs[i];
				if(obj.reconZone == _ref){	
					return obj;
				}
			}
				
			return null;
		}

		#endregion
	}
}
