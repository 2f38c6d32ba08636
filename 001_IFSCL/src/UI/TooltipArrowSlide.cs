using UnityEngine;
using UnityEngine.EventSystems;
using Beebyte.Obfuscator;

namespace IFSCL.UI
{
	[ExecuteInEditMode]
	public class TooltipArrowSlide : MonoBehaviour
	{
		private void Update()
		{
			this.DirectUpdate();
		}

		public void DirectUpdate()
		{
			// Callers may invoke this directly, but it does nothing while the component is
			// disabled.
			if (!base.enabled)
			{
				return;
			}
			if (!this.tooltip.activeLink)
			{
				// With no link, both arrows return to local x of zero and keep their own y; the
				// two-argument Vector3 also sets z to zero.
				this.tooltip.arrowDown.transform.localPosition = new Vector3(0f, this.tooltip.arrowDown.transform.localPosition.y);
				this.tooltip.arrowUp.transform.localPosition = new Vector3(0f, this.tooltip.arrowUp.transform.localPosition.y);
				return;
			}
			// Arrows copy the link's world x but keep their own y, so they slide sideways only.
			this.tooltip.arrowDown.transform.position = new Vector3(this.tooltip.activeLink.transform.position.x, this.tooltip.arrowDown.transform.position.y);
			this.tooltip.arrowUp.transform.position = new Vector3(this.tooltip.activeLink.transform.position.x, this.tooltip.arrowUp.transform.position.y);
		}

		public CommonTooltip tooltip;
	}
}
