/*
 * Removes a falling object once it nears a sector's digital sea, or after a delay with an
 * explosion. Setup assigns the sector, and both paths read it. Each frame, Update checks the
 * height and reparents the object to the sector, spawns a column effect and destroys the object.
 * StartDelayedExplosion instead reparents the object and runs FinalKill.
 */
using System.Collections;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
	public class DigitalSeaHit : MonoBehaviour
	{
		[SerializeField]
		private Territoire t;

		public bool isNested = true;

		public void Setup(Territoire _t)
		{
			t = _t;
			// Carthage sectors make this object's mesh collider a trigger.
			if (_t.tType == TerritoireType.carthage)
			{
				GetComponent<MeshCollider>().isTrigger = true;
			}
		}

		public void StartDelayedExplosion(float delaySeconds)
		{
			if (t == null)
			{
				MSG.AffCriticalInfo("skid part doesn't have sector attributed for explosion VFX");
			}
			base.transform.SetParent(t.gameObject.transform, worldPositionStays: true);
			StartCoroutine(FinalKill(delaySeconds));
		}

		public System.Collections.IEnumerator FinalKill(float delaySeconds)
		{
			yield return new WaitForSeconds(delaySeconds);
			Fx_Vmap.Create(FxType.leftOverExplosion, base.transform.position, t, base.gameObject.layer);
			// The object lives 0.9 seconds past the explosion spawn before being destroyed.
			yield return new WaitForSeconds(0.9f);
			Object.Destroy(base.gameObject);
		}

		private void Update()
		{
			// With sea level 10, this fires once y drops below 16; the column then spawns at y 4.
			if (t != null && base.transform.position.y < t.GetDigitalSeaLevel(asWorldCoordinates: true) + 6f)
			{
				base.transform.SetParent(t.gameObject.transform, worldPositionStays: true);
				Fx_Vmap.Create(FxType.chuteColumn, new Vector3(base.transform.position.x, t.GetDigitalSeaLevel(asWorldCoordinates: true) - 6f, base.transform.position.z), t, base.gameObject.layer);
				Object.Destroy(base.gameObject);
			}
		}
	}
}
