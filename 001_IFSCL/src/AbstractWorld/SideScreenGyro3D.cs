/*
 * Shows a 3D side screen with a hover highlight that OnCursorEnter and OnCursorExit switch on and
 * off; Awake stores the static instance and starts with it off.
 */
using UnityEngine;
using Beebyte.Obfuscator;

namespace IFSCL.AbstractWorld
{
	[Skip]
	public class SideScreenGyro3D : Camera3D_Manager
	{
		public static new SideScreenGyro3D instance;
		public GameObject hoverFeedback;

		public override void Awake()
		{
			instance = this;
			this.hoverFeedback.SetActive(value: false);
		}

		public SideScreenGyro3D()
		{
		}

		public void OnCursorEnter()
		{
			this.hoverFeedback.SetActive(true);
		}

		public void OnCursorExit()
		{
			this.hoverFeedback.SetActive(value: false);
		}

		public override void Show(bool direct = false)
		{
			base.Show(direct);
			// Runs after the base Show so the screen always appears without a leftover hover
			// highlight.
			this.hoverFeedback.SetActive(value: false);
		}
	}
}
