/*
 * Also runs in the editor: on Start it reports a critical message when ie's current UUID differs
 * from the one stored by SaveUUID. An empty savedUUID skips the check.
 */
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL.RealWorld
{
	[ExecuteInEditMode]
	public class UUID_Checker : MonoBehaviour
	{
		public string savedUUID = "";
		public InteractiveElement ie;

		void Start()
		{
			if (savedUUID != "" && ie.UUID != savedUUID)
			{
				IFSCL.MSG.AffCriticalInfo("UUID is broken for "+ie.gameObject.name,gameObject);
			}
		}

		public void SaveUUID(InteractiveElement _ie)
		{
			ie = _ie;
			savedUUID = _ie.UUID;
		}
	}
}
