using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
	/// <summary>
	/// Plain antagonist portrait of the quick-info overlay, written from its caller QuickInfoOverlay
	/// (which sets the face sprite and whether the clickable zone takes clicks); MainPortrait.cs,
	/// another version written against tooltip and text members that no file has, stays out of the
	/// build.
	/// </summary>
	public class MainPortrait : MonoBehaviour
	{
		public Image clickableZone;
		public Image face;
	}
}
