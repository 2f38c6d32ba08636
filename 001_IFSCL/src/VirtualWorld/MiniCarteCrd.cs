/*
 * Shows a green-lined minimap marker whose text labels track the linked point's world X and Z
 * after each frame's base update.
 */
using UnityEngine;

namespace IFSCL.VirtualWorld
{
	public class MiniCarteCrd : MiniCarte
	{
		public TextMesh TXTWord;

		public TextMesh TXTNum_X;

		public TextMesh TXTNum_Z;

		private void Start()
		{
			base.SetLineColor(ColorParameterList.instance.LGuideColorGreen);
		}

		public override void LateUpdate()
		{
			base.LateUpdate();
			bool flag = this.linkedPoint;
			if (flag)
			{
				// Flooring and then formatting with "0000" pads to at least four digits: 12.9
				// gives "0012", -3.2 gives "-0004", and 12345.6 gives "12345".
				this.TXTNum_X.text = Mathf.FloorToInt(this.linkedPoint.gameObject.transform.position.x).ToString("0000");
				this.TXTNum_Z.text = Mathf.FloorToInt(this.linkedPoint.gameObject.transform.position.z).ToString("0000");
			}
		}
	}
}
