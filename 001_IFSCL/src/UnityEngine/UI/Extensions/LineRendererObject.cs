/*
 * Every frame, once GameScene.initEnd and VarG.aelita.IsVirt() hold, moves the UI line's second
 * point onto the guide's screen position.
 */
using UnityEngine;
using IFSCL.VirtualWorld;
using IFSCL;

namespace UnityEngine.UI.Extensions
{
	public class LineRendererObject : MonoBehaviour
	{
		public UILineRenderer uil;

		void Start()
		{

		}
		void Update()
		{
			// Keeps only x and y of rtCam's screen projection, and Points needs at least two
			// entries for index 1.
			if(GameScene.initEnd && VarG.aelita.IsVirt())
				uil.Points[1] = new Vector2(VmapCam.instance.rtCam.WorldToScreenPoint(VarG.aelita.GetGuide(true).transform.position).x,VmapCam.instance.rtCam.WorldToScreenPoint(VarG.aelita.GetGuide(true).transform.position).y);
		}
	}
}
