/*
 * Unity component that names a waypoint after its linked tour, places its halo origin and draws a
 * line from that origin to a given point.
 */
using UnityEngine;

namespace IFSCL.VirtualWorld
{
	public class WaypointTour : MonoBehaviour
	{
		public void UpdateLineDestination(Vector3 pos2)
		{
			// Point 0 is the halo origin's local position, so pos2 must be in that same space.
			this.lineRenderer.SetPosition(0, this.haloOrigin.transform.localPosition);
			this.lineRenderer.SetPosition(1, pos2);
			this.lineRenderer.enabled = true;
		}

		public void Setup(Transform _transform, Tour t)
		{
			this.linkTour = t;
			base.name = "wayPoint_" + t.inTerritoireID.ToString() + "_" + t.GetTerritoire().GetTranslatedName();
			base.transform.localScale = Vector3.one;
			// Needs a parent transform, whose layer is copied.
			base.gameObject.layer = base.transform.parent.gameObject.layer;
			// Only IDs 0 and 9 move the halo origin, to z offsets of -6 and -30 from _transform.
			if (t.inTerritoireID == 0)
			{
				this.haloOrigin.transform.position = new Vector3(0f, 0f, -6f) + _transform.position;
				return;
			}
			if (t.inTerritoireID == 9)
			{
				this.haloOrigin.transform.position = new Vector3(0f, 0f, -30f) + _transform.position;
			}
		}

		public LineRenderer lineRenderer;

		public GameObject haloOrigin;

		public Tour linkTour;
	}
}
